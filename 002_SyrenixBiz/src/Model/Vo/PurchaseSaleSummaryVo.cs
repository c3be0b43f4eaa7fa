namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Pairs today's figures with yesterday's for a side-by-side view. Either side can be null if
    /// it was never filled.
    /// </summary>
    public class PurchaseSaleSummaryVo
    {
        /// <summary>
        /// 今日采销情况
        /// </summary>
        public PurchaseSaleInfoVo ToDayPurchaseSaleInfo { get; set; }
        /// <summary>
        /// 昨日采销情况
        /// </summary>
        public PurchaseSaleInfoVo YesterdayPurchaseSaleInfo { get; set; }
    }
    /// <summary>
    /// Same shape as PurchaseSaleSummaryVo, but compares the current year against past years.
    /// </summary>
    public class YearPurchaseSaleSummaryVo
    {
        /// <summary>
        /// 当年
        /// </summary>
        public PurchaseSaleInfoVo NowPurchaseSaleInfo { get; set; }
        /// <summary>
        /// 往年
        /// </summary>
        public PurchaseSaleInfoVo PastPurchaseSaleInfo { get; set; }

    }
    /// <summary>
    /// 采销信息
    /// </summary>
    public class PurchaseSaleInfoVo
    {
    }
}

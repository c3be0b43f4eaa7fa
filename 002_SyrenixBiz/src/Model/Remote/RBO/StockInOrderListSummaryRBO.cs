namespace Syrenix.Biz.Model.Remote.RBO
{
    using System;

    /// <summary>
    /// 入库归总
    /// </summary>
    /// <returns></returns>
    public class StockInOrderListSummaryRBO
    {
        /// <summary>
        /// 总数量
        /// </summary>
        public Nullable<Int64> TotalInAmount { get; set; }

        /// <summary>
        /// 总重量
        /// </summary>
        public Nullable<double> TotalInVolume { get; set; }

        /// <summary>
        /// 单据数
        /// </summary>
        /// <returns></returns>
        public Nullable<Int64> TotalOrderNumber { get; set; }

        /// <summary>
        /// 总吨数
        /// </summary>
        /// <returns></returns>
        public Nullable<double> TotalInTonnage { get; set; }

        /// <summary>
        /// 总库存数
        /// </summary>
        /// <returns></returns>
        public Nullable<Int64> TotalStockNumber { get; set; }

        /// <summary>
        /// 总客户数
        /// </summary>
        /// <returns></returns>
        public Nullable<Int64> TotalCustomerNumber { get; set; }

        /// <summary>
        /// 总产品数
        /// </summary>
        /// <returns></returns>
        public Nullable<Int64> TotalProductNumber { get; set; }
    }
}

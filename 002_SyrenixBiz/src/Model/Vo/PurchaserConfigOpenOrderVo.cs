/*
 * Five integer Display settings, one each for account, order time, pound bottom, remark and trader
 * phone, held as ints rather than bools.
 */
namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from PurchaserConfigOpenOrderRBO.
    /// </summary>
    public class PurchaserConfigOpenOrderVo
    {
        public int DisplayAccount { get; set; }

        public int DisplayOrderTime { get; set; }

        public int DisplayPoundBottom { get; set; }

        public int DisplayRemark { get; set; }

        public int DisplayTraderPhone { get; set; }
    }
}

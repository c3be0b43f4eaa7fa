/*
 * Describes a farmer with contact details plus exchange-order totals: count, volume, price and
 * last time. These totals are plain settable values rather than sums over orders, and Deleted is
 * an int flag with no enforced range.
 */
namespace Syrenix.Biz.Model.Entity
{
    public class FarmerVo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// 账目
        /// </summary>
        public long ExchangeOrderCount { get; set; }

        /// <summary>
        /// 总体积
        /// </summary>
        public double ExchangeOrderVolume { get; set; }

        /// <summary>
        /// 总价格
        /// </summary>
        public decimal ExchangeOrderPrice { get; set; }

        public string ExchangeLastTime { get; set; }
        public string AddTime { get; set; }
        public string LastUpdateTime { get; set; }
        public int Deleted { get; set; }
    }
}

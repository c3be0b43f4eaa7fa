/*
 * Totals over exchange orders: a long order count plus collect, sale and remain volumes as
 * doubles.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class ProductExchangeOrderSummaryVo
    {
        public double TotalCollectVolume { get; set; }

        public long TotalOrderNumber { get; set; }

        public double TotalRemainVolume { get; set; }

        public double TotalSaleVolume { get; set; }
    }
}

/*
 * Aggregate totals over exchange orders: long counts for collect, sale and all orders, shippers
 * and products, and double totals for collected, sold and remaining volume plus remaining tonnage.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class ExchangeOrderTraderSummaryVo
    {
        public long TotalCollectOrderNumber { get; set; }
        public double TotalCollectVolume { get; set; }
        public long TotalShipperNumber { get; set; }
        public long TotalProductNumber { get; set; }
        public long TotalSaleOrderNumber { get; set; }
        public double TotalSaleVolume { get; set; }
        public long TotalOrderNumber { get; set; }
        public double TotalRemainVolume { get; set; }
        public double TotalRemainTunnage { get; set; }
    }
}

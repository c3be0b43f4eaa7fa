/*
 * Aggregate exchange totals covering collect orders, sale orders, shippers, products, features and
 * remaining stock. Counts are Int64, volumes Double and money Decimal. Every field is
 * non-nullable, so a total that is never filled reads as 0.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    public partial class ExchangeOrderSummaryVo
    {
        public Int64 TotalCollectOrderNumber { get; set; }
        public Double TotalCollectVolume { get; set; }
        public Int64 TotalShipperNumber { get; set; }
        public Decimal TotalCollectPrice { get; set; }

        public Int64 TotalProductNumber { get; set; }
        public Int64 TotalSaleOrderNumber { get; set; }
        public Double TotalSaleVolume { get; set; }
        public Decimal TotalSalePrice { get; set; }
        public Int64 TotalProductFeatureNumber { get; set; }
        public Int64 TotalOrderNumber { get; set; }
        public Double TotalRemainVolume { get; set; }
        public Double TotalRemainTunnage { get; set; }
    }
}

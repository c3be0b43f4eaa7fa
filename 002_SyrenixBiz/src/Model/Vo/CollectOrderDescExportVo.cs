/*
 * Flat export row that puts order-level fields (farmer, account, shipper, product, order time,
 * source) next to item-level fields (OrderItemId, feature, volumes, prices). It holds no logic.
 * OrderTime and SingleVolume are strings, so they arrive already formatted.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    public class CollectOrderDescExportVo
    {
        public String Id { get; set; }
        public String Sn { get; set; }
        public String FarmerId { get; set; }
        public String FarmerName { get; set; }
        public String FarmerPhone { get; set; }

        public String AccountId { get; set; }
        public String AccountName { get; set; }

        public String ShipperId { get; set; }
        public String ShipperName { get; set; }

        public String ProductId { get; set; }
        public String ProductName { get; set; }
        public String OrderTime { get; set; }
        public Int32 Source { get; set; }

        public String OrderItemId { get; set; }
        public String FeatureId { get; set; }
        public String FeatureName { get; set; }

        public String SingleVolume { get; set; }
        /// <summary>
        /// Volume and Price may be null, but UnitPrice is a plain Decimal, so an unset unit price
        /// reads as 0.
        /// </summary>
        public Double? Volume { get; set; }

        public Decimal UnitPrice { get; set; }
        public Decimal? Price { get; set; }
    }
}

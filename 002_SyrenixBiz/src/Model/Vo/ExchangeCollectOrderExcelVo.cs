/*
 * Flat spreadsheet row for one exchange collect order. It holds trader, farmer, shipper, product,
 * worker, remark and account details, plus settlement modes and weighing figures. Unlike
 * ExchangeCollectOrderVo, it carries the source as display text in SourceName and has no Id or
 * Status. Every member is a plain property.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    public class ExchangeCollectOrderExcelVo
    {
        public String Sn { get; set; }
        public Int32 TraderType { get; set; }
        public String FarmerName { get; set; }
        public String FarmerPhone { get; set; }
        public String ShipperId { get; set; }
        public String ShipperName { get; set; }
        public String ProductId { get; set; }
        public String ProductName { get; set; }
        public String OrderTime { get; set; }
        public String SourceName { get; set; }
        public String WorkerId { get; set; }
        public String WorkerName { get; set; }
        public String Remark { get; set; }
        public String AccountId { get; set; }
        public String AccountName { get; set; }

        public Int32? ClearingMoneyMode { get; set; }
        public Int32? ClearingVolumeMode { get; set; }

        /// <summary>
        /// TotalVolume and TotalTonnage may be null, while TotalPrice and UnitPrice read 0 when
        /// never set.
        /// </summary>
        public Double? TotalVolume { get; set; }
        public Double? TotalTonnage { get; set; }
        public Decimal TotalPrice { get; set; }
        public Decimal UnitPrice { get; set; }

        public Int32 PoundBottomStatus { get; set; }
        public Double PoundBottom { get; set; }

        public Double? RoughVolume { get; set; }
        public Double? TareVolume { get; set; }
        public Double NetVolume { get; set; }
        public Double JinWeight { get; set; }

        public String AddTime { get; set; }
        public String LastUpdateTime { get; set; }
    }
}

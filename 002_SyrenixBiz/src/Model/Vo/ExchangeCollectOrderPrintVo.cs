/*
 * Values for printing one exchange collect order: number, farmer, shipper, product, worker, remark
 * and account, with a single ClearingMode, the company name, totals and weighing figures.
 * TotalVolume, TotalPrice, UnitPrice, PoundBottom and NetVolume are non-nullable and read 0 when
 * unset; RoughVolume and TareVolume may be null.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    public class ExchangeCollectOrderPrintVo
    {
        //基本-核心变量
        public String Sn { get; set; }
        public String FarmerName { get; set; }
        public String FarmerPhone { get; set; }
        public String ShipperId { get; set; }
        public String ShipperName { get; set; }
        public String ProductName { get; set; }
        public String OrderTime { get; set; }
        public Int32? Source { get; set; }
        public String WorkerId { get; set; }
        public String WorkerName { get; set; }
        public String Remark { get; set; }
        public String AccountName { get; set; }
        public Int32? ClearingMode { get; set; }
        public Double TotalVolume { get; set; }
        public Decimal TotalPrice { get; set; }


        public String CompanyName { get; set; }

        public Decimal UnitPrice { get; set; }

        public Int32 PoundBottomStatus { get; set; }
        public Double PoundBottom { get; set; }

        public Double? RoughVolume { get; set; }
        public Double? TareVolume { get; set; }
        public Double NetVolume { get; set; }
    }
}

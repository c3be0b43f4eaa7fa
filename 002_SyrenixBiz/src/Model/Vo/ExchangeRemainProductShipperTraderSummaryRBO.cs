/*
 * Totals of collected, sold and remaining volume with an order count. None is nullable, so each
 * defaults to 0.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    //换货剩余货源汇总信息
    public class ExchangeRemainProductShipperTraderSummaryRBO
    {
        public Double TotalCollectVolume { get; set; }
        public Double TotalSaleVolume { get; set; }
        public Double TotalRemainVolume { get; set; }
        public Int64 TotalOrderNumber { get; set; }
    }
}

/*
 * Print model for a profit report. ProfitPrintVO carries the period, the shipper name and a list
 * of ProfitProductPrintVO rows. Each row gives one product's collect, sale and remaining volumes,
 * totals and averages, plus loss, rate and asset figures. Neither class computes anything, so
 * callers fill every value. ProfitProductList is not initialized and stays null until it is
 * assigned.
 */
using System;
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 毛利打印
    /// </summary>
    public class ProfitPrintVO
    {
        /// <summary>
        /// Start and end of the reported period, held as strings.
        /// </summary>
        public String StartTime { get; set; }
        public String EndTime { get; set; }

        //货主信息
        public String ShipperName { get; set; }
        //产品毛利打印信息
        public List<ProfitProductPrintVO> ProfitProductList { get; set; }
    }

    /// <summary>
    /// 产品毛利
    /// </summary>
    public class ProfitProductPrintVO
    {
        //产品ID
        public String ProductId { get; set; }
        //产品名称
        public String ProductName { get; set; }
        //收货斤数
        public Double ExchangeCollectVolume { get; set; }
        //收货总价
        public Decimal ExchangeCollectPrice { get; set; }
        //收货均价
        public Decimal ExchangeCollectAvgPrice { get; set; }
        //销售斤数
        public Double ExchangeSaleVolume { get; set; }
        //销售总价
        public Decimal ExchangeSalePrice { get; set; }
        //销售均价
        public Decimal ExchangeSaleAvgPrice { get; set; }
        //剩余斤数
        public Double RemainVolume { get; set; }
        //剩余总价
        public Decimal RemainPrice { get; set; }
        //剩余均价
        public Decimal RemainAvgPrice { get; set; }
        //亏损计入成本
        public Decimal RemainProfitLossCost { get; set; }
        //剩余产品实际成本价格
        public Decimal RemainActualCost { get; set; }
        //亏损合计
        public Decimal ProfitLossPrice { get; set; }
        //亏损率
        public Double ProfitLossRate { get; set; }
        //周转率
        public Double ProfitRate { get; set; }
        //总资产占用
        public Decimal TotalAssetPrice { get; set; }
    }
}

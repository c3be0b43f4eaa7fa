namespace Syrenix.Biz.Model.Remote.RBO
{
    using System;

    /// <summary>
    /// 利润统计
    /// </summary>/// <returns></returns>
    public class ProfitStatisticsReportRBO
    {
        /// <summary>
        /// 交易销售总额
        /// </summary>
        public Nullable<decimal> ExchangeSalePrice { get; set; }

        /// <summary>
        /// 交易采集总额
        /// </summary>
        public Nullable<decimal> ExchangeCollectPrice { get; set; }

        /// <summary>
        /// 剩余盈亏成本
        /// </summary>
        public Nullable<decimal> RemainProfitLossCost { get; set; }

        /// <summary>
        /// 剩余实计成本
        /// </summary>
        public Nullable<decimal> RemainActualCost { get; set; }

        /// <summary>
        /// 毛利额
        /// </summary>
        public Nullable<decimal> GrossProfitPrice { get; set; }

        /// <summary>
        /// 代销代购总额
        /// </summary>
        public Nullable<decimal> StockOtherPrice { get; set; }

        /// <summary>
        /// 月工资支出
        /// </summary>
        public Nullable<decimal> AttendanceSalaryPrice { get; set; }

        /// <summary>
        /// 经营利润额
        /// </summary>
        public Nullable<decimal> BusinessProfitPrice { get; set; }

        /// <summary>
        /// 收入
        /// </summary>
        public Nullable<decimal> ExpenseIncomePrice { get; set; }

        /// <summary>
        /// 账簿收入
        /// </summary>
        public Nullable<decimal> TallyBookIncomePrice { get; set; }

        /// <summary>
        /// 支出
        /// </summary>
        public Nullable<decimal> ExpenseOutcomePrice { get; set; }

        /// <summary>
        /// 账簿支出
        /// </summary>
        public Nullable<decimal> TallyBookOutcomePrice { get; set; }

        /// <summary>
        /// 留存利润额
        /// </summary>
        public Nullable<decimal> RetainedProfitPrice { get; set; }

        /// <summary>
        /// 产品利润率
        /// </summary>
        public Nullable<double> ProductProfitRate { get; set; }

        /// <summary>
        /// 投资收益率
        /// </summary>
        public Nullable<double> InvestmentRate { get; set; }
    }
}

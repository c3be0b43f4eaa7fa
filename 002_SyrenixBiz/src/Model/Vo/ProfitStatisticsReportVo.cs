namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Company-wide profit report. Each amount is a decimal total for the reporting period.
    /// </summary>
    public class ProfitStatisticsReportVo
    {

        #region 销售汇总

        /// <summary>
        /// 总销售收入
        /// </summary>
        public decimal ExchangeSalePrice { get; set; }
        #endregion

        #region 库存及成本汇总

        /// <summary>
        /// 总商品成本
        /// </summary>
        public decimal ExchangeCollectPrice { get; set; }

        /// <summary>
        /// 总商品核算成本
        /// </summary>
        public decimal RemainProfitLossCost { get; set; }

        /// <summary>
        /// 总商品实际成本
        /// </summary>
        public decimal RemainActualCost { get; set; }
        #endregion

        #region 利润汇总

        /// <summary>
        /// 毛利润
        /// </summary>
        public decimal GrossProfitPrice { get; set; }

        /// <summary>
        /// 其他利润（库存、资产）
        /// </summary>
        public decimal StockOtherPrice { get; set; }

        /// <summary>
        /// 其他利润（考勤、计件工资）
        /// </summary>
        public decimal AttendanceSalaryPrice { get; set; }

        /// <summary>
        /// 营业利润
        /// </summary>
        public decimal BusinessProfitPrice { get; set; }

        /// <summary>
        /// 费用收入
        /// </summary>
        public decimal ExpenseIncomePrice { get; set; }

        /// <summary>
        /// 记账收入
        /// </summary>
        public decimal TallyBookIncomePrice { get; set; }

        /// <summary>
        /// 总支出
        /// </summary>
        public decimal ExpenseOutcomePrice { get; set; }

        /// <summary>
        /// 记账支出
        /// </summary>
        public decimal TallyBookOutcomePrice { get; set; }

        /// <summary>
        /// 留存收益
        /// </summary>
        public decimal RetainedProfitPrice { get; set; }

        /// <summary>
        /// 商品利润率
        /// </summary>
        public double ProductProfitRate { get; set; }

        /// <summary>
        /// 投资回报率
        /// </summary>
        public double InvestmentRate { get; set; }
        #endregion
    }
}

namespace Syrenix.Biz.Model.Vo
{
  /**
     * 毛利统计报告打印配置对象
     */
  public partial class ProfitStatisticsReportPrintVo
  {
    /**
         * 基本-核心变量
         */

    //开始时间
    public string StartTime { get; set; }
    //结束时间
    public string EndTime { get; set; }
    //货主
    public string ShipperName { get; set; }
    //构建时间
    public string BuildTime { get; set; }
    //换货销售总价
    public decimal ExchangeSalePrice { get; set; }
    //换货收货总价
    public decimal ExchangeCollectPrice { get; set; }
    //亏损计入成本
    public decimal RemainProfitLossCost { get; set; }
    //剩余产品实际成本价格
    public decimal RemainActualCost { get; set; }
    //毛利
    public decimal GrossProfitPrice { get; set; }
    //库存其他费用
    public decimal StockOtherPrice { get; set; }
    //员工薪酬
    public decimal AttendanceSalaryPrice { get; set; }
    //经营利润额
    public decimal BusinessProfitPrice { get; set; }
    //其它收入现金额
    public decimal ExpenseIncomePrice { get; set; }
    //记账本流动收入额
    public decimal TallyBookIncomePrice { get; set; }
    //其它支出现金额
    public decimal ExpenseOutcomePrice { get; set; }
    //记账本流动支出额
    public decimal TallyBookOutcomePrice { get; set; }
    //经营净利润额
    public decimal RetainedProfitPrice { get; set; }
    //产品毛利周转率
    public double ProductProfitRate { get; set; }
    //投资回报率
    public double InvestmentRate { get; set; }
  }
}

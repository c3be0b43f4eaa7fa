/*
 * Carries a profit summary for one time span: start, end and build times as strings, a set of
 * decimal money totals, two double rates and a company name. Every value is assigned from outside;
 * no total or rate is computed here, so any relation between them, such as a profit figure
 * following from incomes and expenses, is kept by the code that fills this object. Each setter
 * raises PropertyChanged.
 */
namespace Syrenix.ViewModels.Profit
{
    /// <summary>
    /// 视图模型：ProfitMainPage
    /// </summary>
    public class ProfitStatisticsViewModel : PropertyChangedBase
    {
        /// <summary>
        /// The time strings are not parsed, so the span shown is exactly the text given.
        /// </summary>
        string startTime;
        public string StartTime { get { return startTime; } set { startTime = value; NotifyPropertyChanged("StartTime"); } }

        string endTime;
        public string EndTime { get { return endTime; } set { endTime = value; NotifyPropertyChanged("EndTime"); } }

        string buildTime;
        public string BuildTime { get { return buildTime; } set { buildTime = value; NotifyPropertyChanged("BuildTime"); } }

        /// <summary>
        /// Money amounts use decimal, which keeps sums of cents exact, and default to 0, so a field
        /// never set reads as zero rather than empty.
        /// </summary>
        decimal exchangeCollectPrice;
        public decimal ExchangeCollectPrice { get { return exchangeCollectPrice; } set { exchangeCollectPrice = value; NotifyPropertyChanged("ExchangeCollectPrice"); } }

        decimal exchangeSalePrice;
        public decimal ExchangeSalePrice { get { return exchangeSalePrice; } set { exchangeSalePrice = value; NotifyPropertyChanged("ExchangeSalePrice"); } }

        /// <summary>
        /// RemainProfitLossCost and RemainActualCost are two separate figures; neither is derived
        /// from the other here.
        /// </summary>
        decimal remainProfitLossCost;
        public decimal RemainProfitLossCost { get { return remainProfitLossCost; } set { remainProfitLossCost = value; NotifyPropertyChanged("RemainProfitLossCost"); } }

        decimal remainActualCost;
        public decimal RemainActualCost { get { return remainActualCost; } set { remainActualCost = value; NotifyPropertyChanged("RemainActualCost"); } }

        decimal attendanceSalaryPrice;
        public decimal AttendanceSalaryPrice { get { return attendanceSalaryPrice; } set { attendanceSalaryPrice = value; NotifyPropertyChanged("AttendanceSalaryPrice"); } }

        /// <summary>
        /// GrossProfitPrice, BusinessProfitPrice and RetainedProfitPrice are independent fields;
        /// setting an income or expense does not update them or raise their change events.
        /// </summary>
        decimal grossProfitPrice;
        public decimal GrossProfitPrice { get { return grossProfitPrice; } set { grossProfitPrice = value; NotifyPropertyChanged("GrossProfitPrice"); } }

        decimal stockOtherPrice;
        public decimal StockOtherPrice { get { return stockOtherPrice; } set { stockOtherPrice = value; NotifyPropertyChanged("StockOtherPrice"); } }

        decimal businessProfitPrice;
        public decimal BusinessProfitPrice { get { return businessProfitPrice; } set { businessProfitPrice = value; NotifyPropertyChanged("BusinessProfitPrice"); } }

        decimal expenseIncomePrice;
        public decimal ExpenseIncomePrice { get { return expenseIncomePrice; } set { expenseIncomePrice = value; NotifyPropertyChanged("ExpenseIncomePrice"); } }

        decimal tallyBookIncomePrice;
        public decimal TallyBookIncomePrice { get { return tallyBookIncomePrice; } set { tallyBookIncomePrice = value; NotifyPropertyChanged("TallyBookIncomePrice"); } }

        decimal expenseOutcomePrice;
        public decimal ExpenseOutcomePrice { get { return expenseOutcomePrice; } set { expenseOutcomePrice = value; NotifyPropertyChanged("ExpenseOutcomePrice"); } }

        decimal tallyBookOutcomePrice;
        public decimal TallyBookOutcomePrice { get { return tallyBookOutcomePrice; } set { tallyBookOutcomePrice = value; NotifyPropertyChanged("TallyBookOutcomePrice"); } }

        decimal retainedProfitPrice;
        public decimal RetainedProfitPrice { get { return retainedProfitPrice; } set { retainedProfitPrice = value; NotifyPropertyChanged("RetainedProfitPrice"); } }

        /// <summary>
        /// The rates are double, unlike the decimal amounts; whether they are fractions or
        /// percentages is up to the code setting them, since nothing here scales them.
        /// </summary>
        double productProfitRate;
        public double ProductProfitRate { get { return productProfitRate; } set { productProfitRate = value; NotifyPropertyChanged("ProductProfitRate"); } }

        double investmentRate;
        public double InvestmentRate { get { return investmentRate; } set { investmentRate = value; NotifyPropertyChanged("InvestmentRate"); } }

        string companyName;
        public string CompanyName { get { return companyName; } set { companyName = value; NotifyPropertyChanged("CompanyName"); } }
    }
}

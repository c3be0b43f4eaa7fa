/*
 * Holds the figures of one profit statistics summary: unit, company and time labels, sale and
 * income amounts, two stock cost figures, gross and business profit, two pairs of ledger income
 * and outcome amounts, retained earnings and two rates. Every property is a field whose setter
 * stores the value and calls NotifyPropertyChanged with a string literal on every assignment. No
 * value is derived from another in this class, so a caller that changes one amount must also set
 * any total that depends on it. The time fields are strings, so this class does no date parsing,
 * ordering or range checking.
 */
using System;

namespace Syrenix.ViewModels.Profit
{
    public class ProfitStatisticsFlowViewModel : PropertyChangedBase
    {
        private String unitName;
        public String UnitName
        {
            get { return unitName; }
            set
            {
                unitName = value;
                this.NotifyPropertyChanged("UnitName");
            }
        }

        /// <summary>
        /// Stored as text rather than as a DateTime, so any format is accepted and kept exactly as
        /// given.
        /// </summary>
        private String buildTime;


        public String BuildTime
        {
            get { return buildTime; }
            set
            {
                buildTime = value;
                this.NotifyPropertyChanged("BuildTime");
            }
        }

        /// <summary>
        /// Start and end are independent strings, and nothing here compares them, so a start later
        /// than the end is accepted.
        /// </summary>
        private String _startTime;
        public String StartTime
        {
            get { return _startTime; }
            set
            {
                _startTime = value;
                this.NotifyPropertyChanged("StartTime");
            }
        }

        private String _endTime;
        public String EndTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
                this.NotifyPropertyChanged("EndTime");
            }
        }


        private String companyName;
        public String CompanyName
        {
            get { return companyName; }
            set
            {
                companyName = value;
                this.NotifyPropertyChanged("CompanyName");
            }
        }


        /// <summary>
        /// Shares its name with the per-row property in ProfitInfoViewModel, but no code in this
        /// class copies or sums values between the two classes.
        /// </summary>
        private decimal exchangeSalePrice;
        /// <summary>
        /// 成交销售额
        /// </summary>
        public decimal ExchangeSalePrice
        {
            get { return exchangeSalePrice; }
            set
            {
                exchangeSalePrice = value;
                this.NotifyPropertyChanged("ExchangeSalePrice");
            }
        }

        private decimal exchangeCollectPrice;
        /// <summary>
        /// 成交收入
        /// </summary>
        public decimal ExchangeCollectPrice
        {
            get { return exchangeCollectPrice; }
            set
            {
                exchangeCollectPrice = value;
                this.NotifyPropertyChanged("ExchangeCollectPrice");
            }
        }

        /// <summary>
        /// Kept at whatever precision the caller supplies, because this class applies no rounding;
        /// RefreshSumData, by contrast, rounds the matching table total to 4 places.
        /// </summary>
        private decimal remainProfitLossCost;
        /// <summary>
        ///*********** 库存盈亏回收系数 应用在盈亏价格中
        /// </summary>
        public decimal RemainProfitLossCost
        {
            get { return remainProfitLossCost; }
            set
            {
                remainProfitLossCost = value;
                this.NotifyPropertyChanged("RemainProfitLossCost");
            }
        }

        private decimal remainActualCost;
        /// <summary>
        ///*********** 库存实际回收系数 应用在统计下端【库存】中
        /// </summary>
        public decimal RemainActualCost
        {
            get { return remainActualCost; }
            set
            {
                remainActualCost = value;
                this.NotifyPropertyChanged("RemainActualCost");
            }
        }

        /// <summary>
        /// Not computed here from the sale and income amounts, so changing those leaves this value
        /// as it was.
        /// </summary>
        private decimal grossProfitPrice;
        /// <summary>
        /// 毛利
        /// </summary>
        public decimal GrossProfitPrice
        {
            get { return grossProfitPrice; }
            set
            {
                grossProfitPrice = value;
                this.NotifyPropertyChanged("GrossProfitPrice");
            }
        }

        private decimal stockOtherPrice;
        /// <summary>
        ///库存/其他
        /// </summary>
        public decimal StockOtherPrice
        {
            get { return stockOtherPrice; }
            set
            {
                stockOtherPrice = value;
                this.NotifyPropertyChanged("StockOtherPrice");
            }
        }

        private decimal attendanceSalaryPrice;
        /// <summary>
        ///出勤工资
        /// </summary>
        public decimal AttendanceSalaryPrice
        {
            get { return attendanceSalaryPrice; }
            set
            {
                attendanceSalaryPrice = value;
                this.NotifyPropertyChanged("AttendanceSalaryPrice");
            }
        }

        /// <summary>
        /// Like the other profit figures, this is set directly; assigning gross profit or salary
        /// does not update it.
        /// </summary>
        private decimal businessProfitPrice;
        /// <summary>
        /// 企业利润
        /// </summary>
        public decimal BusinessProfitPrice
        {
            get { return businessProfitPrice; }
            set
            {
                businessProfitPrice = value;
                this.NotifyPropertyChanged("BusinessProfitPrice");
            }
        }



        /// <summary>
        /// The two income fields, and the two outcome fields below, are separate values; neither
        /// pair is combined into a single income or outcome figure here.
        /// </summary>
        private decimal expenseIncomePrice;
        /// <summary>
        ///记账本收入
        /// </summary>
        public decimal ExpenseIncomePrice
        {
            get { return expenseIncomePrice; }
            set
            {
                expenseIncomePrice = value;
                this.NotifyPropertyChanged("ExpenseIncomePrice");
            }
        }

        private decimal tallyBookIncomePrice;
        /// <summary>
        ///账本收入
        /// </summary>
        public decimal TallyBookIncomePrice
        {
            get { return tallyBookIncomePrice; }
            set
            {
                tallyBookIncomePrice = value;
                this.NotifyPropertyChanged("TallyBookIncomePrice");
            }
        }


        private decimal expenseOutcomePrice;
        /// <summary>
        ///记账本支出 
        /// </summary>
        public decimal ExpenseOutcomePrice
        {
            get { return expenseOutcomePrice; }
            set
            {
                expenseOutcomePrice = value;
                this.NotifyPropertyChanged("ExpenseOutcomePrice");
            }
        }

        private decimal tallyBookOutcomePrice;
        /// <summary>
        /// 账本支出
        /// </summary>
        public decimal TallyBookOutcomePrice
        {
            get { return tallyBookOutcomePrice; }
            set
            {
                tallyBookOutcomePrice = value;
                this.NotifyPropertyChanged("TallyBookOutcomePrice");
            }
        }

        /// <summary>
        /// Stored as given; no formula ties it to the income, outcome or profit fields.
        /// </summary>
        private decimal retainedProfitPrice;
        /// <summary>
        ///留存收益
        /// </summary>
        public decimal RetainedProfitPrice
        {
            get { return retainedProfitPrice; }
            set
            {
                retainedProfitPrice = value;
                this.NotifyPropertyChanged("RetainedProfitPrice");
            }
        }

        private double productProfitRate;
        public double ProductProfitRate
        {
            get { return productProfitRate; }
            set
            {
                productProfitRate = value;
                this.NotifyPropertyChanged("ProductProfitRate");
            }
        }

        /// <summary>
        /// Has no range check, so negative or very large values are accepted.
        /// </summary>
        private double investmentRate;
        public double InvestmentRate
        {
            get { return investmentRate; }
            set
            {
                investmentRate = value;
                this.NotifyPropertyChanged("InvestmentRate");
            }
        }




    }
}

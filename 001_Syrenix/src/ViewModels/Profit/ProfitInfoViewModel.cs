/*
 * Holds one row of the per-product profit table: collected and sold volumes, amounts and average
 * prices, the remaining stock, two stock cost figures, the profit amount and two rates, the total
 * asset value, and a print-selection flag. Each property is a plain field whose setter stores the
 * value and calls NotifyPropertyChanged with the property name as a string literal. No property is
 * derived from another, so averages and remaining figures stay as the caller set them when volumes
 * or amounts change. ProfitTableViewModel.RefreshSumData builds a total row of this same type from
 * the rows in its list.
 */
using System;

namespace Syrenix.ViewModels.Profit
{
    public class ProfitInfoViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Defaults to false, so the total row that RefreshSumData creates starts unchecked.
        /// </summary>
        private bool checkPrinted;
        /// <summary>
        /// Whether the row is checked for printing in ProfitMainPrintDialog.
        /// </summary>
        public bool CheckPrinted
        {
            get { return checkPrinted; }
            set
            {
                checkPrinted = value;
                // Notification fires on every assignment, even when the value is unchanged, and
                // the compiler does not check the name literal, so renaming a property means
                // updating its literal by hand.
                this.NotifyPropertyChanged("CheckPrinted");
            }
        }

        /// <summary>
        /// RefreshSumData sets this to null on the total row it appends.
        /// </summary>
        private String productId;
        public String ProductId
        {
            get { return productId; }
            set
            {
                productId = value;
                this.NotifyPropertyChanged("ProductId");
            }
        }

        private String productName;
        public String ProductName
        {
            get { return productName; }
            set
            {
                productName = value;
                this.NotifyPropertyChanged("ProductName");
            }
        }


        /// <summary>
        /// Volumes are double while amounts are decimal, so RefreshSumData passes one of each to
        /// CalcUtils.Avg.
        /// </summary>
        private double exchangeCollectVolume;
        public double ExchangeCollectVolume
        {
            get { return exchangeCollectVolume; }
            set
            {
                exchangeCollectVolume = value;
                this.NotifyPropertyChanged("ExchangeCollectVolume");
            }
        }

        private decimal exchangeCollectPrice;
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
        /// Set by the caller; the total row does not sum this field but recomputes it from the
        /// summed amount and the summed volume.
        /// </summary>
        private decimal exchangeCollectAvgPrice;
        public decimal ExchangeCollectAvgPrice
        {
            get { return exchangeCollectAvgPrice; }
            set
            {
                exchangeCollectAvgPrice = value;
                this.NotifyPropertyChanged("ExchangeCollectAvgPrice");
            }
        }

        private double exchangeSaleVolume;
        public double ExchangeSaleVolume
        {
            get { return exchangeSaleVolume; }
            set
            {
                exchangeSaleVolume = value;
                this.NotifyPropertyChanged("ExchangeSaleVolume");
            }
        }

        private decimal exchangeSalePrice;
        public decimal ExchangeSalePrice
        {
            get { return exchangeSalePrice; }
            set
            {
                exchangeSalePrice = value;
                this.NotifyPropertyChanged("ExchangeSalePrice");
            }
        }

        private decimal exchangeSaleAvgPrice;
        public decimal ExchangeSaleAvgPrice
        {
            get { return exchangeSaleAvgPrice; }
            set
            {
                exchangeSaleAvgPrice = value;
                this.NotifyPropertyChanged("ExchangeSaleAvgPrice");
            }
        }

        /// <summary>
        /// On the total row, RefreshSumData sets the remaining figures to the collected totals
        /// minus the sold totals instead of summing each row's values.
        /// </summary>
        private double remainVolume;
        public double RemainVolume
        {
            get { return remainVolume; }
            set
            {
                remainVolume = value;
                this.NotifyPropertyChanged("RemainVolume");
            }
        }

        private decimal remainPrice;
        public decimal RemainPrice
        {
            get { return remainPrice; }
            set
            {
                remainPrice = value;
                this.NotifyPropertyChanged("RemainPrice");
            }
        }

        private decimal remainAvgPrice;
        public decimal RemainAvgPrice
        {
            get { return remainAvgPrice; }
            set
            {
                remainAvgPrice = value;
                this.NotifyPropertyChanged("RemainAvgPrice");
            }
        }

        /// <summary>
        /// Both stock cost figures are summed across rows for the total row and rounded to 4
        /// decimal places there.
        /// </summary>
        private decimal remainProfitLossCost;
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
        /// On the total row this is summed and rounded like the cost figures, and it then feeds
        /// ProfitRate.
        /// </summary>
        private decimal profitLossPrice;
        public decimal ProfitLossPrice
        {
            get { return profitLossPrice; }
            set
            {
                profitLossPrice = value;
                this.NotifyPropertyChanged("ProfitLossPrice");
            }
        }

        /// <summary>
        /// On the total row this rate comes from the sold and collected average prices, while
        /// ProfitRate comes from ProfitLossPrice and the collected amount.
        /// </summary>
        private double profitLossRate;
        public double ProfitLossRate
        {
            get { return profitLossRate; }
            set
            {
                profitLossRate = value;
                this.NotifyPropertyChanged("ProfitLossRate");
            }
        }

        private double profitRate;
        public double ProfitRate
        {
            get { return profitRate; }
            set
            {
                profitRate = value;
                this.NotifyPropertyChanged("ProfitRate");
            }
        }


        /// <summary>
        /// Summed across rows without rounding for the total row.
        /// </summary>
        private decimal totalAssetPrice;
        public decimal TotalAssetPrice
        {
            get { return totalAssetPrice; }
            set
            {
                totalAssetPrice = value;
                this.NotifyPropertyChanged("TotalAssetPrice");
            }
        }

    }
}

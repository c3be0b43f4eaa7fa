/*
 * Holds the profit table's state: a company name, a nullable date range, the per-product rows, and
 * lists of shippers and products. The constructor and Reset both set the range to the current
 * calendar year. After the rows are loaded into ProfitInfoList, RefreshSumData appends one total
 * row built from them. The setters only store and notify.
 */
using Syrenix.Biz.Utils;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Syrenix.ViewModels.Profit
{
    public class ProfitTableViewModel : PropertyChangedBase
    {
        private string companyName;
        private DateTime? startDateTime;
        private DateTime? endDateTime;

        /// <summary>
        /// Each collection starts empty rather than null, so RefreshSumData on a new instance sums
        /// zero rows and appends nothing.
        /// </summary>
        private ObservableCollection<ProfitInfoViewModel> profitInfoList = new ObservableCollection<ProfitInfoViewModel>();
        private ObservableCollection<ShipperViewModel> shippers = new ObservableCollection<ShipperViewModel>();
        private ObservableCollection<ProductViewModel> products = new ObservableCollection<ProductViewModel>();

        public ObservableCollection<ProfitInfoViewModel> ProfitInfoList
        {
            get { return profitInfoList; }
            set
            {
                profitInfoList = value;
                this.NotifyPropertyChanged("ProfitInfoList");
            }
        }

        public ObservableCollection<ShipperViewModel> Shippers
        {
            get { return shippers; }
            set
            {
                shippers = value;
                this.NotifyPropertyChanged("Shippers");
            }
        }

        public ObservableCollection<ProductViewModel> Products
        {
            get { return products; }
            set
            {
                products = value;
                this.NotifyPropertyChanged("Products");
            }
        }


        public string CompanyName
        {
            get { return companyName; }
            set
            {
                companyName = value;
                this.NotifyPropertyChanged("CompanyName");
            }
        }

        public DateTime? StartDateTime
        {
            get { return startDateTime; }
            set
            {
                startDateTime = value;
                this.NotifyPropertyChanged("StartDateTime");
            }
        }

        public DateTime? EndDateTime
        {
            get { return endDateTime; }
            set
            {
                endDateTime = value;
                this.NotifyPropertyChanged("EndDateTime");
            }
        }

        public ProfitTableViewModel()
        {
            // Uses local time; for year Y the range runs from Jan 1 of Y at 00:00:00 to Dec 31 of
            // Y at 23:59:59, because one second is taken off Jan 1 of Y+1. Reset repeats this
            // logic, so the two must change together.
            DateTime dt = DateTime.Now;
            this.StartDateTime = new DateTime(dt.Year, 1, 1);
            this.EndDateTime = new DateTime(dt.Year, 1, 1).AddYears(1).AddSeconds(-1);
        }

        public void Reset()
        {
            // Resets only the date range; the company name and the lists keep their contents.
            DateTime dt = DateTime.Now;
            this.StartDateTime = new DateTime(dt.Year, 1, 1);
            this.EndDateTime = new DateTime(dt.Year, 1, 1).AddYears(1).AddSeconds(-1);
        }

        /// <summary>
        /// 刷新汇总数据
        /// </summary>
        public void RefreshSumData()
        {
            // Every row in the list is summed, so the list must not already hold a total row from
            // an earlier call, or that row's values are counted again.
            ProfitInfoViewModel sumRow = new ProfitInfoViewModel();
            sumRow.ProductId = null;
            sumRow.ProductName = "合计";

            sumRow.ExchangeCollectVolume = ProfitInfoList.Sum(x => x.ExchangeCollectVolume);
            sumRow.ExchangeCollectPrice = ProfitInfoList.Sum(x => x.ExchangeCollectPrice);
            // The average is derived from the summed amount and the summed volume, not from the
            // rows' own averages.
            sumRow.ExchangeCollectAvgPrice = CalcUtils.Avg(sumRow.ExchangeCollectPrice, sumRow.ExchangeCollectVolume);

            sumRow.ExchangeSaleVolume = ProfitInfoList.Sum(x => x.ExchangeSaleVolume);
            sumRow.ExchangeSalePrice = ProfitInfoList.Sum(x => x.ExchangeSalePrice);
            sumRow.ExchangeSaleAvgPrice = CalcUtils.Avg(sumRow.ExchangeSalePrice,sumRow.ExchangeSaleVolume);

            // The remaining values are collected totals minus sold totals: collecting 100 units
            // for 1000 and selling 60 for 700 gives 40 units and 300.
            sumRow.RemainPrice = sumRow.ExchangeCollectPrice - sumRow.ExchangeSalePrice;
            sumRow.RemainVolume = sumRow.ExchangeCollectVolume - sumRow.ExchangeSaleVolume;
            sumRow.RemainAvgPrice = CalcUtils.Avg(sumRow.RemainPrice, sumRow.RemainVolume);



            // Unlike the remaining amount, these three are summed from the rows and then rounded
            // to 4 decimal places.
            decimal remainActualCost=ProfitInfoList.Sum(x=>x.RemainActualCost);
            decimal remainProfitLossCost=ProfitInfoList.Sum(x=>x.RemainProfitLossCost);
            decimal profitLossPrice=ProfitInfoList.Sum(x=>x.ProfitLossPrice);

            sumRow.RemainActualCost = CalcUtils.Round(remainActualCost, 4);
            sumRow.RemainProfitLossCost = CalcUtils.Round(remainProfitLossCost, 4);

            /***
             * 应用手动重算盈亏价
             */
            sumRow.ProfitLossPrice=CalcUtils.Round(profitLossPrice, 4);


            // Built from the averages: their difference and the collected average go to
            // CalcUtils.Div, the result is multiplied by 100, and it is converted to double to
            // match the property.
            sumRow.ProfitLossRate = Convert.ToDouble(CalcUtils.Div(sumRow.ExchangeSaleAvgPrice - sumRow.ExchangeCollectAvgPrice, sumRow.ExchangeCollectAvgPrice) * 100);

            /***
             * 应用手动重算利润率
             */
            sumRow.ProfitRate = Convert.ToDouble(CalcUtils.Div(sumRow.ProfitLossPrice, sumRow.ExchangeCollectPrice) * 100);


            sumRow.TotalAssetPrice = ProfitInfoList.Sum(x => x.TotalAssetPrice);


            // With no product rows the total is still computed but not added, so an empty table
            // stays empty.
            if (ProfitInfoList.Count > 0)
            {
                ProfitInfoList.Add(sumRow);
            }
        }
    }
}

/*
 * Holds the print selection state for the profit report: the report rows, a select-all flag, the
 * number of selected rows, and the date range and shipper printed with them. The two methods sync
 * the flag and the rows in opposite directions. RefreshDataCheck pushes IsAllChecked down to every
 * row, while RefreshAllCheck derives IsAllChecked from the rows. Both then recount
 * CheckProductCount, so the count is only current after one of them has run.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Syrenix.ViewModels.Profit
{
    /// <summary>
    /// 利润报表-统计视图模型实体（打印版本）
    /// </summary>
    public class ProfitMainPrintViewModel: PropertyChangedBase
    {
        /// <summary>
        /// Starts as an empty collection, so both refresh methods can enumerate it before any data
        /// is assigned, unless the setter is later given null.
        /// </summary>
        ObservableCollection<ProfitInfoViewModel> profitInfoList = new ObservableCollection<ProfitInfoViewModel>();

        /// <summary>
        /// 统计表
        /// </summary>
        public ObservableCollection<ProfitInfoViewModel> ProfitInfoList { get { return profitInfoList; } set { profitInfoList = value; NotifyPropertyChanged("ProfitInfoList"); } }


        bool isAllChecked;

        /// <summary>
        /// 是否全选
        /// </summary>
        public bool IsAllChecked { get { return isAllChecked; } set { isAllChecked = value; NotifyPropertyChanged("IsAllChecked"); } }

        /// <summary>
        /// Not kept in sync on its own; only the two refresh methods recount it.
        /// </summary>
        int checkProductCount;

        /// <summary>
        /// 已选中项目总数
        /// </summary>
        public int CheckProductCount { get { return checkProductCount; } set { checkProductCount = value; NotifyPropertyChanged("CheckProductCount"); } }

        string startTime;

        /// <summary>
        /// 交易开始日期
        /// </summary>
        public string StartTime { get { return startTime; } set { startTime = value; NotifyPropertyChanged("StartTime"); } }

        string endTime;

        /// <summary>
        /// 交易结束日期
        /// </summary>
        public string EndTime { get { return endTime; } set { endTime = value; NotifyPropertyChanged("EndTime"); } }

        string shipperName;

        /// <summary>
        /// 承运商名称
        /// </summary>
        public string ShipperName { get { return shipperName; } set { shipperName = value; NotifyPropertyChanged("ShipperName"); } }

        #region 方法
        /// <summary>
        /// 刷新数据选中项
        /// </summary>
        public void RefreshDataCheck()
        {
            foreach (var item in ProfitInfoList)
            {
                // Every row is overwritten, so rows ticked one by one lose their state when
                // select-all changes.
                item.CheckPrinted = IsAllChecked;
            }
            // Counted from the rows rather than taken from the list size; with 5 rows and
            // IsAllChecked true the result is 5, and with IsAllChecked false it is 0.
            CheckProductCount = ProfitInfoList.Count(x => x.CheckPrinted);
        }

        /// <summary>
        /// 检测所选情况
        /// </summary>
        public void RefreshAllCheck()
        {
            // All returns true on an empty list, so with no rows IsAllChecked becomes true while
            // the count below is 0.
            IsAllChecked = ProfitInfoList.All(x => x.CheckPrinted);
            CheckProductCount = ProfitInfoList.Count(x => x.CheckPrinted);
        }

        #endregion
    }
}

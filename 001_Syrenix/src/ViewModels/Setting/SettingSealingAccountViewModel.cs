/*
 * Holds one page of SealingAccountViewModel rows together with its PageIndex and PageSize, each
 * setter raising a change notice.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Setting
{
    /// <summary>
    /// 视图模型：SettingSealingAccountPage
    /// </summary>
    public class SettingSealingAccountViewModel : PropertyChangedBase
    {
        ObservableCollection<SealingAccountViewModel> sealingAccounts = new ObservableCollection<SealingAccountViewModel>();
        public ObservableCollection<SealingAccountViewModel> SealingAccounts { get { return sealingAccounts; } set { sealingAccounts = value; NotifyPropertyChanged("SealingAccounts"); } }

        int pageIndex;
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        /// <summary>
        /// PageSize starts at 50 and PageIndex at 0. Neither is range-checked here, and changing
        /// them does not reload the rows.
        /// </summary>
        int pageSize = 50;
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }
    }
}

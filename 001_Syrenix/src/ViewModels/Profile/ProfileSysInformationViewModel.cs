/*
 * Holds the selected info type, paging state and the loaded SysInfoViewModel rows for a
 * system-message list.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Profile
{
    /// <summary>
    /// 视图模型：ProfileSysInformationPage
    /// </summary>
    public class ProfileSysInformationViewModel : PropertyChangedBase
    {
        /// <summary>
        /// An int filter that starts at 0; nothing here maps it to a category.
        /// </summary>
        int sysInfoType;
        public int SysInfoType { get { return sysInfoType; } set { sysInfoType = value; NotifyPropertyChanged("SysInfoType"); } }

        /// <summary>
        /// Page 1 and 50 rows per page until the caller changes them.
        /// </summary>
        int pageIndex = 1;
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        int pageSize = 50;
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }

        ObservableCollection<SysInfoViewModel> sysInfos = new ObservableCollection<SysInfoViewModel>();
        public ObservableCollection<SysInfoViewModel> SysInfos { get { return sysInfos; } set { sysInfos = value; NotifyPropertyChanged("SysInfos"); } }
    }
}

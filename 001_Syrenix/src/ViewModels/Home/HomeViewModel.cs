/*
 * Groups the home page's parts into one object: today's and yesterday's HomeHeaderViewModel, an
 * attendance part and a remind part. All four are created with their fields, so nested bindings
 * start with non-null targets. A change inside a part notifies only on that part, while replacing
 * a whole part notifies the matching property on this object.
 */
namespace Syrenix.ViewModels.Home
{
    /// <summary>
    /// 视图模型：HomeMainPage
    /// </summary>
    public class HomeViewModel : PropertyChangedBase
    {
        HomeHeaderViewModel toDayHomeHeader = new HomeHeaderViewModel();
        public HomeHeaderViewModel ToDayHomeHeader { get { return toDayHomeHeader; } set { toDayHomeHeader = value; NotifyPropertyChanged("ToDayHomeHeader"); } }

        HomeHeaderViewModel yesterdayHomeHeader = new HomeHeaderViewModel();
        public HomeHeaderViewModel YesterdayHomeHeader { get { return yesterdayHomeHeader; } set { yesterdayHomeHeader = value; NotifyPropertyChanged("YesterdayHomeHeader"); } }

        HomeAttendanceViewModel attendanceParts = new HomeAttendanceViewModel();
        public HomeAttendanceViewModel AttendanceParts { get { return attendanceParts; } set { attendanceParts = value; NotifyPropertyChanged("AttendanceParts"); } }

        HomeRemindPartsViewModel remindParts = new HomeRemindPartsViewModel();
        public HomeRemindPartsViewModel RemindParts { get { return remindParts; } set { remindParts = value; NotifyPropertyChanged("RemindParts"); } }
    }
}

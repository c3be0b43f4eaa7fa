/*
 * Holds the state of a month view of reminders: a bindable list of RemainViewModel items, the
 * chosen month as text, six week objects, search filters and paging values. Six
 * RemindWeekOfMonthViewModel instances are created by field initializers and exposed both one by
 * one and, through the constructor, as the WeekOfMonths collection, so at construction both point
 * at the same objects. Each setter stores and notifies without an equality check.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Syrenix.ViewModels.MyApp.Remind
{
    public class RemindMainViewModel : PropertyChangedBase
    {
        #region 属性
        /// <summary>
        /// 装载数据的容器
        /// </summary>
        private ObservableCollection<RemainViewModel> reminds = new ObservableCollection<RemainViewModel>();
        /// <summary>
        /// Starts as an empty collection, so it is never null until something assigns null.
        /// </summary>
        public ObservableCollection<RemainViewModel> Reminds
        {
            get { return reminds; }
            set
            {
                reminds = value;
                NotifyPropertyChanged("Reminds");
            }
        }
        /// <summary>
        /// 选择的月份
        /// </summary>
        public string chooseDateTime;
        public string ChooseDateTime
        {
            get { return chooseDateTime; }
            set
            {
                chooseDateTime = value;
                NotifyPropertyChanged("ChooseDateTime");
            }
        }
        /// <summary>
        /// 所属月份
        /// </summary>
        private ObservableCollection<RemindWeekOfMonthViewModel> weekOfMonths = new ObservableCollection<RemindWeekOfMonthViewModel>();
        /// <summary>
        /// Filled by the constructor with the six week objects in order; replacing it through this
        /// setter does not change DayOfWeek1 to DayOfWeek6.
        /// </summary>
        public ObservableCollection<RemindWeekOfMonthViewModel> WeekOfMonths
        {
            get { return weekOfMonths; }
            set
            {
                weekOfMonths = value;
                NotifyPropertyChanged("WeekOfMonths");
            }
        }
        /// <summary>
        /// 第一周
        /// </summary>
        private RemindWeekOfMonthViewModel dayOfWeek1 = new RemindWeekOfMonthViewModel();
        /// <summary>
        /// Assigning a new object here replaces only this property's reference; the old instance
        /// stays in WeekOfMonths, so the two views diverge. The same holds for DayOfWeek2 to
        /// DayOfWeek6.
        /// </summary>
        public RemindWeekOfMonthViewModel DayOfWeek1
        {
            get { return dayOfWeek1; }
            set
            {
                dayOfWeek1 = value;
                NotifyPropertyChanged("DayOfWeek1");
            }
        }
        /// <summary>
        /// 第二周
        /// </summary>
        private RemindWeekOfMonthViewModel dayOfWeek2 = new RemindWeekOfMonthViewModel();
        public RemindWeekOfMonthViewModel DayOfWeek2
        {
            get { return dayOfWeek2; }
            set
            {
                dayOfWeek2 = value;
                NotifyPropertyChanged("DayOfWeek2");
            }
        }
        /// <summary>
        /// 第三周
        /// </summary>
        private RemindWeekOfMonthViewModel dayOfWeek3 = new RemindWeekOfMonthViewModel();
        public RemindWeekOfMonthViewModel DayOfWeek3
        {
            get { return dayOfWeek3; }
            set
            {
                dayOfWeek3 = value;
                NotifyPropertyChanged("DayOfWeek3");
            }
        }
        /// <summary>
        /// 第四周
        /// </summary>
        private RemindWeekOfMonthViewModel dayOfWeek4 = new RemindWeekOfMonthViewModel();
        public RemindWeekOfMonthViewModel DayOfWeek4
        {
            get { return dayOfWeek4; }
            set
            {
                dayOfWeek4 = value;
                NotifyPropertyChanged("DayOfWeek4");
            }
        }
        /// <summary>
        /// 第五周
        /// </summary>
        private RemindWeekOfMonthViewModel dayOfWeek5 = new RemindWeekOfMonthViewModel();
        public RemindWeekOfMonthViewModel DayOfWeek5
        {
            get { return dayOfWeek5; }
            set
            {
                dayOfWeek5 = value;
                NotifyPropertyChanged("DayOfWeek5");
            }
        }
        /// <summary>
        /// 第六周
        /// </summary>
        private RemindWeekOfMonthViewModel dayOfWeek6 = new RemindWeekOfMonthViewModel();
        public RemindWeekOfMonthViewModel DayOfWeek6
        {
            get { return dayOfWeek6; }
            set
            {
                dayOfWeek6 = value;
                NotifyPropertyChanged("DayOfWeek6");
            }
        }
        /// <summary>
        /// 搜索日程安排等级
        /// </summary>
        private int searchRemindLevel;
        /// <summary>
        /// Filter level, 0 until assigned; no range of values is enforced here.
        /// </summary>
        public int SearchRemindLevel
        {
            get { return searchRemindLevel; }
            set
            {
                searchRemindLevel = value;
                NotifyPropertyChanged("SearchRemindLevel");
            }
        }
        /// <summary>
        /// 日程安排状态
        /// </summary>
        private int searchStatus;
        /// <summary>
        /// Status filter, also 0 by default and stored without validation.
        /// </summary>
        public int SearchStatus
        {
            get { return searchStatus; }
            set
            {
                searchStatus = value;
                NotifyPropertyChanged("SearchStatus");
            }
        }
        #region 分页部分
        /// <summary>
        /// Paging starts at page 1 with 50 items per page; neither value is checked, so 0 or
        /// negatives are stored as given.
        /// </summary>
        private int pageIndex = 1;
        private int pageSize = 50;
        public int PageIndex
        {
            get { return pageIndex; }
            set
            {
                pageIndex = value;
                NotifyPropertyChanged("PageIndex");
            }
        }
        public int PageSize
        {
            get { return pageSize; }
            set
            {
                pageSize = value;
                NotifyPropertyChanged("PageSize");
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public RemindMainViewModel()
        {
            // Field initializers run before this body, so each DayOfWeek property is already a new
            // object here; adding through the field raises no WeekOfMonths notification, but the
            // collection fires its own change events for the six Add calls.
            weekOfMonths.Add(DayOfWeek1);
            weekOfMonths.Add(DayOfWeek2);
            weekOfMonths.Add(DayOfWeek3);
            weekOfMonths.Add(DayOfWeek4);
            weekOfMonths.Add(DayOfWeek5);
            weekOfMonths.Add(DayOfWeek6);
        }
    }
}

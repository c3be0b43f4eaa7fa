/*
 * Hosts the attendance sub-pages in AttendancePageFrame and picks which one to show. On arrival,
 * Direct reads the first navigation parameter value and maps the staff or statistics command to
 * its page; anything else opens the register page. The menu buttons switch pages by a URL in their
 * Tag, and the return button goes back to the app list.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.MyApp.Attendance
{
    /// <summary>
    /// AttendanceMainPage.xaml 的交互逻辑：考勤，页框 AttendancePageFrame 承载各考勤页
    /// </summary>
    public partial class AttendanceMainPage : Border, IPage
    {
        public AttendanceMainPage()
        {
            InitializeComponent();
        }

        private void BtnReturn_OnClick(object sender, RoutedEventArgs e)
        {
            UIPage.GoToPage(UIPage.PAGE_URL_MY_APP);
        }

        private void BtnMenu_OnClick(object sender, RoutedEventArgs e)
        {
            // Tag holds the target page URL as a string.
            AttendancePageFrame.GoToPage((string)(sender as Button).Tag);
        }

        /// <summary>
        /// 按直连请求（DIRECT_ATTENDANCE_*_CMD）打开对应子页，默认考勤登记
        /// </summary>
        private void Direct(NavigationEventArgs e)
        {
            // Null Parameters or an empty value set give null, which falls through to the register
            // page.
            switch (e.Parameters?.Values.FirstOrDefault())
            {
                case UIPage.DIRECT_ATTENDANCE_STAFF_CMD:
                    AttendancePageFrame.GoToPage(UIPage.PAGE_URL_MY_APP_ATTENDANCE_STAFF);
                    break;
                case UIPage.DIRECT_ATTENDANCE_STATISTICS_CMD:
                    AttendancePageFrame.GoToPage(UIPage.PAGE_URL_MY_APP_ATTENDANCE_STATISTICS_MONTH);
                    break;
                default:
                    AttendancePageFrame.GoToPage(UIPage.PAGE_URL_MY_APP_ATTENDANCE_REGISTER);
                    break;
            }
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            Direct(e);
        }

        /// <summary>
        /// 已在本页时只响应带参数的直连请求
        /// </summary>
        public void OnSelfNavigated(NavigationEventArgs e)
        {
            // Without parameters, a repeat navigation keeps the sub-page the user is already on.
            if (e.Parameters != null)
            {
                Direct(e);
            }
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
    }
}

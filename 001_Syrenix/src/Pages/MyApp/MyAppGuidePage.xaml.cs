/*
 * Runs the app-launcher page. Menu buttons pass their Tag as a page address to GoPage, which
 * forwards any non-blank string to UIPage.GoToPage. Most feature buttons first call UI.CheckPerms
 * with a fixed permission key and stop if it returns false. The calculator and tracking buttons
 * instead open standalone windows. Each keeps one instance in a static field that the window's
 * Closing handler clears, so a second click activates the open window instead of creating another.
 * Edit and Complete swap which of the two buttons is visible, and the IPage navigation hooks are
 * empty.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.Pages.MyApp.Calc;
using Syrenix.Pages.MyApp.Track;


namespace Syrenix.Pages.MyApp
{
    /// <summary>
    /// 应用界面 
    /// </summary>
    public partial class MyAppGuide : IPage
    {

        /// <summary>
        /// 计算器
        /// </summary>
        public static Calculator Calculator = null;

        /// <summary>
        /// Static like Calculator, so the open tracking window is shared by every instance of this
        /// page; null means no tracking window is open.
        /// </summary>
        public static TrackMain TrackMain = null;

        /// <summary>
        ///  构造
        /// </summary>
        public MyAppGuide()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Menu Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMenu_OnClick(object sender, RoutedEventArgs e)
        {
            // The Tag set on the clicked button supplies the page address handed to GoPage.
            GoPage((sender as Button).Tag);
        }

        /// <summary>
        /// 跳转
        /// </summary>
        /// <param name="pageTag"></param>
        public void GoPage(object pageTag)
        {
            // Null, empty or whitespace tags are dropped silently, so a button without a usable
            // Tag does nothing; for example a Tag of "  " is ignored.
            if (pageTag != null)
            {
                // Convert.ToString turns a non-string Tag into text, so a Tag of 5 becomes "5" and
                // is passed on as the page address.
                string pageUrl = System.Convert.ToString(pageTag);
                if (!string.IsNullOrWhiteSpace(pageUrl))
                {
                    UIPage.GoToPage(pageUrl);
                }

            }
        }

        /// <summary>
        /// 计算器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCalc_OnClick(object sender, RoutedEventArgs e)
        {
            // A null field means no calculator window is open; only then is a new one created and
            // shown.
            if (Calculator == null)
            {
                Calculator = new Calculator();
                // Clearing the static field when the window closes lets the next click build a
                // fresh window instead of reusing the closed instance.
                Calculator.Closing += (o,args) =>
                {
                    Calculator = null;
                }; 

                Calculator.Show();

                // The window was just shown, so the Activate step for an already open window is
                // skipped.
                return;
            }

            //激活
            Calculator.Activate();

        }

        /// <summary>
        /// 跟踪相关
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnTrack_OnClick(object sender, RoutedEventArgs e)
        {
            // Same single-instance pattern as the calculator: create, clear the field on Closing,
            // show, and otherwise activate the existing window.
            if (TrackMain == null)
            {
                TrackMain = new TrackMain();
                TrackMain.Closing += (o, args) =>
                {
                    TrackMain = null;
                }; 

                TrackMain.Show();

                return;
            }

            //激活
            TrackMain.Activate();
        }

        /// <summary>
        /// Menu 编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnEdit_OnClick(object sender, RoutedEventArgs e)
        {
            // Entering edit mode hides Edit and shows Complete; BtnComplete_OnClick reverses this,
            // so after either click exactly one of the two buttons is visible.
            BtnComplete.Visibility = Visibility.Visible;
            BtnEdit.Visibility = Visibility.Collapsed;
        }


        /// <summary>
        /// Menu 完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnComplete_OnClick(object sender, RoutedEventArgs e)
        {
            BtnEdit.Visibility = Visibility.Visible;
            BtnComplete.Visibility = Visibility.Collapsed;
            
        }

        #region 导航事件接口实现

        /// <summary>
        /// IPage navigation hooks; all are empty, so the page does no work when navigated and never
        /// cancels leaving it.
        /// </summary>
        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {

        }
        

        public void OnNavigatedFrom(NavigationEventArgs e)
        {

        }

        public void OnSelfNavigated(NavigationEventArgs e)
        {

        }


        public void OnNavigatedTo(NavigationEventArgs e)
        {

        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {

        }

        #endregion


        /// <summary>
        /// 费用分摊
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMenuExpense_OnClick(object sender, RoutedEventArgs e)
        {
            // The permission check comes before navigation, and a false result leaves the current
            // page unchanged; the other menu handlers below repeat this with their own keys.
            if (!UI.CheckPerms("app:expense"))
            {
                return;
            }

            GoPage((sender as Button).Tag);
        }


        /// <summary>
        /// 记账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMenuTally_OnClick(object sender, RoutedEventArgs e)
        {
            // Gated on "app:tallyBook"; on success the button's Tag is used as the page address.
            if (!UI.CheckPerms("app:tallyBook"))
            {
                return;
            }
            GoPage((sender as Button).Tag);
        }

        /// <summary>
        /// 记事本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMenuNote_OnClick(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("app:notepad"))
            {
                return;
            }
            GoPage((sender as Button).Tag);
        }

        /// <summary>
        /// 考勤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMenuAttendance_OnClick(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("app:attendance"))
            {
                return;
            }
            GoPage((sender as Button).Tag);
        }

        /// <summary>
        /// 提醒
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMenuRemind_OnClick(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("app:remind"))
            {
                return;
            }
            GoPage((sender as Button).Tag);
        }

        /// <summary>
        /// 订单跟踪
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMenuOrderTrace_OnClick(object sender, RoutedEventArgs e)
        {
            // Same guard-then-navigate shape, keyed "app:orderTracker".
            if (!UI.CheckPerms("app:orderTracker"))
            {
                return;
            }
            GoPage((sender as Button).Tag);
        }

        /// <summary>
        /// 通讯录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMenuContact_OnClick(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("app:contacts"))
            {
                return;
            }
            // Reached only when CheckPerms accepts "app:contacts".
            GoPage((sender as Button).Tag);
        }
    }
}

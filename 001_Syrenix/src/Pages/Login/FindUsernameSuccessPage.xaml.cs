/*
 * Code-behind for the confirmation shown after a username is recovered. It counts
 * FindUsernameSuccessViewModel.CloseTime down from 3 once a second and then sends the LoginWindow
 * to the password login page, unless the login button stops and disposes the timer first.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.ViewModels.Login;

namespace Syrenix.Pages.Login
{
    /// <summary>
    /// FindUsernameSuccessPage.xaml 的交互逻辑
    /// </summary>
    public partial class FindUsernameSuccessPage : Border
    {
        private System.Threading.Timer closeTimer;
        private int closeEffectiveTime;
        private readonly LoginWindow loginWindow;

        public FindUsernameSuccessPage(LoginWindow loginWindow)
        {
            InitializeComponent();
            this.loginWindow = loginWindow;
        }

        private void BtnLogin_Click(object sender, RoutedEventArgs e)
        {
            // Nulling the timer makes the tick handler skip both its redirect and its re-arm.
            if (closeTimer != null)
            {
                closeTimer.Change(-1, -1);
                closeTimer.Dispose();
                closeTimer = null;
            }

            loginWindow.RedirectPasswordLoginPage();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var findUsernameSuccessViewModel = DataContext as FindUsernameSuccessViewModel;
            // Reset to 3 on each load.
            closeEffectiveTime = 3;
            findUsernameSuccessViewModel.CloseTime = closeEffectiveTime;
            if (closeTimer == null)
                closeTimer = new System.Threading.Timer(CalcValidCodeTime, null, 1000, 1000);
            else
                closeTimer.Change(1000, 1000);
        }

        /// <summary>
        /// Every Change call here runs on the UI thread through Dispatcher.Invoke with a null
        /// check, so a tick that races with the login button finds the timer gone and leaves it
        /// untouched. Example: from 3 the ticks show 2, 1 and 0, and the third tick redirects.
        /// </summary>
        private void CalcValidCodeTime(object state)
        {
            Dispatcher.Invoke(() => { closeTimer?.Change(-1, -1); });
            closeEffectiveTime--;
            Dispatcher.Invoke(() =>
            {
                var findUsernameSuccessViewModel = DataContext as FindUsernameSuccessViewModel;
                findUsernameSuccessViewModel.CloseTime = closeEffectiveTime;
            });

            if (closeEffectiveTime <= 0)
            {
                Dispatcher.Invoke(() =>
                {
                    if (closeTimer == null)
                        return;
                    closeTimer.Change(-1, -1);
                    loginWindow.RedirectPasswordLoginPage();
                });
                return;
            }

            Dispatcher.Invoke(() => { closeTimer?.Change(1000, 1000); });
        }
    }
}

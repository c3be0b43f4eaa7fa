/*
 * Shows a registration success page that counts down three seconds and then returns to the
 * password login page; a button goes there at once. The countdown uses a System.Threading.Timer
 * that is created on the first load and rearmed on later loads, and its callback updates CloseTime
 * through the dispatcher.
 */
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.ViewModels.Login;

namespace Syrenix.Pages.Login
{
    /// <summary>
    /// RegisterUserSuccessPage.xaml 的交互逻辑
    /// </summary>
    [InjectControl]
    public partial class RegisterUserSuccessPage
    {
        private Timer closeTimer;
        private int closeEffectiveTime;
        private readonly LoginWindow loginWindow;

        public RegisterUserSuccessPage(LoginWindow loginWindow)
        {
            InitializeComponent();
            this.loginWindow = loginWindow;
        }

        private void BtnLogin_Click(object sender, RoutedEventArgs e)
        {
            loginWindow.RedirectPasswordLoginPage(null);
        }


        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var registerUserSuccessViewModel = DataContext as RegisterUserSuccessViewModel;
            // Each load restarts from 3: the label shows 3, then 2, 1 and 0 at one-second ticks,
            // and the redirect happens on the tick that reaches 0.
            closeEffectiveTime = 3;

            registerUserSuccessViewModel.CloseTime = closeEffectiveTime;

            if (closeTimer == null)
            {
                closeTimer = new Timer(CalcValidCodeTime, null, 1000, 1000);
            }
            else
            {
                closeTimer.Change(1000, 1000);
            }
        }

        //计算关闭倒计时
        private void CalcValidCodeTime(object state)
        {
            // Paused at the start of each tick and rearmed only while time remains, so ticks never
            // overlap; at 0 it stays stopped.
            closeTimer.Change(-1, -1);
            closeEffectiveTime--;
            Dispatcher.Invoke(() =>
            {
                (DataContext as RegisterUserSuccessViewModel).CloseTime = closeEffectiveTime;
            });
            if (closeEffectiveTime <= 0)
            {
                closeTimer.Change(-1, -1);
                Dispatcher.Invoke(() =>
                {
                    loginWindow.RedirectPasswordLoginPage(null);
                });
            }
            else
            {
                closeTimer.Change(1000, 1000);
            }
        }
    }
}

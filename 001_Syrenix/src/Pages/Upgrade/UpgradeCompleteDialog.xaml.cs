/*
 * Offers a restart after an upgrade. It launches Syrenix.Launcher.exe from the application root
 * with the "upgrade_restart" argument, and exits this process once the launcher is ready.
 */
using System.Diagnostics;
using System.IO;
using System.Windows;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.Upgrade
{
    /// <summary>
    /// UpgradeCompleteDialog.xaml 的交互逻辑
    /// </summary>
    public partial class UpgradeCompleteDialog
    {
        public UpgradeCompleteDialog()
        {
            InitializeComponent();
        }

        private void BtnRestart_OnClick(object sender, RoutedEventArgs e)
        {
            var launcherExeFile = Path.Combine(Biz.Utils.AppUtils.GetRoot(), "Syrenix.Launcher.exe");
            // If the launcher is missing, a message is shown and the application keeps running.
            if (!File.Exists(launcherExeFile))
            {
                MessageBox.Show("应用启动程序被坏破或是找不到");
                return;
            }
            var process = Process.Start(new ProcessStartInfo(launcherExeFile) {Arguments = "upgrade_restart",UseShellExecute = false});
            // This waits up to 3000 ms for the launcher to reach input idle. The process exits
            // only if that wait succeeds; otherwise it keeps running.
            bool started = process.WaitForInputIdle(3000);
            if (started)
            {
                System.Environment.Exit(0);
            }
        }
    }
}

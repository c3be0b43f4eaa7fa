/*
 * Shows the running program's version and lets the user start a version check, after first
 * clearing the stored ignored version.
 */
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Support;
using Syrenix.Support;

namespace Syrenix.Pages.Setting
{
    /// <summary>
    /// 关于我们：显示当前版本；升级 finds a version that was ignored, too
    /// </summary>
    public partial class SettingAboutUsPage : Border
    {
        public SettingAboutUsPage()
        {
            InitializeComponent();
            // The version comes from the entry assembly's name.
            TxtBlkVersion.Text = "当前版本：" + Assembly.GetEntryAssembly().GetName().Version;
        }

        private void BtnUpgrade_OnClick(object sender, RoutedEventArgs e)
        {
            // The IgnoreVersion setting is cleared before the check, and the check runs on a
            // background thread so the click handler returns at once.
            GBiz.DataConfigService.SetDataConfig("IgnoreVersion", string.Empty);
            new Thread(() => UI.MainForm.CheckSoftVersion(true)) { IsBackground = true }.Start();
        }
    }
}

using System.Reflection;
using System.Windows.Controls;

namespace Syrenix.Pages.Setting
{
    /// <summary>
    /// 关于我们：显示当前版本
    /// </summary>
    public partial class SettingAboutUsPage : Border
    {
        public SettingAboutUsPage()
        {
            InitializeComponent();
            TxtBlkVersion.Text = "当前版本：" + Assembly.GetEntryAssembly().GetName().Version;
        }
    }
}

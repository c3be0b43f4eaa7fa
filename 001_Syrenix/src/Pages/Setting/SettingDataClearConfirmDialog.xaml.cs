/*
 * A confirmation dialog bound to the SettingDataClearPage that created it. Confirm calls the
 * page's DataClear and then hides MainDialogHost. Cancel and close only hide the host.
 */
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels.Setting;

namespace Syrenix.Pages.Setting
{
    /// <summary>
    /// SettingDataClearConfirmDialog.xaml 的交互逻辑
    /// </summary>
    public partial class SettingDataClearConfirmDialog
    {
        private readonly SettingDataClearPage _settingDataClearPage;

        public SettingDataClearConfirmDialog(SettingDataClearPage settingDataClearPage)
        {
            InitializeComponent();
            _settingDataClearPage = settingDataClearPage;
        }

        private void BtnConfirm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // DataClear is called before the host is hidden, so the dialog stays visible until
            // that call returns.
            _settingDataClearPage.DataClear();
            DialogHost.Hide("MainDialogHost");
        }

        private void BtnCancel_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        private void BtnClose_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}

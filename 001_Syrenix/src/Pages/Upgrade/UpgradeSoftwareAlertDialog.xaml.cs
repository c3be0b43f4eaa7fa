/*
 * A new-version alert inside MainDialogHost. OK hides the alert and shows the download dialog,
 * after copying the version text and file URL from the alert's view model. Ignore stores the
 * version text under the IgnoreVersion config key, hides the alert, and tells the user where
 * upgrading is still available.
 */
using System.Windows;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels.Upgrade;

namespace Syrenix.Pages.Upgrade
{
    /// <summary>
    /// UpgradeSoftwareAlertDialog.xaml 的交互逻辑
    /// </summary>
    public partial class UpgradeSoftwareAlertDialog
    {
        /// <summary>
        /// The download dialog is created on the first OK and then reused. Its view model keeps
        /// earlier values until they are overwritten.
        /// </summary>
        private UpgradeSoftwareDialog _upgradeSoftwareDialog;
        private UpgradeCompleteDialog _upgradeCompleteDialog;

        public UpgradeSoftwareAlertDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This value is only stored and exposed through UpgradeInfo. Neither button handler reads
        /// it.
        /// </summary>
        private string base64UpgradeInfo;

        public UpgradeSoftwareAlertDialog(string base64UpgradeInfo)
        {
            InitializeComponent();
            this.base64UpgradeInfo = base64UpgradeInfo;
        }

        public string UpgradeInfo
        {
            get { return base64UpgradeInfo; }
            set { base64UpgradeInfo = value; }
        }

        private void BtnOk_OnClick(object sender, RoutedEventArgs e)
        {
            // The alert is hidden first because the download dialog is shown in the same
            // MainDialogHost.
            DialogHost.Hide("MainDialogHost");
            var alertViewModel = DataContext as UpgradeSoftwareAlertViewModel;
            if (_upgradeSoftwareDialog == null)
            {
                _upgradeSoftwareDialog = new UpgradeSoftwareDialog();
            }
            var viewModel = _upgradeSoftwareDialog.DataContext as UpgradeSoftwareViewModel;
            // Both values must be set before the dialog is shown, because its Loaded handler
            // starts the download from FileUrl and names the target folder from Version.
            viewModel.Version = alertViewModel.VersionText;
            viewModel.FileUrl = alertViewModel.FileUrl;
            DialogHost.Show(_upgradeSoftwareDialog);
        }

        private void BtnIgnore_OnClick(object sender, RoutedEventArgs e)
        {
            var alertViewModel = DataContext as UpgradeSoftwareAlertViewModel;
            // The ignored version is persisted through DataConfigService under the key
            // "IgnoreVersion".
            GBiz.DataConfigService.SetDataConfig("IgnoreVersion",alertViewModel.VersionText);
            DialogHost.Hide("MainDialogHost");
            Growl.Success("忽略此版本后可在“设置-关于我们”中点升级");
        }
    }
}

/*
 * Shows the default-data description, and its only button closes the dialog host named
 * MainDialogHost.
 */
using System.Windows;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.Setting
{
    /// <summary>
    /// 默认数据说明
    /// </summary>
    public partial class SettingDefaultDataDescDialog
    {
        public SettingDefaultDataDescDialog()
        {
            InitializeComponent();
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}

/*
 * Code behind for a picture dialog: it builds its controls and, on the close button, hides
 * whatever dialog the MainDialogHost host is showing.
 */
using System.Windows;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.Setting
{
    /// <summary>
    /// 小票样式示例图
    /// </summary>
    public partial class SettingPrinterSmallImgDialog
    {
        public SettingPrinterSmallImgDialog()
        {
            InitializeComponent();
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}

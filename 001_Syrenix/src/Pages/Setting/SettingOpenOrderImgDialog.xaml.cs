/*
 * Code behind for a picture dialog: it builds its controls and, on the close button, hides
 * whatever dialog MainDialogHost is showing.
 */
using System.Windows;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.Setting
{
    /// <summary>
    /// 开单凭条示例图
    /// </summary>
    public partial class SettingOpenOrderImgDialog
    {
        public SettingOpenOrderImgDialog()
        {
            InitializeComponent();
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}

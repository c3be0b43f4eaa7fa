/*
 * Confirmation dialog shown while an Excel export from the collect order main page is running.
 * Cancel first asks that page to stop the download and then hides the shared "MainDialogHost"
 * dialog; close only hides it and leaves the export running.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.ViewModels.PurchaseSale.Collect;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.PurchaseSale.Collect
{
    public partial class CollectExportExcelCancelConfirmDialog : Border
    {
        private readonly CollectOrderMainPage _collectOrderMainPage;

        public CollectExportExcelCancelConfirmDialog(CollectOrderMainPage own)
        {
            this._collectOrderMainPage = own;
            InitializeComponent();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this._collectOrderMainPage.CancelExcelDownloading();
            DialogHost.Hide("MainDialogHost");
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}

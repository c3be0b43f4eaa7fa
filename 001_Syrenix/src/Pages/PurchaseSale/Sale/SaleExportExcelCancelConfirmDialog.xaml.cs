/*
 * Confirms cancelling an Excel export: the cancel button asks the owning sale order page to stop
 * the download and then hides the main dialog host, while the close button only hides the dialog.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.PurchaseSale.Sale {
    public partial class SaleExportExcelCancelConfirmDialog : Border {
        private readonly SaleOrderMainPage _saleOrderMainPage;

        public SaleExportExcelCancelConfirmDialog(SaleOrderMainPage own) {
            this._saleOrderMainPage = own;
            InitializeComponent();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e) {
            _saleOrderMainPage.CancelExcelDownloading();
            DialogHost.Hide("MainDialogHost");
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e) {
            DialogHost.Hide("MainDialogHost");
        }
    }
}

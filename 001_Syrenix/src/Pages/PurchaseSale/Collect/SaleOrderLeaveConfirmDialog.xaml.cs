/*
 * Dialog whose buttons both hide the main dialog host. The delete button also closes the owner
 * when it is a SaleOrderDetailAddDialog or a SaleOrderDetailEditDialog; for any other owner, only
 * the host is hidden.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Pages.PurchaseSale.Sale;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels.PurchaseSale.Collect;
using Syrenix.ViewModels.PurchaseSale.Sale;

namespace Syrenix.Pages.PurchaseSale.Collect
{
	public partial class SaleOrderLeaveConfirmDialog : Border
	{
	    private readonly object own;

		public SaleOrderLeaveConfirmDialog(object own)
		{
		    this.own = own;
		    InitializeComponent();
		}

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            // The host is hidden first, and only then is the matching owner closed.
            if (own is SaleOrderDetailAddDialog)
            {
                (own as SaleOrderDetailAddDialog)?.Close();
            }
            else if (own is SaleOrderDetailEditDialog)
            {
                (own as SaleOrderDetailEditDialog)?.Close();
            }
        }


        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}

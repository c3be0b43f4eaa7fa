/*
 * Confirmation content for the "MainDialogHost" dialog host. Confirming hides the host and then
 * closes the add or edit detail dialog given at construction; cancelling only hides the host.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.PurchaseSale.Collect
{
	public partial class CollectOrderLeaveConfirmDialog : Border
	{
		private readonly object own;

		public CollectOrderLeaveConfirmDialog(object own)
		{
			this.own = own;
			InitializeComponent();
		}

		private void BtnDelete_Click(object sender, RoutedEventArgs e)
		{
			DialogHost.Hide("MainDialogHost");
			// When own is null or neither dialog type, only the host is hidden.
			CollectOrderDetailAddDialog addDialog = own as CollectOrderDetailAddDialog;
			if (addDialog != null)
			{
				addDialog.Close();
			}
			else
			{
				CollectOrderDetailEditDialog editDialog = own as CollectOrderDetailEditDialog;
				if (editDialog != null)
				{
					editDialog.Close();
				}
			}
		}

		private void BtnClose_OnClick(object sender, RoutedEventArgs e)
		{
			DialogHost.Hide("MainDialogHost");
		}
	}
}

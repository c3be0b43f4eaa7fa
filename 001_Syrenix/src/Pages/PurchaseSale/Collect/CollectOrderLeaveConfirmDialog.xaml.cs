using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.PurchaseSale.Collect
{
	public partial class CollectOrderLeaveConfirmDialog : Border
	{
		/// <summary>
		/// The add or edit dialog that opened this prompt; any other type is ignored when leaving.
		/// </summary>
		private readonly object own;

		public CollectOrderLeaveConfirmDialog(object own)
		{
			this.own = own;
			InitializeComponent();
		}

		private void BtnDelete_Click(object sender, RoutedEventArgs e)
		{
			// Hide the prompt first so it does not remain after its owner closes.
			DialogHost.Hide("MainDialogHost");
			CollectOrderDetailAddDialog dialog1 = own as CollectOrderDetailAddDialog;
			if (dialog1 != null)
			{
				dialog1.Close();
			}
			else
			{
				CollectOrderDetailEditDialog dialog2 = own as CollectOrderDetailEditDialog;
				if (dialog2 != null)
				{
					dialog2.Close();
				}
			}
		}

		private void BtnClose_OnClick(object sender, RoutedEventArgs e)
		{
			// Cancel only hides the prompt, leaving the owner dialog open with its unsaved
			// changes.
			DialogHost.Hide("MainDialogHost");
		}
	}
}

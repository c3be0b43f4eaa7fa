/*
 * Success dialog that closes itself after a countdown. LoadCollectOrder stores the order id and
 * sets ExitTime to 3. On load, a one-shot System.Threading.Timer fires after 1000 ms. Each tick
 * lowers ExitTime on the UI thread and re-arms the timer until ExitTime reaches 0, then hides the
 * main dialog host. Both buttons stop the timer first; confirm also asks the owner, when it is a
 * CollectOrderMainPage, to show the order's details.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels.PurchaseSale.Collect;
 
namespace Syrenix.Pages.PurchaseSale.Collect
{
	public partial class CollectOrderSuccessDialog : Border
	{
	    private System.Threading.Timer exitTimer;
	    private readonly object own;

        public CollectOrderSuccessDialog(object own)
		{
		    this.own = own;
		    InitializeComponent();
		}

	    public void LoadCollectOrder(string orderId)
	    {
	        var vm = this.DataContext as CollectOrderSuccessViewModel;
	        vm.OrderId = orderId;
	        vm.ExitTime = 3;
	    }

	    private void BtnConfirm_Click(object sender, RoutedEventArgs e)
	    {
	        exitTimer.Change(-1, -1);
	        var vm = this.DataContext as CollectOrderSuccessViewModel;
	        DialogHost.Hide("MainDialogHost");
	        if (own is CollectOrderMainPage)
	        {
	            var  page = own as CollectOrderMainPage;
                page.ShowInfoDialog(vm.OrderId);
            }
	    }

	    private void CollectOrderSuccessDialog_OnLoaded(object sender, RoutedEventArgs e)
	    {
	        if (exitTimer == null)
	        {
	            // A period of -1 makes the timer fire once; ExitDialogEventHandler re-arms it for
	            // each tick.
	            exitTimer  = new System.Threading.Timer(ExitDialogEventHandler, null, 1000, -1);
	        }
	        else
	        {
	            // When the dialog is loaded again, the existing timer is set to fire after 1 ms.
	            exitTimer.Change(1, -1);
	        }
	    }

	    private void ExitDialogEventHandler(object state)
	    {
	        // Disarmed while the tick runs. Example: from 3, the ticks give 2, 1, 0, and the
	        // dialog is hidden after about three seconds.
	        exitTimer.Change(-1, -1);
            
	        CollectOrderSuccessViewModel vm = null;
	        this.Dispatcher.Invoke(() =>
	        {
	            vm = this.DataContext as CollectOrderSuccessViewModel;
	            vm.ExitTime = vm.ExitTime - 1;
	        });    
	        if (vm != null && vm.ExitTime > 0)
	        {
	            exitTimer.Change(1000, -1);
	        }
	        else
	        {
	            this.Dispatcher.Invoke(() =>
	            {
	                DialogHost.Hide("MainDialogHost");	
	            });
	        }
	    }

	    private void BtnExit_Click(object sender, RoutedEventArgs e)
	    {
	        exitTimer.Change(-1, -1);
	        DialogHost.Hide("MainDialogHost");
	    }
	}
}

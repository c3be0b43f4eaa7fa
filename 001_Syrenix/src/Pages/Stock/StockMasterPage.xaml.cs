using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Stock
{
    /// <summary>
    /// 出入库: stock in, stock out, their details and the remain, in the frame RemainPageFrame
    /// (UIPage.FRAME_STOCK_MASTER).
    /// </summary>
    public partial class StockMasterPage : Border, IPage
    {
        public StockMasterPage()
        {
            InitializeComponent();
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnSelfNavigated(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            RemainPageFrame.GoToPage(UIPage.PAGE_URL_STOCK_IN);
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        /// <summary>
        /// Whether the page shown may be left: isEditMode tells that it is a stock in or out page
        /// with unsaved input, which is then refused with a notice.
        /// </summary>
        public bool CheckHandleInputDialog(out bool isEditMode)
        {
            isEditMode = (RemainPageFrame.Content as StockInPage)?.HaveInput == true || (RemainPageFrame.Content as StockOutPage)?.HaveInput == true;
            if (isEditMode)
            {
                Growl.Error("单据还未保存，请先保存或清空");
            }
            return !isEditMode;
        }

        private void BtnMenu_Click(object sender, RoutedEventArgs e)
        {
            RemainPageFrame.GoToPage((string)(sender as Button).Tag);
        }

        private void RemainPageFrame_OnNavigating(object sender, NavigatingCancelEventArgs e)
        {
            e.Cancel = !CheckHandleInputDialog(out bool isEditMode);
        }
    }
}

/*
 * Hosts four order tracker views behind a combo box and forwards search and clear actions to
 * whichever view is showing. Each combo entry maps a label to an order type code from 1 to 4.
 * Choosing an entry stores that code in the OrderTrackerMainViewModel taken from DataContext, then
 * puts the matching child page into TrackerContent, creating it on first use. The search and clear
 * handlers find the current child by testing its type, so they act only on the visible page.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Order;

namespace Syrenix.Pages.MyApp.Order
{
    /// <summary>
    /// OrderTrackerMainPage.xaml 的交互逻辑
    /// </summary>
    public partial class OrderTrackerMainPage : Border
    {
        /// <summary>
        /// One cached instance per child page. It is created the first time its type is chosen and
        /// reused after that, so switching back shows the same instance. Each child gets this page
        /// in its constructor.
        /// </summary>
        private CollectTrackerPage _collectTrackerPage;
        private SaleTrackerPage _saleTrackerPage;
        private StockInTrackerPage _stockInTrackerPage;
        private StockOutTrackerPage _stockOutTrackerPage;
        /// <summary>
        /// Maps label to order type code. The combo box lists KeyValuePair items from this map, and
        /// the selection handler reads the Value.
        /// </summary>
        private Dictionary<string, int> bizTypeList = new Dictionary<string, int>();
        private bool canDropList = true;

        public OrderTrackerMainPage()
        {
            InitializeComponent();
            bizTypeList.Add("收购", 1);
            bizTypeList.Add("出售", 2);
            bizTypeList.Add("入库", 3);
            bizTypeList.Add("出库", 4);
            this.CboBizTypes.ItemsSource = bizTypeList;
            // Selecting the first entry raises the selection handler, which shows the first
            // tracker page.
            this.CboBizTypes.SelectedIndex = 0;
        }

        private void BtnReturn_OnClick(object sender, RoutedEventArgs e)
        {
            UIPage.GoToPage("/Pages/MyApp/MyAppGuidePage.xaml", null);
        }

        /// <summary>
        /// Clears the keyword and the visible child's data each time the page loads, then puts the
        /// cursor in the keyword box.
        /// </summary>
        private void OrderTrackerMainPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            ClearData();
            this.TxtKeyword.Focus();
        }

        /// <summary>
        /// Checks the content against the four page types in a fixed order and refreshes the first
        /// match. If TrackerContent is empty, nothing happens.
        /// </summary>
        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            var collectPage = this.TrackerContent.Content as CollectTrackerPage;
            if (collectPage != null)
            {
                collectPage.RefreshData();
                return;
            }

            var salePage = this.TrackerContent.Content as SaleTrackerPage;
            if (salePage != null)
            {
                salePage.RefreshData();
                return;
            }

            var stockInPage = this.TrackerContent.Content as StockInTrackerPage;
            if (stockInPage != null)
            {
                stockInPage.RefreshData();
                return;
            }

            var stockOutPage = this.TrackerContent.Content as StockOutTrackerPage;
            if (stockOutPage != null)
            {
                stockOutPage.RefreshData();
            }
        }

        private void CboBizTypes_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // AddedItems is empty when the selection is cleared, and in that case the current page
            // is kept.
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                var pageModel = this.DataContext as OrderTrackerMainViewModel;
                // The cast works only because the items come from bizTypeList.
                var item = (KeyValuePair<string, int>)e.AddedItems[0];
                var orderType = item.Value;
                pageModel.OrderType = orderType;
                // For example, the third entry gives code 3. That creates StockInTrackerPage once
                // and shows it unless it is already showing. Any code outside 1 to 4 leaves the
                // content unchanged.
                switch (orderType)
                {
                    case 1:
                        if (_collectTrackerPage == null)
                        {
                            _collectTrackerPage = new CollectTrackerPage(this);
                        }
                        if (!(this.TrackerContent.Content is CollectTrackerPage))
                        {
                            this.TrackerContent.Content = _collectTrackerPage;
                        }
                        break;
                    case 2:
                        if (_saleTrackerPage == null)
                        {
                            _saleTrackerPage = new SaleTrackerPage(this);
                        }
                        if (!(this.TrackerContent.Content is SaleTrackerPage))
                        {
                            this.TrackerContent.Content = _saleTrackerPage;
                        }
                        break;
                    case 3:
                        if (_stockInTrackerPage == null)
                        {
                            _stockInTrackerPage = new StockInTrackerPage(this);
                        }
                        if (!(this.TrackerContent.Content is StockInTrackerPage))
                        {
                            this.TrackerContent.Content = _stockInTrackerPage;
                        }
                        break;
                    case 4:
                        if (_stockOutTrackerPage == null)
                        {
                            _stockOutTrackerPage = new StockOutTrackerPage(this);
                        }
                        if (!(this.TrackerContent.Content is StockOutTrackerPage))
                        {
                            this.TrackerContent.Content = _stockOutTrackerPage;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Resets the shared keyword, then clears only the visible child. Hidden cached pages keep
        /// their data until they are shown and cleared again.
        /// </summary>
        public void ClearData()
        {
            var pageModel = this.DataContext as OrderTrackerMainViewModel;
            pageModel.Keyword = null;

            var collectPage = this.TrackerContent.Content as CollectTrackerPage;
            if (collectPage != null)
            {
                collectPage.ClearData();
                return;
            }

            var salePage = this.TrackerContent.Content as SaleTrackerPage;
            if (salePage != null)
            {
                salePage.ClearData();
                return;
            }

            var stockInPage = this.TrackerContent.Content as StockInTrackerPage;
            if (stockInPage != null)
            {
                stockInPage.ClearData();
                return;
            }

            var stockOutPage = this.TrackerContent.Content as StockOutTrackerPage;
            if (stockOutPage != null)
            {
                stockOutPage.ClearData();
            }
        }
    }
}

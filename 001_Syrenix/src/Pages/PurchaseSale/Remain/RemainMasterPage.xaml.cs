/*
 * Hosts the remaining-stock section, where radio buttons switch an inner frame between the detail,
 * product, shipper, order and form pages by path. The first navigation into the page checks the
 * detail button and loads the detail page. Later navigations leave the frame on whichever page was
 * last chosen.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Lite;
using Syrenix.Skin.Windows;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.PurchaseSale.Remain {
    /// <summary>
    ///     RemainMasterPage.xaml 的交互逻辑
    /// </summary>
    public partial class RemainMasterPage : Border, IPage {
        /// <summary>
        /// Cleared on the first OnNavigatedTo, so the default detail selection happens only once
        /// per page instance.
        /// </summary>
        private bool firstReadered = true;

        public RemainMasterPage() {
            InitializeComponent();
        }

        #region IPage 接口

        /// <summary>
        /// The fragment and leaving callbacks are empty; only arriving at the page does any work.
        /// </summary>
        public void OnFragmentNavigation(FragmentNavigationEventArgs e) {
        }

        public void OnNavigatedFrom(NavigationEventArgs e) {
        }

        public void OnSelfNavigated(NavigationEventArgs e) {
        }

        public void OnNavigatedTo(NavigationEventArgs e) {
            if (firstReadered) {
                firstReadered = false;
                // Setting IsChecked in code raises Checked but not Click, so RedirectDetail must
                // be called explicitly.
                RioBtnDetail.IsChecked = true;
                RedirectDetail();
            }
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e) {
        }

        #endregion

        #region control click

        private void RioBtnDetail_Click(object sender, RoutedEventArgs e) {
            RedirectDetail();
        }

        private void RioBtnProduct_Click(object sender, RoutedEventArgs e) {
            RedirectProduct();
        }

        private void RioBtnShipper_Click(object sender, RoutedEventArgs e) {
            RedirectShipper();
        }

        private void RioBtnOrder_Click(object sender, RoutedEventArgs e) {
            RedirectOrder();
        }

        /// <summary>
        /// The form option has no Redirect helper and navigates straight to its page path.
        /// </summary>
        private void RioBtnForm_Click(object sender, RoutedEventArgs e) {
            RemainPageFrame.GoToPage("/Pages/PurchaseSale/Remain/RemainFormPage.xaml", null);
        }

        #endregion

        #region  privite

        private void RedirectDetail() {
            RemainPageFrame.GoToPage("/Pages/PurchaseSale/Remain/RemainDetailPage.xaml", null);
        }

        private void RedirectShipper() {
            RemainPageFrame.GoToPage("/Pages/PurchaseSale/Remain/RemainShipperPage.xaml", null);
        }

        private void RedirectProduct() {
            RemainPageFrame.GoToPage("/Pages/PurchaseSale/Remain/RemainProductPage.xaml", null);
        }

        private void RedirectOrder() {
            RemainPageFrame.GoToPage("/Pages/PurchaseSale/Remain/RemainOrderPage.xaml", null);
        }

        #endregion
    }
}

/*
 * Hosts the tally pages in TallyPageFrame, opening on the payee list and switching pages from the
 * menu buttons.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.MyApp.Tally
{
    /// <summary>
    /// TallyMainPage.xaml 的交互逻辑：记账本，页框 TallyPageFrame 承载收款、付款、往来单位页
    /// </summary>
    public partial class TallyMainPage : Border
    {
        public TallyMainPage()
        {
            InitializeComponent();
            TallyPageFrame.GoToPage(UIPage.PAGE_URL_MY_APP_TALLY_PAYEE);
        }

        private void BtnReturn_OnClick(object sender, RoutedEventArgs e)
        {
            UIPage.GoToPage(UIPage.PAGE_URL_MY_APP);
        }

        private void BtnMenu_OnClick(object sender, RoutedEventArgs e)
        {
            // Each menu button's Tag holds the target page URL and must be a string.
            TallyPageFrame.GoToPage((string)(sender as Button).Tag);
        }
    }
}

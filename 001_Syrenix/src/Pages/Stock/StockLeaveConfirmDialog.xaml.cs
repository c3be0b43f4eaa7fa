using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Pages.Main;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.Stock
{
    /// <summary>
    /// Asks whether to leave a stock-in page with unsaved input for the left menu item clicked.
    /// </summary>
    public partial class StockLeaveConfirmDialog : Border
    {
        private LeftMenuContent leftMenuContent;
        private StockInPage stockInPage;

        /// <summary>
        /// The menu clicked: "menuId" and "finalMenuId" as in LeftMenuViewModel.
        /// </summary>
        public Dictionary<string, int> Parameters { get; } = new Dictionary<string, int>();

        public StockLeaveConfirmDialog(LeftMenuContent leftMenuContent, StockInPage stockInPage)
        {
            InitializeComponent();
            this.leftMenuContent = leftMenuContent;
            this.stockInPage = stockInPage;
        }

        /// <summary>
        /// Drops the input, so the stock page lets itself be left, and goes to the menu clicked.
        /// </summary>
        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            stockInPage.HaveInput = false;
            leftMenuContent.Redirect(Parameters["menuId"], Parameters["finalMenuId"], true);
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}

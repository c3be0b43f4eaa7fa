/*
 * Hosts the settings area: a menu list and a content control that shows one settings sub-page at a
 * time. Selecting a menu item turns its numeric Tag into a call to one redirect method. That
 * method builds the matching page on first use and stores it in cachePageContent, keyed by its
 * type's full name, so later visits reuse the same instance and keep its state. Five of the
 * redirects first check a permission string through UI.CheckPerms and leave the current content in
 * place when it fails. Navigating to the page selects the first menu entry, which drives the first
 * redirect.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Setting {
    /// <summary>
    /// SettingMasterPage.xaml 的交互逻辑
    /// </summary>
    public partial class SettingMasterPage : IPage {
        /// <summary>
        /// Lives as long as this page, and entries are only ever added, never removed. Each
        /// sub-page is therefore constructed at most once per SettingMasterPage instance.
        /// </summary>
        private readonly Dictionary<string, object> cachePageContent = new Dictionary<string, object>();

        public SettingMasterPage() {
            InitializeComponent();
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e) {
        }

        public void OnNavigatedFrom(NavigationEventArgs e) {
        }

        public void OnSelfNavigated(NavigationEventArgs e) {
        }

        /// <summary>
        /// Setting SelectedIndex raises SelectionChanged only when the index actually changes. If
        /// entry 0 is already selected on a return visit, the current content stays as it is. Which
        /// page entry 0 opens depends on the Tag of the first list item.
        /// </summary>
        public void OnNavigatedTo(NavigationEventArgs e) {
            MenuListBox.SelectedIndex = 0;
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e) {
        }

        /// <summary>
        /// This is public, unlike the other redirects, so code holding this page can open the
        /// company page directly. It changes only the content control and leaves MenuListBox's
        /// selection untouched.
        /// </summary>
        public void RedirectSettingCompany() {
            // The permission check runs before the cache lookup, so a cached page is still
            // re-checked on every visit. On a failed check the method returns with the previous
            // page still shown, while the menu may already show the new item as selected.
            if (!UI.CheckPerms("setting:company")) {
                return;
            }

            // Every redirect repeats this check-then-create pattern. On a hit, ContainsKey is
            // followed by the indexer; on a miss, the page is constructed, shown and added. Add
            // would throw on a duplicate key, which the ContainsKey test prevents.
            if (cachePageContent.ContainsKey(typeof(SettingCompanyPage).FullName)) {
                RemainContent.Content = cachePageContent[typeof(SettingCompanyPage).FullName];
            } else {
                RemainContent.Content = new SettingCompanyPage();
                cachePageContent.Add(typeof(SettingCompanyPage).FullName, RemainContent.Content);
            }
        }

        private void RedirectSinglePrice() {
            if (cachePageContent.ContainsKey(typeof(SettingSinglePricePage).FullName)) {
                RemainContent.Content = cachePageContent[typeof(SettingSinglePricePage).FullName];
            } else {
                RemainContent.Content = new SettingSinglePricePage();
                cachePageContent.Add(typeof(SettingSinglePricePage).FullName, RemainContent.Content);
            }
        }

        private void RedirectSettingDefault() {
            if (cachePageContent.ContainsKey(typeof(SettingDefaultDataPage).FullName)) {
                RemainContent.Content = cachePageContent[typeof(SettingDefaultDataPage).FullName];
            } else {
                RemainContent.Content = new SettingDefaultDataPage();
                cachePageContent.Add(typeof(SettingDefaultDataPage).FullName, RemainContent.Content);
            }
        }

        private void RedirectSettingWarning() {
            if (cachePageContent.ContainsKey(typeof(SettingWarningPage).FullName)) {
                RemainContent.Content = cachePageContent[typeof(SettingWarningPage).FullName];
            } else {
                RemainContent.Content = new SettingWarningPage();
                cachePageContent.Add(typeof(SettingWarningPage).FullName, RemainContent.Content);
            }
        }

        private void RedirectSettingOpenOrder() {
            if (cachePageContent.ContainsKey(typeof(SettingOpenOrderPage).FullName)) {
                RemainContent.Content = cachePageContent[typeof(SettingOpenOrderPage).FullName];
            } else {
                RemainContent.Content = new SettingOpenOrderPage();
                cachePageContent.Add(typeof(SettingOpenOrderPage).FullName, RemainContent.Content);
            }
        }

        /// <summary>
        /// The lock screen page reloads its settings from its own Loaded handler, so reusing the
        /// cached instance still shows current values.
        /// </summary>
        private void RedirectSettingLockScreen() {
            if (cachePageContent.ContainsKey(typeof(SettingLockScreenPage).FullName)) {
                RemainContent.Content = cachePageContent[typeof(SettingLockScreenPage).FullName];
            } else {
                RemainContent.Content = new SettingLockScreenPage();
                cachePageContent.Add(typeof(SettingLockScreenPage).FullName, RemainContent.Content);
            }
        }

        private void RedirectSettingPrinter() {
            if (cachePageContent.ContainsKey(typeof(SettingPrinterPage).FullName)) {
                RemainContent.Content = cachePageContent[typeof(SettingPrinterPage).FullName];
            } else {
                RemainContent.Content = new SettingPrinterPage();
                cachePageContent.Add(typeof(SettingPrinterPage).FullName, RemainContent.Content);
            }
        }

        private void RedirectSettingSealingAccount() {
            // This redirect is guarded by "setting:sealing". The expense, data clear and stock
            // redirects below use "setting:account", "setting:reset" and "setting:stock" in the
            // same way.
            if (!UI.CheckPerms("setting:sealing")) {
                return;
            }

            if (cachePageContent.ContainsKey(typeof(SettingSealingAccountPage).FullName)) {
                RemainContent.Content = cachePageContent[typeof(SettingSealingAccountPage).FullName];
            } else {
                RemainContent.Content = new SettingSealingAccountPage();
                cachePageContent.Add(typeof(SettingSealingAccountPage).FullName, RemainContent.Content);
            }
        }

        private void RedirectSettingExpense() {
            if (!UI.CheckPerms("setting:account")) {
                return;
            }

            if (cachePageContent.ContainsKey(typeof(SettingExpenseConfigPage).FullName)) {
                RemainContent.Content = cachePageContent[typeof(SettingExpenseConfigPage).FullName];
            } else {
                RemainContent.Content = new SettingExpenseConfigPage();
                cachePageContent.Add(typeof(SettingExpenseConfigPage).FullName, RemainContent.Content);
            }
        }

        private void RedirectSettingAboutUs() {
            if (cachePageContent.ContainsKey(typeof(SettingAboutUsPage).FullName)) {
                RemainContent.Content = cachePageContent[typeof(SettingAboutUsPage).FullName];
            } else {
                RemainContent.Content = new SettingAboutUsPage();
                cachePageContent.Add(typeof(SettingAboutUsPage).FullName, RemainContent.Content);
            }
        }

        private void RedirectSettingDataClear() {
            if (!UI.CheckPerms("setting:reset")) {
                return;
            }

            if (cachePageContent.ContainsKey(typeof(SettingDataClearPage).FullName)) {
                RemainContent.Content = cachePageContent[typeof(SettingDataClearPage).FullName];
            } else {
                RemainContent.Content = new SettingDataClearPage();
                cachePageContent.Add(typeof(SettingDataClearPage).FullName, RemainContent.Content);
            }
        }

        private void RedirectSettingStock() {
            if (!UI.CheckPerms("setting:stock")) {
                return;
            }

            if (cachePageContent.ContainsKey(typeof(SettingStockPage).FullName)) {
                RemainContent.Content = cachePageContent[typeof(SettingStockPage).FullName];
            } else {
                RemainContent.Content = new SettingStockPage();
                cachePageContent.Add(typeof(SettingStockPage).FullName, RemainContent.Content);
            }
        }

        private void RedirectClearingMode() {
            if (cachePageContent.ContainsKey(typeof(SettingClearingModePage).FullName)) {
                RemainContent.Content = cachePageContent[typeof(SettingClearingModePage).FullName];
            } else {
                RemainContent.Content = new SettingClearingModePage();
                cachePageContent.Add(typeof(SettingClearingModePage).FullName, RemainContent.Content);
            }
        }

        /// <summary>
        /// Only the first added item is used, and only when it is a ListBoxItem. Items of any other
        /// type are ignored.
        /// </summary>
        private void MenuListBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (e.AddedItems != null && e.AddedItems.Count > 0) {
                var item = e.AddedItems[0] as ListBoxItem;
                if (item != null) {
                    // Convert.ToInt32 turns a string Tag such as "18" into 18 and a null Tag into
                    // 0, which matches no branch. A non-numeric Tag throws here.
                    var tag = Convert.ToInt32(item.Tag);

                    // The tests are independent, so their order does not matter (16 sits between
                    // 18 and 19). Unlisted values such as 22 or 0 leave the current content
                    // unchanged.
                    if (tag == 10) { // 公司设置
                        RedirectSettingCompany();
                    } else if (tag == 11) { // 结算方式
                        RedirectClearingMode();
                    } else if (tag == 12) { // 单重价格设置
                        RedirectSinglePrice();
                    } else if (tag == 13) { // 默认数据
                        RedirectSettingDefault();
                    } else if (tag == 14) { // 预警
                        RedirectSettingWarning();
                    } else if (tag == 15) { // 开单凭条
                        RedirectSettingOpenOrder();
                    } else if (tag == 17) { // 打印机
                        RedirectSettingPrinter();
                    } else if (tag == 18) { // 锁屏设置
                        RedirectSettingLockScreen();
                    } else if (tag == 16) { // 记账模式
                        RedirectSettingExpense();
                    } else if (tag == 19) { // 封帐模式
                        RedirectSettingSealingAccount();
                    } else if (tag == 20) { // 数据清理
                        RedirectSettingDataClear();
                    } else if (tag == 21) { // 关于我们
                        RedirectSettingAboutUs();
                    } else if (tag == 23) { // 库存设置
                        RedirectSettingStock();
                    }
                }
            }
        }

        private void SettingMasterPage_OnLoaded(object sender, System.Windows.RoutedEventArgs e) {
        }
    }
}

/*
 * Lists income and expense entries for the ExpenseMainViewModel in DataContext and keeps them
 * paged. RefreshData reloads from page 1, which replaces the list. Scrolling the grid to its
 * bottom appends the next page. The filters, page index and Expenses collection all live on that
 * view model, so DataContext must be set before any load. Adding and editing use two dialogs that
 * are created on first use and reused after. Deleting asks first, then removes the entry and
 * reloads page 1, and each arrival by navigation reloads too.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Expense;

namespace Syrenix.Pages.MyApp.Expense
{
    /// <summary>
    /// 日常收支：收入与支出的列表（滚动到底加载下一页），新增、编辑、删除
    /// </summary>
    public partial class ExpenseMainPage : Border, IPage
    {
        /// <summary>
        /// Created on the first add and reused for both entry types; the title and PrepareAdd are
        /// set again before every show.
        /// </summary>
        private ExpenseIncomeAddDialog expenseIncomeAddDialog;

        private ExpenseExpendEditDialog expenseExpendEditDialog;

        /// <summary>
        /// The last page came back full, so scrolling to the bottom asks for the next one.
        /// </summary>
        private bool canNextPage;

        public ExpenseMainPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 刷新列表（第一页）
        /// </summary>
        public void RefreshData()
        {
            LoadPage(1);
        }

        private void LoadPage(int pageIndex)
        {
            ExpenseMainViewModel vm = DataContext as ExpenseMainViewModel;
            // The filters are read here, before the work runs, so later edits don't change a
            // request already made; an unset date stays null rather than becoming a string.
            string startTime = vm.StartDateTime?.ToString("yyyy-MM-dd"), endTime = vm.EndDateTime?.ToString("yyyy-MM-dd"), keyword = vm.Keyword;
            int type = vm.Type, pageSize = vm.PageSize;
            vm.PageIndex = pageIndex;
            // Cleared before the request so scroll events during the load can't ask for another
            // page; only this load's result sets it again.
            canNextPage = false;
            UIWork.Run(() => GBiz.ExpenseService.GetAllByPage(startTime, endTime, keyword, type, null, pageIndex, pageSize), bizVo =>
            {
                // Page 1 replaces the list; any later page appends to it.
                if (pageIndex == 1)
                {
                    vm.Expenses.Clear();
                }
                foreach (ExpenseVo vo in bizVo.Data)
                {
                    vm.Expenses.Add(new ExpenseViewModel
                    {
                        Id = vo.Id,
                        Type = vo.Type,
                        Name = vo.Name,
                        Money = vo.Money,
                        AccountName = vo.AccountName,
                        CostTime = vo.CostTime,
                        Description = vo.Description,
                        UserName = vo.UserName
                    });
                }
                // With a page size of 20, a page of 20 rows allows the next request, while 13 rows
                // marks the end and further scrolling loads nothing.
                canNextPage = bizVo.Data.Count == pageSize;
            });
        }

        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Loads only on a downward scroll whose viewport reaches the end of the content, e.g.
            // offset 380 + viewport 120 >= extent 500.
            if (e.VerticalChange > 0 && e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight && canNextPage)
            {
                LoadPage((DataContext as ExpenseMainViewModel).PageIndex + 1);
            }
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// The button's Tag is the type of the new entry: 1 支出, 2 收入.
        /// </summary>
        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            int type = Convert.ToInt32((sender as Button).Tag);
            if (expenseIncomeAddDialog == null)
            {
                expenseIncomeAddDialog = new ExpenseIncomeAddDialog(this);
            }
            // Any Tag other than 1 gets the income title, while PrepareAdd receives the Tag's
            // value as it is.
            expenseIncomeAddDialog.TblTitle.Text = type == 1 ? "新增支出" : "新增收入";
            expenseIncomeAddDialog.PrepareAdd(type);
            DialogHost.Show(expenseIncomeAddDialog);
        }

        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            ExpenseViewModel row = (sender as Button).DataContext as ExpenseViewModel;
            if (expenseExpendEditDialog == null)
            {
                expenseExpendEditDialog = new ExpenseExpendEditDialog(this);
            }
            // Any row type other than 1 gets the income title.
            expenseExpendEditDialog.TblTitle.Text = row.Type == 1 ? "编辑支出" : "编辑收入";
            expenseExpendEditDialog.PrepareEdit(row);
            DialogHost.Show(expenseExpendEditDialog);
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            string id = ((sender as Button).DataContext as ExpenseViewModel).Id;
            // Any answer but OK, including closing the box, keeps the entry.
            if (MessageBox.Show("确定删除该记录？", "提示", MessageBoxButton.OKCancel) != MessageBoxResult.OK)
            {
                return;
            }
            UIWork.Run(() => GBiz.ExpenseService.Remove(id), bizVo =>
            {
                Growl.Success("删除成功");
                // Reloading page 1 drops the removed row from the list and restarts paging.
                RefreshData();
            });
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
            // Each arrival reloads page 1; the other navigation hooks do nothing.
            RefreshData();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
    }
}

/*
 * Adds or edits a stock record in one dialog. ActionMode, set by PrepareAddShipper or
 * PrepareEditShipper, decides which service call save makes. Service calls run through Task.Run.
 * Their continuations use the synchronization context captured at the call, so they update the
 * view model and controls on the UI thread. Both modes load the enable options through
 * LoadEnabledData; in edit mode that load is awaited together with the record fetch before the
 * fields are filled. A successful save closes the MainDialogHost dialog and reloads the stock list
 * page.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Pages.Manage.Stock;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Manage.Stock;

namespace Syrenix.Pages.Manage.Shipper
{
    /// <summary>
    /// StockDetailDialog.xaml 的交互逻辑
    /// </summary>
    public partial class StockDetailDialog : Border
    {
        public StockDetailDialog(StockMainPage stockMainPage)
        {
            InitializeComponent();
            this.stockMainPage = stockMainPage;
        }

        private readonly StockMainPage stockMainPage;

        private void BtnSaveProduct_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as StockDetailViewModel;
            // The fields are read on the UI thread before Task.Run, so the worker uses these
            // copies and does not touch the view model.
            var stockId = viewModel.Id;
            var stockName = viewModel.Name;
            var description = viewModel.Description;
            // Enabled is held as a string, so "1" becomes 1 here.
            var enabled = Convert.ToInt32(viewModel.Enabled);
            // An empty or blank name returns before any service call.
            if (string.IsNullOrWhiteSpace(stockName))
            {
                Growl.Error("姓名不能为空");
                return;
            }
            // Any mode other than AddStock is treated as an edit of stockId.
            if (viewModel.ActionMode == (int)StockDetailDialogActionMode.AddStock)
            {
                Task.Run(() => GBiz.StockService.AddStock(stockName, enabled, description))
                    .ContinueWith(task =>
                    {
                        // The result is read only when Succeeded reports true; otherwise this
                        // continuation does nothing.
                        if (task.Succeeded())
                        {
                            BizVo serviceResultVo = task.Result;
                            if (!serviceResultVo.Flag)
                            {
                                serviceResultVo.HandleRemoteResult();
                                return;
                            }
                            DialogHost.Hide("MainDialogHost");
                            Growl.Success("新增成功");
                            stockMainPage.RefreshData();
                        }
                    }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            else
            {
                Task.Run(() => GBiz.StockService.EditStock(stockId, stockName, enabled, description))
                    .ContinueWith(task =>
                    {
                        if (task.Succeeded())
                        {
                            BizVo serviceResultVo = task.Result;
                            if (!serviceResultVo.Flag)
                            {
                                serviceResultVo.HandleRemoteResult();
                                return;
                            }
                            DialogHost.Hide("MainDialogHost");
                            Growl.Success("修改成功");
                            stockMainPage.RefreshData();
                        }
                    }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        /// <summary>
        /// 加载是否启用数据
        /// </summary>
        private Task<Dictionary<string, int>> LoadEnabledData()
        {
            var stockDetailViewModel = DataContext as StockDetailViewModel;
            // The dictionary is fetched on a worker, and the option list is filled in a UI-thread
            // continuation.
            var enabledTask = Task.Run(() => GBiz.DataConstantService.GetEnableDictionary());
            enabledTask.ContinueWith(task =>
            {
                if (task.Succeeded())
                {
                    // Fills only when empty, so calling this on every prepare does not add the
                    // options twice.
                    if (stockDetailViewModel.EnabledCollection.Count == 0)
                    {
                        foreach (var data in task.Result)
                        {
                            var dataValueViewModel = new DataValueViewModel();
                            dataValueViewModel.DataName = data.Key;
                            dataValueViewModel.DataValue = Convert.ToString(data.Value);
                            stockDetailViewModel.EnabledCollection.Add(dataValueViewModel);
                        }
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
            // Returns the fetch task, not its continuation, so callers wait for the data rather
            // than for the list fill.
            return enabledTask;
        }


        /// <summary>
        /// 预备显示新增界面
        /// </summary>
        public void PrepareAddShipper()
        {
            TblTitle.Text = "新增仓库";
            var stockDetailViewModel = DataContext as StockDetailViewModel;
            stockDetailViewModel.Reset();
            stockDetailViewModel.ActionMode = (int)StockDetailDialogActionMode.AddStock;
            // Sets the default "1" once the fetch ends, whether or not it succeeded, since this
            // continuation checks nothing.
            LoadEnabledData().ContinueWith(task =>
            {
                stockDetailViewModel.Enabled = "1";
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// 预备显示修改界面
        /// </summary>
        /// <param name="id"></param>
        public void PrepareEditShipper(string id)
        {
            TblTitle.Text = "编辑仓库";
            var stockDetailViewModel = DataContext as StockDetailViewModel;
            stockDetailViewModel.Reset();
            stockDetailViewModel.ActionMode = (int)StockDetailDialogActionMode.ModifyStock;
            // Both requests start at once, and the busy indicator stays shown until both have
            // finished.
            var loadenabledTask = LoadEnabledData();
            var stockDetailTask = Task.Run(() => GBiz.StockService.GetStockDetail(id));
            BusyIndicator.Show();
            Task.WhenAll(loadenabledTask, stockDetailTask).ContinueWith(task =>
            {
                // The indicator is hidden before the success check, so it is cleared on failure
                // too.
                BusyIndicator.Hide();
                if (task.Succeeded())
                {
                    var queryResultVo = stockDetailTask.Result;
                    if (!queryResultVo.Flag)
                    {
                        queryResultVo.HandleRemoteResult();
                        return;
                    }
                    // Fields are copied only when the query flag is set; Enabled is turned back
                    // into its string form.
                    var modyfyStock = queryResultVo.Data;
                    stockDetailViewModel.Id = modyfyStock.Id;
                    stockDetailViewModel.Name = modyfyStock.Name;
                    stockDetailViewModel.Description = modyfyStock.Description;
                    stockDetailViewModel.Enabled = Convert.ToString(modyfyStock.Enabled);
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void StockDetailDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            TxtName.Focus();
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}

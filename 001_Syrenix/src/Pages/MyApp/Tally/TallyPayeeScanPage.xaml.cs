/*
 * Lists payee records in a grid for the TallyPayeeScanViewModel in DataContext, which holds the
 * date range, keyword and TallyPayees. Each service call runs in a queued work item, and its
 * result is applied on the UI thread through Dispatcher.Invoke. Loading, searching and a
 * successful delete all reload page 1, which replaces the rows. Scrolling to the bottom asks for
 * the page after pageIndex and appends it. Adding and editing use two dialogs that are created on
 * first use and reused.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Tally;

namespace Syrenix.Pages.MyApp.Tally
{
    /// <summary>
    /// TallyPayeeScanPage.xaml 的交互逻辑：收款列表
    /// </summary>
    public partial class TallyPayeeScanPage : Border
    {
        private TallyPayeeAddDialog tallyPayeeAddDialog;
        private TallyPayeeEditDialog tallyPayeeEditDialog;
        /// <summary>
        /// 已加载的页码
        /// </summary>
        private int pageIndex;

        public TallyPayeeScanPage()
        {
            InitializeComponent();
        }

        private void TallyPayeeScanPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (tallyPayeeAddDialog == null)
            {
                tallyPayeeAddDialog = new TallyPayeeAddDialog(this);
            }
            // Called before every show because the same dialog instance is reused.
            tallyPayeeAddDialog.PrepareAdd();
            DialogHost.Show(tallyPayeeAddDialog);
        }

        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            if (tallyPayeeEditDialog == null)
            {
                tallyPayeeEditDialog = new TallyPayeeEditDialog(this);
            }
            tallyPayeeEditDialog.PrepareEdit((sender as Button).DataContext as TallyPayeeViewModel);
            DialogHost.Show(tallyPayeeEditDialog);
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            var row = (sender as Button).DataContext as TallyPayeeViewModel;
            if (MessageBox.Show("确定删除该收款记录吗？", "删除", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                return;
            }
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.TallyPayeeService.Remove(row.Id.ToString());
                Dispatcher.Invoke(() =>
                {
                    // On failure HandleRemoteResult takes the result and the list keeps the row.
                    if (bizVo.Flag)
                    {
                        Growl.Success("删除成功");
                        RefreshData();
                    }
                    else
                    {
                        bizVo.HandleRemoteResult();
                    }
                });
            });
        }

        /// <summary>
        /// 滚动到底部时加载下一页
        /// </summary>
        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Each downward scroll that reaches the bottom requests pageIndex + 1, e.g. page 4
            // when pageIndex is 3.
            if (e.VerticalChange > 0 && e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
            {
                LoadPage(pageIndex + 1);
            }
        }

        /// <summary>
        /// 从第一页重新加载
        /// </summary>
        public void RefreshData()
        {
            LoadPage(1);
        }

        private void LoadPage(int index)
        {
            var viewModel = DataContext as TallyPayeeScanViewModel;
            // The range covers whole days, from midnight on the start day to 23:59:59 on the end
            // day; an unset date stays null.
            string startTime = viewModel.StartTime?.ToString("yyyy-MM-dd 00:00:00");
            string endTime = viewModel.EndTime?.ToString("yyyy-MM-dd 23:59:59");
            string keyword = viewModel.Keyword;
            // Hidden first thing in the result callback, so it closes on failure too.
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                // The third filter is passed as null and no page size is given here.
                var bizVo = GBiz.TallyPayeeService.GetAllByPage(startTime, endTime, null, keyword, index);
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    // A failed request changes neither the rows nor pageIndex.
                    if (!bizVo.Flag)
                    {
                        bizVo.HandleRemoteResult();
                        return;
                    }
                    // 空页不推进页码，下次滚动仍请求同一页
                    if (index == 1 || bizVo.Data.Count > 0)
                    {
                        // Page 1 is kept even when empty, so a search with no results still resets
                        // paging to 1.
                        pageIndex = index;
                    }
                    if (index == 1)
                    {
                        viewModel.TallyPayees.Clear();
                    }
                    foreach (var vo in bizVo.Data)
                    {
                        viewModel.TallyPayees.Add(new TallyPayeeViewModel
                        {
                            Id = vo.Id.GetValueOrDefault(),
                            TraderName = vo.TraderName,
                            TraderPhone = vo.TraderPhone,
                            AccountName = vo.AccountName,
                            TraderTime = vo.TraderTime,
                            Money = vo.Money,
                            Remark = vo.Remark
                        });
                    }
                });
            });
        }
    }
}

/*
 * Lists payer records in a grid for the TallyPayerScanViewModel in DataContext, which supplies the
 * date range, keyword and TallyPayers. Each TallyPayerService call runs in a queued work item, and
 * the result is applied on the UI thread through Dispatcher.Invoke. Loading, searching and a
 * successful delete reload page 1, replacing the rows. Scrolling to the bottom asks for the page
 * after pageIndex and appends it. The add and edit dialogs are built on first use and kept for
 * later opens.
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
    /// TallyPayerScanPage.xaml 的交互逻辑：付款列表
    /// </summary>
    public partial class TallyPayerScanPage : Border
    {
        private TallyPayerAddDialog tallyPayerAddDialog;
        private TallyPayerEditDialog tallyPayerEditDialog;
        /// <summary>
        /// 已加载的页码
        /// </summary>
        private int pageIndex;

        public TallyPayerScanPage()
        {
            InitializeComponent();
        }

        private void TallyPayerScanPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (tallyPayerAddDialog == null)
            {
                tallyPayerAddDialog = new TallyPayerAddDialog(this);
            }
            // Runs on every open since the one dialog instance is reused.
            tallyPayerAddDialog.PrepareAdd();
            DialogHost.Show(tallyPayerAddDialog);
        }

        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            if (tallyPayerEditDialog == null)
            {
                tallyPayerEditDialog = new TallyPayerEditDialog(this);
            }
            tallyPayerEditDialog.PrepareEdit((sender as Button).DataContext as TallyPayerViewModel);
            DialogHost.Show(tallyPayerEditDialog);
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            var row = (sender as Button).DataContext as TallyPayerViewModel;
            if (MessageBox.Show("确定删除该付款记录吗？", "删除", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                return;
            }
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.TallyPayerService.Remove(row.Id.ToString());
                Dispatcher.Invoke(() =>
                {
                    // A failed remove goes to HandleRemoteResult and the grid is left unchanged.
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
            // A downward scroll at the bottom asks for pageIndex + 1, e.g. page 3 when pageIndex
            // is 2.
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
            var viewModel = DataContext as TallyPayerScanViewModel;
            // Whole days are covered: midnight of the start day through 23:59:59 of the end day;
            // unset dates stay null.
            string startTime = viewModel.StartTime?.ToString("yyyy-MM-dd 00:00:00");
            string endTime = viewModel.EndTime?.ToString("yyyy-MM-dd 23:59:59");
            string keyword = viewModel.Keyword;
            // Hidden at the start of the result callback, so a failed request closes it as well.
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                // The third filter is null and the page size is left to the service.
                var bizVo = GBiz.TallyPayerService.GetAllByPage(startTime, endTime, null, keyword, index);
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    // On failure neither the rows nor pageIndex change.
                    if (!bizVo.Flag)
                    {
                        bizVo.HandleRemoteResult();
                        return;
                    }
                    // 空页不推进页码，下次滚动仍请求同一页
                    if (index == 1 || bizVo.Data.Count > 0)
                    {
                        // Page 1 counts even with no rows, so an empty search still puts paging
                        // back at 1.
                        pageIndex = index;
                    }
                    if (index == 1)
                    {
                        viewModel.TallyPayers.Clear();
                    }
                    foreach (var vo in bizVo.Data)
                    {
                        viewModel.TallyPayers.Add(new TallyPayerViewModel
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

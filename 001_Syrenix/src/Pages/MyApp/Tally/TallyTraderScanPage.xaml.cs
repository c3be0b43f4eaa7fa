/*
 * Lists trading partners with their payee and payer counts, sums and difference, for the
 * TallyTraderScanViewModel in DataContext. Pages come from TallyTraderService, filtered only by
 * keyword, in a queued work item. The rows are added on the UI thread through Dispatcher.Invoke.
 * Loading, searching and a successful delete reload page 1, replacing TallyTraders, and scrolling
 * to the bottom appends the page after pageIndex.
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
    /// TallyTraderScanPage.xaml 的交互逻辑：往来单位及其收付款合计
    /// </summary>
    public partial class TallyTraderScanPage : Border
    {
        /// <summary>
        /// 已加载的页码
        /// </summary>
        private int pageIndex;

        public TallyTraderScanPage()
        {
            InitializeComponent();
        }

        private void TallyTraderScanPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            var row = (sender as Button).DataContext as TallyTraderViewModel;
            if (MessageBox.Show("确定删除该往来单位吗？", "删除", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                return;
            }
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.TallyTraderService.Remove(row.Id.ToString());
                Dispatcher.Invoke(() =>
                {
                    // A failed remove goes to HandleRemoteResult and the row stays.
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
            // A downward scroll at the bottom requests pageIndex + 1.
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
            var viewModel = DataContext as TallyTraderScanViewModel;
            string keyword = viewModel.Keyword;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                // Only the keyword and page number are sent; the page size is the service's.
                var bizVo = GBiz.TallyTraderService.GetAllByPage(keyword, index);
                Dispatcher.Invoke(() =>
                {
                    // Hidden before the result check, so it closes on failure too.
                    BusyIndicator.Hide();
                    // A failed request leaves the rows and pageIndex unchanged.
                    if (!bizVo.Flag)
                    {
                        bizVo.HandleRemoteResult();
                        return;
                    }
                    // 空页不推进页码，下次滚动仍请求同一页
                    if (index == 1 || bizVo.Data.Count > 0)
                    {
                        // Page 1 counts even when empty, so a search with no matches still resets
                        // paging to 1.
                        pageIndex = index;
                    }
                    if (index == 1)
                    {
                        viewModel.TallyTraders.Clear();
                    }
                    foreach (var vo in bizVo.Data)
                    {
                        viewModel.TallyTraders.Add(new TallyTraderViewModel
                        {
                            Id = vo.Id.GetValueOrDefault(),
                            Name = vo.Name,
                            Phone = vo.Phone,
                            TallyPayeeNumber = vo.TallyPayeeNumber,
                            TallyPayeeMoney = vo.TallyPayeeMoney,
                            TallyPayerNumber = vo.TallyPayerNumber,
                            TallyPayerMoney = vo.TallyPayerMoney,
                            TallyDifferMoney = vo.TallyDifferMoney
                        });
                    }
                });
            });
        }
    }
}

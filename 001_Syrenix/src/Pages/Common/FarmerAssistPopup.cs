/*
 * Shows a dropdown of farmers that match a name and tells its owner when one is picked.
 * RefreshData reads FarmerName from the view model on the calling thread and runs the lookup on a
 * worker thread. It then rebuilds SearchFarmerList and sets IsOpen on the UI thread. DownItem and
 * UpItem move the list selection from the keyboard and clear selectItemSwitch while doing so, so
 * arrow keys keep the popup open while other selection changes close it.
 */
namespace Syrenix.Pages.Common
{
    using Biz.Support;
    using SDK.Future;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    using ViewModels;
    using ViewModels.Common;

    /// <summary>
    /// FarmerAssistPopup.xaml 的交互逻辑
    /// </summary>
    public partial class FarmerAssistPopup : Popup, IComponentConnector
    {
        #region UI响应事件

        /// <summary>
        /// 重构选中事件
        /// </summary>
        private void DropListBox_OnSelectionChanged(object sender,
            SelectionChangedEventArgs e)
        {
            // selectItemSwitch is false only while DownItem or UpItem sets SelectedIndex.
            if (selectItemSwitch)
            {
                IsOpen = false;
            }

            // 继承选中事件
            if (OnFarmerSelectionChanged != null)
            {
                // Subscribers hear about every selection change, including keyboard moves that
                // leave the popup open.
                OnFarmerSelectionChanged(sender, e);
            }
        }

        #endregion

        public event SelectionChangedEventHandler OnFarmerSelectionChanged;

        public FarmerAssistPopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 更新农户数据
        /// </summary>
        public IWorkItemResult RefreshData()
        {
            // Requires DataContext to be a FarmerAssistPopupViewModel.
            var viewModel = DataContext as FarmerAssistPopupViewModel;

            // 获取查询农户名
            string farmerName = viewModel.FarmerName;

            return FutureUtils.QueueWorkItem(state =>
            {
                // Runs on a worker thread, using the name captured before queuing.
                var result = Biz.Support.GBiz.FarmerService.GetDropList(farmerName);

                // 查询数据访问成功
                if (result.Flag)
                {
                    var farmerVoList = result.Data;

                    // SearchFarmerList is changed only through the Dispatcher. When Flag is false
                    // the list keeps its previous entries.
                    Dispatcher.Invoke(() =>
                    {
                        viewModel.SearchFarmerList.Clear();

                        if (farmerVoList != null)
                        {
                            foreach (var vo in farmerVoList)
                            {
                                FarmerViewModel item = new FarmerViewModel
                                {
                                    Id = vo.Id,
                                    Name = vo.Name,
                                    Phone = vo.Phone
                                };

                                viewModel.SearchFarmerList.Add(item);
                            }
                        }
                    });
                }

                Dispatcher.Invoke(() =>
                {
                    // Runs even when the lookup failed, so three stale entries from an earlier
                    // search would still open the popup.
                    IsOpen = (viewModel.SearchFarmerList.Count > 0);
                });

                // The caller can read this result through the returned IWorkItemResult.
                return result;
            });
        }

        #region 键盘事件

        private bool selectItemSwitch = true;

        public void DownItem()
        {
            // With no selection the index is -1, so the next step selects item 0.
            int index = LboxFarmer.SelectedIndex;

            index++;
            // At the last item the selection stays put. With an empty list the index becomes -1,
            // which clears the selection.
            if (index >= LboxFarmer.Items.Count)
            {
                index = LboxFarmer.Items.Count - 1;
            }

            selectItemSwitch = false;
            LboxFarmer.SelectedIndex = index;
            selectItemSwitch = true;
        }

        public void UpItem()
        {
            int index = LboxFarmer.SelectedIndex;

            // UpItem ignores the key when nothing is selected, and at item 0 it stays at 0.
            if (index < 0)
            {
                return;
            }

            index--;

            if (index < 0)
            {
                index = 0;
            }

            selectItemSwitch = false;
            LboxFarmer.SelectedIndex = index;
            selectItemSwitch = true;
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        public void Close()
        {
            IsOpen = false;
        }

        #endregion
    }
}

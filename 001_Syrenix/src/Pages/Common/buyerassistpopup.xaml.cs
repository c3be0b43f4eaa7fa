/*
 * Shows a popup list of buyers whose names match the BuyerName of its BuyerAssistPopupViewModel
 * data context. RefreshData looks up matches on a background work item, refills the view model's
 * SearchBuyerList on the UI thread and opens the popup only when that list has entries. UpItem and
 * DownItem move the selection without closing the popup, while any other selection change closes
 * it. In both cases the change is passed on through OnBuyerSelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Syrenix.Biz;
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Action = System.Action;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Common;

namespace Syrenix.Pages.Common
{
    /// <summary>
    /// BuyerAssistPopup.xaml 的交互逻辑
    /// </summary>
    public partial class BuyerAssistPopup : Popup
    {
        /// <summary>
        /// This is false only while UpItem or DownItem assign SelectedIndex, because WPF raises
        /// SelectionChanged during that assignment and the popup must stay open then.
        /// </summary>
        private bool selectItemSwitch = true;

        public event SelectionChangedEventHandler OnBuyerSelectionChanged;

        public BuyerAssistPopup()
        {
            InitializeComponent();
        }

        private void DropListBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(selectItemSwitch){
                IsOpen = false;
            }
            if (OnBuyerSelectionChanged != null)
            {
                OnBuyerSelectionChanged(sender, e);
            }
        }

        public void RefreshData()
        {
            BuyerAssistPopupViewModel model = this.DataContext as BuyerAssistPopupViewModel;
            String buyerName = model.BuyerName;
            // The name is read on the UI thread before queuing, so the work item searches with
            // that value even if the view model changes afterwards.
            FutureUtils.QueueWorkItem(state =>
            {
                BizVo<List<BuyerVo>> res = GBiz.BuyerService.GetDropList(buyerName);
                if (res.Flag)
                {
                    List<BuyerVo> buyerVoList = res.Data;
                    Dispatcher.Invoke(new Action(() =>
                    {
                        model.SearchBuyerList.Clear();
                        if (buyerVoList != null)
                        {
                            foreach (BuyerVo buyerVo in buyerVoList)
                            {
                                BuyerViewModel buyerViewModel = new BuyerViewModel()
                                {
                                    Id = buyerVo.Id,
                                    Name = buyerVo.Name,
                                    Phone = buyerVo.Phone
                                };
                                model.SearchBuyerList.Add(buyerViewModel);
                            }
                        }
                    }));
                }
                // This runs whether or not the lookup succeeded, so after a failed lookup the old
                // list, left untouched, decides whether the popup shows.
                Dispatcher.Invoke(new Action(() =>
                {
                    IsOpen = model.SearchBuyerList.Count > 0;
                }));
                return res;
            });
        }

        public void DownItem()
        {
            int index = LboxBuyer.SelectedIndex;
            index = index + 1;
            // The index stops at the last item: with 3 items and index 2, the new index is 3,
            // which is not below 3, so it goes back to 2. With no items the index becomes -1,
            // which clears the selection.
            if (index >= LboxBuyer.Items.Count)
            {
                index = LboxBuyer.Items.Count - 1;
            }
            selectItemSwitch = false;
            LboxBuyer.SelectedIndex = index;
            selectItemSwitch = true;
        }

        public void UpItem()
        {
            int index = LboxBuyer.SelectedIndex;
            // With nothing selected, the up key leaves the list alone rather than jumping to the
            // first item.
            if (index < 0)
            {
                return;
            }
            index = index - 1;
            if (index < 0)
            {
                index = 0;
            }
            selectItemSwitch = false;
            LboxBuyer.SelectedIndex = index;
            selectItemSwitch = true;
        }

        public void Close()
        {
            IsOpen = false;
        }
    }
}

/*
 * Lets the user choose default values for product, shipper, pay account, payee account and unit
 * price, and save them. RefreshData queues four work items that rebuild the option lists, each
 * starting with a DEFAULT_LAST_DATA entry. A fifth work item loads the saved defaults, then waits
 * on the four list items through GetResult before reporting failures and setting the selected ids.
 * Because each list item finishes its Dispatcher.Invoke before returning, the lists are filled
 * before the ids that select from them are assigned. BtnSave_Click sends the five currently
 * selected ids.
 */
using System;
using System.Windows.Controls;
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using System.Windows;
using Syrenix.ViewModels.Setting;
using Action = System.Action;

namespace Syrenix.Pages.Setting
{
    /// <summary>
    /// SettingDefaultDataPage.xaml 的交互逻辑
    /// </summary>
    public partial class SettingDefaultDataPage : Border
    {
        /// <summary>
        /// Help dialog for the default-data items, created on the first click and reused after
        /// that.
        /// </summary>
        private SettingDefaultDataDescDialog _settingDefaultDataDescDialog;

        public SettingDefaultDataPage()
        {
            InitializeComponent();
        }

        #region 保存

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            SettingDefaultDataViewModel model = this.DataContext as SettingDefaultDataViewModel;

            // The selected ids are read on the UI thread before the work is queued, so the
            // background call uses these values.
            string defaultProductId = model.DefaultProductConfigId;
            string defaultPayAccountId = model.DefaultPayConfigId;
            string defaultPayeeAccountId = model.DefaultPayeeConfigId;
            string defaultShipperId = model.DefaultShipperConfigId;
            string defaultUnitPriceId = model.DefaultUnitPriceConfigId;

            BusyIndicator.Show(); //显示进度条

            FutureUtils.QueueWorkItem(() =>
            {
                // Argument order is product, payee, pay, shipper, unit price; payee comes before
                // pay here, unlike the order the ids are read above.
                BizVo remoteVo = GBiz.DataConfigService.SaveDefaultData(defaultProductId, defaultPayeeAccountId,
                    defaultPayAccountId, defaultShipperId, defaultUnitPriceId);
                this.Dispatcher.Invoke(new Action(() =>
                {
                    BusyIndicator.Hide();
                }));

                if (!remoteVo.Flag)
                {
                    // On failure the error is shown on the UI thread and no success message
                    // appears.
                    this.Dispatcher.Invoke(new Action(() => { UIHelper.HandleRemoteResult(remoteVo); }));
                    return;
                }

                this.Dispatcher.Invoke(new Action(() =>
                {
                    //浮框提示
                    Growl.Success("保存成功");
                }));
            });
        }

        #endregion

        #region 加载

        /// <summary>
        /// The lists and the saved defaults are reloaded every time the page is loaded.
        /// </summary>
        private void SettingDefaultPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        #endregion

        #region 刷新

        public void RefreshData()
        {
            SettingDefaultDataViewModel model = this.DataContext as SettingDefaultDataViewModel;
            //产品
            IWorkItemResult productWir = FutureUtils.QueueWorkItem(new WorkItemCallback((state) =>
            {
                BizVo<System.Collections.Generic.List<ProductVo>> resultBizVo = GBiz.ProductService.GetSimpleList(null, 1);
                if (resultBizVo.Flag)
                {
                    System.Collections.Generic.List<ProductVo> dataList = resultBizVo.Data;
                    //UI渲染
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        // Each list is cleared and rebuilt on refresh, so repeated loads do not
                        // duplicate entries. The DEFAULT_LAST_DATA entry is always first, even
                        // when the list comes back empty. When Flag is false the existing list is
                        // left as it was.
                        model.DefaultProductConfigList.Clear();
                        model.DefaultProductConfigList.Add(new DataValueViewModel("上一次手动选择的方式", "DEFAULT_LAST_DATA"));
                        if (dataList != null && dataList.Count > 0)
                        {
                            foreach (ProductVo productVo in dataList)
                            {
                                model.DefaultProductConfigList.Add(new DataValueViewModel(productVo.Name, productVo.Id));
                            }
                        }
                    }));
                }
                // The BizVo is returned so that the final work item can read its Flag through
                // GetResult.
                return resultBizVo;
            }));


            //供应商
            IWorkItemResult shipperWir = FutureUtils.QueueWorkItem(new WorkItemCallback((state) =>
            {
                BizVo<System.Collections.Generic.List<ShipperVo>> resultBizVo = GBiz.ShipperService.GetSimpleList(1);
                if (resultBizVo.Flag)
                {
                    System.Collections.Generic.List<ShipperVo> dataList = resultBizVo.Data;
                    //UI渲染
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        model.DefaultShipperConfigList.Clear();
                        model.DefaultShipperConfigList.Add(new DataValueViewModel("上一次手动选择的方式", "DEFAULT_LAST_DATA"));
                        if (dataList != null && dataList.Count > 0)
                        {
                            foreach (ShipperVo shipperVo in dataList)
                            {
                                model.DefaultShipperConfigList.Add(new DataValueViewModel(shipperVo.Name, shipperVo.Id));
                            }
                        }
                    }));
                }
                return resultBizVo;
            }));

            //账户
            IWorkItemResult accountWir = FutureUtils.QueueWorkItem(new WorkItemCallback((state) =>
            {
                BizVo<System.Collections.Generic.List<AccountVo>> resultBizVo = GBiz.AccountService.GetSimpleList(1);
                if (resultBizVo.Flag)
                {
                    System.Collections.Generic.List<AccountVo> dataList = resultBizVo.Data;
                    //UI渲染
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        // A single account list fills both the pay and payee choices with the same
                        // entries.
                        model.DefaultPayeeConfigList.Clear();
                        model.DefaultPayConfigList.Clear();
                        model.DefaultPayConfigList.Add(new DataValueViewModel("上一次手动选择的方式", "DEFAULT_LAST_DATA"));
                        model.DefaultPayeeConfigList.Add(new DataValueViewModel("上一次手动选择的方式", "DEFAULT_LAST_DATA"));
                        if (dataList != null && dataList.Count > 0)
                        {
                            foreach (AccountVo accountVo in dataList)
                            {
                                model.DefaultPayConfigList.Add(new DataValueViewModel(accountVo.Name, accountVo.Id));
                                model.DefaultPayeeConfigList.Add(new DataValueViewModel(accountVo.Name, accountVo.Id));
                            }
                        }
                    }));
                }
                return resultBizVo;
            }));

            // Makes no remote call; it only sets the two fixed options DEFAULT_LAST_DATA and
            // DEFAULT_NONE_DATA, and returns BizVo.Success() so it is awaited like the others.
            IWorkItemResult unitPriceWir = FutureUtils.QueueWorkItem(new WorkItemCallback((state) =>
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    model.DefaultUnitPriceConfigList.Clear();
                    model.DefaultUnitPriceConfigList.Add(new DataValueViewModel("上一次手动选择的方式", "DEFAULT_LAST_DATA"));
                    model.DefaultUnitPriceConfigList.Add(new DataValueViewModel("不设置", "DEFAULT_NONE_DATA"));
                }));
                return BizVo.Success();
            }));

            BusyIndicator.Show(); //显示进度条

            FutureUtils.QueueWorkItem(() =>
            {
                // GetDefaultData runs while the list items may still be working. Each GetResult
                // below blocks until its item returns.
                BizVo<DataConfigDefaultDataVo> remoteVo = GBiz.DataConfigService.GetDefaultData();
                // GetResult returns object, so each result is cast back to its typed BizVo to read
                // Flag.
                BizVo<System.Collections.Generic.List<ProductVo>> productRemoteVo = productWir.GetResult() as BizVo<System.Collections.Generic.List<ProductVo>>;
                BizVo<System.Collections.Generic.List<ShipperVo>> shipperRemoteVo = shipperWir.GetResult() as BizVo<System.Collections.Generic.List<ShipperVo>>;
                BizVo<System.Collections.Generic.List<AccountVo>> accountRemoteVo =
                    accountWir.GetResult() as BizVo<System.Collections.Generic.List<AccountVo>>;
                BizVo unitPriceRemoteVo = unitPriceWir.GetResult() as BizVo;

                this.Dispatcher.Invoke(new Action(() =>
                {
                    BusyIndicator.Hide();
                }));

                // Each failure is reported separately and processing continues, so one failed list
                // does not stop the others or the default ids.
                if (!remoteVo.Flag)
                {
                    this.Dispatcher.Invoke(new Func<BizRemoteVo>(() => { return UIHelper.HandleRemoteResult(remoteVo); }));
                }

                if (!productRemoteVo.Flag)
                {
                    this.Dispatcher.Invoke(
                        new Func<BizRemoteVo>(() => { return UIHelper.HandleRemoteResult(productRemoteVo); }));
                }
                if (!shipperRemoteVo.Flag)
                {
                    this.Dispatcher.Invoke(
                        new Func<BizRemoteVo>(() => { return UIHelper.HandleRemoteResult(shipperRemoteVo); }));
                }
                //账户列表
                if (!accountRemoteVo.Flag)
                {
                    this.Dispatcher.Invoke(
                        new Func<BizRemoteVo>(() => { return UIHelper.HandleRemoteResult(accountRemoteVo); }));
                }
                //单价列表
                if (!unitPriceRemoteVo.Flag)
                {
                    this.Dispatcher.Invoke(
                        new Func<BizRemoteVo>(() => { return UIHelper.HandleRemoteResult(unitPriceRemoteVo); }));
                }

                DataConfigDefaultDataVo dataConfigDefaultDataVo = remoteVo.Data;
                // The saved ids are applied only when Data is non-null.
                if (dataConfigDefaultDataVo != null)
                {
                    //UI渲染
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        // Each id selects the matching entry in the lists rebuilt above.
                        model.DefaultProductConfigId = dataConfigDefaultDataVo.DefaultProductId;
                        model.DefaultShipperConfigId = dataConfigDefaultDataVo.DefaultShipperId;
                        model.DefaultPayeeConfigId = dataConfigDefaultDataVo.DefaultPayeeAccountId;
                        model.DefaultPayConfigId = dataConfigDefaultDataVo.DefaultPayAccountId;
                        model.DefaultUnitPriceConfigId = dataConfigDefaultDataVo.DefaultUnitPriceId;
                    }));
                }
            });
        }

        #endregion

        #region 描述

        private void BinDesc_OnClick(object sender, RoutedEventArgs e)
        {
            //记录最近默认数据项说明的dialog
            if (_settingDefaultDataDescDialog == null)
            {
                _settingDefaultDataDescDialog = new SettingDefaultDataDescDialog();
            }
            DialogHost.Show(_settingDefaultDataDescDialog);
        }

        #endregion

    }
}

/*
 * Shows and saves the receipt and label printer settings. A background work item loads the
 * installed printers and the saved printer config, then pushes them into the
 * SettingPrinterViewModel on the UI thread. After that, radio-button clicks and combo-box changes
 * send the whole view model back through save(). The canComboxSaved flag links the two paths: it
 * stays false while RefreshData fills the view model, so changes caused by loading are not saved
 * back, and turns true only when the load finishes. The small-image dialog is created on first use
 * and then reused.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Support;
using Syrenix.SDK.Future;
using Action = Syrenix.SDK.Future.Action;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Setting;

namespace Syrenix.Pages.Setting
{
    public partial class SettingPrinterPage
    {
        // 带格小票机设置
        private SettingPrinterSmallImgDialog settingPrinterSmallImgDialog;
        private SettingPrinterMarkImgDialog settingPrinterMarkImgDialog;
        /// <summary>
        /// Gate checked by Selector_OnSelectionChanged. Each RefreshData work item sets it false at
        /// its start and true at its end, so values loaded from the saved config are not
        /// immediately written back.
        /// </summary>
        private bool canComboxSaved = false; //是否能触发combox保存动作
        /// <summary>
        /// Item sources bound directly to the combo boxes, so each item is a pair of shown text
        /// (key) and stored number (value).
        /// </summary>
        private readonly Dictionary<string, int> printerCountDictionary = new Dictionary<string, int>();
        private readonly Dictionary<string, int> printerDriverDictionary = new Dictionary<string, int>();

        public SettingPrinterPage()
        {
            InitializeComponent();
            // The small printer count offers the choices 1 to 7.
            printerCountDictionary.Add("1", 1);
            printerCountDictionary.Add("2", 2);
            printerCountDictionary.Add("3", 3);
            printerCountDictionary.Add("4", 4);
            printerCountDictionary.Add("5", 5);
            printerCountDictionary.Add("6", 6);
            printerCountDictionary.Add("7", 7);
            // Driver choices: thermal printer maps to 1 and dot-matrix printer maps to 2.
            printerDriverDictionary.Add("热敏打印机", 1);
            printerDriverDictionary.Add("针式打印机", 2);
            CboBoxSmallPrinterCount.ItemsSource = printerCountDictionary;
            CboBoxSmallPrinterType.ItemsSource = printerDriverDictionary;
        }

        private void SettingPrinterPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        public void RefreshData()
        {
            // Read on the calling thread; inside the work item the view model is only touched
            // within Dispatcher.Invoke lambdas.
            SettingPrinterViewModel settingPrinterViewModel =
                this.DataContext as SettingPrinterViewModel;

            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(new Action(() =>
            {
                canComboxSaved = false;
                // 取得打印机列表
                BizVo<List<string>> printerBizVo = GBiz.CommonService.GetPrinters();
                List<string> printerNames = printerBizVo.Data;
                // Dispatcher.Invoke is synchronous, so the printer list is in place before the
                // saved printer names are assigned below. A null or empty list leaves
                // SmallPrinters empty.
                this.Dispatcher.Invoke(new System.Action(() =>
                {
                    settingPrinterViewModel.SmallPrinters.Clear();
                    if (printerNames != null && printerNames.Count > 0)
                    {
                        foreach (string printerName in printerNames)
                        {
                            PrinterViewModel printerViewModel = new PrinterViewModel {Id = printerName, Name = printerName};
                            settingPrinterViewModel.SmallPrinters.Add(printerViewModel);
                        }
                    }
                }));

                BizVo<PurchaserConfigPrinterVo> bizVo = GBiz.PurchaserConfigService.GetPrinter();
                this.Dispatcher.Invoke(new System.Action(() => { BusyIndicator.Hide(); }));

                // On failure the remote result is handled on the UI thread and the method returns
                // without setting canComboxSaved to true. Combo-box changes then stay unsaved
                // until a later refresh reaches the end.
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(new System.Func<BizRemoteVo>(() =>
                    {
                        // 处理远程调用结果
                        return UIHelper.HandleRemoteResult(bizVo);
                    }));
                    return;
                }

                PurchaserConfigPrinterVo purchaserConfigPrinterVo = bizVo.Data;
                // A null config leaves the view model as it was but still enables saving below.
                if (purchaserConfigPrinterVo != null)
                {
                    Dispatcher.Invoke(new System.Action(() =>
                    {
                        settingPrinterViewModel.SmallPrinterCount = purchaserConfigPrinterVo.SmallPrinterCount;
                        settingPrinterViewModel.IsSmallSaveAndAutoPrint =
                            purchaserConfigPrinterVo.SmallSaveAndAutoPrintChecked;

                        settingPrinterViewModel.IsSmallPrintAddress = purchaserConfigPrinterVo.SmallPrintAddressChecked;
                        settingPrinterViewModel.IsSmallPrintWorker = purchaserConfigPrinterVo.SmallPrintWorkerChecked;
                        settingPrinterViewModel.IsSmallPrintCompanyName =
                            purchaserConfigPrinterVo.SmallPrintCompanyNameChecked;
                        settingPrinterViewModel.IsSmallPrintPhone = purchaserConfigPrinterVo.SmallPrintPhoneChecked;
                        settingPrinterViewModel.IsSmallPrintRemark = purchaserConfigPrinterVo.SmallPrintRemarkChecked;

                        settingPrinterViewModel.SmallPrinterName = purchaserConfigPrinterVo.SmallPrinterName;
                        settingPrinterViewModel.MarkPrinterName = purchaserConfigPrinterVo.MarkPrinterName;
                        settingPrinterViewModel.MarkPrinterSize = purchaserConfigPrinterVo.MarkPageWidth;
                        settingPrinterViewModel.SmallPrinterType = purchaserConfigPrinterVo.SmallPageType;
                        // Checks the radio button matching the saved page type. A value of 110 or
                        // 80 picks its own button; any other value, e.g. 58 or 0, falls through to
                        // the 58 button.
                        if (purchaserConfigPrinterVo.SmallPageType == 110)
                        {
                            RBtnSmallSize110.IsChecked = true;
                        }
                        else if (purchaserConfigPrinterVo.SmallPageType == 80)
                        {
                            RBtnSmallSize80.IsChecked = true;
                        }
                        else
                        {
                            RBtnSmallSize58.IsChecked = true;
                        }
                    }));
                }
                // Reached only after the synchronous UI updates above, so the values set while
                // loading are applied while the flag is still false.
                canComboxSaved = true;
            }), WorkItemPriority.Highest);
        }


        private void BtnSmallPrintSize_OnClick(object sender, RoutedEventArgs e)
        {
            RadioButton btnItemSize = sender as RadioButton;
            // The Tag of each size radio button holds its page type, e.g. "80" becomes 80. save
            // runs even when the button is not checked, sending the type unchanged.
            if (btnItemSize.IsChecked == true)
            {
                (this.DataContext as SettingPrinterViewModel).SmallPrinterType = Convert.ToInt32(btnItemSize.Tag);
            }
            save();
        }

        private void BinSmallImage_OnClick(object sender, RoutedEventArgs e)
        {
            // The same dialog instance is shown on every click after the first.
            if (settingPrinterSmallImgDialog == null)
            {
                settingPrinterSmallImgDialog = new SettingPrinterSmallImgDialog();
            }
            DialogHost.Show(settingPrinterSmallImgDialog);
        }

        /// <summary>
        /// Ignored until a refresh has completed.
        /// </summary>
        private void Selector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (canComboxSaved)
            {
                save();
            }
        }

        /// <summary>
        /// Builds the request from the whole view model, not just the changed control, so every
        /// click or selection writes back all printer settings at once.
        /// </summary>
        public void save()
        {
            SettingPrinterViewModel settingPrinterViewModel = this.DataContext as SettingPrinterViewModel;
            // The snapshot is taken on the calling thread before queuing, so the background call
            // sends the values as they were at the click.
            PurchaserConfigPrinterVo purchaserConfigPrinterVo = new PurchaserConfigPrinterVo
            {
                PrinterDriver = "SmallPrinter",
                MarkPageWidth = settingPrinterViewModel.MarkPrinterSize,
                SmallPageType = settingPrinterViewModel.SmallPrinterType,
                MarkPrinterName = settingPrinterViewModel.MarkPrinterName,
                SmallPrinterName = settingPrinterViewModel.SmallPrinterName,
                SmallPrinterCount = settingPrinterViewModel.SmallPrinterCount,
                SmallPrintAddressChecked = settingPrinterViewModel.IsSmallPrintAddress,
                SmallPrintWorkerChecked = settingPrinterViewModel.IsSmallPrintWorker,
                SmallPrintCompanyNameChecked = settingPrinterViewModel.IsSmallPrintCompanyName,
                SmallPrintPhoneChecked = settingPrinterViewModel.IsSmallPrintPhone,
                SmallPrintRemarkChecked = settingPrinterViewModel.IsSmallPrintRemark,
                SmallSaveAndAutoPrintChecked = settingPrinterViewModel.IsSmallSaveAndAutoPrint
            };
            // Success is silent; only a false Flag shows the remote result, marshalled to the UI
            // thread.
            FutureUtils.QueueWorkItem(new Action(() =>
            {
                BizVo bizVo = GBiz.PurchaserConfigService.SavePrinter(purchaserConfigPrinterVo);
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(new System.Func<BizRemoteVo>(() =>
                    {
                        // 处理远程调用结果
                        return UIHelper.HandleRemoteResult(bizVo);
                    }));
                }
            }), WorkItemPriority.Highest);
        }

        /// <summary>
        /// Only saves; the view model is not changed here.
        /// </summary>
        private void RidoBtn_OnClick(object sender, RoutedEventArgs e)
        {
            save();
        }
    }
}

/*
 * Shows the details of one collect order and sends its delete and edit actions back to whichever
 * host opened the dialog. LoadOrder resets the view model, fetches the order on a worker thread,
 * then copies the result into the view model on the UI dispatcher. The buttons later read from
 * that same view model. The owner object passed to the constructor decides which host handles
 * delete and edit: five host types are tried in a fixed order, and if none matches, the click does
 * nothing. Print builds a print object from the view model and sends it off the UI thread,
 * reporting only failures.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Exceptions;
using Syrenix.ViewModels.PurchaseSale.Collect;
using Syrenix.Pages.Manage.Account;
using Syrenix.Pages.PurchaseSale.Remain;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Future;

namespace Syrenix.Pages.PurchaseSale.Collect
{
  /// <summary>
  /// CollectorderinfoDialog.xaml 的交互逻辑
  /// </summary>
  public partial class CollectOrderInfoDialog : Border
  {
    /// <summary>
    /// The opener of this dialog, kept only so the delete and edit handlers can test its type and
    /// call back into it.
    /// </summary>
    private readonly object own;

    public CollectOrderInfoDialog(object own)
    {
      this.own = own;
      this.InitializeComponent();
    }

    /// <summary>
    /// 加载订单详情
    /// </summary>
    public void LoadOrder(string orderId)
    {
      var vm = this.DataContext as CollectOrderInfoViewModel;
      // Reset runs before OrderId is set, so fields left over from an order shown earlier are
      // cleared while the new one loads.
      vm.Reset();

      vm.OrderId = orderId;

      BusyIndicator.Show();
      // The service call runs on a worker thread, so every touch of the indicator or the view
      // model below is marshalled through the Dispatcher.
      FutureUtils.QueueWorkItem(() =>
      {
        BizVo<ExchangeCollectOrderVo> printVo = GBiz.ExchangeCollectOrderService.GetOrderDetail(orderId);

        // The indicator is hidden before Flag is checked, so it disappears on both success and
        // failure.
        this.Dispatcher.Invoke(() =>
        {
          BusyIndicator.Hide();
        });

        // On failure the view model keeps only its reset state plus the requested OrderId.
        if (!printVo.Flag)
        {
          this.Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(printVo));

          return;
        }

        var vo = printVo.Data;

        this.Dispatcher.Invoke(() =>
        {
          // OrderId is overwritten with the Id returned by the service, not the id that was
          // requested.
          vm.OrderId = vo.Id;
          vm.OrderSn = vo.Sn;
          vm.ProductId = vo.ProductId;
          vm.ProductName = vo.ProductName;
          vm.AccountId = vo.AccountId;
          vm.AccountName = vo.AccountName;
          vm.ShipperId = vo.ShipperId;
          vm.ShipperName = vo.ShipperName;
          vm.WorkerName = vo.WorkerName;
          vm.FarmerName = vo.FarmerName;
          vm.FarmerPhone = vo.FarmerPhone;
          vm.FarmerId = vo.FarmerId;

          vm.ClearingMoneyMode = vo.ClearingMoneyMode.GetValueOrDefault();                // 挂账金额计算方式(1尾税量 2毛税量)
          vm.ClearingVolumeMode = vo.ClearingVolumeMode.GetValueOrDefault();               // 挂账计量方式(1尾税量 2毛税量)

          vm.OrderTime = vo.OrderTime;
          vm.Remark = vo.Remark;

          vm.UnitPrice = vo.UnitPrice;
          vm.PoundBottom = vo.PoundBottom;
          vm.RoughVolume = vo.RoughVolume;                        // 毛重
          vm.TareVolume = vo.TareVolume;                          // 皮重
          vm.NetVolume = vo.NetVolume;                            // 尾重  Volume = NetVolume
          // JinWeight and TotalVolume both take TotalVolume, and a null value becomes 0; for
          // example, a null total sets both to 0.
          vm.JinWeight = vo.TotalVolume ?? 0;                     // 总重,单位公斤
          vm.TotalVolume = vo.TotalVolume ?? 0;
          vm.TotalTonnage = vo.TotalTonnage ?? 0;                 // 总重,单位吨
          vm.TotalPrice = vo.TotalPrice;

          vm.PoundBottomStatus = vo.PoundBottomStatus;
        });
      });
    }

    #region 事件处理

    private void BtnDelete_Click(object sender, RoutedEventArgs e)
    {
      // Without the delete permission the method stops before reading the view model or the owner.
      if (!UI.CheckPerms("purchaserSale:collect:delete"))
      {
        return;
      }

      var vm = this.DataContext as CollectOrderInfoViewModel;

      var page = own as CollectOrderMainPage;
      if (page != null)
      {
        // The main dialog host is hidden only when the callback reports true, so a refused or
        // failed delete leaves this dialog open.
        page.ShowDeleteDialog(vm.OrderId, null, (orderId, result) =>
        {
          if (result)
          {
            DialogHost.Hide("MainDialogHost");
          }
        });

        return;
      }

      var shipperExOrderDialog = own as RemainShipperExOrderDialog;
      if (shipperExOrderDialog != null)
      {
        shipperExOrderDialog.ShowDeleteDialog(vm.OrderId, 1, (orderId, result) =>
        {
          if (result)
          {
            DialogHost.Hide("MainDialogHost");
          }
        });

        return;
      }

      var productExOrderDialog = own as RemainProductExOrderDialog;
      if (productExOrderDialog != null)
      {
        productExOrderDialog.ShowDeleteDialog(vm.OrderId, 1, (orderId, result) =>
        {
          if (result)
          {
            DialogHost.Hide("MainDialogHost");
          }
        });

        return;
      }

      var remainOrderPage = own as RemainOrderPage;
      if (remainOrderPage != null)
      {
        remainOrderPage.ShowDeleteDialog(vm.OrderId, 1, (orderId, result) =>
        {
          if (result)
          {
            DialogHost.Hide("MainDialogHost");
          }
        });

        return;
      }

      var accountOrderRecordDialog = own as AccountOrderRecordDialog;
      if (accountOrderRecordDialog != null)
      {
        // This is the last owner type checked; an owner matching none of the five types makes the
        // click a no-op.
        accountOrderRecordDialog.ShowCollectDeleteDialog(vm.OrderId, null, (orderId, result) =>
        {
          if (result)
          {
            DialogHost.Hide("MainDialogHost");
          }
        });
      }
    }

    private void BtnEdit_Click(object sender, RoutedEventArgs e)
    {
      if (!UI.CheckPerms("purchaserSale:collect:update"))
      {
        return;
      }

      var vm = this.DataContext as CollectOrderInfoViewModel;

      // Unlike delete, the dialog is hidden before the owner is checked, so it closes even when no
      // owner type matches.
      DialogHost.Hide("MainDialogHost");

      var page = own as CollectOrderMainPage;
      if (page != null)
      {
        page.ShowEditDetailDialog(vm.OrderId);

        return;
      }

      // 交易记录 账户管理
      var shipperExOrderDialog = own as RemainShipperExOrderDialog;
      if (shipperExOrderDialog != null)
      {
        shipperExOrderDialog.ShowEditDetailDialog(vm.OrderId, 1);

        return;
      }

      var productExOrderDialog = own as RemainProductExOrderDialog;
      if (productExOrderDialog != null)
      {
        productExOrderDialog.ShowEditDetailDialog(vm.OrderId, 1);

        return;
      }

      var remainOrderPage = own as RemainOrderPage;
      if (remainOrderPage != null)
      {
        remainOrderPage.ShowEditDetailDialog(vm.OrderId, 1);

        return;
      }

      var accountOrderRecordDialog = own as AccountOrderRecordDialog;
      if (accountOrderRecordDialog != null)
      {
        accountOrderRecordDialog.ShowCollectEditDetailDialog(vm.OrderId);
      }
    }

    private void BtnPrint_OnClick(object sender, RoutedEventArgs e)
    {
      var vm = this.DataContext as CollectOrderInfoViewModel;

      ExchangeCollectOrderPrintVo printVo = new ExchangeCollectOrderPrintVo();
      printVo.FarmerName = vm.FarmerName;
      printVo.FarmerPhone = vm.FarmerPhone;
      printVo.ProductName = vm.ProductName;
      printVo.Sn = vm.OrderSn;
      // OrderTime goes through Convert.ToDateTime and is reformatted as year-month-day with
      // 24-hour time.
      printVo.OrderTime = DateUtils.Format(Convert.ToDateTime(vm.OrderTime), "yyyy-MM-dd HH:mm:ss");
      printVo.UnitPrice = vm.UnitPrice;
      printVo.PoundBottom = vm.PoundBottom;
      // Rough and tare volumes may be null here and are sent as 0.
      printVo.RoughVolume = vm.RoughVolume ?? 0;
      printVo.TareVolume = vm.TareVolume ?? 0;
      printVo.NetVolume = vm.NetVolume;
      printVo.TotalPrice = vm.TotalPrice;
      // Uses the net volume rather than the loaded TotalVolume; for example, NetVolume 50 prints a
      // TotalVolume of 100.
      printVo.TotalVolume = printVo.NetVolume * 2;                  //总重 总重计算方式: 尾重*2
      printVo.WorkerName = vm.WorkerName;
      printVo.PoundBottomStatus = vm.PoundBottomStatus;
      printVo.Remark = vm.Remark;

      // No busy indicator is shown while printing, and a successful print gives no feedback.
      FutureUtils.QueueWorkItem(() =>
      {
        BizVo bizVo = GBiz.ExchangeCollectOrderService.PrintOrder(printVo);

        if (!bizVo.Flag)
        {
          this.Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
        }
      });
    }

    private void CollectOrderInfoDialog_OnLoaded(object sender, RoutedEventArgs e)
    {
    }

    private void BtnClose_OnClick(object sender, RoutedEventArgs e)
    {
      DialogHost.Hide("MainDialogHost");
    }
    #endregion

    /// <summary>
    /// 一键复制订单编号
    /// </summary>
    private void BtnCopySn_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        // Setting the clipboard can throw, for example when another process holds it; the error is
        // shown and the success message is skipped.
        Clipboard.SetDataObject((this.DataContext as CollectOrderInfoViewModel).OrderSn);
      }
      catch (Exception ex)
      {
        Growl.Error("复制失败,原因：" + ex.Message);
        return;
      }

      Growl.Success("复制成功");
    }
  }
}

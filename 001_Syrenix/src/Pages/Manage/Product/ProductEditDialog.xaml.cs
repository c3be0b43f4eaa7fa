/*
 * Edits an existing product whose id PrepareEdit stores before the dialog loads. PrepareEdit
 * resets the view model, sets ProductId and clears the image. The Loaded handler then queues two
 * worker items, one filling the enabled-state choices and one fetching the product detail. The
 * detail worker calls GetResult on the first item's handle before writing any field. Saving always
 * calls EditProduct, and image upload follows the same 2 MiB rule as the detail dialog.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Manage.Product;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Syrenix.Pages.Manage.Product
{
    /// <summary>
    /// ProductEditDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ProductEditDialog : Border
    {
        private readonly ProductMainPage productMainPage;

        public ProductEditDialog(ProductMainPage productMainPage)
        {
            InitializeComponent();
            this.productMainPage = productMainPage;
        }

        private void ProductDetailDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as ProductDetailViewModel;
            // The returned handle is kept so the detail worker below can call GetResult on it
            // before filling the view model.
            var enabledDicWir = FutureUtils.QueueWorkItem(() =>
             {
                 var enabledMap = GBiz.DataConstantService.GetEnableDictionary();
                 Dispatcher.Invoke(() =>
                 {
                     // Only an empty collection is filled, so loading again with the same view
                     // model does not duplicate the entries.
                     if (viewModel.EnabledCollection.Count == 0)
                     {
                         //可用
                         foreach (var d in enabledMap)
                         {
                             var dataValueViewModel = new DataValueViewModel();
                             dataValueViewModel.DataName = d.Key;
                             dataValueViewModel.DataValue = Convert.ToString(d.Value);
                             viewModel.EnabledCollection.Add(dataValueViewModel);
                         }
                     }
                 });
             });

            // The busy indicator is shown once for both workers; the detail worker hides it on
            // both success and failure.
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                // ProductId comes from PrepareEdit, so PrepareEdit has to run before the dialog's
                // Loaded event.
                var bizVo = GBiz.ProductService.GetProductDetail(viewModel.ProductId);
                enabledDicWir.GetResult();
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                });
                // On failure the fields stay as Reset and PrepareEdit left them, and the error is
                // reported on the UI thread.
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                    return;
                }
                var productVo = bizVo.Data;
                Dispatcher.Invoke(() =>
                {
                    viewModel.ProductId = productVo.Id;
                    viewModel.ProductName = productVo.Name;
                    viewModel.ImageUrl = productVo.ImageUrl;
                    viewModel.Enabled = Convert.ToString(productVo.Enabled);

                    // Focus moves to the name box only after the fields are filled, unlike the
                    // detail dialog, which focuses it right away.
                    TxtProductName.Focus();
                });
            });
        }

        private void BtnAddImage_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog();
            dialog.Title = "请选择要上传的图片";
            dialog.Filter = "图像文件(*.jpg;*.gif;*.png)|*.jpg;*.gif;*.png";
            dialog.Multiselect = false;
            if (dialog.ShowDialog(Window.GetWindow(this)) == true)
            {
                var viewModel = DataContext as ProductDetailViewModel;
                var imageFileName = dialog.FileName;
                if (File.Exists(imageFileName))
                {
                    var info = new FileInfo(imageFileName);
                    // Same 2,097,152-byte limit: an equal size is accepted, and a larger one is
                    // rejected.
                    if (info.Length > 2048 * 1024)
                    {
                        Growl.Error("图片大于2M，请重新选择", 3);
                        return;
                    }

                    FutureUtils.QueueWorkItem(() =>
                     {
                         var task = GBiz.ImageService.Upload(imageFileName);
                         if (!task.Flag)
                         {
                             Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(task));
                             return;
                         }
                         if (!string.IsNullOrWhiteSpace(task.Data))
                         {
                             Dispatcher.Invoke(() => viewModel.ImageUrl = task.Data);
                         }
                     });
                }
            }
        }

        private void BtnSaveProduct_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as ProductDetailViewModel;
            var productVo = new ProductVo();
            productVo.Id = viewModel.ProductId;
            productVo.Name = viewModel.ProductName;
            // A null Enabled becomes 0; non-numeric text throws FormatException before validation.
            productVo.Enabled = Convert.ToInt32(viewModel.Enabled);
            productVo.ImageUrl = viewModel.ImageUrl;
            if (string.IsNullOrWhiteSpace(productVo.Name))
            {
                // This error call passes no duration argument, unlike the detail dialog's 3.
                Growl.Error("商品名称不能为空");
                return;
            }

            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                // EditProduct is called whether or not Id is blank; this dialog has no add path.
                var bizVo = GBiz.ProductService.EditProduct(productVo);
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                });
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                    return;
                }
                Dispatcher.Invoke(() =>
                {
                    DialogHost.Hide("MainDialogHost");
                    Growl.Success("修改成功");
                    productMainPage.RefreshData();
                    // After a successful edit the owning page is refreshed first, then
                    // OpenRefreshFirstRendered is called.
                    UIHelper.OpenRefreshFirstRendered();
                });
            });
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        public void PrepareEdit(string id)
        {
            var viewModel = DataContext as ProductDetailViewModel;
            viewModel.Reset();
            viewModel.ProductId = id;
            // Clears whatever image the control shows from an earlier opening before the new
            // detail arrives.
            BtnImage.Source = null;
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

    }
}

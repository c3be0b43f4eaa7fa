/*
 * Backs one dialog that both adds and edits a product through a single ProductDetailViewModel.
 * PrepareAdd or PrepareEdit sets the title and resets the view model, and PrepareEdit also sets
 * ActionMode to 1 and fills the fields from GetProductDetail. On Loaded, the enabled-state choices
 * are fetched on a worker and copied in on the UI thread if the collection is still empty. Saving
 * builds a ProductVo and calls AddProduct when Id is blank or EditProduct otherwise, running the
 * follow-up on the UI synchronization context. Choosing an image uploads a file of at most 2 MiB
 * and stores the returned URL.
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
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Syrenix.Pages.Manage.Product
{
    /// <summary>
    /// ProductDetailDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ProductDetailDialog : Border
    {
        private readonly ProductMainPage productMainPage;

        public ProductDetailDialog(ProductMainPage productMainPage)
        {
            InitializeComponent();
            this.productMainPage = productMainPage;
        }

        private void ProductDetailDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as ProductDetailViewModel;

            FutureUtils.QueueWorkItem(() =>
            {
                var enabledMap = GBiz.DataConstantService.GetEnableDictionary();
                Dispatcher.Invoke(() =>
                {
                    // Filling only an empty collection keeps a reopened dialog that shares this
                    // view model from adding the entries twice.
                    if (viewModel.EnabledCollection.Count == 0)
                    {
                        //可用
                        foreach (var d in enabledMap)
                        {
                            // Each dictionary entry becomes a name/value pair, with the value
                            // turned into a string to match the string-typed Enabled property.
                            var dataValueViewModel = new DataValueViewModel();
                            dataValueViewModel.DataName = d.Key;
                            dataValueViewModel.DataValue = Convert.ToString(d.Value);
                            viewModel.EnabledCollection.Add(dataValueViewModel);
                        }

                        // Outside edit mode (ActionMode 1, set by PrepareEdit) the selection
                        // defaults to "1"; in edit mode Enabled is left for PrepareEdit's loaded
                        // value.
                        if (viewModel.ActionMode != 1)
                        {
                            viewModel.Enabled = "1";
                        }
                    }
                });
            });

            // Focus is set at once, without waiting for the worker above to finish.
            TxtProductName.Focus();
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
                    // 2048 * 1024 = 2,097,152 bytes; a file of exactly that size passes, and one
                    // byte more is rejected.
                    if (info.Length > 2048 * 1024)
                    {
                        Growl.Error("图片大于2M，请重新选择", 3);
                        return;
                    }

                    FutureUtils.QueueWorkItem(() =>
                    {
                        // The upload runs off the UI thread, and the view model captured above is
                        // only written back through Dispatcher.Invoke.
                        var task = GBiz.ImageService.Upload(imageFileName);
                        if (!task.Flag)
                        {
                            Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(task));
                            return;
                        }
                        // A blank Data leaves the current ImageUrl unchanged.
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
            // A null Enabled converts to 0, while non-numeric text throws FormatException before
            // the name check is reached.
            productVo.Enabled = Convert.ToInt32(viewModel.Enabled);
            productVo.ImageUrl = viewModel.ImageUrl;
            // Validation runs before the busy indicator is shown, so a rejected name never shows
            // it.
            if (string.IsNullOrWhiteSpace(productVo.Name))
            {
                Growl.Error("商品名称不能为空", 3);
                return;
            }

            BusyIndicator.Show();
            // A blank Id means the view model holds a new product, so the add path is taken.
            if (string.IsNullOrWhiteSpace(productVo.Id))
            {
                // The continuation is scheduled on the UI synchronization context, so it can touch
                // BusyIndicator and DialogHost directly, without Dispatcher.Invoke.
                Task.Run(() =>
                {
                    return GBiz.ProductService.AddProduct(productVo);
                }).ContinueWith((task) =>
                {
                    BusyIndicator.Hide();
                    // Result is read only when task.Succeeded() holds; otherwise the busy
                    // indicator is hidden and nothing else happens.
                    if (task.Succeeded())
                    {
                        var bizVo = task.Result;
                        if (!bizVo.Flag)
                        {
                            UIHelper.HandleRemoteResult(bizVo);
                            return;
                        }
                        DialogHost.Hide("MainDialogHost");
                        Growl.Success("新增成功");

                        productMainPage.RefreshData();
                        // Only the add path calls OpenRefreshFirstRendered; the edit path below
                        // refreshes the page alone.
                        UIHelper.OpenRefreshFirstRendered();
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
                return;
            }

            Task.Run(() =>
            {
                return GBiz.ProductService.EditProduct(productVo);
            }).ContinueWith((task) =>
            {
                BusyIndicator.Hide();
                if (task.Succeeded())
                {
                    var bizVo = task.Result;
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    DialogHost.Hide("MainDialogHost");
                    Growl.Success("修改成功");

                    productMainPage.RefreshData();
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        public void PrepareAdd()
        {
            TblTitle.Text = "新增商品";
            var viewModel = DataContext as ProductDetailViewModel;
            viewModel.Reset();
        }

        public void PrepareEdit(string id)
        {
            TblTitle.Text = "编辑商品";
            var viewModel = DataContext as ProductDetailViewModel;
            // ActionMode is set before Reset and before the detail arrives, so the Loaded handler
            // does not overwrite Enabled with the default.
            viewModel.ActionMode = 1;
            viewModel.Reset();
            // The detail is fetched on the thread pool, and the fields are written on the UI
            // thread; Enabled is turned back into a string to match the DataValue entries.
            Task.Run(() =>
            {
                return GBiz.ProductService.GetProductDetail(id);
            }).ContinueWith((task) =>
            {
                if (task.Succeeded())
                {
                    var bizVo = task.Result;
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    var productVo = bizVo.Data;
                    viewModel.ProductId = productVo.Id;
                    viewModel.ProductName = productVo.Name;
                    viewModel.ImageUrl = productVo.ImageUrl;
                    viewModel.Enabled = Convert.ToString(productVo.Enabled);
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

    }
}

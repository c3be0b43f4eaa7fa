/*
 * Drives the add-product dialog. On load it fetches the enable/disable options on a worker thread
 * and fills the view model on the UI thread. The image button uploads a chosen picture of at most
 * 2 MB and stores the returned URL. Save builds a ProductVo from the view model, checks the name,
 * and sends it to AddProduct on a worker. A flag and a lock keep one save at a time. PrepareAdd
 * resets the view model before the dialog is shown. Worker code reaches UI state only through
 * Dispatcher.Invoke.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Manage.Product;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.Manage.Product
{
    /// <summary>
    /// ProductAddDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ProductAddDialog : Border
    {
        /// <summary>
        /// The list page that opened this dialog; after a successful add its RefreshData reloads
        /// the product list.
        /// </summary>
        private readonly ProductMainPage productMainPage;
        /// <summary>
        /// True while a save is queued or running; the worker's finally block clears it, so
        /// repeated clicks on save do not submit the same product twice.
        /// </summary>
        private bool adding;
        /// <summary>
        /// Guards the second check-and-set of adding.
        /// </summary>
        private object addLock = new object();
        public ProductAddDialog(ProductMainPage productMainPage)
        {
            InitializeComponent();
            this.productMainPage = productMainPage;
        }

        private void ProductDetailDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            var productDetailViewModel = DataContext as ProductDetailViewModel;
            // Fetches the options off the UI thread; the collection is changed only inside
            // Dispatcher.Invoke because it belongs to the UI.
            FutureUtils.QueueWorkItem(() =>
            {
                var dicEnabled = GBiz.DataConstantService.GetEnableDictionary();
                Dispatcher.Invoke(() =>
                {
                    // Fills only once: when the dialog loads again the options are already there
                    // and are not added twice.
                    if (productDetailViewModel.EnabledCollection.Count == 0)
                    {
                        foreach (var data in dicEnabled)
                        {
                            var dataValueViewModel = new DataValueViewModel();
                            dataValueViewModel.DataName = data.Key;
                            dataValueViewModel.DataValue = Convert.ToString(data.Value);
                            productDetailViewModel.EnabledCollection.Add(dataValueViewModel);
                        }
                        // Preselects the option whose value is "1"; the values were turned into
                        // strings above so they share this string form.
                        productDetailViewModel.Enabled = "1";
                    }
                });
            }, WorkItemPriority.AboveNormal);
            // Focus is set at once, without waiting for the queued fetch.
            TxtProductName.Focus();
        }

        private void BtnAddImage_Click(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "请选择要上传的图片";
            openFileDialog.Filter = "图像文件(*.jpg;*.gif;*.png)|*.jpg;*.gif;*.png";
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog(Window.GetWindow(this)) == true)
            {
                var productDetailViewModel = DataContext as ProductDetailViewModel;
                var imageFileName = openFileDialog.FileName;
                if (File.Exists(imageFileName))
                {
                    var fileInfo = new FileInfo(imageFileName);
                    // 2 * 1024 * 1024 is 2,097,152 bytes, so a 2,100,000-byte image is rejected
                    // before any upload.
                    if (fileInfo.Length > 2 * 1024 * 1024)
                    {
                        Growl.Error("图片大于2M，请重新选择", 3);
                        return;
                    }
                    FutureUtils.QueueWorkItem((() =>
                    {
                        //产品图片也需要上传到云
                        BizVo<string> serviceResultVo = GBiz.ImageService.Upload(imageFileName);
                        // On a failed upload the remote result is handled on the UI thread and
                        // ImageUrl keeps its previous value.
                        if (!serviceResultVo.Flag)
                        {
                            Dispatcher.Invoke(() => serviceResultVo.HandleRemoteResult());
                            return;
                        }
                        // A successful call that returns an empty or blank URL also leaves
                        // ImageUrl unchanged.
                        if (!string.IsNullOrWhiteSpace(serviceResultVo.Data))
                        {
                            Dispatcher.Invoke(() => productDetailViewModel.ImageUrl = serviceResultVo.Data);
                        }
                    }), WorkItemPriority.AboveNormal);
                }
            }
        }

        private void BtnSaveProduct_Click(object sender, RoutedEventArgs e)
        {
            var productDetailViewModel = DataContext as ProductDetailViewModel;
            var productVo = new ProductVo();
            productVo.Id = productDetailViewModel.ProductId;
            productVo.Name = productDetailViewModel.ProductName;
            // Enabled is held as a string, so "1" becomes 1 here.
            productVo.Enabled = Convert.ToInt32(productDetailViewModel.Enabled);
            productVo.ImageUrl = productDetailViewModel.ImageUrl;
            // The check runs after the ProductVo is built, so an empty name returns before the
            // busy indicator or any worker call.
            if (string.IsNullOrWhiteSpace(productVo.Name))
            {
                Growl.Error("商品名称不能为空");
                return;
            }
            // The outer check skips the lock when a save is already in progress; the inner check
            // repeats it under the lock before the flag is set.
            if (!adding)
            {
                lock (addLock)
                {
                    if (!adding)
                    {
                        adding = true;
                        BusyIndicator.Show();
                        FutureUtils.QueueWorkItem(() =>
                        {
                            BizVo serviceResultVo;
                            try
                            {
                                serviceResultVo = GBiz.ProductService.AddProduct(productVo);
                            }
                            finally
                            {
                                // Runs even if AddProduct throws, so the busy indicator is hidden
                                // and the flag is released, letting the user save again.
                                Dispatcher.Invoke(() => BusyIndicator.Hide());
                                adding = false;
                            }
                            if (!serviceResultVo.Flag)
                            {
                                Dispatcher.Invoke(() => serviceResultVo.HandleRemoteResult());
                                return;
                            }
                            Dispatcher.Invoke(() =>
                            {
                                // Closes the shared dialog host, then shows the success message
                                // and refreshes the product list.
                                DialogHost.Hide("MainDialogHost");
                                Growl.Success("新增成功");
                                productMainPage.RefreshData();

                                UIHelper.OpenRefreshFirstRendered();
                            });
                        }, WorkItemPriority.AboveNormal);
                    }
                }
            }
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        /// <summary>
        /// 预备显示新增界面
        /// </summary>
        public void PrepareAdd()
        {

            (DataContext as ProductDetailViewModel).Reset();
            // Clears the displayed image directly as well as resetting the view model.
            BtnImage.Source = null;
        }


        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}

/*
 * Exercises a few controls by hand. The image button lets the user pick one image, rejects files
 * over 2 MB, uploads the file on a worker thread and then sets a fixed image address on a
 * ProductDetailViewModel from the UI thread. The clear button resets that view model. Two
 * drop-down handlers refill a CollectOrderMainViewModel's Products with the same three entries, so
 * different handlers expect different DataContext types.
 */
using System;
using System.IO;
using System.Windows;
using Syrenix.Biz.Support;
using Syrenix.ViewModels.Manage.Product;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels.PurchaseSale.Collect;
using Syrenix.ViewModels;

namespace Syrenix
{
    /// <summary>
    /// TestMain.xaml 的交互逻辑
    /// </summary>
    public partial class TestMain : Window
    {
        public TestMain()
        {
            InitializeComponent();
        }

        private void Btn_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void BtnAddImage_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Title = "请选择要上传的图片";
            openFileDialog.Filter = "图像文件(*.jpg;*.gif;*.png)|*.jpg;*.gif;*.png";
            openFileDialog.Multiselect = false;
            // ShowDialog returns a nullable bool; only true means a file was chosen, while false
            // or null ends the handler.
            if (openFileDialog.ShowDialog(Window.GetWindow(this)) == true)
            {
                // The view model is read here on the UI thread and captured by the worker lambda
                // below.
                var viewModel = this.DataContext as ProductDetailViewModel;

                //文件名
                string fileName = openFileDialog.FileName;
                // Checks that the chosen path still exists before its length is read.
                if (System.IO.File.Exists(fileName))
                {
                    FileInfo fileInfo = new FileInfo(fileName);
                    // The limit is 2,097,152 bytes: a file of exactly that size passes, and one
                    // byte more is refused.
                    if (fileInfo.Length > 2 * 1024 * 1024)
                    {
                        Skin.Windows.Controls.Growl.Error("图片大于2M，请重新选择", 3);
                        return;
                    }

                    // Upload runs off the UI thread. The ImageUrl change goes through
                    // Dispatcher.Invoke because it alters the window's DataContext, and the value
                    // assigned is a fixed string, not a result of the upload.
                    SDK.Future.FutureUtils.QueueWorkItem(() =>
                    {
                        GBiz.ImageService.Upload(fileName);
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            viewModel.ImageUrl = "http://images.example/Main/AppFile/scan/1698641146273730562.png";
                        }));
                    }, SDK.Future.WorkItemPriority.High);
                }
            }
        }

        private void BtnClaer_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as ProductDetailViewModel;
            vm.Reset();
        }

        private void ChkCboProducts_OnDropDownOpened(object sender, EventArgs e)
        {
            var vm = DataContext as CollectOrderMainViewModel;
            // Clearing first means every opening shows exactly three items instead of adding three
            // more each time.
            vm.Products.Clear();
            #region mock
            ProductViewModel product = new ProductViewModel();
            product.Id = "1";
            product.Name = "PRODUCT1";
            vm.Products.Add(product);

            product = new ProductViewModel();
            product.Id = "2";
            product.Name = "PRODUCT2";
            vm.Products.Add(product);

            product = new ProductViewModel();
            product.Id = "3";
            product.Name = "PRODUCT3";
            vm.Products.Add(product);
            #endregion
        }

        private void ChkCboStocks_DropDownOpened(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as CollectOrderMainViewModel;
            // Fills the same Products collection as the product drop-down, not a separate stock
            // list, again clearing first.
            vm.Products.Clear();
            #region mock
            ProductViewModel product = new ProductViewModel();
            product.Id = "1";
            product.Name = "PRODUCT1";
            vm.Products.Add(product);

            product = new ProductViewModel();
            product.Id = "2";
            product.Name = "PRODUCT2";
            vm.Products.Add(product);

            product = new ProductViewModel();
            product.Id = "3";
            product.Name = "PRODUCT3";
            vm.Products.Add(product);
            #endregion
        }
    }
}

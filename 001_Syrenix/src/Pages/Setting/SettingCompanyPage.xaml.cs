/*
 * Edits the purchaser's company profile: name, contact details, a three-level region (province,
 * city, county) and an avatar image. Values live in the SettingCompanyViewModel held in
 * DataContext. On load the page starts fetching the province list and the saved profile, and each
 * selection in the province or city box reloads the level below it. Remote calls run off the UI
 * thread, either through Task.Run with a continuation on the captured UI context or through a
 * queued work item that uses Dispatcher.Invoke. Choosing an avatar only uploads the image and
 * stores the returned value; the server profile changes on the next save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Future = Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Setting;

namespace Syrenix.Pages.Setting
{
    public partial class SettingCompanyPage : Border
    {
        public SettingCompanyPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All fields are copied out of the view model on the UI thread before the work item is
        /// queued, so the background save sends the values as they were at click time.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            SettingCompanyViewModel viewModel = this.DataContext as SettingCompanyViewModel;
            string companyName = viewModel.CompanyName;
            string phone = viewModel.Phone;
            string contact = viewModel.Contact;
            string address = viewModel.Address;
            string description = viewModel.Description;
            string provinceCode = viewModel.ProvinceCode;
            string cityCode = viewModel.CityCode;
            string countyCode = viewModel.CountyCode;
            string avatar = viewModel.Avatar;

            // A null, empty or whitespace phone is accepted; only a non-blank phone has to pass
            // CheckUtils.CheckPhone.
            bool isVaildPhone = String.IsNullOrWhiteSpace(phone) || CheckUtils.CheckPhone(phone);
            if (!isVaildPhone)
            {
                Growl.Error("联系电话格式不正确", 3);
                return;
            }

            // The region is stored as one slash-joined string. A null code becomes empty, so with
            // only province A chosen the value is "A//", which still splits into three parts in
            // RefreshData.
            string region = provinceCode + "/" + cityCode + "/" + countyCode;

            BusyIndicator.Show(null);
            Future.FutureUtils.QueueWorkItem(() =>
                {
                    BizVo<PurchaserCompanyVo> bizVo = GBiz.PurchaserCompanyService.Save(companyName, phone, contact,
                        region,
                        address, description, avatar);
                    // The busy indicator is hidden before the result is inspected, so it closes on
                    // both the failure and the success path.
                    this.Dispatcher.Invoke(() => { BusyIndicator.Hide(null); });
                    if (!bizVo.Flag)
                    {
                        this.Dispatcher.Invoke(() => { UIHelper.HandleRemoteResult(bizVo); });
                        return;
                    }

                    PurchaserCompanyVo purchaserCompanyVo = bizVo.Data;
                    this.Dispatcher.Invoke(() =>
                    {
                        Growl.Success("保存成功");
                        // Copies the avatar value returned by the server back into the view model.
                        viewModel.Avatar = purchaserCompanyVo.Avatar;
                    });
                }, Future.WorkItemPriority.Normal
            );
        }

        /// <summary>
        /// Returns the fetch task rather than its continuation, so waiting on the returned task
        /// does not wait for the lists to be refilled.
        /// </summary>
        public Task<BizVo<List<RegionVo>>> RefreshProvinceRegions()
        {
            SettingCompanyViewModel viewModel = this.DataContext as SettingCompanyViewModel;
            Task<BizVo<List<RegionVo>>> task = Task.Run<BizVo<List<RegionVo>>>(() =>
            {
                return GBiz.CommonService.GetProvinceList();
            });

            // 在ThreadPool中调用GetProvinceList方法，等返回结果后再回到UI线程刷新界面
            task.ContinueWith(
                (result) =>
                {
                    // Nothing changes if the task did not succeed. A result with Flag false goes
                    // to the shared handler and leaves the lists as they were.
                    if (task.Succeeded())
                    {
                        BizVo<List<RegionVo>> bizVo = task.Result;
                        if (!bizVo.Flag)
                        {
                            UIHelper.HandleRemoteResult(bizVo);
                            return;
                        }

                        List<RegionVo> regions = bizVo.Data;
                        // A new province list invalidates every level below it, so the city and
                        // county lists are emptied too. Each RegionVo is copied into a
                        // RegionViewModel for binding.
                        viewModel.ProvinceRegions.Clear();
                        viewModel.CityRegions.Clear();
                        viewModel.CountyRegions.Clear();
                        if (regions != null && regions.Count > 0)
                        {
                            foreach (RegionVo region in regions)
                            {
                                RegionViewModel regionViewModel = new RegionViewModel()
                                {
                                    Id = region.Id,
                                    Code = region.Code,
                                    Name = region.Name,
                                    ShortName = region.ShortName,
                                    SuperCode = region.SuperCode
                                };
                                viewModel.ProvinceRegions.Add(regionViewModel);
                            }
                        }
                    }
                },
                TaskScheduler.FromCurrentSynchronizationContext() // ContinueWith后，返回原来的同步上下文，并执行委托，这个委托中是UI操作，所以一定要调用，否则会异常。
            );

            return task;
        }

        public Task<BizVo<List<RegionVo>>> RefreshCityRegions()
        {
            SettingCompanyViewModel viewModel = this.DataContext as SettingCompanyViewModel;
            string provinceCode = viewModel.ProvinceCode;

            Task<BizVo<List<RegionVo>>> task;
            // With no province chosen, a successful empty list stands in for the service call, so
            // the same continuation runs and clears the city and county lists.
            if (String.IsNullOrWhiteSpace(provinceCode))
            {
                task = Task.Run(() => { return BizVo.Success(new List<RegionVo>()); });
            }
            else
            {
                task = Task.Run<BizVo<List<RegionVo>>>(() => { return GBiz.CommonService.GetCityList(provinceCode); });
            }

            // 在ThreadPool中调用GetCityList方法，等返回结果后再回到UI线程刷新界面
            task.ContinueWith(
                (result) =>
                {
                    if (task.Succeeded())
                    {
                        BizVo<List<RegionVo>> bizVo = task.Result;
                        if (!bizVo.Flag)
                        {
                            UIHelper.HandleRemoteResult(bizVo);
                            return;
                        }

                        List<RegionVo> regions = bizVo.Data;

                        // Only the city and county levels are reset; the province list is left
                        // alone.
                        viewModel.CityRegions.Clear();
                        viewModel.CountyRegions.Clear();
                        if (regions != null && regions.Count > 0)
                        {
                            foreach (RegionVo region in regions)
                            {
                                RegionViewModel regionViewModel = new RegionViewModel()
                                {
                                    Id = region.Id,
                                    Code = region.Code,
                                    Name = region.Name,
                                    ShortName = region.ShortName,
                                    SuperCode = region.SuperCode
                                };
                                viewModel.CityRegions.Add(regionViewModel);
                            }
                        }
                    }
                },
                TaskScheduler.FromCurrentSynchronizationContext() // ContinueWith后，返回原来的同步上下文，并执行委托，这个委托中是UI操作，所以一定要调用，否则会异常。
            );

            return task;
        }

        public Task<BizVo<List<RegionVo>>> RefreshCountyRegions()
        {
            SettingCompanyViewModel viewModel = this.DataContext as SettingCompanyViewModel;
            string cityCode = viewModel.CityCode;

            Task<BizVo<List<RegionVo>>> task;
            // Same pattern one level down: a blank city code skips the service and just empties
            // the county list.
            if (String.IsNullOrWhiteSpace(cityCode))
            {
                task = Task.Run(() => { return BizVo.Success(new List<RegionVo>()); });
            }
            else
            {
                task = Task.Run<BizVo<List<RegionVo>>>(() => { return GBiz.CommonService.GetCountyList(cityCode); });
            }

            // 在ThreadPool中调用GetCountyList方法，等返回结果后再回到UI线程刷新界面
            task.ContinueWith(
                (result) =>
                {
                    if (task.Succeeded())
                    {
                        BizVo<List<RegionVo>> bizVo = task.Result;
                        if (!bizVo.Flag)
                        {
                            UIHelper.HandleRemoteResult(bizVo);
                            return;
                        }

                        List<RegionVo> regions = bizVo.Data;

                        viewModel.CountyRegions.Clear();
                        if (regions != null && regions.Count > 0)
                        {
                            foreach (RegionVo region in regions)
                            {
                                RegionViewModel regionViewModel = new RegionViewModel()
                                {
                                    Id = region.Id,
                                    Code = region.Code,
                                    Name = region.Name,
                                    ShortName = region.ShortName,
                                    SuperCode = region.SuperCode
                                };
                                viewModel.CountyRegions.Add(regionViewModel);
                            }
                        }
                    }
                },
                TaskScheduler.FromCurrentSynchronizationContext() // ContinueWith后，返回原来的同步上下文，并执行委托，这个委托中是UI操作，所以一定要调用，否则会异常。
            );

            return task;
        }

        /// <summary>
        /// Holds the province load task started in the Loaded handler.
        /// </summary>
        private Task<BizVo<List<RegionVo>>> provinceRegionTask;
        private void SettingCompanyPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            // The province fetch and the profile fetch start together; RefreshData does not wait
            // for the provinces before setting the region codes.
            this.provinceRegionTask = RefreshProvinceRegions();
            RefreshData();
        }


        private void CboProvince_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reacts only when an item was added, so a selection that is only removed, as when the
            // list is cleared, does not trigger a reload.
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                RefreshCityRegions();
            }
        }

        private void CboCity_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                RefreshCountyRegions();
            }
        }

        /// <summary>
        /// 刷新界面数据
        /// </summary>
        public void RefreshData()
        {
            // Only the Data of a successful task is used; when it is null the view model keeps its
            // current values.
            SettingCompanyViewModel viewModel = this.DataContext as SettingCompanyViewModel;
            Task.Run<BizVo<PurchaserCompanyVo>>(() => { return GBiz.PurchaserCompanyService.Info(); }).ContinueWith((
                task) =>
            {
                if (task.Succeeded())
                {
                    PurchaserCompanyVo purchaserCompanyVo = task.Result.Data;
                    if (purchaserCompanyVo != null)
                    {
                        viewModel.CompanyName = purchaserCompanyVo.CompanyName;
                        viewModel.Phone = purchaserCompanyVo.Phone;
                        viewModel.Description = purchaserCompanyVo.Description;
                        viewModel.Contact = purchaserCompanyVo.Contact;
                        viewModel.Address = purchaserCompanyVo.Address;
                        viewModel.Avatar = purchaserCompanyVo.Avatar;

                        if (!String.IsNullOrWhiteSpace(purchaserCompanyVo.Region))
                        {
                            // The region must split into exactly three parts to be applied; for
                            // example, "A/B/C" sets province A, city B and county C. Any other
                            // count leaves the codes untouched.
                            String[] region = purchaserCompanyVo.Region.Split('/');
                            if (region.Length == 3)
                            {
                                viewModel.ProvinceCode = region[0];
                                viewModel.CityCode = region[1];
                                viewModel.CountyCode = region[2];
                            }
                        }
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// 点击上传头像
        /// </summary>
        private void BtnChangeAvatar_OnClick(object sender, RoutedEventArgs e)
        {
            // 选择头像图片
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Title = "请选择要上传的图片";
            openFileDialog.Filter = "图像文件(*.jpg;*.gif;*.png)|*.jpg;*.gif;*.png";
            openFileDialog.Multiselect = false;
            // The dialog is owned by the window that contains this page, so it is modal to that
            // window.
            bool? result = openFileDialog.ShowDialog(Window.GetWindow(this));
            if (result == true)
            {
                String imageFileName = openFileDialog.FileName;

                // 保存数据
                SettingCompanyViewModel viewModel = this.DataContext as SettingCompanyViewModel;

                Future.FutureUtils.QueueWorkItem(() =>
                {
                    // Existence is checked on the worker thread; if the file is gone, nothing
                    // happens and no message is shown.
                    if (File.Exists(imageFileName))
                    {
                        BizVo<string> imageBiz = GBiz.ImageService.Upload(imageFileName);
                        if (!imageBiz.Flag)
                        {
                            // On failure the shared handler runs on the UI thread and the avatar
                            // keeps its old value.
                            this.Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(imageBiz); });
                            return;
                        }

                        this.Dispatcher.Invoke(() =>
                        {
                            // Only the view model changes here; the new avatar reaches the company
                            // service through the next save.
                            viewModel.Avatar = imageBiz.Data;
                        });
                    }
                }, Future.WorkItemPriority.Normal
            );
            }
        }
    }
}

/*
 * Loads the signed-in user's profile into the ProfileBaseInfoViewModel held in DataContext and
 * saves edits back through GBiz.ProfileService. Region choice is a three-level cascade. Loading
 * the page starts the province fetch, picking a province fetches cities, and picking a city
 * fetches counties. Each level clears the lists below it before filling its own. Remote calls run
 * off the UI thread, and their results are applied by continuations on the captured
 * synchronization context or through Dispatcher.Invoke. The region is stored as one
 * "province/city/county" string, which is built on save and split back on load.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Home;
using Syrenix.ViewModels.Profile;

namespace Syrenix.Pages.Profile
{
    /// <summary>
    /// ProfileBaseInfoPage.xaml 的交互逻辑
    /// </summary>
    public partial class ProfileBaseInfoPage : System.Windows.Controls.Border
    {
        /// <summary>
        /// Province fetch started by the Loaded handler. RefreshData joins on this field, so the
        /// Loaded handler must have set it before RefreshData runs.
        /// </summary>
        private Task<BizVo<List<RegionVo>>> provinceRegionTask;


        /// <summary>
        /// Items for the gender combo box, with the display label as key and the integer gender
        /// code as value.
        /// </summary>
        private Dictionary<string, int> genderDictionary = new Dictionary<string, int>();

        private ProfileMasterPage profileMasterPage;

        public ProfileBaseInfoPage(ProfileMasterPage profileMasterPage)
        {
            InitializeComponent();
            this.profileMasterPage = profileMasterPage;

            // Each of the two labels maps to one integer code, 1 or 0, and the combo box lists
            // exactly these two entries.
            this.genderDictionary.Add("男", 1);
            this.genderDictionary.Add("女", 0);
            this.CboGender.ItemsSource = this.genderDictionary;
        }

        /// <summary>
        /// Copies the edited fields from the view model into a new PurchaserVo, then calls
        /// SaveBaseInfo on a worker thread while the busy indicator is shown.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            ProfileBaseInfoViewModel profileBaseInfoViewModel = this.DataContext as ProfileBaseInfoViewModel;
            string nickname = profileBaseInfoViewModel.Nickname;
            string phone = profileBaseInfoViewModel.Phone;
            int gender = profileBaseInfoViewModel.Gender;
            string address = profileBaseInfoViewModel.Address;
            string description = profileBaseInfoViewModel.Description;
            string provinceCode = profileBaseInfoViewModel.ProvinceCode;
            string cityCode = profileBaseInfoViewModel.CityCode;
            string countyCode = profileBaseInfoViewModel.CountyCode;

            PurchaserVo purchaserVo = new PurchaserVo();
            purchaserVo.Nickname = nickname;
            purchaserVo.Phone = phone;
            purchaserVo.Gender = gender;
            purchaserVo.Address = address;
            purchaserVo.Description = description;
            // The three codes are joined with slashes, so "P", "C" and "X" give "P/C/X", which
            // RefreshData later splits back. Null codes concatenate as empty text, so three null
            // codes give "//".
            purchaserVo.Region = provinceCode + "/" + cityCode + "/" + countyCode;

            BusyIndicator.Show();
            // Runs on a pool thread, so every UI change below is marshalled through the
            // Dispatcher.
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo saveBaseInfoResult = GBiz.ProfileService.SaveBaseInfo(purchaserVo);
                // The indicator is hidden before the result is examined, so it disappears on both
                // failure and success.
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                });
                if (!saveBaseInfoResult.Flag)
                {
                    this.Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(saveBaseInfoResult));
                }
                else
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        Growl.Success("保存成功");

                        // Clears the session cache and reloads the page, so the form shows the
                        // values just saved rather than the earlier copy.
                        LocalSession.ClearCache();
                        this.RefreshData();
                    });
                }
            });

        }

        /// <summary>
        /// Fetches the province list on a pool thread and returns that task to the caller. The
        /// continuation runs on the synchronization context that is current at call time, which is
        /// the UI thread when called from the Loaded handler, and rebuilds ProvinceRegions there.
        /// </summary>
        public Task<BizVo<List<RegionVo>>> RefreshProvinceRegions()
        {
            ProfileBaseInfoViewModel profileBaseInfoViewModel = this.DataContext as ProfileBaseInfoViewModel;

            Task<BizVo<List<RegionVo>>> provinceRegionTask = Task<BizVo<List<RegionVo>>>.Run(() =>
            {
                return GBiz.CommonService.GetProvinceList();
            });

            provinceRegionTask.ContinueWith((task) =>
            {
                // When Succeeded rejects the task, the lists are left untouched and nothing is
                // shown.
                if (task.Succeeded())
                {
                    BizVo<List<RegionVo>> biz = task.Result;
                    if (!biz.Flag)
                    {
                        UIHelper.HandleRemoteResult(biz);
                    }
                    else
                    {
                        List<RegionVo> list = biz.Data;
                        // City and county lists are emptied too, because their entries belong to a
                        // province that may no longer be selected.
                        profileBaseInfoViewModel.ProvinceRegions.Clear();
                        profileBaseInfoViewModel.CityRegions.Clear();
                        profileBaseInfoViewModel.CountyRegions.Clear();
                        // A null or empty result leaves all three collections empty.
                        if (list != null && list.Count > 0)
                        {
                            foreach (var region in list)
                            {
                                RegionViewModel regionViewModel = new RegionViewModel();
                                regionViewModel.Id = region.Id;
                                regionViewModel.Code = region.Code;
                                regionViewModel.Name = region.Name;
                                regionViewModel.ShortName = region.ShortName;
                                regionViewModel.SuperCode = region.SuperCode;

                                profileBaseInfoViewModel.ProvinceRegions.Add(regionViewModel);
                            }
                        }
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());

            return provinceRegionTask;
        }

        /// <summary>
        /// Loads the cities for the view model's current ProvinceCode and rebuilds CityRegions. It
        /// also empties CountyRegions, because those counties belonged to the previous city.
        /// </summary>
        public Task<BizVo<List<RegionVo>>> RefreshCityRegions()
        {
            ProfileBaseInfoViewModel profileBaseInfoViewModel = this.DataContext as ProfileBaseInfoViewModel;
            string provinceCode = profileBaseInfoViewModel.ProvinceCode;

            Task<BizVo<List<RegionVo>>> cityRegionTask = null;
            // With a blank province code, no remote call is made. The same continuation runs on a
            // ready-made successful empty result, so the city and county lists are simply cleared.
            if (String.IsNullOrWhiteSpace(provinceCode))
            {
                cityRegionTask = Task<BizVo<List<RegionVo>>>.Run(() =>
                {
                    return BizVo.Success<List<RegionVo>>(new List<RegionVo>());
                });
            }
            else
            {
                cityRegionTask = Task<BizVo<List<RegionVo>>>.Run(() =>
                {
                    return GBiz.CommonService.GetCityList(provinceCode);
                });
            }

            // The continuation is scheduled on the caller's context, so the bound collections
            // change on the UI thread.
            cityRegionTask.ContinueWith((task) =>
            {
                if (task.Succeeded())
                {
                    BizVo<List<RegionVo>> biz = task.Result;


                    if (!biz.Flag)
                    {
                        UIHelper.HandleRemoteResult(biz);
                    }
                    else
                    {
                        List<RegionVo> list = biz.Data;
                        profileBaseInfoViewModel.CityRegions.Clear();
                        profileBaseInfoViewModel.CountyRegions.Clear();
                        if (list != null && list.Count > 0)
                        {
                            foreach (var region in list)
                            {
                                RegionViewModel regionViewModel = new RegionViewModel();
                                regionViewModel.Id = region.Id;
                                regionViewModel.Code = region.Code;
                                regionViewModel.Name = region.Name;
                                regionViewModel.ShortName = region.ShortName;
                                regionViewModel.SuperCode = region.SuperCode;

                                profileBaseInfoViewModel.CityRegions.Add(regionViewModel);
                            }
                        }
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());

            return cityRegionTask;
        }

        /// <summary>
        /// Same flow as RefreshCityRegions one level lower: it keys on CityCode and rebuilds only
        /// CountyRegions.
        /// </summary>
        public Task<BizVo<List<RegionVo>>> RefreshCountyRegions()
        {
            ProfileBaseInfoViewModel profileBaseInfoViewModel = this.DataContext as ProfileBaseInfoViewModel;
            string cityCode = profileBaseInfoViewModel.CityCode;

            Task<BizVo<List<RegionVo>>> countyRegionTask = null;
            // A blank city code clears the county list without calling the service.
            if (String.IsNullOrWhiteSpace(cityCode))
            {
                countyRegionTask = Task<BizVo<List<RegionVo>>>.Run(() =>
                {
                    return BizVo.Success<List<RegionVo>>(new List<RegionVo>());
                });
            }
            else
            {
                countyRegionTask = Task<BizVo<List<RegionVo>>>.Run(() =>
                {
                    return GBiz.CommonService.GetCountyList(cityCode);
                });
            }

            countyRegionTask.ContinueWith((task) =>
            {
                if (task.Succeeded())
                {
                    BizVo<List<RegionVo>> biz = task.Result;

                    if (!biz.Flag)
                    {
                        UIHelper.HandleRemoteResult(biz);
                    }
                    else
                    {
                        List<RegionVo> list = biz.Data;
                        profileBaseInfoViewModel.CountyRegions.Clear();
                        if (list != null && list.Count > 0)
                        {
                            foreach (var region in list)
                            {
                                RegionViewModel regionViewModel = new RegionViewModel();
                                regionViewModel.Id = region.Id;
                                regionViewModel.Code = region.Code;
                                regionViewModel.Name = region.Name;
                                regionViewModel.ShortName = region.ShortName;
                                regionViewModel.SuperCode = region.SuperCode;

                                profileBaseInfoViewModel.CountyRegions.Add(regionViewModel);
                            }
                        }
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());

            return countyRegionTask;
        }

        /// <summary>
        /// The province task must be stored before RefreshData runs, because RefreshData waits on
        /// it.
        /// </summary>
        private void ProfileBaseInfoPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            provinceRegionTask = this.RefreshProvinceRegions();

            this.RefreshData();
        }

        /// <summary>
        /// Only a selection that adds an item loads cities. A change that only removes items, such
        /// as when the bound list is cleared, adds nothing and is ignored.
        /// </summary>
        private void CboProvince_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                this.RefreshCityRegions();
            }
        }

        /// <summary>
        /// Same rule as the province handler: only an added selection reloads the counties.
        /// </summary>
        private void CboCity_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                this.RefreshCountyRegions();
            }
        }

        /// <summary>
        /// Reloads the profile fields. It fetches BaseInfo on a pool thread and waits for both that
        /// task and the stored province task before applying anything to the view model on the
        /// captured context.
        /// </summary>
        public void RefreshData()
        {
            ProfileBaseInfoViewModel profileBaseInfoViewModel = this.DataContext as ProfileBaseInfoViewModel;

            Task<BizVo<PurchaserUserInfoVO>> comTask = Task<BizVo<PurchaserUserInfoVO>>.Run(() =>
            {
                return GBiz.ProfileService.BaseInfo();
            });

            Task.WhenAll(new Task[] { provinceRegionTask, comTask })
                .ContinueWith((task) =>
                {
                    // If either joined task failed, the combined task fails as well, and nothing
                    // is applied.
                    if (task.Succeeded())
                    {
                        BizVo<PurchaserUserInfoVO> biz = comTask.Result;

                        if (!biz.Flag)
                        {
                            UIHelper.HandleRemoteResult(biz);
                        }
                        else
                        {
                            PurchaserUserInfoVO baseInfo = biz.Data;
                            if (baseInfo != null)
                            {
                                profileBaseInfoViewModel.Nickname = baseInfo.Nickname;
                                profileBaseInfoViewModel.Phone = baseInfo.Phone;
                                profileBaseInfoViewModel.Description = baseInfo.Description;
                                // A missing gender becomes 0.
                                profileBaseInfoViewModel.Gender = baseInfo.Gender.GetValueOrDefault();
                                profileBaseInfoViewModel.Address = baseInfo.Address;

                                // Region codes are applied only when the stored string splits into
                                // exactly three parts. For example, "P/C/X" sets all three codes,
                                // while "P/C" or an empty region leaves the previous codes in
                                // place.
                                if (!String.IsNullOrWhiteSpace(baseInfo.Region))
                                {
                                    String[] parts = baseInfo.Region.Split(new char[] { '/' });
                                    if (parts.Length == 3)
                                    {
                                        profileBaseInfoViewModel.ProvinceCode = parts[0];
                                        profileBaseInfoViewModel.CityCode = parts[1];
                                        profileBaseInfoViewModel.CountyCode = parts[2];
                                    }
                                }
                            }

                            //更新主界面的头像
                            UI.MainForm.RefreshAvatar();
                        }
                    }

                }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}

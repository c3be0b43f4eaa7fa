/*
 * Hosts the profile section. A menu list box swaps the content of ProfileContent between
 * sub-pages, and each sub-page is created on its first visit and then cached by its type name. The
 * navigation callbacks pick the menu index to select. They use a "defaultPageId" parameter when
 * one is given, and otherwise firstPageIndex, which ChangePage and SetPageId derive from page ids.
 * RefreshData fills the view model from the local session and from two service calls, each run on
 * a worker thread and marshalled back through the Dispatcher. The avatar button uploads a chosen
 * image and then submits its URL as the new avatar.
 */
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Pages.Main;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Profile;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Action = Syrenix.SDK.Future.Action;

namespace Syrenix.Pages.Profile
{
    /// <summary>
    /// ProfileMasterPage.xaml 的交互逻辑
    /// </summary>
    public partial class ProfileMasterPage : IPage
    {
        /// <summary>
        /// Keyed by the sub-page type's full name. Each entry keeps its page instance, so the
        /// page's state survives menu switches for as long as this master page lives.
        /// </summary>
        private readonly Dictionary<string, object> cachePageContent = new Dictionary<string, object>();

        /// <summary>
        /// The menu index selected when navigation carries no parameters; it starts at 0 and only
        /// SetPageId changes it.
        /// </summary>
        private int firstPageIndex = 0;

        public ProfileMasterPage()
        {
            InitializeComponent();
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        /// <summary>
        /// "defaultPageId" is used directly as a list index, not mapped like a page id, so "2"
        /// selects the third item. Convert.ToInt32 throws on non-numeric text.
        /// </summary>
        public void OnSelfNavigated(NavigationEventArgs e)
        {
            if (e.Parameters != null)
            {
                if (e.Parameters.ContainsKey("defaultPageId"))
                {
                    string defaultPageId = e.Parameters["defaultPageId"];
                    MenuListBox.SelectedIndex = Convert.ToInt32(defaultPageId);
                }
            }
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {

            // When parameters exist but lack the key, the selection stays as it was; only null
            // parameters fall back to firstPageIndex. Data is refreshed in every case.
            if (e.Parameters != null)
            {
                if (e.Parameters.ContainsKey("defaultPageId"))
                {
                    string defaultPageId = e.Parameters["defaultPageId"];
                    MenuListBox.SelectedIndex = Convert.ToInt32(defaultPageId);
                }
            }
            else
            {
                MenuListBox.SelectedIndex = firstPageIndex;
            }
            RefreshData();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }


        private void MenuListBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // AddedItems is empty when the selection is cleared, and then the content stays
            // unchanged.
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                var selectedItem = e.AddedItems[0] as ListBoxItem;
                if (selectedItem != null)
                {
                    // The Tag holds a page id rather than an index. Ids without a branch here
                    // leave the current content in place.
                    int pageId = Convert.ToInt32(selectedItem.Tag);
                    if (pageId == 11)
                    {
                        RedirectBaseInfo();
                    }
                    else if (pageId == 12)
                    {
                        RedirectSafe();
                    }
                    else if (pageId == 14)
                    {
                        RedirectSysInformation();
                    }
                    else if (pageId == 15)
                    {
                        // When the permission check fails, the handler returns without swapping
                        // content, so the previous sub-page stays shown while the menu highlights
                        // the new item.
                        if (!UI.CheckPerms("log:login"))
                        {
                            return;
                        }
                        RedirectProfileLoginLog();
                    }
                    else if (pageId == 16)
                    {
                        if (!UI.CheckPerms("log:operation"))
                        {
                            return;
                        }
                        RedirectOperationLog();
                    }
                    else if (pageId == 17)
                    {
                        ProfileContactMe();
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same cache pattern as the other redirects: the first call constructs the page
        /// and stores it, and later calls reuse the stored instance.
        /// </summary>
        private void ProfileContactMe()
        {
            if (this.cachePageContent.ContainsKey(typeof(ProfileContactMePage).FullName))
            {
                ProfileContent.Content = this.cachePageContent[typeof(ProfileContactMePage).FullName];
            }
            else
            {
                ProfileContent.Content = new ProfileContactMePage();
                this.cachePageContent.Add(typeof(ProfileContactMePage).FullName, ProfileContent.Content);
            }
        }

        private void RedirectProfileLoginLog()
        {
            if (this.cachePageContent.ContainsKey(typeof(ProfileLoginLogPage).FullName))
            {
                ProfileContent.Content = this.cachePageContent[typeof(ProfileLoginLogPage).FullName];
            }
            else
            {
                ProfileContent.Content = new ProfileLoginLogPage();
                this.cachePageContent.Add(typeof(ProfileLoginLogPage).FullName, ProfileContent.Content);
            }
        }

        private void RedirectSafe()
        {
            if (this.cachePageContent.ContainsKey(typeof(ProfileSafePage).FullName))
            {
                ProfileContent.Content = this.cachePageContent[typeof(ProfileSafePage).FullName];
            }
            else
            {
                ProfileContent.Content = new ProfileSafePage();
                this.cachePageContent.Add(typeof(ProfileSafePage).FullName, ProfileContent.Content);
            }
        }

        public void RedirectBaseInfo()
        {
            if (this.cachePageContent.ContainsKey(typeof(ProfileBaseInfoPage).FullName))
            {
                ProfileContent.Content = this.cachePageContent[typeof(ProfileBaseInfoPage).FullName];
            }
            else
            {
                // Only this sub-page is constructed with a reference back to the master page.
                ProfileContent.Content = new ProfileBaseInfoPage(this);
                this.cachePageContent.Add(typeof(ProfileBaseInfoPage).FullName, ProfileContent.Content);
            }
        }

        public void RedirectOperationLog()
        {
            if (this.cachePageContent.ContainsKey(typeof(ProfileOperationLogPage).FullName))
            {
                ProfileContent.Content = this.cachePageContent[typeof(ProfileOperationLogPage).FullName];
            }
            else
            {
                ProfileContent.Content = new ProfileOperationLogPage();
                this.cachePageContent.Add(typeof(ProfileOperationLogPage).FullName, ProfileContent.Content);
            }
        }

        public void RedirectSysInformation()
        {
            if (this.cachePageContent.ContainsKey(typeof(ProfileSysInformationPage).FullName))
            {
                ProfileContent.Content = this.cachePageContent[typeof(ProfileSysInformationPage).FullName];
            }
            else
            {
                ProfileContent.Content = new ProfileSysInformationPage();
                this.cachePageContent.Add(typeof(ProfileSysInformationPage).FullName, ProfileContent.Content);
            }
        }

        /// <summary>
        /// If firstPageIndex already equals the current selection, WPF raises no SelectionChanged
        /// event, so the content is not reloaded.
        /// </summary>
        public void ChangePage(int pageId)
        {
            SetPageId(pageId);
            MenuListBox.SelectedIndex = firstPageIndex;
        }

        /// <summary>
        /// Ids 11 to 17 map to indexes 0 to 6, which is the id minus 11; for example, 15 gives 4.
        /// Any other id leaves firstPageIndex unchanged.
        /// </summary>
        public void SetPageId(int pageId)
        {
            if (pageId == 11)
            {
                this.firstPageIndex = 0;
            }
            else if (pageId == 12)
            {
                this.firstPageIndex = 1;
            }
            else if (pageId == 13)
            {
                this.firstPageIndex = 2;
            }
            else if (pageId == 14)
            {
                this.firstPageIndex = 3;
            }
            else if (pageId == 15)
            {
                this.firstPageIndex = 4;
            }
            else if (pageId == 16)
            {
                this.firstPageIndex = 5;
            }
            else if (pageId == 17)
            {
                this.firstPageIndex = 6;
            }
        }

        /// <summary>
        /// The two work items run independently, so their results may reach the view model in
        /// either order.
        /// </summary>
        public void RefreshData()
        {
            var viewModel = DataContext as ProfileMasterViewModel;
            FutureUtils.QueueWorkItem(() =>
            {
                // Authority is read on the worker thread, and a null value skips the username,
                // member type and menu updates.
                AuthorityLite authority = LocalSession.Authority;
                BizVo<PurchaserUserInfoVO> baseInfoBizVo = GBiz.ProfileService.BaseInfo();
                Dispatcher.Invoke(() =>
                {
                    if (authority != null)
                    {
                        viewModel.Username = authority.Username;
                        viewModel.MemberType = authority.MemberType;
                        viewModel.AddTime = authority.AddTime;
                        // A LoginType of 2 hides the safety setup menu item, and any other value
                        // shows it.
                        if (authority.LoginType == 2)
                        {
                            LviSafeSetup.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            LviSafeSetup.Visibility = Visibility.Visible;
                        }
                    }
                });
                // A failed base-info call leaves the avatar and phone as they were and shows no
                // error.
                if (baseInfoBizVo.Flag)
                {
                    PurchaserUserInfoVO purchaserUserInfoVo = baseInfoBizVo.Data;
                    Dispatcher.Invoke(() =>
                    {
                        viewModel.Avatar = purchaserUserInfoVo.Avatar;
                        viewModel.Phone = purchaserUserInfoVo.Phone;
                    });
                }
            });
            FutureUtils.QueueWorkItem(() =>
            {
                // A failed safe-rank call is ignored, and the previous SafeRank is kept.
                BizVo<int> bizVo = GBiz.ProfileService.SafeRank();
                if (bizVo.Flag)
                {
                    Dispatcher.Invoke(() =>
                    {
                        viewModel.SafeRank = bizVo.Data;
                    });
                }
            });
        }

        private void BtnChangeAvatar_OnClick(object sender, RoutedEventArgs e)
        {
            var fileDialog = new OpenFileDialog {Title = "请选择要上传的图片", Filter = "图像文件(*.jpg;*.gif;*.png)|*.jpg;*.gif;*.png", Multiselect = false};
            var dialogRes = fileDialog.ShowDialog(Window.GetWindow(this));
            if (dialogRes == true)
            {
                string imageFileName = fileDialog.FileName;
                // The existence check runs before the busy indicator is shown, so a vanished file
                // does nothing.
                if (System.IO.File.Exists(imageFileName))
                {
                    BusyIndicator.Show();
                    FutureUtils.QueueWorkItem(() =>
                    {
                        // This is a two-step call: the upload returns a URL, and ChangeAvatar then
                        // submits it. The busy indicator is hidden on every exit path.
                        BizVo<string> imageBizVo = GBiz.ImageService.Upload(imageFileName);
                        if (!imageBizVo.Flag)
                        {
                            Dispatcher.Invoke(() =>
                            {
                                BusyIndicator.Hide();
                                UIHelper.HandleRemoteResult(imageBizVo);
                            });
                            return;
                        }
                        string url = imageBizVo.Data;
                        // A successful upload that returns a blank URL stops here without any
                        // message.
                        if (string.IsNullOrWhiteSpace(url))
                        {
                            Dispatcher.Invoke(() =>
                            {
                                BusyIndicator.Hide();
                            });
                            return;
                        }
                        BizVo<string> avatarBizVo = GBiz.ProfileService.ChangeAvatar(url);
                        Dispatcher.Invoke(() =>
                        {
                            BusyIndicator.Hide();
                        });
                        if (!avatarBizVo.Flag)
                        {
                            Dispatcher.Invoke(() =>
                            {
                                UIHelper.HandleRemoteResult(avatarBizVo);
                            });
                            return;
                        }
                        Dispatcher.Invoke(() =>
                        {
                            Growl.Success("上传成功", 3);
                            var viewModel = DataContext as ProfileMasterViewModel;
                            // The avatar comes from the ChangeAvatar response rather than the
                            // upload URL, and the header is then refreshed to match.
                            viewModel.Avatar = avatarBizVo.Data;
                            ProfileHeaderParts.RefreshUserInfo();
                        });
                    });
                }
            }
        }
    }
}

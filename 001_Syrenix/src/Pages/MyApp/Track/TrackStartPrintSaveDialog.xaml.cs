/*
 * Confirms and saves the edited print template. It checks the template name, that at least one
 * route exists, the listing date and every route time, then copies the view model into a
 * TrackTemplateVo with its route list. The request goes to the template service's Add when Id is
 * 0, otherwise to Edit, on a work item away from the UI thread. Results come back through the
 * Dispatcher. On success the dialog closes and the owning route page moves to the template page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Track;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.MyApp.Track
{
    public partial class TrackStartPrintSaveDialog : Border
    {
        /// <summary>
        /// The owning page, used after a successful save to navigate on through
        /// DirectPrintTemplatePage.
        /// </summary>
        private TrackStartPrintRoutePage trackStartPrintRoutePage;

        public TrackStartPrintSaveDialog(TrackStartPrintRoutePage trackStartPrintRoutePage)
        {
            InitializeComponent();
            this.trackStartPrintRoutePage = trackStartPrintRoutePage;
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            TrackDialogHost.Hide();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            TrackDialogHost.Hide();
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            TrackTemplateViewModel viewModel = this.DataContext as TrackTemplateViewModel;
            // Each check reports one error to TrackGrowlPanel and returns. No request is sent
            // until all checks pass.
            if (string.IsNullOrWhiteSpace(viewModel.Name))
            {
                Growl.Error("TrackGrowlPanel", "打印模板名称不能为空");
                return;
            }

            // The list is read from the template that the route page filled just before showing
            // this dialog.
            List<TrackRouteViewModel> trackRouteViewModels = viewModel.TrackRoutes.ToList();
            if (trackRouteViewModels == null || trackRouteViewModels.Count == 0)
            {
                Growl.Error("TrackGrowlPanel", "追溯信息至少要有一条");
                return;
            }

            var trackTemplateVo = new TrackTemplateVo();
            trackTemplateVo.Id = viewModel.Id;
            trackTemplateVo.Name = viewModel.Name;

            trackTemplateVo.ProductName = viewModel.ProductName;
            trackTemplateVo.ProductProvinceCode = viewModel.ProductProvinceCode;
            trackTemplateVo.ProductProvinceName = viewModel.ProductProvinceName;
            trackTemplateVo.ProductCityCode = viewModel.ProductCityCode;
            trackTemplateVo.ProductCityName = viewModel.ProductCityName;
            trackTemplateVo.ProductDistrictCode = viewModel.ProductDistrictCode;
            trackTemplateVo.ProductDistrictName = viewModel.ProductDistrictName;
            // Calling .Value requires ListingDate to be set. When it is null the save stops with
            // a message on the UI thread, before the busy indicator appears.
            if (!viewModel.ListingDate.HasValue)
            {
                Growl.Error("TrackGrowlPanel", "上市日期不能为空");
                return;
            }
            trackTemplateVo.ListingDate = viewModel.ListingDate.Value.ToString("yyyy-MM-dd");
            trackTemplateVo.QualityExpiration = viewModel.QualityExpiration;

            trackTemplateVo.EnterpriseName = viewModel.EnterpriseName;
            trackTemplateVo.EnterpriseAddress = viewModel.EnterpriseAddress;
            trackTemplateVo.EnterpriseDescription = viewModel.EnterpriseDescription;
            trackTemplateVo.EnterpriseProvinceCode = viewModel.EnterpriseProvinceCode;
            trackTemplateVo.EnterpriseProvinceName = viewModel.EnterpriseProvinceName;
            trackTemplateVo.EnterpriseCityCode = viewModel.EnterpriseCityCode;
            trackTemplateVo.EnterpriseCityName = viewModel.EnterpriseCityName;
            trackTemplateVo.EnterpriseDistrictCode = viewModel.EnterpriseDistrictCode;
            trackTemplateVo.EnterpriseDistrictName = viewModel.EnterpriseDistrictName;

            var trackRouteVos = new List<TrackRouteVo>();
            // Routes are sent in list order with their Sequence values, as arranged on the route
            // page.
            foreach (var trackRouteViewModel in viewModel.TrackRoutes)
            {
                var trackRouteVo = new TrackRouteVo();
                trackRouteVo.Id = trackRouteViewModel.Id;
                trackRouteVo.DocName = trackRouteViewModel.DocName;
                // Each route must have TrackTime set; a missing one also stops the save with a
                // message. The time is sent with a 24-hour clock.
                if (!trackRouteViewModel.TrackTime.HasValue)
                {
                    Growl.Error("TrackGrowlPanel", "追溯时间不能为空");
                    return;
                }
                trackRouteVo.TrackTime = trackRouteViewModel.TrackTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                trackRouteVo.Sequence = trackRouteViewModel.Sequence;
                trackRouteVos.Add(trackRouteVo);
            }

            trackTemplateVo.TrackRouteList = trackRouteVos;

            //没有ID,新增
            if (viewModel.Id == 0)
            {
                TrackBusyIndicator.Show();
                // The service call runs off the UI thread. Each UI update is sent back through
                // Dispatcher.Invoke because WPF controls may only be touched on their own thread.
                FutureUtils.QueueWorkItem(() =>
                {
                    BizVo bizVo = GBiz.TrackTemplateService.Add(trackTemplateVo);
                    // The busy indicator is hidden before the result is checked, so it is cleared
                    // whether the call succeeded or failed.
                    this.Dispatcher.Invoke(new System.Action(() =>
                        {
                            TrackBusyIndicator.Hide();
                        })
                    );
                    if (!bizVo.Flag)
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            // Failed results go to the shared remote-result handler; the dialog
                            // stays open so the user can retry.
                            return UIHelper.HandleTrackRemoteResult(bizVo);
                        });
                    }
                    else
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            TrackDialogHost.Hide();
                            Growl.Success("新增成功");
                            // Closing the dialog before navigating means the host is cleared
                            // before the route page is left.
                            trackStartPrintRoutePage.DirectPrintTemplatePage();
                        });
                    }
                });

            }
            else
            {
                TrackBusyIndicator.Show();
                // Same flow as the add branch, but with Edit, since a nonzero Id names an existing
                // template.
                FutureUtils.QueueWorkItem(() =>
                {
                    BizVo bizVo = GBiz.TrackTemplateService.Edit(trackTemplateVo);
                    this.Dispatcher.Invoke(new System.Action(() =>
                        {
                            TrackBusyIndicator.Hide();
                        })
                    );
                    if (!bizVo.Flag)
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            return UIHelper.HandleTrackRemoteResult(bizVo);
                        });
                    }
                    else
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            TrackDialogHost.Hide();
                            Growl.Success("修改成功");
                            trackStartPrintRoutePage.DirectPrintTemplatePage();

                        });
                    }
                });
            }
        }
    }
}

/*
 * Collects the product and enterprise details of a trace template and passes them as JSON to the
 * route page. On navigation it restores a template given under PrintContentInfo and loads the
 * provinces; each province and city combo box writes its name into the template and loads the next
 * level through LoadRegions, while the district boxes only record the name. Next checks the
 * required fields and navigates with the serialized template.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Track;

namespace Syrenix.Pages.MyApp.Track
{
    /// <summary>
    /// 开始打码：填写产品与企业，下一步到追溯信息页（TrackStartPrintRoutePage）
    /// </summary>
    public partial class TrackStartPrintPage : Border, IPage
    {
        public TrackStartPrintPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These IPage hooks are empty; only OnNavigatedTo does work for this page.
        /// </summary>
        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnSelfNavigated(NavigationEventArgs e)
        {
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        /// <summary>
        /// Takes the template handed back by the route page or chosen on the template page
        /// (parameter PrintContentInfo, JSON), then loads the provinces.
        /// </summary>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            var viewModel = DataContext as TrackStartPrintViewModel;
            // Without the parameter the view model keeps the template it already holds.
            if (e.Parameters != null && e.Parameters.ContainsKey("PrintContentInfo"))
                viewModel.TrackTemplate = JsonConvert.DeserializeObject<TrackTemplateViewModel>(e.Parameters["PrintContentInfo"]);
            // Provinces have no parent code; any non-null code loads them.
            LoadRegions("", code => GBiz.CommonService.GetProvinceList(), list => viewModel.Provinces = list);
        }

        /// <summary>
        /// Shows the regions under code once loaded; a null code (nothing chosen above) empties the list.
        /// </summary>
        private void LoadRegions(string code, Func<string, BizVo<List<RegionVo>>> load, Action<List<RegionVo>> show)
        {
            if (code == null)
            {
                show(null);
                return;
            }
            // load runs in the background and show on the UI thread; on failure the remote result
            // is reported and the shown list is left as it was.
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = load(code);
                Dispatcher.Invoke(() =>
                {
                    if (bizVo.Flag)
                        show(bizVo.Data);
                    else
                        UIHelper.HandleTrackRemoteResult(bizVo);
                });
            }, WorkItemPriority.Normal);
        }

        private void CboProductProvince_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = DataContext as TrackStartPrintViewModel;
            var region = CboProductProvince.SelectedItem as RegionVo;
            // A cleared selection gives null, which clears the province name and, through
            // LoadRegions, empties the city list.
            viewModel.TrackTemplate.ProductProvinceName = region?.Name;
            LoadRegions(region?.Code, GBiz.CommonService.GetCityList, list => viewModel.ProductCities = list);
        }

        private void CboProductCity_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = DataContext as TrackStartPrintViewModel;
            var region = CboProductCity.SelectedItem as RegionVo;
            viewModel.TrackTemplate.ProductCityName = region?.Name;
            LoadRegions(region?.Code, GBiz.CommonService.GetCountyList, list => viewModel.ProductDistricts = list);
        }

        private void CboProductDistrict_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (DataContext as TrackStartPrintViewModel).TrackTemplate.ProductDistrictName = (CboProductDistrict.SelectedItem as RegionVo)?.Name;
        }

        /// <summary>
        /// The enterprise address uses the same province, city and district chain with its own
        /// lists, so the two addresses never share a region list.
        /// </summary>
        private void CboEnterpriseProvince_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = DataContext as TrackStartPrintViewModel;
            var region = CboEnterpriseProvince.SelectedItem as RegionVo;
            viewModel.TrackTemplate.EnterpriseProvinceName = region?.Name;
            LoadRegions(region?.Code, GBiz.CommonService.GetCityList, list => viewModel.EnterpriseCities = list);
        }

        private void CboEnterpriseCity_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = DataContext as TrackStartPrintViewModel;
            var region = CboEnterpriseCity.SelectedItem as RegionVo;
            viewModel.TrackTemplate.EnterpriseCityName = region?.Name;
            LoadRegions(region?.Code, GBiz.CommonService.GetCountyList, list => viewModel.EnterpriseDistricts = list);
        }

        private void CboEnterpriseDistrict_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (DataContext as TrackStartPrintViewModel).TrackTemplate.EnterpriseDistrictName = (CboEnterpriseDistrict.SelectedItem as RegionVo)?.Name;
        }

        /// <summary>
        /// Product and enterprise are required, as the routes and labels show them, and so is the
        /// listing date, which saving a template sends.
        /// </summary>
        private void BtnNext_Click(object sender, RoutedEventArgs e)
        {
            var trackTemplate = (DataContext as TrackStartPrintViewModel).TrackTemplate;
            // Checks run in order and stop at the first failure, so one error shows at a time.
            if (string.IsNullOrWhiteSpace(trackTemplate.ProductName))
            {
                Growl.Error(UIPage.GROWL_PANEL_TRACK, "产品名称不能为空");
                return;
            }
            if (trackTemplate.ListingDate == null)
            {
                Growl.Error(UIPage.GROWL_PANEL_TRACK, "请选择上市日期");
                return;
            }
            if (string.IsNullOrWhiteSpace(trackTemplate.EnterpriseName))
            {
                Growl.Error(UIPage.GROWL_PANEL_TRACK, "企业名称不能为空");
                return;
            }
            // The whole template, including the region names set by the combo boxes, travels as
            // JSON under the same key OnNavigatedTo reads.
            var parameter = new Dictionary<string, string> { { "PrintContentInfo", JsonConvert.SerializeObject(trackTemplate) } };
            UIPage.GoToPage(UIPage.FRAME_TRACK_MAIN, this, UIPage.PAGE_URL_MY_APP_TRACK_START_PRINT_ROUTE, parameter);
        }
    }
}

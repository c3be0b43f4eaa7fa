/*
 * Lists print templates from TrackTemplateService in pages, appending each page to TrackTemplates
 * after converting each template with ToViewModel. RefreshData empties the list and loads page 1.
 * Scrolling to the bottom loads the next page while canRefreshPage allows it. A row's info button
 * shows it in a popup. Its use button passes the row, serialized to JSON, to the start-print page
 * in the track frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using Syrenix.Biz.Model.Remote.RBO.MyApp;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Track;

namespace Syrenix.Pages.MyApp.Track
{
    /// <summary>
    /// 打码模版：模板列表，查看详情，或用模板开始打码
    /// </summary>
    public partial class TrackPrintTemplatePage
    {
        /// <summary>
        /// False while a page loads or after the last page, so scrolling requests no more.
        /// </summary>
        private bool canRefreshPage = true;

        public TrackPrintTemplatePage()
        {
            InitializeComponent();
        }

        private void TrackPrintTemplatePage_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scroll = e.OriginalSource as ScrollViewer;
            // A change in either direction counts here, and the offset must equal ScrollableHeight
            // exactly; the ScrollViewer is taken from OriginalSource.
            if (e.VerticalChange != 0 && e.VerticalOffset == scroll.ScrollableHeight && canRefreshPage)
                LoadPage((DataContext as TrackPrintTemplateViewModel).PageIndex + 1);
        }

        /// <summary>
        /// The template shows in the info popup, which closes on a click beside it.
        /// </summary>
        private void BtnInfo_Click(object sender, RoutedEventArgs e)
        {
            PopTemplateInfo.DataContext = (sender as Button).DataContext;
            PopTemplateInfo.IsOpen = true;
        }

        /// <summary>
        /// Starts printing with the template; its Id makes the route page take its routes and a
        /// save edit it.
        /// </summary>
        private void BtnUse_Click(object sender, RoutedEventArgs e)
        {
            // The row's view model travels as a JSON string under the PrintContentInfo key.
            var parameter = new Dictionary<string, string> { { "PrintContentInfo", JsonConvert.SerializeObject((sender as Button).DataContext) } };
            UIPage.GoToPage(UIPage.FRAME_TRACK_MAIN, this, UIPage.PAGE_URL_MY_APP_TRACK_START_PRINT, parameter);
        }

        public void RefreshData()
        {
            (DataContext as TrackPrintTemplateViewModel).TrackTemplates.Clear();
            LoadPage(1);
        }

        private void LoadPage(int pageIndex)
        {
            var viewModel = DataContext as TrackPrintTemplateViewModel;
            // Set before the request, so the next scroll asks for the page after this one.
            viewModel.PageIndex = pageIndex;
            var pageSize = viewModel.PageSize;
            var keyword = viewModel.Keyword;
            // Held false during the request so further scroll events start no other load.
            canRefreshPage = false;
            TrackBusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.TrackTemplateService.GetAllByPage(keyword, pageIndex, pageSize);
                Dispatcher.Invoke(() =>
                {
                    TrackBusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleTrackRemoteResult(bizVo);
                        return;
                    }
                    foreach (var trackTemplate in bizVo.Data)
                        viewModel.TrackTemplates.Add(ToViewModel(trackTemplate));
                    // With page size 10, a page of 10 lets the next scroll load more; a page of 7
                    // stops paging until a refresh.
                    canRefreshPage = bizVo.Data.Count == pageSize;
                });
            }, WorkItemPriority.Normal);
        }

        /// <summary>
        /// The template and its view model name their fields alike; the routes come in Sequence
        /// order, their placeholders translated as on the route page.
        /// </summary>
        private static TrackTemplateViewModel ToViewModel(TrackTemplateRBO trackTemplate)
        {
            // The JSON round trip copies each same-named property; the routes are then added below
            // from TrackRouteList.
            var viewModel = JsonConvert.DeserializeObject<TrackTemplateViewModel>(JsonConvert.SerializeObject(trackTemplate));
            // One dictionary is shared by every route of this template: #省市县镇 becomes the
            // province, city and district names joined with no separator, and #公司名称 becomes the
            // enterprise name.
            var translationDocTexts = new Dictionary<string, string>
            {
                { "#省市县镇", trackTemplate.EnterpriseProvinceName + trackTemplate.EnterpriseCityName + trackTemplate.EnterpriseDistrictName },
                { "#公司名称", trackTemplate.EnterpriseName }
            };
            // A null route list gives no routes; a null Sequence sorts first and is stored as 0,
            // e.g. sequences 3, null, 1 come out as null, 1, 3.
            foreach (var route in (trackTemplate.TrackRouteList ?? new List<TrackRouteRBO>()).OrderBy(x => x.Sequence))
            {
                viewModel.TrackRoutes.Add(new TrackRouteViewModel
                {
                    TranslationDocTexts = translationDocTexts,
                    Id = route.Id.GetValueOrDefault(),
                    DocName = route.DocName,
                    TrackTime = DateTime.Parse(route.TrackTime),
                    Sequence = route.Sequence.GetValueOrDefault()
                });
            }
            return viewModel;
        }
    }
}

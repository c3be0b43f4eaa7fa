/*
 * Lets the user pick a printer and a label count for a trace template, has the server create the
 * trace codes and passes them to the route page for printing. On load it fetches the printer list
 * and the configured label printer once per view model. On print it checks the choice, copies the
 * TrackTemplateViewModel into a TrackTemplateVo with its dates turned into strings, calls the
 * print service in the background and, on success, closes and hands printer, template, returned
 * codes and count to the route page's Print.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Track;

namespace Syrenix.Pages.MyApp.Track
{
    /// <summary>
    /// 开始打印：选打印机与数量，按模板生成追溯码，再交由页面打印
    /// </summary>
    public partial class TrackStartPrintExecutorDialog : Border
    {
        private TrackStartPrintRoutePage trackStartPrintRoutePage;

        public TrackStartPrintExecutorDialog(TrackStartPrintRoutePage trackStartPrintRoutePage)
        {
            InitializeComponent();
            this.trackStartPrintRoutePage = trackStartPrintRoutePage;
        }

        /// <summary>
        /// Lists the printers once, choosing the label printer of the print settings.
        /// </summary>
        private void TrackStartPrintExecutorDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as TrackPrinterExecutorViewModel;
            // Printers stays set after the first load, so reopening the dialog with the same view
            // model skips the fetch and keeps the printer chosen before.
            if (viewModel.Printers != null)
                return;
            FutureUtils.QueueWorkItem(() =>
            {
                var printers = GBiz.CommonService.GetPrinters().Data;
                var markPrinterName = GBiz.PurchaserConfigService.GetPrinter().Data.MarkPrinterName;
                Dispatcher.Invoke(() =>
                {
                    viewModel.Printers = printers;
                    // The configured label printer is preselected only if it is in the list;
                    // otherwise the first printer, or null for an empty list, which then fails the
                    // printer check on print.
                    viewModel.PrintName = printers.Contains(markPrinterName) ? markPrinterName : printers.FirstOrDefault();
                });
            }, WorkItemPriority.Normal);
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            TrackDialogHost.Hide();
        }

        /// <summary>
        /// Makes the codes of the template on the server, then the route page prints them.
        /// </summary>
        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as TrackPrinterExecutorViewModel;
            // Both checks run before anything is sent, so a zero or negative count never reaches
            // the server.
            if (string.IsNullOrWhiteSpace(viewModel.PrintName))
            {
                Growl.Error(UIPage.GROWL_PANEL_TRACK, "请选择打印机");
                return;
            }
            if (viewModel.PrintCount <= 0)
            {
                Growl.Error(UIPage.GROWL_PANEL_TRACK, "打印数量须大于0");
                return;
            }
            // Copied to locals so the work item and the route page get exactly the values checked
            // here, even if the view model changes meanwhile.
            var trackTemplate = viewModel.TrackTemplate;
            var printName = viewModel.PrintName;
            var printCount = viewModel.PrintCount;
            // ListingDate is sent as yyyy-MM-dd and each route's TrackTime as yyyy-MM-dd HH:mm:ss,
            // both null when unset; every route keeps its Id and Sequence.
            var trackTemplateVo = new TrackTemplateVo
            {
                Id = trackTemplate.Id,
                Name = trackTemplate.Name,
                ProductName = trackTemplate.ProductName,
                ProductProvinceCode = trackTemplate.ProductProvinceCode,
                ProductProvinceName = trackTemplate.ProductProvinceName,
                ProductCityCode = trackTemplate.ProductCityCode,
                ProductCityName = trackTemplate.ProductCityName,
                ProductDistrictCode = trackTemplate.ProductDistrictCode,
                ProductDistrictName = trackTemplate.ProductDistrictName,
                ListingDate = trackTemplate.ListingDate?.ToString("yyyy-MM-dd"),
                QualityExpiration = trackTemplate.QualityExpiration,
                EnterpriseName = trackTemplate.EnterpriseName,
                EnterpriseAddress = trackTemplate.EnterpriseAddress,
                EnterpriseDescription = trackTemplate.EnterpriseDescription,
                EnterpriseProvinceCode = trackTemplate.EnterpriseProvinceCode,
                EnterpriseProvinceName = trackTemplate.EnterpriseProvinceName,
                EnterpriseCityCode = trackTemplate.EnterpriseCityCode,
                EnterpriseCityName = trackTemplate.EnterpriseCityName,
                EnterpriseDistrictCode = trackTemplate.EnterpriseDistrictCode,
                EnterpriseDistrictName = trackTemplate.EnterpriseDistrictName,
                TrackRouteList = trackTemplate.TrackRoutes.Select(x => new TrackRouteVo
                {
                    Id = x.Id,
                    DocName = x.DocName,
                    TrackTime = x.TrackTime?.ToString("yyyy-MM-dd HH:mm:ss"),
                    Sequence = x.Sequence
                }).ToList()
            };
            TrackBusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.TrackPrintService.Print(trackTemplateVo, printCount);
                Dispatcher.Invoke(() =>
                {
                    TrackBusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleTrackRemoteResult(bizVo);
                        return;
                    }
                    // The dialog closes only on success; on failure it stays open with its values
                    // so the user can try again.
                    TrackDialogHost.Hide();
                    // bizVo.Data holds the code ids the server made for this template and count,
                    // and these are what the route page prints.
                    trackStartPrintRoutePage.Print(printName, trackTemplate, bizVo.Data, printCount);
                });
            }, WorkItemPriority.Normal);
        }
    }
}

/*
 * Lets the user edit the ordered trace routes of a print template, then go back, save it or print
 * it. OnNavigatedTo fills the view model from a template passed as JSON under PrintContentInfo, or
 * builds default routes from DataConstantService.TrackTextDictionary when no saved template is
 * given. The add, up, down and remove buttons change TrackRoutes in place and keep Sequence and
 * the first/last flags in step through RefreshFirstLast. Before going back, saving or printing,
 * the edited routes are copied into TrackTemplate.TrackRoutes, which the next page or dialog
 * reads. Dialogs are created lazily with this page as owner and shown through TrackDialogHost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Syrenix.Biz.Service;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Track;
using Newtonsoft.Json;

namespace Syrenix.Pages.MyApp.Track
{
    public partial class TrackStartPrintRoutePage : Border, IPage
    {
        /// <summary>
        /// Each dialog field is created on first use and then reused, so a dialog and its view
        /// model live as long as this page does.
        /// </summary>
        private TrackStartPrintSaveDialog trackStartPrintSaveDialog;
        private TrackStartPrintExecutorDialog trackStartPrintExecutorDialog;
        private TrackPrinterLoadingDialog trackPrinterLoadingDialog;
        private TrackPrinterFailureDialog trackPrinterFailureDialog;
        private TrackPrinterCompleteDialog trackPrinterCompleteDialog;

        public TrackStartPrintRoutePage()
        {
            InitializeComponent();
        }

        #region IPage接口

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnSelfNavigated(NavigationEventArgs e)
        {
        }

        /// <summary>
        /// The only IPage member with a body. It rebuilds TrackRouteTexts and TrackRoutes from
        /// scratch on every visit, so edits left in the view model from an earlier visit are
        /// replaced.
        /// </summary>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            var trackStartPrintRouteViewModel = this.DataContext as TrackStartPrintRouteViewModel;

            // Without the parameter, TrackTemplate keeps whatever value the view model already
            // holds.
            if (e.Parameters.ContainsKey("PrintContentInfo"))
            {

                // BtnReturnStartPrintPage_OnClick sends the template under this same key, so this
                // key must match on both sides of the round trip.
                string printContentTemp = e.Parameters["PrintContentInfo"];
                var trackTemplateViewModel = JsonConvert.DeserializeObject<TrackTemplateViewModel>(printContentTemp);
                trackStartPrintRouteViewModel.TrackTemplate = trackTemplateViewModel;

            }

            trackStartPrintRouteViewModel.TrackRouteTexts.Clear();
            // The dictionary key becomes the display text and the value becomes the Id.
            foreach (var x in DataConstantService.TrackTextDictionary)
            {
                string docText = x.Key;
                TrackRouteTextViewModel trackRouteTextViewModel = new TrackRouteTextViewModel();
                trackRouteTextViewModel.Id = x.Value;
                trackRouteTextViewModel.DocText = docText;
                trackStartPrintRouteViewModel.TrackRouteTexts.Add(trackRouteTextViewModel);
            }

            #region 处理追溯文本节点  #省市县镇 以及  #公司名称


            string trackCityName = "";
            string productEnterpriseName = "";

            //追溯文本节点的语意
            if (trackStartPrintRouteViewModel.TrackTemplate != null)
            {
                // The three names are joined with no separator, so a province, city and district
                // come out as one unbroken string.
                trackCityName = trackStartPrintRouteViewModel.TrackTemplate.EnterpriseProvinceName +
                                trackStartPrintRouteViewModel.TrackTemplate.EnterpriseCityName +
                                trackStartPrintRouteViewModel.TrackTemplate.EnterpriseDistrictName;
                productEnterpriseName = trackStartPrintRouteViewModel.TrackTemplate.EnterpriseName;
            }



            // One dictionary instance is shared by every route built below, so a change to it is
            // seen by all of them. With no template, both placeholders map to empty strings.
            Dictionary<string, string> translationContentDic = new Dictionary<string, string>();
            translationContentDic.Add("#省市县镇", trackCityName);
            translationContentDic.Add("#公司名称", productEnterpriseName);


            trackStartPrintRouteViewModel.TrackRoutes.Clear();
            //由模板过来的
            if (trackStartPrintRouteViewModel.TrackTemplate != null && trackStartPrintRouteViewModel.TrackTemplate.Id != 0)
            {

                trackStartPrintRouteViewModel.TrackRoutes.Clear();
                // ToList takes a snapshot, so the loop reads the template's routes while new view
                // model objects are added to the page's own list.
                foreach (var trackRouteViewModelTemp in trackStartPrintRouteViewModel.TrackTemplate.TrackRoutes.ToList())
                {
                    var trackRouteViewModel = new TrackRouteViewModel();
                    trackRouteViewModel.TranslationDocTexts = translationContentDic;
                    trackRouteViewModel.Id = trackRouteViewModelTemp.Id;
                    trackRouteViewModel.DocName = trackRouteViewModelTemp.DocName;
                    trackRouteViewModel.TrackTime = trackRouteViewModelTemp.TrackTime;
                    trackRouteViewModel.Sequence = trackRouteViewModelTemp.Sequence;
                    trackStartPrintRouteViewModel.TrackRoutes.Add(trackRouteViewModel);
                }
            }
            else
            {
                // Default routes are numbered from 1 in dictionary order. Each route's time is 10
                // days, 1 hour and 23 minutes after the previous one, starting from now. If it is
                // 08:00 now, the first route is 10 days later at 09:23 and the second 20 days
                // later at 10:46.
                int sequenceTemp = 1;
                DateTime timeTemp = DateTime.Now;
                foreach (var trackRouteTextViewModel in trackStartPrintRouteViewModel.TrackRouteTexts)
                {
                    var trackRouteViewModel = new TrackRouteViewModel();
                    trackRouteViewModel.TranslationDocTexts = translationContentDic;
                    // Id 0 marks these routes as not yet stored.
                    trackRouteViewModel.Id = 0;
                    trackRouteViewModel.DocName = trackRouteTextViewModel.DocText;
                    trackRouteViewModel.Sequence = sequenceTemp++;
                    timeTemp = timeTemp.AddDays(10).AddHours(1).AddMinutes(23);
                    trackRouteViewModel.TrackTime = timeTemp;
                    trackStartPrintRouteViewModel.TrackRoutes.Add(trackRouteViewModel);
                }
            }

            #endregion

            // Runs after TrackRoutes is rebuilt, so the first and last flags match the new list.
            RefreshFirstLast();




        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Writes the current route list back into the template before serializing it. This lets
        /// the previous page receive the edited order, which it can pass back under
        /// PrintContentInfo.
        /// </summary>
        private void BtnReturnStartPrintPage_OnClick(object sender, RoutedEventArgs e)
        {
            var trackStartPrintRouteViewModel = this.DataContext as TrackStartPrintRouteViewModel;
            TrackTemplateViewModel printContentInfo = trackStartPrintRouteViewModel.TrackTemplate;
            if (printContentInfo != null)
            {
                trackStartPrintRouteViewModel.TrackTemplate.TrackRoutes.Clear();
                foreach (var trackRouteViewModel in trackStartPrintRouteViewModel.TrackRoutes)
                {
                    trackStartPrintRouteViewModel.TrackTemplate.TrackRoutes.Add(trackRouteViewModel);
                }
            }

            if (printContentInfo != null)
            {
                string printContentTemp = JsonConvert.SerializeObject(printContentInfo);
                Dictionary<string, string> parameter = new Dictionary<string, string>();
                parameter.Add("PrintContentInfo", printContentTemp);
                // The template is sent as JSON text because the navigation parameters are a
                // string-to-string dictionary.
                UIPage.GoToPage("TrackMainPageFrame", this, "/Pages/MyApp/Track/TrackStartPrintPage.xaml", parameter);
            }
            else
            {
                UIPage.GoToPage("TrackMainPageFrame", this, "/Pages/MyApp/Track/TrackStartPrintPage.xaml");
            }
        }

        /// <summary>
        /// The routes are copied into the template before the dialog is shown. The save dialog
        /// builds its request from TrackTemplate.TrackRoutes, not from the page's own list.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            var trackStartPrintRouteViewModel = this.DataContext as TrackStartPrintRouteViewModel;
            if (this.trackStartPrintSaveDialog == null)
            {
                trackStartPrintSaveDialog = new TrackStartPrintSaveDialog(this);

            }

            trackStartPrintRouteViewModel.TrackTemplate.TrackRoutes.Clear();
            foreach (var trackRouteViewModel in trackStartPrintRouteViewModel.TrackRoutes)
            {
                trackStartPrintRouteViewModel.TrackTemplate.TrackRoutes.Add(trackRouteViewModel);
            }

            // The dialog binds to the template itself rather than to a copy, so the name the user
            // types in the dialog is written onto this page's template.
            trackStartPrintSaveDialog.DataContext = trackStartPrintRouteViewModel.TrackTemplate;
            TrackDialogHost.Show(trackStartPrintSaveDialog);
        }

        /// <summary>
        /// Like saving, this copies the edited routes into the template first. It then hands the
        /// template to the executor dialog by casting that dialog's existing DataContext and
        /// setting TrackTemplate on it.
        /// </summary>
        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            var trackStartPrintRouteViewModel = this.DataContext as TrackStartPrintRouteViewModel;
            if (this.trackStartPrintExecutorDialog == null)
            {
                trackStartPrintExecutorDialog = new TrackStartPrintExecutorDialog(this);

            }

            trackStartPrintRouteViewModel.TrackTemplate.TrackRoutes.Clear();
            foreach (var trackRouteViewModel in trackStartPrintRouteViewModel.TrackRoutes)
            {
                trackStartPrintRouteViewModel.TrackTemplate.TrackRoutes.Add(trackRouteViewModel);
            }

            var trackPrinterExecutorViewModel =
                trackStartPrintExecutorDialog.DataContext as TrackPrinterExecutorViewModel;
            trackPrinterExecutorViewModel.TrackTemplate = trackStartPrintRouteViewModel.TrackTemplate;
            TrackDialogHost.Show(trackStartPrintExecutorDialog);
        }

        /// <summary>
        /// The new route continues from the route with the highest Sequence, not from the last row
        /// shown. It takes that route's Sequence plus 1 and its TrackTime plus 10 days, 1 hour and
        /// 23 minutes. With an empty list it starts from now with Sequence 1. DocName and Id are
        /// left at their defaults.
        /// </summary>
        private void BtnAddRoute_OnClick(object sender, RoutedEventArgs e)
        {
            var trackStartPrintRouteViewModel = this.DataContext as TrackStartPrintRouteViewModel;

            TrackRouteViewModel newTrackRouteViewModel = new TrackRouteViewModel();
            DateTime timeTemp = DateTime.Now;
            int sequenceTemp = 0;
            if (trackStartPrintRouteViewModel.TrackRoutes.Count > 0)
            {
                var maxSequence = trackStartPrintRouteViewModel.TrackRoutes.OrderBy(x => x.Sequence).LastOrDefault();
                // Value requires the route with the highest Sequence to have a TrackTime.
                timeTemp = maxSequence.TrackTime.Value;
                sequenceTemp = maxSequence.Sequence;
            }

            timeTemp = timeTemp.AddDays(10).AddHours(1).AddMinutes(23);
            newTrackRouteViewModel.Sequence = sequenceTemp + 1;
            newTrackRouteViewModel.TrackTime = timeTemp;
            trackStartPrintRouteViewModel.TrackRoutes.Add(newTrackRouteViewModel);

            RefreshFirstLast();

        }

        /// <summary>
        /// Sets the flags by position in TrackRoutes, not by Sequence: the item at index 0 is
        /// marked first, the item at Count - 1 is marked last, and all others neither. With one
        /// route, the index 0 branch is checked first, so that route gets FirstIndex true and
        /// LastIndex false. With an empty list nothing is changed.
        /// </summary>
        public void RefreshFirstLast()
        {
            var trackStartPrintRouteViewModel = this.DataContext as TrackStartPrintRouteViewModel;

            if (trackStartPrintRouteViewModel.TrackRoutes.Count > 0)
            {
                int index = 0;
                foreach (var trackRouteViewModel in trackStartPrintRouteViewModel.TrackRoutes)
                {
                    if (index == 0)
                    {
                        trackRouteViewModel.FirstIndex = true;
                        trackRouteViewModel.LastIndex = false;
                    }
                    else if (index == trackStartPrintRouteViewModel.TrackRoutes.Count - 1)
                    {
                        trackRouteViewModel.FirstIndex = false;
                        trackRouteViewModel.LastIndex = true;
                    }
                    else
                    {
                        trackRouteViewModel.FirstIndex = false;
                        trackRouteViewModel.LastIndex = false;
                    }

                    index++;
                }
            }
        }




        private void TrackStartPrintRoutePage_OnLoaded(object sender, RoutedEventArgs e)
        {

        }

        //翻译节点语义
        public string TranslateDocName(string docText)
        {
            if (string.IsNullOrWhiteSpace(docText))
            {
                return docText;
            }

            return docText.Replace("“#省市县镇”", "");
        }

        //直接打印模板界面
        public void DirectPrintTemplatePage()
        {
            UIPage.GoToPage("TrackMainPageFrame", this, "/Pages/MyApp/Track/TrackPrintTemplatePage.xaml");
        }

        /// <summary>
        /// Print, PrintFailure and PrintComplete share one pattern: create the dialog once, write
        /// the given values onto its existing view model, then show it. Values set on an earlier
        /// call stay until they are overwritten.
        /// </summary>
        public void Print(string printerName, TrackTemplateViewModel trackTemplateViewModel, List<long> trackIdList, int printCount)
        {
            if (this.trackPrinterLoadingDialog == null)
            {
                trackPrinterLoadingDialog = new TrackPrinterLoadingDialog(this);

            }
            var trackPrinterLoadingViewModel = this.trackPrinterLoadingDialog.DataContext as TrackPrinterLoadingViewModel;
            trackPrinterLoadingViewModel.PrintCount = printCount;
            trackPrinterLoadingViewModel.TrackTemplate = trackTemplateViewModel;
            trackPrinterLoadingViewModel.TrackPrintIdList = trackIdList;
            trackPrinterLoadingViewModel.PrintName = printerName;
            TrackDialogHost.Show(trackPrinterLoadingDialog);
        }

        public void PrintFailure(string printerName, TrackTemplateViewModel trackTemplateViewModel, List<long> trackIdList, int printCount)
        {
            if (this.trackPrinterFailureDialog == null)
            {
                trackPrinterFailureDialog = new TrackPrinterFailureDialog(this);

            }
            var trackPrinterFailureViewModel = this.trackPrinterFailureDialog.DataContext as TrackPrinterFailureViewModel;
            trackPrinterFailureViewModel.PrintCount = printCount;
            trackPrinterFailureViewModel.TrackPrintIdList = trackIdList;
            trackPrinterFailureViewModel.TrackTemplate = trackTemplateViewModel;
            trackPrinterFailureViewModel.PrintName = printerName;

            TrackDialogHost.Show(trackPrinterFailureDialog);
        }

        public void PrintComplete(TrackTemplateViewModel trackTemplateViewModel, int printCount)
        {
            if (this.trackPrinterCompleteDialog == null)
            {
                trackPrinterCompleteDialog = new TrackPrinterCompleteDialog(this);

            }
            var trackPrinterCompleteViewModel = this.trackPrinterCompleteDialog.DataContext as TrackPrinterCompleteViewModel;
            trackPrinterCompleteViewModel.PrintCount = printCount;
            trackPrinterCompleteViewModel.TrackTemplate = trackTemplateViewModel;

            TrackDialogHost.Show(trackPrinterCompleteDialog);
        }

        /// <summary>
        /// Swaps the clicked route with the route whose Sequence is the next lower one. Moving the
        /// object in the list relies on list order following Sequence order. With Sequences 1, 2, 3
        /// and a click on 3, route 3 is removed, inserted at the index of route 2 (index 1), and
        /// the two swap Sequence values, giving the order 1, 2, 3 again. A route with no lower
        /// neighbour does nothing.
        /// </summary>
        private void BtnRouteUp_OnClick(object sender, RoutedEventArgs e)
        {
            var trackStartPrintRouteViewModel = this.DataContext as TrackStartPrintRouteViewModel;

            Button button = sender as Button;
            TrackRouteViewModel trackRouteViewModel = button.DataContext as TrackRouteViewModel;

            if (trackRouteViewModel != null)
            {
                //获取比自己小的排序列表
                var listSequenceTemp = trackStartPrintRouteViewModel.TrackRoutes.Where(x => x.Sequence < trackRouteViewModel.Sequence).ToList();
                if (listSequenceTemp != null)
                {
                    listSequenceTemp = listSequenceTemp.OrderByDescending(x => x.Sequence).ToList();
                }

                TrackRouteViewModel trackRouteViewModelTemp = listSequenceTemp.FirstOrDefault();
                if (trackRouteViewModelTemp != null)
                {
                    // The clicked route is removed first, so the IndexOf below is measured in the
                    // shortened list. Inserting at that index places the clicked route just before
                    // its neighbour.
                    trackStartPrintRouteViewModel.TrackRoutes.Remove(trackRouteViewModel);
                    int indexTemp = trackStartPrintRouteViewModel.TrackRoutes.IndexOf(trackRouteViewModelTemp);
                    trackStartPrintRouteViewModel.TrackRoutes.Insert(indexTemp, trackRouteViewModel);
                    int sequenceTemp = trackRouteViewModel.Sequence;
                    trackRouteViewModel.Sequence = trackRouteViewModelTemp.Sequence;
                    trackRouteViewModelTemp.Sequence = sequenceTemp;
                    RefreshFirstLast();
                }

            }
        }

        /// <summary>
        /// Mirrors the up button: the neighbour is the route with the next higher Sequence. The
        /// clicked route is placed just after it, and the two swap Sequence values. The last route
        /// has no higher neighbour and is not moved.
        /// </summary>
        private void BtnRouteDown_OnClick(object sender, RoutedEventArgs e)
        {

            var trackStartPrintRouteViewModel = this.DataContext as TrackStartPrintRouteViewModel;

            Button button = sender as Button;
            TrackRouteViewModel trackRouteViewModel = button.DataContext as TrackRouteViewModel;
            if (trackRouteViewModel != null)
            {
                var listSequenceTemp = trackStartPrintRouteViewModel.TrackRoutes.Where(x => x.Sequence > trackRouteViewModel.Sequence).ToList();
                if (listSequenceTemp != null)
                {
                    listSequenceTemp = listSequenceTemp.OrderBy(x => x.Sequence).ToList();
                }

                TrackRouteViewModel trackRouteViewModelTemp = listSequenceTemp.FirstOrDefault();
                if (trackRouteViewModelTemp != null)
                {
                    trackStartPrintRouteViewModel.TrackRoutes.Remove(trackRouteViewModel);
                    int indexTemp = trackStartPrintRouteViewModel.TrackRoutes.IndexOf(trackRouteViewModelTemp);
                    // When the neighbour is now the last item, there is no index after it to
                    // insert at, so the route is appended.
                    if (indexTemp != trackStartPrintRouteViewModel.TrackRoutes.Count - 1)
                    {
                        trackStartPrintRouteViewModel.TrackRoutes.Insert(indexTemp + 1, trackRouteViewModel);
                    }
                    else
                    {
                        trackStartPrintRouteViewModel.TrackRoutes.Add(trackRouteViewModel);
                    }

                    int sequenceTemp = trackRouteViewModel.Sequence;
                    trackRouteViewModel.Sequence = trackRouteViewModelTemp.Sequence;
                    trackRouteViewModelTemp.Sequence = sequenceTemp;
                    RefreshFirstLast();
                }

            }

        }

        /// <summary>
        /// After removal the remaining routes are renumbered 1, 2, 3 and so on in list order, so
        /// Sequence stays continuous for the add, up and down buttons.
        /// </summary>
        private void BtnRouteClose_OnClick(object sender, RoutedEventArgs e)
        {
            var trackStartPrintRouteViewModel = this.DataContext as TrackStartPrintRouteViewModel;

            Button button = sender as Button;
            TrackRouteViewModel trackRouteViewModel = button.DataContext as TrackRouteViewModel;
            if (trackRouteViewModel != null)
            {
                trackStartPrintRouteViewModel.TrackRoutes.Remove(trackRouteViewModel);

                int sequenceTemp = 1;
                trackStartPrintRouteViewModel.TrackRoutes.Remove(trackRouteViewModel);
                foreach (var trackRouteViewModelTemp in trackStartPrintRouteViewModel.TrackRoutes)
                {
                    trackRouteViewModelTemp.Sequence = sequenceTemp++;
                }
                RefreshFirstLast();
            }

        }
    }
}

/*
 * Backs a purchase report screen with LiveCharts data. It holds lookup lists of products and
 * shippers, search filters, the series, labels, formatters and axis bounds for several charts, and
 * a shipper ranking. Every property stores its value and raises a change notification under its
 * own name. The two X-axis label formatters are lambdas that read public static lists by index.
 * Those lists must therefore be filled, in the same order as the chart points, before the chart
 * asks for labels, and every instance of this class shares them. Nothing here loads data; callers
 * fill the collections.
 */
using System;
using LiveCharts;
using System.Collections.Generic;
using LiveCharts.Wpf;
using System.Collections.ObjectModel;
using Syrenix.ViewModels;

namespace Syrenix.ViewModels.PurchaseSale.Report
{
    public class ReportMainViewModel : PropertyChangedBase
    {

        #region 资源
        /// <summary>
        /// This starts as an empty collection rather than null, so bindings resolve before any
        /// loading happens. Adding items raises CollectionChanged, while replacing the whole
        /// collection goes through the setter's notification.
        /// </summary>
        private ObservableCollection<ProductViewModel> products = new ObservableCollection<ProductViewModel>();

        public ObservableCollection<ProductViewModel> Products
        {
            get { return products; }
            set
            {
                products = value;
                NotifyPropertyChanged("Products");
            }
        }


        private ObservableCollection<ShipperViewModel> shippers = new ObservableCollection<ShipperViewModel>();

        public ObservableCollection<ShipperViewModel> Shippers
        {
            get { return shippers; }
            set
            {
                shippers = value;
                NotifyPropertyChanged("Shippers");
            }
        }
        #endregion

        #region 基本搜索
        private string searchProductId;
        public string SearchProductId
        {
            get { return searchProductId; }
            set
            {
                searchProductId = value;
                NotifyPropertyChanged("SearchProductId");
            }
        }

        private string searchShipperId;
        public string SearchShipperId
        {
            get { return searchShipperId; }
            set
            {
                searchShipperId = value;
                NotifyPropertyChanged("SearchShipperId");
            }
        }
        /// <summary>
        /// Both range ends are nullable and may be left unset. Nothing here checks that the start
        /// comes before the end.
        /// </summary>
        private DateTime? startDateTime;
        public DateTime? StartDateTime
        {
            get { return startDateTime; }
            set
            {
                startDateTime = value;
                NotifyPropertyChanged("StartDateTime");
            }
        }

        private DateTime? endDateTime;
        public DateTime? EndDateTime
        {
            get { return endDateTime; }
            set
            {
                endDateTime = value;
                NotifyPropertyChanged("EndDateTime");
            }
        }
        #endregion

        #region 特征方量(笛卡尔)

        /// <summary>
        /// This is LiveCharts' container of series. Assigning a new SeriesCollection raises this
        /// property's notification so the bound chart switches to the new instance.
        /// </summary>
        private SeriesCollection featureVolumeSeries = new SeriesCollection();
        public SeriesCollection FeatureVolumeSeries
        {
            get { return featureVolumeSeries; }
            set
            {
                featureVolumeSeries = value;
                NotifyPropertyChanged("FeatureVolumeSeries");
            }
        }

        private ObservableCollection<DataChartPointViewModel> featureVolumePoints = new ObservableCollection<DataChartPointViewModel>();
        public ObservableCollection<DataChartPointViewModel> FeatureVolumePoints
        {
            get { return featureVolumePoints; }
            set
            {
                featureVolumePoints = value;
                NotifyPropertyChanged("FeatureVolumePoints");
            }
        }

        #endregion

        #region 收购方量 - 近30天

        /// <summary>
        /// This list is public static and not readonly, so all instances share it. The axis
        /// formatter reads the field on every call, so both filling the list and reassigning it
        /// take effect on the next label request.
        /// </summary>
        public static List<ReportDayCollectVolumeViewModel> ToLatelyCollectVolumeTempList = new List<ReportDayCollectVolumeViewModel>();

        private ChartValues<ReportDayCollectVolumeViewModel> toLatelyCollectVolumes = new ChartValues<ReportDayCollectVolumeViewModel>();
        public ChartValues<ReportDayCollectVolumeViewModel> ToLatelyCollectVolumes
        {
            get { return toLatelyCollectVolumes; }
            set
            {
                toLatelyCollectVolumes = value;
                NotifyPropertyChanged("ToLatelyCollectVolumes");
            }
        }

        /// <summary>
        /// The standard N format groups digits and uses the culture's default number of decimals.
        /// For example, 1234.5 shows as 1,234.50 under an English culture.
        /// </summary>
        private Func<double, string> collectVolumeFormatter = value => value.ToString("N");
        public Func<double, string> CollectVolumeFormatter
        {
            get { return collectVolumeFormatter; }
            set
            {
                collectVolumeFormatter = value;
                NotifyPropertyChanged("CollectVolumeFormatter");
            }
        }

        /// <summary>
        /// A field initializer may not refer to instance members, so this lambda reads the static
        /// list instead. Convert.ToInt32 rounds the axis value to an int using banker's rounding,
        /// so 2.5 becomes 2 and 3.5 becomes 4. That int is used as a list position. With three
        /// entries, 1.0 shows entry 1's MonthDay as yyyy.MM.dd, while 3.0 or above shows an empty
        /// label. An empty list gives empty labels everywhere.
        /// </summary>
        private Func<double, string> collectVolumeAxisXFormatter = value =>
        {
            int index = Convert.ToInt32(value);
            if (index < ReportMainViewModel.ToLatelyCollectVolumeTempList.Count)
            {
                return ReportMainViewModel.ToLatelyCollectVolumeTempList[index].MonthDay.ToString("yyyy.MM.dd");
            }
            else
            {
                return string.Empty;
            }
        };
        public Func<double, string> CollectVolumeAxisXFormatter
        {
            get { return collectVolumeAxisXFormatter; }
            set
            {
                collectVolumeAxisXFormatter = value;
                NotifyPropertyChanged("CollectVolumeAxisXFormatter");
            }
        }

        /// <summary>
        /// The axis bounds default to the span from 0 to 1.
        /// </summary>
        private int collectVolumeXMinValue = 0;
        public int CollectVolumeXMinValue
        {
            get { return collectVolumeXMinValue; }
            set
            {
                collectVolumeXMinValue = value;
                NotifyPropertyChanged("CollectVolumeXMinValue");
            }
        }

        private int collectVolumeXMaxValue = 1;
        /// <summary>
        /// The field is exposed as CollectVolumeXManValue and notified under that exact name, so
        /// bindings must use that name.
        /// </summary>
        public int CollectVolumeXManValue
        {
            get { return collectVolumeXMaxValue; }
            set
            {
                collectVolumeXMaxValue = value;
                NotifyPropertyChanged("CollectVolumeXManValue");
            }
        }

        /// <summary>
        /// These are default values only; this class does not apply either 30 or the scroll size of
        /// 15 itself.
        /// </summary>
        private int collectVolumeMaxDay = 30;
        public int CollectVolumeMaxDay
        {
            get { return collectVolumeMaxDay; }
            set
            {
                collectVolumeMaxDay = value;
                NotifyPropertyChanged("CollectVolumeMaxDay");
            }
        }

        private int collectVolumeScrollSize = 15;
        public int CollectVolumeScrollSize
        {
            get { return collectVolumeScrollSize; }
            set
            {
                collectVolumeScrollSize = value;
                NotifyPropertyChanged("CollectVolumeScrollSize");
            }
        }

        #endregion

        #region 收购趋势图

        /// <summary>
        /// All trend collections start empty. Adding to them raises CollectionChanged, while
        /// replacing them raises the property notification.
        /// </summary>
        private ObservableCollection<SeriesViewModel> trendYearPoints = new ObservableCollection<SeriesViewModel>();
        public ObservableCollection<SeriesViewModel> TrendYearPoints
        {
            get { return trendYearPoints; }
            set
            {
                trendYearPoints = value;
                NotifyPropertyChanged("TrendYearPoints");
            }
        }

        private ObservableCollection<ReportTrendAvgPriceViewModel> trendFeatureAvgPrices = new ObservableCollection<ReportTrendAvgPriceViewModel>();
        public ObservableCollection<ReportTrendAvgPriceViewModel> TrendFeatureAvgPrices
        {
            get { return trendFeatureAvgPrices; }
            set
            {
                trendFeatureAvgPrices = value;
                NotifyPropertyChanged("TrendFeatureAvgPrices");
            }
        }

        private SeriesCollection trendYearPriceSeries = new SeriesCollection();
        public SeriesCollection TrendYearPriceSeries
        {
            get { return trendYearPriceSeries; }
            set
            {
                trendYearPriceSeries = value;
                NotifyPropertyChanged("TrendYearPriceSeries");
            }
        }

        /// <summary>
        /// The F2 format fixes two decimals, with rounding. For example, 3.456 shows as 3.46 and 5
        /// shows as 5.00.
        /// </summary>
        private Func<double, string> trendYearPriceFormatter = value => value.ToString("f2");
        public Func<double, string> TrendYearPriceFormatter
        {
            get { return trendYearPriceFormatter; }
            set
            {
                trendYearPriceFormatter = value;
                NotifyPropertyChanged("TrendYearPriceFormatter");
            }
        }

        /// <summary>
        /// Adding or removing labels raises CollectionChanged, while assigning a new collection
        /// raises this property's notification.
        /// </summary>
        private ObservableCollection<string> trendYearPriceLabels = new ObservableCollection<string>();
        public ObservableCollection<string> TrendYearPriceLabels
        {
            get { return trendYearPriceLabels; }
            set
            {
                trendYearPriceLabels = value;
                NotifyPropertyChanged("TrendYearPriceLabels");
            }
        }

        /// <summary>
        /// This is a decimal that reads as zero until it is assigned.
        /// </summary>
        private decimal trendThirtyDayAvgPrice = 0;
        public decimal TrendThirtyDayAvgPrice
        {
            get { return trendThirtyDayAvgPrice; }
            set
            {
                trendThirtyDayAvgPrice = value;
                NotifyPropertyChanged("TrendThirtyDayAvgPrice");
            }
        }

        #endregion

        #region 收购方量 - 最近N天

        private SeriesCollection comparisonLatelyCollectVolumeSeries = new SeriesCollection();
        public SeriesCollection ComparisonLatelyCollectVolumeSeries
        {
            get { return comparisonLatelyCollectVolumeSeries; }
            set
            {
                comparisonLatelyCollectVolumeSeries = value;
                NotifyPropertyChanged("ComparisonLatelyCollectVolumeSeries");
            }
        }

        /// <summary>
        /// This uses the same N format as the collect-volume axis, with grouped digits and the
        /// culture's default decimals.
        /// </summary>
        private Func<double, string> comparisonVolumeAxisYFormatter = value => value.ToString("N");
        public Func<double, string> ComparisonVolumeAxisYFormatter
        {
            get { return comparisonVolumeAxisYFormatter; }
            set
            {
                comparisonVolumeAxisYFormatter = value;
                NotifyPropertyChanged("ComparisonVolumeAxisYFormatter");
            }
        }

        /// <summary>
        /// This list holds date strings, not dates. Each entry must be in yyyy.MM.dd form for the
        /// formatter below to parse it. Like the collect-volume list, it is static and shared by
        /// all instances.
        /// </summary>
        public static List<string> ComparisonVolumeTempList = new List<string>();

        /// <summary>
        /// The axis value is rounded to a position in the same way as the collect-volume formatter.
        /// The entry at that position is parsed exactly as yyyy.MM.dd and reprinted as MM.dd, which
        /// drops the year. Positions at or past the end of the list give an empty label. ParseExact
        /// throws FormatException for any entry in another form.
        /// </summary>
        private Func<double, string> comparisonVolumeAxisXFormatter = value =>
        {
            var index = Convert.ToInt32(value);
            if (index < ReportMainViewModel.ComparisonVolumeTempList.Count)
            {
                return DateTime.ParseExact(ReportMainViewModel.ComparisonVolumeTempList[index], "yyyy.MM.dd", System.Globalization.CultureInfo.CurrentCulture).ToString("MM.dd");
            }
            else
            {
                return string.Empty;
            }
        };
        public Func<double, string> ComparisonVolumeAxisXFormatter
        {
            get { return comparisonVolumeAxisXFormatter; }
            set
            {
                comparisonVolumeAxisXFormatter = value;
                NotifyPropertyChanged("ComparisonVolumeAxisXFormatter");
            }
        }

        private int comparisonVolumeXMinValue = 0;
        public int ComparisonVolumeXMinValue
        {
            get { return comparisonVolumeXMinValue; }
            set
            {
                comparisonVolumeXMinValue = value;
                NotifyPropertyChanged("ComparisonVolumeXMinValue");
            }
        }

        private int comparisonVolumeXMaxValue = 1;
        /// <summary>
        /// The field is exposed and notified as ComparisonVolumeXManValue, so bindings must use
        /// that name. It starts at 1, and the minimum starts at 0.
        /// </summary>
        public int ComparisonVolumeXManValue
        {
            get { return comparisonVolumeXMaxValue; }
            set
            {
                comparisonVolumeXMaxValue = value;
                NotifyPropertyChanged("ComparisonVolumeXManValue");
            }
        }

        /// <summary>
        /// These defaults match the collect-volume chart: 15 here and 30 for the day count. This
        /// class does not use either value itself.
        /// </summary>
        private int _comparisonVolumeScrollSize = 15;
        public int ComparisonVolumeScrollSize
        {
            get { return _comparisonVolumeScrollSize; }
            set
            {
                _comparisonVolumeScrollSize = value;
                NotifyPropertyChanged("ComparisonVolumeScrollSize");
            }
        }

        private int comparisonVolumeMaxDay = 30;
        public int ComparisonVolumeMaxDay
        {
            get { return comparisonVolumeMaxDay; }
            set
            {
                comparisonVolumeMaxDay = value;
                NotifyPropertyChanged("ComparisonVolumeMaxDay");
            }
        }

        #endregion

        #region 收购排行
        /// <summary>
        /// Rows for the shipper ranking, kept in the order callers add them. Nothing here sorts or
        /// numbers the rows.
        /// </summary>
        private ObservableCollection<ReportRankingShipperViewModel> rankingShippers = new ObservableCollection<ReportRankingShipperViewModel>();
        public ObservableCollection<ReportRankingShipperViewModel> RankingShippers
        {
            get { return rankingShippers; }
            set
            {
                rankingShippers = value;
                NotifyPropertyChanged("RankingShippers");
            }
        }
        #endregion
    }
}

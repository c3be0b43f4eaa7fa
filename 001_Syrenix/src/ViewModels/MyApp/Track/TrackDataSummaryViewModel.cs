/*
 * Holds the data summary page state: a date range, a header summary object, a LiveCharts series
 * collection for the trend, and province and county lists. Each setter stores the value and
 * notifies by the property's name.
 */
using System;
using System.Collections.Generic;
using LiveCharts;
using Syrenix.Biz.Model.Vo;

namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackDataSummaryPage
    /// </summary>
    public class TrackDataSummaryViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Both defaults are computed when the instance is created. If today is March 31, the range
        /// runs from March 1 to March 31, both at midnight.
        /// </summary>
        DateTime? startDateTime = DateTime.Today.AddDays(-30);
        public DateTime? StartDateTime { get { return startDateTime; } set { startDateTime = value; NotifyPropertyChanged("StartDateTime"); } }

        DateTime? endDateTime = DateTime.Today;
        public DateTime? EndDateTime { get { return endDateTime; } set { endDateTime = value; NotifyPropertyChanged("EndDateTime"); } }

        TrackDataHeaderVo header;
        public TrackDataHeaderVo Header { get { return header; } set { header = value; NotifyPropertyChanged("Header"); } }

        /// <summary>
        /// TrendSeries stays null until assigned. Assigning a new SeriesCollection is what notifies
        /// the TrendSeries binding.
        /// </summary>
        SeriesCollection trendSeries;
        public SeriesCollection TrendSeries { get { return trendSeries; } set { trendSeries = value; NotifyPropertyChanged("TrendSeries"); } }

        List<TrackDataProvinceVo> provinces;
        public List<TrackDataProvinceVo> Provinces { get { return provinces; } set { provinces = value; NotifyPropertyChanged("Provinces"); } }

        List<TrackDataRegionVo> counties;
        public List<TrackDataRegionVo> Counties { get { return counties; } set { counties = value; NotifyPropertyChanged("Counties"); } }
    }
}

/*
 * A day as a DateTime, a feature name, and that feature's volume as a double.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    public class ReportDayOfMonthFeatureVolumeVo
    {
        public DateTime MonthDay { get; set; }

        public string FeatureName { get; set; }

        public double Volume { get; set; }
    }
}

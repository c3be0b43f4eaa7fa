/*
 * Groups daily collect volumes under a year, which is held as a string.
 */
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    public class ReportYearCollectVolumeVo
    {
        public List<ReportDayOfMonthCollectVolumeVo> DayOfMonthCollectVolumes { get; set; }

        public string Year { get; set; }
    }
}

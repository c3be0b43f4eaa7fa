/*
 * Groups report data for one year: a Year plus a list of ReportDayOfMonthFeatureVolumeVo items,
 * which stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 年度产品批次集报表Vo对象
    /// </summary>
	[Serializable()]
    public class ReportYearFeatureVolumeVo
    {
        public int Year { get; set; }

        public List<ReportDayOfMonthFeatureVolumeVo> ReportFeatureVolumes { get; set; }
    }
}

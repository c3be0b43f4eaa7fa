/*
 * Pairs a day, held as a DateTime, with a double collect volume.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    public class ReportDayOfMonthCollectVolumeVo
    {
        public DateTime MonthDay { get; set; }

        public double Volume { get; set; }
    }
}

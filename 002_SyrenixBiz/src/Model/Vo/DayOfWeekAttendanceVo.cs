/*
 * Holds one calendar day for a user with its month number, an InThisMonth flag and two separate
 * index-and-name pairs for that day.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    public class DayOfWeekAttendanceVo
    {
        public string UserName { get; set; }
        public DateTime DateTime { get; set; }
        public bool InThisMonth { get; set; }
        public int Month { get; set; }
        public int DayNewIndex { get; set; }
        public string DayNewName { get; set; }
        public string DayLunarName { get; set; }
        public int DayLunarIndex { get; set; }
    }
}

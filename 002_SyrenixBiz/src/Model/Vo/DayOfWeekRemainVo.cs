/*
 * Has the same members and types as DayOfWeekAttendanceVo: one day for a user, its month, an
 * InThisMonth flag and two index-and-name pairs.
 */
using System;
namespace Syrenix.Biz.Model.Vo
{
    public class DayOfWeekRemainVo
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

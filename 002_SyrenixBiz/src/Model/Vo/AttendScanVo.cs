/*
 * Carries one user's attendance for a date: a nullable register count and a list of attendance
 * entries.
 */
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    public class AttendScanVo
    {
        public string Date { get; set; }
        public int? RegisterCount { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
        public List<AttendVo> AttendList { get; set; }
    }
}

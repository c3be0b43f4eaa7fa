/*
 * Register count, staff count and three monthly counts, all non-nullable ints that read 0 when
 * unset.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class HomeRegisterVo
    {
        public int RegisterCount { get; set; }
        public int StaffCount { get; set; }
        public int AllTimeMonthCount { get; set; }
        public int PartTimeMonthCount { get; set; }
        public int EarlyTimeMonthCount { get; set; }
    }
}

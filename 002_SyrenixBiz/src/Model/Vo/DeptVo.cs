/*
 * Describes a department with its staff count, three separate nullable salary figures, a nullable
 * status code, and add and update times kept as strings.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class DeptVo
    {
        public string Id { get; set; }                   //主键ID
        public string Name { get; set; }                //部门名称
        public int StaffCount { get; set; } //部门人数
        public decimal? AllTimeSalary { get; set; } //全日制工资
        public decimal? PartTimeSalary { get; set; }//临时工工资 
        public decimal? EarlyTimeSalary { get; set; }//早市工工资 
        /// <summary>
        /// Nullable, so an absent status stays distinct from 0.
        /// </summary>
        public int? Status    { get; set; }            //状态0启用 1冻结
        public string Remark { get; set; }          //备注
        public string AddTime { get; set; }         //添加日期
        public string LastUpdateTime { get; set; }  //最后跟新日期
    }
}

/*
 * Holds one staff member's pay for printing: a rate and day count for each of three kinds, a total
 * for each kind, the actual pay, and the period, company, preparer and payee as strings.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class StaffSalaryPrintVo
    {
        public string StaffId { get; set; }//员工ID
        public string StaffName { get; set; }//员工名称
        public string DeptId { get; set; }//部门ID
        public string DeptName { get; set; }//部门名称
        public decimal AllTimeSalary { get; set; }//全日制工资 
        public int AllTimeDayCount { get; set; }//全日制统计天数 
        public decimal PartTimeSalary { get; set; }//临时工工资 
        public int PartTimeDayCount { get; set; }//临时工统计天数 
        public decimal EarlyTimeSalary { get; set; }//早市工工资 
        public int EarlyTimeDayCount { get; set; }//早市工统计天数 
        /// <summary>
        /// Each total sits beside its rate and day count, but this class does not compute it;
        /// whoever fills the object sets it.
        /// </summary>
        public decimal AllTimeTotalSalary { get; set; }//全日制合计
        public decimal PartTimeTotalSalary { get; set; }//临时工合计
        public decimal EarlyTimeTotalSalary { get; set; }//早市工合计
        /// <summary>
        /// Stored on its own rather than derived from the three totals.
        /// </summary>
        public decimal ActualSalary { get; set; }//实发工资
        public string CompanyName { get; set; }//企业名称
        public string StartTime { get; set; }//统计开始日期
        public string EndTime { get; set; }//统计结束日期
        public string AccountTime { get; set; }//发薪日工资结算日期
        public string WorkerName { get; set; }//制表人
        public string PayeeName { get; set; }//领用人
    }
}

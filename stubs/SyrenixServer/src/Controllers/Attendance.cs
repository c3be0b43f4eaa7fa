// Stand-in for the remote server of Syrenix.Biz: attendance (departments, staff, daily registers,
// and the statistics and salaries computed from the registers).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SyrenixServer.Controllers
{
    /// <summary>
    /// Applet/Dept (departments with their day rates AllTime/PartTime/EarlyTimeSalary), Applet/Staff
    /// and Applet/Register. A register is one staff member's day (RegTime "yyyy-MM-dd") with its
    /// SalaryType (1 AllTime, 2 PartTime, 3 EarlyTime; 0 takes the day back) and SalaryPrice, the
    /// department's rate for that type on registering. Statistics count the registers of a period
    /// by type; salaries sum their prices.
    /// </summary>
    public class Attendance : IController
    {
        private static readonly string[] Kinds = { "AllTime", "PartTime", "EarlyTime" };

        public void Map(Server s)
        {
            s.Derive("AttendanceDept", (r, x) => x["StaffCount"] = r.T("AttendanceStaff").Where(y => (string)y["DeptId"] == (string)x["Id"]).Count);
            new Crud(s, "Applet/Dept", "AttendanceDept", "Name,AllTimeSalary,PartTimeSalary,EarlyTimeSalary,Status,Remark")
                .List("list").List("simpleList", false).View("view", "deptId").Add("add", Named).Edit("edit", "Id", Named);
            s.Map("Applet/Dept/del", r =>
            {
                if (r.T("AttendanceStaff").Where(x => (string)x["DeptId"] == r.S("id")).Any())
                {
                    throw new Fail("该部门下还有员工，不能删除");
                }
                r.T("AttendanceDept").Del(r.S("id"));
                return null;
            });

            s.Derive("AttendanceStaff", (r, x) =>
            {
                x["DeptName"] = r.T("AttendanceDept").Find((string)x["DeptId"])?["Name"];
                x["RegisterCount"] = r.T("AttendanceRegister").Where(y => (string)y["StaffId"] == (string)x["Id"]).Count;
            });
            Action<Request, JObject> check = (r, x) =>
            {
                Named(r, x);
                if (null == r.T("AttendanceDept").Find(r.S("DeptId")))
                {
                    throw new Fail("请选择部门");
                }
            };
            Crud staff = new Crud(s, "Applet/Staff", "AttendanceStaff", "Name,Phone,Gender,DeptId,Address,Remark,Status", "Name,Phone");
            staff.List("list").Map("listByDeptId", r => staff.Rows(r).Where(x => (string)x["DeptId"] == r.S("deptId")).ToList())
                .View("view", "staffId").Add("add", check).Edit("edit", "Id", check).Del("del", "id");

            const string R = "Applet/Register/";
            s.Derive("AttendanceRegister", (r, x) => x["RegTimeWeek"] = "星期" + "日一二三四五六"[(int)DateTime.Parse((string)x["RegTime"], CultureInfo.InvariantCulture).DayOfWeek]);
            s.Map(R + "registerStaff", r => Register(r, r.S("staffId")));
            s.Map(R + "registerStaffBatch", r =>
            {
                foreach (string id in Applets.Ids(r, "staffIds"))
                {
                    Register(r, id);
                }
                return null;
            });
            s.Map(R + "registerList", r => r.Page(r.Like(Registers(r, r.S("regTime")), "keyword", "StaffName")
                .Where(x => string.IsNullOrEmpty(r.S("staffId")) || (string)x["StaffId"] == r.S("staffId")).Reverse()));
            s.Map(R + "registerStaffList", r =>
            {
                string day = Day(r);
                List<JObject> registers = Registers(r, day);
                return r.Page(staff.Rows(r).Where(x => 0 == ((int?)x["Status"] ?? 0)).Select(x =>
                {
                    JObject register = registers.FirstOrDefault(y => (string)y["StaffId"] == (string)x["Id"]);
                    return new JObject
                    {
                        ["Id"] = register?["Id"],
                        ["StaffId"] = x["Id"],
                        ["StaffName"] = x["Name"],
                        ["Phone"] = x["Phone"],
                        ["Gender"] = x["Gender"],
                        ["Address"] = x["Address"],
                        ["DeptId"] = x["DeptId"],
                        ["DeptName"] = x["DeptName"],
                        ["RegTime"] = day,
                        ["SalaryType"] = register?["SalaryType"],
                        ["SalaryPrice"] = register?["SalaryPrice"]
                    };
                }));
            });
            s.Map(R + "home", r =>
            {
                List<JObject> month = Registers(r, DateTime.Today.ToString("yyyy-MM"));
                JObject home = new JObject
                {
                    ["RegisterCount"] = month.Count(x => (string)x["RegTime"] == DateTime.Today.ToString("yyyy-MM-dd")),
                    ["StaffCount"] = r.T("AttendanceStaff").All().Count
                };
                for (int i = 0; i < Kinds.Length; i++)
                {
                    home[Kinds[i] + "MonthCount"] = month.Count(x => i + 1 == (int)x["SalaryType"]);
                }
                return home;
            });
            s.Map(R + "scan", r => Registers(r, r.S("scanTime")).GroupBy(x => (string)x["RegTime"]).Select(g => new JObject
            {
                ["Date"] = g.Key,
                ["RegisterCount"] = g.Count(),
                ["UserId"] = g.Last()["UserId"],
                ["UserName"] = g.Last()["UserName"],
                ["AttendList"] = new JArray(g)
            }).ToList());
            s.Map(R + "staStaffMonthList", r => Figures(r, staff, r.S("scanMonth"), (x, registers) => x["StaffAttendDateList"] = new JArray(registers)));
            s.Map(R + "staStaffYearList", r => Figures(r, staff, r.S("scanYear"), (x, registers) => x["StaffAttendMonthList"] = new JArray(Enumerable.Range(1, 12)
                .Select(m => new JObject { ["Month"] = m, ["AttendCount"] = registers.Count(y => ((string)y["RegTime"]).Substring(5, 2) == m.ToString("D2")) }))));
            s.Map(R + "salaryByMonthList", r => Figures(r, staff, r.S("scanMonth"), Salary));
            s.Map(R + "salaryByYearList", r => Figures(r, staff, r.S("scanYear"), Salary));
        }

        private static void Named(Request r, JObject x)
        {
            if (string.IsNullOrWhiteSpace(r.S("Name")))
            {
                throw new Fail("名称不能为空");
            }
        }

        /// <summary>
        /// The day sent as regTime, as "yyyy-MM-dd".
        /// </summary>
        private static string Day(Request r)
        {
            DateTime day;
            if (!DateTime.TryParse(r.S("regTime"), CultureInfo.InvariantCulture, DateTimeStyles.None, out day))
            {
                throw new Fail("登记日期无效");
            }
            return day.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Registers (or with salary type 0 takes back) a staff member's day at the salary type sent.
        /// </summary>
        private static object Register(Request r, string staffId)
        {
            string day = Day(r);
            int type = r.I("salaryType");
            Table registers = r.T("AttendanceRegister");
            Func<JObject, bool> same = x => (string)x["StaffId"] == staffId && (string)x["RegTime"] == day;
            if (0 == type)
            {
                registers.Remove(same);
                return null;
            }
            if (type < 1 || type > Kinds.Length)
            {
                throw new Fail("计薪方式无效");
            }
            JObject staff = r.T("AttendanceStaff").Get(staffId), dept = r.T("AttendanceDept").Find((string)staff["DeptId"]);
            registers.Put(same, new JObject
            {
                ["StaffId"] = staffId,
                ["StaffName"] = staff["Name"],
                ["DeptId"] = staff["DeptId"],
                ["DeptName"] = dept?["Name"],
                ["RegTime"] = day,
                ["SalaryType"] = type,
                ["SalaryPrice"] = (decimal?)dept?[Kinds[type - 1] + "Salary"] ?? 0m,
                ["UserId"] = r.WorkerId,
                ["UserName"] = r.WorkerName,
                ["CreateTime"] = Table.Now
            });
            return null;
        }

        /// <summary>
        /// The registers whose RegTime starts with the period ("yyyy", "yyyy-MM", a day or none), in
        /// day order.
        /// </summary>
        private static List<JObject> Registers(Request r, string period)
        {
            return r.T("AttendanceRegister").Where(x => ((string)x["RegTime"]).StartsWith(period ?? string.Empty))
                .OrderBy(x => (string)x["RegTime"], StringComparer.Ordinal).Select(x => r.Server.Decorate(r, "AttendanceRegister", x)).ToList();
        }

        /// <summary>
        /// Per staff member (keyword on the name): the department's rates and the count of the
        /// period's registers of each type, plus what more adds from those registers.
        /// </summary>
        private static List<JObject> Figures(Request r, Crud staff, string period, Action<JObject, List<JObject>> more)
        {
            List<JObject> registers = Registers(r, period);
            return staff.Rows(r).Select(x =>
            {
                JObject dept = r.T("AttendanceDept").Find((string)x["DeptId"]);
                List<JObject> own = registers.Where(y => (string)y["StaffId"] == (string)x["Id"]).ToList();
                JObject row = new JObject { ["StaffId"] = x["Id"], ["StaffName"] = x["Name"], ["DeptId"] = x["DeptId"], ["DeptName"] = x["DeptName"] };
                for (int i = 0; i < Kinds.Length; i++)
                {
                    row[Kinds[i] + "Salary"] = dept?[Kinds[i] + "Salary"];
                    row[Kinds[i] + "Number"] = own.Count(y => i + 1 == (int)y["SalaryType"]);
                }
                more(row, own);
                return row;
            }).ToList();
        }

        /// <summary>
        /// Day counts and the sums of the register prices per type, and their total.
        /// </summary>
        private static void Salary(JObject x, List<JObject> registers)
        {
            for (int i = 0; i < Kinds.Length; i++)
            {
                x[Kinds[i] + "DayCount"] = x[Kinds[i] + "Number"];
                x[Kinds[i] + "TotalSalary"] = registers.Where(y => i + 1 == (int)y["SalaryType"]).Sum(y => (decimal)y["SalaryPrice"]);
            }
            x["ActualSalary"] = registers.Sum(y => (decimal)y["SalaryPrice"]);
        }
    }
}

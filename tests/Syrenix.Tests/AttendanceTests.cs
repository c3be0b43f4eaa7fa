/*
 * Drives the attendance services as one signed-up tenant would: a department with a price for each
 * of three salary types, a staff member in it, and day registrations. It then checks the month
 * statistics, the salary list and the refusal messages. Lookups take the single entry of each
 * list, so they rely on the tenant holding only what the test added.
 */
using System;
using System.Linq;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Xunit;

namespace Syrenix.Tests
{
    /// <summary>
    /// Joins the Server collection, so xUnit hands the shared ServerFixture to the constructor.
    /// </summary>
    [Collection("Server")]
    public class AttendanceTests
    {
        private readonly ServerFixture fixture;

        public AttendanceTests(ServerFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// As the tests below read them, the prices are 200 for type 1, 120 for type 2 and 80 for
        /// type 3. The id comes from the only entry of the simple list.
        /// </summary>
        private static string AddDept()
        {
            Assert.True(GBiz.AttendanceDeptService.Add(new DeptVo { Name = "分拣", AllTimeSalary = 200m, PartTimeSalary = 120m, EarlyTimeSalary = 80m }).Flag);
            return GBiz.AttendanceDeptService.GetSimpleList().Data.Single().Id;
        }

        [Fact]
        public void RegistersOnTwoDaysGiveMonthStatisticsAndSalary()
        {
            fixture.SignUp();
            string deptId = AddDept();
            Assert.True(GBiz.AttendanceStaffService.Add(new StaffVo { Name = "王五", DeptId = deptId }).Flag);
            string staffId = GBiz.AttendanceStaffService.GetAllByDeptId(deptId).Data.Single().Id;

            // Type 1 on one day and type 3 on the next count as one all-time day and one early
            // day. The salary is 200 plus 80, giving 280.
            Assert.True(GBiz.AttendanceRegisterService.RegisterStaff("2024-03-04", staffId, 1).Flag);
            Assert.True(GBiz.AttendanceRegisterService.RegisterStaff("2024-03-05", staffId, 3).Flag);

            StaffAttendStaMonthVo month = GBiz.AttendanceRegisterService.GetStaListByMonth(new DateTime(2024, 3, 1), null).Data.Single();
            Assert.Equal(new int?[] { 1, 0, 1 }, new[] { month.AllTimeNumber, month.PartTimeNumber, month.EarlyTimeNumber });
            Assert.Equal(new[] { "2024-03-04", "2024-03-05" }, month.StaffAttendDateList.Select(x => x.RegTime));
            StaffSalaryVo salary = GBiz.AttendanceRegisterService.GetSalaryListByMonth(new DateTime(2024, 3, 1), null).Data.Single();
            Assert.Equal(1, salary.AllTimeDayCount);
            Assert.Equal(80m, salary.EarlyTimeTotalSalary);
            Assert.Equal(280m, salary.ActualSalary);
        }

        [Fact]
        public void RegisteringADayAgainChangesItsSalaryType()
        {
            fixture.SignUp();
            string deptId = AddDept();
            Assert.True(GBiz.AttendanceStaffService.Add(new StaffVo { Name = "赵六", DeptId = deptId }).Flag);
            string staffId = GBiz.AttendanceStaffService.GetAllByDeptId(deptId).Data.Single().Id;

            // The second registration of the same day replaces the first: Single would throw on
            // two records, and the price is type 2's 120.
            GBiz.AttendanceRegisterService.RegisterStaffBatch("2024-04-01", staffId, 1);
            GBiz.AttendanceRegisterService.RegisterStaffBatch("2024-04-01", staffId, 2);

            AttendRegisterVo register = GBiz.AttendanceRegisterService.GetRegisterList("2024-04-01", staffId, null).Data.Single();
            Assert.Equal(2, register.SalaryType);
            Assert.Equal(120m, register.SalaryPrice);
        }

        [Fact]
        public void StaffWithoutNameOrDeptIsRefused()
        {
            fixture.SignUp();

            // Whitespace counts as no name, and an unknown department id is refused with code
            // 1001.
            Assert.Equal("员工名称不能为空", GBiz.AttendanceStaffService.Add(new StaffVo { Name = " " }).Mistake);
            BizVo noDept = GBiz.AttendanceStaffService.Add(new StaffVo { Name = "王五", DeptId = "none" });
            Assert.Equal(1001, noDept.Code);
            Assert.Equal("请选择部门", noDept.Mistake);
        }
    }
}

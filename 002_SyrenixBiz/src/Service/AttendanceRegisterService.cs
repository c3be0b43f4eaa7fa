/*
 * Wraps the attendance and salary HTTP calls in BizVo results and lays out a salary slip for
 * printing. Each remote method calls one method of the injected AttendanceRegisterHttpService and
 * checks the response in a fixed order: first a missing or timed-out response, then a non-200
 * status, then an empty body, then a business code other than RC1000. Only after those checks does
 * it copy the returned objects field by field into view objects. GetDayListByMonth makes no remote
 * call; it builds a six-week, Monday-first calendar grid whose cells carry a Chinese lunisolar
 * day. Print reads printer settings from GBiz.PurchaserConfigService, draws a fixed twelve-column
 * table and then starts the print job.
 */
using System;
using System.Collections.Generic;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.Framework.Stamp;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// Holds no state apart from the injected HTTP service. Every method except GetDayListByMonth,
    /// its cell helper and Print dereferences AttendanceRegisterHttpService, so the injector must
    /// set it before those methods run, or they throw NullReferenceException.
    /// </summary>
    [InjectService]
    public class AttendanceRegisterService
    {
        /// <summary>
        /// 员工登记接口
        /// </summary>
        [InjectProperty]
        public AttendanceRegisterHttpService AttendanceRegisterHttpService { get; set; }

        /// <summary>
        /// 获取主页数据
        /// </summary>
        /// <returns></returns>
        public BizVo<HomeRegisterVo> GetHome()
        {
            // Created up front so that a successful reply with no Data still returns a vo, just
            // without any counts copied in.
            HomeRegisterVo vo = new HomeRegisterVo();
            // 查询主页信息
            var resp = AttendanceRegisterHttpService.Home();

            // The null test must come first: || short-circuits, so resp.StatusCode is only read
            // when a response exists. A missing response and HTTP 408 both get the
            // CommonRemoteTimeout state code and the network-problem message, which lets callers
            // tell them apart from server errors.
            if (resp == null || resp.StatusCode == 408)
            {
                return BizVo.Failure<HomeRegisterVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            // Any other non-200 status, for example 404 or 500, becomes a generic failure that
            // carries no state code.
            if (resp.StatusCode != 200)
            {
                return BizVo.Failure<HomeRegisterVo>("服务器发生错了");
            }
            HttpRemote<HomeRegisterRBO> remote = resp.Body;
            // A 200 reply whose body produced no HttpRemote is treated as invalid data, not as an
            // empty success.
            if (remote == null)
            {
                return BizVo.Failure<HomeRegisterVo>("服务器发生错了,原因：无效数据");
            }
            // Only RC1000 counts as business success. Any other code is passed through unchanged
            // together with the server's Mistake text, so the caller sees the remote code rather
            // than a local one.
            if (remote.Code != Model.Code.RemoteCode.RC1000)
            {
                return BizVo.Failure<HomeRegisterVo>(remote.Code, remote.Mistake);
            }
            HomeRegisterRBO rbo = remote.Data;
            // A null Data is still a success; the counters then stay as the new HomeRegisterVo
            // holds them.
            if (rbo != null)
            {
                // Each count is nullable on the remote side and falls back to 0 when absent. For
                // example, RegisterCount null and StaffCount 12 give 0 and 12.
                vo.RegisterCount = rbo.RegisterCount ?? 0;
                vo.StaffCount = rbo.StaffCount ?? 0;
                vo.AllTimeMonthCount = rbo.AllTimeMonthCount ?? 0;
                vo.EarlyTimeMonthCount = rbo.EarlyTimeMonthCount ?? 0;
                vo.PartTimeMonthCount = rbo.PartTimeMonthCount ?? 0;
            }
            return BizVo.Success(vo);
        }

        /// <summary>
        /// 查询某一个月的分布图
        /// </summary>
        /// <param name="scanTime"></param>
        /// <returns></returns>
        public BizVo<List<WeekOfMonthAttendanceVo>> GetDayListByMonth(DateTime scanTime)
        {
            // Builds a fixed grid of 6 rows × 7 days, 42 cells, whatever the month's length, so
            // every month renders with the same number of rows; a month that fits in five weeks
            // gets a trailing row of next-month days. No remote call is made, and the result is
            // Success unless a cell throws.
            List<WeekOfMonthAttendanceVo> list = new List<WeekOfMonthAttendanceVo>();
            // Only the Year and Month of scanTime set the grid start. The day and time of day are
            // dropped, so any moment within a month gives the same grid.
            var startDateTime = new DateTime(scanTime.Year, scanTime.Month, 1);
            var newStartDateTimeDayOfWeek = startDateTime.DayOfWeek;
            var subNum = 0;
            // Converts the Sunday-first DayOfWeek into the number of days back to the preceding
            // Monday, from Monday 0 to Sunday 6. Example: if the 1st is a Wednesday, subNum is 2
            // and the grid opens on the Monday two days earlier, the second-to-last day of the
            // previous month.
            switch (newStartDateTimeDayOfWeek)
            {
                case DayOfWeek.Monday: subNum = 0; break;
                case DayOfWeek.Tuesday: subNum = 1; break;
                case DayOfWeek.Wednesday: subNum = 2; break;
                case DayOfWeek.Thursday: subNum = 3; break;
                case DayOfWeek.Friday: subNum = 4; break;
                case DayOfWeek.Saturday: subNum = 5; break;
                case DayOfWeek.Sunday: subNum = 6; break;
                default: subNum = 0; break;
            }
            // The start is a Monday on or before the 1st and at most six days earlier, so the 1st
            // always falls in the first row. The month's last day lands at index 36 at most (6 +
            // 31 − 1), while the grid runs to index 41, so the month always fits.
            var newStartDateTime = startDateTime.Subtract(TimeSpan.FromDays(subNum));
            for (int week = 0; week < 6; week++)
            {
                WeekOfMonthAttendanceVo vo = new WeekOfMonthAttendanceVo();
                // Indexes 0 to 6 fill Monday to Sunday. The property is chosen by loop index
                // alone, which matches the real weekday only because the walk starts on a Monday.
                for (int dayOfWeek = 0; dayOfWeek < 7; dayOfWeek++)
                {
                    if (dayOfWeek == 0)
                    {
                        vo.Monday = createDayOfWeekAttendanceVo(newStartDateTime, scanTime);
                    }
                    else if (dayOfWeek == 1)
                    {
                        vo.Tuesday = createDayOfWeekAttendanceVo(newStartDateTime, scanTime);
                    }
                    else if (dayOfWeek == 2)
                    {
                        vo.Wednesday = createDayOfWeekAttendanceVo(newStartDateTime, scanTime);
                    }
                    else if (dayOfWeek == 3)
                    {
                        vo.Thursday = createDayOfWeekAttendanceVo(newStartDateTime, scanTime);
                    }
                    else if (dayOfWeek == 4)
                    {
                        vo.Friday = createDayOfWeekAttendanceVo(newStartDateTime, scanTime);
                    }
                    else if (dayOfWeek == 5)
                    {
                        vo.Saturday = createDayOfWeekAttendanceVo(newStartDateTime, scanTime);
                    }
                    else if (dayOfWeek == 6)
                    {
                        vo.Sunday = createDayOfWeekAttendanceVo(newStartDateTime, scanTime);
                    }
                    // Advancing outside the if chain moves the date on for every cell, carrying
                    // across week rows and month boundaries.
                    newStartDateTime = newStartDateTime.AddDays(1);
                }
                list.Add(vo);
            }
            return BizVo.Success(list);
        }

        /// <summary>
        /// Builds one grid cell. dateTime is the cell's own date and scanTime is the requested
        /// month; only scanTime.Month is read, to flag whether the cell belongs to that month.
        /// </summary>
        private DayOfWeekAttendanceVo createDayOfWeekAttendanceVo(DateTime dateTime, DateTime scanTime)
        {
            DayOfWeekAttendanceVo vo = new DayOfWeekAttendanceVo();
            vo.Month = dateTime.Month;
            // Compares month numbers without the year. A single 42-day grid can hold no other
            // month with the same number as the requested one, so this still separates in-month
            // days from the neighbouring months' edge days.
            vo.InThisMonth = dateTime.Month == scanTime.Month;
            // "dd" gives a two-digit day, so day 5 becomes "05", while DayNewIndex keeps the plain
            // number 5.
            vo.DayNewName = dateTime.ToString("dd");
            vo.DayNewIndex = dateTime.Day;
            vo.DateTime = dateTime;
            // A new ChineseLunisolarCalendar is created for each cell, 42 times per grid. Its
            // getters throw ArgumentOutOfRangeException for dates outside the calendar's supported
            // range, and such an exception aborts the whole grid.
            ChineseLunisolarCalendar cc = new ChineseLunisolarCalendar();
            var year = cc.GetYear(dateTime);
            // In a lunisolar year with a leap month, GetMonth counts 13 months. When GetLeapMonth
            // reports one, this subtracts one from every month of that year. The result is used
            // only in the console line below.
            var month = cc.GetLeapMonth(year) > 0 ? cc.GetMonth(dateTime) - 1 : cc.GetMonth(dateTime);
            var day = cc.GetDayOfMonth(dateTime);
            // Writes one line per cell to standard output, 42 per grid; "{0:d}" renders the date
            // in the current culture's short date pattern.
            Console.WriteLine(string.Format("{0:d}，农历：{1}年{2}月{3}日", dateTime, year, month, day));
            // The lunar day from GetDayOfMonth, 1 to 30, indexes DataConstantService.DayLunarNames
            // directly. The array therefore needs entries up to index 30, and this call never
            // reads index 0.
            vo.DayLunarName = DataConstantService.DayLunarNames[day];
            vo.DayLunarIndex = day;
            return vo;
        }

        /// <summary>
        /// 获取员工某一个月的统计
        /// </summary>
        /// <returns></returns>
        public BizVo<List<AttendScanVo>> GetSummaryByMonth(DateTime scanTime)
        {
            // "yyyy-MM" sends only a four-digit year, a dash and a two-digit month. A scanTime in
            // the ninth month yields the year followed by "-09", and its day is ignored.
            var month = scanTime.ToString("yyyy-MM");
            var resp = AttendanceRegisterHttpService.Scan(month);

            // Runs the same four checks as GetHome in the same order; only the generic type of the
            // failure differs.
            if (resp == null || resp.StatusCode == 408)
            {
                return BizVo.Failure<List<AttendScanVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (resp.StatusCode != 200)
            {
                return BizVo.Failure<List<AttendScanVo>>("服务器发生错了");
            }
            HttpRemote<List<AttendScanRBO>> remote = resp.Body;
            if (remote == null)
            {
                return BizVo.Failure<List<AttendScanVo>>("服务器发生错了,原因：无效数据");
            }
            if (remote.Code != Model.Code.RemoteCode.RC1000)
            {
                return BizVo.Failure<List<AttendScanVo>>(remote.Code, remote.Mistake);
            }
            // The list is created before the null test, so a success with null Data returns an
            // empty list, never null.
            List<AttendScanVo> voList = new List<AttendScanVo>();
            List<AttendScanRBO> rboList = remote.Data;
            if (rboList != null)
            {
                foreach(var rbo in rboList)
                {
                    AttendScanVo vo = new AttendScanVo();
                    vo.Date = rbo.Date;
                    vo.RegisterCount = rbo.RegisterCount;
                    vo.UserId = rbo.UserId;
                    vo.UserName = rbo.UserName;
                    
                    // Each summary gets its own AttendVo list, and a null AttendList from the
                    // server becomes an empty list, so consumers can iterate it without a null
                    // check.
                    List<AttendVo> AttendVolist = new List<AttendVo>();
                    List<AttendRBO> attendRBO = rbo.AttendList;
                    if(attendRBO != null)
                    {
                        foreach(var item in attendRBO)
                        {
                            // Copies every AttendRBO field one for one, in server order. Nothing
                            // is filtered, sorted or deduplicated here, so duplicate entries from
                            // the server stay duplicated.
                            AttendVo itemVo = new AttendVo();
                            itemVo.Id = item.Id;
                            itemVo.UserId = item.UserId;
                            itemVo.UserName = item.UserName;
                            itemVo.DeptId = item.DeptId;
                            itemVo.DeptName = item.DeptName;
                            itemVo.StaffId = item.StaffId;
                            itemVo.StaffName = item.StaffName;
                            itemVo.RegTime = item.RegTime;
                            itemVo.SalaryPrice = item.SalaryPrice;
                            itemVo.SalaryType = item.SalaryType;
                            itemVo.CreateTime = item.CreateTime;
                            itemVo.LastUpdateTime = item.LastUpdateTime;
                            AttendVolist.Add(itemVo);
                        }
                    }
                    vo.AttendList = AttendVolist;
                    voList.Add(vo);
                }
            }
            return BizVo.Success(voList);
        }

        /// <summary>
        /// 查询某一个月的员工的信息
        /// </summary>
        /// <param name="scanTime"></param>
        /// <returns></returns>
        public BizVo<List<StaffAttendStaMonthVo>> GetStaListByMonth(DateTime scanTime, string keyword)
        {
            // Uses the same year-month key as GetSummaryByMonth. keyword is forwarded as given,
            // including null or empty, and any matching on it happens remotely.
            var month = scanTime.ToString("yyyy-MM");
            var resp = AttendanceRegisterHttpService.StaStaffMonthList(month, keyword);

            if (resp == null || resp.StatusCode == 408)
            {
                return BizVo.Failure<List<StaffAttendStaMonthVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (resp.StatusCode != 200)
            {
                return BizVo.Failure<List<StaffAttendStaMonthVo>>("服务器发生错了");
            }
            HttpRemote<List<StaffAttendStaMonthRBO>> remote = resp.Body;
            if (remote == null)
            {
                return BizVo.Failure<List<StaffAttendStaMonthVo>>("服务器发生错了,原因：无效数据");
            }
            if (remote.Code != Model.Code.RemoteCode.RC1000)
            {
                return BizVo.Failure<List<StaffAttendStaMonthVo>>(remote.Code, remote.Mistake);
            }
            // Each staff row keeps its AllTime, PartTime and EarlyTime rates and counts exactly as
            // received; this service computes no totals.
            List<StaffAttendStaMonthVo> voList = new List<StaffAttendStaMonthVo>();
            List<StaffAttendStaMonthRBO> rboList = remote.Data;
            if (rboList != null)
            {
                foreach (var item in rboList)
                {
                    StaffAttendStaMonthVo itemVo = new StaffAttendStaMonthVo();
                    itemVo.StaffId = item.StaffId;
                    itemVo.StaffName = item.StaffName;
                    itemVo.AllTimeSalary = item.AllTimeSalary;
                    itemVo.PartTimeSalary = item.PartTimeSalary;
                    itemVo.EarlyTimeSalary = item.EarlyTimeSalary;
                    itemVo.AllTimeNumber = item.AllTimeNumber;
                    itemVo.PartTimeNumber = item.PartTimeNumber;
                    itemVo.EarlyTimeNumber = item.EarlyTimeNumber;
                    List<StaffAttendStaDateOfMonthVo> itemvolist = new List<StaffAttendStaDateOfMonthVo>();
                    // A null StaffAttendDateList becomes an empty list, and each child keeps only
                    // RegTime, SalaryType and SalaryPrice.
                    List<StaffAttendStaDateOfMonthRBO> attendRBO = item.StaffAttendDateList;
                    if (attendRBO != null)
                    {
                        foreach (var child in attendRBO)
                        {
                            StaffAttendStaDateOfMonthVo childItme = new StaffAttendStaDateOfMonthVo();
                            childItme.RegTime = child.RegTime;
                            childItme.SalaryType = child.SalaryType;
                            childItme.SalaryPrice = child.SalaryPrice;
                            itemvolist.Add(childItme);
                        }
                    }
                    itemVo.StaffAttendDateList = itemvolist;
                    voList.Add(itemVo);
                }
            }
            return BizVo.Success(voList);
        }


        /// <summary>
        /// 查询某一个年的员工的信息
        /// </summary>
        /// <param name="scanYear"></param>
        /// <returns></returns>
        public BizVo<List<StaffAttendStaYearVo>> GetStaListByYear(int scanYear, string keyword)
        {
            // The year is sent as the int itself, with no formatting or range check, unlike the
            // monthly methods, which format a DateTime.
            var resp = AttendanceRegisterHttpService.StaStaffYearList(scanYear, keyword);

            if (resp == null || resp.StatusCode == 408)
            {
                return BizVo.Failure<List<StaffAttendStaYearVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (resp.StatusCode != 200)
            {
                return BizVo.Failure<List<StaffAttendStaYearVo>>("服务器发生错了");
            }
            HttpRemote<List<StaffAttendStaYearRBO>> remote = resp.Body;
            if (remote == null)
            {
                return BizVo.Failure<List<StaffAttendStaYearVo>>("服务器发生错了,原因：无效数据");
            }
            if (remote.Code != Model.Code.RemoteCode.RC1000)
            {
                return BizVo.Failure<List<StaffAttendStaYearVo>>(remote.Code, remote.Mistake);
            }
            List<StaffAttendStaYearVo> voList = new List<StaffAttendStaYearVo>();
            List<StaffAttendStaYearRBO> rboList = remote.Data;
            if (rboList != null)
            {
                foreach (var item in rboList)
                {
                    StaffAttendStaYearVo itemVo = new StaffAttendStaYearVo();
                    itemVo.StaffId = item.StaffId;
                    itemVo.StaffName = item.StaffName;
                    itemVo.AllTimeSalary = item.AllTimeSalary;
                    itemVo.PartTimeSalary = item.PartTimeSalary;
                    itemVo.EarlyTimeSalary = item.EarlyTimeSalary;
                    itemVo.AllTimeNumber = item.AllTimeNumber;
                    itemVo.PartTimeNumber = item.PartTimeNumber;
                    itemVo.EarlyTimeNumber = item.EarlyTimeNumber;
                    List<StaffAttendStaMonthOfYearVo> staffAttendMonthList = new List<StaffAttendStaMonthOfYearVo>();
                    // The source is the RBO's lower-case staffAttendMonthList, which lands in the
                    // vo's StaffAttendMonthList; null becomes an empty list, and each child
                    // carries only Month and AttendCount.
                    List<StaffAttendStaMonthOfYearRBO> staffAttendMonthListRBO = item.staffAttendMonthList;
                    if (staffAttendMonthListRBO != null)
                    {
                        foreach (var child in staffAttendMonthListRBO)
                        {
                            StaffAttendStaMonthOfYearVo childItme = new StaffAttendStaMonthOfYearVo();
                            childItme.Month = child.Month;
                            childItme.AttendCount = child.AttendCount;
                            staffAttendMonthList.Add(childItme);
                        }
                    }
                    itemVo.StaffAttendMonthList = staffAttendMonthList;
                    voList.Add(itemVo);
                }
            }
            return BizVo.Success(voList);
        }

        /// <summary>
        /// 根据月查询出员工工资的信息
        /// </summary>
        /// <param name="scanTime"></param>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public BizVo<List<StaffSalaryVo>> GetSalaryListByMonth(DateTime scanTime, string keyword)
        {
            // Builds the year-month key as the other monthly queries do. The reply is a flat list
            // with no nested children.
            var month = scanTime.ToString("yyyy-MM");
            var resp = AttendanceRegisterHttpService.SalaryByMonthList(month, keyword);

            if (resp == null || resp.StatusCode == 408)
            {
                return BizVo.Failure<List<StaffSalaryVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (resp.StatusCode != 200)
            {
                return BizVo.Failure<List<StaffSalaryVo>>("服务器发生错了");
            }
            HttpRemote<List<StaffSalaryRBO>> remote = resp.Body;
            if (remote == null)
            {
                return BizVo.Failure<List<StaffSalaryVo>>("服务器发生错了,原因：无效数据");
            }
            if (remote.Code != Model.Code.RemoteCode.RC1000)
            {
                return BizVo.Failure<List<StaffSalaryVo>>(remote.Code, remote.Mistake);
            }
            // Rows are copied field for field. ActualSalary and the three total salaries are taken
            // from the server as they are; none is recomputed here from a rate times a day count.
            List<StaffSalaryVo> voList = new List<StaffSalaryVo>();
            List<StaffSalaryRBO> rboList = remote.Data;
            if (rboList != null)
            {
                foreach (var item in rboList)
                {
                    StaffSalaryVo itemVo = new StaffSalaryVo();
                    itemVo.StaffId = item.StaffId;
                    itemVo.StaffName = item.StaffName;
                    itemVo.DeptId = item.DeptId;
                    itemVo.DeptName = item.DeptName;
                    itemVo.AllTimeSalary = item.AllTimeSalary;
                    itemVo.PartTimeSalary = item.PartTimeSalary;
                    itemVo.EarlyTimeSalary = item.EarlyTimeSalary;
                    // The RBO property is spelled AllTImeDayCount; it fills the vo's
                    // AllTimeDayCount.
                    itemVo.AllTimeDayCount = item.AllTImeDayCount;
                    itemVo.PartTimeDayCount = item.PartTimeDayCount;
                    itemVo.EarlyTimeDayCount = item.EarlyTimeDayCount;
                    itemVo.AllTimeTotalSalary = item.AllTimeTotalSalary;
                    itemVo.PartTimeTotalSalary = item.PartTimeTotalSalary;
                    itemVo.EarlyTimeTotalSalary = item.EarlyTimeTotalSalary;
                    itemVo.ActualSalary = item.ActualSalary;
                    voList.Add(itemVo);
                }
            }
            return BizVo.Success(voList);
        }

        /// <summary>
        /// 根据年查询出员工工资的信息
        /// </summary>
        /// <param name="scanYear"></param>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public BizVo<List<StaffSalaryVo>> GetSalaryListByYear(int scanYear, string keyword)
        {
            // Calls the yearly endpoint, but the mapping below matches GetSalaryListByMonth line
            // for line, so a change to StaffSalaryVo or StaffSalaryRBO must be made in both
            // copies.
            var resp = AttendanceRegisterHttpService.SalaryByYearList(scanYear, keyword);

            if (resp == null || resp.StatusCode == 408)
            {
                return BizVo.Failure<List<StaffSalaryVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (resp.StatusCode != 200)
            {
                return BizVo.Failure<List<StaffSalaryVo>>("服务器发生错了");
            }
            HttpRemote<List<StaffSalaryRBO>> remote = resp.Body;
            if (remote == null)
            {
                return BizVo.Failure<List<StaffSalaryVo>>("服务器发生错了,原因：无效数据");
            }
            if (remote.Code != Model.Code.RemoteCode.RC1000)
            {
                return BizVo.Failure<List<StaffSalaryVo>>(remote.Code, remote.Mistake);
            }
            List<StaffSalaryVo> voList = new List<StaffSalaryVo>();
            List<StaffSalaryRBO> rboList = remote.Data;
            if (rboList != null)
            {
                foreach (var item in rboList)
                {
                    StaffSalaryVo itemVo = new StaffSalaryVo();
                    itemVo.StaffId = item.StaffId;
                    itemVo.StaffName = item.StaffName;
                    itemVo.DeptId = item.DeptId;
                    itemVo.DeptName = item.DeptName;
                    itemVo.AllTimeSalary = item.AllTimeSalary;
                    itemVo.PartTimeSalary = item.PartTimeSalary;
                    itemVo.EarlyTimeSalary = item.EarlyTimeSalary;
                    itemVo.AllTimeDayCount = item.AllTImeDayCount;
                    itemVo.PartTimeDayCount = item.PartTimeDayCount;
                    itemVo.EarlyTimeDayCount = item.EarlyTimeDayCount;
                    itemVo.AllTimeTotalSalary = item.AllTimeTotalSalary;
                    itemVo.PartTimeTotalSalary = item.PartTimeTotalSalary;
                    itemVo.EarlyTimeTotalSalary = item.EarlyTimeTotalSalary;
                    itemVo.ActualSalary = item.ActualSalary;
                    voList.Add(itemVo);
                }
            }
            return BizVo.Success(voList);
        }

        /// <summary>
        /// 获取某一天的员工登记列表数据
        /// </summary>
        /// <param name="regTime"></param>
        /// <param name="staffId"></param>
        /// <param name="keyword"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public BizVo<List<AttendRegisterVo>> GetRegisterList(string regTime, string staffId, string keyword, int pageIndex = 1, int pageSize = 50)
        {
            // All five arguments go to RegisterList unchanged. pageIndex defaults to 1 and
            // pageSize to 50, and nothing here rejects zero or negative values. regTime and
            // staffId are plain strings, so their format is whatever the remote side accepts.
            var resp = AttendanceRegisterHttpService.RegisterList(regTime, staffId, keyword, pageIndex, pageSize);

            if (resp == null || resp.StatusCode == 408)
            {
                return BizVo.Failure<List<AttendRegisterVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (resp.StatusCode != 200)
            {
                return BizVo.Failure<List<AttendRegisterVo>>("服务器发生错了");
            }
            HttpRemote<List<AttendRegisterRBO>> remote = resp.Body;
            if (remote == null)
            {
                return BizVo.Failure<List<AttendRegisterVo>>("服务器发生错了,原因：无效数据");
            }
            if (remote.Code != Model.Code.RemoteCode.RC1000)
            {
                return BizVo.Failure<List<AttendRegisterVo>>(remote.Code, remote.Mistake);
            }
            // Rows keep the server's order. RegTimeWeek is copied as sent rather than derived from
            // RegTime.
            List<AttendRegisterVo> voList = new List<AttendRegisterVo>();
            List<AttendRegisterRBO> rboList = remote.Data;
            if (rboList != null)
            {
                foreach (var item in rboList)
                {
                    AttendRegisterVo vo = new AttendRegisterVo();
                    vo.Id = item.Id;
                    vo.DeptId = item.DeptId;
                    vo.DeptName = item.DeptName;
                    vo.StaffId = item.StaffId;
                    vo.StaffName = item.StaffName;
                    vo.RegTime = item.RegTime;
                    vo.RegTimeWeek = item.RegTimeWeek;
                    vo.SalaryPrice = item.SalaryPrice;
                    vo.SalaryType = item.SalaryType;
                    vo.UserId = item.UserId;
                    vo.UserName = item.UserName;
                    vo.CreateTime = item.CreateTime;
                    voList.Add(vo);
                }
            }
            return BizVo.Success(voList);
        }

        /// <summary>
        /// 获取可登记的员工列表数据
        /// </summary>
        /// <param name="regTime"></param>
        /// <param name="keyword"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public BizVo<List<AttendRegisterStaffVo>> GetRegisterStaffList(string regTime, string keyword, int pageIndex = 1, int pageSize = 50)
        {
            // Has the same paging defaults as GetRegisterList and the same lack of local
            // validation, but this query takes no staffId filter.
            var resp = AttendanceRegisterHttpService.RegisterStaffList(regTime, keyword, pageIndex, pageSize);

            if (resp == null || resp.StatusCode == 408)
            {
                return BizVo.Failure<List<AttendRegisterStaffVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (resp.StatusCode != 200)
            {
                return BizVo.Failure<List<AttendRegisterStaffVo>>("服务器发生错了");
            }
            HttpRemote<List<AttendRegisterStaffRBO>> remote = resp.Body;
            if (remote == null)
            {
                return BizVo.Failure<List<AttendRegisterStaffVo>>("服务器发生错了,原因：无效数据");
            }
            if (remote.Code != Model.Code.RemoteCode.RC1000)
            {
                return BizVo.Failure<List<AttendRegisterStaffVo>>(remote.Code, remote.Mistake);
            }
            // Each row copies Phone, Gender and Address along with the salary settings; as
            // elsewhere, a null Data yields an empty list that still counts as success.
            List<AttendRegisterStaffVo> voList = new List<AttendRegisterStaffVo>();
            List<AttendRegisterStaffRBO> rboList = remote.Data;
            if (rboList != null)
            {
                foreach (var item in rboList)
                {
                    AttendRegisterStaffVo vo = new AttendRegisterStaffVo();
                    vo.Id = item.Id;
                    vo.DeptId = item.DeptId;
                    vo.DeptName = item.DeptName;
                    vo.StaffId = item.StaffId;
                    vo.StaffName = item.StaffName;
                    vo.RegTime = item.RegTime;
                    vo.SalaryPrice = item.SalaryPrice;
                    vo.SalaryType = item.SalaryType;
                    vo.Phone = item.Phone;
                    vo.Gender = item.Gender;
                    vo.Address = item.Address;
                    voList.Add(vo);
                }
            }
            return BizVo.Success(voList);
        }

        /// <summary>
        /// 员工登记
        /// </summary>
        /// <param name="staffId"></param>
        /// <returns></returns>
        public BizVo RegisterStaff(string regTime, string staffId, int salaryType)
        {
            // A write call: regTime, staffId and salaryType are sent unchanged. The reply is the
            // non-generic HttpRemote, of which only Code and Mistake are read.
            var resp = AttendanceRegisterHttpService.RegisterStaff(regTime, staffId, salaryType);

            if (resp == null || resp.StatusCode == 408)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (resp.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }
            HttpRemote remote = resp.Body;
            if (remote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (remote.Code != Model.Code.RemoteCode.RC1000)
            {
                return BizVo.Failure(remote.Code, remote.Mistake);
            }
            // Success carries no payload, so a caller that needs the stored record has to read it
            // back, for instance through GetRegisterList.
            return BizVo.Success();
        }

        /// <summary>
        /// 批量员工登记
        /// </summary>
        /// <param name="regTime"></param>
        /// <param name="staffIds"></param>
        /// <returns></returns>
        public BizVo RegisterStaffBatch(string regTime, string staffIds, int salaryType)
        {
            // staffIds is one string forwarded as is. This method neither splits it nor checks it
            // for emptiness or duplicates, so the remote side decides how it is parsed.
            var resp = AttendanceRegisterHttpService.RegisterStaffBatch(regTime, staffIds, salaryType);

            if (resp == null || resp.StatusCode == 408)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (resp.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }
            HttpRemote remote = resp.Body;
            if (remote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            // The batch is reported as one result: a non-RC1000 code fails the whole call, and no
            // per-staff detail comes back here.
            if (remote.Code != Model.Code.RemoteCode.RC1000)
            {
                return BizVo.Failure(remote.Code, remote.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// 打印工资数据
        /// </summary>
        /// <param name="staffSalaryPrintVo"></param>
        /// <returns></returns>
        public BizVo Print(StaffSalaryPrintVo staffSalaryPrintVo)
        {
            // Printer settings come from GBiz.PurchaserConfigService rather than the HTTP service.
            // A failed lookup returns its own code and message unchanged.
            var printerVo = GBiz.PurchaserConfigService.GetPrinter();
            if (!printerVo.Flag)
            {
                return BizVo.Failure(printerVo.Code, printerVo.Mistake);
            }
            var vo = printerVo.Data;
            // A printer name and a driver type are both required, and each one missing gets its
            // own message pointing to the print settings.
            if (String.IsNullOrWhiteSpace(vo.SmallPrinterName))
            {
                return BizVo.Failure("请在“设置”-“打印设置”中选择打印机。");
            }
            if (String.IsNullOrWhiteSpace(vo.PrinterDriver))
            {
                return BizVo.Failure("还未设置打印机类型，请设置打印机类型");
            }
            string printerName = vo.SmallPrinterName;
            string printerDriver = vo.PrinterDriver;
            int paperType = vo.SmallPageType;
            // Null margins become 0. The stored paper type int is cast straight to PaperWidth
            // without any check.
            float leftMargin = vo.SmallLeftMargin ?? 0;
            float topMargin = vo.SmallTopMargin ?? 0;
            Printer printer = PrinterFactory.GetPrinter(printerName, leftMargin, topMargin, (Syrenix.Framework.Stamp.PaperWidth)paperType);

            // The slip is set to landscape with a fixed PaperActualWidth of 1250 and dashed lines,
            // and IsAutoRefreshRowWidth is switched off before any row is drawn.
            printer.PrintDocument.DefaultPageSettings.Landscape = true;
            printer.PaperActualWidth = 1250;
            printer.DefaultPen.DashStyle = DashStyle.Dash;
            printer.PageCount = 1;
            printer.IsAutoRefreshRowWidth = false;
            // Only the exact, case-sensitive driver value "SmallPrinter" takes its copy count from
            // SmallPrinterCount, narrowed to short; any other non-blank driver prints one page.
            if (printerDriver == "SmallPrinter")
            {
                printer.PageCount = (short)vo.SmallPrinterCount;
            }
            else
            {
                printer.PageCount = 1;
            }
            // The title row has an empty cell on each side, with the headline centred between
            // them; this boundary is used only for that row.
            Syrenix.Framework.Stamp.Boundary boundary = new Framework.Stamp.Boundary(0, 30, 0, 3);
            printer.PrintText("", "*", boundary, Syrenix.Framework.Stamp.Align.Left);
            // The title uses the session's CompanyName, while the footer uses the CompanyName
            // carried in staffSalaryPrintVo, and the two need not match.
            var headText = Syrenix.Biz.Support.LocalSession.CompanyName + " 工资条";
            printer.PrintText(headText, "auto", boundary, 14, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintText("", "*", boundary, Syrenix.Framework.Stamp.Align.Right);
            printer.NewRow();

            // A separate boundary is shared by every cell of the table rows that follow.
            Syrenix.Framework.Stamp.Boundary boundaryNoLeft = new Framework.Stamp.Boundary(0, 16, 0, 16);
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            
            // 上面明细
            printer.PrintVerticalLineWidthPen();
            // The header row has twelve cells, each preceded by a vertical line, and a thirteenth
            // line closes the row. The data row must keep the same count and order: name,
            // department, then day count, daily rate and total for AllTime, PartTime and
            // EarlyTime, then the grand total. Otherwise values shift under the wrong headings.
            printer.PrintText("姓名", "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("部门", "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("全工天数", "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("日薪", "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("全工工资", "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("半工天数", "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("日薪", "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("半工工资", "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();

            printer.PrintText("早工天数", "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("日薪", "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("早工工资", "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();

            printer.PrintText("工资合计", "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();


            // 下面明细
            printer.PrintHorizontalLineWidthPen();
            // This NewRow and the next rule give two horizontal lines in a row between the header
            // and the data line.
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintVerticalLineWidthPen();
            // Each value goes to CommonUtils.DefaultIfBlank with "" as the fallback. Amounts use
            // "#0.##", which gives at least one integer digit and at most two decimals: 150 prints
            // "150", 150.5 prints "150.5", 150.456 rounds to "150.46" and 0 prints "0". The
            // decimal separator follows the current culture.
            printer.PrintText(CommonUtils.DefaultIfBlank(staffSalaryPrintVo.StaffName, ""), "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(CommonUtils.DefaultIfBlank(staffSalaryPrintVo.DeptName, ""), "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            // Day counts are interpolated into strings rather than formatted with a pattern, so
            // they print in their default ToString form.
            printer.PrintText(CommonUtils.DefaultIfBlank($"{staffSalaryPrintVo.AllTimeDayCount}", ""), "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(CommonUtils.DefaultIfBlank(staffSalaryPrintVo.AllTimeSalary.ToString("#0.##") ?? "", ""), "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(CommonUtils.DefaultIfBlank(staffSalaryPrintVo.AllTimeTotalSalary.ToString("#0.##") ?? "", ""), "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(CommonUtils.DefaultIfBlank($" {staffSalaryPrintVo.PartTimeDayCount}", ""), "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(CommonUtils.DefaultIfBlank(staffSalaryPrintVo.PartTimeSalary.ToString("#0.##") ?? "", ""), "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(CommonUtils.DefaultIfBlank(staffSalaryPrintVo.PartTimeTotalSalary.ToString("#0.##") ?? "", ""), "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();


            printer.PrintText(CommonUtils.DefaultIfBlank($"{staffSalaryPrintVo.EarlyTimeDayCount}", ""), "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(CommonUtils.DefaultIfBlank(staffSalaryPrintVo.EarlyTimeSalary.ToString("#0.##") ?? "", ""), "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText(CommonUtils.DefaultIfBlank(staffSalaryPrintVo.EarlyTimeTotalSalary.ToString("#0.##") ?? "", ""), "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();


            // The grand total uses the same "#0.##" pattern but skips the DefaultIfBlank wrapper.
            printer.PrintText(staffSalaryPrintVo.ActualSalary.ToString("#0.##"), "*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Middle);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();
            // The footer row has five labelled cells using the "3*" and "2*" width strings instead
            // of "*". String concatenation treats a null field as empty text, so a missing value
            // prints its label alone.
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("制单单位：" + staffSalaryPrintVo.CompanyName, "3*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Left);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("结算范围：" + staffSalaryPrintVo.StartTime + " 至 " + staffSalaryPrintVo.EndTime, "3*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Left);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("结算时间：" + staffSalaryPrintVo.AccountTime, "2*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Left);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("制单人：" + staffSalaryPrintVo.WorkerName, "2*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Left);
            printer.PrintVerticalLineWidthPen();
            printer.PrintText("领款人：" + staffSalaryPrintVo.PayeeName, "2*", boundaryNoLeft, Syrenix.Framework.Stamp.Align.Left);
            printer.PrintVerticalLineWidthPen();
            printer.NewRow();
            printer.PrintHorizontalLineWidthPen();
            printer.NewRow();

            // Only Start is guarded. An exception there is returned as a failure carrying its
            // message, while exceptions from the layout calls above reach the caller unhandled.
            try
            {
                printer.Start();
            }
            catch (Exception e)
            {
                return BizVo.Failure(e.Message);
            }
            return BizVo.Success();
        }
    }
}

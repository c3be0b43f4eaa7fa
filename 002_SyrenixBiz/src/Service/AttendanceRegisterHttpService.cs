using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;
using System.Collections.Generic;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// Every call posts under the "Applet/Register" prefix, joined to each method's own path. None
    /// of these calls sets a content type, so their arguments go as plain parameters rather than a
    /// JSON body. The salary type arguments take 1 for monthly, 2 for daily and 3 for hourly pay,
    /// and the batch call takes all staff ids in a single string rather than a list. The month
    /// calls take the period as a string, while the year calls take it as an int.
    /// </summary>
    [InjectRemote]
    [HttpMapping("Applet/Register")]
    public interface AttendanceRegisterHttpService
    {
        /// <summary>
        /// 扫描书面看板
        /// </summary>
        /// <returns></returns>
        [PostMapping("home")]
        RemoteResponse<HttpRemote<HomeRegisterRBO>> Home();

        /// <summary>
        /// 获取门脸扫描记录
        /// </summary>
        /// <returns></returns>
        [PostMapping("scan")]
        RemoteResponse<HttpRemote<List<AttendScanRBO>>> Scan(string scanTime);

        /// <summary>
        /// 获取员工统计记录-月份
        /// </summary>
        /// <param name="scanMonth"></param>
        /// <param name="keyword"></param>
        /// <returns></returns>
        [PostMapping("staStaffMonthList")]
        RemoteResponse<HttpRemote<List<StaffAttendStaMonthRBO>>> StaStaffMonthList(string scanMonth, string keyword);

        /// <summary>
        /// 获取员工统计记录-年
        /// </summary>
        /// <param name="scanYear"></param>
        /// <returns></returns>
        [PostMapping("staStaffYearList")]
        RemoteResponse<HttpRemote<List<StaffAttendStaYearRBO>>> StaStaffYearList(int scanYear, string keyword);

        /// <summary>
        /// 获取员工工资
        /// </summary>
        /// <returns></returns>
        [PostMapping("salaryByMonthList")]
        RemoteResponse<HttpRemote<List<StaffSalaryRBO>>> SalaryByMonthList(string scanMonth, string keyword);

        /// <summary>
        /// 获取员工年度工资统计
        /// </summary>
        /// <returns></returns>
        [PostMapping("salaryByYearList")]
        RemoteResponse<HttpRemote<List<StaffSalaryRBO>>> SalaryByYearList(int scanYear, string keyword);

        /// <summary>
        /// 管理记录
        /// </summary>
        /// <returns></returns>
        [PostMapping("registerList")]
        RemoteResponse<HttpRemote<List<AttendRegisterRBO>>> RegisterList(string regTime, string staffId, string keyword, int pageIndex, int pageSize);

        /// <summary>
        /// 员工管理
        /// </summary>
        /// <returns></returns>
        [PostMapping("registerStaffList")]
        RemoteResponse<HttpRemote<List<AttendRegisterStaffRBO>>> RegisterStaffList(string regTime, string keyword, int pageIndex, int pageSize);

        /// <summary>
        /// 设置计薪方式
        /// </summary>
        /// <param name="regTime"></param>
        /// <param name="staffId"></param>
        /// <param name="salaryType">1-月薪 2-天薪 3-时薪</param>
        /// <returns></returns>
        [PostMapping("registerStaff")]
        RemoteResponse<HttpRemote> RegisterStaff(string regTime, string staffId, int salaryType);

        /// <summary>
        /// 批量设置计薪方式
        /// </summary>
        /// <param name="regTime"></param>
        /// <param name="staffIds"></param>
        /// <param name="salaryType">1-月薪 2-天薪 3-时薪</param>
        /// <returns></returns>
        [PostMapping("registerStaffBatch")]
        RemoteResponse<HttpRemote> RegisterStaffBatch(string regTime, string staffIds, int salaryType);

    }
}

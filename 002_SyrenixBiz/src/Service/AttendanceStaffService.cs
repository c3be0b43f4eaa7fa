/*
 * Turns calls to the remote staff service into BizVo results. Each method calls one
 * AttendanceStaffHttpService endpoint and checks the reply in a fixed order. A null response or
 * status 408 becomes a timeout failure, and any other non-200 status becomes a generic server
 * error. A missing body becomes an invalid-data error, and a body code other than 1000 becomes a
 * failure carrying the remote code and message. Only once every check passes are remote records
 * copied into StaffVo objects, or Success returned for writes; Add and Edit also validate input
 * locally and fill default gender and status first.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Framework.Stamp;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using System.Collections.Generic;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Remote;

namespace Syrenix.Biz.Service
{
    [InjectService]
    public class AttendanceStaffService
    {
        /// <summary>
        /// Set by the injection framework; every method dereferences it directly, so it must be
        /// injected before any call.
        /// </summary>
        [InjectProperty]
        public AttendanceStaffHttpService AttendanceStaffHttpService { get; set; }


        /// <summary>
        /// 根据部门ID获取员工列表
        /// </summary>
        /// <param name="deptId">部门ID</param>
        /// <returns></returns>
        public BizVo<List<StaffVo>> GetAllByDeptId(string deptId)
        {
            // The response is tested for null first because the StatusCode and Body reads below
            // would throw on a null response.
            var remote = AttendanceStaffHttpService.ListByDeptId(deptId);
            // A null response and HTTP 408 Request Timeout are treated alike, both surfacing as
            // StateCode.CommonRemoteTimeout with the network-check message.
            if (remote == null || remote.StatusCode == 408)
                return BizVo.Failure<List<StaffVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            // Any other status, such as 500 or 404, gets one fixed generic message, and the actual
            // status is not carried into the failure.
            if (remote.StatusCode != 200)
                return BizVo.Failure<List<StaffVo>>("服务器发生错了");
            var httpData = remote.Body;
            // A 200 reply without a body is reported as invalid data rather than as success.
            if (httpData == null)
                return BizVo.Failure<List<StaffVo>>("服务器发生错了,原因：无效数据");
            // 1000 is the success code the remote uses; any other code, say 5, is returned as
            // Failure(5, Mistake) so the remote's own message reaches the caller.
            if (httpData.Code != 1000)
                return BizVo.Failure<List<StaffVo>>(httpData.Code, httpData.Mistake);
            var staffVos = new List<StaffVo>();
            var datas = httpData.Data;
            // A null or empty Data list is not an error: the method still succeeds with an empty
            // list, so callers cannot tell no staff from a missing Data field.
            if (datas != null && datas.Count > 0)
            {
                foreach (var data in datas)
                {
                    // Remark and RegisterCount are not copied here, so they keep their default
                    // values in this listing.
                    var staffVo = new StaffVo()
                    {
                        Id = data.Id,
                        Name = data.Name,
                        Phone = data.Phone,
                        Status = data.Status,
                        DeptId = data.DeptId,
                        DeptName = data.DeptName,
                        Gender = data.Gender,
                        Address = data.Address,
                        AddTime = data.AddTime,
                        LastUpdateTime = data.LastUpdateTime
                    };
                    staffVos.Add(staffVo);
                }
            }
            return BizVo.Success(staffVos);
        }

        /// <summary>
        /// 根据部门ID和姓名分页获取员工列表
        /// </summary>
        /// <param name="keyword">姓名</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="pageSize">页大小</param>
        /// <returns></returns>
        public BizVo<List<StaffVo>> GetAllByPage(string keyword, int pageIndex = 1, int pageSize = 50)
        {
            // Same checks as the department listing; the keyword, page index and page size are
            // passed through unchanged, with defaults of page 1 and 50 rows.
            var remote = AttendanceStaffHttpService.List(keyword, pageIndex, pageSize);
            if (remote == null || remote.StatusCode == 408)
                return BizVo.Failure<List<StaffVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            if (remote.StatusCode != 200)
                return BizVo.Failure<List<StaffVo>>("服务器发生错了");
            var httpData = remote.Body;
            if (httpData == null)
                return BizVo.Failure<List<StaffVo>>("服务器发生错了,原因：无效数据");
            if (httpData.Code != 1000)
                return BizVo.Failure<List<StaffVo>>(httpData.Code, httpData.Mistake);
            var staffVos = new List<StaffVo>();
            var datas = httpData.Data;
            if (datas != null && datas.Count > 0)
            {
                foreach (var data in datas)
                {
                    // Unlike the department listing, this copy also carries RegisterCount; Remark
                    // is still left unset.
                    var staffVo = new StaffVo()
                    {
                        Id = data.Id,
                        Name = data.Name,
                        Phone = data.Phone,
                        Status = data.Status,
                        DeptId = data.DeptId,
                        DeptName = data.DeptName,
                        Gender = data.Gender,
                        Address = data.Address,
                        AddTime = data.AddTime,
                        LastUpdateTime = data.LastUpdateTime,
                        RegisterCount=data.RegisterCount
                    };
                    staffVos.Add(staffVo);
                }
            }
            return BizVo.Success(staffVos);
        }

        /// <summary>
        /// 添加员工
        /// </summary>
        /// <param name="staffVo"></param>
        /// <returns></returns>
        public BizVo Add(StaffVo staffVo)
        {
            // Only the name is validated locally; staffVo itself is dereferenced directly, so a
            // null argument throws instead of returning a failure.
            if (string.IsNullOrWhiteSpace(staffVo.Name))
                return BizVo.Failure("员工名称不能为空");

            // A null Gender becomes 1 and a null Status becomes 0, so the remote always receives
            // both; a StaffVo with Gender null and Status 2 is sent as Gender 1, Status 2.
            var addDto = new AddStaffRDTO()
            {
                Name = staffVo.Name,
                Remark = staffVo.Remark,
                Phone = staffVo.Phone,
                DeptId = staffVo.DeptId,
                Gender = staffVo.Gender??1,
                Address = staffVo.Address,
                Status = staffVo.Status??0
            };
            var remote = AttendanceStaffHttpService.Add(addDto);
            if (remote == null || remote.StatusCode == 408)
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            if (remote.StatusCode != 200)
                return BizVo.Failure("服务器发生错了");

            var httpData = remote.Body;
            if (httpData == null)
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            if (httpData.Code != 1000)
                return BizVo.Failure(httpData.Code, httpData.Mistake);

            // For writes, Success carries no data and the body's Data is not read.
            return BizVo.Success();
        }

        /// <summary>
        /// 修改员工
        /// </summary>
        /// <param name="staffVo"></param>
        /// <returns></returns>
        public BizVo Edit(StaffVo staffVo)
        {
            // Id is checked before Name, so a StaffVo missing both reports only the Id error.
            if (string.IsNullOrWhiteSpace(staffVo.Id))
                return BizVo.Failure("员工ID不能为空");
            if (string.IsNullOrWhiteSpace(staffVo.Name))
                return BizVo.Failure("员工名称不能为空");

            // Same defaulting as Add: a null Gender or Status is replaced with 1 or 0, so an edit
            // never sends them unset.
            var updateDto = new EditStaffRDTO()
            {
                Id = staffVo.Id,
                Name = staffVo.Name,
                Remark = staffVo.Remark,
                Phone = staffVo.Phone,
                DeptId = staffVo.DeptId,
                Gender = staffVo.Gender ?? 1,
                Address = staffVo.Address,
                Status = staffVo.Status ?? 0
            };
            var remote = AttendanceStaffHttpService.Edit(updateDto);
            if (remote == null || remote.StatusCode == 408)
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            if (remote.StatusCode != 200)
                return BizVo.Failure("服务器发生错了");
            var httpData = remote.Body;
            if (httpData == null)
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            if (httpData.Code != 1000)
                return BizVo.Failure(httpData.Code, httpData.Mistake);
            return BizVo.Success();
        }

        /// <summary>
        /// 删除指定员工
        /// </summary>
        /// <param name="id">员工编号</param>
        public BizVo Remove(string id)
        {
            // The id is passed to the remote with no local check.
            var remote = AttendanceStaffHttpService.Del(id);
            if (remote == null || remote.StatusCode == 408)
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            if (remote.StatusCode != 200)
                return BizVo.Failure("服务器发生错了");
            var httpData = remote.Body;
            if (httpData == null)
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            if (httpData.Code != 1000)
                return BizVo.Failure(httpData.Code, httpData.Mistake);

            return BizVo.Success();
        }

        /// <summary>
        /// 获取员工详情
        /// </summary>
        /// <returns></returns>
        public BizVo<StaffVo> GetStaffDetail(string staffId)
        {
            var remote = AttendanceStaffHttpService.View(staffId);
            if (remote == null || remote.StatusCode == 408)
                return BizVo.Failure<StaffVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            if (remote.StatusCode != 200)
            {
                return BizVo.Failure<StaffVo>("服务器发生错了");
            }
            var httpData = remote.Body;
            if (httpData == null)
                return BizVo.Failure<StaffVo>("服务器发生错了,原因：无效数据");
            if (httpData.Code != 1000)
                return BizVo.Failure<StaffVo>(httpData.Code, httpData.Mistake);
            // For a single record, a null Data after a success code is an invalid-data failure,
            // unlike the list methods, where missing Data yields an empty list.
            if (httpData.Data == null)
            {
                return BizVo.Failure<StaffVo>("服务器发生错了,原因：无效数据");
            }
            var data = httpData.Data;
            // This copy includes Remark, which both list methods omit, but not RegisterCount.
            var staffDetailVo = new StaffVo()
            {
                Id = data.Id,
                Name = data.Name,
                Phone = data.Phone,
                Status = data.Status,
                DeptId = data.DeptId,
                DeptName = data.DeptName,
                Gender = data.Gender,
                Address = data.Address,
                AddTime = data.AddTime,
                Remark = data.Remark,
                LastUpdateTime = data.LastUpdateTime
            };
            return BizVo.Success(staffDetailVo);
        }
    }
}

/*
 * Forwards department list, add, edit and remove calls to the injected AttendanceDeptHttpService
 * and passes each remote result to RemoteResults. The list copies every field into DeptVo. Add and
 * edit copy DeptVo into request objects, replacing missing salaries with 0.
 */
namespace Syrenix.Biz.Service
{
    using System.Collections.Generic;
    using Syrenix.SDK.Inject.Annotation;
    using Syrenix.Biz.Model.Remote.RDTO;
    using Syrenix.Biz.Model.Vo;

    /// <summary>
    /// Wraps the attendance department remote service and turns its responses into BizVo results.
    /// </summary>
    [InjectService]
    public class AttendanceDeptService
    {
        /// <summary>
        /// Injected dependency that every method calls through.
        /// </summary>
        [InjectProperty]
        public AttendanceDeptHttpService AttendanceDeptHttpService { get; set; }

        /**
         * 部门简单列表 - 不分页
         */
        public BizVo<List<DeptVo>> GetSimpleList()
        {
            // Fields are copied as they arrive, without the 0 defaults that Add and Edit apply.
            return RemoteResults.MapList(this.AttendanceDeptHttpService.SimpleList(null), item => new DeptVo
            {
                Id = item.Id,
                Name = item.Name,
                StaffCount = item.StaffCount,
                AllTimeSalary = item.AllTimeSalary,
                PartTimeSalary = item.PartTimeSalary,
                EarlyTimeSalary = item.EarlyTimeSalary,
                Status = item.Status,
                Remark = item.Remark,
                AddTime = item.AddTime,
                LastUpdateTime = item.LastUpdateTime
            });
        }

        /**
         * 新增部门
         */
        public BizVo Add(DeptVo deptVo)
        {
            // Missing salaries and status become 0 before sending. For example, a DeptVo with
            // AllTimeSalary null and Status null is sent with both set to 0.
            return RemoteResults.ToBizVo(this.AttendanceDeptHttpService.Add(new AddDeptRDTO
            {
                Name = deptVo.Name,
                AllTimeSalary = deptVo.AllTimeSalary ?? 0,
                PartTimeSalary = deptVo.PartTimeSalary ?? 0,
                EarlyTimeSalary = deptVo.EarlyTimeSalary ?? 0,
                Status = deptVo.Status ?? 0,
                Remark = deptVo.Remark
            }));
        }

        /**
         * 修改部门
         */
        public BizVo Edit(DeptVo deptVo)
        {
            // Unlike Add, Status is passed through with no 0 default, while the three salaries
            // still default to 0.
            return RemoteResults.ToBizVo(this.AttendanceDeptHttpService.Edit(new EditDeptRDTO
            {
                Id = deptVo.Id,
                Name = deptVo.Name,
                AllTimeSalary = deptVo.AllTimeSalary ?? 0,
                PartTimeSalary = deptVo.PartTimeSalary ?? 0,
                EarlyTimeSalary = deptVo.EarlyTimeSalary ?? 0,
                Status = deptVo.Status,
                Remark = deptVo.Remark
            }));
        }

        /**
         * 删除部门
         */
        public BizVo Remove(string id)
        {
            return RemoteResults.ToBizVo(this.AttendanceDeptHttpService.Del(id));
        }
    }
}

namespace Syrenix.Biz.Service
{
    using System.Collections.Generic;
    using Syrenix.SDK.Inject.Annotation;
    using Syrenix.Biz.Model.Vo;
    using Syrenix.Biz.Model.Remote.RDTO;

    /// <summary>
    /// Wraps the attendance department remote service and turns its responses into BizVo results.
    /// </summary>
    [InjectService]
    public class AttendanceDeptService
    {
        [InjectProperty]
        public AttendanceDeptHttpService AttendanceDeptHttpService { get; set; }

        /**
         * 部门简单列表 - 不分页
         */
        public BizVo<List<DeptVo>> GetSimpleList()
        {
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

        /// <summary>
        /// 添加部门
        /// </summary>
        public BizVo Add(DeptVo deptVo)
        {
            if (string.IsNullOrWhiteSpace(deptVo.Name))
                return BizVo.Failure("部门名称不能为空");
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

        /// <summary>
        /// 修改部门
        /// </summary>
        public BizVo Edit(DeptVo deptVo)
        {
            if (string.IsNullOrWhiteSpace(deptVo.Name))
                return BizVo.Failure("部门名称不能为空");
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

        /// <summary>
        /// 删除部门
        /// </summary>
        public BizVo Remove(string id)
        {
            return RemoteResults.ToBizVo(this.AttendanceDeptHttpService.Del(id));
        }
    }
}

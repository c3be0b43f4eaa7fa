/*
 * Maps the purchaser-staff endpoints (paged search, detail lookup, add, edit and removal) onto
 * BizVo results. Each method calls the injected PurchaserStaffHttpService once and applies an
 * ordered failure check. A null response or HTTP 408 gives a timeout, any other non-200 status
 * gives a generic failure, a null body gives invalid data, and a Code other than 1000 passes the
 * server's code and Mistake through. Passwords are passed through DESUtils.EncryptDES before they
 * are put into a request. Adding always encrypts both password fields, while editing sends only
 * the fields that are not blank. Successful reads are copied field by field into PurchaserStaffVo
 * objects.
 */
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Inject.Annotation;
using System.Collections.Generic;
using Syrenix.Biz.Support;


namespace Syrenix.Biz.Service
{
    /// <summary>
    /// 进货商员工管理
    /// </summary>
    [InjectService]
    public class PurchaserStaffService
    {
        /// <summary>
        /// Set by injection. Every method dereferences it without checking, so the service has to
        /// come from the injection framework.
        /// </summary>
        [InjectProperty]
        public PurchaserStaffHttpService PurchaserStaffHttpService { get; set; }

        /// <summary>
        /// 根据关键字分页查询员工
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public BizVo<List<PurchaserStaffVo>> GetAllPage(string keyword,int pageIndex = 1, int pageSize = 50)
        {
            // keyword, pageIndex and pageSize are forwarded unchanged. Callers that omit the
            // paging arguments get page 1 with 50 items per page.
            var response = this.PurchaserStaffHttpService.List(keyword, pageIndex, pageSize);

            // The checks run in order and the first match decides the failure. A null result means
            // every check passed.
            var failureBizVo = response == null || (int)response.StatusCode == 408
                ? BizVo.Failure<List<PurchaserStaffVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！")
                : (int)response.StatusCode != 200
                    ? BizVo.Failure<List<PurchaserStaffVo>>("服务器发生错了")
                    : (response.Body == null
                        ? BizVo.Failure<List<PurchaserStaffVo>>("服务器发生错了,原因：无效数据")
                        : (response.Body.Code != 1000
                            ? BizVo.Failure<List<PurchaserStaffVo>>(response.Body.Code, response.Body.Mistake)
                            : null));
            if (failureBizVo != null) return failureBizVo;

            // The result list starts empty and is returned even when nothing is added to it.
            var resultList = new List<PurchaserStaffVo>();
            var data = response.Body.Data;
            // A null Data and an empty Data both give a successful empty list, not a failure.
            if (data != null && data.Count > 0)
            {
                foreach (var item in data)
                {
                    // Status is copied directly. Unlike the role mapping, no default is
                    // substituted here.
                    var purchaserStaffVo = new PurchaserStaffVo()
                    {
                        Id = item.Id,
                        StaffName = item.StaffName,
                        StaffCode = item.StaffCode,
                        StaffPhone = item.StaffPhone,
                        Username = item.Username,
                        RoleId = item.RoleId,
                        RoleName = item.RoleName,
                        Status = item.Status,
                        Description = item.Description,
                        AddTime = item.AddTime,
                        LastUpdateTime = item.LastUpdateTime,
                    };
                    resultList.Add(purchaserStaffVo);
                }
            }

            return BizVo.Success(resultList);
        }

        /// <summary>
        /// 根据Id查询员工详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BizVo<PurchaserStaffVo> GetStafferDetail(string id)
        {
            // id is forwarded as given. An unknown id is reported through the server's Code and
            // Mistake.
            var response = this.PurchaserStaffHttpService.View(id);

            // This is the same ordered failure chain, typed for a single PurchaserStaffVo.
            var failureBizVo = response == null || (int)response.StatusCode == 408
                ? BizVo.Failure<PurchaserStaffVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！")
                : (int)response.StatusCode != 200
                    ? BizVo.Failure<PurchaserStaffVo>("服务器发生错了")
                    : (response.Body == null
                        ? BizVo.Failure<PurchaserStaffVo>("服务器发生错了,原因：无效数据")
                        : (response.Body.Code != 1000
                            ? BizVo.Failure<PurchaserStaffVo>(response.Body.Code, response.Body.Mistake)
                            : null));

            if (failureBizVo != null) return failureBizVo;

            // Unlike the list query, a missing Data here counts as a failure, because there is no
            // staff record to wrap.
            if (response.Body.Data == null)
            {
                return BizVo.Failure<PurchaserStaffVo>("服务器发生错了,原因：无效数据");
            }

            var data = response.Body.Data;
            // RoleId and RoleName are both copied, so the caller can show the role without a
            // second lookup.
            return BizVo.Success(new PurchaserStaffVo()
            {
                Id = data.Id,
                StaffName = data.StaffName,
                StaffCode = data.StaffCode,
                StaffPhone = data.StaffPhone,
                Username = data.Username,
                RoleId=data.RoleId,
                RoleName = data.RoleName,
                Status = data.Status,
                Description = data.Description,
                AddTime = data.AddTime,
                LastUpdateTime = data.LastUpdateTime,
            });
        }

        /// <summary>
        /// 添加员工
        /// </summary>
        /// <param name="purchaserStaffVo"></param>
        /// <returns></returns>
        public BizVo AddStaffer(PurchaserStaffVo purchaserStaffVo)
        {
            //请求远程接口
            var addPurchaserStaffRDTO = new AddPurchaserStaffRDTO()
            {
                StaffName = purchaserStaffVo.StaffName,
                StaffCode = purchaserStaffVo.StaffCode,
                StaffPhone=purchaserStaffVo.StaffPhone,
                RoleId = purchaserStaffVo.RoleId,
                Password = DESUtils.EncryptDES(purchaserStaffVo.Password),
                ConfirmPassword=DESUtils.EncryptDES(purchaserStaffVo.ConfrimPassword),
                Status = purchaserStaffVo.Status,
                Description = purchaserStaffVo.Description,
            };

            // By this point both password fields hold EncryptDES output, and the plain values from
            // purchaserStaffVo are not copied into the request.
            var response = PurchaserStaffHttpService.AddStaff(addPurchaserStaffRDTO);
            // Add returns no data, so the non-generic failure chain is used.
            var failureBizVo = response == null || (int)response.StatusCode == 408
                ? BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！")
                : ((int)response.StatusCode != 200
                    ? BizVo.Failure("服务器发生错了")
                    : response.Body == null
                        ? BizVo.Failure("服务器发生错了,原因：无效数据")
                        : response.Body.Code != 1000
                            ? BizVo.Failure(response.Body.Code, response.Body.Mistake)
                            : null);

            if (failureBizVo != null) return failureBizVo;

            // The success carries no payload, so the new staff member's id is not returned here.
            return BizVo.Success();
        }

        /// <summary>
        /// 编辑员工
        /// </summary>
        /// <param name="purchaserStaffVo"></param>
        /// <returns></returns>
        public BizVo EditStaffer(PurchaserStaffVo purchaserStaffVo)
        {
            //请求远程接口
            var editPurchaserStaffRDTO = new EditPurchaserStaffRDTO()
            {
                Id = purchaserStaffVo.Id,
                StaffName = purchaserStaffVo.StaffName,
                StaffCode = purchaserStaffVo.StaffCode,
                StaffPhone = purchaserStaffVo.StaffPhone,
                RoleId = purchaserStaffVo.RoleId,
                Status = purchaserStaffVo.Status,
                Description = purchaserStaffVo.Description,
            };

            // A password that is null, empty or only whitespace is left unset in the request. The
            // two password fields are checked separately, so one can be sent while the other is
            // not.
            if (!string.IsNullOrWhiteSpace(purchaserStaffVo.Password))
            {
                editPurchaserStaffRDTO.Password = DESUtils.EncryptDES(purchaserStaffVo.Password);
            }
            if (!string.IsNullOrWhiteSpace(purchaserStaffVo.ConfrimPassword))
            {
                editPurchaserStaffRDTO.ConfirmPassword = DESUtils.EncryptDES(purchaserStaffVo.ConfrimPassword);
            }

            // The request carries Id plus every profile field, and the password fields only when
            // they were set above.
            var response = PurchaserStaffHttpService.EditStaff(editPurchaserStaffRDTO);

            // Same ordered check. Server-side rejections such as validation errors come back as
            // their own code and Mistake.
            var failureBizVo = response == null || (int)response.StatusCode == 408
                ? BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！")
                : ((int)response.StatusCode != 200
                    ? BizVo.Failure("服务器发生错了")
                    : response.Body == null
                        ? BizVo.Failure("服务器发生错了,原因：无效数据")
                        : response.Body.Code != 1000
                            ? BizVo.Failure(response.Body.Code, response.Body.Mistake)
                            : null);
            if (failureBizVo != null) return failureBizVo;

            return BizVo.Success();
        }

        /// <summary>
        /// 删除员工
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BizVo RemoveStaffer(string id)
        {
            // id is forwarded unchanged to the delete call.
            var response = PurchaserStaffHttpService.DelStaff(id);
            var failureBizVo = response == null || (int)response.StatusCode == 408
                ? BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！")
                : ((int)response.StatusCode != 200
                    ? BizVo.Failure("服务器发生错了")
                    : response.Body == null
                        ? BizVo.Failure("服务器发生错了,原因：无效数据")
                        : response.Body.Code != 1000
                            ? BizVo.Failure(response.Body.Code, response.Body.Mistake)
                            : null);

            // Only a 200 response with Code 1000 reaches the success line below.
            if (failureBizVo != null) return failureBizVo;

            return BizVo.Success();
        }
    }
}

/*
 * Wraps a remote phone book HTTP API for the business layer. Each public method makes one call on
 * the injected PhoneBookHttpService and turns the response into a BizVo result. All methods check
 * the response in the same order: a null response or a RequestTimeout status gives a timeout
 * failure, and any other non-OK status gives a generic server error. After that, a null body gives
 * an invalid-data error, and a body code other than 1000 passes the remote code and message back
 * to the caller. Only when every check passes are records mapped to PhoneBookVo, or, for export,
 * the returned URL downloaded to a local file.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Vo;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.Biz.Support;

namespace Syrenix.Biz.Service
{
    [InjectService]
    public class PhoneBookService
    {

        /// <summary>
        /// Every method dereferences this property without a null check, so it must be assigned
        /// before any call or a NullReferenceException is thrown.
        /// </summary>
        [InjectProperty]
        public PhoneBookHttpService PhoneBookHttpService { get; set; }

        /// <summary>
        /// 获取所有记录，根据条件筛选，分页显示
        /// </summary>
        public BizVo<List<PhoneBookVo>> GetAllByPage(string keyword, string phoneBookGroupId, int pageIndex = 1, int pageSize = 50)
        {
            // Paging values go to the remote call unchanged, with no range check here; when
            // callers omit them the defaults request page 1 with 50 rows.
            var response = this.PhoneBookHttpService.List(keyword, phoneBookGroupId, pageIndex, pageSize);
            // The null test must come first: the || short-circuits, so StatusCode is never read on
            // a null response.
            if (response == null || response.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<List<PhoneBookVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<List<PhoneBookVo>>("服务器发生错了");
            }
            var remote = response.Body;
            if (remote == null)
            {
                return BizVo.Failure<List<PhoneBookVo>>("服务器发生错了,原因：无效数据");
            }
            // 1000 is the only body code treated as success here; any other code becomes a failure
            // carrying the remote's own code and message.
            if (remote.Code != 1000)
            {
                return BizVo.Failure<List<PhoneBookVo>>(remote.Code, remote.Mistake);
            }
            var list = new List<PhoneBookVo>();
            var data = remote.Data;
            // A null or empty Data list is not an error: the method still returns Success, with an
            // empty list.
            if (data != null && data.Count > 0)
            {
                foreach (var phoneBook in data)
                {
                    list.Add(new PhoneBookVo()
                    {
                        Id = phoneBook.Id,
                        ContactName = phoneBook.ContactName,
                        ContactPhone = phoneBook.ContactPhone,
                        Gender = phoneBook.Gender ?? 1,
                        Address = phoneBook.Address,
                        Remark = phoneBook.Remark,
                        PhoneBookGroupId = phoneBook.PhoneBookGroupId,
                        PhoneBookGroupName = phoneBook.PhoneBookGroupName,
                        WorkerId = phoneBook.WorkerId,
                        WorkerName = phoneBook.WorkerName,
                        AddTime = phoneBook.AddTime,
                        LastUpdateTime = phoneBook.LastUpdateTime,
                    });
                }
            }
            return BizVo.Success(list);
        }

        /// <summary>
        /// 获取简单信息
        /// </summary>
        public BizVo<List<PhoneBookVo>> GetSimpleList(string keyword)
        {
            // The same four checks as GetAllByPage apply, but only Id, ContactName and
            // ContactPhone are copied, so every other PhoneBookVo field keeps its default value.
            var response = this.PhoneBookHttpService.ListSimple(keyword);
            if (response == null || response.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<List<PhoneBookVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<List<PhoneBookVo>>("服务器发生错了");
            }
            var remote = response.Body;
            if (remote == null)
            {
                return BizVo.Failure<List<PhoneBookVo>>("服务器发生错了,原因：无效数据");
            }
            if (remote.Code != 1000)
            {
                return BizVo.Failure<List<PhoneBookVo>>(remote.Code, remote.Mistake);
            }
            var list = new List<PhoneBookVo>();
            var data = remote.Data;
            if (data != null && data.Count > 0)
            {
                foreach (var phoneBook in data)
                {
                    list.Add(new PhoneBookVo()
                    {
                        Id = phoneBook.Id,
                        ContactName = phoneBook.ContactName,
                        ContactPhone = phoneBook.ContactPhone,
                    });
                }
            }
            return BizVo.Success(list);
        }

        /// <summary>
        /// 导出
        /// </summary>
        public BizVo Export(string keyword, string phoneBookGroupId, string saveFileName)
        {
            // Export takes no paging arguments; the remote returns a download location in Data
            // instead of records.
            var response = this.PhoneBookHttpService.ListExport(keyword, phoneBookGroupId);
            if (response == null || response.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var remote = response.Body;
            if (remote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (remote.Code != 1000)
            {
                return BizVo.Failure(remote.Code, remote.Mistake);
            }
            // The export file is fetched by a second HTTP request to this URL; a null or malformed
            // URL makes WebRequest.Create throw, which the catch below turns into a failure.
            var url = remote.Data;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                HttpWebResponse response2 = (HttpWebResponse)request.GetResponse();
                System.IO.Stream stream = response2.GetResponseStream();
                //创建本地文件写入流 
                System.IO.Stream stream2 = new System.IO.FileStream(saveFileName, System.IO.FileMode.Create);
                byte[] buffer = new byte[1024];
                // Copies in 1024-byte chunks until Read returns 0 at end of stream. For example, a
                // 2500-byte download is read as 1024, 1024 and 452 bytes, and the fourth Read
                // returns 0 and ends the loop.
                int size = stream.Read(buffer, 0, buffer.Length);
                while (size > 0)
                {
                    stream2.Write(buffer, 0, size);
                    size = stream.Read(buffer, 0, buffer.Length);
                }
                stream2.Close();
                stream.Close();
                response2.Close();
                request.Abort();
            }
            catch (Exception ex)
            {
                // Any exception from the request, the response, the file creation or the copy loop
                // becomes a failure carrying the exception message rather than propagating to the
                // caller.
                return BizVo.Failure("保存文件失败。原因：" + ex.Message);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// Builds the add request from the view object without an Id; the remote assigns identity.
        /// Name, phone and group are passed through without any check here.
        /// </summary>
        public BizVo AddPhoneBook(PhoneBookVo phoneBookVo)
        {
            var data = new Model.Remote.RDTO.AddPhoneBookRDTO();
            data.ContactName = phoneBookVo.ContactName;
            data.ContactPhone = phoneBookVo.ContactPhone;
            data.Gender = phoneBookVo.Gender ?? 1;
            data.Address = phoneBookVo.Address;
            data.Remark = phoneBookVo.Remark;
            data.PhoneBookGroupId = phoneBookVo.PhoneBookGroupId;
            var response = this.PhoneBookHttpService.Add(data);
            if (response == null || response.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var remote = response.Body;
            if (remote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (remote.Code != 1000)
            {
                return BizVo.Failure(remote.Code, remote.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// Same mapping as AddPhoneBook plus Id, which tells the remote which record to overwrite;
        /// an empty or wrong Id is not caught here and surfaces only through the remote's code.
        /// </summary>
        public BizVo EditPhoneBook(PhoneBookVo phoneBookVo)
        {
            var data = new Model.Remote.RDTO.EditPhoneBookRDTO();
            data.Id = phoneBookVo.Id;
            data.ContactName = phoneBookVo.ContactName;
            data.ContactPhone = phoneBookVo.ContactPhone;
            data.Gender = phoneBookVo.Gender ?? 1;
            data.Address = phoneBookVo.Address;
            data.Remark = phoneBookVo.Remark;
            data.PhoneBookGroupId = phoneBookVo.PhoneBookGroupId;
            var response = this.PhoneBookHttpService.Edit(data);
            if (response == null || response.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var remote = response.Body;
            if (remote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (remote.Code != 1000)
            {
                return BizVo.Failure(remote.Code, remote.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// Unlike the list methods, a success code with null Data is treated as a failure here,
        /// because there is no empty value to return for a single record.
        /// </summary>
        public BizVo<PhoneBookVo> GetDetail(string id)
        {
            var response = this.PhoneBookHttpService.View(id);
            if (response == null || response.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<PhoneBookVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<PhoneBookVo>("服务器发生错了");
            }
            var remote = response.Body;
            if (remote == null)
            {
                return BizVo.Failure<PhoneBookVo>("服务器发生错了,原因：无效数据");
            }
            if (remote.Code != 1000)
            {
                return BizVo.Failure<PhoneBookVo>(remote.Code, remote.Mistake);
            }
            if (remote.Data == null)
            {
                return BizVo.Failure<PhoneBookVo>("服务器发生错了,原因：无效数据");
            }

            var phoneBook = remote.Data;
            // Gender is copied as received, without the default of 1 used elsewhere.
            // PhoneBookGroupName and LastUpdateTime are not mapped, so they stay at their defaults
            // even when the remote sends them.
            return BizVo.Success(new PhoneBookVo()
            {
                Id = phoneBook.Id,
                ContactName = phoneBook.ContactName,
                ContactPhone = phoneBook.ContactPhone,
                Gender = phoneBook.Gender,
                Address = phoneBook.Address,
                Remark = phoneBook.Remark,
                PhoneBookGroupId = phoneBook.PhoneBookGroupId,
                WorkerId = phoneBook.WorkerId,
                WorkerName = phoneBook.WorkerName,
                AddTime = phoneBook.AddTime,
            });
        }

        /// <summary>
        /// 转移到到指定电话本分组
        /// </summary>
        public BizVo Move(string ids, string phoneBookGroupId)
        {
            // ids is one string passed through unchanged; how several ids are combined in it is
            // left to the remote.
            var response = this.PhoneBookHttpService.Move(ids, phoneBookGroupId);
            if (response == null || response.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var remote = response.Body;
            if (remote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (remote.Code != 1000)
            {
                return BizVo.Failure(remote.Code, remote.Mistake);
            }
            return BizVo.Success();
        }

        public BizVo Remove(string id)
        {
            // Deletes one record by id; success means only that the remote returned 1000, and no
            // local data is changed.
            var response = this.PhoneBookHttpService.Del(id);
            if (response == null || response.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var remote = response.Body;
            if (remote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (remote.Code != 1000)
            {
                return BizVo.Failure(remote.Code, remote.Mistake);
            }
            return BizVo.Success();
        }

        public BizVo RemoveBatch(string ids)
        {
            // Batch counterpart of Remove: the whole ids string goes in a single remote call, so
            // one code decides success or failure for the entire batch.
            var response = this.PhoneBookHttpService.DeleteBatch(ids);
            if (response == null || response.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var remote = response.Body;
            if (remote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (remote.Code != 1000)
            {
                return BizVo.Failure(remote.Code, remote.Mistake);
            }
            return BizVo.Success();
        }

    }

}

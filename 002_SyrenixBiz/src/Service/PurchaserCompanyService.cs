/*
 * Loads and saves the purchaser's company profile through the remote HTTP service and mirrors it
 * into a local LiteDB file. Info asks the server first; on a valid reply it fills a view object,
 * upserts the single record in the "PurchaserCompany" collection and copies display fields into
 * the first "Authority" record. Save runs the other way: it writes the local record first, sends
 * the same values to the server, and after a valid reply rewrites the local avatar and the
 * authority fields from the server's data. Both methods clear two LocalSession caches after these
 * writes, and every failure comes back as a BizVo.Failure rather than an exception.
 */
using LiteDB;
using Syrenix.SDK;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;
using Newtonsoft.Json;
using Syrenix.SDK.Enumerate;
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Utils;
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Support;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;

namespace Syrenix.Biz.Service
{
    [InjectService]
    public class PurchaserCompanyService
    {
        /// <summary>
        /// Both methods call this client without a null check, so it must be set by injection
        /// before Info or Save runs.
        /// </summary>
        [InjectProperty]
        public PurchaserCompanyHttpService PurchaserCompanyHttpService{get;set;}

        /// <summary>
        /// Returns the server's view of the company and refreshes the local copies; the checks run
        /// in a fixed order, and any failing check returns before the database is touched.
        /// </summary>
        public BizVo<PurchaserCompanyVo> Info()
        {
            PurchaserCompanyVo purchaserCompanyVo = new PurchaserCompanyVo();

            // The database is opened before the remote call, and the using block disposes it on
            // every return path, the early failures included.
            using (LiteDatabase localDatabase = DbCenterUtils.Open())
            {
                RemoteResponse<HttpRemote<PurchaserCompanyRespRO>> remote = this.PurchaserCompanyHttpService.Info();
                // A null response and a timeout both count as a network problem and carry
                // CommonRemoteTimeout; any other non-OK status falls to the generic server-error
                // message below.
                if (remote == null || remote.StatusCode == RemoteStatusCode.TIMEOUT)
                {
                    return BizVo.Failure<PurchaserCompanyVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
                }

                if (remote.StatusCode != RemoteStatusCode.OK)
                {
                    return BizVo.Failure<PurchaserCompanyVo>("服务器发生错了");
                }

                HttpRemote<PurchaserCompanyRespRO> httpResp = remote.Body;
                if(httpResp == null)
                {
                    return BizVo.Failure<PurchaserCompanyVo>("服务器发生错了,原因：无效数据");
                }
                // 1000 is the code this method treats as success; any other code is passed through
                // together with the server's Mistake text.
                if(httpResp.Code != 1000)
                {
                    return BizVo.Failure<PurchaserCompanyVo>(httpResp.Code,httpResp.Mistake);
                }
                if(httpResp.Data == null)
                {
                    return BizVo.Failure<PurchaserCompanyVo>("服务器发生错了,原因：无效数据");
                }

                // Data was checked for null just above, so from here on every field copy reads
                // from a real server object.
                PurchaserCompanyRespRO purchaserCompanyRespRO = httpResp.Data;
                if(purchaserCompanyRespRO != null)
                {
                    purchaserCompanyVo.Id = purchaserCompanyRespRO.Id;
                    purchaserCompanyVo.CompanyName = purchaserCompanyRespRO.CompanyName;
                    purchaserCompanyVo.Address = purchaserCompanyRespRO.Address;
                    purchaserCompanyVo.Avatar = purchaserCompanyRespRO.Avatar;
                    purchaserCompanyVo.Region = purchaserCompanyRespRO.Region;
                    purchaserCompanyVo.Contact = purchaserCompanyRespRO.Contact;
                    purchaserCompanyVo.Description = purchaserCompanyRespRO.Description;
                    purchaserCompanyVo.Phone = purchaserCompanyRespRO.Phone;
                    purchaserCompanyVo.Avatar = purchaserCompanyRespRO.Avatar;

                    ILiteCollection<PurchaserCompanyLite> purchaserCompanyLiteCollection = localDatabase.GetCollection<PurchaserCompanyLite>("PurchaserCompany");
                    // Query.All in ascending order makes FindOne return the first document by id,
                    // or null when the collection is empty, so this collection is handled as
                    // holding one company record.
                    PurchaserCompanyLite purchaserCompanyLite = purchaserCompanyLiteCollection.FindOne(LiteDB.Query.All(LiteDB.Query.Ascending));
                    if(purchaserCompanyLite == null)
                    {
                        purchaserCompanyLite = new PurchaserCompanyLite();
                        // The local record is keyed by LocalSession.PurchaserId, while the
                        // server's Id is only copied into the returned view object.
                        purchaserCompanyLite.Id = LocalSession.PurchaserId;
                        purchaserCompanyLite.CompanyName = purchaserCompanyRespRO.CompanyName;
                        purchaserCompanyLite.Address = purchaserCompanyRespRO.Address;
                        purchaserCompanyLite.Avatar = purchaserCompanyRespRO.Avatar;
                        purchaserCompanyLite.Region = purchaserCompanyRespRO.Region;
                        purchaserCompanyLite.Contact = purchaserCompanyRespRO.Contact;
                        purchaserCompanyLite.Description = purchaserCompanyRespRO.Description;
                        purchaserCompanyLite.Phone = purchaserCompanyRespRO.Phone;
                        purchaserCompanyLite.Avatar = purchaserCompanyRespRO.Avatar;
                        purchaserCompanyLiteCollection.Insert(purchaserCompanyLite);
                    }
                    else
                    {
                        purchaserCompanyLite.CompanyName = purchaserCompanyRespRO.CompanyName;
                        purchaserCompanyLite.Address = purchaserCompanyRespRO.Address;
                        purchaserCompanyLite.Avatar = purchaserCompanyRespRO.Avatar;
                        purchaserCompanyLite.Region = purchaserCompanyRespRO.Region;
                        purchaserCompanyLite.Contact = purchaserCompanyRespRO.Contact;
                        purchaserCompanyLite.Description = purchaserCompanyRespRO.Description;
                        purchaserCompanyLite.Phone = purchaserCompanyRespRO.Phone;
                        purchaserCompanyLite.Avatar = purchaserCompanyRespRO.Avatar;
                        // Update writes back the existing document under its stored id, so the
                        // first record is overwritten and no second one is added.
                        purchaserCompanyLiteCollection.Update(purchaserCompanyLite);
                    }

                    ILiteCollection<AuthorityLite> authorityCollection = localDatabase.GetCollection<AuthorityLite> ("Authority");
                    // The Authority collection is expected to hold a record already; if it is
                    // empty, FindOne returns null and the next line throws.
                    AuthorityLite authorityLite = authorityCollection.FindOne(LiteDB.Query.All(LiteDB.Query.Ascending));
                    authorityLite.CompanyAvatar = purchaserCompanyRespRO.Avatar;
                    authorityLite.CompanyName = purchaserCompanyRespRO.CompanyName;
                    authorityLite.CompanyContact = purchaserCompanyRespRO.Contact;
                    authorityLite.CompanyContactPhone = purchaserCompanyRespRO.Phone;
                    // FullAddress comes only from the server reply and goes only into the
                    // authority record, since neither the company record nor the view object
                    // carries it.
                    authorityLite.CompanyFullAddress = purchaserCompanyRespRO.FullAddress;
                    authorityCollection.Update(authorityLite);

                    // Both caches are cleared after both collections have been written, so nothing
                    // is cleared when an earlier check returned.
                    LocalSession.ClearPurchaserCompanyCache();
                    LocalSession.ClearAuthorityLiteCache();
                }
            }

            // If any check fails, the method returns before this point; reaching it means the
            // fields were copied from the server reply.
            return BizVo.Success<PurchaserCompanyVo>(purchaserCompanyVo); 
        }

        /// <summary>
        /// Writes the given values locally, then sends them to the server; a failed remote call
        /// leaves the new local values in place, because the local write is not undone.
        /// </summary>
        public BizVo<PurchaserCompanyVo> Save(string companyName,string phone,string contact,string region,string address,string description,string avatar)
        {
            using (LiteDatabase localDatabase = DbCenterUtils.Open())
            {
                ILiteCollection<PurchaserCompanyLite> purchaserCompanyLiteCollection = localDatabase.GetCollection<PurchaserCompanyLite>("PurchaserCompany");
                PurchaserCompanyLite purchaserCompanyLite = purchaserCompanyLiteCollection.FindOne(LiteDB.Query.All(LiteDB.Query.Ascending));
                // Holds 1 when the insert or update succeeded and 0 otherwise, and it decides the
                // early failure return below.
                int affectedRows = 0;
                if(purchaserCompanyLite == null)
                {
                     purchaserCompanyLite = new PurchaserCompanyLite();
                    purchaserCompanyLite.Id = LocalSession.PurchaserId;
                    purchaserCompanyLite.CompanyName = companyName;
                    purchaserCompanyLite.Address = address;
                    purchaserCompanyLite.Avatar = avatar;
                    purchaserCompanyLite.Region = region;
                    purchaserCompanyLite.Contact = contact;
                    purchaserCompanyLite.Description = description;
                    purchaserCompanyLite.Phone = phone;
                    // Insert returns the new document's id as a BsonValue; any non-null value
                    // counts as one written row.
                    affectedRows = purchaserCompanyLiteCollection.Insert(purchaserCompanyLite) != null ? 1 : 0;
                }
                else
                {
                    purchaserCompanyLite.CompanyName = companyName;
                    purchaserCompanyLite.Address = address;
                    purchaserCompanyLite.Avatar = avatar;
                    purchaserCompanyLite.Region = region;
                    purchaserCompanyLite.Contact = contact;
                    purchaserCompanyLite.Description = description;
                    purchaserCompanyLite.Phone = phone;
                    // Update returns false when no document with this record's id exists, which
                    // becomes 0 here.
                    affectedRows = purchaserCompanyLiteCollection.Update(purchaserCompanyLite) ? 1 : 0;
                }

                if(affectedRows == 0)
                {
                    return BizVo.Failure<PurchaserCompanyVo>("保存公司信息失败");
                }

                PurchaserCompanyReqVo purchaserCompanyReqVo = new PurchaserCompanyReqVo();
                purchaserCompanyReqVo.CompanyName = companyName;
                purchaserCompanyReqVo.Phone = phone;
                purchaserCompanyReqVo.Contact = contact;
                purchaserCompanyReqVo.Address = address;
                purchaserCompanyReqVo.Region = region;
                purchaserCompanyReqVo.Description = description;
                purchaserCompanyReqVo.Avatar = avatar;
                // The request is sent only after the local write above has succeeded, so when the
                // server rejects the save the two sides hold different values.
                RemoteResponse<HttpRemote<PurchaserCompanyRespRO>> remote = this.PurchaserCompanyHttpService.Save(purchaserCompanyReqVo);
                if (remote == null || remote.StatusCode == RemoteStatusCode.TIMEOUT)
                {
                    return BizVo.Failure<PurchaserCompanyVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
                }

                if (remote.StatusCode != RemoteStatusCode.OK)
                {
                    return BizVo.Failure<PurchaserCompanyVo>("服务器发生错了");
                }

                HttpRemote<PurchaserCompanyRespRO> httpResp = remote.Body;
                if(httpResp == null)
                {
                    return BizVo.Failure<PurchaserCompanyVo>("服务器发生错了,原因：无效数据");
                }
                if(httpResp.Code != 1000)
                {
                    return BizVo.Failure<PurchaserCompanyVo>(httpResp.Code,httpResp.Mistake);
                }
                // On a 1000 code with no Data, the local record already holds the new values, yet
                // the method still reports failure.
                if(httpResp.Data == null)
                {
                    return BizVo.Failure<PurchaserCompanyVo>("服务器发生错了,原因：无效数据");
                }

                // The returned view object is built from the server's reply, not from the
                // arguments, so it shows what the server stored.
                PurchaserCompanyRespRO purchaserCompanyRespRO = httpResp.Data;
                PurchaserCompanyVo purchaserCompanyVo = new PurchaserCompanyVo();
                purchaserCompanyVo.Id = purchaserCompanyRespRO.Id;
                purchaserCompanyVo.CompanyName = purchaserCompanyRespRO.CompanyName;
                purchaserCompanyVo.Address = purchaserCompanyRespRO.Address;
                purchaserCompanyVo.Avatar = purchaserCompanyRespRO.Avatar;
                purchaserCompanyVo.Region = purchaserCompanyRespRO.Region;
                purchaserCompanyVo.Contact = purchaserCompanyRespRO.Contact;
                purchaserCompanyVo.Description = purchaserCompanyRespRO.Description;
                purchaserCompanyVo.Phone = purchaserCompanyRespRO.Phone;
                purchaserCompanyVo.Avatar = purchaserCompanyRespRO.Avatar;

                // The record is read again so that only the avatar is replaced with the server's
                // value; the other local fields keep the arguments passed in.
                purchaserCompanyLite = purchaserCompanyLiteCollection.FindOne(LiteDB.Query.All(LiteDB.Query.Ascending));
                purchaserCompanyLite.Avatar = purchaserCompanyRespRO.Avatar;
                affectedRows = purchaserCompanyLiteCollection.Update(purchaserCompanyLite) ? 1 : 0;

                // Unlike the company record, the authority fields take every value from the server
                // reply, and this record must already exist, as in Info.
                ILiteCollection<AuthorityLite> authorityCollection = localDatabase.GetCollection<AuthorityLite> ("Authority");
                AuthorityLite authorityLite = authorityCollection.FindOne(LiteDB.Query.All(LiteDB.Query.Ascending));
                authorityLite.CompanyAvatar = purchaserCompanyRespRO.Avatar;
                authorityLite.CompanyName = purchaserCompanyRespRO.CompanyName;
                authorityLite.CompanyContact = purchaserCompanyRespRO.Contact;
                authorityLite.CompanyContactPhone = purchaserCompanyRespRO.Phone;
                authorityLite.CompanyFullAddress = purchaserCompanyRespRO.FullAddress;
                authorityCollection.Update(authorityLite);

                // The caches are cleared before the final check, so they are cleared even when the
                // avatar update below reports 0.
                LocalSession.ClearPurchaserCompanyCache();
                LocalSession.ClearAuthorityLiteCache();

                // affectedRows now reflects only the avatar update; a 0 here returns failure
                // although the server save, the authority update and the cache clearing already
                // happened.
                if(affectedRows == 0)
                {
                    return BizVo.Failure<PurchaserCompanyVo>("保存公司信息失败");
                }
                return BizVo.Success<PurchaserCompanyVo>(purchaserCompanyVo);
            }
        }
    }
}

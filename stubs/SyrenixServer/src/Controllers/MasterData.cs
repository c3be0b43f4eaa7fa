// Stand-in for the remote server of Syrenix.Biz: master data (products, images, farmers, buyers,
// shippers, stock points, money accounts).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SyrenixServer.Controllers
{
    /// <summary>
    /// Main/Product, Main/Farmer, Main/Buyer, Main/Shipper, Main/Stock over the tables of the same
    /// names. Deleting a product, shipper or stock point needs the code of sendDelValidCode.
    /// Product features (batches) are the table "ProductFeature" {Id, Name, ProductId, Sequence,
    /// PrepareSingleVolume, FixSinglePrice, RankDifferPrice}.
    /// </summary>
    public class MasterData : IController
    {
        public void Map(Server s)
        {
            Crud products = new Crud(s, "Main/Product", "Product", "Name,Enabled,ImgUrl");
            products.List("list").List("listSimple", false).List("listOnlyProduct", false).List("detailList", false)
                .Map("first", r => products.Rows(r).FirstOrDefault())
                .View("view", "productId").Add("add").Edit("edit").SendCode("sendDelValidCode").Del("del", "Id", true);
            foreach (string name in new[] { "Farmer", "Buyer" })
            {
                string idParam = name.ToLower() + "Id";
                new Crud(s, "Main/" + name, name, "Name,Phone,Description", "Name,Phone")
                    .List("list").List("listSimple", false).List("listDrop", false, name.ToLower() + "Name")
                    .View("view", idParam).Add("add").Edit("edit").Del("del", idParam);
            }
            new Crud(s, "Main/Shipper", "Shipper", "Name,Phone,Enabled,Description", "Name,Phone")
                .List("list").List("listSimple", false).View("view", "shipperId").Add("add").Edit("edit").SendCode("sendDelValidCode").Del("del", "Id", true);
            new Crud(s, "Main/Stock", "Stock", "Name,Description,Enabled")
                .List("list").List("listSimple", false).View("view", "stockId").Add("add").Edit("edit").SendCode("sendDelValidCode").Del("del", "Id", true);
        }
    }

    /// <summary>
    /// Main/Image: upload keeps the file part "imageFile" and replies its URL, which GET serves
    /// without a token.
    /// </summary>
    public class Images : IController
    {
        private readonly ConcurrentDictionary<string, byte[]> files = new ConcurrentDictionary<string, byte[]>();

        public void Map(Server s)
        {
            s.Map("Main/Image/upload", r =>
            {
                byte[] bytes;
                if (!r.Files.TryGetValue("imageFile", out bytes))
                {
                    throw new Fail("请选择图片");
                }
                string name = Guid.NewGuid().ToString("N") + Path.GetExtension(r.Form["imageFile"]).ToLower();
                files[name] = bytes;
                return r.Context.Request.Url.GetLeftPart(UriPartial.Authority) + "/Main/Image/file/" + name;
            });
            s.Map("Main/Image/file/*", r =>
            {
                byte[] bytes;
                string name = r.Path.Substring(r.Path.LastIndexOf('/') + 1);
                if (!files.TryGetValue(name, out bytes))
                {
                    throw new Fail("文件不存在");
                }
                return new Raw { Bytes = bytes, Type = "image/" + Path.GetExtension(name).TrimStart('.').Replace("jpg", "jpeg") };
            }, true);
        }
    }

    /// <summary>
    /// Main/Account: money accounts. Their balance (RemainPrice, RealPrice) is OriginPrice plus the
    /// Price of their rows in the ledger table "AccountOrderLog", which Ledger writes.
    /// </summary>
    public class Accounts : IController
    {
        public void Map(Server s)
        {
            s.Derive("Account", (r, x) => x["RemainPrice"] = x["RealPrice"] = ((decimal?)x["OriginPrice"] ?? 0m)
                + r.T("AccountOrderLog").Where(y => (string)y["AccountId"] == (string)x["Id"]).Sum(y => (decimal?)y["Price"] ?? 0m));
            Crud accounts = new Crud(s, "Main/Account", "Account", "Name,Description,Enabled");
            accounts.List("list").List("listSimple", false).View("view", "accountId")
                .Add("add", (r, x) => x["OriginPrice"] = 0m).Edit("edit").Del("del", "accountId")
                .Map("adjustOriginPrice", r => accounts.T(r).Edit(r.S("Id"), r.Pick("OriginPrice")))
                .Map("transferAccount", r =>
                {
                    string from = r.S("FromAccountId"), to = r.S("ToAccountId");
                    decimal price = r.M("TransferPrice");
                    if (from == to || price <= 0m)
                    {
                        throw new Fail("转出与转入账户须不同，金额须大于0");
                    }
                    accounts.T(r).Get(to);
                    string no = Ledger(r, from, -price, "transfer", "转账转出", null, null, r.S("Description"));
                    Ledger(r, to, price, "transfer", "转账转入", no, null, r.S("Description"));
                    return null;
                });
        }

        /// <summary>
        /// Books a signed amount on a money account's ledger; returns the ledger row's Id.
        /// </summary>
        public static string Ledger(Request r, string accountId, decimal price, string typeCode, string typeName, string dataId, string dataNo, string description)
        {
            JObject account = r.T("Account").Get(accountId);
            return (string)r.T("AccountOrderLog").Add(new JObject
            {
                ["AccountId"] = accountId,
                ["AccountName"] = account["Name"],
                ["DataTypeCode"] = typeCode,
                ["DataTypeName"] = typeName,
                ["DataId"] = dataId,
                ["DataNo"] = dataNo,
                ["Price"] = price,
                ["Description"] = description
            })["Id"];
        }
    }
}

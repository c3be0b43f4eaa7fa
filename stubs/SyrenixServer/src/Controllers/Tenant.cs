// Stand-in for the remote server of Syrenix.Biz: the tenant's own records (profile, company,
// settings, sealing, regions, software release and data clearing, business card).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SyrenixServer.Controllers
{
    /// <summary>
    /// Main/Profile: the signed-in main account, its login and operation logs, and membership
    /// billing (a billing stand-in: an order is created unpaid and stays unpaid).
    /// </summary>
    public class Profile : IController
    {
        public void Map(Server s)
        {
            const string P = "Main/Profile/";
            Table clients = s.Store.Global("Client");
            s.Map(P + "saveAvatar", r => (string)clients.Edit(r.Session.AccountId, r.Pick("Avatar"))["Avatar"]);
            s.Map(P + "baseInfo", r =>
            {
                JObject account = r.Account;
                return new JObject("Nickname,Avatar,Phone,Gender,Region,Address,Description".Split(',').Select(f => new JProperty(f, account[f])));
            });
            s.Map(P + "editBaseInfo", r =>
            {
                clients.Edit(r.Session.AccountId, r.Pick("Nickname,Gender,Region,Address,Description"));
                return null;
            });
            s.Map(P + "editPassword", r =>
            {
                string phone = (string)r.Account["Phone"], password = r.S("Password");
                s.CheckCode(phone, r.S("ValidCode"));
                if (string.IsNullOrEmpty(password) || password != r.S("ConfirmPassword"))
                {
                    throw new Fail("两次输入的密码不一致");
                }
                clients.Edit(r.Session.AccountId, new JObject { ["Password"] = password });
                return new JObject { ["Phone"] = phone, ["ChangeTime"] = Table.Now };
            });
            s.Map(P + "editPhone", r =>
            {
                string phone = r.S("Phone");
                s.CheckCode((string)r.Account["Phone"], r.S("OldValidCode"));
                s.CheckCode(phone, r.S("ValidCode"));
                if (clients.Where(x => (string)x["Phone"] == phone).Any())
                {
                    throw new Fail("该手机号已被使用");
                }
                // The main account signs in, and gets its codes, under its phone.
                clients.Edit(r.Session.AccountId, new JObject { ["Username"] = phone, ["Phone"] = phone });
                return new JObject { ["Phone"] = phone, ["ChangeTime"] = Table.Now };
            });
            s.Map(P + "loginLog", r => r.Page(r.Between(r.T("LoginLog").All(), "AddTime", "StartTime", "EndTime")
                .Where(x => r.I("Device") <= 0 || (int?)x["DeviceStatus"] == r.I("Device")).Reverse()));
            s.Map(P + "operationLogActionTypeList", r => Server.Verbs.Select((v, i) => new JObject { ["ActionType"] = i + 1, ["ActionTypeName"] = Server.VerbNames[i] }).ToList());
            s.Map(P + "operationLogModuleTypeList", r => s.Modules.Select((m, i) => new JObject { ["ModuleType"] = i + 1, ["ModuleTypeName"] = m }).ToList());
            s.Map(P + "operationLog", r => r.Page(r.Between(r.T("OperationLog").All(), "AddTime", "StartTime", "EndTime")
                .Where(x => In(r, "ModuleTypeIdList", x["ModuleType"]) && In(r, "ActionTypeIdList", x["ActionType"])).Reverse()));
            s.Map(P + "sysInfo", r => r.Page(s.Store.Global("SysInfo").Where(x => r.I("infoType") <= 0 || (int?)x["InfoType"] == r.I("infoType"))));
            s.Map(P + "feedback", r =>
            {
                r.T("Feedback").Add(r.Pick("Contact,Content,ImageList"));
                return null;
            });
            s.Map(P + "listMemberProduct", r => s.Store.Global("MemberProduct").All());
            s.Map(P + "listMemberOrder", r => r.Page(r.T("MemberOrder").All()));
            s.Map(P + "createMemberPayOrder", r =>
            {
                JObject product = s.Store.Global("MemberProduct").Get(r.S("memberProductId"));
                return r.T("MemberOrder").Add(new JObject
                {
                    ["Sn"] = DateTime.Now.ToString("yyyyMMddHHmmssfff"),
                    ["MemberProductId"] = product["Id"],
                    ["MemberProductName"] = product["Name"],
                    ["MemberProductShortName"] = product["ShortName"],
                    ["SalePrice"] = product["SalePrice"],
                    ["SavePrice"] = product["SavePrice"],
                    ["Status"] = 0
                });
            });
            s.Map(P + "checkMemberOrderStatus", r => (int)r.T("MemberOrder").Get(r.S("orderId"))["Status"]);
            s.Map(P + "checkSingleLogin", r =>
            {
                JObject who = r.Who;
                return new JObject { ["Status"] = (string)who["LastDeviceId"] != r.S("DeviceId") ? 1 : 0, ["LoginTime"] = who["LastLoginTime"] };
            });
            s.Map(P + "safeRank", r => "Password,Phone,Nickname,Avatar,Region".Split(',').Count(f => !string.IsNullOrEmpty((string)r.Account[f])) * 20);
        }

        /// <summary>
        /// Whether a value is in the id list sent (an empty or absent list takes every value).
        /// </summary>
        private static bool In(Request r, string listParam, JToken value)
        {
            JArray ids = r.V(listParam) as JArray;
            return null == ids || ids.Count == 0 || ids.Any(id => (string)id == (string)value);
        }
    }

    /// <summary>
    /// Main/PurchaserCompany (one record per tenant, Id = the main account's), Main/SealingAccount,
    /// Main/EnterpriseCard (one record, long Id) and Main/Common (a small real region list).
    /// </summary>
    public class Company : IController
    {
        private const string Regions = "110000北京市 110100北京市 110101东城区 110102西城区 110105朝阳区 110108海淀区 "
                                       + "330000浙江省 330100杭州市 330102上城区 330105拱墅区 330106西湖区 330200宁波市 330203海曙区 330212鄞州区 "
                                       + "370000山东省 370100济南市 370102历下区 370103市中区 370200青岛市 370202市南区 370203市北区 "
                                       + "440000广东省 440100广州市 440103荔湾区 440104越秀区 440106天河区 440300深圳市 440303罗湖区 440304福田区 440305南山区";

        public void Map(Server s)
        {
            List<JObject> regions = Regions.Split(' ').Select((x, i) => new JObject
            {
                ["Id"] = i + 1,
                ["Code"] = x.Substring(0, 6),
                ["Name"] = x.Substring(6),
                ["ShortName"] = x.Substring(6),
                ["Level"] = x.Substring(2, 4) == "0000" ? 1 : x.Substring(4, 2) == "00" ? 2 : 3,
                ["SuperCode"] = x.Substring(2, 4) == "0000" ? "0" : x.Substring(4, 2) == "00" ? x.Substring(0, 2) + "0000" : x.Substring(0, 4) + "00"
            }).ToList();
            s.Map("Main/PurchaserCompany/info", r => r.T("PurchaserCompany").Get(r.Session.AccountId));
            s.Map("Main/PurchaserCompany/save", r =>
            {
                JObject company = r.Pick("CompanyName,Contact,Phone,Avatar,Region,Address,Description");
                // Region is the codes of province/city/county, e.g. "330000/330100/330106".
                company["FullAddress"] = string.Concat((r.S("Region") ?? string.Empty).Split('/').Select(code => (string)regions.FirstOrDefault(x => (string)x["Code"] == code)?["Name"])) + r.S("Address");
                return r.T("PurchaserCompany").Edit(r.Session.AccountId, company);
            });

            new Crud(s, "Main/SealingAccount", "SealingAccount", "SealingTime,Description").List("list")
                .Add("sealing", (r, x) =>
                {
                    x["WorkerId"] = r.WorkerId;
                    x["WorkerName"] = r.WorkerName;
                })
                .Del("cancel", "sealingAccountId");

            s.Store.LongIds("EnterpriseCard");
            s.Map("Main/EnterpriseCard/view", r => r.T("EnterpriseCard").All().FirstOrDefault() ?? new JObject());
            s.Map("Main/EnterpriseCard/save", r =>
            {
                JObject card = r.Pick("QrCode,CompanyName,Address,ConfigValue");
                card["PhoneNumber"] = r.S("phone");
                r.T("EnterpriseCard").Put(x => true, card);
                return null;
            });

            s.Map("Main/Common/provinceList", r => regions.Where(x => (string)x["SuperCode"] == "0"));
            s.Map("Main/Common/cityList", r => regions.Where(x => (string)x["SuperCode"] == r.S("provinceCode")));
            s.Map("Main/Common/countyList", r => regions.Where(x => (string)x["SuperCode"] == r.S("cityCode")));
            s.Map("Main/Common/docUrlList", r => s.Store.Global("DocUrl").Where(x => null == r.S("DocName") || (string)x["DocName"] == r.S("DocName")));
        }
    }

    /// <summary>
    /// Main/PurchaserConfig: one record {ConfigName, ConfigValue} per setting key, the value being
    /// the JSON (or text) saved; product prices and volumes go to the table "ProductFeature".
    /// </summary>
    public class Config : IController
    {
        public void Map(Server s)
        {
            const string C = "Main/PurchaserConfig/";
            foreach (string key in "OpenOrder DefaultAccount Warning Printer LockScreen ClearingMode StockConfig".Split(' '))
            {
                s.Map(C + "get" + key, r =>
                {
                    JObject value = JObject.Parse(Get(r, key) ?? "{}");
                    return "StockConfig" == key ? Used(value) : value;
                });
                s.Map(C + "save" + key, r =>
                {
                    Set(r, key, r.Json.ToString(Formatting.None));
                    return null;
                });
            }
            s.Map(C + "getPoundBottomSwitch", r => JObject.Parse(Get(r, "PoundBottomSwitch") ?? "{}"));
            s.Map(C + "getOrderSetting", r => Get(r, "OrderSetting") ?? string.Empty);
            s.Map(C + "saveOrderSetting", r => Set(r, "OrderSetting", r.S("configValue")));
            s.Map(C + "getPrepareSinglePrice", r => new JObject { ["ConfigValue"] = Get(r, "PrepareSinglePrice") });
            s.Map(C + "getProductPrepareSinglePrice", r => new JObject
            {
                ["ConfigValue"] = Get(r, "PrepareSinglePrice"),
                ["ProductList"] = new JArray(Featured(r, "FixSinglePrice", "RankDifferPrice"))
            });
            s.Map(C + "saveProductPrepareSinglePrice", r =>
            {
                Set(r, "PrepareSinglePrice", r.S("ConfigValue"));
                return Features(r, "FixSinglePrice,RankDifferPrice");
            });
            s.Map(C + "getPrepareSingleVolume", r => Featured(r, "PrepareSingleVolume"));
            s.Map(C + "savePrepareSingleVolume", r => Features(r, "PrepareSingleVolume,RankDifferPrice"));
        }

        /// <summary>
        /// Sets the period a stock setting uses: in ModeType 1 the one NearTimeType gives up to
        /// today (1 today, 2 a week, 3 a month, 4 all), else the dates it holds.
        /// </summary>
        private static JObject Used(JObject config)
        {
            int? mode = (int?)config.GetValue("ModeType", StringComparison.OrdinalIgnoreCase), near = (int?)config.GetValue("NearTimeType", StringComparison.OrdinalIgnoreCase);
            if (1 == mode)
            {
                DateTime today = DateTime.Today;
                DateTime? start = 1 == near ? today : 2 == near ? today.AddDays(-6) : 3 == near ? today.AddMonths(-1).AddDays(1) : (DateTime?)null;
                config["UsedStartTime"] = start?.ToString("yyyy-MM-dd") ?? string.Empty;
                config["UsedEndTime"] = today.ToString("yyyy-MM-dd");
            }
            else
            {
                config["UsedStartTime"] = config.GetValue("ConfigStartTime", StringComparison.OrdinalIgnoreCase);
                config["UsedEndTime"] = config.GetValue("ConfigEndTime", StringComparison.OrdinalIgnoreCase);
            }
            return config;
        }

        private static string Get(Request r, string name)
        {
            return (string)r.T("PurchaserConfig").Where(x => (string)x["ConfigName"] == name).FirstOrDefault()?["ConfigValue"];
        }

        private static object Set(Request r, string name, string value)
        {
            r.T("PurchaserConfig").Put(x => (string)x["ConfigName"] == name, new JObject { ["ConfigName"] = name, ["ConfigValue"] = value });
            return null;
        }

        /// <summary>
        /// Stores the given fields of each ProductFeatureList entry on the feature of that Id.
        /// </summary>
        private static object Features(Request r, string fields)
        {
            string productId = (string)r.T("Product").Get(r.S("ProductId"))["Id"];
            foreach (JObject entry in (r.V("ProductFeatureList") as JArray ?? new JArray()).OfType<JObject>())
            {
                string id = (string)entry.GetValue("Id", StringComparison.OrdinalIgnoreCase);
                JObject feature = new JObject { ["Id"] = id, ["ProductId"] = productId };
                foreach (string field in fields.Split(','))
                {
                    feature[field] = entry.GetValue(field, StringComparison.OrdinalIgnoreCase);
                }
                r.T("ProductFeature").Put(x => null != id && (string)x["Id"] == id, feature);
            }
            return null;
        }

        /// <summary>
        /// The products that have a feature with one of the fields set.
        /// </summary>
        private static JObject[] Featured(Request r, params string[] fields)
        {
            List<string> ids = r.T("ProductFeature").Where(x => fields.Any(f => null != x[f] && x[f].Type != JTokenType.Null)).Select(x => (string)x["ProductId"]).ToList();
            return r.T("Product").Where(x => ids.Contains((string)x["Id"])).ToArray();
        }
    }

    /// <summary>
    /// Main/Software: the latest release is the highest "&lt;version&gt;.zip" of the release folder,
    /// served without a token, else the running version; data clearing needs a code, then the
    /// ticket it gives and a confirm word.
    /// </summary>
    public class Software : IController
    {
        /// <summary>
        /// The tables each clear flag empties.
        /// </summary>
        public static readonly Dictionary<string, string> ClearTables = new Dictionary<string, string>
        {
            ["ExchangeOrderClear"] = "CollectOrder,CollectOrderHang,SaleOrder,SaleOrderHang,ExchangeOrderRecord",
            ["StockOrderClear"] = "StockInOrder,StockInOrderHang,StockOutOrder,StockOutOrderHang,StockOrderRecord",
            ["StockClear"] = "Stock",
            ["ProductClear"] = "Product,ProductFeature",
            ["ShipperClear"] = "Shipper",
            ["UsernameClear"] = "PurchaserStaff"
        };

        public void Map(Server s)
        {
            s.Map("Main/Software/release", r =>
            {
                Version latest = null == s.ReleaseFolder || !Directory.Exists(s.ReleaseFolder) ? null
                    : Directory.GetFiles(s.ReleaseFolder, "*.zip").Select(f => Version.TryParse(Path.GetFileNameWithoutExtension(f), out Version v) ? v : null).Max();
                return null == latest
                    ? new JObject { ["Version"] = typeof(Server).Assembly.GetName().Version.ToString(), ["Forced"] = 0 }
                    : new JObject
                    {
                        ["Version"] = latest.ToString(), ["Forced"] = 0,
                        ["FileUrl"] = r.Context.Request.Url.GetLeftPart(UriPartial.Authority) + "/Main/Software/file/" + latest + ".zip"
                    };
            });
            s.Map("Main/Software/file/*", r =>
            {
                string file = Path.Combine(s.ReleaseFolder ?? string.Empty, Path.GetFileName(r.Path));
                if (!file.EndsWith(".zip", StringComparison.OrdinalIgnoreCase) || !File.Exists(file))
                {
                    throw new Fail("文件不存在");
                }
                return new Raw { Bytes = File.ReadAllBytes(file), Type = "application/zip" };
            }, true);
            s.Map("Main/Software/sendDataClearValidCode", r =>
            {
                s.SendCode((string)r.Account["Phone"]);
                return null;
            });
            s.Map("Main/Software/clearConfirm", r =>
            {
                s.CheckCode((string)r.Account["Phone"], r.S("ValidCode"));
                return new JObject { ["Ticket"] = s.Ticket("clear", new JObject { ["AccountId"] = r.Session.AccountId }) };
            });
            s.Map("Main/Software/clear", r =>
            {
                if (string.IsNullOrWhiteSpace(r.S("ConfirmWord")))
                {
                    throw new Fail("请输入确认语句");
                }
                if ((string)s.Take(r.S("Ticket"), "clear")["AccountId"] != r.Session.AccountId)
                {
                    throw new Fail("凭证无效或已过期");
                }
                foreach (KeyValuePair<string, string> flag in ClearTables.Where(f => 1 == r.I(f.Key)))
                {
                    foreach (string table in flag.Value.Split(','))
                    {
                        r.T(table).Remove(x => true);
                    }
                }
                return null;
            });
        }
    }
}

// Stand-in for the remote server of Syrenix.Biz: staff accounts and their roles.
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SyrenixServer.Controllers
{
    /// <summary>
    /// Main/PurchaserStaff: the tenant's staff accounts. Passwords are stored as the client sends
    /// them (DES-encrypted); the login username is "{main username}:{StaffCode}".
    /// </summary>
    public class Staff : IController
    {
        public void Map(Server s)
        {
            s.Derive("PurchaserStaff", (r, x) =>
            {
                x["Username"] = r.Account["Username"] + ":" + x["StaffCode"];
                x["RoleName"] = r.T("PurchaserRole").Find((string)x["RoleId"])?["RoleName"];
                x.Remove("Password");
                x.Remove("Devices");
            });
            new Crud(s, "Main/PurchaserStaff", "PurchaserStaff", "StaffName,StaffPhone,StaffCode,Password,Description,RoleId,Status", "StaffName,StaffPhone,StaffCode")
                .List("list")
                .View("view", "staffId")
                .Add("add", Check)
                .Edit("edit", "Id", (r, x) =>
                {
                    Check(r, x);
                    if (null == r.S("Password"))
                    {
                        x.Remove("Password");
                    }
                    if (1 != r.I("Status", 1) || null != r.S("Password"))
                    {
                        SignOut(s, r.S("Id"));
                    }
                });
            s.Map("Main/PurchaserStaff/del", r =>
            {
                r.T("PurchaserStaff").Del(r.S("staffId"));
                SignOut(s, r.S("staffId"));
                return null;
            });
        }

        /// <summary>
        /// A staff code is set and unique in the tenant; passwords sent twice match.
        /// </summary>
        private static void Check(Request r, JObject x)
        {
            string code = r.S("StaffCode"), id = r.S("Id");
            if (string.IsNullOrWhiteSpace(code))
            {
                throw new Fail("员工工号不能为空");
            }
            if (r.T("PurchaserStaff").Where(y => (string)y["StaffCode"] == code && (string)y["Id"] != id).Any())
            {
                throw new Fail("员工工号已存在");
            }
            if (null != r.S("ConfirmPassword") && r.S("Password") != r.S("ConfirmPassword"))
            {
                throw new Fail("两次输入的密码不一致");
            }
            if (null == id && string.IsNullOrEmpty(r.S("Password")))
            {
                throw new Fail("密码不能为空");
            }
        }

        /// <summary>
        /// Ends the sessions of a staff member whose account changed or went away.
        /// </summary>
        private static void SignOut(Server s, string staffId)
        {
            Session session;
            foreach (string token in s.Sessions.Values.Where(x => x.StaffId == staffId).Select(x => x.Token).ToList())
            {
                s.Sessions.TryRemove(token, out session);
            }
        }
    }

    /// <summary>
    /// Main/PurchaserRole: roles and the permissions they grant. The permission catalog is the
    /// set of permission values that the program checks; each value is its own Id.
    /// </summary>
    public class Roles : IController
    {
        private const string Catalog = "app:attendance app:contacts app:expense app:notepad app:orderTracker app:remind app:tallyBook "
                                       + "log:login log:operation manage:account manage:buyer manage:farmer manage:permission manage:product "
                                       + "manage:shipper manage:staff manage:stock purchaserSale:collect:add purchaserSale:collect:delete "
                                       + "purchaserSale:collect:export purchaserSale:collect:select purchaserSale:collect:update "
                                       + "purchaserSale:sale:add purchaserSale:sale:delete purchaserSale:sale:export purchaserSale:sale:select "
                                       + "purchaserSale:sale:update report:productAnalysis report:profit report:purchaseVolume report:remain "
                                       + "report:shipperRank report:statistics report:trendAnalysis report:volumeComparison setting:account "
                                       + "setting:company setting:reset setting:sealing setting:stock stock:in:add stock:in:cancel stock:out:cancel";

        public void Map(Server s)
        {
            s.Derive("PurchaserRole", (r, x) => x["SysPermissionTypeList"] = Types(x["PermissionIdList"]));
            new Crud(s, "Main/PurchaserRole", "PurchaserRole", "RoleName,PermissionIdList", "RoleName")
                .Map("rolePermission", r => new JObject { ["SysPermissionTypeList"] = Types(null), ["PurchaserRoleList"] = new JArray(Rows(r)) })
                .Map("listRole", r => Rows(r))
                .Add("addRole", (r, x) =>
                {
                    x["Status"] = 1;
                    x["PurchaserId"] = r.Session.AccountId;
                })
                .Edit("editRole", "RoleId");
            s.Map("Main/PurchaserRole/delRole", r =>
            {
                if (r.T("PurchaserStaff").Where(x => (string)x["RoleId"] == r.S("roleId")).Any())
                {
                    throw new Fail("该角色下还有员工，不能删除");
                }
                r.T("PurchaserRole").Del(r.S("roleId"));
                return null;
            });
        }

        private static JObject[] Rows(Request r)
        {
            return r.T("PurchaserRole").All().Select(x => r.Server.Decorate(r, "PurchaserRole", x)).ToArray();
        }

        private static JObject Permission(string value, JToken selected)
        {
            return new JObject
            {
                ["Id"] = value,
                ["PermsName"] = value,
                ["PermsValue"] = value,
                ["PermsCode"] = value,
                ["PermsTypeId"] = value.Split(':')[0],
                ["Selected"] = null != selected && selected.Any(p => (string)p == value) ? 1 : 0
            };
        }

        /// <summary>
        /// The catalog grouped by the first part of each value, with Selected set for the given ids.
        /// </summary>
        private static JArray Types(JToken selected)
        {
            return new JArray(Catalog.Split(' ').GroupBy(p => p.Split(':')[0]).Select(g => new JObject
            {
                ["Id"] = g.Key,
                ["Name"] = g.Key,
                ["SysPermissionList"] = new JArray(g.Select(p => Permission(p, selected)))
            }));
        }

        /// <summary>
        /// What a login grants: every permission ("*:*:*") to the main account, the role's to staff.
        /// </summary>
        public static JArray Permissions(Server s, Session who)
        {
            if (null == who.StaffId)
            {
                return new JArray(Permission("*:*:*", null));
            }
            string roleId = (string)s.Store[who.AccountId, "PurchaserStaff"].Get(who.StaffId)["RoleId"];
            JToken ids = s.Store[who.AccountId, "PurchaserRole"].Find(roleId)?["PermissionIdList"];
            return new JArray((ids ?? new JArray()).Select(p => Permission((string)p, null)));
        }
    }
}

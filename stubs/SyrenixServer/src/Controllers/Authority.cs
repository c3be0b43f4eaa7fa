// Stand-in for the remote server of Syrenix.Biz: sign-in (Client/authority), a plain stand-in.
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SyrenixServer.Controllers
{
    /// <summary>
    /// Client/authority. Main accounts are the global table "Client" (Username, Phone, Password as
    /// the client sends it, Devices); staff sign in as "{main username}:{StaffCode}". A login from
    /// a device the account has not used asks for a code sent to its phone first.
    /// </summary>
    public class Authority : IController
    {
        public void Map(Server s)
        {
            Map(s, "sendValidCode", r =>
            {
                s.SendCode(r.S("Phone"));
                return null;
            });
            Map(s, "register", r =>
            {
                s.CheckCode(r.S("Phone"), r.S("ValidCode"));
                return RegisterTicket(s, r.S("Phone"));
            });
            Map(s, "registerPassword", r =>
            {
                Register(s, r);
                return null;
            });
            Map(s, "registerPasswordLogin", r => Login(s, r, Register(s, r), true));
            Map(s, "checkLogin", r =>
            {
                Check(s, r);
                return null;
            });
            Map(s, "loginPassword", r => Login(s, r, Check(s, r), false));
            Map(s, "loginPhone", r =>
            {
                s.CheckCode(r.S("Phone"), r.S("LoginCode"));
                JObject account = ByPhone(s, r.S("Phone"));
                return null == account
                    ? new JObject { ["NeedRegister"] = 1, ["RegisterTicket"] = RegisterTicket(s, r.S("Phone")) }
                    : Login(s, r, new Session { AccountId = (string)account["Id"] }, false);
            });
            Map(s, "loginDeviceVerifyCode", r =>
            {
                s.CheckCode(r.S("Phone"), r.S("ValidCode"));
                JObject ticket = s.Take(r.S("Ticket"), "device");
                if ((string)ticket["Phone"] != r.S("Phone"))
                {
                    throw new Fail("验证码错误");
                }
                return Login(s, r, ticket.ToObject<Session>(), true);
            });
            Map(s, "reLogin", r =>
            {
                Session who = Find(s, r.S("Username"));
                JArray devices = null == who ? null : s.People(who).Get(who.StaffId ?? who.AccountId)["Devices"] as JArray;
                if (null == devices || !devices.Any(d => (string)d == r.S("DeviceId")))
                {
                    throw new Fail("登录已失效，请重新登录", 20411);
                }
                return Login(s, r, who, true);
            });
            Map(s, "scanCode", r => s.Ticket("scan", new JObject { ["Secret"] = r.S("Secret") }));
            Map(s, "loginScanCode", r =>
            {
                JObject ticket;
                if (!s.Tickets.TryGetValue(r.S("Ticket") ?? string.Empty, out ticket) || "scan" != (string)ticket["Kind"])
                {
                    return new JObject { ["NeedScanLogin"] = 1, ["ScanLoginStatus"] = 3 };
                }
                if ((string)ticket["Secret"] != r.S("Secret"))
                {
                    throw new Fail("无效的扫码请求");
                }
                // The phone that confirms a scan is a device: the stand-in confirms for the last account.
                if (null == s.Last)
                {
                    return new JObject { ["NeedScanLogin"] = 1, ["ScanLoginStatus"] = 0 };
                }
                s.Take(r.S("Ticket"), "scan");
                JObject reply = Login(s, r, new Session { AccountId = s.Last.AccountId, StaffId = s.Last.StaffId }, false);
                reply["ScanLoginStatus"] = 1;
                return reply;
            });
            Map(s, "logout", r =>
            {
                Session session;
                if (null != r.Session)
                {
                    s.Sessions.TryRemove(r.Session.Token, out session);
                }
                return null;
            });
            Map(s, "findPassword", r => FindTicket(s, r, "password"));
            Map(s, "findNewPassword", r =>
            {
                string password = Password(r);
                s.Store.Global("Client").Edit((string)s.Take(r.S("Ticket"), "password")["AccountId"], new JObject { ["Password"] = password });
                return null;
            });
            Map(s, "findUsername", r => FindTicket(s, r, "username"));
            Map(s, "findNewUsername", r =>
            {
                string phone = r.S("Phone");
                s.CheckCode(phone, r.S("ValidCode"));
                if (null != ByPhone(s, phone) || null != Find(s, phone))
                {
                    throw new Fail("该手机号已被使用");
                }
                s.Store.Global("Client").Edit((string)s.Take(r.S("Ticket"), "username")["AccountId"], new JObject { ["Username"] = phone, ["Phone"] = phone });
                return null;
            });
        }

        private static void Map(Server s, string path, Handler handler)
        {
            s.Map("Client/authority/" + path, handler, true);
        }

        private static JObject ByPhone(Server s, string phone)
        {
            return s.Store.Global("Client").Where(x => null != phone && (string)x["Phone"] == phone).FirstOrDefault();
        }

        /// <summary>
        /// The identity of a username: a main account, or "{main username}:{StaffCode}".
        /// </summary>
        private static Session Find(Server s, string username)
        {
            string[] parts = (username ?? string.Empty).Split(':');
            JObject account = s.Store.Global("Client").Where(x => (string)x["Username"] == parts[0]).FirstOrDefault();
            if (null == account || parts.Length == 1)
            {
                return null == account ? null : new Session { AccountId = (string)account["Id"] };
            }
            JObject staff = s.Store[(string)account["Id"], "PurchaserStaff"].Where(x => (string)x["StaffCode"] == parts[1]).FirstOrDefault();
            return null == staff ? null : new Session { AccountId = (string)account["Id"], StaffId = (string)staff["Id"] };
        }

        /// <summary>
        /// Checks Username and Password as sent; a staff account must be enabled.
        /// </summary>
        private static Session Check(Server s, Request r)
        {
            Session who = Find(s, r.S("Username"));
            JObject row = null == who ? null : s.People(who).Get(who.StaffId ?? who.AccountId);
            if (null == row || null == r.S("Password") || (string)row["Password"] != r.S("Password"))
            {
                throw new Fail("账号或密码错误");
            }
            if (null != who.StaffId && 1 != (int?)row["Status"])
            {
                throw new Fail("该员工账号已停用");
            }
            return who;
        }

        private static string Password(Request r)
        {
            string password = r.S("Password");
            if (string.IsNullOrEmpty(password) || password != r.S("ConfirmPassword"))
            {
                throw new Fail("两次输入的密码不一致");
            }
            return password;
        }

        private static string RegisterTicket(Server s, string phone)
        {
            if (null != ByPhone(s, phone))
            {
                throw new Fail("该手机号已注册");
            }
            return s.Ticket("register", new JObject { ["Phone"] = phone });
        }

        private static string FindTicket(Server s, Request r, string kind)
        {
            s.CheckCode(r.S("Phone"), r.S("ValidCode"));
            JObject account = ByPhone(s, r.S("Phone"));
            if (null == account)
            {
                throw new Fail("该手机号未注册");
            }
            return s.Ticket(kind, new JObject { ["AccountId"] = account["Id"] });
        }

        /// <summary>
        /// Creates the main account of a register ticket (username = phone) and its company.
        /// </summary>
        private static Session Register(Server s, Request r)
        {
            string password = Password(r);
            string phone = (string)s.Take(r.S("Ticket"), "register")["Phone"];
            Table clients = s.Store.Global("Client");
            if (null != ByPhone(s, phone))
            {
                throw new Fail("该手机号已注册");
            }
            JArray devices = new JArray();
            if (null != r.S("DeviceId"))
            {
                devices.Add(r.S("DeviceId"));
            }
            JObject account = clients.Add(new JObject
            {
                ["Username"] = phone,
                ["Phone"] = phone,
                ["Password"] = password,
                ["MemberType"] = 0,
                ["SerialNumber"] = clients.All().Count + 1,
                ["Enabled"] = 1,
                ["Devices"] = devices
            });
            string id = (string)account["Id"];
            clients.Edit(id, new JObject { ["EffectiveStartTime"] = account["AddTime"] });
            s.Store[id, "PurchaserCompany"].Add(new JObject { ["Id"] = id });
            return s.Last = new Session { AccountId = id };
        }

        /// <summary>
        /// Signs in: asks for the device verify step when needed, else hands out a token and
        /// replies with the client, company, permissions, configs and data values.
        /// </summary>
        private static JObject Login(Server s, Request r, Session who, bool verified)
        {
            Table people = s.People(who);
            string id = who.StaffId ?? who.AccountId, device = who.DeviceId ?? r.S("DeviceId");
            JObject row = people.Get(id);
            JArray devices = row["Devices"] as JArray ?? new JArray();
            string phone = (string)row[null == who.StaffId ? "Phone" : "StaffPhone"];
            bool known = null == device || devices.Any(d => (string)d == device);
            if (!verified && !known && devices.Count > 0 && !string.IsNullOrEmpty(phone))
            {
                return new JObject
                {
                    ["NeedDeviceVerify"] = 1,
                    ["DeviceVerifyPhone"] = phone,
                    ["DeviceVerifyTicket"] = s.Ticket("device", new JObject { ["AccountId"] = who.AccountId, ["StaffId"] = who.StaffId, ["DeviceId"] = device, ["Phone"] = phone })
                };
            }
            if (!known)
            {
                devices.Add(device);
            }
            row = people.Edit(id, new JObject { ["Devices"] = devices, ["LastDeviceId"] = device, ["LastLoginTime"] = Table.Now });
            Session session = new Session { Token = System.Guid.NewGuid().ToString("N"), AccountId = who.AccountId, StaffId = who.StaffId, DeviceId = device };
            s.Sessions[session.Token] = session;
            s.Last = session;
            s.Store[who.AccountId, "LoginLog"].Add(new JObject
            {
                ["IpAddress"] = r.Context.Request.RemoteEndPoint?.Address.ToString(),
                ["DeviceStatus"] = 1,
                ["DeviceDriver"] = device,
                ["WorkerId"] = id
            });

            JObject account = s.Store.Global("Client").Get(who.AccountId);
            JObject client = new JObject();
            foreach (string field in "Nickname,Avatar,Gender,Region,Address,DetailAddress,Description,MemberType,SerialNumber,EffectiveStartTime,EffectiveEndTime,Enabled".Split(','))
            {
                client[field] = account[field];
            }
            client["Id"] = id;
            client["Name"] = row[null == who.StaffId ? "Nickname" : "StaffName"] ?? account["Username"];
            client["Username"] = null == who.StaffId ? account["Username"] : account["Username"] + ":" + row["StaffCode"];
            client["Phone"] = phone;
            client["ClientType"] = null == who.StaffId ? 1 : 2;
            client["PurchaserId"] = account["Id"];
            client["PurchaserUsername"] = account["Username"];
            client["RegisterTime"] = client["AddTime"] = account["AddTime"];
            client["LastUpdateTime"] = account["LastUpdateTime"];
            JObject company = s.Store[who.AccountId, "PurchaserCompany"].All().FirstOrDefault();
            return new JObject
            {
                ["AccessToken"] = session.Token,
                ["LoginClient"] = client,
                ["LoginSession"] = client,
                ["LoginType"] = client["ClientType"],
                ["PurchaserId"] = account["Id"],
                ["PurchaserUsername"] = account["Username"],
                ["LoginCompany"] = company,
                ["PurchaserCompany"] = company,
                ["PermissionList"] = Roles.Permissions(s, who),
                ["PurchaserConfigList"] = new JArray(s.Store[who.AccountId, "PurchaserConfig"].All()),
                ["SysDataValueList"] = new JArray(s.Store[who.AccountId, "SysDataValue"].All())
            };
        }
    }
}

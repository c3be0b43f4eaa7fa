/*
 * Static, lazily filled cache of the logged-in purchaser's session, read from the local LiteDB
 * store through DbCenterUtils.Open. Each of the four cached properties returns its field when it
 * is set. Otherwise it opens the database, reads one collection, stores the result and disposes
 * the connection. The string properties read Authority or PurchaserCompany through
 * null-conditional access, so they return null before any session is stored. The Clear methods
 * drop cached values so the next read reloads from the database. HasPrivilege, IsValidPrivilege,
 * IsValidPurchaser and HasPerms all read these same caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syrenix.Biz.Model;
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Utils;
using LiteDB;

namespace Syrenix.Biz.Support
{
    //本地session信息
    public static class LocalSession
    {
        //缓存
        private static PurchaserCompanyLite localPurchaserCompanyLite;
        private static AuthorityLite localAuthorityLite;
        private static List<PurchaserPrivilegeLite> localPurchaserPrivilegeLites;
        private static List<SysPermissionLite> localSysPermissionLites;

        public static string PurchaserId
        {
            get => Authority?.PurchaserId;
        }

        public static string Nickname
        {
            get => Authority?.WorkerName;
        }

        public static string Username
        {
            get => Authority?.Username;
        }

        public static string PurchaserUsername
        {
            get => Authority?.PurchaserUsername;
        }

        public static string Phone
        {
            get => Authority?.Phone;
        }

        public static int MemberType
        {
            // Falls back to 0 when there is no stored Authority or its MemberType is null.
            get => Authority?.MemberType ?? 0;
        }

        public static string CompanyName
        {
            get => PurchaserCompany?.CompanyName;
        }

        public static string Contact
        {
            get => PurchaserCompany?.Contact;
        }

        public static string AccessToken
        {
            get => Authority?.AccessToken;
        }

        public static string WorkerId
        {
            get => Authority?.WorkerId;
        }

        public static string WorkerName
        {
            get => Authority?.WorkerName;
        }

        public static PurchaserCompanyLite PurchaserCompany
        {
            get
            {
                if (localPurchaserCompanyLite != null)
                {
                    return localPurchaserCompanyLite;
                }
                using (var db = DbCenterUtils.Open())
                {
                    var collection = db.GetCollection<PurchaserCompanyLite>("PurchaserCompany");
                    // FindOne(Query.All()) takes the first stored document. On an empty collection
                    // it gives null, so the field stays null and every later read opens the
                    // database again.
                    localPurchaserCompanyLite = collection.FindOne(Query.All());
                    return localPurchaserCompanyLite;
                }
            }
        }

        public static AuthorityLite Authority
        {
            get
            {
                if (localAuthorityLite != null)
                {
                    return localAuthorityLite;
                }
                using (var db = DbCenterUtils.Open())
                {
                    var collection = db.GetCollection<AuthorityLite>("Authority");
                    localAuthorityLite = collection.FindOne(Query.All());
                    return localAuthorityLite;
                }
            }
        }

        public static List<SysPermissionLite> SysPermissionList
        {
            get
            {
                if (localSysPermissionLites != null)
                {
                    return localSysPermissionLites;
                }
                using (var db = DbCenterUtils.Open())
                {
                    var collection = db.GetCollection<SysPermissionLite>("PurchaserPermission");
                    // ToList reads the documents while the database is still open. An empty
                    // collection caches an empty list, which is non-null, so it is not reread
                    // until the cache is cleared.
                    localSysPermissionLites = collection.FindAll().ToList();
                    return localSysPermissionLites;
                }
            }
        }

        public static List<PurchaserPrivilegeLite> PurchaserPrivileges
        {
            get
            {
                if (localPurchaserPrivilegeLites != null)
                {
                    return localPurchaserPrivilegeLites;
                }
                using (var db = DbCenterUtils.Open())
                {
                    var collection = db.GetCollection<PurchaserPrivilegeLite>("PurchaserPrivilege");
                    localPurchaserPrivilegeLites = collection.FindAll().ToList();
                    return localPurchaserPrivilegeLites;
                }
            }
        }

        //清除缓存
        public static void ClearCache()
        {
            // Resetting all four fields makes the next access to each cached property reload from
            // the database.
            localPurchaserCompanyLite = null;
            localAuthorityLite = null;
            localPurchaserPrivilegeLites = null;
            localSysPermissionLites = null;
        }

        public static void ClearPurchaserCompanyCache()
        {
            // Drops only the company cache; Authority, privileges and permissions stay cached.
            localPurchaserCompanyLite = null;
        }

        public static void ClearAuthorityLiteCache()
        {
            localAuthorityLite = null;
        }

        /**
         * 拥有指定采购商权限
         */
        public static bool HasPrivilege(string privilegeSn)
        {
            // Matches on PrivilegeSn alone, so a privilege that is present but not enabled still
            // counts here.
            var first = PurchaserPrivileges.FirstOrDefault(privilege => privilege.PrivilegeSn == privilegeSn);
            if (first == null)
            {
                return false;
            }

            return true;
        }

        /**
         * 指定采购商权限有效
         */
        public static bool IsValidPrivilege(string privilegeSn)
        {
            var first = PurchaserPrivileges.FirstOrDefault(privilege => privilege.PrivilegeSn == privilegeSn);
            // Needs both a match and Enabled == 1. With duplicate PrivilegeSn entries, only the
            // first one's flag is checked.
            return first != null && first.Enabled == 1;

        }

        /**
         * 判断是否有效采购商账户
         */
        public static bool IsValidPurchaser(string username, string password)
        {
            if (Authority == null)
            {
                return false;
            }
            // The stored Authority.Password is compared with the result of
            // CommonUtils.GenerateSha256, not with the plain password. The username comparison is
            // exact and case-sensitive.
            var sha256Password = CommonUtils.GenerateSha256(password);
            if (Authority.Username == username && Authority.Password == sha256Password)
            {
                return true;
            }

            return false;
        }

        /**
         * 是否有指定操作权限
         */
        public static bool HasPerms(string permission)
        {
            // True when any cached permission has a non-blank PermsValue that either is contained
            // in "*:*:*" (the full wildcard, or a part of it such as "*") or matches the request
            // through PatternMatchUtils.SimpleMatch. An empty list gives false.
            return SysPermissionList.Any(x =>
                !string.IsNullOrWhiteSpace(x.PermsValue) && ("*:*:*".Contains(x.PermsValue) || PatternMatchUtils.SimpleMatch(permission, x.PermsValue)));
        }
    }
}

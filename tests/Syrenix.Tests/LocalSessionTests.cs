/*
 * Writes authority and permission records straight into the local store and asks LocalSession
 * about them. Store empties both collections, inserts the given records and clears LocalSession's
 * cache, so the next check reads the new records.
 */
using LiteDB;
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Xunit;

namespace Syrenix.Tests
{
    /// <summary>
    /// The permission and account checks of LocalSession over the local store of App.config's
    /// LocalDbPath.
    /// </summary>
    public class LocalSessionTests
    {
        private static void Store(AuthorityLite authority, params string[] permsValues)
        {
            using (LiteDatabase db = DbCenterUtils.Open())
            {
                db.GetCollection<AuthorityLite>("Authority").DeleteAll();
                if (null != authority)
                {
                    db.GetCollection<AuthorityLite>("Authority").Insert(authority);
                }
                ILiteCollection<SysPermissionLite> permissions = db.GetCollection<SysPermissionLite>("PurchaserPermission");
                permissions.DeleteAll();
                foreach (string value in permsValues)
                {
                    // Appending the running count keeps ids distinct even when values repeat.
                    permissions.Insert(new SysPermissionLite { Id = value + permissions.Count(), PermsValue = value });
                }
            }
            LocalSession.ClearCache();
        }

        [Fact]
        public void HasPermsMatchesPatternsAndSkipsBlankValues()
        {
            // The empty value is stored to show that blank entries are skipped. A trailing star
            // matches any last segment, while an exact value grants only itself.
            Store(null, "", "manage:product:*", "sale:order:list");

            Assert.True(LocalSession.HasPerms("manage:product:add"));
            Assert.True(LocalSession.HasPerms("sale:order:list"));
            Assert.False(LocalSession.HasPerms("sale:order:del"));
            Assert.False(LocalSession.HasPerms("manage:buyer:add"));
        }

        [Fact]
        public void MainAccountPermissionGrantsEverything()
        {
            // Three stars match any three-part permission.
            Store(null, "*:*:*");

            Assert.True(LocalSession.HasPerms("setting:data:clear"));
        }

        [Fact]
        public void IsValidPurchaserComparesUsernameAndHashedPassword()
        {
            // The stored password is its SHA-256 hash. Name and password both compare
            // case-sensitively, and with no authority stored every check fails.
            Store(new AuthorityLite { Id = "a1", Username = "grower", Password = CommonUtils.GenerateSha256("secret") });

            Assert.True(LocalSession.IsValidPurchaser("grower", "secret"));
            Assert.False(LocalSession.IsValidPurchaser("grower", "Secret"));
            Assert.False(LocalSession.IsValidPurchaser("Grower", "secret"));

            Store(null);
            Assert.False(LocalSession.IsValidPurchaser("grower", "secret"));
        }
    }
}

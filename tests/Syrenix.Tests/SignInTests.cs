/*
 * Tests sign-up, login, code login, password and username recovery, phone change, logout and two
 * transport failures against the server shared by the "Server" collection. Each test first
 * registers a fresh account through fixture.SignUp, which also logs it in, so the static session
 * and token start out belonging to that account. Verification codes are never read from a message:
 * each one is taken from the server's Codes map, keyed by phone, after the matching Send...Code
 * call has stored it. Two tests change static settings on RemoteMainExecutor and put them back in
 * finally blocks, because every later test in the process reads them.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Remote;
using Xunit;

namespace Syrenix.Tests
{
    /// <summary>
    /// Joining the "Server" collection hands the constructor the shared ServerFixture, and xUnit
    /// runs this class one test at a time with the other classes of the collection.
    /// </summary>
    [Collection("Server")]
    public class SignInTests
    {
        private readonly ServerFixture fixture;

        public SignInTests(ServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void RegisteredAccountLogsInAndWrongPasswordIsRefused()
        {
            // SignUp has already logged in, so the session checks below need no Login call of
            // their own.
            string username = fixture.SignUp("right-pass");

            Assert.Equal(username, LocalSession.Username);
            Assert.True(LocalSession.HasPerms("manage:product"));
            // Only the Flag of the failed login is checked; the session left by the sign-up is not
            // looked at afterwards.
            BizVo<LoginResultVo> wrong = GBiz.AuthorityService.Login(username, "wrong-pass");
            Assert.False(wrong.Flag);
        }

        [Fact]
        public void LoginByCodeSignsInTheAccountOfThePhone()
        {
            string phone = fixture.SignUp();
            // Logging out first means the code login below has to create the session itself
            // instead of inheriting the one from sign-up.
            GBiz.AuthorityService.Logout();

            Assert.True(GBiz.AuthorityService.SendLoginValidCode(phone).Flag);
            // The map is read only after SendLoginValidCode; read any earlier, Codes[phone] would
            // still hold the registration code that SignUp used.
            BizVo<LoginResultVo> login = GBiz.AuthorityService.LoginByCode(phone, fixture.Server.Codes[phone]);

            Assert.True(login.Flag, login.Mistake);
            Assert.Equal(phone, LocalSession.Username);
            // A data call that succeeds shows the server accepts the token from the code login,
            // not just that the session fields were filled.
            Assert.True(GBiz.ProductService.GetAllPage(null).Flag);
        }

        [Fact]
        public void FoundPasswordReplacesTheOldOne()
        {
            string phone = fixture.SignUp("old-pass");

            GBiz.AuthorityService.SendEditPasswordCode(phone);
            // Recovery takes two steps: the code yields a ticket string, and the ticket, not the
            // phone, authorises the new password.
            BizVo<string> ticket = GBiz.AuthorityService.FindPassword(phone, fixture.Server.Codes[phone]);
            Assert.True(ticket.Flag, ticket.Mistake);
            Assert.True(GBiz.AuthorityService.FindNewPassword(ticket.Data, "new-pass", "new-pass").Flag);

            // Checking both logins shows the old password was replaced, not merely joined by a
            // second one.
            Assert.False(GBiz.AuthorityService.Login(phone, "old-pass").Flag);
            Assert.True(GBiz.AuthorityService.Login(phone, "new-pass").Flag);
        }

        [Fact]
        public void FoundUsernameMovesTheAccountToTheNewPhone()
        {
            string phone = fixture.SignUp("my-pass"), newPhone = fixture.NewPhone();

            GBiz.AuthorityService.SendFindUsernameCode(phone);
            BizVo<string> ticket = GBiz.AuthorityService.FindUsername(phone, fixture.Server.Codes[phone]);
            Assert.True(ticket.Flag, ticket.Mistake);
            // A second code goes to the new number, and FindNewUsername needs it together with the
            // ticket obtained from the old number.
            GBiz.AuthorityService.SendFindNewUsernameCode(newPhone);
            BizVo moved = GBiz.AuthorityService.FindNewUsername(ticket.Data, newPhone, fixture.Server.Codes[newPhone]);
            Assert.True(moved.Flag, moved.Mistake);

            // Logging in under the new phone with the unchanged password shows the account itself
            // moved and kept its credentials.
            Assert.True(GBiz.AuthorityService.Login(newPhone, "my-pass").Flag);
            Assert.Equal(newPhone, LocalSession.Username);
        }

        [Fact]
        public void ChangedPhoneSignsInAndGetsTheCodesOfLaterChanges()
        {
            string phone = fixture.SignUp("my-pass"), newPhone = fixture.NewPhone();
            // Right after SignUp, LocalSession.Username equals phone, so the two sends store one
            // code under the current number and one under the new number.
            GBiz.AuthorityService.SendEditPhoneCode(LocalSession.Username);
            GBiz.AuthorityService.SendEditPhoneCode(newPhone);
            BizVo<ProfileEditPhoneRespVO> changed = GBiz.ProfileService.EditPhone(fixture.Server.Codes[phone], newPhone, fixture.Server.Codes[newPhone]);
            Assert.True(changed.Flag, changed.Mistake);

            Assert.True(GBiz.AuthorityService.Login(newPhone, "my-pass").Flag);
            // The code is read under newPhone, so this step relies on PurchaserUsername being the
            // new phone after the re-login; otherwise Codes[newPhone] would still hold the
            // phone-change code.
            GBiz.AuthorityService.SendEditPasswordCode(LocalSession.PurchaserUsername);
            BizVo<ProfileEditPasswordRespVO> password = GBiz.ProfileService.EditPassword(fixture.Server.Codes[newPhone], "new-pass", "new-pass");
            Assert.True(password.Flag, password.Mistake);
            Assert.True(GBiz.AuthorityService.Login(newPhone, "new-pass").Flag);
        }

        [Fact]
        public void LogoutEndsTheSessionAndReLoginResumesIt()
        {
            fixture.SignUp();

            Assert.True(GBiz.AuthorityService.Logout().Flag);
            Assert.Equal(20411, GBiz.ProductService.GetAllPage(null).Code);

            // ReLogin takes no arguments and succeeds after Logout, so whatever it signs in with
            // outlives the logout.
            BizVo<LoginResultVo> again = GBiz.AuthorityService.ReLogin();
            Assert.True(again.Flag, again.Mistake);
            Assert.True(GBiz.ProductService.GetAllPage(null).Flag);
        }

        [Fact]
        public void CallWithoutTokenPassesOnCode20411()
        {
            fixture.SignUp();
            // The token is saved before it is cleared on the static executor, and the finally
            // block restores it so later tests in the collection still call as a signed-in
            // account.
            string token = RemoteMainExecutor.AccessToken;
            RemoteMainExecutor.AccessToken = null;
            try
            {
                Assert.Equal(20411, GBiz.BuyerService.GetAllByPage(null, -1, -1, 1, 50).Code);
            }
            finally
            {
                RemoteMainExecutor.AccessToken = token;
            }
        }

        [Fact]
        public void RefusedConnectionGivesCode1500()
        {
            string baseUrl = RemoteMainExecutor.BaseUrl;
            // FreePort returns a port that its probe listener has just released, so nothing
            // listens there and every connection is refused.
            RemoteMainExecutor.BaseUrl = "http://127.0.0.1:" + ServerFixture.FreePort() + "/";
            try
            {
                Assert.Equal(1500, GBiz.ProductService.GetAllPage(null).Code);
                Assert.Equal(1500, GBiz.StockService.GetAllPage(null, 1, 50).Code);
            }
            finally
            {
                // BaseUrl is static and read by every later test, so it is restored whether or not
                // the asserts pass.
                RemoteMainExecutor.BaseUrl = baseUrl;
            }
        }
    }
}

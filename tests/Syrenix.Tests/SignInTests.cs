using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Xunit;

namespace Syrenix.Tests
{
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
            string username = fixture.SignUp("right-pass");

            Assert.Equal(username, LocalSession.Username);
            Assert.True(LocalSession.HasPerms("manage:product"));
            BizVo<LoginResultVo> wrong = GBiz.AuthorityService.Login(username, "wrong-pass");
            Assert.False(wrong.Flag);
        }
    }
}

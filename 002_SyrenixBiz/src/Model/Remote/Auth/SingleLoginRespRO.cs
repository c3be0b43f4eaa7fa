/*
 * Returns a single-login status code and the login time as a string.
 */
namespace Syrenix.Biz.Model.Remote.Auth
{
    public class SingleLoginRespRO
    {
        public int Status { get; set; }

        public string LoginTime { get; set; }
    }
}

/*
 * Pairs a phone number with a validation code to look up a username.
 */
namespace Syrenix.Biz.Model.Remote.Auth
{
    public class FindUsernameReqRO
    {
        public string Phone { get; set; }

        public string ValidCode { get; set; }
    }
}

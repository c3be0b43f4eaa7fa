/*
 * Pairs a phone number with a validation code for password recovery.
 */
namespace Syrenix.Biz.Model.Remote.Auth
{
    public class FindPasswordReqRO
    {
        public string Phone { get; set; }

        public string ValidCode { get; set; }
    }
}

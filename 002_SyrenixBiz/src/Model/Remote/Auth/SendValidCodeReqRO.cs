/*
 * Asks for a validation code for a phone number; CodeType is a public field that starts at 0.
 */
namespace Syrenix.Biz.Model.Remote.Auth
{
    public class SendValidCodeReqRO
    {
        public string Phone { get; set; }
        public int CodeType = new int();
    }
}

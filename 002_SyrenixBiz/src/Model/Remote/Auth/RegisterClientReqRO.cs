/*
 * Pairs a phone number with a validation code for client registration.
 */
namespace Syrenix.Biz.Model.Remote.Auth
{
    public class RegisterClientReqRO 
    {
        public string Phone { get; set; }

        public string ValidCode { get; set;}
    }
}

/*
 * One permission entry in a login result, giving its name, value and code and the id of its
 * permission type.
 */
namespace Syrenix.Biz.Model.Remote.Auth
{
    public class LoginPermissionRespRO
    {
        public string Id { get; set; }

        public string PermsName { get; set; }

        public string PermsValue { get; set; }

        public string PermsCode { get; set; }

        public string PermsTypeId { get; set; }
    }
}

/*
 * Holds one permission entry with name, value, code, type id, and Selected and Deleted int flags.
 * Unlike the other Lite records, it marks no BsonId, so LiteDB falls back to its convention of
 * treating the property named Id as the key.
 */
namespace Syrenix.Biz.Model.Lite
{
    public class SysPermissionLite
    {
        public string Id { get; set; }
        public string PermsName { get; set; }
        public string PermsValue { get; set; }
        public string PermsCode { get; set; }
        public string PermsTypeId { get; set; }
        public int Selected { get; set; }
        public string AddTime { get; set; }
        public string LastUpdateTime { get; set; }
        public int Deleted { get; set; }
    }
}

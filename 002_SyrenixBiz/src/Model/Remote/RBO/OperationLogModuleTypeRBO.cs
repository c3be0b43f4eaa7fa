/*
 * Holds one operation-log module type as a numeric code and name.
 */
namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 操作日志模块
    /// </summary>
    public class OperationLogModuleTypeRBO
    {
        public int ModuleType { get; set; }

        public string ModuleTypeName { get; set; }
    }
}

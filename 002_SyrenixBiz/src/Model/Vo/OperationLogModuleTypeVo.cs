namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from OperationLogModuleTypeRBO.
    /// </summary>
    public class OperationLogModuleTypeVo
    {
        public int ModuleType { get; set; }

        public string ModuleTypeName { get; set; }
    }
}

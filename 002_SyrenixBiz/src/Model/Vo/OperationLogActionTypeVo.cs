namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from OperationLogActionTypeRBO.
    /// </summary>
    public class OperationLogActionTypeVo
    {
        public int ActionType { get; set; }

        public string ActionTypeName { get; set; }
    }
}

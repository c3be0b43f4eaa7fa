/*
 * Holds one operation-log action type as a numeric code and name.
 */
namespace Syrenix.Biz.Model.Remote.RBO
{
    public class OperationLogActionTypeRBO
    {
        public int ActionType { get; set; }

        public string ActionTypeName { get; set; }
    }
}

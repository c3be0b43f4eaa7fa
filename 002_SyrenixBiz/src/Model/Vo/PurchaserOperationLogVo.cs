/*
 * One operation log row: id, worker id and name, content, and add and update times. It also holds
 * integer module and action types, each paired with a display name, using the same field names as
 * OperationLogModuleTypeVo and OperationLogActionTypeVo.
 */
namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from PurchaserOperationLogRBO.
    /// </summary>
    public class PurchaserOperationLogVo
    {
        public int ActionType { get; set; }

        public string ActionTypeName { get; set; }

        public string AddTime { get; set; }

        public string Content { get; set; }

        public string Id { get; set; }

        public string LastUpdateTime { get; set; }

        public int ModuleType { get; set; }

        public string ModuleTypeName { get; set; }

        public string WorkerId { get; set; }

        public string WorkerName { get; set; }
    }
}

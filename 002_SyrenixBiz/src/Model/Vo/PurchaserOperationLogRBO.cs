/*
 * One operation log entry: numeric action and module types, each paired with a display name, the
 * content text, the worker who acted and string timestamps.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    //操作日志信息
    public class PurchaserOperationLogRBO
    {
        public String Id { get; set; }
        public Int32 ActionType { get; set; }
        public String ActionTypeName { get; set; }
        public Int32 ModuleType { get; set; }
        public String ModuleTypeName { get; set; }
        public String Content { get; set; }
        public String WorkerId { get; set; }
        public String WorkerName { get; set; }
        public String AddTime { get; set; }
        public String LastUpdateTime { get; set; }
    }
}

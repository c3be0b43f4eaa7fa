/*
 * One sealing-account record: id, sealing time, description, acting worker and timestamps, all
 * carried as strings.
 */
using System;

namespace Syrenix.Biz.SyncRefresh.Sdo
{
    public class SealingAccountRBO
    {
        public String Id { get; set; }
        public String SealingTime { get; set; }
        public String Description { get; set; }
        public String WorkerId { get; set; }
        public String WorkerName { get; set; }
        public String AddTime { get; set; }
        public String LastUpdateTime { get; set; }
    }
}

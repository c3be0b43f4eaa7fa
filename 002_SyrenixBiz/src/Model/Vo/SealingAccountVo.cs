/*
 * Carries one account-sealing record. Each property is marked by a Decorate attribute that names
 * its entity field. Every value, the times included, is a string except the int Deleted flag.
 */
using System;
using Syrenix.SDK.Common.Decorator;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 封账表Vo对象
    /// </summary>
    [Serializable]
    public class SealingAccountVo
    {
        /// <summary>
        /// 封账Id
        /// </summary>
        [Decorate(entityField = "SealingAccountId")]
        public string Id { get; set; }

        /// <summary>
        /// 封账时间
        /// </summary>
        [Decorate(entityField = "SealingAccountTime")]
        public string SealingTime { get; set; }


        /// <summary>
        /// 说明
        /// </summary>
        [Decorate(entityField = "SealingAccountDescription")]
        public string Description { get; set; }
        
        /// <summary>
        /// 操作人id
        /// </summary>
        [Decorate(entityField = "SealingWorkerId")]
        public string WorkerId { get; set; }


        /// <summary>
        /// 操作人名称
        /// </summary>
        [Decorate(entityField = "SealingWorkerName")]
        public string WorkerName { get; set; }

        /// <summary>
        /// Mapped by Decorate to SealingAccountPeriod rather than to a field named for an add time.
        /// </summary>
        [Decorate(entityField = "SealingAccountPeriod")]
        public string AddTime { get; set; }

        /// <summary>
        /// Mapped to SealingAccountTime, the same entity field as SealingTime, so both properties
        /// name one source field.
        /// </summary>
        [Decorate(entityField = "SealingAccountTime")]
        public string LastUpdateTime { get; set; }

        /// <summary>
        /// 0：未删除 1：删除
        /// </summary>
        [Decorate(entityField = "SealingDeleted")]
        public int Deleted { get; set; }
    }
}

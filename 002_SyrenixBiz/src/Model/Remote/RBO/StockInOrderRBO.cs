namespace Syrenix.Biz.Model.Remote.RBO
{
    using System;
    using System.Collections.Generic;
    using Syrenix.Biz.Model.Remote.RDTO;

    /// <summary>
    /// 入库单
    /// </summary>/// <returns></returns>
    public class StockInOrderRBO
    {
        /// <summary> 
        /// ID 
        /// </summary>
        public string Id { get; set; }

        /// <summary> 
        /// 流水号 
        /// </summary>
        public string Sn { get; set; }

        /// <summary> 
        /// 订单时间 
        /// </summary>
        public string OrderTime { get; set; }

        /// <summary>
        /// 订单类型，1是入库单，2是出库单
        /// </summary>
        public int? OrderType { get; set; }

        /// <summary> 
        /// 仓库ID 
        /// </summary>
        public string StockId { get; set; }

        /// <summary> 
        /// 仓库名称 
        /// </summary>
        public string StockName { get; set; }

        /// <summary> 
        /// 客户ID 
        /// </summary>
        public string StockCustomerId { get; set; }

        /// <summary> 
        /// 客户名称 
        /// </summary>
        public string StockCustomerName { get; set; }

        /// <summary> 
        /// 客户电话 
        /// </summary>
        public string StockCustomerPhone { get; set; }

        /// <summary> 
        /// 来源 
        /// </summary>
        public int? Source { get; set; }

        /// <summary> 
        /// 备注 
        /// </summary>
        public string Remark { get; set; }

        /// <summary> 
        /// 资金账户Id 
        /// </summary>
        public string AccountId { get; set; }

        /// <summary> 
        /// 资金账户 
        /// </summary>
        public string AccountName { get; set; }

        /// <summary> 
        /// 其他费用 
        /// </summary>
        public Decimal OtherPrice { get; set; }

        /// <summary> 
        /// 经办人Id 
        /// </summary>
        public string WorkerId { get; set; }

        /// <summary> 
        /// 经办人 
        /// </summary>
        public string WorkerName { get; set; }

        /// <summary> 
        /// 状态：Y表示有效，N表示挂单，D表示删除 
        /// </summary>
        public int? Status { get; set; }

        /// <summary>
        /// 记录添加时间 
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后修改时间 
        /// </summary>
        public string LastUpdateTime { get; set; }

        /// <summary>
        /// 状态值，0为正常，1位删除
        /// </summary>
        public int? Deleted { get; set; }

        /// <summary> 
        /// 入库单项目列表 
        /// </summary>
        public List<StockInOrderItemRBO> StockOrderItemList { get; set; }
    }
}

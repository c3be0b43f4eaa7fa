using Syrenix.Biz.Model.Remote.RDTO;
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 出入库订单
    /// </summary>
    public class StockOutOrderRBO
    {
        /// <summary>
        /// 出库订单ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        public string Sn { get; set; }

        /// <summary>
        /// 单据时间
        /// </summary>
        public string OrderTime { get; set; }

        /// <summary>
        /// 订单类型
        /// 出入订单类型：1销售出库，2积分兑换出库，3赠送出库，4分享
        /// </summary>
        public int? OrderType { get; set; }

        /// <summary>
        /// 出库门店ID
        /// </summary>
        public string StockId { get; set; }

        /// <summary>
        /// 出库门店名称
        /// </summary>
        public string StockName { get; set; }

        /// <summary>
        /// 出库客户ID
        /// </summary>
        public string StockCustomerId { get; set; }

        /// <summary>
        /// 出库客户名称
        /// </summary>
        public string StockCustomerName { get; set; }

        /// <summary>
        /// 出库客户手机号
        /// </summary>
        public string StockCustomerPhone { get; set; }

        /// <summary>
        /// 订单来源
        /// </summary>
        public int? Source { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 入库账户Id
        /// </summary>
        public string AccountId { get; set; }

        /// <summary>
        /// 入库账户名称
        /// </summary>
        public string AccountName { get; set; }

        /// <summary>
        /// 其他额外金额
        /// </summary>
        public decimal OtherPrice { get; set; }

        /// <summary>
        /// 工作人员Id
        /// </summary>
        public string WorkerId { get; set; }

        /// <summary>
        /// 工作人员名称
        /// </summary>
        public string WorkerName { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public int? Status { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string LastUpdateTime { get; set; }

        /// <summary>
        /// Items use StockOutOrderItemRBO from the RDTO namespace, not a type from this namespace.
        /// </summary>
        public List<StockOutOrderItemRBO> StockOrderItemList { get; set; }
    }
}

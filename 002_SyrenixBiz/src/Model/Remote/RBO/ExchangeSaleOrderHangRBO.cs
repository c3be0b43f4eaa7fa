namespace Syrenix.Biz.Model.Remote.RBO
{
    using System;

    /// <summary>
    /// 交易单
    /// </summary>/// <returns></returns>
    public class ExchangeSaleOrderHangRBO
    {
        /// <summary> 
        /// Id 
        /// </summary>
        public string Id { get; set; }

        /// <summary> 
        /// 单号 
        /// </summary>
        public string Sn { get; set; }

        /// <summary> 
        /// 采购商Id 
        /// </summary>
        public string BuyerId { get; set; }

        /// <summary>交易商类型，1是采购商，3是供应商</summary>
        public int TraderType { get; set; }

        /// <summary> 
        /// 采购商名称 
        /// </summary>
        public string BuyerName { get; set; }

        /// <summary> 
        /// 采购商联系电话 
        /// </summary>
        public string BuyerPhone { get; set; }

        /// <summary> 
        /// 供应商Id 
        /// </summary>
        public string ShipperId { get; set; }

        /// <summary> 
        /// 供应商名称 
        /// </summary>
        public string ShipperName { get; set; }

        /// <summary> 
        /// 产品Id 
        /// </summary>
        public string ProductId { get; set; }

        /// <summary> 
        /// 产品名称 
        /// </summary>
        public string ProductName { get; set; }

        /// <summary> 
        /// 订单时间
        /// </summary>
        public string OrderTime { get; set; }

        /// <summary>
        /// 订单类型，1是采购，2是销售
        /// </summary>
        public int OrderType { get; set; }

        /// <summary> 
        /// 状态：Y表示有效，N表示挂单，D表示删除 
        /// </summary>
        public Nullable<int> Status { get; set; }

        /// <summary> 
        /// 来源 
        /// </summary>
        public Nullable<int> Source { get; set; }

        /// <summary> 
        /// 经办人Id 
        /// </summary>
        public string WorkerId { get; set; }

        /// <summary> 
        /// 经办人 
        /// </summary>
        public string WorkerName { get; set; }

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
        /// 结算模式：等于1表示普通结算，等于2表示按金额欠款，等于3表示按数量欠款
        /// </summary>
        public Nullable<int> ClearingMode { get; set; }

        /// <summary> 
        /// 数量合计 
        /// </summary>
        public Nullable<double> TotalVolume { get; set; }

        /// <summary> 
        /// 金额合计 
        /// </summary>
        public Nullable<decimal> TotalPrice { get; set; }

        /// <summary> 
        /// 均价 
        /// </summary>
        public Nullable<decimal> UnitPrice { get; set; }

        /// <summary> 
        /// 是否使用磅底，N=不使用，Y=使用
        /// </summary>
        public int PoundBottomStatus { get; set; }

        /// <summary> 
        /// 磅底 
        /// </summary>
        public Nullable<double> PoundBottom { get; set; }

        /// <summary> 
        /// 毛重 
        /// </summary>
        public Nullable<double> RoughVolume { get; set; }

        /// <summary> 
        /// 皮重 
        /// </summary>
        public Nullable<double> TareVolume { get; set; }

        /// <summary> 
        /// 净重 
        /// </summary>
        public Nullable<double> NetVolume { get; set; }

        /// <summary> 
        /// 记录添加时间 
        /// </summary>
        public string AddTime { get; set; }

        /// <summary> 
        /// 最后修改时间 
        /// </summary>
        public string LastUpdateTime { get; set; }
    }
}

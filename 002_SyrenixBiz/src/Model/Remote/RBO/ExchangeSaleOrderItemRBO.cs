namespace Syrenix.Biz.Model.Remote.RBO
{
    using System;

    /// <summary>
    /// 交易单单价项目
    /// </summary>/// <returns></returns>
    public class ExchangeSaleOrderItemRBO
    {
        /// <summary> 
        /// Id 
        /// </summary>
        public string Id { get; set; }

        /// <summary> 
        /// 规格Id 
        /// </summary>
        public string FeatureId { get; set; }

        /// <summary> 
        /// 规格名称 
        /// </summary>
        public string FeatureName { get; set; }

        /// <summary> 
        /// 规格排序 
        /// </summary>
        public Nullable<int> FeatureSequence { get; set; }

        /// <summary>
        /// 交易单Id
        /// </summary>
        public string OrderId { get; set; }

        /// <summary> 
        /// 交易单单号 
        /// </summary>
        public string OrderSn { get; set; }

        /// <summary> 
        /// 单价 
        /// </summary>
        public Nullable<Decimal> UnitPrice { get; set; }

        /// <summary> 
        /// 产品数量 
        /// </summary>
        public Nullable<long> Amount { get; set; }

        /// <summary> 
        /// 单件重量(公斤) 
        /// </summary>
        public Nullable<double> SingleVolume { get; set; }

        /// <summary> 
        /// 总重量(公斤) 
        /// </summary>
        public Nullable<double> Volume { get; set; }

        /// <summary> 
        /// 剩余重量(公斤)(结算模式可以为2和3时，才有效) 
        /// </summary>
        public Nullable<double> RemnantVolume { get; set; }

        /// <summary> 
        /// 总价格 
        /// </summary>
        public Nullable<decimal> Price { get; set; }

        /// <summary> 
        /// 状态：Y表示有效，N表示无效，D表示删除 
        /// </summary>
        public Nullable<int> Status { get; set; }

        /// <summary> 
        /// 添加时间 
        /// </summary>
        public string AddTime { get; set; }

        /// <summary> 
        /// 最后修改时间 
        /// </summary>
        public string LastUpdateTime { get; set; }
    }
}

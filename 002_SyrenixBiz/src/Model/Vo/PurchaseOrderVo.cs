namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 采购订单列表加载
    /// </summary>
    public class PurchaseOrderVo
    {
        /// <summary>
        /// 0未收购 1小磅 2地磅 3为收购原因地磅
        /// </summary>
        public int Source { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderNumber { get; set; }
        /// <summary>
        /// 菜农名称
        /// </summary>
        public string FarmerName { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 规格名称
        /// </summary>
        public string Spec { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public double SingleAmount { get; set; }
        /// <summary>
        /// 单袋重量
        /// </summary>
        public double SingleVolume { get; set; }
        /// <summary>
        /// 过磅重量
        /// </summary>
        public double TotalVolume { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        public double TotalAmount { get; set; }
        /// <summary>
        /// 运输员名称
        /// </summary>
        public string ShipperName { get; set; }
        /// <summary>
        /// 付款类型名称
        /// </summary>
        public string PayTypeName { get; set; }
        /// <summary>
        /// 录入时间
        /// </summary>
        public string AddTime { get; set; }
    }
}

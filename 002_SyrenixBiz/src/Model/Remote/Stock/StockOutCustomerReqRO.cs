using Syrenix.Biz.Model.Remote.RDTO;

namespace Syrenix.Biz.Model.Remote.Stock
{
    /// <summary>
    /// 出库单客户请求体
    /// </summary>
    public class StockOutCustomerReqRO
    {
        /// <summary>
        /// Lists the customers of one stock order. StockOutStockReqRO filters the other way, by
        /// CustomerId.
        /// </summary>
        public string StockId { get; set; }
        /// <summary>
        /// Nullable, so a request can leave the enabled state unset. Null is a separate state from
        /// both 0 and 1.
        /// </summary>
        public int? Enabled { get; set; }
    }



    /// <summary>
    /// 出库单客户响应体
    /// </summary>
    public class StockOutCustomerRespRO
    {
        /// <summary>
        /// 备货单客户ID
        /// </summary>
        public string StockCustomerId { get; set; }

        /// <summary>
        ///  备货单客户名称
        /// </summary>
        public string StockCustomerName { get; set; }

        /// <summary>
        /// 备货单客户电话
        /// </summary>
        public string StockCustomerPhone { get; set; }
    }



    /// <summary>
    /// 出库单请求体
    /// </summary>
    public class StockOutStockReqRO
    {
        /// <summary>
        /// 客户Id
        /// </summary>
        public string CustomerId { get; set; }

        /// <summary>
        /// 启用状态
        /// </summary>
        public int? Enabled { get; set; }
    }
    /// <summary>
    /// 出库单响应体
    /// </summary>
    public class StockOutStockRespRO
    {
        /// <summary>
        /// 备货单ID
        /// </summary>
        public string StockId { get; set; }

        /// <summary>
        /// 备货单名称
        /// </summary>
        public string StockName { get; set; }
    }


    /// <summary>
    /// 备货区产品剩余量
    /// </summary>
    public class StockProductRemainReqRO
    {
        /// <summary>
        /// 备货单Id
        /// </summary>
        public string StockId { get; set; }

        /// <summary>
        /// 备货区客户Id
        /// </summary>
        public string StockCustomerId { get; set; }

        /// <summary>
        /// 产品Id列表
        /// </summary>
        public System.Collections.Generic.List<string> ProductIdList { get; set; }
    }
}

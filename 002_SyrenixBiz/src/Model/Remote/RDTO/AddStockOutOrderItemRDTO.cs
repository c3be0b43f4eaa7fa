namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// Line of a new stock out order; Amount and SingleVolume are both nullable.
    /// </summary>
    public class AddStockOutOrderItemRDTO
    {
        /// <summary>
        /// 产品Id
        /// </summary>
        public string ProductId { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public long? Amount { get; set; }
        /// <summary>
        /// 单个体积
        /// </summary>
        public double? SingleVolume { get; set; }
    }
}

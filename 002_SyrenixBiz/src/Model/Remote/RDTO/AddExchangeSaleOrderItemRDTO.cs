namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// Line item for a new sale exchange order. UnitPrice is required, while Amount, SingleVolume
    /// and RemnantVolume are nullable and may be left unset.
    /// </summary>
    public class AddExchangeSaleOrderItemRDTO
    {
        /// <summary>
        /// 规格Id
        /// </summary>
        public string FeatureId { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal UnitPrice { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public long? Amount { get; set; }
        /// <summary>
        /// 单个体积
        /// </summary>
        public double? SingleVolume { get; set; }
        /// <summary>
        /// 余量
        /// </summary>
        public double? RemnantVolume { get; set; }
    }
}

/*
 * Has the same members, types and nullability as ExchangeSaleOrderItemPrintVo, so values can be
 * copied across one member at a time.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class ExchangeSaleOrderItemSumPrintVo
    {
        public string Id { get; set; }                   //主键ID
        public string FeatureId { get; set; }       //特征ID
        public string FeatureName { get; set; }     //特征名称
        public int? FeatureSequence { get; set; }   //特征排序
        public string OrderId { get; set; }         //原始单ID
        public string OrderSn { get; set; }         //原始单号
        public decimal? UnitPrice { get; set; } //单价
        /// <summary>
        /// Amount is a nullable long while volumes are nullable doubles and prices nullable
        /// decimals, so any sum over them has to handle null.
        /// </summary>
        public long? Amount { get; set; } //数量
        public double? SingleVolume { get; set; } //单件销售量（公斤）
        public double? Volume { get; set; } //销售量（公斤）
        public double? RemnantVolume { get; set; } //剩余量
        public decimal? Price { get; set; } //销售总价
        public int? Status { get; set; } //状态：0正常，1已取消
        public string AddTime { get; set; }         //添加日期
        public string LastUpdateTime { get; set; }  //最后跟新日期
    }
}

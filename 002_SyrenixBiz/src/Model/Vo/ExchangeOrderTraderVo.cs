/*
 * Summarises one exchange order for a shipper and product, with its total and remaining quantity
 * each given in two units.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class ExchangeOrderTraderVo
    {
        public string Id { get; set; }                   //主键ID
        public string Sn { get; set; }              //订单号
        public string ShipperId { get; set; }       //代办批发商ID
        public string ShipperName { get; set; }     //代办批发商名称
        public string ProductId { get; set; }       //产品ID
        public string ProductName { get; set; }     //产品名称
        public string OrderTime { get; set; }       //订单时间
        /// <summary>
        /// OrderType and Source are non-nullable ints, so an unset value reads 0.
        /// </summary>
        public int OrderType { get; set; }          //订单类型
        public int Source { get; set; }             //订单来源
        public double TotalVolume { get; set; }     //总量-件
        public double TotalTonnage { get; set; }    //总量-吨
        /// <summary>
        /// Each remaining value uses the same unit as its total, so RemainVolume pairs with
        /// TotalVolume and RemainTonnage with TotalTonnage.
        /// </summary>
        public double RemainVolume { get; set; }    //剩余-件
        public double RemainTonnage { get; set; }   //剩余-吨
    }
}

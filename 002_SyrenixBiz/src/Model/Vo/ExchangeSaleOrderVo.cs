namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Full sale order. Money and volume settlement are tracked as separate modes.
    /// </summary>
    public class ExchangeSaleOrderVo
    {
        public string Id { get; set; }                   //主键ID
        public string Sn { get; set; }                   //订单号
        public int TraderType { get; set; }         //客户类型
        public string BuyerId { get; set; }         //销售去向ID
        public string BuyerName { get; set; }       //销售去向
        public string BuyerPhone { get; set; }      //销售去向电话
        public string ShipperId { get; set; }       //挂帐客户ID
        public string ShipperName { get; set; }     //挂帐客户
        public string ProductId { get; set; }       //产品ID
        public string ProductName { get; set; }     //产品
        public string OrderTime { get; set; }       //下单日期
        public int? Status { get; set; }            //状态：进行中0 已完成1 已取消2
        public int? Source { get; set; }            //来源：线下0 线上1
        public string WorkerId { get; set; }        //经办人ID
        public string WorkerName { get; set; }      //经办人
        public string Remark { get; set; }          //备注
        public string AccountId { get; set; }       //账户ID
        public string AccountName { get; set; }     //账户
        /// <summary>
        /// Money and volume are settled independently. Each uses the 0, 1, 2 codes.
        /// </summary>
        public int? ClearingMoneyMode { get; set; } //结算类型：不结算0 结算1 折算抵扣2
        public int? ClearingVolumeMode { get; set; } //结算类型：不结算0 结算1 折算抵扣2
        /// <summary>
        /// TotalVolume is in jin and TotalTonnage is in kilograms, so they are different units for
        /// the same quantity.
        /// </summary>
        public double TotalVolume { get; set; }     //总量(斤)
        public double TotalTonnage { get; set; } //总量(公斤)
        public decimal TotalPrice { get; set; }      //总价
        public decimal UnitPrice { get; set; }      //单价 （单价= 总价/净重）
        /// <summary>
        /// With status 1, PoundBottom holds a value specified for this order rather than the
        /// order's own figure.
        /// </summary>
        public int PoundBottomStatus { get; set; }  //磅底选项：使用订单磅底0 指定磅底1
        public double PoundBottom { get; set; }    //磅底
        public double? RoughVolume { get; set; }    //毛重(公斤)
        public double? TareVolume { get; set; }     //皮重(公斤)
        public double NetVolume { get; set; }      //净重(公斤)
        /// <summary>
        /// This is a conversion factor, as the note above shows, not a weight of this order.
        /// </summary>
        public double JinWeight { get; set; }  //1公斤 = 过磅 x 斤 
        public string AddTime { get; set; }         //添加日期
        public string LastUpdateTime { get; set; }  //最后跟新日期
    }
}

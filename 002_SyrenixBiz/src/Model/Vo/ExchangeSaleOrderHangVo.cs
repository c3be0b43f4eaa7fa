namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Sale order held on account ("hang"). Most numbers are nullable, so an unset value stays
    /// distinct from zero.
    /// </summary>
    public class ExchangeSaleOrderHangVo
    {
        public string Id { get; set; }                   //主键ID
        public string Sn { get; set; }              //订单号
        public int TraderType { get; set; }         //客户类型
        public string BuyerId { get; set; }         //销售去向ID
        public string BuyerName { get; set; }       //销售去向
        public string BuyerPhone { get; set; }      //销售去向电话
        public string ShipperId { get; set; }       //挂帐客户ID
        public string ShipperName { get; set; }     //挂帐客户
        public string ProductId { get; set; }       //产品ID
        public string ProductName { get; set; }     //产品
        public string OrderTime { get; set; }       //下单日期
        public int OrderType { get; set; }          //类型：采购0 销售1 代办采购2 代办销售3
        /// <summary>
        /// Null means the status is unknown, which is not the same as in progress (0).
        /// </summary>
        public int? Status { get; set; }            //状态：进行中0 已完成1 已取消2
        public int? Source { get; set; }            //来源：线下0 线上1
        public string WorkerId { get; set; }        //经办人ID
        public string WorkerName { get; set; }      //经办人
        public string Remark { get; set; }          //备注
        public string AccountId { get; set; }       //账户ID
        public string AccountName { get; set; }     //账户
        public int? ClearingMode { get; set; }      //结算类型：不结算0 结算1 折算抵扣2
        public double? TotalVolume { get; set; }    //总量
        public decimal? TotalPrice { get; set; }      //总价
        public decimal? UnitPrice { get; set; }      //单价
        /// <summary>
        /// Unlike the weights below it, this field is not nullable and defaults to 0.
        /// </summary>
        public int PoundBottomStatus { get; set; }  //磅底状态
        public double? PoundBottom { get; set; }    //磅底(公斤)
        public double? RoughVolume { get; set; }    //毛重(公斤)
        public double? TareVolume { get; set; }     //皮重(公斤)
        /// <summary>
        /// Weights are in kilograms.
        /// </summary>
        public double? NetVolume { get; set; }      //净重(公斤)
        public string AddTime { get; set; }         //添加日期
        public string LastUpdateTime { get; set; }  //最后跟新日期
    }
}

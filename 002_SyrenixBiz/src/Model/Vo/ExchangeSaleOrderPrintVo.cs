namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Flattened sale order for printing. Names are carried instead of ids.
    /// </summary>
    public class ExchangeSaleOrderPrintVo
    {
        public string Id { get; set; }                   //主键ID
        public string Sn { get; set; }                   //订单号
        public string CompanyName { get; set; }             //公司名称
        public string BuyerName { get; set; }       //销售去向
        public string BuyerPhone { get; set; }      //销售去向电话
        public string ShipperName { get; set; }     //挂帐客户
        public string ProductName { get; set; }     //产品
        public string OrderTime { get; set; }       //下单日期
        public int? Status { get; set; }            //状态：进行中0 已完成1 已取消2
        public int? Source { get; set; }            //来源：线下0 线上1
        public string WorkerName { get; set; }      //经办人
        public string Remark { get; set; }          //备注
        public string AccountName { get; set; }     //账户
        public int? ClearingMode { get; set; }      //结算类型：不结算0 结算1 折算抵扣2
        public double TotalVolume { get; set; }     //总量
        public decimal TotalPrice { get; set; }      //总价
        /// <summary>
        /// The formula in the note above says that when NetVolume is 0 there is no unit price to
        /// derive.
        /// </summary>
        public decimal UnitPrice { get; set; }      //单价 （单价= 总价/净重）
        public int PoundBottomStatus { get; set; }  //磅底选项：使用订单磅底0 指定磅底1
        /// <summary>
        /// Not nullable, unlike the other weight fields here.
        /// </summary>
        public double PoundBottom { get; set; }    //磅底
        public double? RoughVolume { get; set; }    //毛重(公斤)
        public double? TareVolume { get; set; }     //皮重(公斤)
        public double NetVolume { get; set; }      //净重(公斤)
    }
}

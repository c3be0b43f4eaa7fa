namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// General exchange order row. OrderType and ClearingMode are plain int codes, and the meaning
    /// of each code is listed beside the field.
    /// </summary>
    public class ExchangeOrderVo
    {
        public string Id { get; set; }                   //主键ID
        public string Sn { get; set; }              //订单号
        public string TraderId { get; set; }        //买家ID
        public string TraderName { get; set; }      //买家
        public string TraderPhone { get; set; }     //买家电话
        public string ShipperId { get; set; }       //代办批发商ID
        public string ShipperName { get; set; }     //代办
        public string ProductId { get; set; }       //产品ID
        public string ProductName { get; set; }     //产品
        public string OrderTime { get; set; }       //下单日期
        /// <summary>
        /// Values outside 0 to 3 carry no meaning defined in this type.
        /// </summary>
        public int OrderType { get; set; }          //类型：采购0 销售1 代办采购2 代办销售3
        public int Source { get; set; }             //来源：线下0 线上1
        public string WorkerId { get; set; }        //经办人ID
        public string WorkerName { get; set; }      //经办人
        public string Remark { get; set; }          //备注
        public string AccountId { get; set; }       //账户ID
        public string AccountName { get; set; }     //账户
        public int ClearingMode { get; set; }       //结算类型：不结算0 结算1 折算抵扣2
        public double TotalVolume { get; set; }     //总量
        /// <summary>
        /// Money is held as decimal so that summing does not drift. Volumes are held as double.
        /// </summary>
        public decimal TotalPrice { get; set; }      //总价
        public double RemainVolume { get; set; }    //剩余数量
        public string AddTime { get; set; }         //添加日期
        public string LastUpdateTime { get; set; }  //最后跟新日期
        /// <summary>
        /// An int flag rather than a row removal, so "deleted" orders can still be loaded.
        /// </summary>
        public int Deleted { get; set; }            //删除状态
    }
}

namespace Syrenix.Biz.Model.Entity
{
    /// <summary>
    /// 采购订单挂单
    /// </summary>
    public class CollectOrderHangVo
    {
        /// <summary>
        /// 出库订单ID
        /// </summary>
        public string Id { get; set; } 

        /// <summary>
        /// 挂单ID
        /// </summary>
        public string HangId { get; set; }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string Sn { get; set; }


        /// <summary>
        /// 交易对象类型
        /// 1、为散户 2、为供应商
        /// </summary>
        public int TraderType { get; set; }

        /// <summary>
        /// 农户Id
        /// </summary>
        public string FarmerId { get; set; }


        /// <summary>
        /// 农户名称
        /// </summary>
        public string FarmerName { get; set; }


        /// <summary>
        /// 农户手机号
        /// </summary>
        public string FarmerPhone { get; set; }

        /// <summary>
        /// 收添加Id
        /// </summary>
        public string ShipperId { get; set; }

        /// <summary>
        /// 收账户Id
        /// </summary>
        public string ShipperName { get; set; }


        /// <summary>
        /// 物品Id
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// 物品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 单据时间
        /// </summary>
        public string OrderTime { get; set; }

        /// <summary>
        /// 订单来源
        /// </summary>
        public int Source { get; set; }


        /// <summary>
        /// The lowercase "status" holds the order state and defaults to 0.
        /// </summary>
        public int status { get; set; }


        /// <summary>
        /// 工作人员Id
        /// </summary>
        public string WorkerId { get; set; }

        /// <summary>
        /// 工作人员名称
        /// </summary>
        public string WorkerName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 账户Id
        /// </summary>
        public string AccountId { get; set; }

        /// <summary>
        /// 账户名称
        /// </summary>
        public string AccountName { get; set; }

        /// <summary>
        /// 车上清算方式
        /// </summary>
        public int ClearingMoneyMode { get; set; }

        /// <summary>
        /// 数量清算方式
        /// </summary>
        public int ClearingVolumeMode { get; set; }

        /// <summary>
        /// 合计数量
        /// </summary>
        public double? TotalVolume { get; set; }

        /// <summary>
        /// 合计价钱
        /// </summary>
        public decimal? TotalPrice { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal? UnitPrice { get; set; }
        /// <summary>
        /// 磅底数量(0表示没填写)
        /// </summary>
        public double? PoundBottom { get; set; }

        /// <summary>
        /// 磅底状态 0未确认,1已确认
        /// </summary>
        public int? PoundBottomStatus { get; set; }

        /// <summary>
        /// 毛重
        /// </summary>
        public double? RoughVolume { get; set; }

        /// <summary>
        /// 皮重
        /// </summary>
        public double? TareVolume { get; set; }

        /// <summary>
        /// 净重
        /// </summary>
        public double? NetVolume { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string LastUpdateTime { get; set; } 
    }
}

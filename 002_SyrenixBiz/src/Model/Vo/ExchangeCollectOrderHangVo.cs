/*
 * Data object for a hanging-account (挂账) record of an exchange collect order. It holds the order's
 * core fields, the account it is charged to, the settlement modes and the weighing figures. It
 * mirrors ExchangeCollectOrderVo but adds OrderType and drops TotalTonnage and JinWeight. It also
 * makes the two clearing modes non-nullable and makes TotalPrice, UnitPrice, PoundBottom and
 * NetVolume nullable. Code mapping between the two types must therefore supply defaults or handle
 * null in each direction. It holds no logic.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    /**
     * 换货收货订单挂账单数据对象
     */
    public partial class ExchangeCollectOrderHangVo
    {
        /**
         * 基本-收货订单核心变量
         */

        //收货订单ID
        public string Id { get; set; }
        //订单编号
        public string Sn { get; set; }
        //交易方类型
        public int TraderType { get; set; }
        //农户ID
        public string FarmerId { get; set; }
        //农户名称
        public string FarmerName { get; set; }
        //农户手机号码
        public string FarmerPhone { get; set; }
        //货主ID
        public string ShipperId { get; set; }
        //货主名称
        public string ShipperName { get; set; }
        //商品ID
        public string ProductId { get; set; }
        //商品名称
        public string ProductName { get; set; }
        //订单日期时间
        public string OrderTime { get; set; }
        //订单类型（参考ExchangeCollectOrderType）
        public int OrderType { get; set; }
        //订单状态（参考ExchangeCollectOrderStatus）
        public int? Status { get; set; }
        //订单来源（参考CollectOrderSource）
        public int? Source { get; set; }
        //操作人ID
        public string WorkerId { get; set; }

        /**
         * 额外-收货订单核心变量
         */

        //操作人名称
        public string WorkerName { get; set; }

        /**
         * 基本-收货订单核心额外变量
         */

        //备注
        public string Remark { get; set; }

        /**
         * 额外-收货挂账单核心变量
         */

        //挂账账户ID
        public string AccountId { get; set; }
        //挂账账户名称
        public string AccountName { get; set; }
        //结算金额模式
        public int ClearingMoneyMode { get; set; }

        /**
         * 额外-收货订单核心额外变量
         */

        //结算体积模式
        public int ClearingVolumeMode { get; set; }
        //总体积数（单位：斤）
        public Double? TotalVolume { get; set; }
        //总金额数（单位：元）
        public decimal? TotalPrice { get; set; }
        //单价（单位：元）
        public decimal? UnitPrice { get; set; }
        //磅底状态
        public int PoundBottomStatus { get; set; }
        /// <summary>
        /// Pound-bottom amount, paired with PoundBottomStatus above. It is nullable here but a
        /// plain double in ExchangeCollectOrderVo, so a missing value stays null instead of 0.
        /// </summary>
        public double? PoundBottom { get; set; }
        //毛重（单位：斤）
        public double? RoughVolume { get; set; }
        //皮重（单位：斤）
        public double? TareVolume { get; set; }
        //净重（单位：斤）
        public double? NetVolume { get; set; }

        /**
         * 公共
         */
        //添加时间
        public String AddTime { get; set; }
        //最近一次更新时间
        public String LastUpdateTime { get; set; }
    }
}

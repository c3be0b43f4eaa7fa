using System;

namespace Syrenix.Biz.Model.Vo
{
    /**
     * 换货收货订单详细打印条目数据对象
     */
    public partial class ExchangeCollectOrderItemPrintVo
    {
        /**
         * 基本-核心变量
         */

        //收货订单详细ID
        public string Id { get; set; }
        //商品特征ID
        public string FeatureId { get; set; }
        //商品特征名称
        public string FeatureName { get; set; }
        //商品特征序号
        public int? FeatureSequence { get; set; }
        //订单ID
        public string OrderId { get; set; }
        //订单编号
        public string OrderSn { get; set; }
        //单价（单位：元）
        public decimal? UnitPrice { get; set; }
        //数量（单位：个）
        public long? Amount { get; set; }

        /**
         * 基本-额外变量
         */

        //单件体积（单位：斤）
        public double? SingleVolume { get; set; }
        //总体积（单位：斤）
        public double? Volume { get; set; }
        //剩余体积（单位：斤）
        public double? RemnantVolume { get; set; }
        //总价格（单位：元）
        public decimal? Price { get; set; }
        //状态（取值ExchangeCollectOrderItemStatus）
        public int? Status { get; set; }

        /**
         * 公共
         */
        //添加时间
        public String AddTime { get; set; }
        //最近一次更新时间
        public String LastUpdateTime { get; set; }
    }
}

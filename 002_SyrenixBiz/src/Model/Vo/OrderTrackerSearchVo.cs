namespace Syrenix.Biz.Model.Vo
{
    /**
     * 订单追踪查询对象
     */
    public partial class OrderTrackerSearchVo
    {
        //订单编号
        public string Sn { get; set; }
        //订单日期时间
        public string OrderTime { get; set; }
    }
}

/*
 * One exchange order: string id, Sn and order time, an integer order type, and double total
 * volume, remaining volume and remaining tonnage.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class ProductExchangeOrderVo
    {
        public string Id { get; set; }

        public string OrderTime { get; set; }

        public int OrderType { get; set; }

        public double RemainTonnage { get; set; }

        public double RemainVolume { get; set; }

        public string Sn { get; set; }

        public double TotalVolume { get; set; }
    }
}

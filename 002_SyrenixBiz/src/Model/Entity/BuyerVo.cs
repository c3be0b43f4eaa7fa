/*
 * Carries one buyer record: id, name, phone, description and exchange figures. Counts and amounts
 * are nullable, so absent values stay null instead of 0.
 */
namespace Syrenix.Biz.Model.Entity
{
    public class BuyerVo
    {
        public string Description { get; set; }

        public string ExchangeLastTime { get; set; }

        public long? ExchangeOrderCount { get; set; }

        public double? ExchangeOrderPrice { get; set; }

        public double? ExchangeOrderVolume { get; set; }

        public string Id { get; set; }

        public string Name { get; set; }

        public string Phone { get; set; }
    }
}

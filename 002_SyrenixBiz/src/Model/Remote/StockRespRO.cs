/*
 * Carries one stock record. CustomerCount, Volume and Enabled are nullable, unlike the
 * non-nullable count and volume in StockViewModel.
 */
namespace Syrenix.Biz.Model.Remote
{
    public class StockRespRO
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public int? CustomerCount { get; set; }

        public decimal? Volume { get; set; }

        public int? Enabled { get; set; }

        public string Description { get; set; }

        public string AddTime { get; set; }

        public string LastUpdateTime { get; set; }
    }
}

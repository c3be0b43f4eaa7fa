/*
 * Per-product decimal price figures for today, yesterday and LastTodayPrice, plus today's volume,
 * keyed by string product id and name.
 */
namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from ExchangeReportTrendPriceRBO; missing figures are 0.
    /// </summary>
    public class ReportTrendPriceVo
    {
        public string ProductId { get; set; }

        public string ProductName { get; set; }

        public decimal TodayVolume { get; set; }

        public decimal ToDayPrice { get; set; }

        public decimal YesterdayPrice { get; set; }

        public decimal LastTodayPrice { get; set; }
    }
}

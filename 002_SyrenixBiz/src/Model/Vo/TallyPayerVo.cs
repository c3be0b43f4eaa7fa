/*
 * The same shape as TallyPayeeVo, on the payer side: nullable long id and trader id, nullable
 * decimal Money and AccumulateMoney, and string account, trader, remark and time fields.
 */
namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from TallyPayerRBO.
    /// </summary>
    public class TallyPayerVo
    {
        public string AccountId { get; set; }

        public string AccountName { get; set; }

        public decimal? AccumulateMoney { get; set; }

        public string AddTime { get; set; }

        public long? Id { get; set; }

        public string LastUpdateTime { get; set; }

        public decimal? Money { get; set; }

        public string Remark { get; set; }

        public long? TraderId { get; set; }

        public string TraderName { get; set; }

        public string TraderPhone { get; set; }

        public string TraderTime { get; set; }
    }
}

/*
 * Carries the same fields as ExpenseRBO: one expense with money, time, type, account, user, code,
 * serial and accumulated money.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class ExpenseVo
    {
        public string AccountId { get; set; }

        public string AccountName { get; set; }

        public decimal? AccumulateMoney { get; set; }

        public string Code { get; set; }

        public string CostTime { get; set; }

        public string Description { get; set; }

        public string Icon { get; set; }

        public string Id { get; set; }

        public string LastUpdateTime { get; set; }

        /// <summary>
        /// Money is non-nullable, so it reads 0 unless set, while AccumulateMoney and Serial may
        /// stay null.
        /// </summary>
        public decimal Money { get; set; }

        public string Name { get; set; }

        public int? Serial { get; set; }

        public int Type { get; set; }

        public string UserId { get; set; }

        public string UserName { get; set; }
    }
}

/*
 * One tally trader: a nullable long id, name, phone, and add and update times. It also holds
 * nullable payee and payer counts and money plus TallyDifferMoney, with every money value a
 * nullable decimal.
 */
namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from TallyTraderRBO.
    /// </summary>
    public class TallyTraderVo
    {
        public string AddTime { get; set; }

        public long? Id { get; set; }

        public string LastUpdateTime { get; set; }

        public string Name { get; set; }

        public string Phone { get; set; }

        public decimal? TallyDifferMoney { get; set; }

        public decimal? TallyPayeeMoney { get; set; }

        public int? TallyPayeeNumber { get; set; }

        public decimal? TallyPayerMoney { get; set; }

        public int? TallyPayerNumber { get; set; }
    }
}

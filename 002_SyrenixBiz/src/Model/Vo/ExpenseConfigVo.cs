/*
 * Carries an expense setting like ExpenseConfigRBO, but without IconId and with a non-nullable
 * Sort.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class ExpenseConfigVo
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public int Type { get; set; }

        public string Icon { get; set; }

        public int Sort { get; set; }
    }
}

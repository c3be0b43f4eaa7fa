/*
 * Carries one expense setting: id, name, type, icon, icon id and a nullable sort order.
 */
namespace Syrenix.Biz.Model.Remote
{
    public class ExpenseConfigRBO
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public int Type { get; set; }

        public string IconId { get; set; }

        public string Icon { get; set; }

        public int? Sort { get; set; }
    }
}

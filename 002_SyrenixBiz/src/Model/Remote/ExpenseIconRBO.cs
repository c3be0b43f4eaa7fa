/*
 * Carries one expense icon as an id and an icon string.
 */
namespace Syrenix.Biz.Model.Remote
{
    public class ExpenseIconRBO
    {
        public string Id { get; set; }

        public string Icon { get; set; }
    }
}

/*
 * Request body for a new expense setting, with name, an integer type and an icon id.
 */
namespace Syrenix.Biz.Model.Remote.RDTO
{
    public class AddExpenseConfigRDTO
    {
        public string Name { get; set; }
        public int Type { get; set; }
        public string IconId { get; set; }
    }
}

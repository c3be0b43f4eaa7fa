/*
 * Edit request for the expense setting with the given Id, carrying a new name and icon id.
 */
namespace Syrenix.Biz.Model.Remote.RDTO
{
    public class EditExpenseConfigRDTO
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string IconId { get; set; }
    }
}

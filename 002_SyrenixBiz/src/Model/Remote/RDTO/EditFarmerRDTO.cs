/*
 * Carries an edit of one farmer: id, name, phone and description.
 */
namespace Syrenix.Biz.Model.Remote.RDTO
{
    public class EditFarmerRDTO
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Phone { get; set; }

        public string Description { get; set; }
    }
}

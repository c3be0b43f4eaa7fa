/*
 * Carries one buyer's id, name, description and phone for the buyer detail dialog, plus an integer
 * ActionMode that nothing here interprets. Reset nulls the four text fields so the object can be
 * reused for the next buyer.
 */
namespace Syrenix.ViewModels.Manage.Buyer
{
    /// <summary>
    /// 视图模型：BuyerDetailDialog
    /// </summary>
    public class BuyerDetailViewModel : PropertyChangedBase
    {
        int actionMode;
        public int ActionMode { get { return actionMode; } set { actionMode = value; NotifyPropertyChanged("ActionMode"); } }

        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        string description;
        public string Description { get { return description; } set { description = value; NotifyPropertyChanged("Description"); } }

        string phone;
        public string Phone { get { return phone; } set { phone = value; NotifyPropertyChanged("Phone"); } }

        /// <summary>
        /// Clears the fields of the last buyer; ActionMode is left as it is.
        /// </summary>
        public void Reset()
        {
            // Each assignment goes through its property, so NotifyPropertyChanged runs once per
            // field, four calls in all, in this order.
            Id = null;
            Name = null;
            Description = null;
            Phone = null;
        }
    }
}

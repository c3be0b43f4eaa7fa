/*
 * Carries one shipper's Name, Phone and string Id for binding; each setter stores its value and
 * raises a change notice under its property name.
 */
namespace Syrenix.ViewModels
{
    /// <summary>
    /// 视图模型：CollectOrderDetailViewModel
    /// </summary>
    public class ShipperViewModel : PropertyChangedBase
    {
        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        string phone;
        public string Phone { get { return phone; } set { phone = value; NotifyPropertyChanged("Phone"); } }

        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }
    }
}

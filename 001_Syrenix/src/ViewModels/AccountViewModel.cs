/*
 * Holds an account's id and name; each setter raises a change notification with the property's
 * name, so bound views update.
 */
namespace Syrenix.ViewModels
{
    /// <summary>
    /// 视图模型：CollectOrderDetailViewModel
    /// </summary>
    public class AccountViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }
    }
}

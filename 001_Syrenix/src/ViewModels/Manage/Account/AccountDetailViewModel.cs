/*
 * Holds one account's id, name, enabled flag, remaining balance, description and add time. Each
 * setter calls NotifyPropertyChanged with the property's name.
 */
namespace Syrenix.ViewModels.Manage.Account
{
    /// <summary>
    /// 视图模型：AccountMainPage 的一行，AccountDetailDialog、AccountDeleteDialog
    /// </summary>
    public class AccountDetailViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        /// <summary>
        /// Starts true, so a newly created account object counts as enabled until it is set
        /// otherwise.
        /// </summary>
        bool enabled = true;
        public bool Enabled { get { return enabled; } set { enabled = value; NotifyPropertyChanged("Enabled"); } }

        /// <summary>
        /// A decimal, so money amounts keep exact decimal digits.
        /// </summary>
        decimal remainPrice;
        public decimal RemainPrice { get { return remainPrice; } set { remainPrice = value; NotifyPropertyChanged("RemainPrice"); } }

        string description;
        public string Description { get { return description; } set { description = value; NotifyPropertyChanged("Description"); } }

        string addTime;
        public string AddTime { get { return addTime; } set { addTime = value; NotifyPropertyChanged("AddTime"); } }
    }
}

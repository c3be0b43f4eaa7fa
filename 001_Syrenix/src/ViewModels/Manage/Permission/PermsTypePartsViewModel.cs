/*
 * Keeps a permission group's tick in step with its permissions. Summary ticks the group only when
 * every permission is ticked. It runs on changes to the collection created with the object, and on
 * each permission's IsSelected setter when that permission was built with this group as owner.
 * Setting the group's IsSelected calls the edit view's Summary, so ticks roll up from permission
 * to group to view.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace Syrenix.ViewModels.Manage.Permission
{
    /// <summary>
    /// 视图模型：PermissionMainPage
    /// </summary>
    public class PermsTypePartsViewModel : PropertyChangedBase
    {
        /// <summary>
        /// The edit view whose "all" tick follows this group's; null outside the edit view.
        /// </summary>
        readonly PermissionRoleEditPartsViewModel owner;

        public PermsTypePartsViewModel()
        {
            // Adding or removing a permission sums the tick again; for example, adding an unticked
            // permission to a ticked group unticks it.
            permissions.CollectionChanged += (sender, e) => Summary();
        }

        /// <summary>
        /// Chains to this() so that this constructor also attaches the collection handler.
        /// </summary>
        public PermsTypePartsViewModel(PermissionRoleEditPartsViewModel owner) : this()
        {
            this.owner = owner;
        }

        ObservableCollection<PermsPartsViewModel> permissions = new ObservableCollection<PermsPartsViewModel>();
        public ObservableCollection<PermsPartsViewModel> Permissions { get { return permissions; } set { permissions = value; NotifyPropertyChanged("Permissions"); } }

        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string permissionTypeName;
        public string PermissionTypeName { get { return permissionTypeName; } set { permissionTypeName = value; NotifyPropertyChanged("PermissionTypeName"); } }

        bool isSelected;
        public bool IsSelected { get { return isSelected; } set { isSelected = value; NotifyPropertyChanged("IsSelected"); owner?.Summary(); } }

        /// <summary>
        /// A group with permissions is ticked when all of them are.
        /// </summary>
        public void Summary()
        {
            // An empty group keeps the tick it was given, since All over no items would always be
            // true.
            if (permissions.Count > 0)
            {
                IsSelected = permissions.All(p => p.IsSelected);
            }
        }
    }
}

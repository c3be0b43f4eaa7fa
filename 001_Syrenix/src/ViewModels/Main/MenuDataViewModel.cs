/*
 * Represents one menu entry with an id, a display name, selection and expansion flags, and child
 * entries that point back to it through Parent.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Main
{
    /// <summary>
    /// 视图模型：左侧菜单的一项；Id 为 UIPage 的 MENU_ 编号
    /// </summary>
    public class MenuDataViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Copies the params array into a new ObservableCollection, so passing no children gives an
        /// empty collection rather than null, then sets each child's Parent to this entry. Example:
        /// new MenuDataViewModel(a, "x", b, c) yields Children [b, c], with b.Parent and c.Parent
        /// both set to this entry.
        /// </summary>
        public MenuDataViewModel(int id, string name, params MenuDataViewModel[] children)
        {
            this.id = id;
            this.name = name;
            this.children = new ObservableCollection<MenuDataViewModel>(children);
            foreach (MenuDataViewModel child in children)
            {
                child.Parent = this;
            }
        }

        int id;
        public int Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        bool isSelected;
        public bool IsSelected { get { return isSelected; } set { isSelected = value; NotifyPropertyChanged("IsSelected"); } }

        bool isExpanded;
        public bool IsExpanded { get { return isExpanded; } set { isExpanded = value; NotifyPropertyChanged("IsExpanded"); } }

        ObservableCollection<MenuDataViewModel> children;
        public ObservableCollection<MenuDataViewModel> Children { get { return children; } set { children = value; NotifyPropertyChanged("Children"); } }

        /// <summary>
        /// The first-level menu this one sits under; null for a first-level menu.
        /// </summary>
        public MenuDataViewModel Parent { get; private set; }
    }
}

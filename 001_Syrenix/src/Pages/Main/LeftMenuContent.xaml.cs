using System.Linq;
using System.Windows;
using Syrenix.ViewModels.Main;

namespace Syrenix.Pages.Main
{
    public delegate void PreviewMenuClickHandler(LeftMenuContent leftMenuContent, MenuDataViewModel menuDataViewModel, LeftMenuEventArgs eventArgs);

    public delegate void MenuClickHandler(LeftMenuContent leftMenuContent, MenuDataViewModel menuDataViewModel);

    /// <summary>
    /// The main window's left menu, by the MENU_ ids of UIPage. A first-level menu with
    /// children opens and closes them; any other click is offered to PreviewMenuClick, which may
    /// cancel it, then selected and raised as MenuClick.
    /// </summary>
    public partial class LeftMenuContent
    {
        public event PreviewMenuClickHandler PreviewMenuClick;

        public event MenuClickHandler MenuClick;

        public LeftMenuContent()
        {
            InitializeComponent();
        }

        private LeftMenuViewModel ViewModel
        {
            get { return DataContext as LeftMenuViewModel; }
        }

        private void BtnMenu_OnClick(object sender, RoutedEventArgs e)
        {
            MenuDataViewModel menu = (sender as FrameworkElement)?.DataContext as MenuDataViewModel;
            if (null == menu)
            {
                return;
            }
            if (menu.Children.Count > 0)
            {
                menu.IsExpanded = !menu.IsExpanded;
                return;
            }
            ViewModel.MenuDataId = (menu.Parent ?? menu).Id;
            ViewModel.FinalMenuDataId = menu.Id;
            LeftMenuEventArgs eventArgs = new LeftMenuEventArgs();
            PreviewMenuClick?.Invoke(this, menu, eventArgs);
            if (!eventArgs.Handled)
            {
                Select(menu);
                MenuClick?.Invoke(this, menu);
            }
        }

        /// <summary>
        /// Selects menu menuId, or its child subMenuId when that is not -1 (-1 and -1 select
        /// nothing); with reload the page of the menu is opened again.
        /// </summary>
        public void Redirect(int menuId, int subMenuId, bool reload)
        {
            MenuDataViewModel menu = ViewModel.Menus.FirstOrDefault(x => x.Id == menuId);
            if (null != menu && -1 != subMenuId)
            {
                menu = menu.Children.FirstOrDefault(x => x.Id == subMenuId) ?? menu;
            }
            Select(menu);
            if (null != menu && reload)
            {
                MenuClick?.Invoke(this, menu);
            }
        }

        private void Select(MenuDataViewModel menu)
        {
            foreach (MenuDataViewModel first in ViewModel.Menus)
            {
                first.IsSelected = first == menu;
                foreach (MenuDataViewModel child in first.Children)
                {
                    child.IsSelected = child == menu;
                }
            }
            if (null != menu?.Parent)
            {
                menu.Parent.IsExpanded = true;
            }
        }
    }
}

/*
 * Builds the two-level left-menu tree and records which menus the last click hit. The tree is
 * created with the field: six first-level MenuDataViewModel items, two of which carry children
 * (six under the collect-sale entry and eight under the manage entry). The MenuDataViewModel
 * constructor gives each child its Parent. The ids come from UIPage MENU_ constants.
 */
using System.Collections.ObjectModel;
using Syrenix.Support;

namespace Syrenix.ViewModels.Main
{
    /// <summary>
    /// 视图模型：左侧菜单（LeftMenuContent）
    /// </summary>
    public class LeftMenuViewModel : PropertyChangedBase
    {
        /// <summary>
        /// The first-level menu of the last click.
        /// </summary>
        int menuDataId;
        /// <summary>
        /// Example: by the rules on these two ids, a click on the staff entry would give MenuDataId
        /// = MENU_DIR_MANAGE and FinalMenuDataId = MENU_MANAGE_STAFFER. A click on the home entry
        /// gives MENU_HOME for both.
        /// </summary>
        public int MenuDataId { get { return menuDataId; } set { menuDataId = value; NotifyPropertyChanged("MenuDataId"); } }

        /// <summary>
        /// The menu of the last click itself: a second-level menu, or the first-level one.
        /// </summary>
        int finalMenuDataId;
        public int FinalMenuDataId { get { return finalMenuDataId; } set { finalMenuDataId = value; NotifyPropertyChanged("FinalMenuDataId"); } }

        /// <summary>
        /// An entry added as an extra constructor argument of a first-level item becomes that
        /// item's child, with Parent set.
        /// </summary>
        ObservableCollection<MenuDataViewModel> menus = new ObservableCollection<MenuDataViewModel>
        {
            new MenuDataViewModel(UIPage.MENU_HOME, "首页"),
            new MenuDataViewModel(UIPage.MENU_DIR_COLLECT_SALE, "收购销售",
                new MenuDataViewModel(UIPage.MENU_COLLECT_ORDER, "收购开单"),
                new MenuDataViewModel(UIPage.MENU_SALE_ORDER, "销售开单"),
                new MenuDataViewModel(UIPage.MENU_REMAIN, "库存"),
                new MenuDataViewModel(UIPage.MENU_PROFIT, "利润"),
                new MenuDataViewModel(UIPage.MENU_STATISTICS, "统计"),
                new MenuDataViewModel(UIPage.MENU_REPORT, "报表")),
            new MenuDataViewModel(UIPage.MENU_DIR_STOCK, "出入库"),
            new MenuDataViewModel(UIPage.MENU_DIR_MANAGE, "档案管理",
                new MenuDataViewModel(UIPage.MENU_MANAGE_STAFFER, "员工"),
                new MenuDataViewModel(UIPage.MENU_MANAGE_PERMISSION, "权限"),
                new MenuDataViewModel(UIPage.MENU_MANAGE_STOCK, "仓库"),
                new MenuDataViewModel(UIPage.MENU_MANAGE_PRODUCT, "产品"),
                new MenuDataViewModel(UIPage.MENU_MANAGE_ACCOUNT, "账户"),
                new MenuDataViewModel(UIPage.MENU_MANAGE_FARMER, "农户"),
                new MenuDataViewModel(UIPage.MENU_MANAGE_SHIPPER, "货主"),
                new MenuDataViewModel(UIPage.MENU_MANAGE_BUYER, "买家")),
            new MenuDataViewModel(UIPage.MENU_MY_APP, "我的应用"),
            new MenuDataViewModel(UIPage.MENU_SETTING, "设置")
        };
        public ObservableCollection<MenuDataViewModel> Menus { get { return menus; } set { menus = value; NotifyPropertyChanged("Menus"); } }
    }
}

/*
 * Holds bindable state for a billing-item configuration view: the item collection, an expense-type
 * flag and paging values, each of whose setters stores the value and then raises a change
 * notification through the base class.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Setting
{
    /// <summary>
    /// 计费项目配置视图模型
    /// </summary>
    public class SettingExpenseConfigViewModel : PropertyChangedBase
    {
        /// <summary>
        /// 计费项目配置集合
        /// </summary>
        public ObservableCollection<SettingExpenseConfigItemViewModel> ExpenseConfigItems
        {
            get { return expenseConfigItems; }
            set
            {
                expenseConfigItems = value;
                // The notification fires only when the whole collection is replaced; adds and
                // removes are reported by the ObservableCollection itself.
                NotifyPropertyChanged("ExpenseConfigItems");
            }
        }

        /// <summary>
        /// 标志数据（1免挂号费医生，0正常医生）
        /// </summary>
        public int ExpenseType
        {
            get { return expenseType; }
            set
            {
                expenseType = value;
                // The setter does not compare old and new values, so assigning the same value
                // still raises the notification.
                NotifyPropertyChanged("ExpenseType");
            }
        }

        /// <summary>
        /// 页面索引
        /// </summary>
        public int PageIndex
        {
            get { return pageIndex; }
            set
            {
                pageIndex = value;
                // The literal name passed here must match the property name exactly, or bound
                // controls will not refresh.
                NotifyPropertyChanged("PageIndex");
            }
        }

        /// <summary>
        /// 页面大小
        /// </summary>
        public int PageSize
        {
            get { return pageSize; }
            set
            {
                pageSize = value;
                NotifyPropertyChanged("PageSize");
            }
        }

        /// <summary>
        /// All starting state comes from the field initializers below, so the item collection is
        /// non-null until a caller assigns null.
        /// </summary>
        public SettingExpenseConfigViewModel()
        {
        }

        ObservableCollection<SettingExpenseConfigItemViewModel> expenseConfigItems = new ObservableCollection<SettingExpenseConfigItemViewModel>();//配置项集合
        /// <summary>
        /// Starts at 1, which the property's own comment describes as the no-registration-fee
        /// doctor type.
        /// </summary>
        int expenseType = 1;//医生类型
        /// <summary>
        /// Paging starts at index 1 with pages of 50.
        /// </summary>
        int pageIndex = 1;//页面索引
        int pageSize = 50;//页面大小
    }
}

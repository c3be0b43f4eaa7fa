/*
 * Carries only an order's string Id for binding, with a change notice when set.
 */
namespace Syrenix.ViewModels.Stock
{
    /// <summary>
    /// 视图模型：StockInDelConfirmDialog
    /// </summary>
    public class StockInOrderDescViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }
    }
}

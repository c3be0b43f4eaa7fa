namespace Syrenix.Pages.Manage.Shipper
{
    /// <summary>
    /// StockDetailDialog 的操作模式，存于 StockDetailViewModel.ActionMode
    /// </summary>
    public enum StockDetailDialogActionMode
    {
        AddStock,
        ModifyStock
    }
}

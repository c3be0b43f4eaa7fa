/*
 * Carries what the stock delete dialog needs: the stock id, the typed ValidCode, and an integer
 * CodeTimeout that starts at 0 and is not changed by anything here.
 */
namespace Syrenix.ViewModels.Manage.Stock
{
    /// <summary>
    /// 视图模型：StockDeleteDialog
    /// </summary>
    public class StockDeleteViewModel : PropertyChangedBase
    {
        int codeTimeout;
        public int CodeTimeout { get { return codeTimeout; } set { codeTimeout = value; NotifyPropertyChanged("CodeTimeout"); } }

        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string validCode;
        public string ValidCode { get { return validCode; } set { validCode = value; NotifyPropertyChanged("ValidCode"); } }
    }
}

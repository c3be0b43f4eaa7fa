/*
 * Carries what the product delete confirmation needs: the product id, the code the user types into
 * ValidCode, and an integer CodeTimeout that starts at 0 and is not counted down here.
 */
namespace Syrenix.ViewModels.Manage.Product
{
    /// <summary>
    /// 视图模型：ProductConfirmDeleteDialog
    /// </summary>
    public class ProductDeleteViewModel : PropertyChangedBase
    {
        int codeTimeout;
        public int CodeTimeout { get { return codeTimeout; } set { codeTimeout = value; NotifyPropertyChanged("CodeTimeout"); } }

        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string validCode;
        public string ValidCode { get { return validCode; } set { validCode = value; NotifyPropertyChanged("ValidCode"); } }
    }
}

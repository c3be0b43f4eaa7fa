/*
 * Holds one product's id, name, enabled flag and image address for the product add dialog, along
 * with a list of DataValueViewModel entries in EnabledCollection and an ActionMode integer that
 * this class does not read. Reset prepares the object for the next product.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Manage.Product
{
    /// <summary>
    /// 视图模型：ProductAddDialog
    /// </summary>
    public class ProductDetailViewModel : PropertyChangedBase
    {
        string productId;
        public string ProductId { get { return productId; } set { productId = value; NotifyPropertyChanged("ProductId"); } }

        string productName;
        public string ProductName { get { return productName; } set { productName = value; NotifyPropertyChanged("ProductName"); } }

        /// <summary>
        /// Enabled is kept as a string, not a bool, so its values are whatever text the caller
        /// uses, such as the "1" that Reset writes.
        /// </summary>
        string enabled;
        public string Enabled { get { return enabled; } set { enabled = value; NotifyPropertyChanged("Enabled"); } }

        string imageUrl;
        public string ImageUrl { get { return imageUrl; } set { imageUrl = value; NotifyPropertyChanged("ImageUrl"); } }

        int actionMode;
        public int ActionMode { get { return actionMode; } set { actionMode = value; NotifyPropertyChanged("ActionMode"); } }

        ObservableCollection<DataValueViewModel> enabledCollection = new ObservableCollection<DataValueViewModel>();
        public ObservableCollection<DataValueViewModel> EnabledCollection { get { return enabledCollection; } set { enabledCollection = value; NotifyPropertyChanged("EnabledCollection"); } }

        /// <summary>
        /// Clears the fields of the last product, enabled by default; ActionMode is left as it is.
        /// </summary>
        public void Reset()
        {
            ProductId = null;
            ProductName = null;
            // Unlike the other fields, Enabled is set to "1" here instead of null.
            // EnabledCollection is not touched, so its entries survive a reset.
            Enabled = "1";
            ImageUrl = null;
        }
    }
}

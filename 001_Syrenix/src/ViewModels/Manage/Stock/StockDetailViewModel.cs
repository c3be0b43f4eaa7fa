/*
 * Holds one stock point's id, name, description and enabled flag for the stock detail dialog. It
 * also keeps the DataValueViewModel entries of EnabledCollection and an ActionMode integer that
 * this class does not read. Reset clears the point's fields so the object can be reused.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Manage.Stock
{
    /// <summary>
    /// 视图模型：StockDetailDialog
    /// </summary>
    public class StockDetailViewModel : PropertyChangedBase
    {
        int actionMode;
        public int ActionMode { get { return actionMode; } set { actionMode = value; NotifyPropertyChanged("ActionMode"); } }

        /// <summary>
        /// Enabled is text, not a bool, so its meaning depends on the values the caller assigns.
        /// </summary>
        string enabled;
        public string Enabled { get { return enabled; } set { enabled = value; NotifyPropertyChanged("Enabled"); } }

        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        string description;
        public string Description { get { return description; } set { description = value; NotifyPropertyChanged("Description"); } }

        ObservableCollection<DataValueViewModel> enabledCollection = new ObservableCollection<DataValueViewModel>();
        public ObservableCollection<DataValueViewModel> EnabledCollection { get { return enabledCollection; } set { enabledCollection = value; NotifyPropertyChanged("EnabledCollection"); } }

        /// <summary>
        /// Clears the fields of the last stock point; ActionMode is left as it is.
        /// </summary>
        public void Reset()
        {
            Id = null;
            Name = null;
            Description = null;
            // Enabled ends null here, whereas ProductDetailViewModel's Reset writes "1".
            // EnabledCollection is left untouched.
            Enabled = null;
        }
    }
}

/*
 * Holds one stock's display fields for binding: id, name, customer count, volume, description,
 * status and time added. Each setter raises a change notice.
 */
namespace Syrenix.ViewModels
{
    /// <summary>
    /// 视图模型：StockMainPage
    /// </summary>
    public class StockViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        int customerCount;
        public int CustomerCount { get { return customerCount; } set { customerCount = value; NotifyPropertyChanged("CustomerCount"); } }

        /// <summary>
        /// Volume is decimal here, while the outbound order lines use double.
        /// </summary>
        decimal volume;
        public decimal Volume { get { return volume; } set { volume = value; NotifyPropertyChanged("Volume"); } }

        string description;
        public string Description { get { return description; } set { description = value; NotifyPropertyChanged("Description"); } }

        /// <summary>
        /// Status and AddTime are strings, held as given with no parsing or formatting.
        /// </summary>
        string status;
        public string Status { get { return status; } set { status = value; NotifyPropertyChanged("Status"); } }

        string addTime;
        public string AddTime { get { return addTime; } set { addTime = value; NotifyPropertyChanged("AddTime"); } }
    }
}

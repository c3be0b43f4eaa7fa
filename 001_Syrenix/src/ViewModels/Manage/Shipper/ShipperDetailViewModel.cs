/*
 * Holds one shipper's record as properties whose setters store the value and then call
 * NotifyPropertyChanged with their own name. Nothing here validates or formats any field.
 */
namespace Syrenix.ViewModels.Manage.Shipper
{
    /// <summary>
    /// 视图模型：ShipperMainPage 的一行，ShipperDetailDialog、ShipperDeleteDialog
    /// </summary>
    public class ShipperDetailViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        string phone;
        public string Phone { get { return phone; } set { phone = value; NotifyPropertyChanged("Phone"); } }

        /// <summary>
        /// Enabled starts true, so a new shipper is enabled unless a caller clears it.
        /// </summary>
        bool enabled = true;
        public bool Enabled { get { return enabled; } set { enabled = value; NotifyPropertyChanged("Enabled"); } }

        /// <summary>
        /// RemainVolume is a double that starts at 0.
        /// </summary>
        double remainVolume;
        public double RemainVolume { get { return remainVolume; } set { remainVolume = value; NotifyPropertyChanged("RemainVolume"); } }

        string description;
        public string Description { get { return description; } set { description = value; NotifyPropertyChanged("Description"); } }

        /// <summary>
        /// AddTime is plain text, not a DateTime, so it holds exactly what was assigned and cannot
        /// be compared as a date here.
        /// </summary>
        string addTime;
        public string AddTime { get { return addTime; } set { addTime = value; NotifyPropertyChanged("AddTime"); } }
    }
}

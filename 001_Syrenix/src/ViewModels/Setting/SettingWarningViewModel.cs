/*
 * Holds six warning values, for unit price, rough, tare and net volume, jin weight and pound
 * bottom, each kept as a string with a change notice on set.
 */
namespace Syrenix.ViewModels.Setting
{
    /// <summary>
    /// 视图模型：SettingWarningPage
    /// </summary>
    public class SettingWarningViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Values are kept as entered text, so an empty or non-numeric entry is stored unchanged.
        /// Any parsing and range check has to happen where the values are used.
        /// </summary>
        string unitPriceWarning;
        public string UnitPriceWarning { get { return unitPriceWarning; } set { unitPriceWarning = value; NotifyPropertyChanged("UnitPriceWarning"); } }

        string roughVolumeWarning;
        public string RoughVolumeWarning { get { return roughVolumeWarning; } set { roughVolumeWarning = value; NotifyPropertyChanged("RoughVolumeWarning"); } }

        string tareVolumeWarning;
        public string TareVolumeWarning { get { return tareVolumeWarning; } set { tareVolumeWarning = value; NotifyPropertyChanged("TareVolumeWarning"); } }

        string netVolumeWarning;
        public string NetVolumeWarning { get { return netVolumeWarning; } set { netVolumeWarning = value; NotifyPropertyChanged("NetVolumeWarning"); } }

        string jinWeightWarning;
        public string JinWeightWarning { get { return jinWeightWarning; } set { jinWeightWarning = value; NotifyPropertyChanged("JinWeightWarning"); } }

        string poundBottomWarning;
        public string PoundBottomWarning { get { return poundBottomWarning; } set { poundBottomWarning = value; NotifyPropertyChanged("PoundBottomWarning"); } }
    }
}

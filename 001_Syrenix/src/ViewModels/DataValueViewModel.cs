/*
 * Pairs a data name with a data value, both strings, and allows them to be built either empty or
 * in one call.
 */
namespace Syrenix.ViewModels
{
    /// <summary>
    /// 视图模型：CollectOrderMainViewModel
    /// </summary>
    public class DataValueViewModel : PropertyChangedBase
    {
        public DataValueViewModel()
        {
        }

        /// <summary>
        /// Assigns the fields directly, so construction does not call NotifyPropertyChanged. The
        /// parameterless constructor leaves both values null.
        /// </summary>
        public DataValueViewModel(string dataName, string dataValue)
        {
            this.dataName = dataName;
            this.dataValue = dataValue;
        }

        string dataName;
        public string DataName { get { return dataName; } set { dataName = value; NotifyPropertyChanged("DataName"); } }

        string dataValue;
        public string DataValue { get { return dataValue; } set { dataValue = value; NotifyPropertyChanged("DataValue"); } }
    }
}

/*
 * Holds a defaults settings form made of five pairs: a DataValueViewModel list of choices and the
 * selected string Id, for product, pay, payee, shipper and unit price. Each setter stores its
 * value and raises a change notice under its property name.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Setting
{
    /// <summary>
    /// 视图模型：SettingDefaultDataPage
    /// </summary>
    public class SettingDefaultDataViewModel : PropertyChangedBase
    {
        /// <summary>
        /// The selected Ids start null and are not checked against their matching list, so an Id
        /// that no longer appears in its list is kept as is.
        /// </summary>
        string defaultProductConfigId;
        public string DefaultProductConfigId { get { return defaultProductConfigId; } set { defaultProductConfigId = value; NotifyPropertyChanged("DefaultProductConfigId"); } }

        string defaultPayConfigId;
        public string DefaultPayConfigId { get { return defaultPayConfigId; } set { defaultPayConfigId = value; NotifyPropertyChanged("DefaultPayConfigId"); } }

        string defaultPayeeConfigId;
        public string DefaultPayeeConfigId { get { return defaultPayeeConfigId; } set { defaultPayeeConfigId = value; NotifyPropertyChanged("DefaultPayeeConfigId"); } }

        string defaultShipperConfigId;
        public string DefaultShipperConfigId { get { return defaultShipperConfigId; } set { defaultShipperConfigId = value; NotifyPropertyChanged("DefaultShipperConfigId"); } }

        string defaultUnitPriceConfigId;
        public string DefaultUnitPriceConfigId { get { return defaultUnitPriceConfigId; } set { defaultUnitPriceConfigId = value; NotifyPropertyChanged("DefaultUnitPriceConfigId"); } }

        /// <summary>
        /// Each list starts empty. Replacing a list raises the property's notice so bindings follow
        /// the new instance, and in-place edits notify through ObservableCollection.
        /// </summary>
        ObservableCollection<DataValueViewModel> defaultProductConfigList = new ObservableCollection<DataValueViewModel>();
        public ObservableCollection<DataValueViewModel> DefaultProductConfigList { get { return defaultProductConfigList; } set { defaultProductConfigList = value; NotifyPropertyChanged("DefaultProductConfigList"); } }

        ObservableCollection<DataValueViewModel> defaultShipperConfigList = new ObservableCollection<DataValueViewModel>();
        public ObservableCollection<DataValueViewModel> DefaultShipperConfigList { get { return defaultShipperConfigList; } set { defaultShipperConfigList = value; NotifyPropertyChanged("DefaultShipperConfigList"); } }

        ObservableCollection<DataValueViewModel> defaultPayeeConfigList = new ObservableCollection<DataValueViewModel>();
        public ObservableCollection<DataValueViewModel> DefaultPayeeConfigList { get { return defaultPayeeConfigList; } set { defaultPayeeConfigList = value; NotifyPropertyChanged("DefaultPayeeConfigList"); } }

        /// <summary>
        /// The fields are declared in a different order from the Id properties above. Each pair is
        /// matched by name only, such as DefaultPayConfigId with DefaultPayConfigList.
        /// </summary>
        ObservableCollection<DataValueViewModel> defaultPayConfigList = new ObservableCollection<DataValueViewModel>();
        public ObservableCollection<DataValueViewModel> DefaultPayConfigList { get { return defaultPayConfigList; } set { defaultPayConfigList = value; NotifyPropertyChanged("DefaultPayConfigList"); } }

        /// <summary>
        /// Clearing or replacing any of these lists leaves the matching Default…ConfigId unchanged.
        /// </summary>
        ObservableCollection<DataValueViewModel> defaultUnitPriceConfigList = new ObservableCollection<DataValueViewModel>();
        public ObservableCollection<DataValueViewModel> DefaultUnitPriceConfigList { get { return defaultUnitPriceConfigList; } set { defaultUnitPriceConfigList = value; NotifyPropertyChanged("DefaultUnitPriceConfigList"); } }
    }
}

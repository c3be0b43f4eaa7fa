/*
 * Holds a single-price settings form: a ConfigValue string, the selected ProductId, and lists of
 * ProductViewModel and ProductFeatureVo items. Each setter stores its value and raises a change
 * notice.
 */
using System.Collections.ObjectModel;
using Syrenix.Biz.Model.Vo;

namespace Syrenix.ViewModels.Setting
{
    /// <summary>
    /// 视图模型：SettingSinglePricePage
    /// </summary>
    public class SettingSinglePriceViewModel : PropertyChangedBase
    {
        string configValue;
        public string ConfigValue { get { return configValue; } set { configValue = value; NotifyPropertyChanged("ConfigValue"); } }

        /// <summary>
        /// ProductId is not checked against Products, and changing it does not refill
        /// ProductFeatures; both lists are filled from outside.
        /// </summary>
        string productId;
        public string ProductId { get { return productId; } set { productId = value; NotifyPropertyChanged("ProductId"); } }

        ObservableCollection<ProductViewModel> products = new ObservableCollection<ProductViewModel>();
        public ObservableCollection<ProductViewModel> Products { get { return products; } set { products = value; NotifyPropertyChanged("Products"); } }

        ObservableCollection<ProductFeatureVo> productFeatures = new ObservableCollection<ProductFeatureVo>();
        public ObservableCollection<ProductFeatureVo> ProductFeatures { get { return productFeatures; } set { productFeatures = value; NotifyPropertyChanged("ProductFeatures"); } }
    }
}

/*
 * Holds a data-clear settings form: flags named for the kinds of data to clear, plus ValidCode,
 * CodeTimeout, Ticket, ConfirmWord and Phone text. Each setter stores its value and raises a
 * change notice; nothing here acts on the flags.
 */
namespace Syrenix.ViewModels.Setting
{
    /// <summary>
    /// 视图模型：SettingDataClearPage
    /// </summary>
    public class SettingDataClearViewModel : PropertyChangedBase
    {
        /// <summary>
        /// CodeTimeout starts at 0 and is only stored; nothing here counts it down.
        /// </summary>
        int codeTimeout;
        public int CodeTimeout { get { return codeTimeout; } set { codeTimeout = value; NotifyPropertyChanged("CodeTimeout"); } }

        string validCode;
        public string ValidCode { get { return validCode; } set { validCode = value; NotifyPropertyChanged("ValidCode"); } }

        /// <summary>
        /// CheckAllItem is stored on its own. Setting it does not change the six Is…Clear flags,
        /// and changing a flag does not update it, so any link between them has to be made by the
        /// caller.
        /// </summary>
        bool checkAllItem;
        public bool CheckAllItem { get { return checkAllItem; } set { checkAllItem = value; NotifyPropertyChanged("CheckAllItem"); } }

        bool isExchangeOrderClear;
        public bool IsExchangeOrderClear { get { return isExchangeOrderClear; } set { isExchangeOrderClear = value; NotifyPropertyChanged("IsExchangeOrderClear"); } }

        bool isStockOrderClear;
        public bool IsStockOrderClear { get { return isStockOrderClear; } set { isStockOrderClear = value; NotifyPropertyChanged("IsStockOrderClear"); } }

        bool isStockClear;
        public bool IsStockClear { get { return isStockClear; } set { isStockClear = value; NotifyPropertyChanged("IsStockClear"); } }

        bool isProductClear;
        public bool IsProductClear { get { return isProductClear; } set { isProductClear = value; NotifyPropertyChanged("IsProductClear"); } }

        bool isShipperClear;
        public bool IsShipperClear { get { return isShipperClear; } set { isShipperClear = value; NotifyPropertyChanged("IsShipperClear"); } }

        bool isUserNameClear;
        public bool IsUserNameClear { get { return isUserNameClear; } set { isUserNameClear = value; NotifyPropertyChanged("IsUserNameClear"); } }

        /// <summary>
        /// Ticket, ConfirmWord and Phone are held as given; no format or match check happens here.
        /// </summary>
        string ticket;
        public string Ticket { get { return ticket; } set { ticket = value; NotifyPropertyChanged("Ticket"); } }

        string confirmWord;
        public string ConfirmWord { get { return confirmWord; } set { confirmWord = value; NotifyPropertyChanged("ConfirmWord"); } }

        string phone;
        public string Phone { get { return phone; } set { phone = value; NotifyPropertyChanged("Phone"); } }
    }
}

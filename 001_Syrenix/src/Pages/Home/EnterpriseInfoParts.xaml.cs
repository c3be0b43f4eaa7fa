using System.Windows;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;

namespace Syrenix.Pages.Home
{
    /// <summary>
    /// The signed-in company's name, contact and address, as the local session holds them.
    /// </summary>
    public partial class EnterpriseInfoParts
    {
        public EnterpriseInfoParts()
        {
            InitializeComponent();
        }

        private void EnterpriseInfoParts_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Reads the session again, e.g. after a new login.
        /// </summary>
        public void RefreshData()
        {
            LocalSession.ClearAuthorityLiteCache();
            LocalSession.ClearPurchaserCompanyCache();
            HomeCompanyVo company = GBiz.HomeService.GetLoginCompany();
            TblCompanyName.Text = company.CompanyName;
            TblContact.Text = company.Contact;
            TblAddress.Text = company.AddressDetail;
        }
    }
}

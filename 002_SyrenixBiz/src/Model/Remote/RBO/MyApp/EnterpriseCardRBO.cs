/*
 * Holds enterprise card data: the company's name, phone number and address, a QR code value and
 * its URL, a config value, a list of target strings and the time it was added.
 */
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RBO.MyApp
{
    public class EnterpriseCardRBO
    {
        /// <summary>
        /// Id is a nullable long, so null means no id has been assigned.
        /// </summary>
        public long? Id { get; set; }
	    public string CompanyName { get; set; }

	    public string PhoneNumber { get; set; }

	    public string Address { get; set; }

	    public string QrCode { get; set; }

	    public string QrCodeUrl { get; set; }

        public string ConfigValue { get; set; }
        public List<string> Targets { get; set; }

        public string AddTime { get; set; }
    }
}

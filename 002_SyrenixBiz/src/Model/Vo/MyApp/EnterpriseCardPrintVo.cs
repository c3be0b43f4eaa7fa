/*
 * Holds an enterprise card's company name, phone number and address, with its QR code as a ready
 * Bitmap image.
 */
using System.Drawing;

namespace Syrenix.Biz.Model.Vo.MyApp
{
    public class EnterpriseCardPrintVo
    {
        public string CompanyName { get; set; }

        public string PhoneNumber { get; set; }

        public string Address { get; set; }

        public Bitmap QrCode { get; set; }
    }
}

/*
 * Plain data for an enterprise card: the Id is nullable, so it may be absent, and the QR code is
 * kept only as strings rather than as an image.
 */
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo.MyApp
{
    public class EnterpriseCardVo
    {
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

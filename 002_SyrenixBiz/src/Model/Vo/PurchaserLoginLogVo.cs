/*
 * One login record: id, add and update times, IP address, city id and name, and device driver as
 * strings, with a nullable integer DeviceStatus.
 */
namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from PurchaserLoginLogRespRO.
    /// </summary>
    public class PurchaserLoginLogVo
    {
        public string AddTime { get; set; }

        public string CityId { get; set; }

        public string CityName { get; set; }

        public string DeviceDriver { get; set; }

        public int? DeviceStatus { get; set; }

        public string Id { get; set; }

        public string IpAddress { get; set; }

        public string LastUpdateTime { get; set; }
    }
}

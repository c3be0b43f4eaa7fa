/*
 * Describes one printed tracking item with its print code, anti-fake number and shelf life, linked
 * to its print record by TrackPrintId.
 */
namespace Syrenix.Biz.Model.Remote.RBO.MyApp
{ 
    public class TrackPrintItemRBO
    {
        public long? Id { get; set; }

        public long? TrackPrintId { get; set; }

        public string PrintCode { get; set; }

        public string ProductAddress { get; set; }

        public int? QualityExpiration { get; set; }

        public string AntiFakeNumber { get; set; }

        public string Description { get; set; }

        public string PurchaserId { get; set; }

        public string AddTime { get; set; }

        public string LastUpdateTime { get; set; }

        public int? Deleted { get; set; }

        /// <summary>
        /// TrackPrint stays null unless set, so TrackPrintId can be present without it.
        /// </summary>
        public TrackPrintRBO TrackPrint { get; set; }
    }
}

/*
 * One step of a tracking route, with a document name and time, tied to its template by
 * TrackTemplateId.
 */
namespace Syrenix.Biz.Model.Remote.RBO.MyApp
{ 
    public class TrackRouteRBO
    {
        public long? Id { get; set; }

        public long? TrackTemplateId { get; set; }

        public string DocName { get; set; }

        /// <summary>
        /// Sequence is nullable, and nothing here sorts the steps by it.
        /// </summary>
        public int? Sequence { get; set; }

        public string TrackTime { get; set; }

        public string PurchaserId { get; set; }

        public string AddTime { get; set; }

        public string LastUpdateTime { get; set; }
    }
}

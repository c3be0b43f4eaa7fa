/*
 * A print record for one product batch under a tracking template, with a count of prints.
 */
namespace Syrenix.Biz.Model.Remote.RBO.MyApp
{ 
    public class TrackPrintRBO
    {
        public long? Id { get; set; }

        public long? TrackTemplateId { get; set; }

        public string ProductName { get; set; }

        public string ProductBatchNumber { get; set; }

        public string EnterpriseName { get; set; }

        public int? PrintCount { get; set; }

        /// <summary>
        /// PurchaserId is an int? here, while the item and route types hold it as a string and the
        /// template type holds it as a long?, so values moved between them need conversion.
        /// </summary>
        public int? PurchaserId { get; set; }
        public string AddTime { get; set; }

        public string LastUpdateTime { get; set; }

        public int? Deleted { get; set; }
    }
}

/*
 * Holds one account order log entry as plain settable properties with no logic. Price and
 * AccumulatePrice are separate decimals that this class never computes from each other, and
 * AddTime is a string that is not parsed here.
 */
namespace Syrenix.Biz.Model.Entity
{
    public class AccountOrderLogVo
    {
        public string Id { get; set; }
        public string AccountId { get; set; }
        public string AccountName { get; set; }
        public decimal AccountOriginPrice { get; set; }
        public string DataNo { get; set; }
        public string DataId { get; set; }
        public int DataType { get; set; }
        public string OrderTypeCode { get; set; }
        public string OrderTypeName { get; set; }
        public decimal Price { get; set; }
        public string Description { get; set; }
        public decimal AccumulatePrice { get; set; }
        public string Remark { get; set; }
        public string AddTime { get; set; }
    }
}

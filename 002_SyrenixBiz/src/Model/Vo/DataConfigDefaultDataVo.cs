/*
 * Carries the ids of default picks for pay account, payee account, product, shipper and unit
 * price, each null unless set.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class DataConfigDefaultDataVo
    {
        public string DefaultPayAccountId { get; set; }

        public string DefaultPayeeAccountId { get; set; }

        public string DefaultProductId { get; set; }

        public string DefaultShipperId { get; set; }

        public string DefaultUnitPriceId { get; set; }
    }
}

/*
 * Records a snapshot of a stock order in which values sit beside int flags with the same name plus
 * Changed, with its line items held in StockOrderItemList. The stock and customer names, customer
 * phone, account name, OtherPrice, OrderTime and the three totals have flags; the ids, Remark, the
 * worker fields and AddTime do not.
 */
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 出入库订单
    /// </summary>
    public class StockOrderTrackerRBO
    {
        public string Id { get; set; }
        public int? ActionMode { get; set; }
        public int DataTemplateId { get; set; }
        public string Sn { get; set; }
        public string OrderId { get; set; }
        public string StockId { get; set; }
        public string StockName { get; set; }
        public int StockNameChanged { get; set; }
        public string StockCustomerId { get; set; }
        public string StockCustomerName { get; set; }
        public int StockCustomerNameChanged { get; set; }
        public string StockCustomerPhone { get; set; }
        public int StockCustomerPhoneChanged { get; set; }
        public string Remark { get; set; }
        public string AccountId { get; set; }
        public string AccountName { get; set; }
        public int AccountNameChanged { get; set; }
        /// <summary>
        /// OtherPrice is a non-nullable decimal and reads 0 when unset.
        /// </summary>
        public decimal OtherPrice { get; set; }
        public int OtherPriceChanged { get; set; }
        public string WorkerId { get; set; }
        public string WorkerName { get; set; }
        public string OrderWorkerName { get; set; }
        public string AddTime { get; set; }
        public string OrderTime { get; set; }
        public int OrderTimeChanged { get; set; }
        /// <summary>
        /// The order totals are non-nullable, unlike the nullable values on each item, so an absent
        /// total reads as 0.
        /// </summary>
        public int TotalProductCount { get; set; }
        public int TotalProductCountChanged { get; set; }
        public long TotalAmount { get; set; }
        public int TotalAmountChanged { get; set; }
        public double TotalVolume { get; set; }
        public int TotalVolumeChanged { get; set; }
        /// <summary>
        /// StockOrderItemList stays null unless it is set.
        /// </summary>
        public List<StockOrderItemTrackerRBO> StockOrderItemList { get; set; }
    }
}

/*
 * Carries one stock order in the change tracker, with a child list of StockOrderItemTrackerVo
 * rows. Several header values have an int Changed flag beside them, and the flags, together with
 * OrderWorkerName, carry NoPrintField. The class declares a print footer with the _RefCount and
 * _time placeholders. Its active and editor declarations have root node text ending in
 * #StockOrderItemList, the name of the child list property, with Sn as the root title field. The
 * editor declaration turns undo and save off.
 */
using Syrenix.SDK.Common.Decorator.For_Active;
using Syrenix.SDK.Common.Decorator.For_Editor;
using Syrenix.SDK.Common.Decorator.For_Export;
using Syrenix.SDK.Common.Decorator.For_Print;
using Syrenix.SDK.Common.Decorator.For_Table;
using Syrenix.SDK.Common.Decorator.For_Track;
using System;
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    // Two tracker columns share the caption 订单编号 but bind Id and OrderId. StockId's column lists
    // Id and StockName in DecorateFormat.
    [Serializable()]
    [TrackerTable(Caption = "订单编号", Column = "Id", Width = 10)]
    [TrackerTable(Caption = "状态", Column = "ActionMode", Width = 4)]
    [TrackerTable(Caption = "模板", Column = "DataTemplateId", Width = 4)]
    [TrackerTable(Caption = "订单SN编号", Column = "Sn", Width = 4)]
    [TrackerTable(Caption = "订单编号", Column = "OrderId", Width = 10)]
    [TrackerTable(Caption = "订单类型", Column = "OrderType", Width = 4)]
    [TrackerTable(Caption = "Stock", Column = "StockId", Width = 4, DecorateFormat = "Id,StockName")]
    [TrackerTable(Caption = "酒厂", Column = "StockName", Width = 10)]
    [TrackerTable(Caption = "酒厂名称", Column = "StockNameChanged", Width = 4)]
    [TrackerTable(Caption = "往来客户企业id", Column = "StockCustomerId", Width = 10)]
    [TrackerTable(Caption = "往来客户企业名称", Column = "StockCustomerName", Width = 10)]
    [TrackerTable(Caption = "往来客户企业名称是否改变", Column = "StockCustomerNameChanged", Width = 4)]
    [TrackerTable(Caption = "往来客户名称电话", Column = "StockCustomerPhone", Width = 4)]
    [TrackerTable(Caption = "往来客户名称电话是否改变", Column = "StockCustomerPhoneChanged", Width = 4)]
    [TrackerTable(Caption = "备注", Column = "Remark", Width = 20)]
    [TrackerTable(Caption = "账户ID", Column = "AccountId", Width = 4)]
    [TrackerTable(Caption = "账户名称", Column = "AccountName", Width = 20)]
    [TrackerTable(Caption = "账户名称", Column = "AccountNameChanged", Width = 8)]
    [TrackerTable(Caption = "附加价格", Column = "OtherPrice", Width = 4)]
    [TrackerTable(Caption = "订单员工Id", Column = "WorkerId", Width = 10)]
    [TrackerTable(Caption = "订单员工名称", Column = "WorkerName", Width = 4)]
    [TrackerTable(Caption = "直接添加人", Column = "OrderWorkerName", Width = 4)]
    [TrackerTable(Caption = "订单创建时间", Column = "AddTime", Width = 20)]
    [TrackerTable(Caption = "订单日期", Column = "OrderTime", Width = 20)]
    [TrackerTable(Caption = "订单日期是否改变", Column = "OrderTimeChanged", Width = 20)]
    [TrackerTable(Caption = "订单产品个数", Column = "TotalProductCount", Width = 4)]
    [TrackerTable(Caption = "订单产品个数是否改变", Column = "TotalProductCountChanged", Width = 4)]
    [TrackerTable(Caption = "库存量", Column = "TotalAmount", Width = 4)]
    [TrackerTable(Caption = "库存量是否改变", Column = "TotalAmountChanged", Width = 4)]
    [TrackerTable(Caption = "订单体积", Column = "TotalVolume", Width = 10)]
    [TrackerTable(Caption = "订单体积是否改变", Column = "TotalVolumeChanged", Width = 4)]
    [PrintDeclaration(Footer = "重复打印({_RefCount}次)\n打印时间:{_time}")]
    [ActiveDeclaration(rootNode = "库存变动追踪#StockOrderItemList", rootTitleField = "Sn", makeMini = true)]
    [EditorDeclaration(rootNode = "库存变动追踪#StockOrderItemList", rootTitleField = "Sn", undoOperateEnable = false, saveOperateEnable = false)]
    public class StockOrderTrackerVo
    {
        public string Id { get; set; }

        /// <summary>
        /// A nullable int code in a 4-wide column captioned 状态 (status).
        /// </summary>
        public int? ActionMode { get; set; }

        /// <summary>
        /// Captioned 模板 (template) in the tracker table. As a non-nullable int, it is 0 when unset.
        /// </summary>
        public int DataTemplateId { get; set; }

        public string Sn { get; set; }

        public string OrderId { get; set; }

        /// <summary>
        /// An int code in a plain 4-wide column.
        /// </summary>
        public int OrderType { get; set; }

        public string StockId { get; set; }

        public string StockName { get; set; }

        /// <summary>
        /// An int flag paired with StockName. Like every Changed flag here, NoPrintField excludes
        /// it from printing.
        /// </summary>
        [NoPrintField]
        public int StockNameChanged { get; set; }

        public string StockCustomerId { get; set; }

        public string StockCustomerName { get; set; }

        [NoPrintField]
        public int StockCustomerNameChanged { get; set; }

        public string StockCustomerPhone { get; set; }

        [NoPrintField]
        public int StockCustomerPhoneChanged { get; set; }

        public string Remark { get; set; }

        public string AccountId { get; set; }

        public string AccountName { get; set; }

        [NoPrintField]
        public int AccountNameChanged { get; set; }

        /// <summary>
        /// A decimal captioned 附加价格 (additional price), with its flag on the next property.
        /// </summary>
        public decimal OtherPrice { get; set; }

        [NoPrintField]
        public int OtherPriceChanged { get; set; }

        public string WorkerId { get; set; }

        public string WorkerName { get; set; }

        /// <summary>
        /// Excluded from printing, while WorkerName is printed. Its column is captioned 直接添加人.
        /// </summary>
        [NoPrintField]
        public string OrderWorkerName { get; set; }

        /// <summary>
        /// Text rather than a DateTime, as is OrderTime below.
        /// </summary>
        public string AddTime { get; set; }

        public string OrderTime { get; set; }

        [NoPrintField]
        public int OrderTimeChanged { get; set; }

        /// <summary>
        /// An int count with its own Changed flag. The long TotalAmount and double TotalVolume
        /// below are flagged the same way.
        /// </summary>
        public int TotalProductCount { get; set; }

        [NoPrintField]
        public int TotalProductCountChanged { get; set; }

        public long TotalAmount { get; set; }

        [NoPrintField]
        public int TotalAmountChanged { get; set; }

        public double TotalVolume { get; set; }

        [NoPrintField]
        public int TotalVolumeChanged { get; set; }

        /// <summary>
        /// The name matches the #StockOrderItemList suffix in the active and editor root nodes. It
        /// stays null until assigned.
        /// </summary>
        public List<StockOrderItemTrackerVo> StockOrderItemList { get; set; }
    }
}

/*
 * Carries one account row for the tracker table and for export. Each class-level TrackerTable
 * gives a caption, a bound property and a column width. Each property carries an ExportField
 * sequence from 1 to 10, in the same order as the tracker columns. The Id and AddTime columns also
 * list several property names in DecorateFormat, and the Enabled column is marked as enum.
 */
using System;
using Syrenix.SDK.Common.Decorator.For_Track;
using Syrenix.SDK.Common.Decorator.For_Table;
using Syrenix.SDK.Common.Decorator.For_Export;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 账户Vo对象
    /// </summary>
	[Serializable()]
	[TrackerTable(Caption = "账户Id", Column = "Id", Width = 10, DecorateFormat = "Id,Name,Description")]
	[TrackerTable(Caption = "账户名称", Column = "Name", Width = 20, DecorateFormat = "")]
	[TrackerTable(Caption = "是否激活", Column = "Enabled", Width = 4, DecorateFormat="enum")]
	[TrackerTable(Caption = "备注", Column = "Description", Width = 20, DecorateFormat = "")]
	[TrackerTable(Caption = "原始价", Column = "OriginPrice", Width = 10, DecorateFormat = "")]
	[TrackerTable(Caption = "剩余价", Column = "RemainPrice", Width = 10, DecorateFormat = "")]
	[TrackerTable(Caption = "实际价", Column = "RealPrice", Width = 10, DecorateFormat = "")]
	[TrackerTable(Caption = "创建时间", Column = "AddTime", Width = 16, DecorateFormat="AddTime,LastUpdateTime")]
	[TrackerTable(Caption = "最后修改时间", Column = "LastUpdateTime", Width = 16, DecorateFormat = "")]
	[TrackerTable(Caption = "是否删除", Column = "Deleted", Width = 4, DecorateFormat = "")]
	public class AccountVo
    {

        /// <summary>
        /// Export sequence 1. Its tracker column's DecorateFormat also lists Name and Description.
        /// </summary>
        [ExportField(sequence = 1)]
        public string Id { get; set; }

        [ExportField(sequence = 2)]
        public string Name { get; set; }

        /// <summary>
        /// 1：激活 2：未激活  3：测试
        /// </summary>
        [ExportField(sequence = 3)]
        public int Enabled { get; set; }

        [ExportField(sequence = 4)]
        public string Description { get; set; }

        [ExportField(sequence = 5)]
        public decimal OriginPrice { get; set; }

        [ExportField(sequence = 6)]
        public decimal RemainPrice { get; set; }

        [ExportField(sequence = 7)]
        public decimal RealPrice { get; set; }

        /// <summary>
        /// Stored as text rather than a DateTime. Its tracker column's DecorateFormat pairs it with
        /// LastUpdateTime.
        /// </summary>
        [ExportField(sequence = 8)]
        public string AddTime { get; set; }

        [ExportField(sequence = 9)]
        public string LastUpdateTime { get; set; }

        /// <summary>
        /// An int flag, exported last at sequence 10 and shown in a 4-wide tracker column.
        /// </summary>
        [ExportField(sequence = 10)]
        public int Deleted { get; set; }
    }
}

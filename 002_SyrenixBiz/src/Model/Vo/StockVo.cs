/*
 * Carries one warehouse for the tracker table and export. Each of its twelve properties has an
 * ExportField sequence from 1 to 12 in declaration order and a tracker column in the same order.
 * Besides the name, customer count, volume and flags, it holds SyncId, SyncStatus and RefreshId,
 * whose names match the ids in DataSyncRequestVo and DataRefreshResponseVo.
 */
using Syrenix.SDK.Common.Decorator.For_Export;
using Syrenix.SDK.Common.Decorator.For_Table;
using Syrenix.SDK.Common.Decorator.For_Track;
using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    ///     库房Vo对象
    /// </summary>
    [Serializable]
    [TrackerTable(Caption = "库房id", Column = "Id", Width = 10, DecorateFormat = "Id,Name,Description")]
    [TrackerTable(Caption = "库房名称", Column = "Name", Width = 20, DecorateFormat = "")]
    [TrackerTable(Caption = "客户量", Column = "CustomerCount", Width = 10, DecorateFormat = "")]
    [TrackerTable(Caption = "总量", Column = "Volume", Width = 10, DecorateFormat = "")]
    [TrackerTable(Caption = "是否激活", Column = "Enabled", Width = 4, DecorateFormat = "enum")]
    [TrackerTable(Caption = "描述", Column = "Description", Width = 20, DecorateFormat = "")]
    [TrackerTable(Caption = "创建时间", Column = "AddTime", Width = 16, DecorateFormat = "AddTime, LastUpdateTime")]
    [TrackerTable(Caption = "最后修改时间", Column = "LastUpdateTime", Width = 16, DecorateFormat = "")]
    [TrackerTable(Caption = "是否删除", Column = "Deleted", Width = 4, DecorateFormat = "")]
    [TrackerTable(Caption = "同步Id", Column = "SyncId", Width = 4, DecorateFormat = "")]
    [TrackerTable(Caption = "同步状态", Column = "SyncStatus", Width = 4, DecorateFormat = "")]
    [TrackerTable(Caption = "刷新Id", Column = "RefreshId", Width = 4, DecorateFormat = "")]
    public class StockVo
    {
        /// <summary>
        /// Its tracker DecorateFormat lists Id, Name and Description, as AccountVo's does.
        /// </summary>
        [ExportField(sequence = 1)]
        public string Id { get; set; }

        [ExportField(sequence = 2)]
        public string Name { get; set; }

        [ExportField(sequence = 3)]
        public int CustomerCount { get; set; }

        /// <summary>
        /// A decimal here, while the stock volumes in the order classes are doubles.
        /// </summary>
        [ExportField(sequence = 4)]
        public decimal Volume { get; set; }

        /// <summary>
        /// An int flag whose tracker column is marked enum.
        /// </summary>
        [ExportField(sequence = 5)]
        public int Enabled { get; set; }

        [ExportField(sequence = 6)]
        public string Description { get; set; }

        /// <summary>
        /// Text. Its tracker DecorateFormat names AddTime and LastUpdateTime.
        /// </summary>
        [ExportField(sequence = 7)]
        public string AddTime { get; set; }

        [ExportField(sequence = 8)]
        public string LastUpdateTime { get; set; }

        [ExportField(sequence = 9)]
        public int Deleted { get; set; }

        [ExportField(sequence = 10)]
        public string SyncId { get; set; }

        /// <summary>
        /// An int status code in a 4-wide column, next to SyncId and RefreshId.
        /// </summary>
        [ExportField(sequence = 11)]
        public int SyncStatus { get; set; }

        [ExportField(sequence = 12)]
        public string RefreshId { get; set; }
    }
}

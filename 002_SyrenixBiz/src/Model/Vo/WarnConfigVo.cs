using Syrenix.SDK.Common.Decorator;
using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 预警设置Vo对象
    /// </summary>
    [Serializable]
    [ReportDeclaration(module = "设置", subtitle = "预警设置", autoTotalize = false)]
    [ReportField(fieldCaption = "单价预警", targetColumn = "UnitPriceWarning", emptyValue = "", columnWidth = 16)]
    [ReportField(fieldCaption = "毛量预警", targetColumn = "RoughVolumeWarning", emptyValue = "", columnWidth = 16)]
    [ReportField(fieldCaption = "皮量预警", targetColumn = "TareVolumeWarning", emptyValue = "", columnWidth = 16)]
    [ReportField(fieldCaption = "净量预警", targetColumn = "NetVolumeWarning", emptyValue = "", columnWidth = 16)]
    [ReportField(fieldCaption = "斤重预警", targetColumn = "JinWeightWarning", emptyValue = "", columnWidth = 16)]
    [ReportField(fieldCaption = "磅底预警", targetColumn = "PoundBottomWarning", emptyValue = "", columnWidth = 16)]
    public class WarnConfigVo
    {
        
        /// <summary>
        /// 单价预警值
        /// </summary>
        [Decorate(entityField = "UnitPriceWarning")]
        public decimal? UnitPriceWarning { get; set; }

        /// <summary>
        /// 毛量预警值
        /// </summary>
        [Decorate(entityField = "RoughVolumeWarning")]
        public double? RoughVolumeWarning { get; set; }

        /// <summary>
        /// 皮量预警值
        /// </summary>
        [Decorate(entityField = "TareVolumeWarning")]
        public double? TareVolumeWarning { get; set; }

        /// <summary>
        /// 净量预警值
        /// </summary>
        [Decorate(entityField = "NetVolumeWarning")]
        public double? NetVolumeWarning { get; set; }

        /// <summary>
        /// 斤重预警值
        /// </summary>
        [Decorate(entityField = "JinWeightWarning")]
        public double? JinWeightWarning { get; set; }

        /// <summary>
        /// 磅底预警值
        /// </summary>
        [Decorate(entityField = "PoundBottomWarning")]
        public double? PoundBottomWarning { get; set; }
    }
}

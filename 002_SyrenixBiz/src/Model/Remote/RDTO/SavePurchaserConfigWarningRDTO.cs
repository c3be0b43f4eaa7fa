namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 设置收购方配置预警配置RO
    /// </summary>
    /// <date>20170706</date>
    public class SavePurchaserConfigWarningRDTO
    {
        #region 属性

        /// <summary>
        /// 触发价格预警
        /// </summary>
        public string UnitPriceWarning { get; set; }

        /// <summary>
        /// 触发毛重预警
        /// </summary>
        public string RoughVolumeWarning { get; set; }

        /// <summary>
        /// 触发皮重预警
        /// </summary>
        public string TareVolumeWarning { get; set; }

        /// <summary>
        /// 触发净重预警
        /// </summary>
        public string NetVolumeWarning { get; set; }

        /// <summary>
        /// 触发斤重预警
        /// </summary>
        public string JinWeightWarning { get; set; }

        /// <summary>
        /// 触发磅底预警
        /// </summary>
        public string PoundBottomWarning { get; set; }

        #endregion
    }
}

namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 保存产品规格（请求体）
    /// </summary>
    public class SaveProductFeatureRDTO
    {
        /// <summary>
        /// 规格id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 单个体积（预置）
        /// </summary>
        public double? PrepareSingleVolume { get; set; }
        /// <summary>
        /// 固定单价
        /// </summary>
        public decimal? FixSinglePrice { get; set; }
        /// <summary>
        /// 级差单价
        /// </summary>
        public decimal? RankDifferPrice { get; set; }
    }
}

namespace Syrenix.Biz.Model.Remote.RBO
{
    using System.Collections.Generic;

    /// <summary>
    /// 首页交易比例
    /// </summary>/// <returns></returns>
    public class HomeProportionRBO
    {
        /// <summary>
        /// 产品ID
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 规格数量集合
        /// </summary>
        public List<HomeFeatureVolumeRBO> HomeFeatureVolumeList { get; set; }

    }
}

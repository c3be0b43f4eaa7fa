/*
 * Plain serializable data for one product batch, with no decorator attributes. The three nullable
 * members keep an unset value apart from zero.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 产品批次Vo对象
    /// </summary>
	[Serializable()]
    public class ProductFeatureVo
    {
        public string Id { get; set; }

        public int Sequence { get; set; }

        public string Name { get; set; }

        public string ProductId { get; set; }

        public string ProductName { get; set; }

        public double? PrepareSingleVolume { get; set; }

        public decimal? FixSinglePrice { get; set; }

        public decimal? RankDifferPrice { get; set; }

        /// <summary>
        /// Non-nullable, so it reads 0 when never set.
        /// </summary>
        public double RemainVolume { get; set; }

        public string AddTime { get; set; }
        public string LastUpdateTime { get; set; }
        public int deleted { get; set; }
    }
}

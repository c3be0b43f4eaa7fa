/*
 * Groups per-feature volume and price entries, as HomeFeatureVolumeVo items, under one product id
 * and name.
 */
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    public class HomeProportionVo
    {
        public string ProductId { get; set; }
        public string ProductName { get; set; }

        public List<HomeFeatureVolumeVo> HomeFeatureVolumes { get; set; }
    }
}

/*
 * One feature's decimal volume and price, with FeatureSequence as a non-nullable int.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class HomeFeatureVolumeVo
    {
        public string FeatureId { get; set; }
        public string FeatureName { get; set; }
        public int FeatureSequence { get; set; }
        public decimal Volume { get; set; }
        public decimal Price { get; set; }
    }
}

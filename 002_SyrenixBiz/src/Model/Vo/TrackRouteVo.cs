/*
 * One route step: long id, document name, integer Sequence and track time.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class TrackRouteVo
    {
        public string DocName { get; set; }

        public long Id { get; set; }

        public int Sequence { get; set; }

        public string TrackTime { get; set; }
    }
}

/*
 * A phone book group with an id, a name, a nullable Sequence and add and update times as strings.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class PhoneBookGroupVo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int? Sequence { get; set; }
        public string AddTime { get; set; }
        public string LastUpdateTime { get; set; }
    }
}

/*
 * One region, with integer id and level plus string code, name, short name and SuperCode.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class RegionVo
    {
        public string Code { get; set; }

        public int Id { get; set; }

        public int Level { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }

        public string SuperCode { get; set; }
    }
}

using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 会员产品Vo对象
    /// </summary>
    [Serializable()]
    public class SysMemberProductVo
    {
        /// <summary>
        /// Id, names and Remark are plain text; the prices are decimals.
        /// </summary>
        public string Id { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// 售价
        /// </summary>
        public decimal SalePrice { get; set; }
        /// <summary>
        /// 关楼价
        /// </summary>
        public decimal SavePrice { get; set; }
        /// <summary>
        /// 是否激活
        /// </summary>
        public int Enabled { get; set; }
        /// <summary>
        /// 是否推荐
        /// </summary>
        public int Recommended { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string AddTime { get; set; }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public string LastUpdateTime { get; set; }
        /// <summary>
        /// 是否删除
        /// </summary>
        public int Deleted { get; set; }
    }
}

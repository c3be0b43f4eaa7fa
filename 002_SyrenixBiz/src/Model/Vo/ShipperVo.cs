namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Enabled, Deleted and RemainVolume are non-nullable here, unlike in ShipperRespRO. An unset
    /// value therefore reads as 0, which means disabled, not deleted and nothing remaining.
    /// </summary>
    public class ShipperVo
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 启用状态 0 已禁用 | 1 已启用
        /// </summary>
        public int Enabled { get; set; }

        /// <summary>
        /// 剩余量
        /// </summary>
        public double RemainVolume { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string LastUpdateTime { get; set; }

        /// <summary>
        /// 删除状态 0 未删除 | 1 已删除
        /// </summary>
        public int Deleted { get; set; }
    }
}

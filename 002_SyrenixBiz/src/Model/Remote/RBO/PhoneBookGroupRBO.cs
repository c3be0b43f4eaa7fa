namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 通讯录分组
    /// </summary>/// <returns></returns>
    public class PhoneBookGroupRBO
    {
        /// <summary> 
        /// ID 
        /// </summary>
        public string Id { get; set; }

        /// <summary> 
        /// 通讯录分组名称 
        /// </summary>
        public string Name { get; set; }

        /// <summary> 
        /// 排序 
        /// </summary>
        public int? Sequence { get; set; }

        /// <summary> 
        /// 添加时间 
        /// </summary>
        public string AddTime { get; set; }

        /// <summary> 
        /// 最后一次修改时间 
        /// </summary>
        public string LastUpdateTime { get; set; }

    }
}

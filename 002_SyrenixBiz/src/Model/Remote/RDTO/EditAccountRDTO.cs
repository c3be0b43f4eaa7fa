namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 修改账扣的请求体
    /// </summary>
    public class EditAccountRDTO
    {
        /// <summary>
        /// 账扣的id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 账扣的名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 账扣的描述
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 启用状态
        /// </summary>
        public int Enabled { get; set; }
    }
}

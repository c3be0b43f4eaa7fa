namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 修改仓库的请求体
    /// </summary>
    public class EditStockRDTO
    {
        /// <summary>
        /// 仓库的id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 仓库的名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 仓库的描述
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 启用状态
        /// </summary>
        public int Enabled { get; set; }
    }
}

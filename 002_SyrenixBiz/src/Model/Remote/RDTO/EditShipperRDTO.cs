namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 修改发货商的请求体
    /// </summary>
    public class EditShipperRDTO
    {
        /// <summary>
        /// 发货商的id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 发货商的名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 发货商的电话
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// 启用状态
        /// </summary>
        public int Enabled { get; set; }
        /// <summary>
        /// 发货商的描述
        /// </summary>
        public string Description { get; set; }
    }
}

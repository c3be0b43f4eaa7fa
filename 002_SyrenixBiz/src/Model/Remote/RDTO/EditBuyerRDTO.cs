namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 修改买家的请求体
    /// </summary>
    public class EditBuyerRDTO
    {
        /// <summary>
        /// 买家的id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 买家的名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 买家的电话
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// 买家的描述
        /// </summary>
        public string Description { get; set; }
    }
}

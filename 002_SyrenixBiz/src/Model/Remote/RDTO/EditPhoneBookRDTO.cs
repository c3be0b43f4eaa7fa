namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 修改通讯录成员
    /// </summary>
    public class EditPhoneBookRDTO
    {
        /// <summary>
        /// 通讯录Id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 姓名 必填
        /// </summary>
        public string ContactName { get; set; }
        /// <summary>
        /// 手机号 必填
        /// </summary>
        public string ContactPhone { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public int Gender { get; set; }
        /// <summary>
        /// 分组Id
        /// </summary>
        public string PhoneBookGroupId { get; set; }
        /// <summary>
        /// 住址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}

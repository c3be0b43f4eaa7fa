namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 修改个人手机
    /// </summary>
    /// <returns></returns>
    public class ProfileEditPhoneReqRO
    {
        /// <summary>
        /// 原验证码
        /// </summary>
        public string OldValidCode { get; set; }

        /// <summary>
        /// 绑定手机号
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 新验证码
        /// </summary>
        public string ValidCode { get; set; }
    }
}

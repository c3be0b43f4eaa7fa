namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 修改个人密码
    /// </summary>
    /// <returns></returns>
    public class ProfileEditPasswordReqRO
    {
        /// <summary>
        /// 验证码
        /// </summary>
        public string ValidCode { get; set; }

        /// <summary>
        /// 设置密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 确认密码
        /// </summary>
        public string ConfirmPassword { get; set; }
    }
}

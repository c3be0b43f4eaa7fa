namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 修改个人密码RBO
    /// </summary>
    /// <returns></returns>
    public class ProfileEditPasswordRespRO
    {
        /// <summary>
        /// 绑定手机号
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 调整时间
        /// </summary>
        public string ChangeTime { get; set; }
    }
}

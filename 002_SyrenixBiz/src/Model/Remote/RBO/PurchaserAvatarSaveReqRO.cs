namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 保存头像-Req
    /// </summary>
    public class PurchaserAvatarSaveReqRO
    {
        /// <summary>
        /// 头像
        /// </summary>
        public string Avatar { get; set; }

    }
}

/*
 * Outcome of a login attempt: flags for whether scan login, device verification or registration is
 * needed, the phone and tickets for that next step, and an overall Status. The flags are plain
 * ints, so unset ones read 0.
 */
namespace Syrenix.Biz.Model.Vo
{
    /**
     * 登陆结果
     */
    public partial class LoginResultVo
    {
        /**
         * 是否需要扫码登陆
         */
        public int NeedScanLogin { get; set; }
        /**
         * 二维码状态
         */
        public int ScanLoginStatus { get; set; }
        /**
         * 是否需要验证设备
         */
        public int NeedDeviceVerify { get; set; }
        /**
         * 验证设备手机号码
         */
        public string DeviceVerifyPhone { get; set; }
        /**
         * 验证设备通行证
         */
        public string DeviceVerifyTicket { get; set; }
        /**
         * 是否需要登记
         */
        public int NeedRegister { get; set; }
        /**
         * 登记通行证
         */
        public string RegisterTicket { get; set; }
        /**
         * 状态（2：登陆失效，需重新登陆 3：登陆信息错误）
         */
        public int Status { get; set; }

        /// <summary>
        /// Empty constructor; every property keeps its default.
        /// </summary>
        public LoginResultVo()
        {

        }
    }
}

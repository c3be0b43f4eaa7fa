namespace Syrenix.Biz.Service
{
    using System;
    using Syrenix.Biz.Utils;

    /// <summary>
    /// The id of this machine, sent with the sign-in calls so the server can tell a new device.
    /// </summary>
    public static class DeviceService
    {
        /**
         * 本机设备号：机器名的 MD5，同一台机器不变
         */
        public static string GetDeviceId()
        {
            return CommonUtils.GenerateMD5(Environment.MachineName);
        }
    }
}

using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 购买单点登录校验Vo对象
    /// </summary>
	[Serializable()]
    public class SingleLoginVo
    {
        /// <summary>
        /// 2:当前人员在别处登录
        /// 1:退出登录
        /// 0:登录正常
        /// -1:异常
        /// </summary>
		public int Status { get; set; }

        /// <summary>
        /// 登录时间
        /// </summary>
		public string LoginTime { get; set; }
	}
}

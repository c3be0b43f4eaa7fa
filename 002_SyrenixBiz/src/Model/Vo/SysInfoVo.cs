using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 应用通知Vo对象
    /// </summary>
    [Serializable()]
    public class SysInfoVo
    {
        /// <summary>
        /// Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 1:版本
        /// 2:激活码
        /// </summary>
        public int InfoType { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }
		

        /// <summary>
        /// 创建时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        public string LastUpdateTime { get; set; }
    }
}

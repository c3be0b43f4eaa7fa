using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 常量字段Vo对象
    /// </summary>
	[Serializable()]
    public class DataConstantVo
    {
        /// <summary>
        /// 常量字段名
        /// </summary>
        public string DataName { get; set; }

        /// <summary>
        /// 常量字段值
        /// </summary>
        public string DataValue { get; set; }
    }
}

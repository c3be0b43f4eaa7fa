using System;

namespace Syrenix.Biz.Model.Vo
{
    /**
     * 检查订单数量返回对象
     */
    public partial class CheckOrderNumberVo
    {
        //生产中订单数量
        public Int32 WarnCount { get; set; }
        //订单数量警告状态（1：有生产中订单）
        public Int32 WarnStatus { get; set; }
    }
}

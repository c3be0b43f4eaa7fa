using System;

namespace Syrenix.Biz.Model.Vo
{
    /**
     * 检查货主数量返回对象
     */
    public partial class CheckShipperNumberVo
    {
        //低购买货主数量
        public Int32 WarnCount { get; set; }
        //货主数量警告状态（1：有低购买货主）
        public Int32 WarnStatus { get; set; }
    }
}

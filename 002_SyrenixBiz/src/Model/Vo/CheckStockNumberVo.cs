using System;

namespace Syrenix.Biz.Model.Vo
{
    /**
     * 检查库存数量返回对象
     */
    public partial class CheckStockNumberVo
    {
        //低库存产地数量
        public Int32 WarnCount { get; set; }
        //低库存产地警告状态（1：有低库存产地）
        public Int32 WarnStatus { get; set; }
    }
}

using System;

namespace Syrenix.Biz.Model.Vo
{
    /**
     * 挂账账户对象
     */
    public partial class TallyPayerPrintVo
    {
        //账户ID
        public Int64? Id { get; set; }
        //交易方ID
        public Int64? TraderId { get; set; }
        //交易方名称
        public string TraderName { get; set; }
        //交易方手机号码
        public string TraderPhone { get; set; }
        //账户ID
        public string AccountId { get; set; }
        //账户名称
        public string AccountName { get; set; }
        //交易时间
        public DateTime TraderTime { get; set; }
        //金额
        public decimal? Money { get; set; }
        //累计金额
        public decimal? AccumulateMoney { get; set; }
        //备注
        public string Remark { get; set; }
        //添加时间
        public string AddTime { get; set; }
        //最近一次更新时间
        public string LastUpdateTime { get; set; }
    }
}

namespace Syrenix.Biz.Model.Remote.RBO
{
    using System;

    /// <summary>
    /// 交易量
    /// </summary>/// <returns></returns>
    public class ExchangeReportVolumeRBO
    {
        /// <summary> 
        /// 订单时间 
        /// </summary>
        public string OrderTime { get; set; }

        /// <summary> 
        /// 交易量 
        /// </summary>
        public Nullable<double> Volume { get; set; }
    }
}

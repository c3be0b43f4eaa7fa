namespace Syrenix.Biz.Model.Entity
{
    public class DataRefreshVo
    {
        /// <summary>
        /// Records one data refresh run and how many rows it handled.
        /// </summary>
        public string Id { get; set; } 

        /// <summary>
        /// 刷新名称
        /// </summary>
        public string RefreshName { get; set; }

        /// <summary>
        /// 刷新时间
        /// </summary>
        public string RefreshTime { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string ActionStartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string ActionEndTime { get; set; }

        /// <summary>
        /// 数据量
        /// </summary>
        public int DataCount { get; set; } 
    }
}

/*
 * Request naming a refresh by id, name and time (all strings), with PageIndex and PageSize for
 * paging.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    /**
    * 数据刷新请求对象
    */
    public partial class DataRefreshRequestVo
    {
        public String RefreshId { get; set; }
        public String RefreshName { get; set; }
        public String RefreshTime { get; set; }
        public Int32 PageIndex { get; set; }
        public Int32 PageSize { get; set; }
    }
}

namespace Syrenix.Biz.Service
{
    using System.Collections.Generic;
    using Syrenix.SDK.Inject.Annotation;
    using Syrenix.Biz.Model.Remote.RBO.MyApp;
    using Syrenix.Biz.Model.Vo;

    /// <summary>
    /// Wraps the traceability print record remote service.
    /// </summary>
    [InjectService]
    public class TrackPrintService
    {
        [InjectProperty]
        public TrackPrintHttpService TrackPrintHttpService { get; set; }

        /**
         * 打印记录分页列表
         */
        public BizVo<List<TrackPrintRBO>> GetAllByPage(string sTime, string eTime, string keyword, int pageIndex, int pageSize)
        {
            return RemoteResults.MapList(this.TrackPrintHttpService.List(sTime, eTime, keyword, pageIndex, pageSize), item => item);
        }

        /**
         * 一次打印的各个追溯码
         */
        public BizVo<List<TrackPrintItemRBO>> GetItems(long trackPrintId)
        {
            return RemoteResults.MapList(this.TrackPrintHttpService.item(trackPrintId), item => item);
        }
    }
}

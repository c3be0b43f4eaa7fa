namespace Syrenix.Biz.Service
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Syrenix.Biz.Model.Remote.RDTO;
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
         * 按模板打印：生成一批追溯码，返回其Id
         */
        public BizVo<List<long>> Print(TrackTemplateVo vo, int printCount)
        {
            // The template and the print request name their fields alike.
            var rdto = JsonConvert.DeserializeObject<PrintTrackTemplateRDTO>(JsonConvert.SerializeObject(vo));
            rdto.PrintCount = printCount;
            return RemoteResults.MapList(this.TrackPrintHttpService.Print(rdto), id => id);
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

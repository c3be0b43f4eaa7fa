/*
 * Turns remote lookups for region lists (province, city, county) and document URLs into view
 * objects wrapped in BizVo, and also lists local printers, forwards a display-setting query and
 * probes network reachability by ping. Every remote method follows the same order: call
 * CommonHttpService, treat a null or timed-out response as a network failure, reject any non-OK
 * HTTP status, reject an empty body, pass through any business code other than 1000, then copy
 * each returned item into a new view object. CommonHttpService must be set before any remote
 * method runs, because it is dereferenced without a null check. The PrintDocument field is the
 * only other state the class keeps.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Management;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.Biz.Model;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Support;

namespace Syrenix.Biz.Service
{
    [InjectService]
    public class CommonService
    {
        /// <summary>
        /// Created once per instance; a new PrintDocument's PrinterSettings starts on the system
        /// default printer, which GetPrinters uses as its first entry.
        /// </summary>
        private PrintDocument fPrintDocument = new PrintDocument();
        [InjectProperty]
        public CommonHttpService CommonHttpService { get; set; }

        #region 省市区
        public BizVo<List<RegionVo>> GetProvinceList()
        {
            var resp = CommonHttpService.ProvinceList();

            // A null response is reported with the same CommonRemoteTimeout code as an HTTP 408,
            // so callers cannot tell the two apart.
            if (resp == null || resp.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<List<RegionVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if (resp.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<List<RegionVo>>("服务器发生错了");
            }

            HttpRemote<List<RegionRBO>> httpRemote = resp.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<List<RegionVo>>("服务器发生错了,原因：无效数据");
            }
            else if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<List<RegionVo>>(httpRemote.Code, httpRemote.Mistake);
            }

            List<RegionVo> voList = new List<RegionVo>();
            List<RegionRBO> dtoList = httpRemote.Data;
            // A null or empty Data list still gives a success, carrying an empty list rather than
            // a failure.
            if (dtoList != null && dtoList.Count > 0)
            {
                foreach (RegionRBO dto in dtoList)
                {
                    RegionVo vo = new RegionVo();

                    // Missing Id or Level become 0 through GetValueOrDefault, so a region with no
                    // Level reads as level 0, the same as a country.
                    vo.Id = dto.Id.GetValueOrDefault();//ID
                    vo.Name = dto.Name;//名称
                    vo.ShortName = dto.ShortName;//缩略名称
                    vo.Code = dto.Code;//代码
                    vo.SuperCode = dto.SuperCode;//上级代码
                    vo.Level = dto.Level.GetValueOrDefault();//级别:0 国家, 1省,2市,3区,4镇,5村

                    voList.Add(vo);
                }
            }

            return BizVo.Success<List<RegionVo>>(voList);
        }

        /// <summary>
        /// Same check-and-map sequence as GetProvinceList; provinceCode is handed to the remote
        /// call without any null or empty check here.
        /// </summary>
        public BizVo<List<RegionVo>> GetCityList(string provinceCode)
        {
            var resp = CommonHttpService.CityList(provinceCode);

            if (resp == null || resp.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<List<RegionVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if (resp.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<List<RegionVo>>("服务器发生错了");
            }

            HttpRemote<List<RegionRBO>> httpRemote = resp.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<List<RegionVo>>("服务器发生错了,原因：无效数据");
            }
            else if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<List<RegionVo>>(httpRemote.Code, httpRemote.Mistake);
            }

            List<RegionVo> voList = new List<RegionVo>();
            List<RegionRBO> dtoList = httpRemote.Data;
            if (dtoList != null && dtoList.Count > 0)
            {
                foreach (RegionRBO dto in dtoList)
                {
                    RegionVo vo = new RegionVo();

                    vo.Id = dto.Id.GetValueOrDefault();//ID
                    vo.Name = dto.Name;//名称
                    vo.ShortName = dto.ShortName;//缩略名称
                    vo.Code = dto.Code;//代码
                    vo.SuperCode = dto.SuperCode;//上级代码
                    vo.Level = dto.Level.GetValueOrDefault();//级别:0 国家, 1省,2市,3区,4镇,5村

                    voList.Add(vo);
                }
            }

            return BizVo.Success<List<RegionVo>>(voList);
        }

        /// <summary>
        /// Same sequence again, keyed by cityCode, which is passed on unchecked.
        /// </summary>
        public BizVo<List<RegionVo>> GetCountyList(string cityCode)
        {
            var resp = CommonHttpService.CountyList(cityCode);

            if (resp == null || resp.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<List<RegionVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if (resp.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<List<RegionVo>>("服务器发生错了");
            }

            HttpRemote<List<RegionRBO>> httpRemote = resp.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<List<RegionVo>>("服务器发生错了,原因：无效数据");
            }
            else if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<List<RegionVo>>(httpRemote.Code, httpRemote.Mistake);
            }

            List<RegionVo> voList = new List<RegionVo>();
            List<RegionRBO> dtoList = httpRemote.Data;
            if (dtoList != null && dtoList.Count > 0)
            {
                foreach (RegionRBO dto in dtoList)
                {
                    RegionVo vo = new RegionVo();

                    vo.Id = dto.Id.GetValueOrDefault();//ID
                    vo.Name = dto.Name;//名称
                    vo.ShortName = dto.ShortName;//缩略名称
                    vo.Code = dto.Code;//代码
                    vo.SuperCode = dto.SuperCode;//上级代码
                    vo.Level = dto.Level.GetValueOrDefault();//级别:0 国家, 1省,2市,3区,4镇,5村

                    voList.Add(vo);
                }
            }

            return BizVo.Success<List<RegionVo>>(voList);
        }
        #endregion

        #region 获取所有打印机
        /// <summary>
        /// Builds the list with the default printer first, followed by the installed printers in
        /// the order the system reports them.
        /// </summary>
        public BizVo<List<string>> GetPrinters()
        {
            List<string> printerList = new List<string>();
            printerList.Add(fPrintDocument.PrinterSettings.PrinterName);
            foreach (string strPrinterName in PrinterSettings.InstalledPrinters)
            {
                // Skips names already present, so with default "A" and installed "A", "B" the
                // result is "A", "B" with no repeat.
                if (!printerList.Contains(strPrinterName))
                    printerList.Add(strPrinterName);
            }

            return BizVo.Success<List<string>>(printerList);
        }
        #endregion

        #region
        /// <summary>
        /// Only forwards the question to GBiz.PurchaserConfigService and adds no logic of its own.
        /// </summary>
        public bool IsDisplayRemain()
        {
            return GBiz.PurchaserConfigService.IsDisplayRemain();
        }
        #endregion

        #region 网络PING
        /// <summary>
        /// Tries the hosts in order and returns success on the first reply whose status is Success;
        /// each Send waits up to 2000 ms, so two silent hosts take about four seconds before
        /// failing.
        /// </summary>
        public BizVo TryPing()
        {
            try
            {
                //ICMP协议是“Internet Control Message Protocol”（Internet控制消息协议）
                //创建Ping对象
                Ping ping = new Ping();
                //可以同时检测多个域名地址
                string[] arrIpaddress = new string[2] { "www.baidu.com", "www.qq.com" };

                // The try block encloses the whole loop, so an exception thrown while pinging the
                // first host ends the loop without trying the second.
                foreach (string strIpaddress in arrIpaddress)
                {
                    //Ping对象的Send方法可以传入服务器IP或者域名地址，也可以传入超时参数
                    PingReply reply = ping.Send(strIpaddress, 2000);
                    //返回-->正常、拒绝、超时
                    if (reply != null && reply.Status == IPStatus.Success)
                    {
                        return BizVo.Success();
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // Reached when no host answered with Success or when any exception was swallowed
            // above; both cases give the same timeout code.
            return BizVo.Failure(StateCode.CommonRemoteTimeout, "网络连接不正确或是网络很卡");
        }
        #endregion

        #region 统一文档中心
        /// <summary>
        /// Wraps docName in a DocUrlReqRO and then follows the same response checks as the region
        /// methods.
        /// </summary>
        public BizVo<List<DocUrlVO>> GetDocUrlList(string docName)
        {
            DocUrlReqRO reqRO = new DocUrlReqRO();
            reqRO.DocName = docName;

            var resp = CommonHttpService.DocUrlList(reqRO);

            if (resp == null || resp.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<List<DocUrlVO>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if (resp.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<List<DocUrlVO>>("服务器发生错了");
            }

            // The body's items use the same DocUrlReqRO type as the request; only DocName and
            // DocUrl are copied from each item.
            HttpRemote<List<DocUrlReqRO>> httpRemote = resp.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<List<DocUrlVO>>("服务器发生错了,原因：无效数据");
            }
            else if (httpRemote.Code != 1000)
            {
                return BizVo.Failure<List<DocUrlVO>>(httpRemote.Code, httpRemote.Mistake);
            }


            List<DocUrlVO> voList = new List<DocUrlVO>();
            List<DocUrlReqRO> dtoList = httpRemote.Data;
            // As with regions, a null or empty list yields a success carrying an empty list.
            if (dtoList != null && dtoList.Count > 0)
            {
                foreach (DocUrlReqRO dto in dtoList)
                {
                    DocUrlVO vo = new DocUrlVO();
                    vo.DocName = dto.DocName;
                    vo.DocUrl = dto.DocUrl;

                    voList.Add(vo);
                }
            }

            return BizVo.Success<List<DocUrlVO>>(voList);
        }
        #endregion

 
        
    }
}

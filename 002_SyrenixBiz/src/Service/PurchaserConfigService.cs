/*
 * Reads and saves purchaser settings and returns each outcome as a BizVo, drawing on three stores:
 * the remote PurchaserConfigHttpService, the keyed store behind GBiz.DataConfigService or the
 * injected DataConfigService, and a local LiteDB collection named "PurchaserConfig" read through a
 * static cache. Every remote call goes through the same checks in the same order: no response or
 * 408, then a status other than 200, then a null body, then a business code other than 1000, then
 * (for reads) null Data. SaveProductSinglePrice, SaveOrderSetting and SaveLockScreen write locally
 * only after the remote call succeeds, so a remote failure leaves local values unchanged.
 * GetConfigValue fills the cache from LiteDB, and SetConfigValue removes the entry after writing
 * so the next read reloads it.
 */
using LiteDB;
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Remote.Settings;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Inject.Annotation;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Syrenix.Biz.Service {
    [InjectService]
    public class PurchaserConfigService {

        /// <summary>
        /// Static, so one cache is shared by every instance in the process. It maps a config name
        /// to its stored value. Only GetConfigValue adds entries, and only when a LiteDB document
        /// exists, so a missing name is queried again on every read. SetConfigValue removes the
        /// entry after each write.
        /// </summary>
        private static ConcurrentDictionary<string, string> configCaches = new ConcurrentDictionary<string, string>();

        #region 注入

        /// <summary>
        /// Every remote read and save in this class goes through this client. Each of its responses
        /// is checked as StatusCode, then Body, then Body.Code, then Body.Data.
        /// </summary>
        [InjectProperty]
        public PurchaserConfigHttpService PurchaserConfigHttpService {
            get; set;
        }

        /// <summary>
        /// Only the printer methods use this injected instance; the other local-setting methods
        /// here go through GBiz.DataConfigService.
        /// </summary>
        [InjectProperty]
        public DataConfigService DataConfigService {
            get; set;
        }


        #endregion


        #region 配置-上次单价

        /// <summary>
        /// Returns the remote ConfigValue as is and caches nothing. Example: status 200 with body
        /// Code 1000 and Data.ConfigValue set gives Success carrying that string; if ConfigValue
        /// itself is null, the result is still Success with a null value.
        /// </summary>
        public BizVo<string> GetPrepareSinglePrice() {
            var remoteResp = PurchaserConfigHttpService.GetPrepareSinglePrice();
            // A null response is reported the same way as an HTTP 408, as CommonRemoteTimeout with
            // the network message, so callers cannot tell the two apart.
            if (remoteResp == null || remoteResp.StatusCode == 408) {
                return BizVo.Failure<string>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResp.StatusCode != 200) {
                return BizVo.Failure<string>("服务器发生错了");
            }
            var httpRemote = remoteResp.Body;
            if (httpRemote == null) {
                return BizVo.Failure<string>("服务器发生错了,原因：无效数据");
            }
            // 1000 is the only business code accepted as success; any other code is passed through
            // together with the server's Mistake text.
            if (httpRemote.Code != 1000) {
                return BizVo.Failure<string>(httpRemote.Code, httpRemote.Mistake);
            }
            if (httpRemote.Data == null) {
                return BizVo.Failure<string>("服务器发生错了,原因：无效数据");
            }
            return BizVo.Success<string>(httpRemote.Data.ConfigValue);
        }

        #endregion

        #region 配置-固定单价

        //商品使用单价查询
        public BizVo<PurchaserConfigSinglePriceVo> GeDefaultProductSinglePrice() {
            // Calls the same endpoint as GetProductSinglePrice and maps the reply the same way.
            // ConfigValue is copied, and each product becomes a ProductVo with only Id and Name;
            // every other product field is dropped.
            var remoteResp = PurchaserConfigHttpService.GetProductPrepareSinglePrice();
            if (remoteResp == null || remoteResp.StatusCode == 408) {
                return BizVo.Failure<PurchaserConfigSinglePriceVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResp.StatusCode != 200) {
                return BizVo.Failure<PurchaserConfigSinglePriceVo>("服务器发生错了");
            }
            var httpRemote = remoteResp.Body;
            if (httpRemote == null) {
                return BizVo.Failure<PurchaserConfigSinglePriceVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000) {
                return BizVo.Failure<PurchaserConfigSinglePriceVo>(httpRemote.Code, httpRemote.Mistake);
            }
            if (httpRemote.Data == null) {
                return BizVo.Failure<PurchaserConfigSinglePriceVo>("服务器发生错了,原因：无效数据");
            }
            var data = httpRemote.Data;
            var singlePriceVo = new PurchaserConfigSinglePriceVo();
            singlePriceVo.ConfigValue = data.ConfigValue;
            // The list starts empty, so a null or empty ProductList from the server gives an empty
            // ProductList in the result, never null.
            List<ProductVo> productVoList = new List<ProductVo>();
            List<ProductRespRO> productList = data.ProductList;
            if (productList != null && productList.Count > 0) {
                foreach (var item in productList) {
                    ProductVo productVo = new ProductVo();
                    productVo.Id = item.Id;
                    productVo.Name = item.Name;
                    productVoList.Add(productVo);
                }
            }
            singlePriceVo.ProductList = productVoList;
            return BizVo.Success<PurchaserConfigSinglePriceVo>(singlePriceVo);
        }

        //fix商品单价设置页面用的
        public BizVo<PurchaserConfigSinglePriceVo> GetProductSinglePrice() {
            // Same endpoint, checks and mapping as GeDefaultProductSinglePrice, so for the same
            // server reply the two methods return equal data.
            var remoteResp = PurchaserConfigHttpService.GetProductPrepareSinglePrice();
            if (remoteResp == null || remoteResp.StatusCode == 408) {
                return BizVo.Failure<PurchaserConfigSinglePriceVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResp.StatusCode != 200) {
                return BizVo.Failure<PurchaserConfigSinglePriceVo>("服务器发生错了");
            }
            var httpRemote = remoteResp.Body;
            if (httpRemote == null) {
                return BizVo.Failure<PurchaserConfigSinglePriceVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000) {
                return BizVo.Failure<PurchaserConfigSinglePriceVo>(httpRemote.Code, httpRemote.Mistake);
            }
            if (httpRemote.Data == null) {
                return BizVo.Failure<PurchaserConfigSinglePriceVo>("服务器发生错了,原因：无效数据");
            }
            var data = httpRemote.Data;
            var singlePriceVo = new PurchaserConfigSinglePriceVo();
            singlePriceVo.ConfigValue = data.ConfigValue;
            List<ProductVo> productVoList = new List<ProductVo>();
            List<ProductRespRO> productList = data.ProductList;
            if (productList != null && productList.Count > 0) {
                foreach (var item in productList) {
                    ProductVo productVo = new ProductVo();
                    productVo.Id = item.Id;
                    productVo.Name = item.Name;
                    productVoList.Add(productVo);
                }
            }
            singlePriceVo.ProductList = productVoList;
            return BizVo.Success<PurchaserConfigSinglePriceVo>(singlePriceVo);
        }

        /// <summary>
        /// productFeatureVoList must not be null, because the foreach would throw before any
        /// request is sent. For each feature only Id, FixSinglePrice and RankDifferPrice are copied
        /// into the request.
        /// </summary>
        public BizVo SaveProductSinglePrice(string configValue, string productId, List<ProductFeatureVo> productFeatureVoList) {
            //调用接口更新固定模式并且更新默认值
            SavePurchaserConfigProductSinglePriceRDTO savePurchaserConfigProductSinglePriceRDTO = new SavePurchaserConfigProductSinglePriceRDTO();
            savePurchaserConfigProductSinglePriceRDTO.ProductId = productId;
            savePurchaserConfigProductSinglePriceRDTO.ConfigValue = configValue;
            savePurchaserConfigProductSinglePriceRDTO.ProductFeatureList = new List<SaveProductFeatureRDTO>();
            foreach (var productFeatureVo in productFeatureVoList) {
                SaveProductFeatureRDTO saveProductFeatureRDTO = new SaveProductFeatureRDTO();
                saveProductFeatureRDTO.Id = productFeatureVo.Id;
                saveProductFeatureRDTO.FixSinglePrice = productFeatureVo.FixSinglePrice;
                saveProductFeatureRDTO.RankDifferPrice = productFeatureVo.RankDifferPrice;
                savePurchaserConfigProductSinglePriceRDTO.ProductFeatureList.Add(saveProductFeatureRDTO);
            }
            // The local record of which product was last used is written only after the remote
            // save passes every check.
            var remoteResp = PurchaserConfigHttpService.SaveProductPrepareSinglePrice(savePurchaserConfigProductSinglePriceRDTO);
            if (remoteResp == null || remoteResp.StatusCode == 408) {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResp.StatusCode != 200) {
                return BizVo.Failure("服务器发生错了");
            }
            var httpRemote = remoteResp.Body;
            if (httpRemote == null) {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000) {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }
            // The string comparison is ordinal and case-sensitive, so only exactly "rank" goes to
            // the rank key. "Rank", an empty string or null all record productId under
            // UsedSettingFixProduct.
            if ("rank" == configValue) {
                GBiz.DataConfigService.SetDataConfig("UsedSettingRankProduct", productId);
            } else {
                GBiz.DataConfigService.SetDataConfig("UsedSettingFixProduct", productId);
            }
            return BizVo.Success();
        }
        #endregion

        #region 配置-清卤方式

        //商品清卤方式设置页面用的
        public BizVo<List<ProductVo>> GetPurchaserConfigSingleVolume() {
            // Data is the product list itself, not a wrapper. Each entry is reduced to Id and
            // Name, and an empty server list gives Success with an empty list.
            var remoteResp = PurchaserConfigHttpService.GetPrepareSingleVolume();
            if (remoteResp == null || remoteResp.StatusCode == 408) {
                return BizVo.Failure<List<ProductVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResp.StatusCode != 200) {
                return BizVo.Failure<List<ProductVo>>("服务器发生错了");
            }
            var httpRemote = remoteResp.Body;
            if (httpRemote == null) {
                return BizVo.Failure<List<ProductVo>>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000) {
                return BizVo.Failure<List<ProductVo>>(httpRemote.Code, httpRemote.Mistake);
            }
            if (httpRemote.Data == null) {
                return BizVo.Failure<List<ProductVo>>("服务器发生错了,原因：无效数据");
            }
            List<ProductVo> productVoList = new List<ProductVo>();
            List<ProductRespRO> productList = httpRemote.Data;
            if (productList != null && productList.Count > 0) {
                foreach (var item in productList) {
                    ProductVo productVo = new ProductVo();
                    productVo.Id = item.Id;
                    productVo.Name = item.Name;
                    productVoList.Add(productVo);
                }
            }

            return BizVo.Success<List<ProductVo>>(productVoList);

        }

        /// <summary>
        /// Unlike SaveProductSinglePrice, this copies PrepareSingleVolume and RankDifferPrice, does
        /// not send FixSinglePrice, and writes nothing locally after success. productFeatureVoList
        /// must not be null.
        /// </summary>
        public BizVo SavePurchaserConfigSingleVolume(string productId, List<ProductFeatureVo> productFeatureVoList) {
            //调用接口更新清卤方式
            SavePurchaserConfigSingleVolumeRDTO savePurchaserConfigSingleVolumeRDTO = new SavePurchaserConfigSingleVolumeRDTO();
            savePurchaserConfigSingleVolumeRDTO.ProductId = productId;
            savePurchaserConfigSingleVolumeRDTO.ProductFeatureList = new List<SaveProductFeatureRDTO>();
            foreach (var productFeatureVo in productFeatureVoList) {
                SaveProductFeatureRDTO saveProductFeatureRDTO = new SaveProductFeatureRDTO();
                saveProductFeatureRDTO.Id = productFeatureVo.Id;
                saveProductFeatureRDTO.PrepareSingleVolume = productFeatureVo.PrepareSingleVolume;
                saveProductFeatureRDTO.RankDifferPrice = productFeatureVo.RankDifferPrice;
                savePurchaserConfigSingleVolumeRDTO.ProductFeatureList.Add(saveProductFeatureRDTO);
            }
            var remoteResp = PurchaserConfigHttpService.SavePrepareSingleVolume(savePurchaserConfigSingleVolumeRDTO);
            if (remoteResp == null || remoteResp.StatusCode == 408) {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResp.StatusCode != 200) {
                return BizVo.Failure("服务器发生错了");
            }
            var httpRemote = remoteResp.Body;
            if (httpRemote == null) {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000) {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }

            return BizVo.Success();
        }

        #endregion

        #region 配置-开单设置

        /// <summary>
        /// Reads the "OpenSetting" JSON from the data-config store and never calls the server. If
        /// the value is missing, blank or the JSON literal null, it returns a default-constructed
        /// Vo. Invalid JSON makes JsonConvert throw instead of returning a failure.
        /// </summary>
        public BizVo<PurchaserConfigOpenOrderVo> GetOpenOrder() {
            var configValue = GBiz.DataConfigService.GetDataConfigValue("OpenSetting");
            PurchaserConfigOpenOrderVo purchaserConfigOpenVo = new PurchaserConfigOpenOrderVo();
            if (!string.IsNullOrWhiteSpace(configValue)) {
                var openOrderRBO = JsonConvert.DeserializeObject<PurchaserConfigOpenOrderRBO>(configValue);
                if (openOrderRBO != null) {
                    purchaserConfigOpenVo.DisplayPoundBottom = openOrderRBO.DisplayPoundBottom;
                    purchaserConfigOpenVo.DisplayOrderTime = openOrderRBO.DisplayOrderTime;
                    purchaserConfigOpenVo.DisplayTraderPhone = openOrderRBO.DisplayTraderPhone;
                    purchaserConfigOpenVo.DisplayAccount = openOrderRBO.DisplayAccount;
                    purchaserConfigOpenVo.DisplayRemark = openOrderRBO.DisplayRemark;
                }
            }
            return BizVo.Success<PurchaserConfigOpenOrderVo>(purchaserConfigOpenVo);
        }

        /// <summary>
        /// Saves locally only, with no remote call. The five int flags are serialized into one JSON
        /// object under "OpenSetting", so GetOpenOrder returns them on its next read.
        /// </summary>
        public BizVo SaveOpenOrder(int displayPoundBottom, int displayOrderTime, int displayTraderPhone, int displayAccount, int displayRemark) {

            //1、转换数据
            PurchaserConfigOpenOrderRBO purchaserConfigOpenOrderRBO = new PurchaserConfigOpenOrderRBO();
            purchaserConfigOpenOrderRBO.DisplayPoundBottom = displayPoundBottom;
            purchaserConfigOpenOrderRBO.DisplayOrderTime = displayOrderTime;
            purchaserConfigOpenOrderRBO.DisplayTraderPhone = displayTraderPhone;
            purchaserConfigOpenOrderRBO.DisplayAccount = displayAccount;
            purchaserConfigOpenOrderRBO.DisplayRemark = displayRemark;
            //2、储存更新开单配置数据
            GBiz.DataConfigService.SetDataConfig("OpenSetting", JsonConvert.SerializeObject(purchaserConfigOpenOrderRBO));

            return BizVo.Success();
        }

        #endregion

        #region 配置-默认账户

        /// <summary>
        /// Unlike GetOpenOrder, this reads through GetConfigValue, so the value comes from the
        /// static cache or the LiteDB collection. A missing value or JSON null gives a new empty Vo
        /// rather than null, so the result is always Success.
        /// </summary>
        public BizVo<DataConfigDefaultDataVo> GetDefaultAccount() {
            var configValue = GetConfigValue("DefaultConfigData");
            DataConfigDefaultDataVo dataConfigDefaultDataVo = null;
            if (!string.IsNullOrWhiteSpace(configValue)) {
                dataConfigDefaultDataVo = JsonConvert.DeserializeObject<DataConfigDefaultDataVo>(configValue);
            }
            if(dataConfigDefaultDataVo == null) {
                dataConfigDefaultDataVo = new DataConfigDefaultDataVo();
            }
            return BizVo.Success<DataConfigDefaultDataVo>(dataConfigDefaultDataVo);
        }

        #endregion

        #region 配置-预警值

        /// <summary>
        /// Reads the "warning" key through the cache and LiteDB. Missing or blank data gives a new
        /// empty Vo; stored JSON is deserialized directly into the Vo type.
        /// </summary>
        public BizVo<PurchaserConfigWarningVo> GetWarning() {
            var configValue = GetConfigValue("warning");
            PurchaserConfigWarningVo purchaserConfigWarningVo = null;
            if (!string.IsNullOrWhiteSpace(configValue)) {
                purchaserConfigWarningVo = JsonConvert.DeserializeObject<PurchaserConfigWarningVo>(configValue);
            }
            if(purchaserConfigWarningVo == null) {
                purchaserConfigWarningVo = new PurchaserConfigWarningVo();
            }
            return BizVo.Success<PurchaserConfigWarningVo>(purchaserConfigWarningVo);
        }

        /// <summary>
        /// The six thresholds are stored as the strings passed in, with no parsing. SetConfigValue
        /// writes them under "warning" and removes the cached copy, so the next GetWarning reads
        /// the new JSON.
        /// </summary>
        public BizVo SaveWarning(string unitPriceWarning, string roughVolumeWarning, string tareVolumeWarning, string netVolumeWarning, string jinWeightWarning, string poundBottomWarning) {
            var purchaserConfigWarningVo = new PurchaserConfigWarningVo();
            purchaserConfigWarningVo.UnitPriceWarning = unitPriceWarning;
            purchaserConfigWarningVo.RoughVolumeWarning = roughVolumeWarning;
            purchaserConfigWarningVo.TareVolumeWarning = tareVolumeWarning;
            purchaserConfigWarningVo.NetVolumeWarning = netVolumeWarning;
            purchaserConfigWarningVo.JinWeightWarning = jinWeightWarning;
            purchaserConfigWarningVo.PoundBottomWarning = poundBottomWarning;
            SetConfigValue("warning", JsonConvert.SerializeObject(purchaserConfigWarningVo));
            return BizVo.Success();
        }

        #endregion

        #region 配置-订单汇总

        /// <summary>
        /// Example: if the local value is "display", it is returned with no network call. If the
        /// local value is blank, the server value is returned but not stored locally, so later
        /// calls keep asking the server until SaveOrderSetting writes the key.
        /// </summary>
        public BizVo<string> GetOrderSetting() {
            //先尝试从本地读一遍，如果上传的时候没有写数据才请求接口
            var configValue = GetConfigValue("order_display_remain");
            if (!string.IsNullOrWhiteSpace(configValue)) {
                return BizVo.Success<string>(configValue);
            } else {
                var remoteResp = PurchaserConfigHttpService.GetOrderSetting();
                if (remoteResp == null || remoteResp.StatusCode == 408) {
                    return BizVo.Failure<string>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
                }
                if (remoteResp.StatusCode != 200) {
                    return BizVo.Failure<string>("服务器发生错了");
                }
                var httpRemote = remoteResp.Body;
                if (httpRemote == null) {
                    return BizVo.Failure<string>("服务器发生错了,原因：无效数据");
                }
                if (httpRemote.Code != 1000) {
                    return BizVo.Failure<string>(httpRemote.Code, httpRemote.Mistake);
                }
                if (httpRemote.Data == null) {
                    return BizVo.Failure<string>("服务器发生错了,原因：无效数据");
                }
                return BizVo.Success<string>(httpRemote.Data);
            }
        }

        /// <summary>
        /// The same "order_display_remain" key is read by GetOrderSetting and IsDisplayRemain, so
        /// after a successful save both use the local value.
        /// </summary>
        public BizVo SaveOrderSetting(string configValue) {
            //1、调用接口保存数据
            var remoteResp = PurchaserConfigHttpService.SaveOrderSetting(configValue);
            // If the remote save fails, the method returns before the local write, which keeps the
            // local value in step with what the server accepted.
            if (remoteResp == null || remoteResp.StatusCode == 408) {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResp.StatusCode != 200) {
                return BizVo.Failure("服务器发生错了");
            }
            var httpRemote = remoteResp.Body;
            if (httpRemote == null) {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000) {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }
            //2、保存数据到本地配置中心
            SetConfigValue("order_display_remain", configValue);
            return BizVo.Success();
        }

        #endregion

        #region 配置-标签打印配置

        /// <summary>
        /// Returns whatever GetConfigPrinterInfo gives, wrapped as Success; this method adds no
        /// checks or defaults.
        /// </summary>
        public BizVo<PurchaserConfigPrinterVo> GetPrinter() {
            return BizVo.Success<PurchaserConfigPrinterVo>(DataConfigService.GetConfigPrinterInfo());
        }

        /// <summary>
        /// Serializes the whole Vo to JSON under "PrinterInfo"; a null argument is stored as the
        /// JSON literal null.
        /// </summary>
        public BizVo SavePrinter(PurchaserConfigPrinterVo purchaserConfigPrinterVo) {
            //储存数据
            DataConfigService.SetDataConfig("PrinterInfo", JsonConvert.SerializeObject(purchaserConfigPrinterVo));
            return BizVo.Success();
        }

        #endregion

        #region 配置-锁卤时间

        /// <summary>
        /// Reads only from the server and copies Timeout and TimeType; any failure comes back
        /// through the standard remote checks.
        /// </summary>
        public BizVo<PurchaserConfigLockScreenVo> GetLockScreen() {
            var remoteResp = PurchaserConfigHttpService.GetLockScreen();
            if (remoteResp == null || remoteResp.StatusCode == 408) {
                return BizVo.Failure<PurchaserConfigLockScreenVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResp.StatusCode != 200) {
                return BizVo.Failure<PurchaserConfigLockScreenVo>("服务器发生错了");
            }
            var httpRemote = remoteResp.Body;
            if (httpRemote == null) {
                return BizVo.Failure<PurchaserConfigLockScreenVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000) {
                return BizVo.Failure<PurchaserConfigLockScreenVo>(httpRemote.Code, httpRemote.Mistake);
            }
            if (httpRemote.Data == null) {
                return BizVo.Failure<PurchaserConfigLockScreenVo>("服务器发生错了,原因：无效数据");
            }
            var data = httpRemote.Data;
            PurchaserConfigLockScreenVo purchaserConfigLockScreenVo = new PurchaserConfigLockScreenVo();
            purchaserConfigLockScreenVo.Timeout = data.Timeout;
            purchaserConfigLockScreenVo.TimeType = data.TimeType;
            //这里不储存本地只有设置什么的时候读取
            return BizVo.Success<PurchaserConfigLockScreenVo>(purchaserConfigLockScreenVo);
        }

        /// <summary>
        /// The server is updated first. Only after it accepts the values is the same TimeType and
        /// Timeout pair written as JSON under the local "lock_screen_timeout" key.
        /// </summary>
        public BizVo SaveLockScreen(int timeType, int timeout) {
            SavePurchaserConfigLockScreenRDTO savePurchaserConfigLockScreenRDTO = new SavePurchaserConfigLockScreenRDTO();
            savePurchaserConfigLockScreenRDTO.TimeType = timeType;
            savePurchaserConfigLockScreenRDTO.Timeout = timeout;
            var remoteResp = PurchaserConfigHttpService.SaveLockScreen(savePurchaserConfigLockScreenRDTO);
            if (remoteResp == null || remoteResp.StatusCode == 408) {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResp.StatusCode != 200) {
                return BizVo.Failure("服务器发生错了");
            }
            var httpRemote = remoteResp.Body;
            if (httpRemote == null) {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000) {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }
            //储存到数据库中
            var purchaserConfigLockScreenVo = new PurchaserConfigLockScreenVo();
            purchaserConfigLockScreenVo.TimeType = timeType;
            purchaserConfigLockScreenVo.Timeout = timeout;
            SetConfigValue("lock_screen_timeout", JsonConvert.SerializeObject(purchaserConfigLockScreenVo));
            return BizVo.Success();
        }

        #endregion

        #region 配置-库存设置

        /// <summary>
        /// Start and end times are sent as the strings given, with no parsing. Here only a null
        /// response counts as a timeout; a 408 status fails the next check and returns the generic
        /// server error.
        /// </summary>
        public BizVo SaveStockConfig(int modeType, int nearTimeType, string configStartTime, string configEndTime) {
            PurchaserConfigStockSaveReqRO purchaserConfigStockSaveReqRO = new PurchaserConfigStockSaveReqRO();
            purchaserConfigStockSaveReqRO.ModeType = modeType;
            purchaserConfigStockSaveReqRO.NearTimeType = nearTimeType;
            purchaserConfigStockSaveReqRO.ConfigStartTime = configStartTime;
            purchaserConfigStockSaveReqRO.ConfigEndTime = configEndTime;
            var remoteResp = PurchaserConfigHttpService.SaveStockConfig(purchaserConfigStockSaveReqRO);
            if (remoteResp == null) {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResp.StatusCode != 200) {
                return BizVo.Failure("服务器发生错了");
            }
            var httpRemote = remoteResp.Body;
            if (httpRemote == null) {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000) {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// Copies six fields, including UsedStartTime and UsedEndTime, which SaveStockConfig does
        /// not send. As in SaveStockConfig, a 408 is reported as a general server error, not a
        /// timeout.
        /// </summary>
        public BizVo<PurchaserConfigStockVo> GetStockConfig() {
            var remoteResp = PurchaserConfigHttpService.GetStockConfig();
            if (remoteResp == null) {
                return BizVo.Failure<PurchaserConfigStockVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResp.StatusCode != 200) {
                return BizVo.Failure<PurchaserConfigStockVo>("服务器发生错了");
            }
            var httpRemote = remoteResp.Body;
            if (httpRemote == null) {
                return BizVo.Failure<PurchaserConfigStockVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000) {
                return BizVo.Failure<PurchaserConfigStockVo>(httpRemote.Code, httpRemote.Mistake);
            }
            if (httpRemote.Data == null) {
                return BizVo.Failure<PurchaserConfigStockVo>("服务器发生错了,原因：无效数据");
            }
            var data = httpRemote.Data;
            var purchaserConfigStockVo = new PurchaserConfigStockVo();
            purchaserConfigStockVo.ModeType = data.ModeType;
            purchaserConfigStockVo.NearTimeType = data.NearTimeType;
            purchaserConfigStockVo.ConfigEndTime = data.ConfigEndTime;
            purchaserConfigStockVo.ConfigStartTime = data.ConfigStartTime;
            purchaserConfigStockVo.UsedStartTime = data.UsedStartTime;
            purchaserConfigStockVo.UsedEndTime = data.UsedEndTime;
            return BizVo.Success<PurchaserConfigStockVo>(purchaserConfigStockVo);
        }

        #endregion

        #region 配置-开单取整模式

        /// <summary>
        /// Reads the "ClearingMode" JSON from the data-config store. When nothing usable is stored,
        /// it returns money mode 0 and volume mode 3.
        /// </summary>
        public BizVo<PurchaserConfigClearingModeVo> GetClearingMode() {
            var configValue = GBiz.DataConfigService.GetDataConfigValue("ClearingMode");
            PurchaserConfigClearingModeVo purchaserConfigClearingModeVo = null;
            if (!string.IsNullOrWhiteSpace(configValue)) {
                purchaserConfigClearingModeVo = JsonConvert.DeserializeObject<PurchaserConfigClearingModeVo>(configValue);
            }
            if(purchaserConfigClearingModeVo == null) {
                purchaserConfigClearingModeVo = new PurchaserConfigClearingModeVo();
                purchaserConfigClearingModeVo.ClearingMoneyMode = 0;
                purchaserConfigClearingModeVo.ClearingVolumeMode = 3;
            }
            return BizVo.Success<PurchaserConfigClearingModeVo>(purchaserConfigClearingModeVo);
        }

        /// <summary>
        /// Saves locally only, with no remote call; the two ints replace the whole stored
        /// "ClearingMode" object.
        /// </summary>
        public BizVo SaveClearingMode(int clearingMoneyMode, int clearingVolumeMode) {
            PurchaserConfigClearingModeVo purchaserConfigClearingModeVo = new PurchaserConfigClearingModeVo();
            purchaserConfigClearingModeVo.ClearingMoneyMode = clearingMoneyMode;
            purchaserConfigClearingModeVo.ClearingVolumeMode = clearingVolumeMode;
            GBiz.DataConfigService.SetDataConfig("ClearingMode", JsonConvert.SerializeObject(purchaserConfigClearingModeVo));
            return BizVo.Success();
        }

        #endregion

        #region 通用方法

        /// <summary>
        /// Reads only the local value through the cache and never calls the server. The result is
        /// true only for the exact string "display"; anything else, including null, gives false.
        /// </summary>
        public bool IsDisplayRemain() {
            var configValue = GetConfigValue("order_display_remain");
            return !String.IsNullOrWhiteSpace(configValue) && configValue == "display";
        }

        //获取配置中心里面的数据
        public string GetConfigValue(string configName) {
            // A cache hit returns at once without opening the database.
            if (configCaches.ContainsKey(configName)) {
                return configCaches[configName];
            }

            // The database handle is disposed when the using block ends, on both the found and
            // not-found paths. FindOne returns the first document with a matching ConfigName, or
            // null.
            using (var db = DbCenterUtils.Open()) {
                var collection = db.GetCollection<PurchaserConfigLite>("PurchaserConfig");
                var purchaserConfigLite = collection.FindOne(x => x.ConfigName == configName);
                if (purchaserConfigLite != null) {
                    // TryAdd does not overwrite an entry that another thread has added in the
                    // meantime. The value read here is returned either way.
                    configCaches.TryAdd(configName, purchaserConfigLite.ConfigValue);
                    return purchaserConfigLite.ConfigValue;
                }
            }
            return null;
        }

        //设置配置值
        public BizVo SetConfigValue(string configName, string configValue) {
            // Works as an upsert keyed by ConfigName: an existing document is updated in place,
            // otherwise a new one is inserted.
            using (var db = DbCenterUtils.Open()) {
                var collection = db.GetCollection<PurchaserConfigLite>("PurchaserConfig");
                var purchaserConfigLite = collection.FindOne(x => x.ConfigName == configName);
                if (purchaserConfigLite != null) {
                    purchaserConfigLite.ConfigValue = configValue;
                    // When Update returns false, the method returns a failure before the cache
                    // removal below runs, so the cached value is kept.
                    var updateOk = collection.Update(purchaserConfigLite);
                    if (!updateOk) {
                        return BizVo.Failure("配置更新失败");
                    }
                } else {
                    purchaserConfigLite = new PurchaserConfigLite();
                    purchaserConfigLite.ConfigName = configName;
                    purchaserConfigLite.ConfigValue = configValue;
                    collection.Insert(purchaserConfigLite);
                }
            }

            // The entry is removed only after the database write, so the next GetConfigValue reads
            // the new value from LiteDB. The cache is not refilled here.
            if (configCaches.ContainsKey(configName)) {
                configCaches.TryRemove(configName, out string outValue);
            }
            return BizVo.Success();
        }

        #endregion
    }
}

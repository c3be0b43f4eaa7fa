using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;
using System.Collections.Generic;

namespace Syrenix.Biz.Service
{

    /// <summary>
    /// 通用设置
    /// </summary>
    [InjectRemote]
    [HttpMapping("Main/PurchaserConfig")]
    public interface PurchaserConfigHttpService
    {

        /// <summary>
        /// 称重前预警设置
        /// </summary>
        /// <returns></returns>
        [PostMapping("getPrepareSinglePrice")]
        RemoteResponse<HttpRemote<PurchaserConfigPrepareSinglePriceRBO>> GetPrepareSinglePrice();

        /// <summary>
        /// 获得指定品种预警价设置
        /// </summary>
        /// <returns></returns>
        [PostMapping("getProductPrepareSinglePrice")]
        RemoteResponse<HttpRemote<PurchaserConfigProductSinglePriceRBO>> GetProductPrepareSinglePrice();

        /// <summary>
        /// 保存指定品种预警价
        /// </summary>
        /// <returns></returns>
        [PostMapping("saveProductPrepareSinglePrice", ContentType = "application/json")]
        RemoteResponse<HttpRemote> SaveProductPrepareSinglePrice(SavePurchaserConfigProductSinglePriceRDTO savePurchaserConfigProductSinglePriceRdto);

        /// <summary>
        /// 称重前,重量设置
        /// </summary>
        /// <returns></returns>
        [PostMapping("getPrepareSingleVolume")]
        RemoteResponse<HttpRemote<List<ProductRespRO>>> GetPrepareSingleVolume();

        /// <summary>
        /// 保存称重前重量设置
        /// </summary>
        /// <returns></returns>
        [PostMapping("savePrepareSingleVolume", ContentType = "application/json")]
        RemoteResponse<HttpRemote> SavePrepareSingleVolume(SavePurchaserConfigSingleVolumeRDTO savePurchaserConfigSinglePriceRdto);

        /// <summary>
        /// 开单设置
        /// </summary>
        /// <returns></returns>
        [PostMapping("getOpenOrder")]
        RemoteResponse<HttpRemote<PurchaserConfigOpenOrderRBO>> GetOpenOrder();

        /// <summary>
        /// 保存开单设置
        /// </summary>
        /// <returns></returns>
        [PostMapping("saveOpenOrder", ContentType = "application/json")]
        RemoteResponse<HttpRemote> SaveOpenOrder(SavePurchaserConfigOpenOrderRDTO savePurchaserConfigOpenOrderRdto);

        /// <summary>
        /// 组合磅(默认收款账户)
        /// </summary>
        /// <returns></returns>
        [PostMapping("getDefaultAccount")]
        RemoteResponse<HttpRemote<PurchaserConfigDefaultAccountRBO>> GetDefaultAccount();

        /// <summary>
        /// 保存组合磅(默认收款账户)
        /// </summary>
        /// <returns></returns>
        [PostMapping("saveDefaultAccount", ContentType = "application/json")]
        RemoteResponse<HttpRemote> SaveDefaultAccount(SavePurchaserConfigDefaultAccountRDTO savePurchaserConfigDefaultAccountRdto);

        /// <summary>
        /// 预警设置
        /// </summary>
        /// <returns></returns>
        [PostMapping("getWarning")]
        RemoteResponse<HttpRemote<PurchaserConfigWarningRBO>> GetWarning();

        /// <summary>
        /// 保存预警设置
        /// </summary>
        /// <returns></returns>
        [PostMapping("saveWarning", ContentType = "application/json")]
        RemoteResponse<HttpRemote> SaveWarning(SavePurchaserConfigWarningRDTO savePurchaserConfigWarningRdto);

        /// <summary>
        /// 得到称重结算单设置
        /// </summary>
        /// <returns></returns>
        [PostMapping("getOrderSetting")]
        RemoteResponse<HttpRemote<string>> GetOrderSetting();

        /// <summary>
        /// 保存称重结算单设置
        /// </summary>
        /// <returns></returns>
        [PostMapping("saveOrderSetting")]
        RemoteResponse<HttpRemote> SaveOrderSetting(string configValue);


        /// <summary>
        /// 默认打印机
        /// </summary>
        /// <returns></returns>
        [PostMapping("getPrinter")]
        RemoteResponse<HttpRemote<PurchaserConfigPrinterRBO>> GetPrinter();

        /// <summary>
        /// 保存默认打印机
        /// </summary>
        /// <returns></returns>
        [PostMapping("savePrinter", ContentType = "application/json")]
        RemoteResponse<HttpRemote> SavePrinter(SavePurchaserConfigPrinterRDTO savePurchaserConfigPrinterRdto);

        /// <summary>
        /// 锁屏值设置
        /// </summary>
        /// <returns></returns>
        [PostMapping("getLockScreen")]
        RemoteResponse<HttpRemote<PurchaserConfigLockScreenRBO>> GetLockScreen();

        /// <summary>
        /// 保存锁屏值设置
        /// </summary>
        /// <returns></returns>
        [PostMapping("saveLockScreen", ContentType = "application/json")]
        RemoteResponse<HttpRemote> SaveLockScreen(SavePurchaserConfigLockScreenRDTO savePurchaserConfigLockScreenRdto);

        /// <summary>
        /// 长时间按住磅的按钮开关设置
        /// </summary>
        /// <returns></returns>
        [PostMapping("getPoundBottomSwitch")]
        RemoteResponse<HttpRemote<PurchaserConfigPoundBottomRBO>> GetPoundBottomSwitch();

        /// <summary>
        /// 结算模式
        /// </summary>
        /// <returns></returns>
        [PostMapping("getClearingMode")]
        RemoteResponse<HttpRemote<PurchaserConfigClearingModeRBO>> GetClearingMode();

        /// <summary>
        /// 保存结算模式
        /// </summary>
        /// <returns></returns>
        [PostMapping("saveClearingMode", ContentType = "application/json")]
        RemoteResponse<HttpRemote> SaveClearingMode(SavePurchaserConfigClearingModeRDTO savePurchaserConfigClearingModeRdto);

        /// <summary>
        /// 得到库存配置
        /// </summary>
        /// <returns></returns>
        [PostMapping("getStockConfig")]
        RemoteResponse<HttpRemote<Model.Remote.Settings.PurchaserConfigStockRespRO>> GetStockConfig();

        /// <summary>
        /// 保存库存配置
        /// </summary>
        /// <returns></returns>
        [PostMapping("saveStockConfig", ContentType = "application/json")]
        RemoteResponse<HttpRemote> SaveStockConfig(PurchaserConfigStockSaveReqRO saveReqRo);


    }

}

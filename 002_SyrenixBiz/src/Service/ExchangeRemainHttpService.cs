using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Vo;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;
using System.Collections.Generic;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// 皮壳
    /// </summary>
    [InjectRemote]
    [HttpMapping("Main/ExchangeRemain")]
    public interface ExchangeRemainHttpService
    {
        /// <summary>
        /// 获取根据产品名称列表，选择货方的规格型号特征列表
        /// </summary>
        /// <param name="shipperId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        [PostMapping("listFeatureByProductShipper")]
        RemoteResponse<HttpRemote<List<ExchangeRemainProductFeatureRBO>>> ListFeatureByProductShipper(string shipperId, string productId);

        /// <summary>
        /// 获得库存明细(所有收储单)
        /// </summary>
        /// <returns></returns>
        [PostMapping("detailList", ContentType = "application/json")]
        RemoteResponse<HttpRemote<List<ExchangeRemainDetailRBO>>> DetailList(ScanExchangeRemainDetailReqVO reqVo);

        /// <summary>
        /// 获得库存明细汇总(所有收储单)
        /// </summary>
        /// <param name="detailReqVo"></param>
        /// <returns></returns>
        [PostMapping("detailListSummary", ContentType = "application/json")]
        RemoteResponse<HttpRemote<ExchangeRemainDetailSummaryRBO>> DetailListSummary(ScanExchangeRemainDetailReqVO detailReqVo);


        #region 货方汇总 

        /// <summary>
        /// 获得库存，按货方汇总，查询货方名称列表
        /// </summary>
        /// <param name="scanExchangeRemainShipperNameRdto"></param>
        /// <returns></returns>
        [PostMapping("shipperList", ContentType = "application/json")]
        RemoteResponse<HttpRemote<List<ExchangeRemainShipperRBO>>> ShipperList(ScanExchangeRemainShipperNameRDTO scanExchangeRemainShipperNameRdto);

        /// <summary>
        /// 获得库存，按货方汇总，查询货方名称列表汇总
        /// </summary>
        /// <param name="scanExchangeRemainShipperNameRdto"></param>
        /// <returns></returns>
        [PostMapping("shipperListSummary", ContentType = "application/json")]
        RemoteResponse<HttpRemote<ExchangeRemainShipperSummaryRBO>> ShipperListSummary(ScanExchangeRemainShipperNameRDTO scanExchangeRemainShipperNameRdto);

        /// <summary>
        /// 根据货方选择产品列表
        /// </summary>
        /// <param name="shipperId"></param>
        /// <returns></returns>
        [PostMapping("listSimpleProductByShipper")]
        RemoteResponse<HttpRemote<List<ProductRespRO>>> ListSimpleProductByShipper(string shipperId);

        /// <summary>
        /// 获得分组产品,货方后，产品汇总列表
        /// </summary>
        /// <param name="scanExchangeRemainShipperGatherRdto"></param>
        /// <returns></returns>
        [PostMapping("listGatherProductByShipper", ContentType = "application/json")]
        RemoteResponse<HttpRemote<List<ExchangeRemainProductGatherRBO>>> ListGatherProductByShipper(ScanExchangeRemainShipperGatherRDTO scanExchangeRemainShipperGatherRdto);

        /// <summary>
        /// 获得分组产品,货方后，产品汇总列表-包含汇总
        /// </summary>
        /// <param name="scanExchangeRemainShipperGatherRdto"></param>
        /// <returns></returns>
        [PostMapping("listGatherProductSummaryByShipper", ContentType = "application/json")]
        RemoteResponse<HttpRemote<ExchangeRemainProductGatherSummaryRBO>> ListGatherProductSummaryByShipper(ScanExchangeRemainShipperGatherRDTO scanExchangeRemainShipperGatherRdto);
        #endregion

        #region 产品汇总 

        /// <summary>
        /// 获得库存，按产品汇总，查询产品名称列表
        /// </summary>
        /// <param name="scanExchangeRemainProductNameRdto"></param>
        /// <returns></returns>
        [PostMapping("productList", ContentType = "application/json")]
        RemoteResponse<HttpRemote<List<ExchangeRemainProductRBO>>> ProductList(ScanExchangeRemainProductNameRDTO scanExchangeRemainProductNameRdto);

        /// <summary>
        /// 获得库存，按产品汇总，查询产品名称列表汇总
        /// </summary>
        /// <param name="scanExchangeRemainProductNameRdto"></param>
        /// <returns></returns>
        [PostMapping("productListSummary", ContentType = "application/json")]
        RemoteResponse<HttpRemote<ExchangeRemainProductSummaryRBO>> ProductListSummary(ScanExchangeRemainProductNameRDTO scanExchangeRemainProductNameRdto);

        /// <summary>
        /// 根据产品选择货方列表
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        [PostMapping("listShipperByProduct")]
        RemoteResponse<HttpRemote<List<ShipperRespRO>>> ListShipperByProduct(string productId);

        /// <summary>
        /// 按产品，获得分组货方列表,根据选择的产品
        /// </summary>
        /// <param name="scanExchangeRemainProductGatherRdto"></param>
        /// <returns></returns>
        [PostMapping("listGatherShipperByProduct", ContentType = "application/json")]
        RemoteResponse<HttpRemote<List<ExchangeRemainShipperGatherRBO>>> ListGatherShipperByProduct(ScanExchangeRemainProductGatherRDTO scanExchangeRemainProductGatherRdto);


        /// <summary>
        /// 按产品，获得分组货方列表,根据选择的产品--包含汇总
        /// </summary>
        /// <param name="scanExchangeRemainProductGatherRdto"></param>
        /// <returns></returns>
        [PostMapping("listGatherShipperSummaryByProduct", ContentType = "application/json")]
        RemoteResponse<HttpRemote<ExchangeRemainShipperGatherSummaryRBO>> ListGatherShipperSummaryByProduct(ScanExchangeRemainProductGatherRDTO scanExchangeRemainProductGatherRdto);

        #endregion

        #region 货方-产品, 选择委托客户列表协议

        /// <summary>
        /// 按货方-产品， 选择委托客户列表
        /// </summary>
        /// <returns></returns>
        [PostMapping("listTraderByProductShipper", ContentType = "application/json")]
        RemoteResponse<HttpRemote<List<ExchangeRemainProductShipperTraderRBO>>> ListTraderByProductShipper(ScanExchangeRemainTraderByProductShipperRDTO scanExchangeRemainTraderByProductShipperRdto);

        /// <summary>
        /// 按货方-产品， 选择委托客户列表汇总
        /// </summary>
        /// <returns></returns>
        [PostMapping("listTraderSummaryByProductShipper", ContentType = "application/json")]
        RemoteResponse<HttpRemote<ExchangeRemainProductShipperTraderSummaryRBO>> ListTraderSummaryByProductShipper(ScanExchangeRemainTraderByProductShipperRDTO scanExchangeRemainTraderByProductShipperRdto);

        #endregion

        #region 客户管理，选择客户列表

        /// <summary>
        /// 获得按客户分组管理，锁定委托客户列表
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("traderList", ContentType = "application/json")]
        RemoteResponse<HttpRemote<List<ExchangeRemainTraderRBO>>> TraderList(ScanExchangeRemainTraderReqRO reqRo);

        /// <summary>
        /// 获得按客户分组管理，锁定委托客户列表
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("traderListSummary", ContentType = "application/json")]
        RemoteResponse<HttpRemote<ExchangeRemainTraderSummaryRespRO>> TraderListSummary(ScanExchangeRemainTraderReqRO reqRo);

        #endregion

    }

}

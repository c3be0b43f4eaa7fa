/*
 * Wraps each remote product operation of the injected ProductHttpService in a BizVo result,
 * turning transport and business failures into failure results. Every method makes one remote call
 * and then runs the same ladder of checks: a missing response or HTTP 408, any other non-200
 * status, a missing body, and a business code other than 1000, each with its own failure. Read
 * operations then copy ProductRespRO fields into new ProductVo objects. Write operations first
 * build a request object from the caller's values and return a bare success. The only shared state
 * is the injected remote service, which must be set before any method runs.
 */
namespace Syrenix.Biz.Service
{
    using System.Collections.Generic;
    using Syrenix.SDK.Inject.Annotation;
    using Syrenix.SDK.Remote;
    using Syrenix.Biz.Model.Remote;
    using Syrenix.Biz.Model.Remote.Manage;
    using Syrenix.Biz.Model.Vo;
    using Syrenix.Biz.Support;
    
    /// <summary>
    /// Registered through InjectService; every public method returns a BizVo, so callers never
    /// handle RemoteResponse or HttpRemote themselves.
    /// </summary>
    [InjectService]
    public class ProductService 
    {
        /**
         * 商品远程服务
         */
        [InjectProperty]
        public ProductHttpService ProductHttpService
        {
            // Filled by the injector through InjectProperty; every method dereferences it without
            // a null check, so an instance used before injection throws NullReferenceException on
            // its first call.
            get;
            set;
        }

        /**
         * 获取简单列表 - 不分页
         */
        public BizVo<List<ProductVo>> GetSimpleList(string keyword = null, int enabled = -1)
        {
            // keyword and enabled are forwarded unchanged; the default -1 for enabled is passed
            // through as-is, so any filtering meaning it has is applied by the remote side.
            RemoteResponse<HttpRemote<List<ProductRespRO>>> remoteResponse = this.ProductHttpService.ListSimple(keyword, enabled);
            
            // Checked first because a null response would make the StatusCode reads below throw;
            // 408 is split out so the caller gets CommonRemoteTimeout and a network message
            // instead of the generic server error.
            if(null == remoteResponse || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure<List<ProductVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            // Any other non-200 status, e.g. 500 or 404, yields a failure carrying only a message
            // and no state code.
            if(remoteResponse.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<List<ProductVo>>("服务器发生错了");
            }
            HttpRemote<List<ProductRespRO>> httpRemote = remoteResponse.Body;
            // A 200 response whose body is missing is reported as invalid data, separately from a
            // business error.
            if(null == httpRemote)
            {
                return BizVo.Failure<List<ProductVo>>("服务器发生错了,原因：无效数据");
            }
            // The body carries its own result code; only 1000 counts as success, and any other
            // code is passed through with Mistake so the caller sees the remote reason.
            if (1000 != httpRemote.Code)
            {
                return BizVo.Failure<List<ProductVo>>(httpRemote.Code, httpRemote.Mistake);
            }
            List<ProductVo> proVoList = new List<ProductVo>();
            List<ProductRespRO> proRPOList = httpRemote.Data;
            // A null or empty Data list is not an error: the method still succeeds with an empty
            // list, unlike the single-item methods, which fail on null Data.
            if (null != proRPOList && proRPOList.Count > 0)
            {
                foreach (var item in proRPOList)
                {
                    // Enabled falls back to 1 when the remote value is null, so an item with
                    // Enabled null maps to 1 while 0 stays 0; ImgUrl is renamed ImageUrl and the
                    // remote order is kept.
                    proVoList.Add(new ProductVo
                    {
                        Id = item.Id,
                        Name = item.Name,
                        Enabled = item.Enabled ?? 1,
                        ImageUrl = item.ImgUrl,
                        AddTime = item.AddTime,
                        LastUpdateTime = item.LastUpdateTime
                    });
                }
            }
            // The wrapped list is never null, even when the remote Data was null.
            return BizVo.Success<List<ProductVo>>(proVoList);
        }

        /**
         * 获取简单列表 - 不分页 只取商品信息
         */
        public BizVo<List<ProductVo>> GetOnlySimpleList(string keyword = null)
        {
            // Same check ladder and mapping as GetSimpleList, but the remote call is
            // ListOnlyProduct and there is no enabled filter.
            RemoteResponse<HttpRemote<List<ProductRespRO>>> remoteResponse = this.ProductHttpService.ListOnlyProduct(keyword);
            
            if(null == remoteResponse || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure<List<ProductVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if(remoteResponse.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<List<ProductVo>>("服务器发生错了");
            }
            HttpRemote<List<ProductRespRO>> httpRemote = remoteResponse.Body;
            if(null == httpRemote)
            {
                return BizVo.Failure<List<ProductVo>>("服务器发生错了,原因：无效数据");
            }
            if (1000 != httpRemote.Code)
            {
                return BizVo.Failure<List<ProductVo>>(httpRemote.Code, httpRemote.Mistake);
            }
            List<ProductVo> proVoList = new List<ProductVo>();
            List<ProductRespRO> proRPOList = httpRemote.Data;
            if (null != proRPOList && proRPOList.Count > 0)
            {
                foreach (var item in proRPOList)
                {
                    proVoList.Add(new ProductVo
                    {
                        Id = item.Id,
                        Name = item.Name,
                        Enabled = item.Enabled ?? 1,
                        ImageUrl = item.ImgUrl,
                        AddTime = item.AddTime,
                        LastUpdateTime = item.LastUpdateTime
                    });
                }
            }
            return BizVo.Success<List<ProductVo>>(proVoList);
        }

        /**
         * 获取首个商品
         */
        public BizVo<ProductVo> GetFirst()
        {
            // Takes no arguments; which product counts as first is decided entirely by the remote
            // First call.
            RemoteResponse<HttpRemote<ProductRespRO>> remoteResponse = this.ProductHttpService.First();
            
            if(null == remoteResponse || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure<ProductVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if(remoteResponse.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<ProductVo>("服务器发生错了");
            }
            HttpRemote<ProductRespRO> httpRemote = remoteResponse.Body;
            if(null == httpRemote)
            {
                return BizVo.Failure<ProductVo>("服务器发生错了,原因：无效数据");
            }
            if (1000 != httpRemote.Code)
            {
                return BizVo.Failure<ProductVo>(httpRemote.Code, httpRemote.Mistake);
            }
            // Unlike the list methods, a 1000 code with null Data is a failure here, because there
            // is no product to map.
            if(null == httpRemote.Data)
            {
                return BizVo.Failure<ProductVo>("服务器发生错了,原因：无效数据");
            }
            ProductRespRO proRPO = httpRemote.Data;
            // Same field mapping as the list methods, including Enabled defaulting to 1 when null.
            ProductVo proVo = new ProductVo
            {
                Id = proRPO.Id,
                Name = proRPO.Name,
                Enabled = proRPO.Enabled ?? 1,
                ImageUrl = proRPO.ImgUrl,
                AddTime = proRPO.AddTime,
                LastUpdateTime = proRPO.LastUpdateTime,
            };
            return BizVo.Success<ProductVo>(proVo);
        }

        /**
         * 获取全部列表
         */
        public BizVo<List<ProductVo>> GetAllPage(string keyword, int pageIndex = 1, int pageSize = 50)
        {
            // pageIndex and pageSize default to 1 and 50 and go straight to the remote call
            // without range checks, so zero or negative values reach the server unchanged; the
            // result holds only that page and carries no total count.
            RemoteResponse<HttpRemote<List<ProductRespRO>>> remoteResponse = this.ProductHttpService.List(keyword, pageIndex, pageSize);
            
            if(null == remoteResponse || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure<List<ProductVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if(remoteResponse.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<List<ProductVo>>("服务器发生错了");
            }
            HttpRemote<List<ProductRespRO>> httpRemote = remoteResponse.Body;
            if(null == httpRemote)
            {
                return BizVo.Failure<List<ProductVo>>("服务器发生错了,原因：无效数据");
            }
            if (1000 != httpRemote.Code)
            {
                return BizVo.Failure<List<ProductVo>>(httpRemote.Code, httpRemote.Mistake);
            }
            List<ProductVo> proVoList = new List<ProductVo>();
            List<ProductRespRO> proRPOList = httpRemote.Data;
            if (null != proRPOList && proRPOList.Count > 0)
            {
                foreach (var item in proRPOList)
                {
                    proVoList.Add(new ProductVo
                    {
                        Id = item.Id,
                        Name = item.Name,
                        Enabled = item.Enabled ?? 1,
                        ImageUrl = item.ImgUrl,
                        AddTime = item.AddTime,
                        LastUpdateTime = item.LastUpdateTime
                    });
                }
            }

            return BizVo.Success<List<ProductVo>>(proVoList);
        }

        /**
         * 获取商品详情
         */
        public BizVo<ProductVo> GetProductDetail(string id)
        {
            // id is passed to View unchecked; a null or empty id is left for the remote side to
            // reject, which then shows up through the status or code checks below.
            RemoteResponse<HttpRemote<ProductRespRO>> remoteResponse = this.ProductHttpService.View(id);
            
            if(null == remoteResponse || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure<ProductVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if(remoteResponse.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<ProductVo>("服务器发生错了");
            }
            HttpRemote<ProductRespRO> httpRemote = remoteResponse.Body;
            if(null == httpRemote)
            {
                return BizVo.Failure<ProductVo>("服务器发生错了,原因：无效数据");
            }
            if (1000 != httpRemote.Code)
            {
                return BizVo.Failure<ProductVo>(httpRemote.Code, httpRemote.Mistake);
            }
            // Null Data with code 1000 returns the same invalid-data failure as a missing body, so
            // the two cases cannot be told apart by the caller.
            if (null == httpRemote.Data)
            {
                return BizVo.Failure<ProductVo>("服务器发生错了,原因：无效数据");
            }
            ProductRespRO proRPO = httpRemote.Data;
            ProductVo proVo = new ProductVo
            {
                Id = proRPO.Id,
                Name = proRPO.Name,
                Enabled = proRPO.Enabled ?? 1,
                ImageUrl = proRPO.ImgUrl,
                AddTime = proRPO.AddTime,
                LastUpdateTime = proRPO.LastUpdateTime
            };
            return BizVo.Success<ProductVo>(proVo);
        }

        /**
         * 添加商品
         */
        public BizVo AddProduct(ProductVo productVo)
        {
            // Only Name, Enabled and ImageUrl are copied; Id and the timestamps on the incoming
            // ProductVo are ignored. A null productVo throws NullReferenceException here, before
            // any remote call.
            ProductAddReqVO proAddReqVo = new ProductAddReqVO();
            proAddReqVo.Name = productVo.Name;
            proAddReqVo.Enabled = productVo.Enabled;
            proAddReqVo.ImgUrl = productVo.ImageUrl;

            // The response uses the non-generic HttpRemote with no data payload, so success
            // returns nothing back to the caller about the new product.
            RemoteResponse<HttpRemote> remoteResponse = this.ProductHttpService.Add(proAddReqVo);

            if (null == remoteResponse || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResponse.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            HttpRemote httpRemote = remoteResponse.Body;
            if (null == httpRemote)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (1000 != httpRemote.Code)
            {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }

            // A bare success with no payload; the caller learns only that code 1000 came back.
            return BizVo.Success();
        }

        /**
         * 修改商品
         */
        public BizVo EditProduct(ProductVo productVo)
        {
            // Unlike AddProduct, Id is sent so the remote side can locate the product to change;
            // AddTime and LastUpdateTime are still not sent.
            ProductEditReqRO proEditReqVo = new ProductEditReqRO();
            proEditReqVo.Id = productVo.Id;
            proEditReqVo.Name = productVo.Name;
            proEditReqVo.Enabled = productVo.Enabled;
            proEditReqVo.ImgUrl = productVo.ImageUrl;

            RemoteResponse<HttpRemote> remoteResponse = this.ProductHttpService.Edit(proEditReqVo);

            if (null == remoteResponse || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResponse.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            HttpRemote httpRemote = remoteResponse.Body;
            if (null == httpRemote)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (1000 != httpRemote.Code)
            {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }

            return BizVo.Success();
        }

        /**
         * 删除商品
         */
        public BizVo RemoveProduct(string id, string validCode)
        {
            // Both id and validCode go to Del unchecked; whether the code is accepted is decided
            // remotely, and a rejection comes back as a non-1000 code with its Mistake text.
            ProductDelReqRO proDelReqVo = new ProductDelReqRO();
            proDelReqVo.Id = id;
            proDelReqVo.ValidCode = validCode;

            RemoteResponse<HttpRemote> remoteResponse = this.ProductHttpService.Del(proDelReqVo);

            if (null == remoteResponse || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResponse.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            HttpRemote httpRemote = remoteResponse.Body;
            if (null == httpRemote)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (1000 != httpRemote.Code)
            {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }

            return BizVo.Success();
        }

        /**
         * 商品详情列表
         */
        public BizVo<List<ProductVo>> GetDetailList()
        {
            // Takes no filter or paging arguments; the remote DetailList call decides which
            // products are returned.
            RemoteResponse<HttpRemote<List<ProductRespRO>>> remoteResponse = this.ProductHttpService.DetailList();
            
            if(null == remoteResponse || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure<List<ProductVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if(remoteResponse.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<List<ProductVo>>("服务器发生错了");
            }
            HttpRemote<List<ProductRespRO>> httpRemote = remoteResponse.Body;
            if(null == httpRemote)
            {
                return BizVo.Failure<List<ProductVo>>("服务器发生错了,原因：无效数据");
            }
            if (1000 != httpRemote.Code)
            {
                return BizVo.Failure<List<ProductVo>>(httpRemote.Code, httpRemote.Mistake);
            }
            List<ProductVo> proVoList = new List<ProductVo>();
            List<ProductRespRO> proRPOList = httpRemote.Data;
            if (null != proRPOList && proRPOList.Count > 0)
            {
                foreach (var item in proRPOList)
                {
                    // Only Id and Name are copied, so Enabled, ImageUrl and the timestamps stay at
                    // ProductVo defaults; those fields come only from the other list and detail
                    // methods.
                    proVoList.Add(new ProductVo
                    {
                        Id = item.Id,
                        Name = item.Name,
                    });
                }
            }

            return BizVo.Success<List<ProductVo>>(proVoList);
        }

        /**
         * 发送删除验证码
         */
        public BizVo SendDelValidCode()
        {
            // No arguments and no data payload: the result reports only whether the remote call
            // succeeded, and nothing the remote side produces is handed back to the caller.
            RemoteResponse<HttpRemote> remoteResponse = this.ProductHttpService.SendDelValidCode();
            
            if(null == remoteResponse || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if(remoteResponse.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            HttpRemote httpRemote = remoteResponse.Body;
            if(null == httpRemote)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (1000 != httpRemote.Code)
            {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }
            return BizVo.Success();
        }
    }
}

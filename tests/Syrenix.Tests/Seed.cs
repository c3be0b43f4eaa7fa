using System;
using System.Linq;
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Service;
using Syrenix.Biz.Support;
using Xunit;

namespace Syrenix.Tests
{
    /// <summary>
    /// Master data and tickets for the order and figure tests, made through the services (or,
    /// where a service lacks the call, their remote interfaces) as the program makes them.
    /// </summary>
    internal static class Seed
    {
        public static string Now => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        public static string Product(string name)
        {
            Assert.True(GBiz.ProductService.AddProduct(new ProductVo { Name = name, Enabled = 1 }).Flag);
            return GBiz.ProductService.GetSimpleList(name).Data.Single(x => x.Name == name).Id;
        }

        public static string Shipper(string name)
        {
            Assert.Equal(1000, GBiz.GetService<ShipperHttpService>().Add(new AddShipperRDTO { Name = name, Enabled = 1 }).Body.Code);
            return GBiz.ShipperService.GetSimpleList().Data.Single(x => x.Name == name).Id;
        }

        public static string Account(string name)
        {
            Assert.Equal(1000, GBiz.GetService<AccountHttpService>().Add(new AddAccountRDTO { Name = name, Enabled = 1 }).Body.Code);
            return GBiz.AccountService.GetSimpleList().Data.Single(x => x.Name == name).Id;
        }

        public static string Stock(string name)
        {
            Assert.True(GBiz.StockService.AddStock(name, 1, null).Flag);
            return GBiz.StockService.GetSimpleAll(null, -1).Data.Single(x => x.Name == name).Id;
        }

        /// <summary>
        /// Adds a purchase of net kilograms at a price per jin (weight kept as it is, money to
        /// the jiao); returns its id.
        /// </summary>
        public static string Collect(string productId, string shipperId, string accountId, double net, decimal unitPrice, string orderTime = null)
        {
            BizVo<string> added = GBiz.ExchangeCollectOrderService.AddCollectOrder(new CollectOrderVo
            {
                FarmerName = "张三", FarmerPhone = "13800000001", ProductId = productId, ShipperId = shipperId, AccountId = accountId,
                OrderTime = orderTime ?? Now, NetVolume = net, UnitPrice = unitPrice, ClearingVolumeMode = 3, ClearingMoneyMode = 1
            });
            Assert.True(added.Flag, added.Mistake);
            return added.Data;
        }

        public static string Sell(string productId, string shipperId, string accountId, double net, decimal unitPrice)
        {
            BizVo<string> added = GBiz.ExchangeSaleOrderService.AddSaleOrder(new SaleOrderVo
            {
                BuyerName = "李四", BuyerPhone = "13900000002", ProductId = productId, ShipperId = shipperId, AccountId = accountId,
                OrderTime = Now, NetVolume = net, UnitPrice = unitPrice, ClearingVolumeMode = 3, ClearingMoneyMode = 1
            });
            Assert.True(added.Flag, added.Mistake);
            return added.Data;
        }
    }
}

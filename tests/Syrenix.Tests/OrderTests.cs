/*
 * Drives the purchase (collect) and sale order services end to end. For each test, xUnit builds a
 * new instance whose constructor signs up and seeds one product, shipper and account. The tests
 * then add orders through Seed or the services and read them back as list rows, details,
 * summaries, buyer totals and modification history. They also cover drafts that become orders,
 * totals that follow the clearing modes, refusals for sealed days, and CSV and xlsx exports.
 * Volumes are asserted in jin: the seeded kilograms doubled, as 50 kg listing as 100 shows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.XSSF.UserModel;
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Xunit;

namespace Syrenix.Tests
{
    /// <summary>
    /// The purchase and sale tickets, their drafts, history and exports, each test in a tenant of
    /// its own.
    /// </summary>
    [Collection("Server")]
    public class OrderTests
    {
        /// <summary>
        /// Ids of the seeded records, set anew for every test because xUnit creates one instance
        /// per test.
        /// </summary>
        private readonly string product, shipper, account;

        /// <summary>
        /// Runs before every test, so each test starts with exactly one product, shipper and
        /// account.
        /// </summary>
        public OrderTests(ServerFixture fixture)
        {
            fixture.SignUp();
            product = Seed.Product("苹果");
            shipper = Seed.Shipper("老王");
            account = Seed.Account("现金");
        }

        [Fact]
        public void PurchaseOrderIsAddedListedEditedAndDeleted()
        {
            // 50 kg at 2.5 gives 100 jin and 100 × 2.5 = 250, the totals asserted below.
            string id = Seed.Collect(product, shipper, account, 50, 2.5m);

            // The name filter matches the farmer name Seed.Collect uses.
            ExchangeCollectOrderVo listed = GBiz.ExchangeCollectOrderService.GetAllByPage(null, null, "张三", null, null, null).Data.Single();
            Assert.Equal(100d, listed.TotalVolume);
            Assert.Equal(250m, listed.TotalPrice);
            Assert.Equal("老王", listed.ShipperName);
            // The farmer record was created from the name and phone on the order.
            Assert.NotNull(listed.FarmerId);

            // The edit keeps the same Id and changes only NetVolume, from 50 to 60 kg.
            CollectOrderVo order = new CollectOrderVo
            {
                Id = id, FarmerName = "张三", FarmerPhone = "13800000001", ProductId = product, ShipperId = shipper, AccountId = account,
                OrderTime = listed.OrderTime, NetVolume = 60, UnitPrice = 2.5m, ClearingVolumeMode = 3, ClearingMoneyMode = 1
            };
            BizVo edited = GBiz.ExchangeCollectOrderService.EditCollectOrder(order);
            Assert.True(edited.Flag, edited.Mistake);
            // 60 kg is 120 jin, and 120 × 2.5 = 300.
            Assert.Equal(300m, GBiz.ExchangeCollectOrderService.GetOrderDetail(id).Data.TotalPrice);
            // The summary is filtered to the seeded product; its average price is 300 / 120 = 2.5.
            ExchangeCollectOrderListSummaryVo summary = GBiz.ExchangeCollectOrderService.GetSummary(null, null, null, null, new List<string> { product }, null).Data;
            Assert.Equal(1, summary.OrderCount);
            Assert.Equal(120m, summary.TotalVolume);
            Assert.Equal(2.5m, summary.TotalAvgPrice);

            // History of this order's Sn, oldest first: one record for the add and one for the
            // edit.
            List<ExchangeOrderTrackerVo> history = GBiz.ExchangeOrderRecordService.GetAllByPage(1, listed.Sn).Data;
            Assert.Equal(new[] { 10, 20 }, history.Select(x => x.DataTemplateId));
            // The edit record flags net weight as changed and product name as unchanged, because
            // only NetVolume differed.
            Assert.Equal(1, history[1].NetVolumeChanged);
            Assert.Equal(0, history[1].ProductNameChanged);

            Assert.True(GBiz.ExchangeCollectOrderService.RemoveCollectOrder(id).Flag);
            Assert.Empty(GBiz.ExchangeCollectOrderService.GetAllByPage(null, null, null, null, null, null).Data);
        }

        [Fact]
        public void SaleOrdersFindTheirBuyerByNameAndPhone()
        {
            // Two sales to the same buyer name and phone: 20 kg and 30 kg are 40 + 60 = 100 jin.
            Seed.Sell(product, shipper, account, 20, 4m);
            Seed.Sell(product, shipper, account, 30, 4m);

            List<ExchangeSaleOrderVo> sales = GBiz.ExchangeSaleOrderService.GetAllByPage(null, null, null, null, null, null).Data;
            Assert.Equal(2, sales.Count);
            // Both orders resolve to one BuyerId, so the buyer is found again rather than created
            // twice.
            Assert.Single(sales.Select(x => x.BuyerId).Distinct());
            BuyerVo buyer = GBiz.BuyerService.GetBuyerDetail(sales[0].BuyerId).Data;
            Assert.Equal(2L, buyer.ExchangeOrderCount);
            Assert.Equal(100d, buyer.ExchangeOrderVolume);
            // 100 jin × 4 = 400.
            Assert.Equal(400d, buyer.ExchangeOrderPrice);
        }

        [Fact]
        public void DraftIsFetchedAndBecomesAnOrder()
        {
            // A draft needs no weight or price; it is stored apart from the orders.
            BizVo<string> hung = GBiz.ExchangeCollectOrderService.HangCollectOrder(new CollectOrderHangVo { FarmerName = "王五", ProductId = product, OrderTime = Seed.Now, ClearingVolumeMode = 3 });
            Assert.True(hung.Flag, hung.Mistake);
            Assert.Equal(1, GBiz.ExchangeCollectOrderService.GetHangOrderCount().Data);
            // FetchOrder loads the draft by id and fills in ProductName from ProductId.
            ExchangeCollectOrderHangVo draft = GBiz.ExchangeCollectOrderService.FetchOrder(GBiz.ExchangeCollectOrderService.GetHangListByPage().Data.Single().Id).Data;
            Assert.Equal("苹果", draft.ProductName);

            BizVo<string> added = GBiz.ExchangeCollectOrderService.AddCollectOrder(new CollectOrderVo
            {
                HangId = draft.Id, FarmerName = draft.FarmerName, ProductId = draft.ProductId, ShipperId = shipper, OrderTime = draft.OrderTime,
                NetVolume = 10, UnitPrice = 3m, ClearingVolumeMode = 3, ClearingMoneyMode = 1
            });

            Assert.True(added.Flag, added.Mistake);
            Assert.Equal(0, GBiz.ExchangeCollectOrderService.GetHangOrderCount().Data);
            Assert.Equal("王五", GBiz.ExchangeCollectOrderService.GetOrderDetail(added.Data).Data.FarmerName);
        }

        [Fact]
        public void TotalsFollowTheClearingModesAsTheProgramComputesThem()
        {
            BizVo<string> added = GBiz.ExchangeCollectOrderService.AddCollectOrder(new CollectOrderVo
            {
                FarmerName = "赵六", ProductId = product, ShipperId = shipper, OrderTime = Seed.Now, NetVolume = 33.37, UnitPrice = 1.234m,
                ClearingVolumeMode = (int)ClearingVolumeModeEnum.HALF_UP, ClearingMoneyMode = (int)ClearingMoneyModeEnum.HALF_DOWN_INTEGER
            });

            // Expected values come from the same CalcUtils steps, not from literals. The kg are
            // converted to jin and rounded half up. That is multiplied by the unit price and the
            // money is rounded to an integer half down. Tonnage is derived from the jin.
            ExchangeCollectOrderVo order = GBiz.ExchangeCollectOrderService.GetOrderDetail(added.Data).Data;
            double jin = CalcUtils.CalcVolumeByMode(CalcUtils.KgToShiJin(33.37), ClearingVolumeModeEnum.HALF_UP);
            Assert.Equal(jin, order.TotalVolume);
            Assert.Equal(CalcUtils.CalcMoneyByMode(1.234m * (decimal)jin, ClearingMoneyModeEnum.HALF_DOWN_INTEGER), order.TotalPrice);
            Assert.Equal(CalcUtils.Ton(jin), order.TotalTonnage);
        }

        [Fact]
        public void OrdersAreRefusedWithoutProductOrWeightAndInSealedDays()
        {
            // NetVolume is left unset, so the order has no weight.
            BizVo<string> noWeight = GBiz.ExchangeCollectOrderService.AddCollectOrder(new CollectOrderVo { FarmerName = "张三", ProductId = product, ShipperId = shipper, OrderTime = Seed.Now, UnitPrice = 2m });
            // ProductId "none" matches no product, so the sale fails with the not-found message.
            BizVo<string> unknownProduct = GBiz.ExchangeSaleOrderService.AddSaleOrder(new SaleOrderVo { BuyerName = "李四", ProductId = "none", ShipperId = shipper, OrderTime = Seed.Now, NetVolume = 5 });
            Assert.False(noWeight.Flag);
            Assert.False(unknownProduct.Flag);
            Assert.Equal("记录不存在", unknownProduct.Mistake);

            string yesterday = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");
            // The order is placed yesterday, before that day is sealed.
            string id = Seed.Collect(product, shipper, account, 10, 2m, yesterday + " 08:00:00");
            // Sealing yesterday blocks adding a sale dated that day and removing the order placed
            // on it.
            Assert.True(GBiz.SealingAccountService.AddSealingAccount(new SealingAccountVo { SealingTime = yesterday }).Flag);

            BizVo<string> sealedAdd = GBiz.ExchangeSaleOrderService.AddSaleOrder(new SaleOrderVo { BuyerName = "李四", ProductId = product, ShipperId = shipper, OrderTime = yesterday + " 09:00:00", NetVolume = 5 });
            Assert.False(sealedAdd.Flag);
            Assert.False(GBiz.ExchangeCollectOrderService.RemoveCollectOrder(id).Flag);
            // A sale dated now is still accepted after the seal.
            Assert.True(GBiz.ExchangeSaleOrderService.AddSaleOrder(new SaleOrderVo { BuyerName = "李四", ProductId = product, ShipperId = shipper, OrderTime = Seed.Now, NetVolume = 5 }).Flag);
        }

        [Fact]
        public void ExportsDownloadTheListedOrders()
        {
            Seed.Collect(product, shipper, account, 50, 2.5m);
            Seed.Collect(product, shipper, account, 25, 2m);
            // Data[0] is whichever order lists first; the CSV only has to contain its Sn.
            string sn = GBiz.ExchangeCollectOrderService.GetAllByPage(null, null, null, null, null, null).Data[0].Sn;
            string csv = Path.GetTempFileName(), xlsx = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "export.xlsx");

            Assert.True(GBiz.ExchangeCollectOrderService.Export(null, null, null, null, null, null, csv).Flag);
            Assert.Contains(sn, File.ReadAllText(csv));

            long loaded = 0;
            // The progress callback receives (done, total, step); loaded keeps the last done
            // count, which should be 2 once both orders are written.
            BizVo local = GBiz.ExchangeCollectOrderService.ExportLocal(null, null, null, null, null, null, xlsx, (done, total, step) => loaded = done);
            Assert.True(local.Flag, local.Mistake);
            Assert.Equal(2, loaded);
            using (FileStream file = File.OpenRead(xlsx))
            {
                XSSFWorkbook book = new XSSFWorkbook(file);
                // The totals row follows the two order rows (9, 10) after a blank row.
                Assert.Equal("2条记录", book.GetSheetAt(0).GetRow(12).GetCell(1).StringCellValue);
                // 150 is the sum of the two orders' volumes, 100 + 50 jin.
                Assert.Equal("150", book.GetSheetAt(0).GetRow(12).GetCell(11).StringCellValue);
            }
        }
    }
}

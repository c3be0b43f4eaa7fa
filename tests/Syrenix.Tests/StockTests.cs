/*
 * Tests stock-in, stock-out, drafts and cancellation at a single stock point. xUnit creates a new
 * instance for each test, so the constructor signs up a new account every time and seeds one stock
 * point, one customer and one product, whose ids every In and Out call reuses. Every item line has
 * a single volume of 20 per piece, so each expected volume is the piece count times 20. In asserts
 * that its order was added and returns the id; Out hands back the raw result so that refusals can
 * be checked.
 */
using System.Collections.Generic;
using System.Linq;
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Xunit;

namespace Syrenix.Tests
{
    /// <summary>
    /// A customer's goods into and out of a stock point, and what the stock point holds after.
    /// </summary>
    [Collection("Server")]
    public class StockTests
    {
        private readonly string stock, customer, product;

        public StockTests(ServerFixture fixture)
        {
            // The account is signed up first because the seeds below are created under whichever
            // account is logged in.
            fixture.SignUp();
            stock = Seed.Stock("一号库");
            customer = Seed.Shipper("老王");
            product = Seed.Product("苹果");
        }

        private string In(long amount)
        {
            BizVo<string> added = GBiz.StockInOrderService.AddStockInOrder(new StockInOrderVo
            {
                StockId = stock, StockCustomerId = customer, OrderTime = Seed.Now,
                StockInOrderItemList = new List<StockInOrderItemVo> { new StockInOrderItemVo { ProductId = product, Amount = amount, SingleVolume = 20 } }
            });
            Assert.True(added.Flag, added.Mistake);
            return added.Data;
        }

        private BizVo<string> Out(long amount)
        {
            return GBiz.StockOutOrderService.AddStockOutOrder(new StockOutOrderVo
            {
                StockId = stock, StockCustomerId = customer, OrderTime = Seed.Now,
                StockOutOrderItemList = new List<StockOutOrderItemVo> { new StockOutOrderItemVo { ProductId = product, Amount = amount, SingleVolume = 20 } }
            });
        }

        [Fact]
        public void StockInAndOutLeaveWhatTheStockPointHolds()
        {
            // Ten pieces go in and four come out, leaving 6; at 20 per piece that is 120, both on
            // the remain row and in the stock point's volume.
            In(10);
            Assert.True(Out(4).Flag);

            StockProductVo held = GBiz.StockRemainService.GetAllByPage(null, null, null, null, null).Data.Single();
            Assert.Equal(6L, held.Amount);
            Assert.Equal(120d, held.Volume);
            StockProductSummaryVo summary = GBiz.StockRemainService.GetStockProductSummary(null, null, new List<string> { stock }, null, null).Data;
            // The order count is 2: the one stock-in and the one stock-out.
            Assert.Equal(2L, summary.TotalOrderNumber);
            Assert.Equal(6L, summary.TotalRemainAmount);
            StockVo point = GBiz.StockService.GetStockDetail(stock).Data;
            Assert.Equal(1, point.CustomerCount);
            Assert.Equal(120m, point.Volume);
            // A fourth argument of 0 lists finished stock-in orders, and the draft test passes 1
            // to list hung ones. The row keeps its own order's volume, 10 × 20 = 200, not the 120
            // that remains.
            StockInOrderDescVo line = GBiz.StockInOrderService.GetAllByPage(null, null, null, 0, null, null, null).Data.Single();
            Assert.Equal(200d, line.Volume);
            Assert.Equal(0.1, line.Tonnage);
            // The product-name filter matches the seeded product, while a name that was never
            // seeded matches nothing.
            Assert.Single(GBiz.StockInOrderService.GetAllByPage(null, null, "苹果", 0, null, null, null).Data);
            Assert.Empty(GBiz.StockInOrderService.GetAllByPage(null, null, "梨", 0, null, null, null).Data);
        }

        [Fact]
        public void HungStockInIsListedAsADraftAndContinuedIntoAnOrder()
        {
            // A hung order is sent without OrderTime, unlike the orders that In makes.
            BizVo<string> hung = GBiz.StockInOrderService.HangStockInOrder(new StockInOrderVo
            {
                StockId = stock, StockCustomerId = customer,
                StockInOrderItemList = new List<StockInOrderItemVo> { new StockInOrderItemVo { ProductId = product, Amount = 3, SingleVolume = 20 } }
            });
            Assert.True(hung.Flag, hung.Mistake);
            StockInOrderDescVo draft = GBiz.StockInOrderService.GetAllByPage(null, null, null, 1, null, null, null).Data.Single();

            // Fetching the draft gives an order that AddStockInOrder accepts unchanged. Afterwards
            // the draft list is empty, so continuing uses up the draft instead of copying it.
            StockInOrderVo fetched = GBiz.StockInOrderService.FetchStockInOrder(draft.Id).Data;
            Assert.Equal(3L, fetched.StockInOrderItemList.Single().Amount);
            Assert.True(GBiz.StockInOrderService.AddStockInOrder(fetched).Flag);

            Assert.Empty(GBiz.StockInOrderService.GetAllByPage(null, null, null, 1, null, null, null).Data);
            Assert.Equal(3L, GBiz.StockRemainService.GetAllByPage(null, null, null, null, null).Data.Single().Amount);
        }

        [Fact]
        public void MoreThanIsHeldCannotLeaveAndRevokingAStockOutPutsItBack()
        {
            string stockIn = In(10);
            // An order with an empty item list is refused.
            Assert.False(GBiz.StockInOrderService.AddStockInOrder(new StockInOrderVo { StockId = stock, StockCustomerId = customer, StockInOrderItemList = new List<StockInOrderItemVo>() }).Flag);
            // Twelve pieces exceed the 10 held, so this stock-out is refused and the holding stays
            // at 10.
            Assert.False(Out(12).Flag);
            string stockOut = Out(4).Data;
            // The stock-in cannot be cancelled at this point, after a stock-out of its goods has
            // been made.
            Assert.False(GBiz.StockInOrderService.CancelStockInOrder(stockIn).Flag);

            // Cancelling the stock-out brings the holding back to all 10 pieces.
            Assert.True(GBiz.StockOutOrderService.CancelStockOutOrder(stockOut).Flag);

            Assert.Equal(10L, GBiz.StockRemainService.GetAllByPage(null, null, null, null, null).Data.Single().Amount);
            string sn = GBiz.StockOutOrderService.GetStockOutOrder(stockOut).Data.Sn;
            // The stock-out's history is fetched by its Sn rather than its id, and must hold
            // exactly two records with these template ids in this order.
            Assert.Equal(new[] { 10, 20 }, GBiz.StockOrderRecordService.GetAllByPage(2, sn).Data.Select(x => x.DataTemplateId));
        }
    }
}

/*
 * Drives each master-data service through add, list, edit, detail and remove as a freshly
 * signed-up tenant. SignUp returns the phone under which the fixture's Server keeps the SMS codes
 * it receives. Deletions that need a code therefore first have the service send one and then read
 * it back from Server.Codes. Lookups take the single matching entry, so they rely on the tenant
 * holding only what the test added.
 */
using System.IO;
using System.Linq;
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Xunit;

namespace Syrenix.Tests
{
    /// <summary>
    /// Products, farmers, buyers, shippers, stock points and money accounts, managed through their
    /// services as the manage pages do.
    /// </summary>
    [Collection("Server")]
    public class MasterDataTests
    {
        /// <summary>
        /// Shared ServerFixture; each test calls its SignUp first and uses the returned phone where
        /// a code is needed.
        /// </summary>
        private readonly ServerFixture fixture;

        public MasterDataTests(ServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ProductWithImageIsListedEditedAndDeletedWithTheSmsCode()
        {
            string phone = fixture.SignUp();
            // The image is a temporary file of a few bytes, deleted as soon as it is uploaded. The
            // URL in Data is what the product stores and lists back.
            string file = Path.Combine(Path.GetTempPath(), "syrenix-product.png");
            File.WriteAllBytes(file, new byte[] { 137, 80, 78, 71, 1, 2, 3 });
            BizVo<string> image = GBiz.ImageService.Upload(file);
            File.Delete(file);
            Assert.True(image.Flag, image.Mistake);

            Assert.True(GBiz.ProductService.AddProduct(new ProductVo { Name = "Apple", Enabled = 1, ImageUrl = image.Data }).Flag);
            // A name prefix is enough for the keyword to find the product.
            ProductVo product = GBiz.ProductService.GetAllPage("App").Data.Single();
            Assert.Equal(image.Data, product.ImageUrl);
            product.Name = "Green apple";
            Assert.True(GBiz.ProductService.EditProduct(product).Flag);
            Assert.Equal("Green apple", GBiz.ProductService.GetProductDetail(product.Id).Data.Name);

            Assert.True(GBiz.ProductService.SendDelValidCode().Flag);
            // A wrong code refuses deletion, and the code the server recorded for the signed-up
            // phone removes the product.
            Assert.False(GBiz.ProductService.RemoveProduct(product.Id, "000000").Flag);
            Assert.True(GBiz.ProductService.RemoveProduct(product.Id, fixture.Server.Codes[phone]).Flag);
            Assert.Empty(GBiz.ProductService.GetAllPage(null).Data);
        }

        [Fact]
        public void FarmerIsListedByKeywordEditedAndRemoved()
        {
            fixture.SignUp();
            GBiz.FarmerService.AddFarmer(new FarmerVo { Name = "Li Si", Phone = "13700000001" });
            GBiz.FarmerService.AddFarmer(new FarmerVo { Name = "Wang Wu", Phone = "13700000002" });

            // After the keyword come two -1 values, then page number and size. With a page size of
            // 1, page 2 holds one of the two farmers.
            FarmerVo farmer = GBiz.FarmerService.GetAllByPage("Li", -1, -1, 1, 50).Data.Single();
            farmer.Description = "north field";
            Assert.True(GBiz.FarmerService.EditFarmer(farmer).Flag);
            Assert.Equal("north field", GBiz.FarmerService.GetFarmerDetail(farmer.Id).Data.Description);
            // The drop list filters by keyword too.
            Assert.Equal("Wang Wu", GBiz.FarmerService.GetDropList("Wang").Data.Single().Name);
            Assert.Single(GBiz.FarmerService.GetAllByPage(null, -1, -1, 2, 1).Data);

            Assert.True(GBiz.FarmerService.RemoveFarmer(farmer.Id).Flag);
            Assert.Equal("Wang Wu", GBiz.FarmerService.GetAllByPage(null, -1, -1, 1, 50).Data.Single().Name);
        }

        [Fact]
        public void BuyerIsListedEditedAndRemoved()
        {
            fixture.SignUp();
            Assert.True(GBiz.BuyerService.AddBuyer(new BuyerVo { Name = "Market Co", Phone = "13800000001" }).Flag);

            BuyerVo buyer = GBiz.BuyerService.GetDropList("Market").Data.Single();
            buyer.Phone = "13800000009";
            Assert.True(GBiz.BuyerService.EditBuyer(buyer).Flag);
            Assert.Equal("13800000009", GBiz.BuyerService.GetBuyerDetail(buyer.Id).Data.Phone);

            // After the seeded sale another buyer appears. The two numbers after the keyword split
            // the buyers: 0, 0 gives only the buyer added here, who has no orders, and 1, 10 gives
            // only the sale's buyer.
            Seed.Sell(Seed.Product("Pear"), Seed.Shipper("Sun"), Seed.Account("Cash"), 10, 2m);
            Assert.Equal(new[] { "Market Co" }, GBiz.BuyerService.GetAllByPage(null, 0, 0, 1, 50).Data.Select(x => x.Name));
            Assert.Equal(new[] { "李四" }, GBiz.BuyerService.GetAllByPage(null, 1, 10, 1, 50).Data.Select(x => x.Name));

            Assert.True(GBiz.BuyerService.RemoveBuyer(buyer.Id).Flag);
            // After removal the keyword finds nothing.
            Assert.Empty(GBiz.BuyerService.GetAllByPage("Market", -1, -1, 1, 50).Data);
        }

        [Fact]
        public void ShipperIsListedEditedAndDeletedWithTheSmsCode()
        {
            string phone = fixture.SignUp();
            GBiz.ShipperService.AddShipper(new ShipperVo { Name = "Zhao", Phone = "13600000001", Enabled = 1 });
            GBiz.ShipperService.AddShipper(new ShipperVo { Name = "Qian", Phone = "13600000002", Enabled = 1 });

            // Disabling sets Enabled to 0, and GetSimpleList(1) then leaves the shipper out.
            ShipperVo shipper = GBiz.ShipperService.GetAllPage("Zhao", 1, 50).Data.Single();
            shipper.Enabled = 0;
            Assert.True(GBiz.ShipperService.EditShipper(shipper).Flag);
            Assert.Equal(0, GBiz.ShipperService.GetShipperDetail(shipper.Id).Data.Enabled);
            Assert.Equal("Qian", GBiz.ShipperService.GetSimpleList(1).Data.Single().Name);

            Assert.True(GBiz.ShipperService.SendDelValidCode().Flag);
            // Shipper removal needs the SMS code, as product removal does.
            Assert.True(GBiz.ShipperService.RemoveShipper(shipper.Id, fixture.Server.Codes[phone]).Flag);
            Assert.Equal("Qian", GBiz.ShipperService.GetSimpleList().Data.Single().Name);
        }

        [Fact]
        public void StockPointIsListedEditedAndDeletedWithTheSmsCode()
        {
            string phone = fixture.SignUp();
            // The last argument is empty here; EditStock later sets it to the description read
            // back below.
            GBiz.StockService.AddStock("East store", 1, null);
            GBiz.StockService.AddStock("West store", 1, null);

            StockVo stock = GBiz.StockService.GetAllPage("East", 1, 50).Data.Single();
            // The edit disables the east point, so GetSimpleAll(null, 1) lists only the west one.
            Assert.True(GBiz.StockService.EditStock(stock.Id, "East store", 0, "closed").Flag);
            Assert.Equal("closed", GBiz.StockService.GetStockDetail(stock.Id).Data.Description);
            Assert.Equal("West store", GBiz.StockService.GetSimpleAll(null, 1).Data.Single().Name);

            Assert.True(GBiz.StockService.SendDelValidCode().Flag);
            Assert.True(GBiz.StockService.RemoveStock(stock.Id, fixture.Server.Codes[phone]).Flag);
            Assert.Equal("West store", GBiz.StockService.GetSimpleAll(null, -1).Data.Single().Name);
        }

        [Fact]
        public void AccountIsListedEditedAndRemoved()
        {
            fixture.SignUp();
            // Accounts follow the shipper pattern, but their removal takes no SMS code.
            GBiz.AccountService.AddAccount(new AccountVo { Name = "Cash", Enabled = 1 });
            GBiz.AccountService.AddAccount(new AccountVo { Name = "Bank", Enabled = 1 });

            AccountVo account = GBiz.AccountService.GetAllPage("Cash", 1, 50).Data.Single();
            account.Enabled = 0;
            Assert.True(GBiz.AccountService.EditAccount(account).Flag);
            Assert.Equal(0, GBiz.AccountService.GetAccountDetail(account.Id).Data.Enabled);
            Assert.Equal("Bank", GBiz.AccountService.GetSimpleList(1).Data.Single().Name);

            Assert.True(GBiz.AccountService.RemoveAccount(account.Id).Flag);
            Assert.Equal("Bank", GBiz.AccountService.GetSimpleList().Data.Single().Name);
        }
    }
}

/*
 * Tests the tenant's own settings, each under a new account: profile and company edits,
 * lock-screen and stock configuration, per-product price and volume settings, the release-package
 * offer and sealed accounting periods. Most tests save through a service and read the value back
 * through the matching getter. Where the session keeps a copy, they also check LocalSession with
 * no login in between, so a save has to update the session too. The release test writes packages
 * into a temporary folder and points the server at it, and its finally block undoes both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Xunit;

namespace Syrenix.Tests
{
    /// <summary>
    /// The tenant's own records: profile, company, settings and sealed periods, through their
    /// services as the profile and setting pages do.
    /// </summary>
    [Collection("Server")]
    public class TenantTests
    {
        private readonly ServerFixture fixture;

        public TenantTests(ServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ProfileEditIsReadBackIntoTheSession()
        {
            fixture.SignUp();

            // Gender and Region are sent as given, but only Nickname and Region are read back.
            Assert.True(GBiz.ProfileService.SaveBaseInfo(new PurchaserVo { Nickname = "Boss Liu", Gender = 2, Region = "330106" }).Flag);
            PurchaserUserInfoVO info = GBiz.ProfileService.BaseInfo().Data;

            Assert.Equal("Boss Liu", info.Nickname);
            Assert.Equal("330106", info.Region);
            // No login happens between the save and this check, so the session copy must have been
            // refreshed by the profile calls themselves.
            Assert.Equal("Boss Liu", LocalSession.Authority.Nickname);
        }

        [Fact]
        public void CompanyEditIsStoredAndShownInTheSession()
        {
            fixture.SignUp();

            // The region is passed as a slash-joined path of codes, and the last two arguments are
            // null.
            BizVo<PurchaserCompanyVo> saved = GBiz.PurchaserCompanyService.Save("Liu Produce", "0571-000", "Liu", "330000/330100/330106", "1 Market Rd", null, null);
            Assert.True(saved.Flag, saved.Mistake);

            Assert.Equal("1 Market Rd", GBiz.PurchaserCompanyService.Info().Data.Address);
            Assert.Equal("Liu Produce", LocalSession.CompanyName);
            // The expected full address is the region path turned into names, followed by the
            // street address with no separator.
            Assert.Equal("浙江省杭州市西湖区1 Market Rd", LocalSession.Authority.CompanyFullAddress);
        }

        [Fact]
        public void LockScreenAndStockSettingsAreSavedAndReadBack()
        {
            fixture.SignUp();

            Assert.True(GBiz.PurchaserConfigService.SaveLockScreen(2, 30).Flag);
            // Mode 2 is saved together with explicit start and end times, and the start time comes
            // back unchanged.
            Assert.True(GBiz.PurchaserConfigService.SaveStockConfig(2, 1, "2024-01-01 00:00:00", "2024-01-31 23:59:59").Flag);

            PurchaserConfigLockScreenVo lockScreen = GBiz.PurchaserConfigService.GetLockScreen().Data;
            Assert.Equal(new[] { 2, 30 }, new[] { lockScreen.TimeType, lockScreen.Timeout });
            PurchaserConfigStockVo stock = GBiz.PurchaserConfigService.GetStockConfig().Data;
            Assert.Equal(2, stock.ModeType);
            Assert.Equal("2024-01-01 00:00:00", stock.UsedStartTime);

            // Saving with these other values and null times yields a seven-day range of dates
            // only: today minus 6 days through today.
            Assert.True(GBiz.PurchaserConfigService.SaveStockConfig(1, 2, null, null).Flag);
            stock = GBiz.PurchaserConfigService.GetStockConfig().Data;
            Assert.Equal(DateTime.Today.AddDays(-6).ToString("yyyy-MM-dd"), stock.UsedStartTime);
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), stock.UsedEndTime);
        }

        [Fact]
        public void ProductPriceAndVolumeSettingsListTheirProducts()
        {
            fixture.SignUp();
            GBiz.ProductService.AddProduct(new ProductVo { Name = "Apple", Enabled = 1 });
            GBiz.ProductService.AddProduct(new ProductVo { Name = "Pear", Enabled = 1 });
            List<ProductVo> products = GBiz.ProductService.GetAllPage(null).Data;
            string apple = products.Single(x => x.Name == "Apple").Id, pear = products.Single(x => x.Name == "Pear").Id;

            // The "fix" value is saved with a fixed price for Apple, and Pear gets a prepared
            // single volume. Each getter must list only the product given to it.
            Assert.True(GBiz.PurchaserConfigService.SaveProductSinglePrice("fix", apple, new List<ProductFeatureVo> { new ProductFeatureVo { FixSinglePrice = 3.5m } }).Flag);
            Assert.True(GBiz.PurchaserConfigService.SavePurchaserConfigSingleVolume(pear, new List<ProductFeatureVo> { new ProductFeatureVo { PrepareSingleVolume = 20 } }).Flag);

            PurchaserConfigSinglePriceVo price = GBiz.PurchaserConfigService.GetProductSinglePrice().Data;
            Assert.Equal("fix", price.ConfigValue);
            Assert.Equal(apple, price.ProductList.Single().Id);
            // GetPrepareSinglePrice returns just the config value saved above, not the product
            // list.
            Assert.Equal("fix", GBiz.PurchaserConfigService.GetPrepareSinglePrice().Data);
            Assert.Equal(pear, GBiz.PurchaserConfigService.GetPurchaserConfigSingleVolume().Data.Single().Id);
        }

        [Fact]
        public void NewestPackageOfTheReleaseFolderIsOfferedAndDownloaded()
        {
            fixture.SignUp();
            // The folder name includes the fixture's port, which keeps it apart from a folder made
            // by a fixture on another port.
            string folder = Path.Combine(Path.GetTempPath(), "syrenix-release-" + fixture.Port);
            Directory.CreateDirectory(folder);
            byte[] package = { 80, 75, 5, 6, 1, 2, 3 };
            File.WriteAllBytes(Path.Combine(folder, "99.1.0.zip"), package);
            // The older package holds different bytes, so comparing the downloaded bytes proves
            // which file the server chose.
            File.WriteAllBytes(Path.Combine(folder, "99.0.5.zip"), new byte[] { 1 });
            fixture.Server.ReleaseFolder = folder;
            try
            {
                SysSoftwareVersionVo latest = GBiz.SoftwareService.GetLatest().Data;

                // System.Version compares part by part, so the offered 99.1.0 is checked against
                // the client assembly's version numerically, and 99.1.0 beats 99.0.5 on its second
                // part.
                Assert.True(new Version(latest.Version) > typeof(GBiz).Assembly.GetName().Version);
                Assert.Equal("99.1.0", latest.Version);
                // FileUrl points back at the server, and the download must equal the newer package
                // byte for byte.
                Assert.Equal(package, new WebClient().DownloadData(latest.FileUrl));
            }
            finally
            {
                // ReleaseFolder is cleared before the folder is deleted, so later tests in the
                // collection do not read from a folder that is gone.
                fixture.Server.ReleaseFolder = null;
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SealedPeriodIsListedAndCancelled()
        {
            fixture.SignUp();

            Assert.True(GBiz.SealingAccountService.AddSealingAccount(new SealingAccountVo { SealingTime = "2024-05-31 23:59:59", Description = "May" }).Flag);
            SealingAccountVo sealing = GBiz.SealingAccountService.GetAllByPage().Data.Single();
            Assert.Equal("2024-05-31 23:59:59", sealing.SealingTime);
            // The sealing record carries the id of the worker who was logged in when it was added.
            Assert.Equal(LocalSession.WorkerId, sealing.WorkerId);

            Assert.True(GBiz.SealingAccountService.RemoveSealingAccount(sealing.Id).Flag);
            Assert.Empty(GBiz.SealingAccountService.GetAllByPage().Data);
        }
    }
}

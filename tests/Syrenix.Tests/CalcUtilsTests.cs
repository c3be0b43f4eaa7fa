/*
 * Checks CalcUtils' rounding by clearing mode, its weight conversions and its zero-guarded
 * divisions, and DateUtils' date texts, all with fixed inputs and no server.
 */
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Xunit;

namespace Syrenix.Tests
{
    /// <summary>
    /// The conversions and clearing modes the tickets' figures rest on.
    /// </summary>
    public class CalcUtilsTests
    {
        /// <summary>
        /// HALF_DOWN rounds an exact half down but anything above it up, so 123.45 becomes 123.4
        /// and 123.46 becomes 123.5. STRIP_ZERO truncates, so 123.99 becomes 123.
        /// </summary>
        [Theory]
        [InlineData(ClearingMoneyModeEnum.STRIP_ZERO_DECIMAL, "123.49", "123.4")]
        [InlineData(ClearingMoneyModeEnum.HALF_UP_DECIMAL, "123.45", "123.5")]
        [InlineData(ClearingMoneyModeEnum.HALF_DOWN_DECIMAL, "123.45", "123.4")]
        [InlineData(ClearingMoneyModeEnum.HALF_DOWN_DECIMAL, "123.46", "123.5")]
        [InlineData(ClearingMoneyModeEnum.STRIP_ZERO_INTEGER, "123.99", "123")]
        [InlineData(ClearingMoneyModeEnum.HALF_UP_INTEGER, "123.5", "124")]
        [InlineData(ClearingMoneyModeEnum.HALF_DOWN_INTEGER, "123.5", "123")]
        [InlineData(ClearingMoneyModeEnum.HALF_DOWN_INTEGER, "123.6", "124")]
        public void MoneyFollowsClearingMode(ClearingMoneyModeEnum mode, string money, string expected)
        {
            Assert.Equal(decimal.Parse(expected), CalcUtils.CalcMoneyByMode(decimal.Parse(money), mode));
        }

        /// <summary>
        /// STANDARD keeps the volume unchanged. The other modes give whole numbers: 88.5 becomes 89
        /// under HALF_UP and 88 under HALF_DOWN.
        /// </summary>
        [Theory]
        [InlineData(ClearingVolumeModeEnum.STANDARD, 88.56, 88.56)]
        [InlineData(ClearingVolumeModeEnum.STRIP_ZERO, 88.9, 88)]
        [InlineData(ClearingVolumeModeEnum.HALF_UP, 88.5, 89)]
        [InlineData(ClearingVolumeModeEnum.HALF_DOWN, 88.5, 88)]
        [InlineData(ClearingVolumeModeEnum.HALF_DOWN, 88.6, 89)]
        public void VolumeFollowsClearingMode(ClearingVolumeModeEnum mode, double volume, double expected)
        {
            Assert.Equal(expected, CalcUtils.CalcVolumeByMode(volume, mode));
        }

        /// <summary>
        /// Kilograms double into jin and jin halve back, Ton turns 3000 into 1.5, and a null
        /// tonnage reads 0. Avg and Div give 0 for a zero divisor, and 470 over 200 averages 2.35.
        /// </summary>
        [Fact]
        public void WeightsConvertBetweenKilogramJinAndTon()
        {
            Assert.Equal(150d, CalcUtils.KgToShiJin(75));
            Assert.Equal(75d, CalcUtils.ShiJinToKg(150));
            Assert.Equal(1.5, CalcUtils.Ton(3000));
            Assert.Equal(0d, CalcUtils.Tonnage((double?)null));
            Assert.Equal(2.35m, CalcUtils.Avg(470m, 200));
            Assert.Equal(0m, CalcUtils.Avg(470m, 0));
            Assert.Equal(0d, CalcUtils.Div(5d, 0d));
        }

        /// <summary>
        /// A timestamp is cut to its date, a shorter text passes unchanged, and a parsed timestamp
        /// formats back to its date.
        /// </summary>
        [Fact]
        public void DateTextsKeepTheServerFormats()
        {
            Assert.Equal("2026-03-07", DateUtils.YmhHmsToYmh("2026-03-07 18:30:00"));
            Assert.Equal("2026-03", DateUtils.YmhHmsToYmh("2026-03"));
            Assert.Equal("2026-03-07", DateUtils.FormatYmh(DateUtils.ToDateTime("2026-03-07 18:30:00", "yyyy-MM-dd HH:mm:ss")));
        }
    }
}

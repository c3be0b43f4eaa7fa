using System;
using Syrenix.Biz.Support;

namespace Syrenix.Biz.Utils
{
    /// <summary>
    /// Figures of the weighing tickets. Weights are kept in kilograms and in jin (市斤, half a
    /// kilogram); a ton is 2000 jin. A division by zero gives 0.
    /// </summary>
    public static class CalcUtils
    {
        private const double JinPerTon = 2000d;

        public static double KgToShiJin(double kg)
        {
            return kg * 2;
        }

        public static double ShiJinToKg(double jin)
        {
            return jin / 2;
        }

        /// <summary>
        /// Tons of a weight in jin, to four places.
        /// </summary>
        public static double Ton(double jin)
        {
            return Round(jin / JinPerTon, 4);
        }

        public static double Tonnage(double jin)
        {
            return Ton(jin);
        }

        public static double Tonnage(double? jin)
        {
            return Ton(jin ?? 0);
        }

        /// <summary>
        /// The price of one unit: money over volume, to two places.
        /// </summary>
        public static decimal Avg(decimal money, double volume)
        {
            return 0 == volume ? 0 : Math.Round(money / (decimal)volume, 2, MidpointRounding.AwayFromZero);
        }

        public static decimal Div(decimal a, decimal b)
        {
            return 0 == b ? 0 : a / b;
        }

        public static decimal Div(decimal a, double b)
        {
            return Div(a, (decimal)b);
        }

        public static decimal Div(decimal a, decimal b, int digits)
        {
            return Round(Div(a, b), digits);
        }

        public static double Div(double a, double b)
        {
            return 0 == b ? 0 : a / b;
        }

        public static double Div(double a, double b, int digits)
        {
            return Round(Div(a, b), digits);
        }

        public static double Mul(double a, double b)
        {
            return a * b;
        }

        public static double Round(double value, int digits)
        {
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }

        public static decimal Round(decimal value, int digits)
        {
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Money after the clearing mode: cut off, rounded half up ("四舍五入") or rounded up from
        /// six ("五舍六入"), to the jiao (one place) or, for the integer modes, to the yuan.
        /// </summary>
        public static decimal CalcMoneyByMode(decimal money, ClearingMoneyModeEnum mode)
        {
            int places = mode >= ClearingMoneyModeEnum.STRIP_ZERO_INTEGER ? 0 : 1;
            return (decimal)Clear((double)money, places, (int)mode % 4);
        }

        /// <summary>
        /// A volume after the clearing mode, to whole units; the standard mode keeps it as it is.
        /// </summary>
        public static double CalcVolumeByMode(double volume, ClearingVolumeModeEnum mode)
        {
            return ClearingVolumeModeEnum.STANDARD == mode ? volume : Clear(volume, 0, (int)mode);
        }

        /// <summary>
        /// Keeps places digits: way 0 cuts the rest off, way 1 rounds up from a next digit of 5,
        /// way 2 from a next digit of 6.
        /// </summary>
        private static double Clear(double value, int places, int way)
        {
            decimal scale = (decimal)Math.Pow(10, places);
            decimal scaled = Math.Round((decimal)value * scale, 6);
            decimal kept = Math.Truncate(scaled);
            int next = (int)Math.Abs(Math.Truncate((scaled - kept) * 10));
            if ((1 == way && next >= 5) || (2 == way && next >= 6))
            {
                kept += Math.Sign(scaled);
            }
            return (double)(kept / scale);
        }
    }
}

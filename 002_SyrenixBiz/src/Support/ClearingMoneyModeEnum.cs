/*
 * Lists money clearing modes: the decimal variants take values 0 to 2, the integer variants take 4
 * to 6, and no member uses 3.
 */
namespace Syrenix.Biz.Support
{
    public enum ClearingMoneyModeEnum
    {
        STRIP_ZERO_DECIMAL = 0,
        HALF_UP_DECIMAL = 1,
        HALF_DOWN_DECIMAL = 2,

        STRIP_ZERO_INTEGER =4,
        HALF_UP_INTEGER = 5,
        HALF_DOWN_INTEGER = 6
    }
}

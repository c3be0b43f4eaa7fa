/*
 * Lists volume clearing modes with values 0 to 3, and STANDARD is 3.
 */
namespace Syrenix.Biz.Support
{
    public enum ClearingVolumeModeEnum
    {
        STRIP_ZERO = 0,
        HALF_UP = 1,
        HALF_DOWN = 2,
        STANDARD = 3
    }
}

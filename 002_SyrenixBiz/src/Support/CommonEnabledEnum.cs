/*
 * Maps a yes-or-no flag to integers, with NO as 0 and YES as 1.
 */
namespace Syrenix.Biz.Support
{
    public enum CommonEnabledEnum
    {
        NO = 0,
        YES = 1
    }
}

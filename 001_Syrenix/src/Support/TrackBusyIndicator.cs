using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Support
{
    /// <summary>
    /// The busy indicator of the traceability window (TrackMain); any thread may call.
    /// </summary>
    public static class TrackBusyIndicator
    {
        public static void Show()
        {
            BusyIndicator.Show(UIPage.BUSY_INDICATOR_TRACK);
        }

        public static void Hide()
        {
            BusyIndicator.Hide(UIPage.BUSY_INDICATOR_TRACK);
        }
    }
}

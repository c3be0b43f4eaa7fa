using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Support
{
    /// <summary>
    /// The dialog host of the traceability window (TrackMain).
    /// </summary>
    public static class TrackDialogHost
    {
        public static void Show(object dialog)
        {
            DialogHost.Show(UIPage.DIALOG_HOST_TRACK_MAIN, dialog);
        }

        /// <summary>
        /// Hides the top dialog, showing the one under it.
        /// </summary>
        public static void Hide()
        {
            DialogHost.Hide(UIPage.DIALOG_HOST_TRACK_MAIN);
        }
    }
}

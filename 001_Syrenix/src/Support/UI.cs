using System.Windows;
using Syrenix.Biz.Support;
using Syrenix.Pages.MyApp.Track;
using Syrenix.Support.DialogHandler;

namespace Syrenix.Support
{
    /// <summary>
    /// The program's open windows and the permission check every page makes before it acts.
    /// </summary>
    public static class UI
    {
        /// <summary>
        /// The window in front: the login window before login, the main window after it.
        /// </summary>
        public static Window CurrentForm { get; set; }

        public static LoginWindow LoginForm { get; set; }

        public static MainWindow MainForm { get; set; }

        public static TrackMain CurrentTrack { get; set; }

        /// <summary>
        /// Whether the signed-in account holds the permission; without it the no-permission
        /// dialog is shown.
        /// </summary>
        public static bool CheckPerms(string permCode)
        {
            if (LocalSession.HasPerms(permCode))
            {
                return true;
            }
            MainForm?.ShowNoPermission();
            return false;
        }

        /// <summary>
        /// Lets the dialog handler of that full type name show its dialog again.
        /// </summary>
        public static void ResetDialogState(string handlerFullTypeName)
        {
            foreach (IDialogHandler handler in UIHelper.DialogHandlers)
            {
                if (handler.GetType().FullName == handlerFullTypeName)
                {
                    handler.ResetState();
                }
            }
        }
    }
}

using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Support.DialogHandler;

namespace Syrenix.Support
{
    /// <summary>
    /// Shows what a failed service result means: the first dialog handler that supports the
    /// result's code handles it; codes without a dialog of their own end in an error toast.
    /// </summary>
    public static class UIHelper
    {
        internal static readonly IDialogHandler[] DialogHandlers =
        {
            new NetworkAlertDialogHandler(),
            new LoginSessionLostAlertDialogHandler(),
            new NoPermissionDialogHandler(),
            new OtherChangePasswordAlertDialogHandler(),
            new OtherChangePhoneAlertDialogHandler(),
            new OtherLoginAlertDialogHandler(),
            new SiteMaintainDialogHandler(),
            new StaffOtherLoginDialogHandler(),
            new StaffChangePwdDialogHandler(),
            new StaffChangeStatusDialogHandler(),
            new StaffChangePermDialogHandler(),
            new StaffChangeDeleteDialogHandler(),
            new DestroyDialogHandler(),
            new StaffDestroyDialogHandler(),
            new NoDialogHandler()
        };

        public static BizRemoteVo HandleRemoteResult(this BizRemoteVo bizRemoteVo)
        {
            foreach (IDialogHandler handler in DialogHandlers)
            {
                if (handler.Support(bizRemoteVo))
                {
                    return handler.Handle(bizRemoteVo);
                }
            }
            return bizRemoteVo;
        }

        /// <summary>
        /// True when the task ran to completion, so its Result can be read. A faulted task's
        /// error is shown instead, because reading its Result would throw.
        /// </summary>
        public static bool Succeeded(this Task task)
        {
            if (task.IsFaulted)
            {
                MessageBox.Show(task.Exception.GetBaseException().Message);
            }
            return task.Status == TaskStatus.RanToCompletion;
        }

        /// <summary>
        /// A sign-in page's result, as the register and find pages show it: a failure's mistake in
        /// the page's own mistake area (hidden again on success); only the site-maintain code
        /// (8555) goes on to its dialog, for the login window has no main window behind it.
        /// </summary>
        public static void DisplayMistake(this BizRemoteVo bizRemoteVo, UIElement mistakeArea, TextBlock mistakeText)
        {
            bool shown = !bizRemoteVo.Flag && 8555 != bizRemoteVo.Code;
            mistakeArea.Visibility = shown ? Visibility.Visible : Visibility.Hidden;
            mistakeText.Text = shown ? bizRemoteVo.Mistake : string.Empty;
            if (8555 == bizRemoteVo.Code)
            {
                HandleRemoteResult(bizRemoteVo);
            }
        }

        /// <summary>
        /// The same for the traceability window, whose errors show in its own toast panel.
        /// </summary>
        public static BizRemoteVo HandleTrackRemoteResult(BizRemoteVo bizRemoteVo)
        {
            UI.CurrentTrack?.HandleRemoteResult(bizRemoteVo);
            return bizRemoteVo;
        }

        /// <summary>
        /// After the data changed, the pages that set themselves up only on their first showing
        /// (their static FirstRendered flag) do so again the next time they are shown.
        /// </summary>
        public static void OpenRefreshFirstRendered()
        {
            foreach (Type type in typeof(UIHelper).Assembly.GetTypes())
            {
                type.GetField("FirstRendered", BindingFlags.Public | BindingFlags.Static)?.SetValue(null, false);
            }
        }
    }
}

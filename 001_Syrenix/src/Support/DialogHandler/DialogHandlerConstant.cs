/*
 * Holds one string constant per dialog handler class in Syrenix.Support.DialogHandler, each set to
 * the namespace-qualified type name of that class. The values are plain strings, so renaming or
 * moving a handler class does not update them, and the compiler will not flag the mismatch. Keep
 * each string equal to the full name of its class.
 */
using System;

namespace Syrenix.Support.DialogHandler
{
    public class DialogHandlerConstant
    {
        /// <summary>
        /// Each constant name is its class name in upper snake case, so
        /// LoginSessionLostAlertDialogHandler becomes LOGIN_SESSION_LOST_ALERT_DIALOG_HANDLER.
        /// </summary>
        public const String LOGIN_SESSION_LOST_ALERT_DIALOG_HANDLER = "Syrenix.Support.DialogHandler.LoginSessionLostAlertDialogHandler";
        public const String NETWORK_ALERT_DIALOG_HANDLER = "Syrenix.Support.DialogHandler.NetworkAlertDialogHandler";
        public const String NO_DIALOG_HANDLER = "Syrenix.Support.DialogHandler.NoDialogHandler";
        public const String NO_PERMISSION_DIALOG_HANDLER = "Syrenix.Support.DialogHandler.NoPermissionDialogHandler";
        public const String OTHER_CHANGE_PASSWORD_ALERT_DIALOG_HANDLER = "Syrenix.Support.DialogHandler.OtherChangePasswordAlertDialogHandler";
        public const String OTHER_CHANGE_PHONE_ALERT_DIALOG_HANDLER = "Syrenix.Support.DialogHandler.OtherChangePhoneAlertDialogHandler";
        public const String OTHER_LOGIN_ALERT_DIALOG_HANDLER = "Syrenix.Support.DialogHandler.OtherLoginAlertDialogHandler";
        public const String SITE_MAINTAIN_DIALOG_HANDLER = "Syrenix.Support.DialogHandler.SiteMaintainDialogHandler";
        public const String STAFF_CHANGE_DELETE_DIALOG_HANDLER = "Syrenix.Support.DialogHandler.StaffChangeDeleteDialogHandler";
        public const String STAFF_CHANGE_STATUS_DIALOG_HANDLER = "Syrenix.Support.DialogHandler.StaffChangeStatusDialogHandler";
        public const String STAFF_CHANGE_PWD_DIALOG_HANDLER = "Syrenix.Support.DialogHandler.StaffChangePwdDialogHandler";
        public const String STAFF_CHANGE_PERM_DIALOG_HANDLER = "Syrenix.Support.DialogHandler.StaffChangePermDialogHandler";
        public const String STAFF_DESTROY_DIALOG_HANDLER = "Syrenix.Support.DialogHandler.StaffDestroyDialogHandler";
        public const String STAFF_OTHER_LOGIN_DIALOG_HANDLER = "Syrenix.Support.DialogHandler.StaffOtherLoginDialogHandler";
	     public const String DESTROY_DIALOG_HANDLER = "Syrenix.Support.DialogHandler.DestroyDialogHandler";

    }
}

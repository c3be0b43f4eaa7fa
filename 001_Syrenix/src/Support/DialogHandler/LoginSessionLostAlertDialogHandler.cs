/*
 * Shows the login-session-lost alert once for a remote result with code 20411 or 20412, then
 * ignores those codes until ResetState clears the static handled flag. The alert dialog is built
 * on first use and kept in a static field, so later showings reuse the same instance.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Pages.Common;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Support.DialogHandler
{
    /// <summary>
    /// 登录会话丢失错误
    /// </summary>
    public class LoginSessionLostAlertDialogHandler : IDialogHandler
    {
        private static readonly object LoginSessionLostLock = new object();
        private static LoginSessionLostAlertDialog _loginSessionLostAlertDialog;
        private static bool _loginSessionLostHandled = false;

        public bool Support(BizRemoteVo bizRemoteVo)
        {
            return !_loginSessionLostHandled && (bizRemoteVo.Code == 20411 || bizRemoteVo.Code == 20412);
        }

        public void ResetState()
        {
            _loginSessionLostHandled = false;
        }

        public BizRemoteVo Handle(BizRemoteVo bizRemoteVo)
        {
            // The outer check avoids taking the lock once the result is handled. The check inside
            // the lock ensures only one of several racing callers shows the dialog.
            if (!_loginSessionLostHandled)
            {
                lock (LoginSessionLostLock)
                {
                    if (!_loginSessionLostHandled)
                    {
                        _loginSessionLostHandled = true;
                        if (_loginSessionLostAlertDialog == null)
                        {
                            _loginSessionLostAlertDialog = new LoginSessionLostAlertDialog();
                        }
                        DialogHost.Show(_loginSessionLostAlertDialog);
                    }
                }
            }
            return bizRemoteVo;
        }
    }
}

/*
 * Shows the other-login alert once for a remote result with code 20532. Support then rejects that
 * code until ResetState clears the shared static flag. The dialog carries no data from the result.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Pages.Common;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Support.DialogHandler
{
    /// <summary>
    /// 他人登录
    /// </summary>
    public class OtherLoginAlertDialogHandler : IDialogHandler
    {
        private static readonly object OtherLoginLock = new object();
        private static OtherLoginAlertDialog _otherLoginAlertDialog;
        private static bool _otherLoginHandled = false;

        public bool Support(BizRemoteVo bizRemoteVo)
        {
            return !_otherLoginHandled && (bizRemoteVo.Code == 20532);
        }

        public void ResetState()
        {
            _otherLoginHandled = false;
        }

        public BizRemoteVo Handle(BizRemoteVo bizRemoteVo)
        {
            // The unlocked check comes first, and it is repeated under the lock so two threads
            // racing past it cannot both show the dialog.
            if (!_otherLoginHandled)
            {
                lock (OtherLoginLock)
                {
                    if (!_otherLoginHandled)
                    {
                        _otherLoginHandled = true;
                        if (_otherLoginAlertDialog == null)
                        {
                            // Created only on first use; later showings reuse this instance.
                            _otherLoginAlertDialog = new OtherLoginAlertDialog();
                        }
                        DialogHost.Show(_otherLoginAlertDialog);
                    }
                }
            }
            return bizRemoteVo;
        }
    }
}

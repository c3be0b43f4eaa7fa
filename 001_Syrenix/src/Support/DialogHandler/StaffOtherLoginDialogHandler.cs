/*
 * Shows the staff-other-login dialog once for a remote result with code 20551, passing the whole
 * Mistake text as the user name. The static flag, lock and dialog are shared by all instances.
 * Support turns down code 20551 until ResetState clears the flag.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Pages.Common;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels.Common;

namespace Syrenix.Support.DialogHandler
{
    /// <summary>
    /// 他人登录
    /// </summary>
    public class StaffOtherLoginDialogHandler : IDialogHandler
    {
        private static readonly object stateLock = new object();
        private static StaffOtherLoginDialog _staffOtherLoginDialog;
        private static bool _stated = false;

        public bool Support(BizRemoteVo bizRemoteVo)
        {
            return !_stated && bizRemoteVo.Code == 20551;
        }

        public void ResetState()
        {
            _stated = false;
        }

        public BizRemoteVo Handle(BizRemoteVo bizRemoteVo)
        {
            if (!_stated)
            {
                lock (stateLock)
                {
                    // Rechecked under the lock so only the first of several racing callers shows
                    // the dialog.
                    if (!_stated)
                    {
                        _stated = true;
                        if (_staffOtherLoginDialog == null)
                        {
                            _staffOtherLoginDialog = new StaffOtherLoginDialog();
                        }
                        var viewmodel = _staffOtherLoginDialog.DataContext as StaffOtherLoginViewModel;
                        // Unlike in the staff-change handlers, the text is not split here, so a
                        // comma stays part of Username.
                        viewmodel.Username = bizRemoteVo.Mistake;
                        DialogHost.Show(_staffOtherLoginDialog);
                    }
                }
            }
            return bizRemoteVo;
        }
    }
}

/*
 * Shows the no-permission dialog once for a remote result with code 20408. The static flag then
 * makes Support reject that code until ResetState, and the static dialog is created on first use
 * and reused.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Pages.Common;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Support.DialogHandler
{
    /// <summary>
    /// 权限变化
    /// </summary>
    public class NoPermissionDialogHandler : IDialogHandler
    {
        private static readonly object NoPermissionLock = new object();
        private static NoPermissionDialog _noPermissionDialog;
        private static bool _noPermissionHandled = false;

        public bool Support(BizRemoteVo bizRemoteVo)
        {
            return !_noPermissionHandled && bizRemoteVo.Code == 20408;
        }

        public void ResetState()
        {
            _noPermissionHandled = false;
        }

        public BizRemoteVo Handle(BizRemoteVo bizRemoteVo)
        {
            if (!_noPermissionHandled)
            {
                lock (NoPermissionLock)
                {
                    if (!_noPermissionHandled)
                    {
                        // The flag is set under the lock, so a concurrent caller waiting on the
                        // lock sees true at the inner check and returns without a second dialog.
                        _noPermissionHandled = true;
                        if (_noPermissionDialog == null)
                        {
                            _noPermissionDialog = new NoPermissionDialog();
                        }
                        DialogHost.Show(_noPermissionDialog);
                    }
                }
            }
            return bizRemoteVo;
        }
    }
}

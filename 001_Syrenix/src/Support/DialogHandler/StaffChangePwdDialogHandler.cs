/*
 * Shows the staff-change-password dialog once for a remote result with code 20552, filling the
 * user name and change time from the comma-separated Mistake text. The static state means one
 * showing blocks all instances until ResetState. The dialog is built on first use and reused
 * afterwards.
 */
using System;
using Syrenix.Biz.Model.Vo;
using Syrenix.Pages.Common;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels.Common;

namespace Syrenix.Support.DialogHandler
{
    /// <summary>
    /// 密码变化
    /// </summary>
    public class StaffChangePwdDialogHandler : IDialogHandler
    {
        private static readonly object stateLock = new object();
        private static StaffChangePwdDialog _staffChangePwdDialog;
        private static bool _stated = false;

        public bool Support(BizRemoteVo bizRemoteVo)
        {
            return !_stated && bizRemoteVo.Code == 20552;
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
                    if (!_stated)
                    {
                        // Set before showing, so another caller waiting on the lock finds it true
                        // and returns.
                        _stated = true;
                        if (_staffChangePwdDialog == null)
                        {
                            _staffChangePwdDialog = new StaffChangePwdDialog();
                        }
                        StaffChangePwdViewModel viewmodel = _staffChangePwdDialog.DataContext as StaffChangePwdViewModel;
                        // For "n,t", Username is "n" and ChangeTime is "t"; fewer than two parts
                        // skips the update.
                        string[] arr = bizRemoteVo.Mistake.Split(',');
                        if (arr != null && arr.Length >= 2)
                        {
                            viewmodel.Username = arr[0];
                            viewmodel.ChangeTime = arr[1];
                        }
                        DialogHost.Show(_staffChangePwdDialog);
                    }
                }
            }
            return bizRemoteVo;
        }
    }
}

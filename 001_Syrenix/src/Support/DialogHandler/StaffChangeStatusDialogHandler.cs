/*
 * Shows the staff-change-status dialog once for a remote result with code 20553, with the user
 * name and change time split out of the Mistake text. The flag, lock and dialog are static.
 * ResetState must be called before this handler will accept code 20553 again.
 */
using System;
using Syrenix.Biz.Model.Vo;
using Syrenix.Pages.Common;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels.Common;

namespace Syrenix.Support.DialogHandler
{
    /// <summary>
    /// 状态变化
    /// </summary>
    public class StaffChangeStatusDialogHandler : IDialogHandler
    {
        private static readonly object stateLock = new object();
        private static StaffChangeStatusDialog _staffChangeStatusDialog;
        private static bool _stated = false;

        public bool Support(BizRemoteVo bizRemoteVo)
        {
            return !_stated && bizRemoteVo.Code == 20553;
        }

        public void ResetState()
        {
            _stated = false;
        }

        public BizRemoteVo Handle(BizRemoteVo bizRemoteVo)
        {
            // Double-checked: the unlocked test skips locking after the result is handled. The
            // locked test keeps racing callers from showing the dialog twice.
            if (!_stated)
            {
                lock (stateLock)
                {
                    if (!_stated)
                    {
                        _stated = true;
                        if (_staffChangeStatusDialog == null)
                        {
                            _staffChangeStatusDialog = new StaffChangeStatusDialog();
                        }
                        StaffChangeStatusViewModel viewmodel = _staffChangeStatusDialog.DataContext as StaffChangeStatusViewModel;
                        // Mistake "n,t" yields Username "n" and ChangeTime "t"; anything after the
                        // second comma is dropped.
                        String[] arr = bizRemoteVo.Mistake.Split(',');
                        if (arr != null && arr.Length >= 2)
                        {
                            viewmodel.Username = arr[0];
                            viewmodel.ChangeTime = arr[1];
                        }
                        DialogHost.Show(_staffChangeStatusDialog);
                    }
                }
            }
            return bizRemoteVo;
        }
    }
}

/*
 * Shows the staff-change-permission dialog once for a remote result with code 20554, taking the
 * user name and change time from the comma-separated Mistake text. The handled flag, its lock and
 * the dialog are static and shared. Support rejects code 20554 until ResetState clears the flag.
 */
using System;
using Syrenix.Biz.Model.Vo;
using Syrenix.Pages.Common;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels.Common;

namespace Syrenix.Support.DialogHandler
{
    /// <summary>
    /// 权限变化
    /// </summary>
    public class StaffChangePermDialogHandler : IDialogHandler
    {
        private static readonly object stateLock = new object();
        private static StaffChangePermDialog _dialog;
        private static bool _stated = false;

        public bool Support(BizRemoteVo bizRemoteVo)
        {
            return !_stated && bizRemoteVo.Code == 20554;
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
                        _stated = true;
                        if (_dialog == null)
                        {
                            _dialog = new StaffChangePermDialog();
                        }
                        StaffChangePermViewModel viewmodel = _dialog.DataContext as StaffChangePermViewModel;
                        // The first part goes to Username and the second to ChangeTime, so "n,t"
                        // gives "n" and "t". A Mistake without a comma leaves both fields as the
                        // reused dialog last had them.
                        string[] arr = bizRemoteVo.Mistake.Split(',');
                        if (arr != null && arr.Length >= 2)
                        {
                            viewmodel.Username = arr[0];
                            viewmodel.ChangeTime = arr[1];
                        }
                        DialogHost.Show(_dialog);
                    }
                }
            }
            return bizRemoteVo;
        }
    }
}

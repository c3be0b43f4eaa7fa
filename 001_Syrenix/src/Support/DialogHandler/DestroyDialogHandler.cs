/*
 * Shows the destroy dialog for a remote result with code 20556, at most once until ResetState
 * clears the shared flag. The flag, lock and cached dialog are static, so every instance shares
 * them. Handle fills the dialog's view model from the comma-separated Mistake text and returns the
 * result unchanged.
 */
using System;
using Syrenix.Biz.Model.Vo;
using Syrenix.Pages.Common;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels.Common;

namespace Syrenix.Support.DialogHandler
{
    /// <summary>
    /// 物理删除
    /// </summary>
    public class DestroyDialogHandler : IDialogHandler
    {
        private static readonly object StateLock = new object();
        private static DestroyDialog _dialog;
        private static bool _stated = false;

        public bool Support(BizRemoteVo bizRemoteVo)
        {
            return !_stated && bizRemoteVo.Code == 20556;
        }

        public void ResetState()
        {
            _stated = false;
        }

        public BizRemoteVo Handle(BizRemoteVo bizRemoteVo)
        {
            // Double-checked flag: the outer test skips the lock once the result is handled. The
            // inner test stops two threads that passed the outer test together from both showing
            // the dialog.
            if (!_stated)
            {
                lock (StateLock)
                {
                    if (!_stated)
                    {
                        _stated = true;
                        if (_dialog == null)
                        {
                            _dialog = new DestroyDialog();
                        }
                        DestroyViewModel viewmodel = _dialog.DataContext as DestroyViewModel;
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

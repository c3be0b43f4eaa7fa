/*
 * Shows the other-change-password alert once for a remote result with code 20530, putting the
 * result's Mistake text into the view model's ChangeTime before display. The handled flag, lock
 * and dialog are static and shared by all instances. ResetState reopens the handler for the next
 * such result.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Pages.Common;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels.Common;

namespace Syrenix.Support.DialogHandler
{
    /// <summary>
    /// 他人修改密码
    /// </summary>
    public class OtherChangePasswordAlertDialogHandler : IDialogHandler
    {
        private static readonly object OtherChangePasswordObjLock = new object();
        private static OtherChangePasswordAlertDialog _otherChangePasswordAlertDialog;
        private static bool _otherChangePasswordHandled = false;

        public bool Support(BizRemoteVo bizRemoteVo)
        {
            return !_otherChangePasswordHandled && bizRemoteVo.Code == 20530;
        }

        public void ResetState()
        {
            _otherChangePasswordHandled = false;
        }

        public BizRemoteVo Handle(BizRemoteVo bizRemoteVo)
        {
            if (!_otherChangePasswordHandled)
            {
                lock (OtherChangePasswordObjLock)
                {
                    if (!_otherChangePasswordHandled)
                    {
                        _otherChangePasswordHandled = true;
                        if (_otherChangePasswordAlertDialog == null)
                        {
                            _otherChangePasswordAlertDialog = new OtherChangePasswordAlertDialog();
                        }
                        // The view model comes from the cached dialog's DataContext, so each
                        // showing overwrites the ChangeTime left from the previous one.
                        var viewModel =
                            _otherChangePasswordAlertDialog.DataContext as OtherChangePasswordAlertViewModel;
                        // The whole Mistake string is used as it is, without splitting.
                        viewModel.ChangeTime = bizRemoteVo.Mistake;
                        DialogHost.Show(_otherChangePasswordAlertDialog);
                    }
                }
            }
            return bizRemoteVo;
        }
    }
}

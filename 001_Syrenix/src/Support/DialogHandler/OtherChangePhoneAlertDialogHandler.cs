/*
 * Shows the other-change-phone alert once for a remote result with code 20531, with the result's
 * Mistake text copied into the view model's ChangeTime. A static flag guarded by a static lock
 * blocks repeat showings until ResetState. The dialog instance is created once and reused.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Pages.Common;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels.Common;

namespace Syrenix.Support.DialogHandler
{
    /// <summary>
    /// 他人修改绑定手机号
    /// </summary>
    public class OtherChangePhoneAlertDialogHandler : IDialogHandler
    {
        private static readonly object OtherChangePhoneObjLock = new object();
        private static OtherChangePhoneAlertDialog _otherChangePhoneAlertDialog;
        private static bool _otherChangePhoneHandled = false;

        public bool Support(BizRemoteVo bizRemoteVo)
        {
            return !_otherChangePhoneHandled && bizRemoteVo.Code == 20531;
        }

        public void ResetState()
        {
            _otherChangePhoneHandled = false;
        }

        /// <summary>
        /// Returns its argument unchanged; showing the dialog is its only effect.
        /// </summary>
        public BizRemoteVo Handle(BizRemoteVo bizRemoteVo)
        {
            if (!_otherChangePhoneHandled)
            {
                lock (OtherChangePhoneObjLock)
                {
                    if (!_otherChangePhoneHandled)
                    {
                        _otherChangePhoneHandled = true;
                        if (_otherChangePhoneAlertDialog == null)
                        {
                            _otherChangePhoneAlertDialog = new OtherChangePhoneAlertDialog();
                        }
                        // Fetched from the reused dialog each time, so the new ChangeTime replaces
                        // whatever an earlier showing set.
                        var viewModel =
                            _otherChangePhoneAlertDialog.DataContext as OtherChangePhoneAlertViewModel;
                        viewModel.ChangeTime = bizRemoteVo.Mistake;
                        DialogHost.Show(_otherChangePhoneAlertDialog);
                    }
                }
            }
            return bizRemoteVo;
        }
    }
}

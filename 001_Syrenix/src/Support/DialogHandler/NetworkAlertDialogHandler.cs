/*
 * Shows the network alert dialog once when a remote result carries StateCode.CommonRemoteTimeout.
 * Support keeps returning false for that code until ResetState clears the shared static flag.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Pages.Common;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Biz.Support;

namespace Syrenix.Support.DialogHandler
{
    /// <summary>
    /// 明显网络不正常
    /// </summary>
    public class NetworkAlertDialogHandler : IDialogHandler
    {
        private static readonly object DisableNetworkLock = new object();
        private static bool _disableNetworkHandled = false;
        private static NetworkAlertDialog _networkAlertDialog;

        public bool Support(BizRemoteVo bizRemoteVo)
        {
            return !_disableNetworkHandled && bizRemoteVo.Code == StateCode.CommonRemoteTimeout;
        }

        public void ResetState()
        {
            _disableNetworkHandled = false;
        }

        public BizRemoteVo Handle(BizRemoteVo bizRemoteVo)
        {
            if (!_disableNetworkHandled)
            {
                lock (DisableNetworkLock)
                {
                    if (!_disableNetworkHandled)
                    {
                        // Set inside the lock before showing, so a caller arriving during the show
                        // sees it and skips the dialog.
                        _disableNetworkHandled = true;
                        if (_networkAlertDialog == null)
                        {
                            _networkAlertDialog = new NetworkAlertDialog();
                        }
                        DialogHost.Show(_networkAlertDialog);
                    }
                }
            }
            // The result passes through unchanged whether or not the dialog was shown.
            return bizRemoteVo;
        }
    }
}

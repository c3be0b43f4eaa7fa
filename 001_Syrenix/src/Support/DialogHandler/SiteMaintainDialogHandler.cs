/*
 * Shows the site-maintenance dialog once for a remote result with code 8555, filling its start and
 * end times from the comma-separated Mistake text. The flag, lock and dialog are static, so one
 * showing blocks all instances until ResetState.
 */
using System;
using Syrenix.Biz.Model.Vo;
using Syrenix.Pages.Common;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels.Common;

namespace Syrenix.Support.DialogHandler
{
    /// <summary>
    /// 网站升级
    /// </summary>
    public class SiteMaintainDialogHandler : IDialogHandler
    {
        private static readonly object SiteMaintainLock = new object();
        private static SiteMaintainDialog _siteMaintainDialog;
        private static bool _siteMaintainHandled = false;

        public bool Support(BizRemoteVo bizRemoteVo)
        {
            return !_siteMaintainHandled && bizRemoteVo.Code == 8555;
        }

        public void ResetState()
        {
            _siteMaintainHandled = false;
        }

        public BizRemoteVo Handle(BizRemoteVo bizRemoteVo)
        {
            if (!_siteMaintainHandled)
            {
                lock (SiteMaintainLock)
                {
                    if (!_siteMaintainHandled)
                    {
                        _siteMaintainHandled = true;
                        if (_siteMaintainDialog == null)
                        {
                            _siteMaintainDialog = new SiteMaintainDialog();
                        }
                        // Needs at least three parts, and the first part is not used. For Mistake
                        // "a,s,e", StartTime becomes "s" and EndTime becomes "e". With fewer
                        // parts, the view model keeps the times from any earlier showing of the
                        // reused dialog. Parts after the third are ignored.
                        String[] arr = bizRemoteVo.Mistake.Split(',');
                        if (arr != null && arr.Length >= 3)
                        {
                            SiteMaintainViewModel viewmodel = _siteMaintainDialog.DataContext as SiteMaintainViewModel;
                            viewmodel.StartTime = arr[1];
                            viewmodel.EndTime = arr[2];
                        }
                        DialogHost.Show(_siteMaintainDialog);
                    }
                }
            }
            return bizRemoteVo;
        }
    }
}

/*
 * Fallback handler: Support accepts every code not in its fixed list. Handle shows the Mistake
 * text as an error toast when the result's Flag is false.
 */
using System;
using System.Collections.Generic;
using Syrenix.Biz.Model.Vo;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Support.DialogHandler
{
    /// <summary>
    /// 不弹出对话框的错误 处理类
    /// </summary>
    public class NoDialogHandler : IDialogHandler
    {
        public bool Support(BizRemoteVo bizRemoteVo)
        {
            // Several listed codes are the ones claimed by the login-session, permission,
            // other-change and site-maintenance handlers.
            return !new List<int>
                {
                    20411, 20412,
                    1500, 20408,
                    20530, 20531,
                    20532, 8555,
                }.Contains(bizRemoteVo.Code);
        }

        public void ResetState()
        {
        }

        public BizRemoteVo Handle(BizRemoteVo bizRemoteVo)
        {
            if (!bizRemoteVo.Flag)
            {
                Growl.Error(bizRemoteVo.Mistake);
            }
            return bizRemoteVo;
        }
    }
}

using System;
using System.Windows;
using Syrenix.Biz.Model.Vo;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Support
{
    /// <summary>
    /// Runs a service call off the UI thread behind the busy indicator.
    /// </summary>
    public static class UIWork
    {
        /// <summary>
        /// Back on the UI thread, a successful result goes to success and a failed one is shown.
        /// </summary>
        public static void Run<T>(Func<T> call, Action<T> success) where T : BizRemoteVo
        {
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                T bizVo = call();
                Application.Current.Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    if (bizVo.Flag)
                    {
                        success(bizVo);
                        return;
                    }
                    bizVo.HandleRemoteResult();
                });
            });
        }
    }
}

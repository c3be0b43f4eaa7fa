/*
 * BackgroundWorker subclass for refreshing data. Its constructor enables cancellation and progress
 * reporting and attaches OnDoWork to DoWork.
 */
using System.ComponentModel;
using NLog;

namespace Syrenix.Biz.Support
{
    //刷新任务数据线程
    public class RefreshDataWorker : BackgroundWorker
    {
        private static readonly Logger log = LogManager.GetCurrentClassLogger();
        private const int SleepTime = 3000;

        public RefreshDataWorker()
        {
            this.WorkerSupportsCancellation = true;
            this.WorkerReportsProgress = true;

            this.DoWork += OnDoWork;
        }

        public void StartAsync()
        {
            // RunWorkerAsync runs DoWork on a pool thread and throws InvalidOperationException if
            // the worker is already busy.
            RunWorkerAsync();
        }

        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
        }
    }
}

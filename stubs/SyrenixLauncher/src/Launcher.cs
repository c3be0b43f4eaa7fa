// Stand-in for the program's launcher (Syrenix.Launcher.exe, not in the repo): a plain starter of
// the newest version of the program, built into the program's output folder.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SyrenixLauncher
{
    /// <summary>
    /// Starts Syrenix.exe from the highest app.&lt;version&gt; folder beside the program's folder
    /// (else from the program's folder); with "upgrade_restart" it first waits for the running
    /// program to end. Meanwhile it runs a message loop, so that the program's WaitForInputIdle
    /// sees it started.
    /// </summary>
    public static class Launcher
    {
        [STAThread]
        public static void Main(string[] args)
        {
            new Thread(() =>
            {
                if (args.Contains("upgrade_restart"))
                {
                    foreach (Process running in Process.GetProcessesByName("Syrenix"))
                    {
                        running.WaitForExit();
                    }
                }
                string program = Newest();
                Process.Start(new ProcessStartInfo(program) { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(program) });
                Environment.Exit(0);
            }) { IsBackground = true }.Start();
            Application.Run(new ApplicationContext());
        }

        private static string Newest()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string newest = Directory.GetDirectories(Path.GetDirectoryName(root), "app.*")
                .Where(dir => File.Exists(Path.Combine(dir, "Syrenix.exe")))
                .OrderByDescending(dir => Version.TryParse(Path.GetFileName(dir).Substring(4), out Version version) ? version : new Version())
                .FirstOrDefault();
            return Path.Combine(newest ?? root, "Syrenix.exe");
        }
    }
}

using System;
using System.IO;

namespace Syrenix.Biz.Utils
{
    /// <summary>
    /// Folders of the installed program: the root is where the running program lies; the main
    /// folder above it holds the versioned "app.{Version}" folders of upgrades.
    /// </summary>
    public static class AppUtils
    {
        public static string GetRoot()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        public static string GetMainDir()
        {
            return Path.GetDirectoryName(GetRoot());
        }
    }
}

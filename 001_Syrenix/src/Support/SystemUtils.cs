using System.IO;
using Syrenix.Biz.Utils;

namespace Syrenix.Support
{
    /// <summary>
    /// Folders of the running program.
    /// </summary>
    public static class SystemUtils
    {
        public static string GetRootDir()
        {
            return AppUtils.GetRoot();
        }

        /// <summary>
        /// The Resources folder beside the program, created when missing.
        /// </summary>
        public static string ResourcesDir()
        {
            return Directory.CreateDirectory(Path.Combine(GetRootDir(), "Resources")).FullName;
        }
    }
}

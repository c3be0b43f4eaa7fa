/*
 * Holds a folder's path together with the Version that goes with it.
 */
using System;

namespace Syrenix.Pages.Upgrade
{
    /// <summary>
    /// 版本目录（app.版本号）及其版本
    /// </summary>
    public class FolderVersion
    {
        public string Path { get; set; }

        public Version Version { get; set; }
    }
}

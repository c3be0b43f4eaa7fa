/*
 * Holds what an upgrade alert shows: the newest version as a System.Version, its text form,
 * whether the upgrade is forced, and the file address.
 */
using System;

namespace Syrenix.ViewModels.Upgrade
{
    /// <summary>
    /// 视图模型：MainWindow
    /// </summary>
    public class UpgradeSoftwareAlertViewModel : PropertyChangedBase
    {
        /// <summary>
        /// LatestVersion and VersionText are set separately; nothing here keeps them in step.
        /// </summary>
        Version latestVersion;
        public Version LatestVersion { get { return latestVersion; } set { latestVersion = value; NotifyPropertyChanged("LatestVersion"); } }

        string versionText;
        public string VersionText { get { return versionText; } set { versionText = value; NotifyPropertyChanged("VersionText"); } }

        bool forced;
        public bool Forced { get { return forced; } set { forced = value; NotifyPropertyChanged("Forced"); } }

        string fileUrl;
        public string FileUrl { get { return fileUrl; } set { fileUrl = value; NotifyPropertyChanged("FileUrl"); } }
    }
}

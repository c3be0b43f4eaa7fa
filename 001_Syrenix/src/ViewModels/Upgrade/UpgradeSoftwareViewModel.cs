/*
 * Holds an upgrade dialog's version text, file address and download progress, each raising a
 * change notice on set.
 */
namespace Syrenix.ViewModels.Upgrade
{
    /// <summary>
    /// 视图模型：UpgradeSoftwareDialog
    /// </summary>
    public class UpgradeSoftwareViewModel : PropertyChangedBase
    {
        string version;
        public string Version { get { return version; } set { version = value; NotifyPropertyChanged("Version"); } }

        string fileUrl;
        public string FileUrl { get { return fileUrl; } set { fileUrl = value; NotifyPropertyChanged("FileUrl"); } }

        /// <summary>
        /// Percent is a plain int with no bounds check, and it reads 0 until set.
        /// </summary>
        int percent;
        public int Percent { get { return percent; } set { percent = value; NotifyPropertyChanged("Percent"); } }
    }
}

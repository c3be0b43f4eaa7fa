/*
 * Downloads and installs an upgrade package while the dialog is displayed. On load, it downloads
 * the view model's FileUrl to a fixed temporary file, reporting 0 to 80 percent. On completion, it
 * moves the file into an app.<Version> folder, named from Content-Disposition or from the final
 * URL. A separate thread then extracts the entries, reporting 80 to 100 percent. It deletes the
 * package, prunes the app.* folders down to the three highest versions, and shows
 * UpgradeCompleteDialog. Failures are reported through Growl or a MessageBox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Net.Mime;
using System.Threading;
using System.Windows;
using Syrenix.Biz.Utils;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Upgrade;

namespace Syrenix.Pages.Upgrade
{
    /// <summary>
    /// UpgradeSoftwareDialog.xaml 的交互逻辑
    /// </summary>
    public partial class UpgradeSoftwareDialog
    {
        /// <summary>
        /// Created lazily on the first successful install and reused afterwards.
        /// </summary>
        private UpgradeCompleteDialog _upgradeCompleteDialog;
        /// <summary>
        /// These fields are set in the Loaded handler and read by the completion handler and the
        /// extraction thread.
        /// </summary>
        private MyWebClient webClient;
        private String tempFile;
        private UpgradeSoftwareViewModel upgradeSoftwareViewModel;

        public UpgradeSoftwareDialog()
        {
            InitializeComponent();
        }

        private void UpgradeSoftwareDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            // The DataContext must already hold FileUrl and Version. A FileUrl that is not a valid
            // absolute URI makes the Uri constructor throw here.
            upgradeSoftwareViewModel = DataContext as UpgradeSoftwareViewModel;
            Uri downloadUri = new Uri(upgradeSoftwareViewModel.FileUrl);
            webClient = new MyWebClient();
            webClient.Headers[HttpRequestHeader.UserAgent] = "SyrenixUpgrade";
            // The NoCacheNoStore policy makes each download go to the server instead of using a
            // cached copy.
            webClient.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
            // The temporary file always has the same name in the main directory, and any leftover
            // from an earlier attempt is removed first.
            tempFile = Path.Combine(AppUtils.GetMainDir(), "syrenix.wpf.tmp");
            if (File.Exists(tempFile))
            {
                File.Delete(tempFile);
            }
            webClient.DownloadProgressChanged += OnDownloadProgressChanged;
            webClient.DownloadFileCompleted += WebClientOnDownloadFileCompleted;
            if (webClient.IsBusy)
                webClient.CancelAsync();
            webClient.DownloadFileAsync(downloadUri, tempFile);
        }

        private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // The fraction received is scaled into the 0 to 80 range. For example, 5,000,000 of
            // 10,000,000 bytes gives 0.5 × 80 = 40.
            int progress = (int)(((double)e.BytesReceived / Convert.ToDouble(e.TotalBytesToReceive)) * 80);
            upgradeSoftwareViewModel.Percent = (progress);
        }

        private void WebClientOnDownloadFileCompleted(object sender, AsyncCompletedEventArgs asyncCompletedEventArgs)
        {
            // A cancelled download returns without any message and leaves the temporary file in
            // place.
            if (asyncCompletedEventArgs.Cancelled)
                return;
            if (asyncCompletedEventArgs.Error != null)
            {
                Growl.Error(asyncCompletedEventArgs.Error.Message);
                webClient = null;
                Destroy();
                return;
            }

            ContentDisposition contentDispo = null;
            // The Content-Disposition header is parsed only when the server sent one.
            if (webClient.ResponseHeaders["Content-Disposition"] != null)
            {
                contentDispo = new ContentDisposition(webClient.ResponseHeaders["Content-Disposition"]);
            }

            // The header's file name wins when present. Otherwise the last segment of the
            // post-redirect URI is used; for example, a final path ending in /pkg/update.zip gives
            // "update.zip".
            String appPackageName = string.IsNullOrEmpty(contentDispo?.FileName) ? Path.GetFileName(webClient.ResponseUri.AbsolutePath) : Path.GetFileName(contentDispo.FileName);
            // A Version of "2.1.0" gives the folder "app.2.1.0". GetPathToVersion later parses
            // that name when pruning.
            String appDir = Path.Combine(AppUtils.GetMainDir(), $"app.{upgradeSoftwareViewModel.Version}");
            if (!Directory.Exists(appDir))
            {
                Directory.CreateDirectory(appDir);
            }

            String appPackageFile = Path.Combine(appDir, appPackageName);
            try
            {
                // An existing package with the same name is deleted, because File.Move throws when
                // the destination already exists.
                if (File.Exists(appPackageFile))
                {
                    File.Delete(appPackageFile);
                }
                File.Move(tempFile, appPackageFile);
            }
            catch (Exception e)
            {
                Growl.Error(e.Message);
                webClient = null;
                Destroy();
                return;
            }

            // Extraction runs on its own thread, with the package path as the thread state. The
            // extraction thread makes every UI update through Dispatcher.Invoke.
            Thread backgroundThread = new Thread(UnZipUpgradePackage);
            backgroundThread.Start(appPackageFile);
        }

        private void Destroy()
        {
        }

        private static string GetEntryTargetPath(string baseDir, string entryName)
        {
            // The base path is normalised to end in exactly one separator. Without that, a folder
            // like "app.2.10" would also pass a prefix check against "app.2.1".
            string basePath = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string targetPath = Path.GetFullPath(Path.Combine(basePath, entryName));
            // An entry such as "../x.dll" resolves outside the base folder and throws. That
            // exception aborts the whole extraction through the catch in UnZipUpgradePackage.
            if (!targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("升级包中的文件路径无效：" + entryName);
            }
            return targetPath;
        }

        private void UnZipUpgradePackage(object state)
        {
            String filename = Convert.ToString(state);
            // Entries are extracted into the folder holding the package, which is the
            // app.<Version> folder.
            String targetDir = Directory.GetParent(filename).FullName;
            try
            {
                using (ZipStorer zip = ZipStorer.Open(filename, FileAccess.ReadWrite))
                {
                    List<ZipStorer.ZipFileEntry> entries = zip.ReadCentralDir();
                    int totalZipLen = entries.Count;
                    int unZipLen = 0;
                    foreach (ZipStorer.ZipFileEntry entry in entries)
                    {
                        // The counter grows only when ExtractFile reports success. With 10 entries
                        // and 5 extracted, progress is 5 × 20 / 10 + 80 = 90, using integer
                        // division.
                        if (zip.ExtractFile(entry, GetEntryTargetPath(targetDir, entry.FilenameInZip)))
                            unZipLen++;
                        // Invoke is synchronous, so the captured counter is read before the loop
                        // moves on. An empty entry list never reaches the division.
                        Dispatcher.Invoke(() =>
                                          {
                                              int progress = (unZipLen * 20 / totalZipLen) + 80;
                                              upgradeSoftwareViewModel.Percent = ((progress));
                                          });
                    }
                }

                // The archive is removed once its contents have been extracted next to it.
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }

                // 只保留3个版本
                var appDirs = Directory.GetDirectories(AppUtils.GetMainDir());
                // Pruning is attempted only with more than two subdirectories, counting folders of
                // any name. GetDeleteFolderVersions deletes only once there are more than three
                // app.* folders.
                if (appDirs != null && appDirs.Length > 2)
                {
                    var folderVersions = GetPathToVersion(appDirs);
                    var deleteFolderVersions = GetDeleteFolderVersions(folderVersions);
                    if (deleteFolderVersions != null && deleteFolderVersions.Count > 0)
                    {
                        foreach (var folderVersion in deleteFolderVersions)
                        {
                            if (!string.IsNullOrWhiteSpace(folderVersion.Path) && Directory.Exists(folderVersion.Path))
                            {
                                Directory.Delete(folderVersion.Path, true);
                            }
                        }
                    }
                }

                // On success, this dialog is replaced in MainDialogHost by the completion dialog,
                // on the UI thread.
                Dispatcher.Invoke(() =>
                                 {
                                     Syrenix.Skin.Windows.Controls.DialogHost.Hide("MainDialogHost");
                                     if (_upgradeCompleteDialog == null)
                                     {
                                         _upgradeCompleteDialog = new UpgradeCompleteDialog();
                                     }
                                     Syrenix.Skin.Windows.Controls.DialogHost.Show(_upgradeCompleteDialog);
                                 });
            }
            catch (Exception e)
            {
                // Any failure from extraction, the path check or the folder deletions is shown in
                // a MessageBox on the UI thread, and the completion dialog is not shown.
                Dispatcher.Invoke(() =>
                                  {
                                      MessageBox.Show(e.Message, e.GetType().ToString(), MessageBoxButton.OK,MessageBoxImage.Error);
                                      webClient = null;
                                      Destroy();
                                  });
            }
        }

        /// <summary>
        /// 根据文件夹名称筛出可以删除的目录 保留3个
        /// </summary>
        /// <param name="folderVersionList"></param>
        /// <returns></returns>
        private List<FolderVersion> GetDeleteFolderVersions(List<FolderVersion> folderVersionList)
        {
            // A null input gives an empty list, so nothing is deleted.
            List<FolderVersion> deleteFolderVersions = new List<FolderVersion>();
            if (folderVersionList != null)
            {
                // The caller's list is sorted in place, from lowest version to highest. Everything
                // except the last three is returned for deletion. For example, 1.0, 1.1, 1.2, 2.0
                // and 2.1 give 1.0 and 1.1 to delete.
                folderVersionList.Sort((f1, f2) => f1.Version >f2.Version ? 1 : f1.Version == f2.Version ? 0 : -1);
                if (folderVersionList.Count > 3)
                {
                    deleteFolderVersions.AddRange(folderVersionList.GetRange(0, folderVersionList.Count - 3));
                }
            }

            return deleteFolderVersions;
        }


        public List<FolderVersion> GetPathToVersion(string[] appDirs)
        {
            // Only folders whose name starts with "app." (ignoring case) are included. Blank paths
            // and other names are skipped.
            List<FolderVersion> folderVersionList = new List<FolderVersion>();
            if (appDirs != null && appDirs.Length > 0)
            {
                foreach (var appDir in appDirs)
                {
                    if (!string.IsNullOrWhiteSpace(appDir))
                    {
                        var dirName = Path.GetFileName(appDir);
                        if (dirName.StartsWith("app.", StringComparison.CurrentCultureIgnoreCase))
                        {
                            FolderVersion folderVersion = new FolderVersion();
                            folderVersion.Path = appDir;
                            folderVersion.Version = ConvertStringToVersion(dirName);
                            folderVersionList.Add(folderVersion);
                        }
                    }
                }
            }

            return folderVersionList;
        }

        public Version ConvertStringToVersion(string appName)
        {
            if (!string.IsNullOrWhiteSpace(appName))
            {
                appName = appName.Trim();
                // Only the exact prefixes "app." and "APP." are removed, and Version.TryParse
                // needs two to four numeric parts. So "App.2.0" or "app.2" both fail to parse.
                if (Version.TryParse(appName.Replace("app.", "").Replace("APP.", ""), out var version))
                {
                    return version;
                }
            }

            return new Version(0,0,0,0);
        }
    }
}

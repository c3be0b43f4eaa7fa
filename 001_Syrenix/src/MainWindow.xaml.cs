/*
 * Hosts the main shell window shown after login. A left menu drives a page frame: each menu id
 * maps to a page path, a preview handler runs permission checks first, and some redirect methods
 * check again. On load the window starts a three-second idle timer that locks the screen once the
 * configured idle minutes pass. It also starts background threads that poll for a newer release
 * and for a login from elsewhere. Closing relies on the actualClosed and isLogout flags: a user
 * close becomes a confirm dialog, and only ActualClose lets the window close, after which either a
 * fresh login window takes over or the application shuts down.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using Syrenix.Pages.Common;
using Syrenix.Pages.Home;
using Syrenix.Pages.Main;
using Syrenix.Pages.Manage.Account;
using Syrenix.Pages.Manage.Buyer;
using Syrenix.Pages.Manage.Farmer;
using Syrenix.Pages.Manage.Product;
using Syrenix.Pages.Manage.Shipper;
using Syrenix.Pages.Manage.Stock;
using Syrenix.Pages.Manage.Permission;
using Syrenix.Pages.Manage.Staffer;
using Syrenix.Pages.MyApp;
using Syrenix.Pages.Profile;
using Syrenix.Pages.PurchaseSale.Collect;
using Syrenix.Pages.PurchaseSale.Profit;
using Syrenix.Pages.PurchaseSale.Remain;
using Syrenix.Pages.PurchaseSale.Report;
using Syrenix.Pages.PurchaseSale.Sale;
using Syrenix.Pages.PurchaseSale.Statistics;
using Syrenix.Pages.Setting;
using Syrenix.Pages.Stock;
using Syrenix.Pages.Upgrade;
using Syrenix.Support;
using Syrenix.ViewModels.Common;
using Syrenix.ViewModels.Main;
using NLog;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using Syrenix.Biz.Support;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Vo;
using Newtonsoft.Json;
using Syrenix.Biz.Utils;
using Syrenix.ViewModels.Upgrade;
using Syrenix.Skin.Windows.Controls;
using System.Threading.Tasks;
using Syrenix.SDK.Future;

namespace Syrenix {
    public partial class MainWindow : Window {

        /// <summary>
        /// Class-wide NLog logger, used by StartUpgradeWPF to record the start of an upgrade and a
        /// missing upgrade executable.
        /// </summary>
        private static readonly Logger log = LogManager.GetCurrentClassLogger();

        #region 变量
        /// <summary>
        /// File name of the upgrade executable, joined with SystemUtils.GetRootDir() in
        /// StartUpgradeWPF to build the full path checked on disk.
        /// </summary>
        private const string UPGRADE_PROCESS_NAME = "Syrenix.Upgrade.exe";
        #endregion


        #region 锁屏

        /// <summary>
        /// Mirrors the Win32 LASTINPUTINFO layout: two unsigned 32-bit fields in declared order.
        /// This lets GetLastInputInfo fill it in place.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct LastInputInfo {
            /// <summary>
            /// Size of the struct in bytes; GetIdleTick sets it from Marshal.SizeOf before every
            /// call, as the Win32 API expects.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public int cbSize;

            /// <summary>
            /// Tick count at the most recent keyboard or mouse input, in milliseconds on the same
            /// clock as Environment.TickCount.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public int dwTime;
        }

        /// <summary>
        /// P/Invoke into user32 GetLastInputInfo. It returns false when the call fails, and
        /// GetIdleTick then reports zero idle time.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetLastInputInfo")]
        public static extern bool GetLastInputInfo(ref LastInputInfo lastInputInfo);

        #endregion



        /// <summary>
        /// Created on the first newer-version hit and reused afterwards; CheckSoftVersion rewrites
        /// its content each time before showing it.
        /// </summary>
        private UpgradeSoftwareAlertDialog _upgradeSoftwareAlertDialog;


        #region 权限控制
        /// <summary>
        /// Created lazily by ShowNoPermission and reused, so repeated denials show the same dialog
        /// instance.
        /// </summary>
        private NoPermissionDialog noPermissionDialog;
        #endregion

        #region 锁屏控制

        //锁屏定时器
        private System.Threading.Timer lockScreenTimer;
        //锁屏锁
        private readonly object lockScreenObject = new object();
        //锁屏对话框
        private LockScreenDialog lockScreenDialog;
        //锁屏状态  true：锁屏
        private bool lockScreenStatus;

        /// <summary>
        /// Read-only view of the lock flag for callers outside the window; LockScreen sets it to
        /// true and UnLockScreen sets it to false.
        /// </summary>
        public bool IsScreenLocked => lockScreenStatus;

        #endregion

        private BackgroundWorker checkSingleLoginBackgroundWorker;


        /// <summary>
        /// 构造器
        /// </summary>
        public MainWindow() {
            // Loads the XAML-defined controls such as CtlLeftMenuContent and MainPageFrame, which
            // every other member relies on.
            InitializeComponent();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSourceInitialized(EventArgs e) {
            // Runs the base handler first so the native window handle exists before the window
            // registers itself as the current and main form.
            base.OnSourceInitialized(e);

            // Publishes this window through the shared UI holder so other code can reach it;
            // MainWindow_OnLoaded sets CurrentForm again later.
            UI.CurrentForm = this;
            UI.MainForm = this;
        }


        /// <summary>
        /// 为DialogHost提供快捷Getter接口
        /// </summary>
        public LeftMenuContent LeftMenuContent {
            // Returns the XAML left menu control so dialogs and pages can call its Redirect
            // without naming the generated field.
            get { return CtlLeftMenuContent; }
        }

        /// <summary>
        /// 检测锁屏
        /// </summary>
        /// <param name="state"></param>
        private void CheckLockScreen(object state) {
            // Stops the timer before any work, so a slow config lookup cannot let a second
            // callback start on another thread-pool thread while this one runs.
            lockScreenTimer.Change(Timeout.Infinite, Timeout.Infinite);
            // Reads the lock timeout as JSON from the purchaser config. A missing or blank value
            // skips locking and simply re-arms the timer.
            string configValue = GBiz.PurchaserConfigService.GetConfigValue("lock_screen_timeout");
            if (!string.IsNullOrWhiteSpace(configValue)) {
                PurchaserConfigLockScreenVo vo = JsonConvert.DeserializeObject<PurchaserConfigLockScreenVo>(configValue);
                if (vo != null) {
                    long lockScreenTimeout = vo.Timeout;
                    // The timeout is in minutes and idle time is in milliseconds. For example, a
                    // Timeout of 5 needs 5 * 60 * 1000 = 300000 ms without input. Zero or a
                    // negative value disables locking.
                    if (lockScreenTimeout > 0 && GetIdleTick() >= lockScreenTimeout * 60 * 1000) {
                        // The timer callback runs on a thread-pool thread, so showing the dialog
                        // is marshalled to the UI thread.
                        this.Dispatcher.Invoke(() => {
                            LockScreen();
                        });
                        // Returns without re-arming, so the timer stays stopped while locked;
                        // UnLockScreen starts it again.
                        return;
                    }
                }
            }
            // Re-arms the check every three seconds after this pass finds no reason to lock.
            lockScreenTimer.Change(3000, 3000);
        }

        /// <summary>
        /// 锁屏
        /// </summary>
        public void LockScreen() {
            // Double-checked lock: the cheap unlocked test skips the monitor when already locked,
            // and the second test inside the lock stops two callers from both showing the dialog.
            if (!lockScreenStatus) {
                lock (lockScreenObject) {
                    if (!lockScreenStatus) {
                        Console.WriteLine("锁屏：" + lockScreenStatus);
                        lockScreenStatus = true;
                        if (lockScreenDialog == null) {
                            // The lock dialog gets this window as its owner and is created only
                            // once, then reused on every later lock.
                            lockScreenDialog = new LockScreenDialog(this);
                        }
                        DialogHost.Show(lockScreenDialog);
                    }
                }
            }
        }

        /// <summary>
        /// 解锁screen
        /// </summary>
        public void UnLockScreen() {
            // Takes the same lock as LockScreen, so clearing the flag cannot interleave with a
            // lock that is half applied.
            lock (lockScreenObject) {
                if (lockScreenTimer == null) {
                    // Restarts idle checks with a ten-second grace delay before the first check,
                    // then every three seconds. The timer is created here if none exists yet.
                    lockScreenTimer = new System.Threading.Timer(CheckLockScreen, null, 10000, 3000);
                } else {
                    lockScreenTimer.Change(10000, 3000);
                }
                // Clearing the flag last lets the next LockScreen pass its checks again.
                lockScreenStatus = false;
            }
        }

        //登出锁
        private Object logoutLock = new Object();
        //登出状态 true：执行登出操作并未完成，登出操作幂等锁
        private bool logouting;

        /// <summary>
        /// 登出操作
        /// </summary>
        /// <param name="page">
        ///     0：login
        ///     1：找回密码
        ///     2：找回用户名
        /// </param>
        public void Logout(int page = 0) {
            // Double-checked guard like LockScreen's: it makes repeated logout requests idempotent
            // while one is in flight.
            if (!logouting) {
                lock (logoutLock) {
                    if (!logouting) {
                        logouting = true;
                        // Resets the state of three named dialog handlers so their alerts can
                        // appear again in the next session.
                        UI.ResetDialogState("Syrenix.Support.DialogHandler.LoginSessionLostAlertDialogHandler");
                        UI.ResetDialogState("Syrenix.Support.DialogHandler.NetworkAlertDialogHandler");
                        UI.ResetDialogState("Syrenix.Support.DialogHandler.SiteMaintainDialogHandler");
                        // Runs the server logout on a high-priority work item, off the UI thread,
                        // then switches windows through the Dispatcher.
                        FutureUtils.QueueWorkItem(new Syrenix.SDK.Future.Action(() => {
                            GBiz.AuthorityService.Logout();
                            // Cleared right after the server call returns, before the window swap,
                            // so this flag no longer blocks new requests during that swap.
                            logouting = false;
                            this.Dispatcher.Invoke(() => {
                                Syrenix.Support.UI.LoginForm = new LoginWindow();
                                Application.Current.MainWindow = Syrenix.Support.UI.LoginForm;
                                // isLogout must be set before ActualClose. WindowX_Closing reads
                                // it and then skips hotkey removal, the second server logout and
                                // the application shutdown, so the new login window survives.
                                isLogout = true;
                                ActualClose();
                                Syrenix.Support.UI.LoginForm.Show();

                                // Page 1 opens the find-password page and page 2 the find-username
                                // page; any other value leaves the plain login form.
                                if (page == 1) {
                                    Syrenix.Support.UI.LoginForm.RedirectFindPasswordPage(false);
                                } else if (page == 2) {
                                    Syrenix.Support.UI.LoginForm.RedirectFindUsernamePage(false);
                                }

                            });
                        }), WorkItemPriority.High);
                    }
                }
            } 
        }

        /// <summary>
        /// Swaps to a fresh login window like Logout but skips the server logout, the logouting
        /// guard, the dialog resets and the page choice.
        /// </summary>
        public void LogoutWithoutServer() {
            FutureUtils.QueueWorkItem(new Syrenix.SDK.Future.Action(() => {
                this.Dispatcher.Invoke(() => {
                    Syrenix.Support.UI.LoginForm = new LoginWindow();
                    Application.Current.MainWindow = Syrenix.Support.UI.LoginForm;
                    isLogout = true;
                    ActualClose();
                    Syrenix.Support.UI.LoginForm.Show();
                });
            }), WorkItemPriority.High);
        }
        

        #region 权限控制

        /// <summary>
        /// 显示无权限提示框
        /// </summary>
        public void ShowNoPermission() {
            // Builds the no-permission dialog on first use only, then shows the same instance
            // through DialogHost.
            if (noPermissionDialog == null) {
                noPermissionDialog = new NoPermissionDialog();
            }
            DialogHost.Show(noPermissionDialog);
        }

        #endregion


        /// <summary>
        /// Confirm dialog shown when the user tries to close; created once and given this window.
        /// </summary>
        private DestroyConfirmDialog destroyConfirmDialog;
        //是否已关闭
        private bool actualClosed;
        //是否为登出
        private bool isLogout;

        /// <summary>
        /// A close that does not come through ActualClose is cancelled and replaced by the confirm
        /// dialog. Once actualClosed is true, the close goes ahead.
        /// </summary>
        private void WindowX_Closing(object sender, CancelEventArgs e) {
            if (!actualClosed) {
                if (destroyConfirmDialog == null) {
                    destroyConfirmDialog = new DestroyConfirmDialog(this);
                }
                DialogHost.Show(destroyConfirmDialog);
                e.Cancel = true;
                return;
            } 
            // On a real exit that is not a logout, removes the F1 and F3 hotkeys, logs out on the
            // server, then ends the whole application.
            if (!isLogout) {
                UIHotKey.UnRegisterF1();
                UIHotKey.UnRegisterF3();
                // Queues the server logout and waits on its result, passing 800 as the limit, so
                // shutdown does not hang on the network.
                FutureUtils.QueueWorkItem(new Syrenix.SDK.Future.Action(() => {
                    GBiz.AuthorityService.Logout();
                }), WorkItemPriority.High).GetResult(800);
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// Thin wrappers that let dialogs and custom chrome change the window state; Shutdown goes
        /// through Close, so it also hits the confirm dialog.
        /// </summary>
        public void Minimize() {
            this.WindowState = WindowState.Minimized;
        }

        public void Maximize() {
            this.WindowState = WindowState.Maximized;
        }

        public void Shutdown() {
            this.Close();
        }

        /// <summary>
        /// Runs before a menu click is applied. Setting Handled on the event arguments is how this
        /// handler rejects a click whose permission check fails.
        /// </summary>
        private void CtlLeftMenuContent_OnPreviewMenuClick(LeftMenuContent leftMenuContent, MenuDataViewModel menuDataViewModel, LeftMenuEventArgs eventArgs) {
            if (menuDataViewModel != null) {
                //检测权限
                if (menuDataViewModel.Id == 2) {
                    if (!UI.CheckPerms("purchaserSale:collect:select")) {
                        eventArgs.Handled = true;
                        return;
                    }
                } else if (menuDataViewModel.Id == 3) {
                    if (!UI.CheckPerms("purchaserSale:sale:select")) {
                        eventArgs.Handled = true;
                        return;
                    }
                } else if (menuDataViewModel.Id == 4) {
                    if (!UI.CheckPerms("report:remain")) {
                        eventArgs.Handled = true;
                        return;
                    }
                } else if (menuDataViewModel.Id == 51) {
                    if (!UI.CheckPerms("report:profit")) {
                        eventArgs.Handled = true;
                        return;
                    }
                } else if (menuDataViewModel.Id == 5) {
                    if (!UI.CheckPerms("report:statistics")) {
                        eventArgs.Handled = true;
                        return;
                    }
                } else if (menuDataViewModel.Id == 7) {
                    // Id 7 passes only when all five report permissions are held; missing any one
                    // of them blocks the click.
                    if (!UI.CheckPerms("report:shipperRank") || !UI.CheckPerms("report:trendAnalysis")
                        || !UI.CheckPerms("report:purchaseVolume") || !UI.CheckPerms("report:productAnalysis")
                        || !UI.CheckPerms("report:volumeComparison")
                       ) {
                        eventArgs.Handled = true;
                        return;
                    }
                } else if (menuDataViewModel.Id == 8) {
                    //不判断
                } else if (menuDataViewModel.Id == 10) {
                    if (!UI.CheckPerms("manage:staff")) {
                        eventArgs.Handled = true;
                        return;
                    }
                } else if (menuDataViewModel.Id == 11) {
                    if (!UI.CheckPerms("manage:permission")) {
                        eventArgs.Handled = true;
                        return;
                    }
                } else if (menuDataViewModel.Id == 12) {
                    if (!UI.CheckPerms("manage:stock")) {
                        eventArgs.Handled = true;
                        return;
                    }
                } else if (menuDataViewModel.Id == 13) {
                    if (!UI.CheckPerms("manage:product")) {
                        eventArgs.Handled = true;
                        return;
                    }
                } else if (menuDataViewModel.Id == 14) {
                    if (!UI.CheckPerms("manage:account")) {
                        eventArgs.Handled = true;
                        return;
                    }
                } else if (menuDataViewModel.Id == 16) {
                    if (!UI.CheckPerms("manage:shipper")) {
                        eventArgs.Handled = true;
                        return;
                    }
                } else if (menuDataViewModel.Id == 15) {
                    if (!UI.CheckPerms("manage:farmer")) {
                        eventArgs.Handled = true;
                        return;
                    }
                } else if (menuDataViewModel.Id == 17) {
                    if (!UI.CheckPerms("manage:buyer")) {
                        eventArgs.Handled = true;
                        return;
                    }
                } else if (menuDataViewModel.Id == 19) {
                    // Ids 19 and 20 navigate already in the preview step, with no permission
                    // check, and LeftMenuContent_MenuClick navigates to the same pages again.
                    RedirectMyApp();
                } else if (menuDataViewModel.Id == 20) {
                    RedirectSetting();
                }
            }
        }

        /// <summary>
        /// Maps each accepted menu id to its redirect method; ids without a branch do nothing. This
        /// is the same id set as the preview handler plus id 0, which goes home.
        /// </summary>
        private void LeftMenuContent_MenuClick(LeftMenuContent leftMenuContent, MenuDataViewModel menuDataViewModel) {
            if (menuDataViewModel != null) {
                if (menuDataViewModel.Id == 0) {
                    RedirectHome();
                } else if (menuDataViewModel.Id == 2) {
                    RedirectCollectOrder();
                } else if (menuDataViewModel.Id == 3) {
                    RedirectSaleOrder();
                } else if (menuDataViewModel.Id == 4) {
                    RedirectRemain();
                } else if (menuDataViewModel.Id == 51) {
                    RedirectProfit();
                } else if (menuDataViewModel.Id == 5) {
                    RedirectStatistics();
                } else if (menuDataViewModel.Id == 7) {
                    RedirectReport();
                } else if (menuDataViewModel.Id == 8) {
                    RedirectStock();
                } else if (menuDataViewModel.Id == 10) {
                    RedirectManageStaffer();
                } else if (menuDataViewModel.Id == 11) {
                    RedirectManagePermission();
                } else if (menuDataViewModel.Id == 12) {
                    RedirectManageStock();
                } else if (menuDataViewModel.Id == 13) {
                    RedirectManageProduct();
                } else if (menuDataViewModel.Id == 14) {
                    RedirectManageAccount();
                } else if (menuDataViewModel.Id == 16) {
                    RedirectManageShipper();
                } else if (menuDataViewModel.Id == 15) {
                    RedirectManageFarmer();
                } else if (menuDataViewModel.Id == 17) {
                    RedirectManageBuyer();
                } else if (menuDataViewModel.Id == 19) {
                    RedirectMyApp();
                } else if (menuDataViewModel.Id == 20) {
                    RedirectSetting();
                }
            }
        }

        /// <summary>
        /// Profit page with no permission check of its own; the preview handler's "report:profit"
        /// check for id 51 is the only gate.
        /// </summary>
        private void RedirectProfit() {
            MainPageFrame.GoToPage("/Pages/PurchaseSale/Profit/ProfitMainPage.xaml");
        }

        /// <summary>
        /// Checks "manage:permission" again, so a direct call from outside the menu still stays
        /// gated.
        /// </summary>
        private void RedirectManagePermission() {
            if(!UI.CheckPerms("manage:permission")) {
                return;
            }
            MainPageFrame.GoToPage("/Pages/Manage/Permission/PermissionMainPage.xaml");
        }

        #region RedirectMethod

        #region PurchaseSale

        public void RedirectReport() {
            MainPageFrame.GoToPage("/Pages/PurchaseSale/Report/ReportMainPage.xaml");
        }

        public void RedirectRemain() {
            MainPageFrame.GoToPage("/Pages/PurchaseSale/Remain/RemainMasterPage.xaml");
        }

        #endregion

        #region Manage
        /// <summary>
        /// The Manage redirects repeat their permission check here, so direct callers are gated as
        /// well as menu clicks; when the check fails they stay silent and do not navigate.
        /// </summary>
        public void RedirectManageStaffer() {
            if (UI.CheckPerms("manage:staff")) {
                MainPageFrame.GoToPage("/Pages/Manage/Staffer/StafferMainPage.xaml");
            }
        }

        public void RedirectManageStock() {
            if (UI.CheckPerms("manage:stock")) {
                MainPageFrame.GoToPage("/Pages/Manage/Stock/StockMainPage.xaml");
            }
        }

        public void RedirectManageFarmer() {
            if (UI.CheckPerms("manage:farmer")) {
                MainPageFrame.GoToPage("/Pages/Manage/Farmer/FarmerMainPage.xaml");
            }
        }

        public void RedirectManageBuyer() {
            if (UI.CheckPerms("manage:buyer")) {
                MainPageFrame.GoToPage("/Pages/Manage/Buyer/BuyerMainPage.xaml");
            }
        }

        public void RedirectManageAccount() {
            if (UI.CheckPerms("manage:account")) {
                MainPageFrame.GoToPage("/Pages/Manage/Account/AccountMainPage.xaml");
            }
        }

        public void RedirectManageShipper() {
            if (UI.CheckPerms("manage:shipper")) {
                MainPageFrame.GoToPage("/Pages/Manage/Shipper/ShipperMainPage.xaml");
            }
        }

        public void RedirectManageProduct() {
            if (UI.CheckPerms("manage:product")) {
                MainPageFrame.GoToPage("/Pages/Manage/Product/ProductMainPage.xaml");
            }
        }


        #endregion

        /// <summary>
        /// The PurchaseSale and home redirects go straight to their page and leave access control
        /// to the menu preview.
        /// </summary>
        public void RedirectHome() {
            MainPageFrame.GoToPage("/Pages/Home/HomeMainPage.xaml");
        }

        /// <summary>
        /// Calls RedirectPage with -1 for both menu ids and reload false before navigating, then
        /// passes the chosen tab to the profile page as a query string. For example, defaultPageId
        /// 2 yields "?defaultPageId=2".
        /// </summary>
        public void RedirectProfile(int defaultPageId = 0) {
            RedirectPage(-1,-1, false);
            MainPageFrame.GoToPage("/Pages/Profile/ProfileMasterPage.xaml?defaultPageId=" + defaultPageId);
        }

        public void RedirectCollectOrder() {
            MainPageFrame.GoToPage("/Pages/PurchaseSale/Collect/CollectOrderMainPage.xaml");
        }

        public void RedirectSaleOrder() {
            MainPageFrame.GoToPage("/Pages/PurchaseSale/Sale/SaleOrderMainPage.xaml");
        }

        public void RedirectStatistics() {
            MainPageFrame.GoToPage("/Pages/PurchaseSale/Statistics/StatisticsMainPage.xaml");
        }

        public void RedirectStock() {
            MainPageFrame.GoToPage("/Pages/Stock/StockMasterPage.xaml");
        }

        public void RedirectSetting() {
            MainPageFrame.GoToPage("/Pages/Setting/SettingMasterPage.xaml");
        }

        public void RedirectMyApp() {
            MainPageFrame.GoToPage("/Pages/MyApp/MyAppGuidePage.xaml");
        }

        public void RedirectMyAppAttendance() {
            MainPageFrame.GoToPage("/Pages/MyApp/Attendance/AttendanceMainPage.xaml");
        }

        /// <summary>
        /// The attendance redirects all open the same page and differ only in the single command
        /// entry passed in the dictionary. Each key carries its own fixed value.
        /// </summary>
        public void RedirectMyAppAttendanceRegister() {
            var dic = new Dictionary<string, string> {
                {"DIRECT_ATTENDANCE_REGISTER_CMD", "20202"} //类型名称对应
            };
            MainPageFrame.GoToPage("/Pages/MyApp/Attendance/AttendanceMainPage.xaml", dic);
        }

        public void RedirectMyAppAttendanceStaffer() {
            var dic = new Dictionary<string, string> {
                {"DIRECT_ATTENDANCE_STAFF_CMD", "20203"} //类型名称对应
            };
            MainPageFrame.GoToPage("/Pages/MyApp/Attendance/AttendanceMainPage.xaml", dic);
        }

        public void RedirectMyAppAttendanceStatistics() {
            var dic = new Dictionary<string, string> {
                {"DIRECT_ATTENDANCE_STATISTICS_CMD", "20204"} //类型名称对应
            };
            MainPageFrame.GoToPage("/Pages/MyApp/Attendance/AttendanceMainPage.xaml", dic);
        }

        #region 菜单动作

        /// <summary>
        /// 跳转页面控制
        /// </summary>
        /// <param name="menuId">一级菜单ID</param>
        /// <param name="subMenuId">二级菜单ID</param>
        public void RedirectPage(int menuId, int subMenuId, bool reload = true) {
            // Hands the selection to the left menu control; reload false is passed by callers that
            // do not want the page rebuilt.
            this.CtlLeftMenuContent.Redirect(menuId, subMenuId, reload);
        }
        #endregion

        #endregion

        #region 关闭窗口

        /// <summary>
        /// 关闭窗口
        /// </summary>
        public void ActualClose() {
            // Sets the flag before Close so WindowX_Closing lets the close through instead of
            // showing the confirm dialog.
            this.actualClosed = true;
            this.Close();
        }

        #endregion


        #region 刷新登录信息
        /// <summary>
        /// 重现登录
        /// </summary>
        public void RefreshLoginSession() {
            //调用重现重新登录接口
            //异步调用
            Task.Run<BizVo<LoginResultVo>>(() => {
                // Calls re-login on a thread-pool thread. The continuation runs on the
                // synchronization context captured here, so this method must be called from the UI
                // thread for the page updates to be safe.
                return GBiz.AuthorityService.ReLogin();
            }).ContinueWith(task => {
                // On a failed business result the remote handler deals with it; on success only a
                // visible home page refreshes its user info.
                if (task.Succeeded()) {
                    BizVo<LoginResultVo> vo = task.Result;
                    if (!vo.Flag) {
                        UIHelper.HandleRemoteResult(vo);
                    } else {
                        if (MainPageFrame.Content != null) {
                            HomeMainPage homeMainPage = MainPageFrame.Content as HomeMainPage;
                            if (homeMainPage != null) {
                                homeMainPage.RefreshUserInfo();
                            }
                        }
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// 刷新用户头像
        /// </summary>
        public void RefreshAvatar() {
            // Checks the page in the frame: a home page refreshes its user info, a profile master
            // page reloads its data, and any other page is left alone.
            if (MainPageFrame.Content != null) {
                HomeMainPage homeMainPage = MainPageFrame.Content as HomeMainPage;
                if (homeMainPage != null) {
                    homeMainPage.RefreshUserInfo();
                } else {
                    ProfileMasterPage profileMasterPage = MainPageFrame.Content as ProfileMasterPage;
                    if (profileMasterPage != null) {
                        profileMasterPage.RefreshData();
                    }
                }
            }
        }
        #endregion
        

        #region MainWindow_OnLoaded
        private void MainWindow_OnLoaded(object sender, RoutedEventArgs e) {
            // Sets the current form again, since another window may have taken that slot between
            // OnSourceInitialized and load.
            UI.CurrentForm = this;

            //刷新初次操作时间标签
            UIHelper.OpenRefreshFirstRendered();

            //开始线程处理锁屏
            if (lockScreenTimer == null) {
                // Starts idle checks three seconds after load and then every three seconds; the
                // null test keeps an existing timer created by UnLockScreen.
                lockScreenTimer = new System.Threading.Timer(CheckLockScreen, null, 3000, 3000);
            }

            //检测是否有版本更新
            Thread tCheckSoftVersion = new Thread(() => CheckSoftVersion()) {
                IsBackground = true
            };
            // Runs the startup version check on a background thread, so its sleeps and retries
            // never block the UI or keep the process alive.
            tCheckSoftVersion.Start();

            //检测登陆信息
            Thread tCheckLoginInfo = new Thread(new ThreadStart(CheckLoginInfo)) {
                IsBackground = true
            };
            // Starts the single-login poll on its own background thread for the same reason.
            tCheckLoginInfo.Start();


            //注册F1快捷键
            UIHotKey.RegisterF1();

            // Selects the home menu entry, which drives the first page shown in the frame.
            RedirectPage(UIPage.MENU_HOME, -1);
        }
        #endregion

        private OtherLoginSuggestDialog otherLoginSuggestDialog;
        /// <summary>
        /// Polls once a second until a successful response arrives. Null data or any status other
        /// than 1 ends polling silently, and status 1 shows the other-login dialog with the
        /// reported login time, then stops.
        /// </summary>
        private void CheckLoginInfo() {
            while (true) {
                var vo = GBiz.ProfileService.CheckSingleLogin();
                if (vo != null && vo.Flag) {
                    var singleLoginVo = vo.Data;
                    if (singleLoginVo == null || singleLoginVo.Status != 1) {
                        break;
                    }
                    this.Dispatcher.Invoke(() => {
                        if (otherLoginSuggestDialog == null) {
                            otherLoginSuggestDialog = new OtherLoginSuggestDialog();
                        }
                        // Assumes the dialog's DataContext is an OtherLoginSuggestViewModel; the
                        // login time is copied into it before showing.
                        var dc = otherLoginSuggestDialog.DataContext as OtherLoginSuggestViewModel;
                        dc.LoginTime = singleLoginVo.LoginTime;
                        DialogHost.Show(otherLoginSuggestDialog);
                    });
                    break;
                }
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// No action runs after navigation; the handler stays attached but empty.
        /// </summary>
        private void MainPageFrame_OnNavigated(object sender, Skin.Windows.Controls.NavigationEventArgs e) {
        }

        private void MainPageFrame_OnNavigating(object sender, Skin.Windows.Controls.NavigatingCancelEventArgs e) {
            // Guards leaving the stock master page. That page reports whether it is in edit mode
            // and whether its input dialog was dealt with.
            if (e.OldSource != null) {
                string originalPage = e.OldSource.AbsolutePath;
                if (!string.IsNullOrWhiteSpace(originalPage) && originalPage.StartsWith("/Pages/Stock/StockMasterPage.xaml")) {
                    StockMasterPage stockMasterPage = MainPageFrame.Content as StockMasterPage;
                    if (stockMasterPage != null) {
                        bool isEditMode;
                        bool hasHandled = stockMasterPage.CheckHandleInputDialog(out isEditMode);
                        // Navigation is cancelled only in edit mode with the input dialog not yet
                        // handled. In that case the menu is set back to id 8, the stock page,
                        // without reload, so the selection matches the page that stayed.
                        e.Cancel = isEditMode && !hasHandled;
                        if (e.Cancel) {
                            this.LeftMenuContent.Redirect(8,-1, false);
                        }
                    }
                }
            }
        }

        #region CheckSoftVersion
        /// <summary>
        /// 检测软件版本; asked for (设置-关于我们) it starts at once and tells when there is none newer.
        /// </summary>
        public void CheckSoftVersion(bool asked = false) {
            // A startup check waits five seconds first; a user-requested check starts at once.
            Thread.Sleep(asked ? 0 : 5000);
            int seconds = 0;
            while (true) {
                var latestBizVo = GBiz.SoftwareService.GetLatest();
                // Retries until a successful result arrives; a blank version string ends the check
                // with no prompt.
                if (latestBizVo != null && latestBizVo.Flag) {
                    SysSoftwareVersionVo latestVersionVo = latestBizVo.Data;

                    string version = latestVersionVo.Version;
                    if (string.IsNullOrWhiteSpace(version)) {
                        break;
                    }
                    // Compares against the entry assembly's version. Version compares field by
                    // field, so "1.2.10" counts as newer than "1.2.9".
                    Version currentVersion = Assembly.GetEntryAssembly().GetName().Version;
                    Version latestVersion = new Version(version);

                    string description = latestVersionVo.Description;
                    int forced = latestVersionVo.Forced;

                    // A stored IgnoreVersion equal to the latest release ends the check with no
                    // dialog and no up-to-date notice, even when asked.
                    string data = GBiz.DataConfigService.GetDataConfigValue("IgnoreVersion");
                    if (!string.IsNullOrWhiteSpace(data)) {
                        Version ignoreVersion = new Version(data);
                        if (ignoreVersion == latestVersion) {
                            return;
                        }
                    }
                    
                    if (latestVersion > currentVersion) {
                        this.Dispatcher.Invoke(() => {
                            // The whole release record is serialized to JSON and Base64-encoded
                            // into UpgradeInfo for the dialog to pass on.
                            string str = JsonConvert.SerializeObject(latestVersionVo);
                            string upgradeInfo = Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
                            if (_upgradeSoftwareAlertDialog == null) {
                                _upgradeSoftwareAlertDialog = new UpgradeSoftwareAlertDialog();
                            }
                            _upgradeSoftwareAlertDialog.UpgradeInfo = upgradeInfo;
                            UpgradeSoftwareAlertViewModel upgradeSoftwareAlertViewModel = _upgradeSoftwareAlertDialog.DataContext as UpgradeSoftwareAlertViewModel;
                            upgradeSoftwareAlertViewModel.LatestVersion = latestVersion;
                            upgradeSoftwareAlertViewModel.VersionText = latestVersion.ToString();
                            // Only a Forced value of exactly 1 marks the upgrade as forced.
                            upgradeSoftwareAlertViewModel.Forced = forced == 1;
                            upgradeSoftwareAlertViewModel.FileUrl = latestVersionVo.FileUrl;

                            //解析更多信息
                            _upgradeSoftwareAlertDialog.UpgradeContent.Inlines.Clear();
                            if (!string.IsNullOrWhiteSpace(description)) {
                                // The description is split on the literal text "&#13;". Each piece
                                // becomes its own line in the dialog.
                                string[] lines = description.Split(new string[] { "&#13;" }, StringSplitOptions.None);
                                // Every piece, the last one included, is followed by a line break.
                                // For example, "a&#13;b" becomes a, break, b, break.
                                foreach (var item in lines) {
                                    _upgradeSoftwareAlertDialog.UpgradeContent.Inlines.Add(new Run { Text = item });
                                    _upgradeSoftwareAlertDialog.UpgradeContent.Inlines.Add(new LineBreak());
                                }
                            }

                            DialogHost.Show(_upgradeSoftwareAlertDialog);
                        });
                    } else if (asked) {
                        // Without a newer release, the "already up to date" toast appears only for
                        // an explicit request; startup checks stay silent.
                        this.Dispatcher.Invoke(() => Growl.Success("当前已是最新版本"));
                    }
                    break;
                }
                // Linear back-off between failed fetches: it waits 1 s, then 2 s, then 3 s, so
                // three failures add 6 s of waiting.
                seconds++;
                Thread.Sleep(seconds * 1000);
            }
        }
        #endregion

        #region StartUpgradeWPF 启动升级程序
        /// <summary>
        /// Starts the upgrade executable from the application root with the given arguments, then
        /// ends this process.
        /// </summary>
        public void StartUpgradeWPF(string args) {
            log.Info("开始启动升级程序 args=" + args);
            ProcessStartInfo startInfo = new ProcessStartInfo();
            string filepath = Path.Combine(SystemUtils.GetRootDir(), UPGRADE_PROCESS_NAME);
            // A missing upgrade executable is logged and shown as an error toast, and the
            // application keeps running.
            if (!File.Exists(filepath)) {
                log.Info("升级程序被坏破或是不存在了");
                Growl.Error("升级程序被坏破或是不存在了", 3);
                return;
            }
            startInfo.FileName = filepath;
            startInfo.Arguments = args;
            // UseShellExecute false starts the file directly as a process, not through the shell.
            startInfo.UseShellExecute = false;
            Process process = Process.Start(startInfo);
            // Waits up to three seconds for the upgrader to reach an idle message loop, then
            // Environment.Exit(0) ends this process with exit code 0.
            process.WaitForInputIdle(3000);
            Environment.Exit(0);
            log.Info("启动升级程序结束");
        }
        #endregion

        /// <summary>
        /// Returns the milliseconds since the last user input. For example, TickCount 500000 with
        /// last input at 200000 gives 300000, enough for a 5-minute timeout.
        /// </summary>
        public long GetIdleTick() {
            LastInputInfo lastInput = new LastInputInfo();
            // cbSize must hold the struct size before the call, as GetLastInputInfo requires.
            lastInput.cbSize = Marshal.SizeOf(lastInput);

            if (!GetLastInputInfo(ref lastInput)) {
                // A failed API call reports zero idle time, so CheckLockScreen never locks on it.
                return 0;
            }

            return Environment.TickCount - (long)lastInput.dwTime;
        }
    }
}

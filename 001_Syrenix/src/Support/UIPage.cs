using System.Collections.Generic;
using System.Windows;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Support
{
    /// <summary>
    /// Central catalogue of navigation constants plus the page-opening helpers. The MENU_ ids are
    /// not a dense range: 6 and 18 are unused and MENU_PROFIT is 51, so code must not treat them as
    /// array indexes or assume ordering. Each id must stay distinct, so a new entry has to pick an
    /// unused value. The FRAME_, GROWL_, DIALOG_ and BUSY_ strings are element names matched by
    /// exact text, so renaming one here without renaming the element breaks the lookup.
    /// </summary>
    public static class UIPage
    {
        /// <summary>
        /// 页面菜单：首页
        /// </summary>
        public const int MENU_HOME = 0;

        /// <summary>
        /// 页面菜单：买卖
        /// </summary>
        public const int MENU_DIR_COLLECT_SALE = 1;

        /// <summary>
        /// 页面菜单：采购
        /// </summary>
        public const int MENU_COLLECT_ORDER = 2;

        /// <summary>
        /// 页面菜单：销售
        /// </summary>
        public const int MENU_SALE_ORDER = 3;

        /// <summary>
        /// 页面菜单：局部统计
        /// </summary>
        public const int MENU_REMAIN = 4;

        /// <summary>
        /// 页面菜单：进销统计
        /// </summary>
        public const int MENU_PROFIT = 51;

        /// <summary>
        /// 页面菜单：统计
        /// </summary>
        public const int MENU_STATISTICS = 5;

        /// <summary>
        /// 页面菜单：报表
        /// </summary>
        public const int MENU_REPORT = 7;

        /// <summary>
        /// 页面菜单：仓储
        /// </summary>
        public const int MENU_DIR_STOCK = 8;

        /// <summary>
        /// 页面菜单：档案
        /// </summary>
        public const int MENU_DIR_MANAGE = 9;

        /// <summary>
        /// 页面菜单：售货员
        /// </summary>
        public const int MENU_MANAGE_STAFFER = 10;

        /// <summary>
        /// 页面菜单：权限
        /// </summary>
        public const int MENU_MANAGE_PERMISSION = 11;

        /// <summary>
        /// 页面菜单：仓库
        /// </summary>
        public const int MENU_MANAGE_STOCK = 12;
        
        /// <summary>
        /// 页面菜单：货品
        /// </summary>
        public const int MENU_MANAGE_PRODUCT = 13;

        /// <summary>
        /// 页面菜单：账户
        /// </summary>
        public const int MENU_MANAGE_ACCOUNT = 14;

        /// <summary>
        /// 页面菜单：货主
        /// </summary>
        public const int MENU_MANAGE_FARMER = 15;

        /// <summary>
        /// 页面菜单：运输商
        /// </summary>
        public const int MENU_MANAGE_SHIPPER = 16;

        /// <summary>
        /// 页面菜单：买主
        /// </summary>
        public const int MENU_MANAGE_BUYER = 17;

        /// <summary>
        /// 页面菜单：应用
        /// </summary>
        public const int MENU_MY_APP = 19;

        /// <summary>
        /// 页面菜单：设置
        /// </summary>
        public const int MENU_SETTING = 20;
        
        /// <summary>
        /// 提示面板
        /// </summary>
        public const string GROWL_PANEL_TRACK = "TrackGrowlPanel";

        /// <summary>
        /// 对话框宿主
        /// </summary>
        public const string DIALOG_HOST_TRACK_MAIN = "TrackMainDialogHost";

        /// <summary>
        /// 忙等待指示器
        /// </summary>
        public const string BUSY_INDICATOR_TRACK = "TrackBusyIndicator";

        /// <summary>
        /// 页框：进销库存
        /// </summary>
        public const string FRAME_STOCK_MASTER = "RemainPageFrame";

        /// <summary>
        /// 页框：主窗口
        /// </summary>
        public const string FRAME_MAIN = "MainPageFrame";

        /// <summary>
        /// 页框：考勤
        /// </summary>
        public const string FRAME_ATTENDANCE = "AttendancePageFrame";

        /// <summary>
        /// 页框：码商
        /// </summary>
        public const string FRAME_TRACK_MAIN = "TrackMainPageFrame";

        /// <summary>
        /// 页框：记账
        /// </summary>
        public const string FRAME_TALLY = "TallyPageFrame";

        /// <summary>
        /// 页面：首页
        /// </summary>
        public const string PAGE_URL_HOME = "/Pages/Home/HomeMainPage.xaml";

        /// <summary>
        /// 页面：货品档案
        /// </summary>
        public const string PAGE_URL_MANAGE_PRODUCT = "/Pages/Manage/Product/ProductMainPage.xaml";

        /// <summary>
        /// 页面：账户档案
        /// </summary>
        public const string PAGE_URL_MANAGE_ACCOUNT = "/Pages/Manage/Account/AccountMainPage.xaml";

        /// <summary>
        /// 页面：买主档案
        /// </summary>
        public const string PAGE_URL_MANAGE_BUYER = "/Pages/Manage/Buyer/BuyerMainPage.xaml";

        /// <summary>
        /// 页面：货主档案
        /// </summary>
        public const string PAGE_URL_MANAGE_FARMER = "/Pages/Manage/Farmer/FarmerMainPage.xaml";

        /// <summary>
        /// 页面：权限档案
        /// </summary>
        public const string PAGE_URL_MANAGE_PERMISSION = "/Pages/Manage/Permission/PermissionMainPage.xaml";

        /// <summary>
        /// 页面：运输商档案
        /// </summary>
        public const string PAGE_URL_MANAGE_SHIPPER = "/Pages/Manage/Shipper/ShipperMainPage.xaml";

        /// <summary>
        /// 页面：售货员档案
        /// </summary>
        public const string PAGE_URL_MANAGE_STAFFER = "/Pages/Manage/Staffer/StafferMainPage.xaml";

        /// <summary>
        /// 页面：仓库档案
        /// </summary>
        public const string PAGE_URL_MANAGE_STOCK = "/Pages/Manage/Stock/StockMainPage.xaml";

        /// <summary>
        /// 页面：局部统计
        /// </summary>
        public const string PAGE_URL_REMAIN = "/Pages/PurchaseSale/Remain/RemainMasterPage.xaml";

        /// <summary>
        /// 页面：进销统计
        /// </summary>
        public const string PAGE_URL_PROFIT = "/Pages/PurchaseSale/Profit/ProfitMainPage.xaml";

        /// <summary>
        /// 页面：报表
        /// </summary>
        public const string PAGE_URL_REPORT = "/Pages/PurchaseSale/Report/ReportMainPage.xaml";

        /// <summary>
        /// 页面：局部统计 - 单据
        /// </summary>
        public const string PAGE_URL_REMAIN_FORM = "/Pages/PurchaseSale/Remain/RemainFormPage.xaml";

        /// <summary>
        /// 页面：局部统计 - 单据
        /// </summary>
        public const string PAGE_URL_REMAIN_ORDER = "/Pages/PurchaseSale/Remain/RemainOrderPage.xaml";
        
        /// <summary>
        /// 页面：局部统计 - 局部统计详细
        /// </summary>
        public const string PAGE_URL_REMAIN_DETAIL = "/Pages/PurchaseSale/Remain/RemainDetailPage.xaml";

        /// <summary>
        /// 页面：局部统计 - 货品局部统计
        /// </summary>
        public const string PAGE_URL_REMAIN_PRODUCT = "/Pages/PurchaseSale/Remain/RemainProductPage.xaml";

        /// <summary>
        /// 页面: 局部统计 - 运输商局部统计
        /// </summary>
        public const string PAGE_URL_REMAIN_SHIPPER = "/Pages/PurchaseSale/Remain/RemainShipperPage.xaml";

        /// <summary>
        /// 页面：采购资金
        /// </summary>
        public const string PAGE_URL_COLLECT = "/Pages/PurchaseSale/Collect/CollectOrderMainPage.xaml";

        /// <summary>
        /// 页面：销售资金
        /// </summary>
        public const string PAGE_URL_SALE = "/Pages/PurchaseSale/Sale/SaleOrderMainPage.xaml";

        /// <summary>
        /// 页面：统计
        /// </summary>
        public const string PAGE_URL_STATISTICS = "/Pages/PurchaseSale/Statistics/StatisticsMainPage.xaml";

        /// <summary>
        /// 页面：个人资料
        /// </summary>
        public const string PAGE_URL_PROFILE = "/Pages/Profile/ProfileMasterPage.xaml";

        /// <summary>
        /// 页面：设置
        /// </summary>
        public const string PAGE_URL_SETTING = "/Pages/Setting/SettingMasterPage.xaml";

        /// <summary>
        /// 页面：仓储容器
        /// </summary>
        public const string PAGE_URL_STOCK = "/Pages/Stock/StockMasterPage.xaml";

        /// <summary>
        /// 页面：货品入库
        /// </summary>
        public const string PAGE_URL_STOCK_IN = "/Pages/Stock/StockInPage.xaml";

        /// <summary>
        /// 页面：入库明细
        /// </summary>
        public const string PAGE_URL_STOCK_IN_DETAIL = "/Pages/Stock/StockInDetailPage.xaml";

        /// <summary>
        /// 页面：货品出库
        /// </summary>
        public const string PAGE_URL_STOCK_OUT = "/Pages/Stock/StockOutPage.xaml";

        /// <summary>
        /// 页面：出库明细
        /// </summary>
        public const string PAGE_URL_STOCK_OUT_DETAIL = "/Pages/Stock/StockOutDetailPage.xaml";

        /// <summary>
        /// 页面：库存统计
        /// </summary>
        public const string PAGE_URL_STOCK_REMAIN = "/Pages/Stock/StockRemainPage.xaml";

        /// <summary>
        /// 直连请求：考勤统计
        /// </summary>
        public const string DIRECT_ATTENDANCE_STATISTICS_CMD_NAME = "DIRECT_ATTENDANCE_STATISTICS_CMD";
        /// <summary>
        /// Each direct request is kept as a pair: the _NAME constant repeats the field's own
        /// identifier, and this field holds the numeric code as a string. Keep both in step when
        /// adding or renaming a request, and keep the code a string so it is compared as text, not
        /// parsed as a number.
        /// </summary>
        public const string DIRECT_ATTENDANCE_STATISTICS_CMD = "20204";

        /// <summary>
        /// 直连请求：考勤员工
        /// </summary>
        public const string DIRECT_ATTENDANCE_STAFF_CMD_NAME = "DIRECT_ATTENDANCE_STAFF_CMD";
        /// <summary>
        /// Same pairing as the statistics request above: the name constant plus its string code,
        /// which must stay unique among the direct requests.
        /// </summary>
        public const string DIRECT_ATTENDANCE_STAFF_CMD = "20203";

        /// <summary>
        /// 直连请求：考勤登记
        /// </summary>
        public const string DIRECT_ATTENDANCE_REGISTER_CMD_NAME = "DIRECT_ATTENDANCE_REGISTER_CMD";
        /// <summary>
        /// Same pairing as above. The three attendance codes are separate literals, not derived
        /// from each other, so changing one does not shift the others.
        /// </summary>
        public const string DIRECT_ATTENDANCE_REGISTER_CMD = "20202";

        /// <summary>
        /// 页面：应用
        /// </summary>
        public const string PAGE_URL_MY_APP = "/Pages/MyApp/MyAppGuidePage.xaml";

        /// <summary>
        /// 页面：应用 - 考勤管理
        /// </summary>
        public const string PAGE_URL_MY_APP_ATTENDANCE_MAIN = "/Pages/MyApp/Attendance/AttendanceMainPage.xaml";

        /// <summary>
        /// 页面：应用 - 扫描考勤登记
        /// </summary>
        public const string PAGE_URL_MY_APP_ATTENDANCE_REGISTER_SCAN = "/Pages/MyApp/Attendance/AttendanceRegisterScanPage.xaml";

        /// <summary>
        /// 页面：应用 - 考勤登记
        /// </summary>
        public const string PAGE_URL_MY_APP_ATTENDANCE_REGISTER = "/Pages/MyApp/Attendance/AttendanceRegisterPage.xaml";

        /// <summary>
        /// 页面：应用 - 考勤部门
        /// </summary>
        public const string PAGE_URL_MY_APP_ATTENDANCE_DEPT = "/Pages/MyApp/Attendance/AttendanceDeptPage.xaml";

        /// <summary>
        /// 页面：应用 - 考勤员工
        /// </summary>
        public const string PAGE_URL_MY_APP_ATTENDANCE_STAFF = "/Pages/MyApp/Attendance/AttendanceStaffPage.xaml";
        
        /// <summary>
        /// 页面：应用 - 考勤月统计
        /// </summary>
        public const string PAGE_URL_MY_APP_ATTENDANCE_STATISTICS_MONTH = "/Pages/MyApp/Attendance/AttendanceStatisticsMonthPage.xaml";

        /// <summary>
        /// 页面：应用 - 考勤年统计
        /// </summary>
        public const string PAGE_URL_MY_APP_ATTENDANCE_STATISTICS_YEAR = "/Pages/MyApp/Attendance/AttendanceStatisticsYearPage.xaml";

        /// <summary>
        /// 页面：应用 - 考勤月薪酬
        /// </summary>
        public const string PAGE_URL_MY_APP_ATTENDANCE_SALARY_MONTH = "/Pages/MyApp/Attendance/AttendanceSalaryMonthPage.xaml";

        /// <summary>
        /// 页面：应用 - 考勤年薪酬
        /// </summary>
        public const string PAGE_URL_MY_APP_ATTENDANCE_SALARY_YEAR = "/Pages/MyApp/Attendance/AttendanceSalaryYearPage.xaml";

        /// <summary>
        /// 页面：应用 - 记事本
        /// </summary>
        public const string PAGE_URL_MY_APP_NOTE_MAIN = "/Pages/MyApp/Note/NotepadMainPage.xaml";

        /// <summary>
        /// 页面：应用 - 日历提醒
        /// </summary>
        public const string PAGE_URL_MY_APP_REMIND_MAIN = "/Pages/MyApp/Agenda/RemindMainPage.xaml";

        /// <summary>
        /// 页面：应用 - 记账本
        /// </summary>
        public const string PAGE_URL_MY_APP_TALLY_MAIN = "/Pages/MyApp/Tally/TallyMainPage.xaml";

        /// <summary>
        /// 页面：应用 - 记账本收款人扫描
        /// </summary>
        public const string PAGE_URL_MY_APP_TALLY_PAYEE = "/Pages/MyApp/Tally/TallyPayeeScanPage.xaml";
        
        /// <summary>
        /// 页面：应用 - 记账本付款人扫描
        /// </summary>
        public const string PAGE_URL_MY_APP_TALLY_PAYER = "/Pages/MyApp/Tally/TallyPayerScanPage.xaml";

        /// <summary>
        /// 页面：应用 - 记账本商家扫描
        /// </summary>
        public const string PAGE_URL_MY_APP_TALLY_TRADER = "/Pages/MyApp/Tally/TallyTraderScanPage.xaml";

        /// <summary>
        /// 页面：应用 - 通讯录
        /// </summary>
        public const string PAGE_URL_MY_APP_CONTACTS_MAIN = "/Pages/MyApp/Contacts/PhoneBookMainPage.xaml";

        /// <summary>
        /// 页面：应用 - 短信群组
        /// </summary>
        public const string PAGE_URL_MY_APP_SMS_MAIN = "/Pages/MyApp/Sms/SmsGroupMainPage.xaml";

        /// <summary>
        /// 页面：应用 - 开支报表
        /// </summary>
        public const string PAGE_URL_MY_APP_EXPENSE_MAIN = "/Pages/MyApp/Expense/ExpenseMainPage.xaml";

        /// <summary>
        /// 页面：应用 - 码商分析
        /// </summary>
        public const string PAGE_URL_MY_APP_TRACK_DATA_SUMMARY = "/Pages/MyApp/Track/TrackDataSummaryPage.xaml";

        /// <summary>
        /// 页面：应用 - 开始打码
        /// </summary>
        public const string PAGE_URL_MY_APP_TRACK_START_PRINT = "/Pages/MyApp/Track/TrackStartPrintPage.xaml";

        /// <summary>
        /// 页面：应用 - 开始打码
        /// </summary>
        public const string PAGE_URL_MY_APP_TRACK_START_PRINT_ROUTE = "/Pages/MyApp/Track/TrackStartPrintRoutePage.xaml";

        /// <summary>
        /// 页面：应用 - 打码模版
        /// </summary>
        public const string PAGE_URL_MY_APP_TRACK_PRINT_TEMPLATE = "/Pages/MyApp/Track/TrackPrintTemplatePage.xaml";

        /// <summary>
        /// 页面：应用 - 打码记录
        /// </summary>
        public const string PAGE_URL_MY_APP_TRACK_PRINT_RECORD = "/Pages/MyApp/Track/TrackPrintRecordPage.xaml";

        /// <summary>
        /// 页面：应用 - 扫描记录
        /// </summary>
        public const string PAGE_URL_MY_APP_TRACK_SCAN_RECORD = "/Pages/MyApp/Track/TrackScanRecordPage.xaml";

        /// <summary>
        /// 页面：应用 - 货品追溯
        /// </summary>
        public const string PAGE_URL_MY_APP_TRACK_SCAN_PRODUCT = "/Pages/MyApp/Track/TrackScanProductPage.xaml";

        /// <summary>
        /// 页面：应用 - 产地追溯
        /// </summary>
        public const string PAGE_URL_MY_APP_TRACK_SCAN_REGION = "/Pages/MyApp/Track/TrackScanRegionPage.xaml";

        /// <summary>
        /// 页面：应用 - 追溯功能演示
        /// </summary>
        public const string PAGE_URL_MY_APP_TRACK_FUNCTION = "/Pages/MyApp/Track/TrackFunctionIntroducePage.xaml";

        /// <summary>
        /// 页面：应用 - 物流追溯
        /// </summary>
        public const string PAGE_URL_MY_APP_ORDER_TRACKER = "/Pages/MyApp/Order/OrderTrackerMainPage.xaml";
        
        /// <summary>
        /// 转入页面
        /// </summary>
        /// <param name="url">页面地址</param>
        /// <param name="parameters">参数</param>
        /// <returns>操作 true 成功  false 失败</returns>
        public static bool GoToPage(string url, Dictionary<string, string> parameters = null)
        {
            // Shortcut that always targets FRAME_MAIN, using the current form as the context
            // element. The explicit cast throws InvalidCastException if that object is not a
            // FrameworkElement. A null value casts to null and is passed on as is.
            return GoToPage(FRAME_MAIN, (FrameworkElement)UI.CurrentForm, url, parameters);
        }

        /// <summary>
        /// 转入页面
        /// </summary>
        /// <param name="frameName">页框名称</param>
        /// <param name="context">上下文元素</param>
        /// <param name="url">页面地址</param>
        /// <param name="parameters">参数</param>
        /// <returns>操作 true 成功  false 失败</returns>
        public static bool GoToPage(string frameName, FrameworkElement context, string url, Dictionary<string, string> parameters = null)
        {
            // Every overload ends here. The frame is chosen by name relative to context, and the
            // true/false result from NavigationHelper is returned unchanged, so callers can only
            // learn whether navigation succeeded through this return value.
            return NavigationHelper.GoToPageByFrameName(frameName, context, url, parameters);
        }
        
        /// <summary>
        /// Maps a sub-page address to the page that owns it, for example so the owning page's menu
        /// entry can be treated as current. Only the print-route page has a parent. Every other
        /// address, including the parent pages themselves, comes back unchanged. A null pageUrl
        /// throws NullReferenceException because EndsWith is called on it.
        /// </summary>
        public static string TranslateParentPage(string pageUrl)
        {
            if (pageUrl.EndsWith(PAGE_URL_MY_APP_TRACK_START_PRINT_ROUTE))
            {
                // Returns the bare relative path, not the caller's form. The pack URI above
                // becomes "/Pages/MyApp/Track/TrackStartPrintPage.xaml", so callers comparing the
                // result must compare against the PAGE_URL_ constants and not against their own
                // input format.
                return PAGE_URL_MY_APP_TRACK_START_PRINT;
            }
            // No mapping applies, so the input is returned exactly as given, prefix and casing
            // included. New sub-page mappings go in as extra checks above this line.
            return pageUrl;
        }
    }
}

/*
 * Gives static, typed access to the business services: each property forwards to GetService, which
 * asks InjectContainer to resolve the type. Nothing is cached in this class, so every read of a
 * property goes back to the container and gets whatever instance its lifetime rules yield. Callers
 * therefore need no reference to the container or to Syrenix.SDK.Inject; they only read a property
 * such as GBiz.TrackTemplateService. The service types come from Syrenix.Biz.Service and
 * Syrenix.Biz.Service.Gather, so a service placed in any other namespace needs a using added here.
 */
using Syrenix.Biz.Service;
using Syrenix.Biz.Service.Gather;
using Syrenix.SDK.Inject;

namespace Syrenix.Biz.Support
{
    /// <summary>
    /// The one way both parts reach the services: each is made once by the container, with its
    /// remote contracts filled in, on first use.
    /// </summary>
    public static class GBiz
    {
        /// <summary>
        /// The instance of a service class or the proxy of a remote contract.
        /// </summary>
        public static T GetService<T>()
        {
            // T has no constraint, so any type compiles here, and whether the container can build
            // it shows only at run time. The properties below are shortcuts; GetService<T>() also
            // serves a type that has no property of its own.
            return InjectContainer.Resolve<T>();
        }

        /// <summary>
        /// The properties run in alphabetical order of type name. Keep that order when adding one,
        /// and write it in the same one-line form, so that it resolves through GetService like the
        /// rest.
        /// </summary>
        public static AccountOrderLogService AccountOrderLogService
        {
            get { return GetService<AccountOrderLogService>(); }
        }

        /// <summary>
        /// Reading the same property twice calls Resolve twice. A caller that uses one service many
        /// times, for example in a loop, can hold it in a local to skip the repeated lookups.
        /// </summary>
        public static AccountService AccountService
        {
            get { return GetService<AccountService>(); }
        }

        /// <summary>
        /// The attendance services sit together because they share a name prefix, as do the
        /// exchange, expense, purchaser, stock, tally and track groups further down.
        /// </summary>
        public static AttendanceDeptService AttendanceDeptService
        {
            get { return GetService<AttendanceDeptService>(); }
        }

        public static AttendanceRegisterService AttendanceRegisterService
        {
            get { return GetService<AttendanceRegisterService>(); }
        }

        public static AttendanceStaffService AttendanceStaffService
        {
            get { return GetService<AttendanceStaffService>(); }
        }

        public static AuthorityService AuthorityService
        {
            get { return GetService<AuthorityService>(); }
        }

        public static BuyerService BuyerService
        {
            get { return GetService<BuyerService>(); }
        }

        /// <summary>
        /// CommonService is resolved in the same way as the rest; its getter holds no special case.
        /// </summary>
        public static CommonService CommonService
        {
            get { return GetService<CommonService>(); }
        }

        public static DataConfigService DataConfigService
        {
            get { return GetService<DataConfigService>(); }
        }

        public static DataConstantService DataConstantService
        {
            get { return GetService<DataConstantService>(); }
        }

        /// <summary>
        /// Each exchange getter resolves its own type. Two properties never share an instance
        /// unless the container itself returns one for both types.
        /// </summary>
        public static ExchangeCollectOrderService ExchangeCollectOrderService
        {
            get { return GetService<ExchangeCollectOrderService>(); }
        }

        public static ExchangeOrderRecordService ExchangeOrderRecordService
        {
            get { return GetService<ExchangeOrderRecordService>(); }
        }

        public static ExchangeRemainService ExchangeRemainService
        {
            get { return GetService<ExchangeRemainService>(); }
        }

        public static ExchangeReportService ExchangeReportService
        {
            get { return GetService<ExchangeReportService>(); }
        }

        public static ExchangeSaleOrderService ExchangeSaleOrderService
        {
            get { return GetService<ExchangeSaleOrderService>(); }
        }

        public static ExchangeStatisticsService ExchangeStatisticsService
        {
            get { return GetService<ExchangeStatisticsService>(); }
        }

        public static ExpenseConfigService ExpenseConfigService
        {
            get { return GetService<ExpenseConfigService>(); }
        }

        public static ExpenseService ExpenseService
        {
            get { return GetService<ExpenseService>(); }
        }

        public static FarmerService FarmerService
        {
            get { return GetService<FarmerService>(); }
        }

        public static HomeService HomeService
        {
            get { return GetService<HomeService>(); }
        }

        public static ImageService ImageService
        {
            get { return GetService<ImageService>(); }
        }

        public static NotepadService NotepadService
        {
            get { return GetService<NotepadService>(); }
        }

        public static PhoneBookGroupService PhoneBookGroupService
        {
            get { return GetService<PhoneBookGroupService>(); }
        }

        public static PhoneBookService PhoneBookService
        {
            get { return GetService<PhoneBookService>(); }
        }

        /// <summary>
        /// ProductService, ProfileService and ProfitService differ only in type name, so a misspelt
        /// getter type still compiles if such a type exists. Check the type as well as the property
        /// name.
        /// </summary>
        public static ProductService ProductService
        {
            get { return GetService<ProductService>(); }
        }

        public static ProfileService ProfileService
        {
            get { return GetService<ProfileService>(); }
        }

        public static ProfitService ProfitService
        {
            get { return GetService<ProfitService>(); }
        }

        public static PurchaserCompanyService PurchaserCompanyService
        {
            get { return GetService<PurchaserCompanyService>(); }
        }

        public static PurchaserConfigService PurchaserConfigService
        {
            get { return GetService<PurchaserConfigService>(); }
        }

        public static PurchaserRoleService PurchaserRoleService
        {
            get { return GetService<PurchaserRoleService>(); }
        }

        public static PurchaserStaffService PurchaserStaffService
        {
            get { return GetService<PurchaserStaffService>(); }
        }

        public static RemindService RemindService
        {
            get { return GetService<RemindService>(); }
        }

        public static SealingAccountService SealingAccountService
        {
            get { return GetService<SealingAccountService>(); }
        }

        public static ShipperService ShipperService
        {
            get { return GetService<ShipperService>(); }
        }

        public static SoftwareService SoftwareService
        {
            get { return GetService<SoftwareService>(); }
        }

        /// <summary>
        /// The stock services follow the same pattern. StockService sorts after the StockXxx order
        /// types because the letter S comes after R.
        /// </summary>
        public static StockInOrderService StockInOrderService
        {
            get { return GetService<StockInOrderService>(); }
        }

        public static StockOrderRecordService StockOrderRecordService
        {
            get { return GetService<StockOrderRecordService>(); }
        }

        public static StockOutOrderService StockOutOrderService
        {
            get { return GetService<StockOutOrderService>(); }
        }

        public static StockRemainService StockRemainService
        {
            get { return GetService<StockRemainService>(); }
        }

        public static StockService StockService
        {
            get { return GetService<StockService>(); }
        }

        /// <summary>
        /// The tally getters follow the same pattern; none takes arguments or can be set.
        /// </summary>
        public static TallyPayeeService TallyPayeeService
        {
            get { return GetService<TallyPayeeService>(); }
        }

        public static TallyPayerService TallyPayerService
        {
            get { return GetService<TallyPayerService>(); }
        }

        public static TallyTraderService TallyTraderService
        {
            get { return GetService<TallyTraderService>(); }
        }

        /// <summary>
        /// The track services close the list.
        /// </summary>
        public static TrackDataService TrackDataService
        {
            get { return GetService<TrackDataService>(); }
        }

        public static TrackPrintService TrackPrintService
        {
            get { return GetService<TrackPrintService>(); }
        }

        public static TrackScanService TrackScanService
        {
            get { return GetService<TrackScanService>(); }
        }

        public static TrackSysService TrackSysService
        {
            get { return GetService<TrackSysService>(); }
        }

        /// <summary>
        /// Resolves the class marked [InjectService], whose TrackTemplateHttpService property
        /// carries [InjectProperty]; its methods depend on that property being set before they are
        /// called.
        /// </summary>
        public static TrackTemplateService TrackTemplateService
        {
            get { return GetService<TrackTemplateService>(); }
        }
    }
}

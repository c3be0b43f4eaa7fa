using Syrenix.Biz.Model.Vo;
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote
{
    /// <summary>
    /// Image record returned by the service, carrying only its Id and the stored FilePath.
    /// </summary>
    public class ImageRespRO
    {
        /// <summary>
        /// Identifier of the stored image. It is kept separate from FilePath, which can change
        /// without changing the Id.
        /// </summary>
        public string Id { get;set; }


        ///<summary>
        ///文件路径
        ///</summary>
        public string FilePath { get; set; }
    }

    /// <summary>
    /// One account ledger entry. The money fields are non-nullable decimals, so an omitted value
    /// reads as 0, not null. DataType is the only nullable number.
    /// </summary>
    public class AccountOrderLogRBO
    {
        /// <summary>
        /// 账户流水记录Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 账户Id
        /// </summary>
        public string AccountId { get; set; }

        /// <summary>
        /// 账户名称
        /// </summary>
        public string AccountName { get; set; }

        /// <summary>
        /// 数据类型编码
        /// </summary>
        public string DataTypeCode { get; set; }

        /// <summary>
        /// 数据类型名称
        /// </summary>
        public string DataTypeName { get; set; }

        /// <summary>
        /// 数据类型
        /// </summary>
        public int? DataType { get; set; }

        /// <summary>
        /// 数据编号
        /// </summary>
        public string DataNo { get; set; }

        /// <summary>
        /// 数据Id
        /// </summary>
        public string DataId { get; set; }

        /// <summary>
        /// 扩展数据
        /// </summary>
        public string ExtendData { get; set; }

        /// <summary>
        /// 变动金额
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 账户原始总共金额
        /// </summary>
        public decimal AccountOriginPrice { get; set; }

        /// <summary>
        /// 账户累计金额
        /// </summary>
        public decimal AccumulatePrice { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }


        ///<summary>
        ///添加时间
        ///</summary>
        public string AddTime { get; set; }
    }

    /// <summary>
    /// Totals for a filtered ledger. The amounts are decimal, so sums of cents stay exact: 0.10
    /// added ten times gives exactly 1.00, with no binary rounding.
    /// </summary>
    public class AccountOrderLogSummaryRBO
    {
        /// <summary>
        /// 流水总记录数
        /// </summary>
        public int OrderCount { get; set; }

        /// <summary>
        /// 总收入金额
        /// </summary>
        public decimal InComePrice { get; set; }

        /// <summary>
        /// 总支出金额
        /// </summary>
        public decimal ExpendPrice { get; set; }

        /// <summary>
        /// 剩余额度
        /// </summary>
        public decimal RemainPrice { get; set; }
    }

    /// <summary>
    /// 账户订单流水
    /// </summary>
    public class AccountRespRO
    {
        /// <summary>
        /// 账户编号
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 账户名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 账户原始金额（冻结金额）
        /// </summary>
        public decimal? OriginPrice { get; set; }

        /// <summary>
        /// 账户的总剩余金额
        /// </summary>
        public decimal? RemainPrice { get; set; }

        /// <summary>
        /// 账户的实际剩余金额
        /// </summary>
        public decimal? RealPrice { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public int? Enabled { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string LastUpdateTime { get; set; }
    }


    /// <summary>
    /// 账户简略信息列表
    /// </summary>
    public class AccountSimpleListReqRO
    {
        /// <summary>
        /// 启用状态
        /// </summary>
        public int? Enabled { get; set; }
    }


    /// <summary>
    /// Request that sets an account's OriginPrice. Because the field is a plain decimal, forgetting
    /// to set it leaves 0, not an absent value.
    /// </summary>
    public class AdjustOriginPriceRBO
    {
        /// <summary>
        /// Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 原始金额
        /// </summary>
        public decimal OriginPrice { get; set; }
    }

    /// <summary>
    /// Most members are nullable and stay null when the response omits them. Check ScanLoginStatus
    /// and NeedRegister before relying on AccessToken or RegisterTicket.
    /// </summary>
    public class LoginRBO
    {
        /// <summary>
        /// 扫码登录状态，5成功登录、4成功登录并扫码授权、3已失效、2已登录过、1未登录
        /// </summary>
        public int? ScanLoginStatus { get; set; }

        /// <summary>
        /// 是否需要注册  2不需要  1需要
        /// </summary>
        public int? NeedRegister { get; set; }

        /// <summary>
        /// 注册票据，只有当需要注册，才会返回
        /// </summary>
        public string RegisterTicket { get; set; }

        /// <summary>
        /// 访问的token
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// 当前的采购商编号
        /// </summary>
        public string PurchaserId { get; set; }

        /// <summary>
        /// 用户登录名
        /// </summary>
        public string PurchaserUsername { get; set; }

        /// <summary>
        /// 会话信息
        /// </summary>
        public LoginSessionRBO LoginSession { get; set; }

        /// <summary>
        /// 登录方式：1 账号密码登录 2 手机验证码登录（如果为登录状态，则此值应该为空）
        /// </summary>
        public int? LoginType { get; set; }

        /// <summary>
        /// 采购商的公司信息
        /// </summary>
        public PurchaserCompanyRespRO PurchaserCompany { get; set; }

        /// <summary>
        /// 采购商的权限列表(自上而下)
        /// </summary>
        public List<SysPermissionRBO> PermissionList { get; set; }

        /// <summary>
        /// 采购商的配置列表
        /// </summary>
        public List<PurchaserConfigRBO> PurchaserConfigList { get; set; }
        /// <summary>
        /// 系统数据字典列表
        /// </summary>
        public List<SysDataValueRBO> SysDataValueList { get; set; }
    }

    /// <summary>
    /// MemberType and Gender are nullable here, but Enabled and SerialNumber are not. An unset
    /// Enabled reads as 0, which its note defines as stopped.
    /// </summary>
    public class LoginSessionRBO
    {
        /// <summary>
        /// 用户编号
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 账户名
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// 账户密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string Nickname { get; set; }

        /// <summary>
        /// 头像Id
        /// </summary>
        public string Avatar { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 用户类型 1 普通用户 2 采购商
        /// </summary>
        public int? MemberType { get; set; }

        /// <summary>
        /// 性别 1 男 | 2 女
        /// </summary>
        public int? Gender { get; set; }

        /// <summary>
        /// 用户城市
        /// </summary>
        public string Region { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string DetailAddress { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int SerialNumber { get; set; }

        ///<summary>
        ///有效开始时间
        ///</summary> 
        public string EffectiveStartTime { get; set; }


        ///<summary>
        ///有效结束时间
        ///</summary> 
        public string EffectiveEndTime { get; set; }

        /// <summary>
        /// 启用状态 1 启用 | 0 停用
        /// </summary>
        public int Enabled { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string LastUpdateTime { get; set; }
    }

    /// <summary>
    /// ExchangeOrderPrice is double? here but decimal? in FarmerRBO. Moving a value between the two
    /// needs an explicit conversion.
    /// </summary>
    public class BuyerRBO
    {
        /// <summary>
        /// 客户编号
        /// </summary>
		public string Id { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
		public string Name { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
		public string Phone { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
		public string Description { get; set; }
        /// <summary>
        /// 换货订单数量
        /// </summary>
		public long? ExchangeOrderCount { get; set; }
        /// <summary>
        /// 换货订单容量 
        /// </summary>
		public double? ExchangeOrderVolume { get; set; }
        /// <summary>
        /// 换货订单金额 
        /// </summary>
		public double? ExchangeOrderPrice { get; set; }
        /// <summary>
        /// 最后一次换货订单的交易时间
        /// </summary>
		public string ExchangeLastTime { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
		public string AddTime { get; set; }
        /// <summary>
        /// 最后更新时间
        /// </summary>
		public string LastUpdateTime { get; set; }
    }

    /// <summary>
    /// Same two fields as DocUrlRespRO, but a distinct type, so one cannot be passed where the
    /// other is expected.
    /// </summary>
    public class DocUrlReqRO
    {
        /// <summary>
        /// 文档名称
        /// </summary>
        public string DocName { get; set; }

        /// <summary>
        /// 文档地址
        /// </summary>
        public string DocUrl { get; set; }

    }

    /// <summary>
    /// Response counterpart of DocUrlReqRO. Keep the field names identical if either changes.
    /// </summary>
    public class DocUrlRespRO
    {
        /// <summary>
        /// 文档名称
        /// </summary>
        public string DocName { get; set; }

        /// <summary>
        /// 文档地址
        /// </summary>
        public string DocUrl { get; set; }

    }

    /// <summary>
    /// 数据清除确认请求体
    /// </summary>
    public class DataClearConfirmReqRO
    {
        /// <summary>
        /// 结算验证码
        /// </summary>
        public string ValidCode { get; set; }
    }

    /// <summary>
    /// 数据清除确认响应体
    /// </summary>
    public class DataClearConfirmRespRO
    {
        /// <summary>
        /// 确认票据
        /// </summary>
        public string Ticket { get; set; }
    }

    /// <summary>
    /// 数据清除服务器请求体
    /// </summary>
    public class DataClearReqRO
    {
        /// <summary>
        /// 是否清除换货单
        /// </summary>
        public int ExchangeOrderClear { get; set; }

        /// <summary>
        /// 是否清除备货单
        /// </summary>
        public int StockOrderClear { get; set; }

        /// <summary>
        /// 是否清除库存数据
        /// </summary>
        public int StockClear { get; set; }

        /// <summary>
        /// 是否清除商品
        /// </summary>
        public int ProductClear { get; set; }

        /// <summary>
        /// 是否清除运输员
        /// </summary>
        public int ShipperClear { get; set; }

        /// <summary>
        /// 是否清除采购员账号
        /// </summary>
        public int UsernameClear { get; set; }

        /// <summary>
        /// 确认票据
        /// </summary>
        public string Ticket { get; set; }

        /// <summary>
        /// 确认字
        /// </summary>
        public string ConfirmWord { get; set; }
    }

    /// <summary>
    /// Behavior is non-nullable, so an omitted value reads as 0. TableData and Sign are carried as
    /// raw strings and are not parsed or checked in this class.
    /// </summary>
    public class DataEventRBO
    {
        /// <summary>
        /// 数据事件编号
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 事件编码
        /// </summary>
        public string EventCode { get; set; }

        /// <summary>
        /// 数据行为
        /// </summary>
        public int Behavior { get; set; }

        /// <summary>
        /// 表数据
        /// </summary>
        public string TableData { get; set; }

        /// <summary>
        /// 事件时间
        /// </summary>
        public string EventTime { get; set; }

        /// <summary>
        /// 签名信息
        /// </summary>
        public string Sign { get; set; }
    }

    /// <summary>
    /// 菜农
    /// </summary>
    public class FarmerRBO
    {
        /// <summary>
        /// 编号
        /// </summary>
		public string Id { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
		public string Name { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
		public string Phone { get; set; }
        /// <summary>
        /// 换货订单数量
        /// </summary>
		public long? ExchangeOrderCount { get; set; }
        /// <summary>
        /// 换货订单容量
        /// </summary>
		public double? ExchangeOrderVolume { get; set; }
        /// <summary>
        /// 换货订单金额
        /// </summary>
		public decimal? ExchangeOrderPrice { get; set; }
        /// <summary>
        /// 最后一次换货订单交易时间
        /// </summary>
		public string ExchangeLastTime { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
		public string Description { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
		public string AddTime { get; set; }
        /// <summary>
        /// 最后更新时间
        /// </summary>
		public string LastUpdateTime { get; set; }
    }
    /// <summary>
    /// 产品特色
    /// </summary>
    public class ProductFeatureRBO
    {
        /// <summary>
        /// 主键
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 产品编号
        /// </summary>
        public string ProductId { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public int? Sequence { get; set; }
        /// <summary>
        /// 准备单位重量
        /// </summary>
        public double? PrepareSingleVolume { get; set; }
        /// <summary>
        /// 指定准备单价
        /// </summary>
        public decimal? FixSinglePrice { get; set; }
        /// <summary>
        /// 级别差价
        /// </summary>
        public decimal? RankDifferPrice { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string LastUpdateTime { get; set; }
    }

    /// <summary>
    /// 产品信息
    /// </summary>
    public class ProductRespRO
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Image identifier kept alongside ImgUrl. Nothing in this class keeps the two in step.
        /// </summary>
        public string ImgId { get; set; }

        /// <summary>
        /// 图片路径
        /// </summary>
        public string ImgUrl { get; set; }

        /// <summary>
        /// 启用状态 0 已禁用 | 1 已启用
        /// </summary>
        public int? Enabled { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string LastUpdateTime { get; set; }
    }


    /// <summary>
    /// Both modes are plain ints, so an unset config reads as 0. That gives one-time zeroing for
    /// money and rounding for weight.
    /// </summary>
    public class PurchaserConfigClearingModeRBO
    {
        /// <summary>
        /// 0 一次性抹零 1 抹角分
        /// </summary>
        public int ClearingMoneyMode { get; set; }

        /// <summary>
        /// 0 四舍五入 1 抹去原始重量
        /// </summary>
        public int ClearingVolumeMode { get; set; }
    }

    /// <summary>
    /// Timeout is in minutes and applies to TimeType 1. For example, Timeout 15 means 15 × 60 = 900
    /// seconds if a timer counts seconds. An unset TimeType reads as 0, which matches neither
    /// documented mode.
    /// </summary>
    public class PurchaserConfigLockScreenRBO
    {
        /// <summary>
        /// 选择时间方式，1超时、2特定时段
        /// </summary>
        public int TimeType { get; set; }

        /// <summary>
        /// 超时时间，单位：分钟
        /// </summary>
        public int Timeout { get; set; }
    }

    /// <summary>
    /// The switch is an int, not a bool, so an unset value reads as 0.
    /// </summary>
    public class PurchaserConfigPoundBottomRBO
    {
        /// <summary>
        /// 底磅开关
        /// </summary>
        public int PoundBottomSwitch { get; set; }
    }

    /// <summary>
    /// Holds the setting only as the raw ConfigValue string; no typed form is kept here.
    /// </summary>
    public class PurchaserConfigPrepareSinglePriceRBO
    {
        /// <summary>
        /// 配置值
        /// </summary>
        public string ConfigValue { get; set; }
    }

    /// <summary>
    /// Every member is nullable, so null means not configured and each reader must choose its own
    /// default. For example, SmallPrinterCount null is not the same as 0 copies.
    /// </summary>
    public class PurchaserConfigPrinterRBO
    {
        /// <summary>
        /// 小磅打印次数
        /// </summary>
        public int? SmallPrinterCount { get; set; }

        /// <summary>
        /// 是否直接保存后自动打印
        /// </summary>
        public bool? SmallSaveAndAutoPrintChecked { get; set; }

        /// <summary>
        /// 是否打印公司
        /// </summary>
        public bool? SmallPrintCompanyNameChecked { get; set; }

        /// <summary>
        /// 是否打印联系人
        /// </summary>
        public bool? SmallPrintContactChecked { get; set; }

        /// <summary>
        /// 是否打印电话
        /// </summary>
        public bool? SmallPrintPhoneChecked { get; set; }

        /// <summary>
        /// 是否打印地址
        /// </summary>
        public bool? SmallPrintAddressChecked { get; set; }

        /// <summary>
        /// 单据类型 1 80纸 2 A4纸
        /// </summary>
        public int? SmallPageType { get; set; }

        /// <summary>
        /// Name of the printer driver. It is null when not configured.
        /// </summary>
        public string PrinterDriver { get; set; }
    }

    /// <summary>
    /// Pairs the raw ConfigValue with ProductRespRO items. PurchaserConfigSinglePriceVo has the
    /// same shape but uses ProductVo items.
    /// </summary>
    public class PurchaserConfigProductSinglePriceRBO
    {
        /// <summary>
        /// 配置值
        /// </summary>
        public string ConfigValue { get; set; }

        /// <summary>
        /// 组合后的产品信息集合
        /// </summary>
        public List<ProductRespRO> ProductList { get; set; }
    }

    /// <summary>
    /// Thresholds arrive as strings, so parse them before comparing. As strings, "10" sorts before
    /// "9", but as numbers 10 &gt; 9.
    /// </summary>
    public class PurchaserConfigWarningRBO
    {
        /// <summary>
        /// 单价管理预警值
        /// </summary>
        public string UnitPriceWarning { get; set; }

        /// <summary>
        /// 重量管理预警值
        /// </summary>
        public string RoughVolumeWarning { get; set; }

        /// <summary>
        /// 皮重预警值
        /// </summary>
        public string TareVolumeWarning { get; set; }
    }

    /// <summary>
    /// One login record. All times are kept as the strings received, and DeviceStatus stays null
    /// when omitted.
    /// </summary>
    public class PurchaserLoginLogRespRO
    {
        /// <summary>
        /// id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 城市Id
        /// </summary>
        public string CityId { get; set; }

        /// <summary>
        /// 城市名称
        /// </summary>
        public string CityName { get; set; }

        /// <summary>
        /// IP地址
        /// </summary>
        public string IpAddress { get; set; }

        /// <summary>
        /// 设备状态
        /// </summary>
        public int? DeviceStatus { get; set; }

        /// <summary>
        /// 设备驱动
        /// </summary>
        public string DeviceDriver { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>

        public string LastUpdateTime { get; set; }


    }

    /// <summary>
    /// Status is a plain int, so an unset value reads as 0, which its note defines as awaiting
    /// payment. The prices are nullable and are not derived from each other here.
    /// </summary>
    public class PurchaserMemberProductOrderRBO
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string Sn { get; set; }

        /// <summary>
        /// 子系统的会员产品编号
        /// </summary>
        public string MemberProductId { get; set; }

        /// <summary>
        /// 子系统的会员产品名称
        /// </summary>
        public string MemberProductName { get; set; }

        /// <summary>
        /// 子系统的会员产品简称
        /// </summary>
        public string MemberProductShortName { get; set; }

        /// <summary>
        /// 售价
        /// </summary>
        public decimal? SalePrice { get; set; }

        /// <summary>
        /// 节约金额
        /// </summary>
        public decimal? SavePrice { get; set; }

        /// <summary>
        /// 支付价格
        /// </summary>
        public decimal? PayPrice { get; set; }

        /// <summary>
        /// 支付时间
        /// </summary>
        public string PayTime { get; set; }

        /// <summary>
        /// 支付渠道
        /// </summary>
        public string PayChannel { get; set; }

        /// <summary>
        /// 状态 0 待支付 1 已支付
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string LastUpdateTime { get; set; }
    }

    /// <summary>
    /// Returned when a payment is started. It has the same product and price fields as the order,
    /// but no Status or PayTime, and adds PayUrl.
    /// </summary>
    public class PurchaserMemberProductPayOrderRBO
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string Sn { get; set; }

        /// <summary>
        /// 子系统的会员产品编号
        /// </summary>
        public string MemberProductId { get; set; }

        /// <summary>
        /// 子系统的会员产品名称
        /// </summary>
        public string MemberProductName { get; set; }

        /// <summary>
        /// 子系统的会员产品简称
        /// </summary>
        public string MemberProductShortName { get; set; }

        /// <summary>
        /// 售价
        /// </summary>
        public decimal? SalePrice { get; set; }

        /// <summary>
        /// 节约金额
        /// </summary>
        public decimal? SavePrice { get; set; }

        ///<summary>
        ///支付渠道
        ///</summary>
        public string PayChannel { get; set; }

        /// <summary>
        /// 支付地址
        /// </summary>
        public string PayUrl { get; set; }
    }

    /// <summary>
    /// HostType is a plain int, so an unset value reads as 0, which is neither 1 (static) nor 2
    /// (dynamic).
    /// </summary>
    public class PurchaserMenuRBO
    {
        /// <summary>
        /// 主键
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 采购商编号
        /// </summary>
        public string PurchaserId { get; set; }

        /// <summary>
        /// 菜单编号
        /// </summary>
        public string MenuId { get; set; }

        /// <summary>
        /// 系统的菜单编号
        /// </summary>
        public string MenuSn { get; set; }

        /// <summary>
        /// 菜单名称
        /// </summary>
        public string MenuName { get; set; }

        /// <summary>
        /// 访问路径
        /// </summary>
        public string AccessPath { get; set; }

        /// <summary>
        /// 托管方式 1 静态 2 动态
        /// </summary>
        public int HostType { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public int Enabled { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string LastUpdateTime { get; set; }
    }



    /// <summary>
    /// PrivilegeDataType 0 means other, so an unset value cannot be told apart from a real "other".
    /// PrivilegeValue is a string whose meaning depends on that type.
    /// </summary>
    public class PurchaserPrivilegeRBO
    {
        /// <summary>
        /// 主键
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 采购商编号
        /// </summary>
        public string PurchaserId { get; set; }

        /// <summary>
        /// 权限编号(系统)
        /// </summary>
        public string PrivilegeId { get; set; }

        /// <summary>
        /// 权限编号(系统)
        /// </summary>
        public string PrivilegeSn { get; set; }

        /// <summary>
        /// 权限编号(系统) 系统权限值的类型，0其他，1水果蔬菜采购版权限功能点，2声音权限，3配置项权限，4子系统权限
        /// </summary>
        public int PrivilegeDataType { get; set; }

        /// <summary>
        /// 权限名称(系统)
        /// </summary>
        public string PrivilegeName { get; set; }

        /// <summary>
        /// 权限值(系统)
        /// </summary>
        public string PrivilegeValue { get; set; }

        /// <summary>
        /// 启用状态
        /// </summary>
        public int Enabled { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string LastUpdateTime { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        public int Deleted { get; set; }

    }

    /// <summary>
    /// MemberType and Gender are non-nullable here, unlike in LoginSessionRBO, so unset reads as 0.
    /// The two classes also document different meanings for MemberType 1 and 2.
    /// </summary>
    public class PurchaserRBO
    {
        /// <summary>
        /// 主键
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 登录名
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string Nickname { get; set; }

        /// <summary>
        /// 头像URL
        /// </summary>
        public string Avatar { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 用户类型，1权限用户，2用户
        /// </summary>
        public int MemberType { get; set; }

        /// <summary>
        /// 性别，1男，2女
        /// </summary>
        public int Gender { get; set; }

        /// <summary>
        /// 所在城市
        /// </summary>
        public string Region { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string DetailAddress { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 有效开始时间
        /// </summary>
        public string EffectiveStartTime { get; set; }

        /// <summary>
        /// 有效结束时间
        /// </summary>
        public string EffectiveEndTime { get; set; }

        /// <summary>
        /// 启用状态 0 已禁用 | 1 已启用
        /// </summary>
        public int Enabled { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string LastUpdateTime { get; set; }
    }

    /// <summary>
    /// Combines every permission type with the purchaser's roles. Each role also carries its own
    /// SysPermissionTypeList.
    /// </summary>
    public class PurchaserRolePermissionRBO
    {
        /// <summary>
        /// These are public fields, not properties. Code that reflects only over properties, such
        /// as Windows Forms data binding, will not see them.
        /// </summary>
        public List<SysPermissionTypeRBO> SysPermissionTypeList;
        /// <summary>
        /// Like the field above, this is a field, so property-based binding skips it. It can be
        /// null as well as empty.
        /// </summary>
        public List<PurchaserRoleRBO> PurchaserRoleList;
    }
    /// <summary>
    /// 采购商角色
    /// </summary>
    public class PurchaserRoleRBO
    {
        /// <summary>
        /// 角色Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 角色名称
        /// </summary>
        public string RoleName { get; set; }

        /// <summary>
        /// 角色描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 角色状态 1 启用，2 禁用
        /// </summary>
        public int? Status { get; set; }

        /// <summary>
        /// 采购商主键
        /// </summary>
        public string PurchaserId { get; set; }

        /// <summary>
        /// 引用的权限类型列表
        /// </summary>
        public List<SysPermissionTypeRBO> SysPermissionTypeList { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string LastUpdateTime { get; set; }
    }

    /// <summary>
    /// Nullable counterpart of ShipperVo. Null Enabled, Deleted or RemainVolume must be given a
    /// default when copied into ShipperVo's non-nullable members.
    /// </summary>
    public class ShipperRespRO
    {
        /// <summary>
        /// Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 启用状态，0已禁用，1已启用
        /// </summary>
        public int? Enabled { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 剩余体积/重量
        /// </summary>
        public double? RemainVolume { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string LastUpdateTime { get; set; }

        /// <summary>
        /// 删除状态，0未删除，1已删除
        /// </summary>
        public int? Deleted { get; set; }
    }

    /// <summary>
    /// 系统数据字典返回实体
    /// </summary>
    public class SysDataValueRBO
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string DataName { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public string DataValue { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string DataCode { get; set; }

        /// <summary>
        /// 数据组名称
        /// </summary>
        public string DataGroupName { get; set; }

        ///<summary>
        ///父id
        ///</summary>
        public string ParentId { get; set; }


        ///<summary>
        ///添加时间
        ///</summary>
        public string AddTime { get; set; }
    }

    /// <summary>
    /// InfoType is non-nullable, so an unset value reads as 0. Content is kept as the text
    /// received.
    /// </summary>
    public class SysInfoRBO
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 信息类型
        /// </summary>
        public int InfoType { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string LastUpdateTime { get; set; }
    }

    /// <summary>
    /// The prices here are non-nullable decimals, while the member-product order classes use
    /// decimal?. Copying from an order into this class needs a null default.
    /// </summary>
    public class SysMemberProductRBO
    {

        /// <summary>
        /// 主键
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 简称
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 售价
        /// </summary>
        public decimal SalePrice { get; set; }

        /// <summary>
        /// 节约金额
        /// </summary>
        public decimal SavePrice { get; set; }

        /// <summary>
        /// 启用状态 0 已禁用 | 1 已启用
        /// </summary>
        public int Enabled { get; set; }

        /// <summary>
        /// 推荐状态 1 已推荐 | 0 未推荐
        /// </summary>
        public int Recommended { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string LastUpdateTime { get; set; }

        /// <summary>
        /// 删除状态，0未删除，1已删除
        /// </summary>
        public int Deleted { get; set; }
    }

    /// <summary>
    /// 系统权限
    /// </summary>
    public class SysPermissionRBO
    {
        /// <summary>
        /// Referenced by nothing in this class. PermsTypeId below holds the Id of a
        /// SysPermissionTypeRBO.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Display name of the permission. PermsCode and PermsValue carry its code and value
        /// separately.
        /// </summary>
        public string PermsName { get; set; }
        /// <summary>
        /// 权限值
        /// </summary>
        public string PermsValue { get; set; }
        /// <summary>
        /// 权限编码
        /// </summary>
        public string PermsCode { get; set; }

        /// <summary>
        /// 权限类型 编号
        /// </summary>
        public string PermsTypeId { get; set; }

        /// <summary>
        /// 是否选中的状态 1 选中 0 未选中
        /// </summary>
        public int? Selected { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string LastUpdateTime { get; set; }
    }

    /// <summary>
    /// 系统权限类型
    /// </summary>
    public class SysPermissionTypeRBO
    {
        /// <summary>
        /// SysPermissionRBO.PermsTypeId refers to this Id. SysPermissionList nests the permissions
        /// of this type and may be null.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 权限类型名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string LastUpdateTime { get; set; }

        /// <summary>
        /// 系统权限列表
        /// </summary>
        public List<SysPermissionRBO> SysPermissionList { get; set; }
    }

    /// <summary>
    /// 采购商转入账户信息
    /// </summary>
    public class TransferAccountRBO
    {
        /// <summary>
        /// 原账户Id
        /// </summary>
        public string FromAccountId { get; set; }

        /// <summary>
        /// 目标账户Id
        /// </summary>
        public string ToAccountId { get; set; }

        /// <summary>
        /// 转入金额
        /// </summary>
        public decimal TransferPrice { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Description { get; set; }
    }
    /// <summary>
    /// Same shape as PurchaserConfigProductSinglePriceRBO, but holds ProductVo items instead of
    /// ProductRespRO.
    /// </summary>
    public class PurchaserConfigSinglePriceVo
    {
        /// <summary>
        /// 配置值
        /// </summary>
        public string ConfigValue { get; set; }

        /// <summary>
        /// 组合后的产品信息集合
        /// </summary>
        public List<ProductVo> ProductList { get; set; }
    }
}

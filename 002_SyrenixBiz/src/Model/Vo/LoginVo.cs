using Syrenix.Biz.Model.Remote;
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    /**
     * 登陆返回对象
     */
    public partial class LoginVo
    {
        //是否需要登记（只有登陆成功会返回需要登记属性）
        public int? NeedRegister { get; set; }
        //登记通行证
        public string RegisterTicket { get; set; }
        //Token令牌
        public string AccessToken { get; set; }
        //采购商ID
        public string PurchaserId { get; set; }
        //采购商名称
        public string PurchaserUsername { get; set; }
        //账户信息
        public LoginSessionRBO LoginSession { get; set; }
        //登陆类型（1-登陆成功，2-登陆失效）
        public int? LoginType { get; set; }
        //采购商信息
        public PurchaserCompanyRespRO PurchaserCompany { get; set; }
        //权限菜单列表
        public List<SysPermissionRBO> PermissionList { get; set; }
        //采购商配置列表
        public List<PurchaserConfigRBO> PurchaserConfigList { get; set; }
        //系统数据字典列表
        public List<SysDataValueRBO> SysDataValueList { get; set; }
    }
}

namespace Syrenix.Biz.Model.Vo
{
    /**
     * 登陆账户信息对象
     */
    public partial class LoginSessionVo
    {
        //账户ID
        public string Id { get; set; }
        //登陆用户名
        public string Username { get; set; }
        //登陆密码
        public string Password { get; set; }
        //昵称
        public string Nickname { get; set; }
        //头像地址
        public string Avatar { get; set; }
        //手机号码
        public string Phone { get; set; }
        //会员类型（512采购商，513普通会员，514专业会员）
        public int? MemberType { get; set; }
        //性别（参考Gender）
        public int? Gender { get; set; }
        //所属地区
        public string Region { get; set; }
        //常驻地址
        public string Address { get; set; }
        //详细地址
        public string DetailAddress { get; set; }
        //描述
        public string Description { get; set; }
        //序列号
        public int SerialNumber { get; set; }
        //生效开始时间
        public string EffectiveStartTime { get; set; }
        //生效结束时间
        public string EffectiveEndTime { get; set; }
        //启用
        public int Enabled { get; set; }
        //添加时间
        public string AddTime { get; set; }
        //最近一次更新时间
        public string LastUpdateTime { get; set; }
    }
}

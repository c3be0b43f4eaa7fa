namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 通讯录
    /// </summary>
    public class PhoneBookRBO
    {
        /// <summary> 
        /// ID  
        /// </summary>
        public string Id { get; set; }

        /// <summary> 
        /// 通讯录联系人姓名 
        /// </summary>
        public string ContactName { get; set; }

        /// <summary> 
        /// 通讯录联系人电话 
        /// </summary>
        public string ContactPhone { get; set; }

        /// <summary> 
        /// 性别，1男，0女 
        /// </summary>
        public int? Gender { get; set; }

        /// <summary> 
        /// 通讯录分组ID 
        /// </summary>  
        public string PhoneBookGroupId { get; set; }

        /// <summary> 
        /// 通讯录分组名称 
        /// </summary>  
        public string PhoneBookGroupName { get; set; }

        /// <summary> 
        /// 地址 
        /// </summary>  
        public string Address { get; set; }

        /// <summary> 
        /// 备注 
        /// </summary>  
        public string Remark { get; set; }

        /// <summary> 
        /// 添加人 
        /// </summary>  
        public string WorkerId { get; set; }

        /// <summary> 
        /// 添加人名称 
        /// </summary>  
        public string WorkerName { get; set; }

        /// <summary> 
        /// 收货账号主键ID
        /// </summary>  
        public long? PurchaserId { get; set; }

        /// <summary> 
        /// 添加时间 
        /// </summary>  
        public string AddTime { get; set; }

        /// <summary> 
        /// 最后一次修改时间 
        /// </summary>  
        public string LastUpdateTime { get; set; }
    }
}

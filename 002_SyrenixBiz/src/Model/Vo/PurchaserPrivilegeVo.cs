/*
 * Plain serializable record that links a purchaser to one privilege. The privilege's value is kept
 * as a string, with PrivilegeDataType held as an int code beside it.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 购买者权限Vo对象
    /// </summary>
	[Serializable()]
    public class PurchaserPrivilegeVo
    {
        public string Id { get; set; }
		
		public string PurchaserId { get; set; }
		
		public string PrivilegeId { get; set; }
		
		public string PrivilegeSn { get; set; }

        public int PrivilegeDataType { get; set; }
		
		public string PrivilegeName { get; set; }
		
		public string PrivilegeValue { get; set; }

        public int Enabled { get; set; }

        public string AddTime { get; set; }
        public string LastUpdateTime { get; set; }
        public int Deleted { get; set; }
    }
}

/*
 * Plain serializable record that links a purchaser to one menu. It carries the menu's id, Sn, name
 * and access path, with HostType and Enabled as int codes.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 购买者菜单Vo对象
    /// </summary>
	[Serializable()]
    public class PurchaserMenuVo
    {
        public string Id { get; set; }
		
		public string PurchaserId { get; set; }
		
		public string MenuId { get; set; }
		
		public string MenuSn { get; set; }
		
		public string MenuName { get; set; }
		
		public string AccessPath { get; set; }

        public int HostType { get; set; }

        public int Enabled { get; set; }

        public string AddTime { get; set; }
        public string LastUpdateTime { get; set; }
    }
}

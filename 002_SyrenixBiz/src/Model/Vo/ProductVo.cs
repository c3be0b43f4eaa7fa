/*
 * Plain serializable product data with no decorator attributes. The picture can be held both as a
 * URL string and as raw bytes.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 产品Vo对象
    /// </summary>
	[Serializable()]
    public class ProductVo
    {
        public string Id { get; set; }
		
		public string Name { get; set; }
		
		public string ImageUrl { get; set; }
		
		public byte[] Image { get; set; }

        public int Enabled { get; set; }

        public string AddTime { get; set; }
        public string LastUpdateTime { get; set; }
        public int deleted { get; set; }
    }
}

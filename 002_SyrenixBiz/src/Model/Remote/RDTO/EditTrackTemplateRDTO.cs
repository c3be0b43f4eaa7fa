using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
	/// <summary>
	/// 修改产品追踪模板
	/// </summary>
	public class EditTrackTemplateRDTO
	{
		/// <summary>
		/// Id
		/// </summary>
		public long Id { get; set; }
		/// <summary>
		/// 模板名称
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		/// 产品名称
		/// </summary>
		public string ProductName { get; set; }
		/// <summary>
		/// 产品产地一级代码
		/// </summary>
		public string ProductProvinceCode { get; set; }
		/// <summary>
		/// 产品产地一级名称
		/// </summary>
		public string ProductProvinceName { get; set; }
		/// <summary>
		/// 产品产地二级代码
		/// </summary>
		public string ProductCityCode { get; set; }
		/// <summary>
		/// 产品产地二级名称
		/// </summary>
		public string ProductCityName { get; set; }
		/// <summary>
		/// 产品产地三级代码
		/// </summary>
		public string ProductDistrictCode { get; set; }
		/// <summary>
		/// 产品产地三级名称
		/// </summary>
		public string ProductDistrictName { get; set; }
		/// <summary>
		/// 产品保质期
		/// </summary>
		public int? QualityExpiration { get; set; }
		/// <summary>
		/// 产品上架日期
		/// </summary>
		public string ListingDate { get; set; }
		/// <summary>
		/// 单位名称
		/// </summary>
		public string EnterpriseName { get; set; }
		/// <summary>
		/// 单位地点一级代码
		/// </summary>
		public string EnterpriseProvinceCode { get; set; }
		/// <summary>
		/// 单位地点一级名称
		/// </summary>
		public string EnterpriseProvinceName { get; set; }
		/// <summary>
		/// 单位地点二级代码
		/// </summary>
		public string EnterpriseCityCode { get; set; }
		/// <summary>
		/// 单位地点二级名称
		/// </summary>
		public string EnterpriseCityName { get; set; }
		/// <summary>
		/// 单位地点三级代码
		/// </summary>
		public string EnterpriseDistrictCode { get; set; }
		/// <summary>
		/// 单位地点三级名称
		/// </summary>
		public string EnterpriseDistrictName { get; set; }
		/// <summary>
		/// 单位地点街道
		/// </summary>
		public string EnterpriseAddress { get; set; }
		/// <summary>
		/// 单位简介
		/// </summary>
		public string EnterpriseDescription { get; set; }
		/// <summary>
		/// 明细
		/// </summary>
		public List<EditTrackRouteRDTO> TrackRouteList { get; set; }
	}
}

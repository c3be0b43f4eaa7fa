namespace Syrenix.Biz.Service
{
    using System.Collections.Generic;
    using Syrenix.Biz.Model.Vo;

    /// <summary>
    /// The fixed choices the pages offer: enabled states, buyer order-count ranges, staff status
    /// and gender, lunar day names and the texts of traceability steps.
    /// </summary>
    public class DataConstantService
    {
        /// <summary>
        /// 农历日名，下标为农历日（1 到 30）
        /// </summary>
        public static readonly string[] DayLunarNames =
        {
            "", "初一", "初二", "初三", "初四", "初五", "初六", "初七", "初八", "初九", "初十",
            "十一", "十二", "十三", "十四", "十五", "十六", "十七", "十八", "十九", "二十",
            "廿一", "廿二", "廿三", "廿四", "廿五", "廿六", "廿七", "廿八", "廿九", "三十"
        };

        /// <summary>
        /// 员工状态：0 正常，1 删除
        /// </summary>
        public static readonly Dictionary<int, string> StatusDictionary = new Dictionary<int, string> { { 0, "正常" }, { 1, "删除" } };

        /// <summary>
        /// 性别：1 男，0 女
        /// </summary>
        public static readonly Dictionary<int, string> GenderDictionary = new Dictionary<int, string> { { 1, "男" }, { 0, "女" } };

        /// <summary>
        /// 追溯步骤文本及其编号；"#省市县镇"、"#公司名称" 由页面换成模板的地区与企业
        /// </summary>
        public static readonly Dictionary<string, int> TrackTextDictionary = new Dictionary<string, int>
        {
            { "产品在#省市县镇种植", 1 },
            { "#公司名称采收", 2 },
            { "#公司名称检验合格", 3 },
            { "#公司名称包装入库", 4 },
            { "物流运输", 5 },
            { "到达销售网点", 6 }
        };

        /**
         * 启用状态：名称与取值
         */
        public Dictionary<string, int> GetEnableDictionary()
        {
            return new Dictionary<string, int> { { "启用", 1 }, { "禁用", 0 } };
        }

        /**
         * 买家交易次数的筛选区间，取值为"起,止"，-1 表示不限
         */
        public List<DataConstantVo> GetBizCounts()
        {
            return new List<DataConstantVo>
            {
                new DataConstantVo { DataName = "全部", DataValue = "-1,-1" },
                new DataConstantVo { DataName = "未交易", DataValue = "0,0" },
                new DataConstantVo { DataName = "1-10次", DataValue = "1,10" },
                new DataConstantVo { DataName = "11-50次", DataValue = "11,50" },
                new DataConstantVo { DataName = "50次以上", DataValue = "51,-1" }
            };
        }
    }
}

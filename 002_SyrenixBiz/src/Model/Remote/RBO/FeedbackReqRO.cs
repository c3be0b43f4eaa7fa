namespace Syrenix.Biz.Model.Remote.RBO
{
    using System.Collections.Generic;

    /// <summary>
    /// 意见反馈Req
    /// </summary>
    public class FeedbackReqRO
    {
        /// <summary>
        /// 联系方式
        /// </summary>
        public string Contact { get; set; }

        /// <summary>
        /// 反馈内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 图片列表
        /// </summary>
        public List<string> ImageList;
    }
}

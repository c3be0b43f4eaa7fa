namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 新建记事本
    /// </summary>
    public class AddNotepadRDTO
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 是否置顶
        /// </summary>
        public int Top { get; set; }
        /// <summary>
        /// 仅自己可见
        /// </summary>
        public int MySelf { get; set; }
    }
}

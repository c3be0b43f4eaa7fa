namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// Request body for editing a note. Myself is spelled differently from MySelf in
    /// AddNotepadRDTO, so name-matching mappers may not map one to the other.
    /// </summary>
    public class EditNotepadRDTO
    {
        /// <summary>
        /// id
        /// </summary>
        public string Id { get; set; }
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
        /// 是否仅自己可见
        /// </summary>
        public int Myself { get; set; }
    }
}

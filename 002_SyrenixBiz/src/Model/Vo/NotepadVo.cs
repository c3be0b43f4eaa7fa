/*
 * Carries a titled text entry with id, owner id and name, and add and update times as strings.
 * Myself and Top are nullable ints, so null differs from zero.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class NotepadVo
    {
        public string AddTime { get; set; }

        public string Content { get; set; }

        public string Id { get; set; }

        public string LastUpdateTime { get; set; }

        public int? Myself { get; set; }

        public string Title { get; set; }

        public int? Top { get; set; }

        public string UserId { get; set; }

        public string UserName { get; set; }
    }
}

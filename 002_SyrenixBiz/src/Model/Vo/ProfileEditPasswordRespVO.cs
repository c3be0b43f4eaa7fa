namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from ProfileEditPasswordRespRO.
    /// </summary>
    public class ProfileEditPasswordRespVO
    {
        public string ChangeTime { get; set; }

        public string Phone { get; set; }
    }
}

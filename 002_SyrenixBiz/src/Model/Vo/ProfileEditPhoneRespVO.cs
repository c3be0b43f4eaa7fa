namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from ProfileEditPhoneRespRO.
    /// </summary>
    public class ProfileEditPhoneRespVO
    {
        public string ChangeTime { get; set; }

        public string Phone { get; set; }
    }
}

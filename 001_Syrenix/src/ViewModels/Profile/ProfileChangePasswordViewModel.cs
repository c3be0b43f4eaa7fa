/*
 * Binds a username, a verification code and a code timeout for a password-change form.
 */
namespace Syrenix.ViewModels.Profile
{
    /// <summary>
    /// 视图模型：ProfileChangePasswordDialog
    /// </summary>
    public class ProfileChangePasswordViewModel : PropertyChangedBase
    {
        string username;
        public string Username { get { return username; } set { username = value; NotifyPropertyChanged("Username"); } }

        string validCode;
        public string ValidCode { get { return validCode; } set { validCode = value; NotifyPropertyChanged("ValidCode"); } }

        /// <summary>
        /// A plain int with no countdown logic here; whatever runs the timer must set it again on
        /// each tick, and each assignment raises PropertyChanged so the bound text updates.
        /// </summary>
        int codeTimeout;
        public int CodeTimeout { get { return codeTimeout; } set { codeTimeout = value; NotifyPropertyChanged("CodeTimeout"); } }
    }
}

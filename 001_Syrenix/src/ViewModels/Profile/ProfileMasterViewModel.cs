/*
 * Summary data for a profile header: username, member type, join time, avatar, phone and a safety
 * rank, each raising PropertyChanged when set.
 */
namespace Syrenix.ViewModels.Profile
{
    /// <summary>
    /// 视图模型：ProfileMasterPage
    /// </summary>
    public class ProfileMasterViewModel : PropertyChangedBase
    {
        string username;
        public string Username { get { return username; } set { username = value; NotifyPropertyChanged("Username"); } }

        /// <summary>
        /// MemberType and SafeRank are plain ints; this class attaches no labels or limits to their
        /// values.
        /// </summary>
        int memberType;
        public int MemberType { get { return memberType; } set { memberType = value; NotifyPropertyChanged("MemberType"); } }

        string addTime;
        public string AddTime { get { return addTime; } set { addTime = value; NotifyPropertyChanged("AddTime"); } }

        string avatar;
        public string Avatar { get { return avatar; } set { avatar = value; NotifyPropertyChanged("Avatar"); } }

        string phone;
        public string Phone { get { return phone; } set { phone = value; NotifyPropertyChanged("Phone"); } }

        int safeRank;
        public int SafeRank { get { return safeRank; } set { safeRank = value; NotifyPropertyChanged("SafeRank"); } }
    }
}

/*
 * Carries one region record for binding: a nullable Id, Code, Name, ShortName and SuperCode, each
 * setter raising a change notice.
 */
namespace Syrenix.ViewModels
{
    /// <summary>
    /// 视图模型：ProfileBaseInfoPage
    /// </summary>
    public class RegionViewModel : PropertyChangedBase
    {
        int? id;
        public int? Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string code;
        public string Code { get { return code; } set { code = value; NotifyPropertyChanged("Code"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        string shortName;
        public string ShortName { get { return shortName; } set { shortName = value; NotifyPropertyChanged("ShortName"); } }

        /// <summary>
        /// SuperCode is a plain string; nothing here looks it up or checks that it matches another
        /// region's Code.
        /// </summary>
        string superCode;
        public string SuperCode { get { return superCode; } set { superCode = value; NotifyPropertyChanged("SuperCode"); } }
    }
}

/*
 * A contact group with id, name, sort sequence and add time; the add time is held as a string, so
 * it is shown as given and not parsed or formatted here.
 */
namespace Syrenix.ViewModels.MyApp.Contacts
{
    /// <summary>
    /// 视图模型：phonebookmovedialog
    /// </summary>
    public class PhoneBookGroupViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        int sequence;
        public int Sequence { get { return sequence; } set { sequence = value; NotifyPropertyChanged("Sequence"); } }

        string addTime;
        public string AddTime { get { return addTime; } set { addTime = value; NotifyPropertyChanged("AddTime"); } }
    }
}

namespace Syrenix.ViewModels.MyApp.Tally
{
    /// <summary>
    /// 视图模型：TallyPayeeEditDialog
    /// </summary>
    public class TallyPayeeViewModel : PropertyChangedBase
    {
        long id;
        public long Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }
    }
}

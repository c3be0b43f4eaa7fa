namespace Syrenix.ViewModels.MyApp.Tally
{
    /// <summary>
    /// 视图模型：TallyPayerEditDialog
    /// </summary>
    public class TallyPayerViewModel : PropertyChangedBase
    {
        long id;
        public long Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }
    }
}

namespace Syrenix.ViewModels.PurchaseSale.Report
{
    /// <summary>
    /// 视图模型：ReportMainViewModel
    /// </summary>
    public class DataChartPointViewModel : PropertyChangedBase
    {
        object pointGeometry;
        public object PointGeometry { get { return pointGeometry; } set { pointGeometry = value; NotifyPropertyChanged("PointGeometry"); } }

        object stroke;
        public object Stroke { get { return stroke; } set { stroke = value; NotifyPropertyChanged("Stroke"); } }

        object strokeThickness;
        public object StrokeThickness { get { return strokeThickness; } set { strokeThickness = value; NotifyPropertyChanged("StrokeThickness"); } }

        object fill;
        public object Fill { get { return fill; } set { fill = value; NotifyPropertyChanged("Fill"); } }

        string title;
        public string Title { get { return title; } set { title = value; NotifyPropertyChanged("Title"); } }

        int participation;
        public int Participation { get { return participation; } set { participation = value; NotifyPropertyChanged("Participation"); } }

        int dataValue;
        public int DataValue { get { return dataValue; } set { dataValue = value; NotifyPropertyChanged("DataValue"); } }
    }
}

/*
 * Describes one chart point or legend entry with WPF drawing values: a Geometry marker, stroke
 * brush and thickness, fill brush, a title, a participation value and the data value. Each setter
 * raises PropertyChanged.
 */
using System.Windows.Media;

namespace Syrenix.ViewModels.PurchaseSale.Report
{
    /// <summary>
    /// 视图模型：ReportMainViewModel
    /// </summary>
    public class DataChartPointViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Geometry and Brush are WPF objects held by reference; assigning a new one raises
        /// PropertyChanged here, while editing the existing instance raises nothing from this
        /// class.
        /// </summary>
        Geometry pointGeometry;
        public Geometry PointGeometry { get { return pointGeometry; } set { pointGeometry = value; NotifyPropertyChanged("PointGeometry"); } }

        Brush stroke;
        public Brush Stroke { get { return stroke; } set { stroke = value; NotifyPropertyChanged("Stroke"); } }

        double strokeThickness;
        public double StrokeThickness { get { return strokeThickness; } set { strokeThickness = value; NotifyPropertyChanged("StrokeThickness"); } }

        Brush fill;
        public Brush Fill { get { return fill; } set { fill = value; NotifyPropertyChanged("Fill"); } }

        string title;
        public string Title { get { return title; } set { title = value; NotifyPropertyChanged("Title"); } }

        /// <summary>
        /// Participation and DataValue are separate doubles; neither is computed from the other
        /// here, so whatever fills the point keeps them in step.
        /// </summary>
        double participation;
        public double Participation { get { return participation; } set { participation = value; NotifyPropertyChanged("Participation"); } }

        double dataValue;
        public double DataValue { get { return dataValue; } set { dataValue = value; NotifyPropertyChanged("DataValue"); } }
    }
}

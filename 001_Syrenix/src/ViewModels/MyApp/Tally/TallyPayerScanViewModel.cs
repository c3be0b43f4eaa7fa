/*
 * Holds the payer list page's filter inputs (a keyword and an optional time range) together with
 * the collection of rows shown for them.
 */
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Tally
{
    /// <summary>
    /// 视图模型：TallyPayerScanPage
    /// </summary>
    public class TallyPayerScanViewModel : PropertyChangedBase
    {
        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        /// <summary>
        /// Both bounds are nullable, so either end of the range can stay open. Nothing here checks
        /// that StartTime comes before EndTime.
        /// </summary>
        DateTime? startTime;
        public DateTime? StartTime { get { return startTime; } set { startTime = value; NotifyPropertyChanged("StartTime"); } }

        DateTime? endTime;
        public DateTime? EndTime { get { return endTime; } set { endTime = value; NotifyPropertyChanged("EndTime"); } }

        /// <summary>
        /// Starts empty rather than null. Replacing the whole collection notifies TallyPayers,
        /// while item adds and removes rely on the collection's own change events.
        /// </summary>
        ObservableCollection<TallyPayerViewModel> tallyPayers = new ObservableCollection<TallyPayerViewModel>();
        public ObservableCollection<TallyPayerViewModel> TallyPayers { get { return tallyPayers; } set { tallyPayers = value; NotifyPropertyChanged("TallyPayers"); } }
    }
}

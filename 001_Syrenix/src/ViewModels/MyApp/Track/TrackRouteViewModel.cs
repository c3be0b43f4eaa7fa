using System;
using System.Collections.Generic;

namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackStartPrintRoutePage
    /// </summary>
    public class TrackRouteViewModel : PropertyChangedBase
    {
        Dictionary<string, string> translationDocTexts;
        public Dictionary<string, string> TranslationDocTexts { get { return translationDocTexts; } set { translationDocTexts = value; NotifyPropertyChanged("TranslationDocTexts"); } }

        int id;
        public int Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string docName;
        public string DocName { get { return docName; } set { docName = value; NotifyPropertyChanged("DocName"); } }

        DateTime trackTime;
        public DateTime TrackTime { get { return trackTime; } set { trackTime = value; NotifyPropertyChanged("TrackTime"); } }

        int sequence;
        public int Sequence { get { return sequence; } set { sequence = value; NotifyPropertyChanged("Sequence"); } }

        bool firstIndex;
        public bool FirstIndex { get { return firstIndex; } set { firstIndex = value; NotifyPropertyChanged("FirstIndex"); } }

        bool lastIndex;
        public bool LastIndex { get { return lastIndex; } set { lastIndex = value; NotifyPropertyChanged("LastIndex"); } }
    }
}

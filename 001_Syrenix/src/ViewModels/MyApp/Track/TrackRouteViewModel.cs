/*
 * One route node of a template. It holds the node's text, time, position flags and sequence, and
 * derives a display text by substituting placeholders from a dictionary. Each setter notifies by
 * the property's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syrenix.ViewModels.MyApp.Track
{
    /// <summary>
    /// 视图模型：TrackStartPrintRoutePage
    /// </summary>
    public class TrackRouteViewModel : PropertyChangedBase
    {
        /// <summary>
        /// TranslatedDocName applies the pairs one at a time, in the dictionary's enumeration
        /// order, replacing each key found in DocName with its value. A later pair therefore also
        /// sees text produced by earlier ones. For example, DocName "From #X to #Y" with
        /// {"#X":"A","#Y":"B"} gives "From A to B". If either the dictionary or DocName is null,
        /// DocName is returned unchanged. A key that is an empty string makes string.Replace throw.
        /// </summary>
        Dictionary<string, string> translationDocTexts;
        public Dictionary<string, string> TranslationDocTexts { get { return translationDocTexts; } set { translationDocTexts = value; NotifyPropertyChanged("TranslationDocTexts"); } }

        long id;
        public long Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string docName;
        /// <summary>
        /// This setter also raises the TranslatedDocName notification, because that value is
        /// computed from DocName. The TranslationDocTexts setter raises only its own name.
        /// </summary>
        public string DocName { get { return docName; } set { docName = value; NotifyPropertyChanged("DocName"); NotifyPropertyChanged("TranslatedDocName"); } }

        /// <summary>
        /// 显示的节点文本：DocName 中的 #省市县镇、#公司名称 换成 TranslationDocTexts 里模板的地区与企业
        /// </summary>
        public string TranslatedDocName { get { return TranslationDocTexts == null || DocName == null ? DocName : TranslationDocTexts.Aggregate(DocName, (text, x) => text.Replace(x.Key, x.Value)); } }

        DateTime? trackTime;
        public DateTime? TrackTime { get { return trackTime; } set { trackTime = value; NotifyPropertyChanged("TrackTime"); } }

        int sequence;
        public int Sequence { get { return sequence; } set { sequence = value; NotifyPropertyChanged("Sequence"); } }

        /// <summary>
        /// FirstIndex and LastIndex are plain flags set from outside, and nothing here ties them to
        /// Sequence.
        /// </summary>
        bool firstIndex;
        public bool FirstIndex { get { return firstIndex; } set { firstIndex = value; NotifyPropertyChanged("FirstIndex"); } }

        bool lastIndex;
        public bool LastIndex { get { return lastIndex; } set { lastIndex = value; NotifyPropertyChanged("LastIndex"); } }
    }
}

/*
 * Two row types each hold the text fields of one batch-edit check entry so that a data-bound list
 * can show them. The first carries four numbered goods slots, and the second carries a description
 * and two numbered article slots. Every property pairs a private field with a setter that stores
 * the value and then calls NotifyPropertyChanged with the property's own name. That call raises
 * PropertyChanged to any subscribers, which lets a bound view refresh the matching cell. Neither
 * class validates or transforms what it stores.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Editor.Domain.Common.Batch
{
    /// <summary>
    /// 推广列表显示实体
    /// </summary>
    public class BatchEditCheckView_SeniorGoodsWindow : INotifyPropertyChanged
    {

        /// <summary>
        /// Starts at 0 and holds whatever whole number a caller assigns; it is the only non-string
        /// field in the class.
        /// </summary>
        private long _Line = 0;
        public long Line
        {
            get { return _Line; }
            // The setter does not compare against the old value, so assigning the same number
            // again still raises PropertyChanged. The string passed must match the property name
            // exactly, or listeners keyed by name will not see the change.
            set { _Line = value; NotifyPropertyChanged("Line"); }
        }

        /// <summary>
        /// String fields start as "" rather than null, so a freshly built row reads as empty text.
        /// They become null only if a caller assigns null, because setters store whatever they are
        /// given.
        /// </summary>
        private string _PlanName = "";
        public string PlanName
        {
            get { return _PlanName; }
            set { _PlanName = value; NotifyPropertyChanged("PlanName"); }
        }

        private string _GroupName = "";
        public string GroupName
        {
            get { return _GroupName; }
            set { _GroupName = value; NotifyPropertyChanged("GroupName"); }
        }

        private string _Title = "";
        public string Title
        {
            get { return _Title; }
            set { _Title = value; NotifyPropertyChanged("Title"); }
        }

        private string _TargetUrl = "";
        public string TargetUrl
        {
            get { return _TargetUrl; }
            set { _TargetUrl = value; NotifyPropertyChanged("TargetUrl"); }
        }

        private string _ShowUrl = "";
        public string ShowUrl
        {
            get { return _ShowUrl; }
            set { _ShowUrl = value; NotifyPropertyChanged("ShowUrl"); }
        }

        /// <summary>
        /// Each of the four goods slots is a Title, Text and Url triple with matching numbered
        /// names, Goods1 to Goods4. Adding a slot means adding all three fields and properties,
        /// with their name strings spelled to match.
        /// </summary>
        private string _Goods1Title = "";
        public string Goods1Title
        {
            get { return _Goods1Title; }
            set { _Goods1Title = value; NotifyPropertyChanged("Goods1Title"); }
        }
        private string _Goods1Text = "";
        public string Goods1Text
        {
            get { return _Goods1Text; }
            set { _Goods1Text = value; NotifyPropertyChanged("Goods1Text"); }
        }
        private string _Goods1Url = "";
        public string Goods1Url
        {
            get { return _Goods1Url; }
            set { _Goods1Url = value; NotifyPropertyChanged("Goods1Url"); }
        }

        private string _Goods2Title = "";
        public string Goods2Title
        {
            get { return _Goods2Title; }
            set { _Goods2Title = value; NotifyPropertyChanged("Goods2Title"); }
        }
        private string _Goods2Text = "";
        public string Goods2Text
        {
            get { return _Goods2Text; }
            set { _Goods2Text = value; NotifyPropertyChanged("Goods2Text"); }
        }
        private string _Goods2Url = "";
        public string Goods2Url
        {
            get { return _Goods2Url; }
            set { _Goods2Url = value; NotifyPropertyChanged("Goods2Url"); }
        }

        private string _Goods3Title = "";
        public string Goods3Title
        {
            get { return _Goods3Title; }
            set { _Goods3Title = value; NotifyPropertyChanged("Goods3Title"); }
        }
        private string _Goods3Text = "";
        public string Goods3Text
        {
            get { return _Goods3Text; }
            set { _Goods3Text = value; NotifyPropertyChanged("Goods3Text"); }
        }
        private string _Goods3Url = "";
        public string Goods3Url
        {
            get { return _Goods3Url; }
            set { _Goods3Url = value; NotifyPropertyChanged("Goods3Url"); }
        }

        private string _Goods4Title = "";
        public string Goods4Title
        {
            get { return _Goods4Title; }
            set { _Goods4Title = value; NotifyPropertyChanged("Goods4Title"); }
        }
        private string _Goods4Text = "";
        public string Goods4Text
        {
            get { return _Goods4Text; }
            set { _Goods4Text = value; NotifyPropertyChanged("Goods4Text"); }
        }
        private string _Goods4Url = "";
        public string Goods4Url
        {
            get { return _Goods4Url; }
            set { _Goods4Url = value; NotifyPropertyChanged("Goods4Url"); }
        }

        /// <summary>
        /// Pause is kept as free text rather than a bool, so any string a caller assigns is stored
        /// and raised unchanged.
        /// </summary>
        private string _Pause = "";
        public string Pause
        {
            get { return _Pause; }
            set { _Pause = value; NotifyPropertyChanged("Pause"); }
        }



        /// <summary>
        /// Raised by NotifyPropertyChanged on every property assignment. Subscribers receive this
        /// object as sender and the changed property's name in the event args.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// NoInlining tells the runtime never to inline this method, so it always runs as its own
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers the event field is null, so a setter then only writes its field
            // and nothing is raised.
            if (PropertyChanged != null)
            {
                // Handlers run synchronously inside the setter, so by the time a property
                // assignment returns, every subscriber has already been notified.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }



    /// <summary>
    /// 推广列表显示实体
    /// </summary>
    public class BatchEditCheckView_SeniorArticleDetail : INotifyPropertyChanged
    {

        /// <summary>
        /// Mirrors the first class's Line, PlanName, GroupName, Title, TargetUrl, ShowUrl and Pause
        /// members, with the same defaults and notification behaviour.
        /// </summary>
        private long _Line = 0;
        public long Line
        {
            get { return _Line; }
            set { _Line = value; NotifyPropertyChanged("Line"); }
        }

        private string _PlanName = "";
        public string PlanName
        {
            get { return _PlanName; }
            set { _PlanName = value; NotifyPropertyChanged("PlanName"); }
        }

        private string _GroupName = "";
        public string GroupName
        {
            get { return _GroupName; }
            set { _GroupName = value; NotifyPropertyChanged("GroupName"); }
        }

        private string _Title = "";
        public string Title
        {
            get { return _Title; }
            set { _Title = value; NotifyPropertyChanged("Title"); }
        }

        /// <summary>
        /// DescText exists only in this class; the goods row has no matching field.
        /// </summary>
        private string _DescText = "";
        public string DescText
        {
            get { return _DescText; }
            set { _DescText = value; NotifyPropertyChanged("DescText"); }
        }

        private string _TargetUrl = "";
        public string TargetUrl
        {
            get { return _TargetUrl; }
            set { _TargetUrl = value; NotifyPropertyChanged("TargetUrl"); }
        }

        private string _ShowUrl = "";
        public string ShowUrl
        {
            get { return _ShowUrl; }
            set { _ShowUrl = value; NotifyPropertyChanged("ShowUrl"); }
        }

        /// <summary>
        /// Two article slots, each a Title, Text and Url triple named Article1 and Article2, take
        /// the place of the first class's four goods slots.
        /// </summary>
        private string _Article1Title = "";
        public string Article1Title
        {
            get { return _Article1Title; }
            set { _Article1Title = value; NotifyPropertyChanged("Article1Title"); }
        }
        private string _Article1Text = "";
        public string Article1Text
        {
            get { return _Article1Text; }
            set { _Article1Text = value; NotifyPropertyChanged("Article1Text"); }
        }
        private string _Article1Url = "";
        public string Article1Url
        {
            get { return _Article1Url; }
            set { _Article1Url = value; NotifyPropertyChanged("Article1Url"); }
        }

        private string _Article2Title = "";
        public string Article2Title
        {
            get { return _Article2Title; }
            set { _Article2Title = value; NotifyPropertyChanged("Article2Title"); }
        }
        private string _Article2Text = "";
        public string Article2Text
        {
            get { return _Article2Text; }
            set { _Article2Text = value; NotifyPropertyChanged("Article2Text"); }
        }
        private string _Article2Url = "";
        public string Article2Url
        {
            get { return _Article2Url; }
            set { _Article2Url = value; NotifyPropertyChanged("Article2Url"); }
        }


        /// <summary>
        /// Same free-text Pause as the goods row, defaulting to "".
        /// </summary>
        private string _Pause = "";
        public string Pause
        {
            get { return _Pause; }
            set { _Pause = value; NotifyPropertyChanged("Pause"); }
        }



        /// <summary>
        /// Each instance has its own event and notifier. The two classes share no base type, so any
        /// change to the notification logic has to be made in both.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // Same null guard as the first class: a listener that subscribes late sees only
            // changes made after it subscribed, not earlier assignments.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }



}

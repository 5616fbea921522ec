/*
 * Holds one row of editable text values with change notification for anything bound to it or
 * subscribed to PropertyChanged. It has twenty-three properties: Line, seven general text fields,
 * three H values, nine SubpathText values and three TargetUrl values. Each setter stores the value
 * and then raises PropertyChanged with the property's name. The constructor sets all twenty-two
 * string fields to "", so a fresh instance returns empty text rather than null from every string
 * property. Nothing in the class checks or links the values; it only stores them and reports each
 * change.
 */
using System.ComponentModel;

namespace Editor.Domain.Common.Batch
{
    public class BatchEditCheckView_SeniorHotspotGuide : INotifyPropertyChanged
    {
        /// <summary>
        /// Line is the one long member, and the constructor leaves it at 0.
        /// </summary>
        long line;

        public long Line
        {
            get { return line; }
            // Like every setter in this class, it assigns and then notifies with no equality
            // check. Assigning the same value again still raises the event. The string argument
            // must match the property name, or name-keyed listeners miss the change.
            set { line = value; NotifyPropertyChanged("Line"); }
        }
        string planName;	 

        public string PlanName
        {
            get { return planName; }
            set { planName = value; NotifyPropertyChanged("PlanName"); }
        }

        string groupName;	 

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; NotifyPropertyChanged("GroupName"); }
        }

        string title;	 

        public string Title
        {
            get { return title; }
            set { title = value; NotifyPropertyChanged("Title"); }
        }

        string desc;	 

        public string Desc
        {
            get { return desc; }
            set { desc = value; NotifyPropertyChanged("Desc"); }
        }

        string visitUrl;	 

        public string VisitUrl
        {
            get { return visitUrl; }
            set { visitUrl = value; NotifyPropertyChanged("VisitUrl"); }
        }

        string showUrl;	 

        public string ShowUrl
        {
            get { return showUrl; }
            set { showUrl = value; NotifyPropertyChanged("ShowUrl"); }
        }

        string pause;	 

        public string Pause
        {
            get { return pause; }
            set { pause = value; NotifyPropertyChanged("Pause"); }
        }

        /// <summary>
        /// H11, H21 and H31 end in the digits 1 to 3, as TargetUrl1 to 3 and the first digit of
        /// each SubpathText name do. The class ties them together only by naming, so the code that
        /// fills them decides any grouping.
        /// </summary>
        string h11;	 

       public string H11
        {
            get { return h11; }
            set { h11 = value; NotifyPropertyChanged("H11"); }
        }

        string h21;	 

        public string H21
        {
            get { return h21; }
            set { h21 = value; NotifyPropertyChanged("H21"); }
        }

        string h31;	 

       public string H31
        {
            get { return h31; }
            set { h31 = value; NotifyPropertyChanged("H31"); }
        }

        /// <summary>
        /// There are nine SubpathText properties, 11 through 33, each with a two-digit suffix whose
        /// digits each run from 1 to 3: 11, 12, 13, 21, 22, 23, 31, 32, 33.
        /// </summary>
        string subpathText11;	 

        public string SubpathText11
        {
            get { return subpathText11; }
            set { subpathText11 = value; NotifyPropertyChanged("SubpathText11"); }
        }

        string subpathText12;	 

     public string SubpathText12
        {
            get { return subpathText12; }
            set { subpathText12 = value; NotifyPropertyChanged("SubpathText12"); }
        }

        string subpathText13;	 

        public string SubpathText13
        {
            get { return subpathText13; }
            set { subpathText13 = value; NotifyPropertyChanged("SubpathText13"); }
        }

        string subpathText21;

        public string SubpathText21
        {
            get { return subpathText21; }
            set { subpathText21 = value; NotifyPropertyChanged("SubpathText21"); }
        }


        string subpathText22;

        public string SubpathText22
        {
            get { return subpathText22; }
            set { subpathText22 = value; NotifyPropertyChanged("SubpathText22"); }
        }


        string subpathText23;

        public string SubpathText23
        {
            get { return subpathText23; }
            set { subpathText23 = value; NotifyPropertyChanged("SubpathText23"); }
        }

        string subpathText31;

        public string SubpathText31
        {
            get { return subpathText31; }
            set { subpathText31 = value; NotifyPropertyChanged("SubpathText31"); }
        }


        string subpathText32;

        public string SubpathText32
        {
            get { return subpathText32; }
            set { subpathText32 = value; NotifyPropertyChanged("SubpathText32"); }
        }

        string subpathText33;

        public string SubpathText33
        {
            get { return subpathText33; }
            set { subpathText33 = value; NotifyPropertyChanged("SubpathText33"); }
        }


        /// <summary>
        /// TargetUrl1, TargetUrl2 and TargetUrl3 are the last three string properties, and the
        /// constructor also initializes them to "".
        /// </summary>
        string targetUrl1;

        public string TargetUrl1
        {
            get { return targetUrl1; }
            set { targetUrl1 = value; NotifyPropertyChanged("TargetUrl1"); }
        }

        string targetUrl2;

        public string TargetUrl2
        {
            get { return targetUrl2; }
            set { targetUrl2 = value; NotifyPropertyChanged("TargetUrl2"); }
        }

        string targetUrl3;

        public string TargetUrl3
        {
            get { return targetUrl3; }
            set { targetUrl3 = value; NotifyPropertyChanged("TargetUrl3"); }
        }


        /// <summary>
        /// Assigning the backing fields directly here raises no PropertyChanged, which is why
        /// construction produces no events. Adding a new string property means adding a line here
        /// as well, or it alone will start as null.
        /// </summary>
        public BatchEditCheckView_SeniorHotspotGuide()
        {
            planName = "";
            groupName = "";
            title = "";
            desc = "";
            visitUrl = "";
            showUrl = "";
            pause = "";
            h11 = "";
            h21 = "";
            h31 = "";
            subpathText11 = "";
            subpathText12 = "";
            subpathText13 = "";
            subpathText21 = "";
            subpathText22 = "";
            subpathText23 = "";
            subpathText31 = "";
            subpathText32 = "";
            subpathText33 = "";
            targetUrl1 = "";
            targetUrl2 = "";
            targetUrl3 = "";
        }
        /// <summary>
        /// 实现属性更改通知
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知属性值已更改事件
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers the event is null and nothing happens, so values set before a
            // listener attaches go unreported.
            if (PropertyChanged != null)
            {
                // The event args carry only the property name, not the value, so a listener must
                // read the new value back through that property's getter.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}

/*
 * Holds one row of editable text values with change notification, so that anything bound to it or
 * subscribed to PropertyChanged sees each assignment. Every property setter stores its value and
 * then calls NotifyPropertyChanged with that property's name. The constructor starts all string
 * fields as empty text, so a new instance exposes no null strings.
 */
using System.ComponentModel;

namespace Editor.Domain.Common.Batch
{
    public class BatchEditCheckView_SeniorHeaderAtlas : INotifyPropertyChanged
    {
        /// <summary>
        /// Line is the only non-string member, and the constructor does not set it, so it starts at
        /// the default of 0.
        /// </summary>
        long line;
        public long Line
        {
            get { return line; }
            // Each setter here assigns first and then notifies, even when the new value equals the
            // old one. The literal name passed must match the property name exactly, or listeners
            // keyed on that name will not refresh.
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

        string text1;	 

        public string Text1
        {
            get { return text1; }
            set { text1 = value; NotifyPropertyChanged("Text1"); }
        }

        string text2;	 

     public string Text2
        {
            get { return text2; }
            set { text2 = value; NotifyPropertyChanged("Text2"); }
        }

        string text3;	 

        public string Text3
        {
            get { return text3; }
            set { text3 = value; NotifyPropertyChanged("Text3"); }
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
            // With no subscribers the event is null and the method does nothing, so values set
            // before anything attaches raise no notification.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public BatchEditCheckView_SeniorHeaderAtlas()
        {
            // All ten string fields start as "" rather than null. A string property added later
            // needs its own line here, or it will start as null.
            planName = "";
            groupName = "";
            title = "";
            desc = "";
            visitUrl = "";
            showUrl = "";
            pause = "";
            text1 = "";
            text2 = "";
            text3 = "";
          
        }

    }
}

/*
 * Holds one row of the Quality table, keyed by KeywordID: a keyword with its plan and group IDs
 * and names, two quality scores and an update time. Values can be written two ways. The properties
 * raise PropertyChanged after each assignment. The SetX methods take an object, unbox it to the
 * field's type and write the field without any notification. Copy moves all nine values from
 * another instance through the properties, so listeners see each change, while the GetX methods
 * read the fields directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Report.Model.ReportDB.Base
{
    public class MQuality: INotifyPropertyChanged
    {
    
    
       /// <summary>
       /// TableName and Primarykey name the storage table and its key column; Primarykey holds a
       /// single entry, "KeywordID", which matches the KeywordID property.
       /// </summary>
       public static readonly string TableName = "Quality";
       public static readonly List<String> Primarykey = new List<String>{"KeywordID"};
        
        #region Notify Property Events
        
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given property name; when no handler is subscribed the
        /// event is null and the call does nothing.
        /// </summary>
        public void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
        #region Default ( Empty ) Class Constructor
        
        /// <summary>
        /// default constructor
        /// </summary>
        public MQuality()
        {
                
        }
        #endregion
        
        private long _keywordID;

        /// <summary>
        /// Like every property here, the setter stores the value and then notifies, even when the
        /// new value equals the old one, so bound listeners hear of every assignment.
        /// </summary>
        public virtual long KeywordID
        {
            get { return _keywordID; }
            set
            {
                this._keywordID = value;
                NotifyPropertyChanged("KeywordID");
            }
        }

        private string _keywordName;

        public virtual string KeywordName
        {
            get { return _keywordName; }
            set
            {
                this._keywordName = value;
                NotifyPropertyChanged("KeywordName");
            }
        }
        private long _planID;

        public virtual long PlanID
        {
            get { return _planID; }
            set
            {
                this._planID = value;
                NotifyPropertyChanged("PlanID");
            }
        }

        private string _planName;

        public virtual string PlanName
        {
            get { return _planName; }
            set
            {
                this._planName = value;
                NotifyPropertyChanged("PlanName");
            }
        }
        private long _groupID;

        public virtual long GroupID
        {
            get { return _groupID; }
            set
            {
                this._groupID = value;
                NotifyPropertyChanged("GroupID");
            }
        }

        private string _groupName;

        public virtual string GroupName
        {
            get { return _groupName; }
            set
            {
                this._groupName = value;
                NotifyPropertyChanged("GroupName");
            }
        }
        private int _quality;

        public virtual int Quality
        {
            get { return _quality; }
            set
            {
                this._quality = value;
                NotifyPropertyChanged("Quality");
            }
        }
        private int _mobileQuality;

        public virtual int MobileQuality
        {
            get { return _mobileQuality; }
            set
            {
                this._mobileQuality = value;
                NotifyPropertyChanged("MobileQuality");
            }
        }

        private DateTime _updateTime;

        public virtual DateTime UpdateTime
        {
            get { return _updateTime; }
            set
            {
                this._updateTime = value;
                NotifyPropertyChanged("UpdateTime");
            }
        }
        /// <summary>
        /// A null source returns at once and leaves this instance unchanged. Otherwise the nine
        /// values are assigned through the property setters, so nine PropertyChanged events fire in
        /// declaration order, KeywordID first and UpdateTime last.
        /// </summary>
        public virtual void Copy(MQuality aSource)
        {
            if (aSource == null) return;
                        KeywordID=aSource.KeywordID;
KeywordName=aSource.KeywordName;
PlanID=aSource.PlanID;
PlanName=aSource.PlanName;
GroupID=aSource.GroupID;
GroupName=aSource.GroupName;
Quality=aSource.Quality;
MobileQuality=aSource.MobileQuality;
UpdateTime=aSource.UpdateTime;
        }


        /// <summary>
        /// The SetX methods skip notification and unbox their argument, so the boxed value must be
        /// exactly the field's type. For example, a boxed int 5 passed here throws
        /// InvalidCastException, and null throws for the long, int and DateTime fields. The string
        /// setters accept null.
        /// </summary>
        public virtual void SetKeywordID(object value)
        {
               this._keywordID = (long) value;
        }
        public virtual void SetKeywordName(object value)
        {
               this._keywordName = (string) value;
        }
        public virtual void SetPlanID(object value)
        {
               this._planID = (long) value;
        }
        public virtual void SetPlanName(object value)
        {
               this._planName = (string) value;
        }
        public virtual void SetGroupID(object value)
        {
               this._groupID = (long) value;
        }
        public virtual void SetGroupName(object value)
        {
               this._groupName = (string) value;
        }
        public virtual void SetQuality(object value)
        {
               this._quality = (int) value;
        }
        public virtual void SetMobileQuality(object value)
        {
               this._mobileQuality = (int) value;
        }
        public virtual void SetUpdateTime(object value)
        {
               this._updateTime = (DateTime) value;
        }

        public virtual long GetKeywordID()
        {
               return this._keywordID;
        }
        public virtual string GetKeywordName()
        {
               return this._keywordName;
        }
        public virtual long GetPlanID()
        {
               return this._planID;
        }
        public virtual string GetPlanName()
        {
               return this._planName;
        }
        public virtual long GetGroupID()
        {
               return this._groupID;
        }
        public virtual string GetGroupName()
        {
               return this._groupName;
        }
        /// <summary>
        /// Returns the int score widened to long, so a Quality of 42 comes back as 42L;
        /// GetMobileQuality does the same.
        /// </summary>
        public virtual long GetQuality()
        {
               return this._quality;
        }
        public virtual long GetMobileQuality()
        {
               return this._mobileQuality;
        }
        public virtual DateTime GetUpdateTime()
        {
               return this._updateTime;
        }
        }
}

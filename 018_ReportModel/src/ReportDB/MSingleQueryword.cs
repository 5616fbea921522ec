/*
 * Holds one row of query-word report data as a mutable record whose changes can be observed, along
 * with its table name and column names as string constants. Each value lives in a private
 * p-prefixed field that can be reached two ways. The public properties store a value and then
 * raise PropertyChanged through NotifyPropertyChanged. The SetX and GetX method pairs read and
 * write the same fields directly and raise no event. Create clears most fields back to their
 * defaults without notifying, while Copy fills the record from an MQueryword through the notifying
 * properties.
 */
using System;
using System.ComponentModel;

namespace Report.Model.ReportDB
{
    /// <summary>
    /// Implements INotifyPropertyChanged so data bindings and other listeners can learn, by
    /// property name, which value changed.
    /// </summary>
    public class MSingleQueryword : INotifyPropertyChanged
    {
        #region 属性

        /// <summary>
        /// These backing fields are shared by the properties and the SetX/GetX methods, so a value
        /// written one way is read back unchanged the other way.
        /// </summary>
        private long pID;

        private string pReportUuid;

        private DateTime pRDate;

        private string pQueryword;

        private string pKeyword;

        private string pTriggerType;


        private long pAccountID;

        private string pAccountName;

        private long pPlanID;

        private string pPlanName;

        private long pGroupID;

        private string pGroupName;

        private long pIdeaID;

        private string pIdeaName;


        private short pRType;

        private double pRCost;

        private long pRImpression;

        private long pRClick;

        private long pRCtr;

        private double pRCpc;

        /// <summary>
        /// Because this is static readonly rather than const, callers read the value from this
        /// class at run time instead of having it copied into them at compile time.
        /// </summary>
        public static readonly string TableName = "i_report_queryword_data";

        /// <summary>
        /// 列名 (one per property)
        /// </summary>
        public const string P_ID = "ID";
        /// <summary>
        /// Each P_ constant's value equals the name of the property it pairs with, which is also
        /// the string that property passes to NotifyPropertyChanged.
        /// </summary>
        public const string P_ReportUuid = "ReportUuid";
        public const string P_RDate = "RDate";
        public const string P_Queryword = "Queryword";
        public const string P_Keyword = "Keyword";
        public const string P_TriggerType = "TriggerType";
        public const string P_AccountID = "AccountID";
        public const string P_AccountName = "AccountName";
        public const string P_PlanID = "PlanID";
        public const string P_PlanName = "PlanName";
        public const string P_GroupID = "GroupID";
        public const string P_GroupName = "GroupName";
        public const string P_IdeaID = "IdeaID";
        public const string P_IdeaName = "IdeaName";
        public const string P_RType = "RType";
        public const string P_RCost = "RCost";
        public const string P_RImpression = "RImpression";
        public const string P_RClick = "RClick";
        public const string P_RCtr = "RCtr";
        public const string P_RCpc = "RCpc";

        /// <summary>
        /// 列名
        /// </summary>
        public static class _Column
        {
            /// <summary>
            /// These repeat the values of P_AccountID and P_RDate, so either constant yields the
            /// same column name string.
            /// </summary>
            public const string AccountID = "AccountID";
            public const string RDate = "RDate";
        }

        /// <summary>
        /// Every property setter follows this pattern: it stores the value, then notifies with no
        /// equality check. Assigning the same value again therefore still raises PropertyChanged.
        /// </summary>
        public long ID
        {
            get => pID;


            set
            {
                pID = value;
                NotifyPropertyChanged("ID");
            }
        }

        public string ReportUuid
        {
            get => pReportUuid;


            set
            {
                pReportUuid = value;
                NotifyPropertyChanged("ReportUuid");
            }
        }

        /// <summary>
        /// This property is virtual, like AccountID and AccountName, so a subclass override runs
        /// whenever it is assigned, including during Copy.
        /// </summary>
        public virtual DateTime RDate
        {
            get => pRDate;


            set
            {
                pRDate = value;
                NotifyPropertyChanged("RDate");
            }
        }

        public string Queryword
        {
            get => pQueryword;


            set
            {
                pQueryword = value;
                NotifyPropertyChanged("Queryword");
            }
        }

        public string Keyword
        {
            get => pKeyword;


            set
            {
                pKeyword = value;
                NotifyPropertyChanged("Keyword");
            }
        }

        public string TriggerType
        {
            get => pTriggerType;


            set
            {
                pTriggerType = value;
                NotifyPropertyChanged("TriggerType");
            }
        }

        public virtual long AccountID
        {
            get => pAccountID;


            set
            {
                pAccountID = value;
                NotifyPropertyChanged("AccountID");
            }
        }

        public virtual string AccountName
        {
            get => pAccountName;


            set
            {
                pAccountName = value;
                NotifyPropertyChanged("AccountName");
            }
        }

        public long PlanID
        {
            get => pPlanID;


            set
            {
                pPlanID = value;
                NotifyPropertyChanged("PlanID");
            }
        }

        public string PlanName
        {
            get => pPlanName;


            set
            {
                pPlanName = value;
                NotifyPropertyChanged("PlanName");
            }
        }

        public long GroupID
        {
            get => pGroupID;


            set
            {
                pGroupID = value;
                NotifyPropertyChanged("GroupID");
            }
        }

        public string GroupName
        {
            get => pGroupName;


            set
            {
                pGroupName = value;
                NotifyPropertyChanged("GroupName");
            }
        }

        public long IdeaID
        {
            get => pIdeaID;


            set
            {
                pIdeaID = value;
                NotifyPropertyChanged("IdeaID");
            }
        }

        public string IdeaName
        {
            get => pIdeaName;


            set
            {
                pIdeaName = value;
                NotifyPropertyChanged("IdeaName");
            }
        }

        public short RType
        {
            get => pRType;


            set
            {
                pRType = value;
                NotifyPropertyChanged("RType");
            }
        }

        public double RCost
        {
            get => pRCost;


            set
            {
                pRCost = value;
                NotifyPropertyChanged("RCost");
            }
        }

        public long RImpression
        {
            get => pRImpression;


            set
            {
                pRImpression = value;
                NotifyPropertyChanged("RImpression");
            }
        }

        public long RClick
        {
            get => pRClick;


            set
            {
                pRClick = value;
                NotifyPropertyChanged("RClick");
            }
        }

        public long RCtr
        {
            get => pRCtr;


            set
            {
                pRCtr = value;
                NotifyPropertyChanged("RCtr");
            }
        }

        public double RCpc
        {
            get => pRCpc;


            set
            {
                pRCpc = value;
                NotifyPropertyChanged("RCpc");
            }
        }


        /// <summary>
        /// This is an unboxing cast, so value must be a boxed long. A boxed int or decimal throws
        /// InvalidCastException, and null throws NullReferenceException. No PropertyChanged event
        /// is raised, so bound views do not see values written here.
        /// </summary>
        public virtual void SetID(object value)
        {
            pID = (long)value;
        }

        /// <summary>
        /// The string cast lets null through and stores it, while any non-string object throws
        /// InvalidCastException. The other string setters behave the same way.
        /// </summary>
        public virtual void SetReportUuid(object value)
        {
            pReportUuid = (string)value;
        }

        public virtual void SetRDate(object value)
        {
            pRDate = (DateTime)value;
        }

        public virtual void SetQueryword(object value)
        {
            pQueryword = (string)value;
        }

        public virtual void SetKeyword(object value)
        {
            pKeyword = (string)value;
        }

        public virtual void SetTriggerType(object value)
        {
            pTriggerType = (string)value;
        }

        /// <summary>
        /// The same exact-type rule as SetID applies here and to the setters for PlanID, GroupID,
        /// IdeaID, RImpression, RClick and RCtr; each needs a boxed long.
        /// </summary>
        public virtual void SetAccountID(object value)
        {
            pAccountID = (long)value;
        }

        public virtual void SetAccountName(object value)
        {
            pAccountName = (string)value;
        }

        public virtual void SetPlanID(object value)
        {
            pPlanID = (long)value;
        }

        public virtual void SetPlanName(object value)
        {
            pPlanName = (string)value;
        }

        public virtual void SetGroupID(object value)
        {
            pGroupID = (long)value;
        }

        public virtual void SetGroupName(object value)
        {
            pGroupName = (string)value;
        }

        public virtual void SetIdeaID(object value)
        {
            pIdeaID = (long)value;
        }

        public virtual void SetIdeaName(object value)
        {
            pIdeaName = (string)value;
        }

        /// <summary>
        /// This setter needs a boxed short. For example, a boxed int holding 3 fails the cast even
        /// though 3 fits in a short.
        /// </summary>
        public virtual void SetRType(object value)
        {
            pRType = (short)value;
        }

        public virtual void SetRCost(object value)
        {
            pRCost = Pro.Common.MyConvert.ToDouble(value);
        }

        public virtual void SetRImpression(object value)
        {
            pRImpression = (long)value;
        }

        public virtual void SetRClick(object value)
        {
            pRClick = (long)value;
        }

        public virtual void SetRCtr(object value)
        {
            pRCtr = (long)value;
        }

        public virtual void SetRCpc(object value)
        {
            pRCpc = Pro.Common.MyConvert.ToDouble(value);
        }

        /// <summary>
        /// The GetX methods return the backing fields directly and give the same values as the
        /// matching property getters.
        /// </summary>
        public virtual long GetID()
        {
            return pID;
        }

        public virtual string GetReportUuid()
        {
            return pReportUuid;
        }

        public virtual DateTime GetRDate()
        {
            return pRDate;
        }

        public virtual string GetQueryword()
        {
            return pQueryword;
        }

        public virtual string GetKeyword()
        {
            return pKeyword;
        }

        public virtual string GetTriggerType()
        {
            return pTriggerType;
        }

        public virtual long GetAccountID()
        {
            return pAccountID;
        }

        public virtual string GetAccountName()
        {
            return pAccountName;
        }

        public virtual long GetPlanID()
        {
            return pPlanID;
        }

        public virtual string GetPlanName()
        {
            return pPlanName;
        }

        public virtual long GetGroupID()
        {
            return pGroupID;
        }

        public virtual string GetGroupName()
        {
            return pGroupName;
        }

        public virtual long GetIdeaID()
        {
            return pIdeaID;
        }

        public virtual string GetIdeaName()
        {
            return pIdeaName;
        }

        public virtual short GetRType()
        {
            return pRType;
        }

        public virtual double GetRCost()
        {
            return pRCost;
        }

        public virtual long GetRImpression()
        {
            return pRImpression;
        }

        public virtual long GetRClick()
        {
            return pRClick;
        }

        public virtual long GetRCtr()
        {
            return pRCtr;
        }

        public virtual double GetRCpc()
        {
            return pRCpc;
        }


        /// <summary>
        /// Raised by NotifyPropertyChanged from every property setter. Create and the SetX methods
        /// never raise it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///     更新属性统一方法
        /// </summary>
        /// <param name="info"></param>
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers the event field is null, so this check skips the call instead of
            // throwing. Each handler receives this object as sender and the given name, which must
            // match a property name for a binding on that property to refresh.
            if (PropertyChanged != null)
                PropertyChanged(
                    this,
                    new PropertyChangedEventArgs(info));
        }

        #endregion

        #region 方法

        /// <summary>
        /// Writes the fields directly, so no PropertyChanged events fire and bound views keep
        /// showing the old values. Strings become null, numbers become 0, and RDate becomes
        /// DateTime.MinValue. pID is not touched, so an existing ID survives the reset.
        /// </summary>
        public void Create()
        {
            pReportUuid = null;
            pRDate = default(DateTime);
            pQueryword = null;
            pKeyword = null;
            pTriggerType = null;
            pAccountID = 0;
            pAccountName = null;
            pPlanID = 0;
            pPlanName = null;
            pGroupID = 0;
            pGroupName = null;
            pIdeaID = 0;
            pIdeaName = null;
            pRType = 0;
            pRCost = 0;
            pRImpression = 0;
            pRClick = 0;
            pRCtr = 0;
            pRCpc = 0;
        }

        /// <summary>
        /// A null model leaves this object unchanged. Otherwise the values go through the property
        /// setters, so each of the 20 assignments raises its own PropertyChanged event, in the
        /// order listed, starting with ID.
        /// </summary>
        public void Copy(MQueryword model)
        {
            if (model != null)
            {
                ID = model.ID;
                ReportUuid = model.ReportUuid;
                // The source's RStartDate feeds RDate, because the two types name their date
                // members differently.
                RDate = model.RStartDate;
                Queryword = model.Queryword;
                Keyword = model.Keyword;
                TriggerType = model.TriggerType;
                AccountID = model.AccountID;
                AccountName = model.AccountName;
                PlanID = model.PlanID;
                PlanName = model.PlanName;
                GroupID = model.GroupID;
                GroupName = model.GroupName;
                IdeaID = model.IdeaID;
                IdeaName = model.IdeaName;
                // RType is copied straight across as a property assignment, so it needs no cast
                // here, unlike in SetRType.
                RType = model.RType;
                RCost = model.RCost;
                RImpression = model.RImpression;
                RClick = model.RClick;
                RCtr = model.RCtr;
                RCpc = model.RCpc;
            }
        }


        #endregion
    }
}

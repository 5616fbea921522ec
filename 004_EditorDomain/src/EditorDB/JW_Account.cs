using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_Account 表：列见 TableColumn.CAccount
    /// </summary>
    public class JW_Account : INotifyPropertyChanged
    {
        public static readonly String TableName = "JW_Account";
        public static readonly List<String> Primarykey = new List<String>() { "UUID" };

        private long _UUID;
        public virtual long UUID
        {
            get { return _UUID; }
            set
            {
                _UUID = value;
                NotifyPropertyChanged("UUID");
            }
        }

        private long _ID;
        public virtual long ID
        {
            get { return _ID; }
            set
            {
                _ID = value;
                NotifyPropertyChanged("ID");
            }
        }

        private string _LocalStatus;
        public virtual string LocalStatus
        {
            get { return _LocalStatus; }
            set
            {
                _LocalStatus = value;
                NotifyPropertyChanged("LocalStatus");
            }
        }

        private EOnlineStatus _OnlineStatus;
        public virtual EOnlineStatus OnlineStatus
        {
            get { return _OnlineStatus; }
            set
            {
                _OnlineStatus = value;
                NotifyPropertyChanged("OnlineStatus");
            }
        }

        private int _ChildStatus;
        public virtual int ChildStatus
        {
            get { return _ChildStatus; }
            set
            {
                _ChildStatus = value;
                NotifyPropertyChanged("ChildStatus");
            }
        }

        private string _Regions;
        public virtual string Regions
        {
            get { return _Regions; }
            set
            {
                _Regions = value;
                NotifyPropertyChanged("Regions");
            }
        }

        private ETagType _Tag;
        public virtual ETagType Tag
        {
            get { return _Tag; }
            set
            {
                _Tag = value;
                NotifyPropertyChanged("Tag");
            }
        }

        private ETagType _TagBak;
        public virtual ETagType TagBak
        {
            get { return _TagBak; }
            set
            {
                _TagBak = value;
                NotifyPropertyChanged("TagBak");
            }
        }

        private double _Budget;
        public virtual double Budget
        {
            get { return _Budget; }
            set
            {
                _Budget = value;
                NotifyPropertyChanged("Budget");
            }
        }

        private double _BudgetBak;
        public virtual double BudgetBak
        {
            get { return _BudgetBak; }
            set
            {
                _BudgetBak = value;
                NotifyPropertyChanged("BudgetBak");
            }
        }

        private double _MvBudget;
        public virtual double MvBudget
        {
            get { return _MvBudget; }
            set
            {
                _MvBudget = value;
                NotifyPropertyChanged("MvBudget");
            }
        }

        private double _MvBudgetBak;
        public virtual double MvBudgetBak
        {
            get { return _MvBudgetBak; }
            set
            {
                _MvBudgetBak = value;
                NotifyPropertyChanged("MvBudgetBak");
            }
        }

        private string _ExcludeIps;
        public virtual string ExcludeIps
        {
            get { return _ExcludeIps; }
            set
            {
                _ExcludeIps = value;
                NotifyPropertyChanged("ExcludeIps");
            }
        }

        private string _ExcludeIpsBak;
        public virtual string ExcludeIpsBak
        {
            get { return _ExcludeIpsBak; }
            set
            {
                _ExcludeIpsBak = value;
                NotifyPropertyChanged("ExcludeIpsBak");
            }
        }

        private string _Name;
        public virtual string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                NotifyPropertyChanged("Name");
            }
        }

        private string _Email;
        public virtual string Email
        {
            get { return _Email; }
            set
            {
                _Email = value;
                NotifyPropertyChanged("Email");
            }
        }

        private string _Category;
        public virtual string Category
        {
            get { return _Category; }
            set
            {
                _Category = value;
                NotifyPropertyChanged("Category");
            }
        }

        private string _ComName;
        public virtual string ComName
        {
            get { return _ComName; }
            set
            {
                _ComName = value;
                NotifyPropertyChanged("ComName");
            }
        }

        private string _Industry1;
        public virtual string Industry1
        {
            get { return _Industry1; }
            set
            {
                _Industry1 = value;
                NotifyPropertyChanged("Industry1");
            }
        }

        private string _Industry2;
        public virtual string Industry2
        {
            get { return _Industry2; }
            set
            {
                _Industry2 = value;
                NotifyPropertyChanged("Industry2");
            }
        }

        private string _Balance;
        public virtual string Balance
        {
            get { return _Balance; }
            set
            {
                _Balance = value;
                NotifyPropertyChanged("Balance");
            }
        }

        private string _Resources;
        public virtual string Resources
        {
            get { return _Resources; }
            set
            {
                _Resources = value;
                NotifyPropertyChanged("Resources");
            }
        }

        private string _Domain;
        public virtual string Domain
        {
            get { return _Domain; }
            set
            {
                _Domain = value;
                NotifyPropertyChanged("Domain");
            }
        }

        private string _MobileDomain;
        public virtual string MobileDomain
        {
            get { return _MobileDomain; }
            set
            {
                _MobileDomain = value;
                NotifyPropertyChanged("MobileDomain");
            }
        }

        private DateTime _LastUpdateTime;
        public virtual DateTime LastUpdateTime
        {
            get { return _LastUpdateTime; }
            set
            {
                _LastUpdateTime = value;
                NotifyPropertyChanged("LastUpdateTime");
            }
        }

        private string _AllowDevice;
        public virtual string AllowDevice
        {
            get { return _AllowDevice; }
            set
            {
                _AllowDevice = value;
                NotifyPropertyChanged("AllowDevice");
            }
        }

        private string _IsMedical;
        public virtual string IsMedical
        {
            get { return _IsMedical; }
            set
            {
                _IsMedical = value;
                NotifyPropertyChanged("IsMedical");
            }
        }

        private double _AppBudget;
        public virtual double AppBudget
        {
            get { return _AppBudget; }
            set
            {
                _AppBudget = value;
                NotifyPropertyChanged("AppBudget");
            }
        }

        private double _AppBudgetBak;
        public virtual double AppBudgetBak
        {
            get { return _AppBudgetBak; }
            set
            {
                _AppBudgetBak = value;
                NotifyPropertyChanged("AppBudgetBak");
            }
        }

        private string _StarLevel;
        public virtual string StarLevel
        {
            get { return _StarLevel; }
            set
            {
                _StarLevel = value;
                NotifyPropertyChanged("StarLevel");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public virtual void Copy(JW_Account aSource)
        {
            if (aSource == null)
                return;

            UUID = aSource.UUID;
            ID = aSource.ID;
            LocalStatus = aSource.LocalStatus;
            OnlineStatus = aSource.OnlineStatus;
            ChildStatus = aSource.ChildStatus;
            Regions = aSource.Regions;
            Tag = aSource.Tag;
            TagBak = aSource.TagBak;
            Budget = aSource.Budget;
            BudgetBak = aSource.BudgetBak;
            MvBudget = aSource.MvBudget;
            MvBudgetBak = aSource.MvBudgetBak;
            ExcludeIps = aSource.ExcludeIps;
            ExcludeIpsBak = aSource.ExcludeIpsBak;
            Name = aSource.Name;
            Email = aSource.Email;
            Category = aSource.Category;
            ComName = aSource.ComName;
            Industry1 = aSource.Industry1;
            Industry2 = aSource.Industry2;
            Balance = aSource.Balance;
            Resources = aSource.Resources;
            Domain = aSource.Domain;
            MobileDomain = aSource.MobileDomain;
            LastUpdateTime = aSource.LastUpdateTime;
            AllowDevice = aSource.AllowDevice;
            IsMedical = aSource.IsMedical;
            AppBudget = aSource.AppBudget;
            AppBudgetBak = aSource.AppBudgetBak;
            StarLevel = aSource.StarLevel;
        }

        public virtual void SqlSetUUID(object value)
        {
            _UUID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetID(object value)
        {
            _ID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetLocalStatus(object value)
        {
            _LocalStatus = (String)Convert.ToString(value);
        }

        public virtual void SqlSetOnlineStatus(object value)
        {
            _OnlineStatus = (EOnlineStatus)Convert.ToInt32(value);
        }

        public virtual void SqlSetChildStatus(object value)
        {
            _ChildStatus = (Int32)Convert.ToInt32(value);
        }

        public virtual void SqlSetRegions(object value)
        {
            _Regions = (String)Convert.ToString(value);
        }

        public virtual void SqlSetTag(object value)
        {
            _Tag = (ETagType)Convert.ToInt32(value);
        }

        public virtual void SqlSetTagBak(object value)
        {
            _TagBak = (ETagType)Convert.ToInt32(value);
        }

        public virtual void SqlSetBudget(object value)
        {
            _Budget = (Double)Convert.ToDouble(value);
        }

        public virtual void SqlSetBudgetBak(object value)
        {
            _BudgetBak = (Double)Convert.ToDouble(value);
        }

        public virtual void SqlSetMvBudget(object value)
        {
            _MvBudget = (Double)Convert.ToDouble(value);
        }

        public virtual void SqlSetMvBudgetBak(object value)
        {
            _MvBudgetBak = (Double)Convert.ToDouble(value);
        }

        public virtual void SqlSetExcludeIps(object value)
        {
            _ExcludeIps = (String)Convert.ToString(value);
        }

        public virtual void SqlSetExcludeIpsBak(object value)
        {
            _ExcludeIpsBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetName(object value)
        {
            _Name = (String)Convert.ToString(value);
        }

        public virtual void SqlSetEmail(object value)
        {
            _Email = (String)Convert.ToString(value);
        }

        public virtual void SqlSetCategory(object value)
        {
            _Category = (String)Convert.ToString(value);
        }

        public virtual void SqlSetComName(object value)
        {
            _ComName = (String)Convert.ToString(value);
        }

        public virtual void SqlSetIndustry1(object value)
        {
            _Industry1 = (String)Convert.ToString(value);
        }

        public virtual void SqlSetIndustry2(object value)
        {
            _Industry2 = (String)Convert.ToString(value);
        }

        public virtual void SqlSetBalance(object value)
        {
            _Balance = (String)Convert.ToString(value);
        }

        public virtual void SqlSetResources(object value)
        {
            _Resources = (String)Convert.ToString(value);
        }

        public virtual void SqlSetDomain(object value)
        {
            _Domain = (String)Convert.ToString(value);
        }

        public virtual void SqlSetMobileDomain(object value)
        {
            _MobileDomain = (String)Convert.ToString(value);
        }

        public virtual void SqlSetLastUpdateTime(object value)
        {
            _LastUpdateTime = (DateTime)Convert.ToDateTime(value);
        }

        public virtual void SqlSetAllowDevice(object value)
        {
            _AllowDevice = (String)Convert.ToString(value);
        }

        public virtual void SqlSetIsMedical(object value)
        {
            _IsMedical = (String)Convert.ToString(value);
        }

        public virtual void SqlSetAppBudget(object value)
        {
            _AppBudget = (Double)Convert.ToDouble(value);
        }

        public virtual void SqlSetAppBudgetBak(object value)
        {
            _AppBudgetBak = (Double)Convert.ToDouble(value);
        }

        public virtual void SqlSetStarLevel(object value)
        {
            _StarLevel = (String)Convert.ToString(value);
        }

        public virtual Int64 SqlGetUUID()
        {
            return _UUID;
        }

        public virtual Int64 SqlGetID()
        {
            return _ID;
        }

        public virtual String SqlGetLocalStatus()
        {
            return _LocalStatus;
        }

        public virtual Int16 SqlGetOnlineStatus()
        {
            return (Int16)_OnlineStatus;
        }

        public virtual Int32 SqlGetChildStatus()
        {
            return _ChildStatus;
        }

        public virtual String SqlGetRegions()
        {
            return _Regions;
        }

        public virtual Int16 SqlGetTag()
        {
            return (Int16)_Tag;
        }

        public virtual Int16 SqlGetTagBak()
        {
            return (Int16)_TagBak;
        }

        public virtual Double SqlGetBudget()
        {
            return _Budget;
        }

        public virtual Double SqlGetBudgetBak()
        {
            return _BudgetBak;
        }

        public virtual Double SqlGetMvBudget()
        {
            return _MvBudget;
        }

        public virtual Double SqlGetMvBudgetBak()
        {
            return _MvBudgetBak;
        }

        public virtual String SqlGetExcludeIps()
        {
            return _ExcludeIps;
        }

        public virtual String SqlGetExcludeIpsBak()
        {
            return _ExcludeIpsBak;
        }

        public virtual String SqlGetName()
        {
            return _Name;
        }

        public virtual String SqlGetEmail()
        {
            return _Email;
        }

        public virtual String SqlGetCategory()
        {
            return _Category;
        }

        public virtual String SqlGetComName()
        {
            return _ComName;
        }

        public virtual String SqlGetIndustry1()
        {
            return _Industry1;
        }

        public virtual String SqlGetIndustry2()
        {
            return _Industry2;
        }

        public virtual String SqlGetBalance()
        {
            return _Balance;
        }

        public virtual String SqlGetResources()
        {
            return _Resources;
        }

        public virtual String SqlGetDomain()
        {
            return _Domain;
        }

        public virtual String SqlGetMobileDomain()
        {
            return _MobileDomain;
        }

        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _LastUpdateTime;
        }

        public virtual String SqlGetAllowDevice()
        {
            return _AllowDevice;
        }

        public virtual String SqlGetIsMedical()
        {
            return _IsMedical;
        }

        public virtual Double SqlGetAppBudget()
        {
            return _AppBudget;
        }

        public virtual Double SqlGetAppBudgetBak()
        {
            return _AppBudgetBak;
        }

        public virtual String SqlGetStarLevel()
        {
            return _StarLevel;
        }
    }
}

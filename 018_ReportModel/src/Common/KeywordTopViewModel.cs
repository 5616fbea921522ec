/*
 * A keyword "top ten" row model that extends ReportDB.MKeyword with totals for views, clicks, cost
 * and CPC, plus account-wide totals for views, clicks and cost. The string constants name the
 * columns of the query result. The percent properties are computed on each read from a total and
 * its matching account-wide total. Property setters raise change notification, while the Set*
 * methods write the backing fields from untyped values and raise none.
 */
namespace Report.Model.Common
{
    public class KeywordTopViewModel:ReportDB.MKeyword
    {
        /// <summary>
        /// 列名 of the top-ten queries' results
        /// </summary>
        public const string _ID = "ID";
        public const string _KeywordID = "KeywordID";
        public const string _PlanName = "PlanName";
        public const string _GroupName = "GroupName";
        public const string _KeywordName = "KeywordName";
        public const string _TotalViews = "TotalViews";
        public const string _TotalClick = "TotalClick";
        public const string _TotalCost = "TotalCost";
        public const string _TotalCpc = "TotalCpc";
        public const string _AllCost = "AllCost";

        /// <summary>
        /// Each setter stores the value and then calls NotifyPropertyChanged, inherited from
        /// ReportDB.MKeyword, with the property's own name, so bound views refresh.
        /// </summary>
        private long _totalViews;
        public long TotalViews
        {
            get { return _totalViews; }
            set { _totalViews = value; NotifyPropertyChanged("TotalViews"); }
        }
        private long _totalClick;
        public long TotalClick
        {
            get { return _totalClick; }
            set { _totalClick = value; NotifyPropertyChanged("TotalClick"); }
        }
        private double _totalCost;
        public double TotalCost
        {
            get { return _totalCost; }
            set { _totalCost = value; NotifyPropertyChanged("TotalCost"); }
        }
        private double _totalCpc;
        public double TotalCpc
        {
            get { return _totalCpc; }
            set { _totalCpc = value; NotifyPropertyChanged("TotalCpc"); }
        }
        private double _allCost;
        /// <summary>
        /// AllCost, AllViews and AllClick are the denominators of the three percent properties
        /// below.
        /// </summary>
        public double AllCost
        {
            get { return _allCost; }
            set { _allCost = value; NotifyPropertyChanged("AllCost"); }
        }
        private long _allViews;

        public long AllViews
        {
            get { return _allViews; }
            set { _allViews = value; NotifyPropertyChanged("AllViews"); }
        }
        private long _allClick;

        public long AllClick
        {
            get { return _allClick; }
            set { _allClick = value; NotifyPropertyChanged("AllClick"); }
        }

        /// <summary>
        /// 消费占比
        /// </summary>
        public string CostPercent
        {
            get
            {
                // The percent properties are computed on every read and raise no notification of
                // their own, so changing a total does not announce them.
                double percent = 0;
                if (_allCost == 0)
                {
                    return "-";
                }
                else
                {
                    // Both operands are double here, for example 25 * 100 / 200 gives 12.5,
                    // formatted as "12.50%" with the current culture's decimal separator.
                    percent = (_totalCost * 100) / _allCost;
                    return percent.ToString("0.00") + "%";
                }
            }
        }
        /// <summary>
        /// 展现占比
        /// </summary>
        public string ViewsPercent
        {
            get
            {
                double percent = 0;
                if (_allViews == 0)
                {
                    return "-";
                }
                else
                {
                    // The product 3 * 100 is computed as a long, and the cast makes the division
                    // double, so 300 / 8.0 gives "37.50%" instead of integer division's 37.
                    percent = (_totalViews * 100) / ((double)_allViews);
                    return percent.ToString("0.00") + "%";
                }
            }
        }
        /// <summary>
        /// 点击占比
        /// </summary>
        public string ClickPercent
        {
            get
            {
                double percent = 0;
                if (_allClick == 0)
                {
                    return "-";
                }
                else
                {
                    percent = (_totalClick * 100) / ((double)_allClick);
                    return percent.ToString("0.00") + "%";
                }
            }
        }
        /// <summary>
        /// The Set* methods assign the field directly, with no change notification, and unbox the
        /// argument, so the object must hold exactly the field's type; a boxed int passed here
        /// throws InvalidCastException.
        /// </summary>
        public void SetTotalViews(object obj)
        {
            this._totalViews = (long)obj;
        }
        public void SetTotalClick(object obj)
        {
            this._totalClick = (long)obj;
        }
        public void SetTotalCost(object obj)
        {
            this._totalCost = (double)obj;
        }
        public void SetTotalCpc(object obj)
        {
            this._totalCpc = (double)obj;
        }
        public void SetAllCost(object obj)
        {
            this._allCost = (double)obj;
        }
        public void SetAllViews(object obj)
        {
            this._allViews = (long)obj;
        }
        public void SetAllClick(object obj)
        {
            this._allClick = (long)obj;
        }
    }

}

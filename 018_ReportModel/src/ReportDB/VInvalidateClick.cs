/*
 * Adds display properties to an invalid-click row from MInvalidClick: a platform level ID, account
 * name, date range text, a formatted invalid-click rate and a selection flag. Each setter raises
 * NotifyPropertyChanged with its own name. CopyNew fills the row from a raw record and builds the
 * rate text. CopyDate copies another view row field by field, text included.
 */
using System;
using Report.Model.Log;
using Pro.Common;

namespace Report.Model.ReportDB
{
    /// <summary>
    /// 无效点击
    /// </summary>
    public class VInvalidateClick : MInvalidClick
    {
        private long _LevelID;
        private string _VAccountName;
        private string _VInvalidCtr;
        private string _VDateRange;
        private bool _ProSelected;

        /// <summary>
        /// 平台ID
        /// </summary>
        public long LevelID
        {
            get { return _LevelID; }
            set { _LevelID = value; NotifyPropertyChanged("LevelID"); }
        }

        /// <summary>
        /// 用户名称
        /// </summary>
        public string VAccountName
        {
            get { return _VAccountName; }
            set { _VAccountName = value; NotifyPropertyChanged("VAccountName"); }
        }

        /// <summary>
        /// 无效点击率
        /// </summary>
        public string VInvalidCtr
        {
            get { return _VInvalidCtr; }
            set { _VInvalidCtr = value; NotifyPropertyChanged("VInvalidCtr"); }
        }

        /// <summary>
        /// 数据范围
        /// </summary>
        public string VDateRange
        {
            get { return _VDateRange; }
            set { _VDateRange = value; NotifyPropertyChanged("VDateRange"); }
        }

        /// <summary>
        /// 已选
        /// </summary>
        public bool ProSelected
        {
            get { return _ProSelected; }
            set { _ProSelected = value; NotifyPropertyChanged("ProSelected"); }
        }

        /// <summary>
        /// Applies the same rules as the group CTR to InvalidCtr: divide by MyTools.CtrMultiples
        /// and multiply by 100. Zero gives "0.00%", below 0.01 gives "&lt;0.01%" and above 100
        /// gives "100%". Any other value is rounded to two places with trailing zeros dropped, so
        /// 12.30 shows as "12.3%".
        /// </summary>
        private void CalcCtr()
        {
            try
            {
                if (InvalidCtr == 0)
                {
                    VInvalidCtr = "0.00%";
                }
                else
                {
                    double _ctr = ((double)InvalidCtr / (double)MyTools.CtrMultiples) * 100;
                    if (_ctr < 0.01)
                    {
                        VInvalidCtr = "<0.01%";
                    }
                    else
                    {
                        _ctr = MyConvert.ToDouble(_ctr.ToString("F2"));
                        if (_ctr > 100)
                        {
                            _ctr = 100;
                        }
                        VInvalidCtr = _ctr.ToString() + "%";
                    }
                }

            }
            catch (System.Exception ex)
            {
                // Errors are logged and swallowed, and VInvalidCtr keeps its previous text.
                MyLog.Log.Print.Error(ex);
            }

        }

        /// <summary>
        /// Copy runs before CalcCtr because the rate is read from this object's inherited
        /// InvalidCtr. VDateRange, VAccountName and LevelID are not set here.
        /// </summary>
        public void CopyNew(MInvalidClick model)
        {
            if (model != null)
            {
                Copy(model);
                CalcCtr();
                ProSelected = false;
            }
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="model"></param>
        public void CopyDate(VInvalidateClick model)
        {
            // LevelID is not copied, so this object keeps its own value.
            if (model != null)
            {
                ID = model.ID;
                PlanID = model.PlanID;
                PlanName = model.PlanName;
                GroupID = model.GroupID;
                GroupName = model.GroupName;
                RDate = model.RDate;
                RType = model.RType;
                Clicks = model.Clicks;
                InvalidClicks = model.InvalidClicks;
                InvalidCost = model.InvalidCost;
                InvalidCtr = model.InvalidCtr;
                VAccountName = model.VAccountName;
                VDateRange = model.VDateRange;
                VInvalidCtr = model.VInvalidCtr;
                ProSelected = model.ProSelected;
            }
        }
    }
}

/*
 * MPhone extends JW_Phone with display state for one grid row. Raw report numbers, group and plan
 * names, pause and online statuses, and inherited error and tag values sit in plain fields, and
 * SetViewValue turns them into the V-prefixed properties, which raise NotifyPropertyChanged. Copy
 * takes the inherited fields through base.Copy, then the report, group/plan and icon-cell data
 * from another row, and then rebuilds every view value. Each step catches and logs its own
 * exceptions, so a failure part way leaves the values already assigned in place. EqualsField holds
 * the column names as string constants.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace Editor.Domain.EditorDB
{
    public class MPhone : JW_Phone
    {
        #region "报表数据"
        /// <summary>
        /// The raw report values raise no change notification, so a grid shows a new value only
        /// after SetRptView runs, through SetViewValue or Copy.
        /// </summary>
        private long _RClick = 0;
        public long RClick
        {
            get { return _RClick; }
            set { _RClick = value; }
        }
        private double _RCost = 0;
        public double RCost
        {
            get { return _RCost; }
            set { _RCost = value; }
        }
        private long _RImpression = 0;
        public long RImpression
        {
            get { return _RImpression; }
            set { _RImpression = value; }
        }
        private double _RCpc = 0;
        public double RCpc
        {
            get { return _RCpc; }
            set { _RCpc = value; }
        }
        private double _RCtr = 0;
        public double RCtr
        {
            get { return _RCtr; }
            set { _RCtr = value; }
        }
        /// <summary>
        /// Each V-prefixed setter raises NotifyPropertyChanged on every assignment, even when the
        /// new text equals the old.
        /// </summary>
        private string _VRClick;
        public string VRClick
        {
            get { return _VRClick; }
            set
            {
                _VRClick = value;
                NotifyPropertyChanged(nameof(VRClick));
            }
        }
        private string _VRCost;
        public string VRCost
        {
            get { return _VRCost; }
            set
            {
                _VRCost = value;
                NotifyPropertyChanged(nameof(VRCost));
            }
        }
        private string _VRImpression;
        public string VRImpression
        {
            get { return _VRImpression; }
            set
            {
                _VRImpression = value;
                NotifyPropertyChanged(nameof(VRImpression));
            }
        }
        private string _VRCpc;
        public string VRCpc
        {
            get { return _VRCpc; }
            set
            {
                _VRCpc = value;
                NotifyPropertyChanged(nameof(VRCpc));
            }
        }
        private string _VRCtr;
        public string VRCtr
        {
            get { return _VRCtr; }
            set
            {
                _VRCtr = value;
                NotifyPropertyChanged(nameof(VRCtr));
            }
        }
        /// <summary>
        /// Builds the report texts from the raw numbers. Cost and CPC are rounded to two decimals,
        /// so an RCost of 3.456 shows as "3.46". A CTR of exactly zero shows as a dash. Any other
        /// CTR is scaled to a percentage and kept between 0.01% and 100%.
        /// </summary>
        private void SetRptView()
        {
            try
            {
                VRClick = RClick.ToString();
                VRCost = RCost.ToString("0.00");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("0.00");
                if (RCtr == 0)
                {
                    VRCtr = "—";
                }
                else
                {
                    // The code divides by MyTools.CtrMultiples and then multiplies by 100. A
                    // result below 0.01, including any negative value, is shown as "0.01%" and is
                    // not rounded to zero.
                    var last = RCtr / MyTools.CtrMultiples * 100;
                    if (last < 0.01)
                    {
                        VRCtr = "0.01%";
                    }
                    else
                    {
                        last = MyConvert.ToDouble(last.ToString("0.00"));
                        if (last > 100)
                        {
                            last = 100;
                        }
                        VRCtr = last.ToString() + "%";
                    }


                }

            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. Report texts set before the failure keep
                // their new values, and later ones keep their old values.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 复制报表数据
        /// </summary>
        public void CopyRpt(MPhone aModel)
        {
            // Copies only the raw numbers and not the V texts, so the caller must run SetViewValue
            // afterwards, as Copy does. A null source leaves this row unchanged.
            try
            {
                if (aModel != null)
                {
                    RClick = aModel.RClick;
                    RCost = aModel.RCost;
                    RImpression = aModel.RImpression;
                    RCpc = aModel.RCpc;
                    RCtr = aModel.RCtr;
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion

        #region "单元格数据"

        /// <summary>
        /// 组名
        /// </summary>
        private string _GName;
        public string GName
        {
            get { return _GName; }
            set { _GName = value; }
        }
        /// <summary>
        /// The group pause starts as EPause.pause until it is assigned or copied. The plan pause
        /// below has the same default.
        /// </summary>
        private EPause _GPause = EPause.pause;
        public EPause GPause
        {
            get { return _GPause; }
            set { _GPause = value; }
        }
        /// <summary>
        /// 计划名
        /// </summary>
        private string _PName;
        public string PName
        {
            get { return _PName; }
            set { _PName = value; }
        }
        private EPause _PPause = EPause.pause;
        public EPause PPause
        {
            get { return _PPause; }
            set { _PPause = value; }
        }
        #region "单元格"
        private string _VGName;
        public string VGName
        {
            get { return _VGName; }
            set
            {
                _VGName = value;
                NotifyPropertyChanged(nameof(VGName));
            }
        }
        private string _VGPause;
        public string VGPause
        {
            get { return _VGPause; }
            set
            {
                _VGPause = value;
                NotifyPropertyChanged(nameof(VGPause));
            }
        }
        private string _VPName;
        public string VPName
        {
            get { return _VPName; }
            set
            {
                _VPName = value;
                NotifyPropertyChanged(nameof(VPName));
            }
        }
        private string _VPPause;
        public string VPPause
        {
            get { return _VPPause; }
            set
            {
                _VPPause = value;
                NotifyPropertyChanged(nameof(VPPause));
            }
        }
        /// <summary>
        /// 计划在线状态--备用
        /// </summary>
        private EOnlineStatus _PPlanOnlineStatus;
        public EOnlineStatus PPlanOnlineStatus
        {
            get { return _PPlanOnlineStatus; }
            set { _PPlanOnlineStatus = value; }
        }
        private string _VPPlanOnlineStatus;
        public string VPPlanOnlineStatus
        {
            get { return _VPPlanOnlineStatus; }
            set
            {
                _VPPlanOnlineStatus = value;
                NotifyPropertyChanged(nameof(VPPlanOnlineStatus));
            }
        }
        /// <summary>
        /// 组在线状态--备用
        /// </summary>
        private EOnlineStatus _GGroupOnlineStatus;
        public EOnlineStatus GGroupOnlineStatus
        {
            get { return _GGroupOnlineStatus; }
            set { _GGroupOnlineStatus = value; }
        }
        private string _VGGroupOnlineStatus;
        public string VGGroupOnlineStatus
        {
            get { return _VGGroupOnlineStatus; }
            set
            {
                _VGGroupOnlineStatus = value;
                NotifyPropertyChanged(nameof(VGGroupOnlineStatus));
            }
        }
        private int _VGGroupOnlineStatusColor;
        public int VGGroupOnlineStatusColor
        {
            get { return _VGGroupOnlineStatusColor; }
            set
            {
                _VGGroupOnlineStatusColor = value;
                NotifyPropertyChanged(nameof(VGGroupOnlineStatusColor));
            }
        }
        #endregion
        /// <summary>
        /// Fills the group and plan cells. A null or empty name both give an empty string. The
        /// pause and status texts come from GetAttachBinderData on each enum value.
        /// </summary>
        private void SetUnionView()
        {
            try
            {
                if (string.IsNullOrEmpty(this.GName))
                {
                    this.VGName = "";
                }
                else
                {
                    this.VGName = this.GName;
                }
                this.VGPause = GPause.GetAttachBinderData();

                if (string.IsNullOrEmpty(this.PName))
                {
                    this.VPName = "";
                }
                else
                {
                    this.VPName = this.PName;
                }
                this.VPPause = PPause.GetAttachBinderData();

                this.VPPlanOnlineStatus = PPlanOnlineStatus.GetAttachBinderData();
                this.VGGroupOnlineStatus = GGroupOnlineStatus.GetAttachBinderData();
                // The colour flag is 0 only for Group_Effective and 1 for every other group
                // status. VOnlineStatusColor uses the same 0/1 scheme for the row's own status.
                if (GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                {
                    this.VGGroupOnlineStatusColor = 0;
                }
                else
                {
                    this.VGGroupOnlineStatusColor = 1;
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 复制组内容、计划内容
        /// </summary>
        public void CopyUnion(MPhone aModel)
        {
            // Copies the raw group and plan values. Unlike the other copy methods, it also sets
            // the group status colour directly. The name, pause and status texts update only when
            // SetViewValue runs later.
            try
            {
                if (aModel != null)
                {
                    GName = aModel.GName;
                    GPause = aModel.GPause;

                    PName = aModel.PName;
                    PPause = aModel.PPause;

                    PPlanOnlineStatus = aModel.PPlanOnlineStatus;
                    GGroupOnlineStatus = aModel.GGroupOnlineStatus;
                    if (GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                    {
                        this.VGGroupOnlineStatusColor = 0;
                    }
                    else
                    {
                        this.VGGroupOnlineStatusColor = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion

        #region "复合图标列"
        /// <summary>
        /// Holds the joined error messages for the error icon, not an image reference.
        /// </summary>
        private string _VErrorImage;
        /// <summary>
        /// 错误状态图
        /// </summary>
        public string VErrorImage
        {
            get { return _VErrorImage; }
            set
            {
                _VErrorImage = value;
                NotifyPropertyChanged(nameof(VErrorImage));
            }
        }
        private int _VTagImage;

        public int VTagImage
        {
            get { return _VTagImage; }
            set
            {
                _VTagImage = value;
                NotifyPropertyChanged(nameof(VTagImage));
            }
        }
        /// <summary>
        /// 错误信息--本地修改错误,目前冲突修改和重复修改都设置这里
        /// </summary>
        private void SetImageCellView()
        {
            try
            {
                // Collects the error messages in a fixed order: each entry in the LocalStatus JSON
                // list, then the conflict code, then the repeat code. For example, two local
                // entries and a non-zero ConflictsStatus give three lines.
                var sb = new StringBuilder(1024);

                var localList = JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);
                // A null or empty local list adds nothing. If no code is set either, VErrorImage
                // becomes an empty string.
                if (localList != null && localList.Count > 0)
                {
                    foreach (var item in localList)
                    {
                        var ms = ErrorManager.GetValidationResult(item.ErrorCode);
                        string msg = ms.Message;
                        // AppendLine adds a line break after every message, so a non-empty result
                        // always ends with a newline.
                        sb.AppendLine(msg);
                    }
                }
                // A status of zero means no conflict and adds no message. Any other value is
                // looked up in ErrorManager like the local codes.
                if(ConflictsStatus != 0)
                {
                    var ms = ErrorManager.GetValidationResult(ConflictsStatus);
                    string msg = ms.Message;
                    sb.AppendLine(msg);
                }
                if (RepeatStatus != 0)
                {
                    var ms = ErrorManager.GetValidationResult(RepeatStatus);
                    string msg = ms.Message;
                    sb.AppendLine(msg);
                }
                this.VErrorImage = sb.ToString();
                // The tag icon value is the inherited Tag cast to int. It is assigned only if
                // every message lookup above succeeded.
                this.VTagImage = (int)Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 复制单元格扩展控件内容
        /// </summary>
        public void CopyImageCell(MPhone aModel)
        {
            // Copies the display values as they are, without rebuilding them. Inside Copy,
            // SetViewValue then overwrites both values from this row's own inherited status
            // fields, so the copied texts last only if SetImageCellView throws first.
            try
            {
                if (aModel != null)
                {
                   this.VErrorImage = aModel.VErrorImage;
                   this.VTagImage = aModel.VTagImage;
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// 记录本行是否被用户修改过--修改过后校对校区不允许使用
        /// </summary>
        private bool _ProSelected;
        /// <summary>
        /// This flag raises change notification like the V texts. Nothing in this class sets it.
        /// </summary>
        public bool ProSelected
        {
            get { return _ProSelected; }
            set
            {
                _ProSelected = value;
                NotifyPropertyChanged(nameof(ProSelected));
            }
        }
        private List<ModfColumn> _Modfs;

        public List<ModfColumn> Modfs
        {
            // The getter never returns null. Setting null stores null, and the next read replaces
            // it with a new empty list.
            get
            {
                if(_Modfs == null)
                    _Modfs = new List<ModfColumn>();
                return _Modfs;
            }
            set { _Modfs = value; }
        }

        private int _VOnlineStatusColor;

        public int VOnlineStatusColor
        {
            get { return _VOnlineStatusColor; }
            set
            {
                _VOnlineStatusColor = value;
                NotifyPropertyChanged(nameof(VOnlineStatusColor));
            }
        }

        private string _VLastUpdateTime;
        public string VLastUpdateTime
        {
            get { return _VLastUpdateTime; }
            set
            {
                _VLastUpdateTime = value;
                NotifyPropertyChanged(nameof(VLastUpdateTime));
            }
        }

        private string _VID;
        public string VID
        {
            get { return _VID; }
            set
            {
                _VID = value;
                NotifyPropertyChanged(nameof(VID));
            }
        }
        private string _VOnlineStatus;
        public string VOnlineStatus
        {
            get { return _VOnlineStatus; }
            set
            {
                _VOnlineStatus = value;
                NotifyPropertyChanged(nameof(VOnlineStatus));
            }
        }
        private string _VPause;
        public string VPause
        {
            get { return _VPause; }
            set
            {
                _VPause = value;
                NotifyPropertyChanged(nameof(VPause)); 
            }
        }
        /// <summary>
        /// Rebuilds all display values: report texts, group and plan cells, icon cells, then the
        /// row's own status, time, pause and ID. Each helper catches its own errors, so one failing
        /// helper does not stop the rest. An error in this body stops the steps after it.
        /// </summary>
        public void SetViewValue()
        {
            try
            {
                SetRptView();
                SetUnionView();
                SetImageCellView();
                // Only Phone_Passed gives colour 0, and every other online status gives 1.
                if(OnlineStatus == EOnlineStatus.Phone_Passed)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }
                // The time text uses the format configured in DafaultValueConfig.UpdateTimeFormat.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);

                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();

                // An ID of zero is shown as a dash instead of "0".
                if (ID == 0)
                {
                    VID = "—";
                }
                else
                {
                    VID = ID.ToString();
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// Copies everything from another row and refreshes the view in one call. A null source
        /// changes nothing.
        /// </summary>
        public void Copy(MPhone aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // base.Copy runs first so that SetViewValue formats whatever inherited values
                    // it brings over, such as status, ID and time. After that, the three copy
                    // helpers bring over this class's own state.
                    base.Copy(aModel);
                    CopyRpt(aModel);
                    CopyUnion(aModel);
                    CopyImageCell(aModel);  
                    SetViewValue();
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 复制jw_element中的字段
        /// </summary>
        /// <param name="aModel"></param>
        public void BaseCopy(MPhone aModel)
        {
            // Copies only through the inherited Copy and does not rebuild the display. The V texts
            // and colours keep their old values until SetViewValue is called.
            try
            {
                if (aModel != null)
                {
                    base.Copy(aModel);
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// A new instance has zero report values, both pause fields set to EPause.pause, and null
        /// texts until SetViewValue runs.
        /// </summary>
        public MPhone()
        {
        }

        /// <summary>
        /// 字段名: the phone table's column names, as the data logic compares and reads them.
        /// </summary>
        public static class EqualsField
        {
            /// <summary>
            /// Each constant is the exact property name it stands for, so lookups by these strings
            /// match the inherited members of the same names.
            /// </summary>
            public const string UUID = "UUID";
            public const string ID = "ID";
            public const string PlanUUID = "PlanUUID";
            public const string PlanID = "PlanID";
            public const string GroupUUID = "GroupUUID";
            public const string GroupID = "GroupID";
            public const string ConflictsStatus = "ConflictsStatus";
            public const string RepeatStatus = "RepeatStatus";
            public const string OnlineStatus = "OnlineStatus";
            public const string LocalStatus = "LocalStatus";
            public const string Tag = "Tag";
            /// <summary>
            /// Tag, Num, Pause and Repeat each have a matching Bak column name, listed right after
            /// it.
            /// </summary>
            public const string TagBak = "TagBak";
            public const string Num = "Num";
            public const string NumBak = "NumBak";
            public const string Pause = "Pause";
            public const string PauseBak = "PauseBak";
            public const string Repeat = "Repeat";
            public const string RepeatBak = "RepeatBak";
            public const string LastUpdateTime = "LastUpdateTime";
        }
    }
}

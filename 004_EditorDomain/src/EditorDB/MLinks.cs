/*
 * MLinks extends JW_Links with raw report metrics, raw values of the associated unit and plan, and
 * string or int display properties whose setters raise change notifications. Setters of the raw
 * values raise no notification. The display values change only when SetViewValue runs, which calls
 * SetValueToView, SetValueToUnion and SetValueToImageCell in turn and then fills the online
 * status, pause, last update time and ID columns. Copy takes the base fields and all extra fields
 * from another instance and then runs SetViewValue, while BaseCopy takes only the base fields.
 * Every method outside the property accessors catches its exceptions and logs them through MyLog
 * instead of rethrowing.
 */
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Each property is backed by an underscore field. Properties with a V prefix are display
    /// values computed from the matching raw properties, so changing a raw property alone leaves
    /// the display stale.
    /// </summary>
    public class MLinks : JW_Links
    {
        #region 实时数据
        /// <summary>
        /// Raw click count. Like the other real-time metrics, it is read by SetValueToView and
        /// copied by CopyRpt.
        /// </summary>
        private long _RClick;
        public long RClick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _RClick; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _RClick = value;
            }
        }

        /// <summary>
        /// 消耗
        /// </summary>
        private double _RCost;
        public double RCost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _RCost; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _RCost = value;
            }
        }

        /// <summary>
        /// 展现数
        /// </summary>
        private long _RImpression;
        public long RImpression
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _RImpression; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _RImpression = value;
            }
        }

        /// <summary>
        /// 平均点击成本
        /// </summary>
        private double _RCpc;
        /// <summary>
        /// Written to VRCpc with two fixed decimals, so 3.5 is shown as "3.50".
        /// </summary>
        public double RCpc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _RCpc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _RCpc = value;
            }
        }

        /// <summary>
        /// 点击率
        /// </summary>
        private double _RCtr;
        /// <summary>
        /// Stored scaled by MyTools.CtrMultiples. SetValueToView divides by that factor before
        /// turning it into a percentage.
        /// </summary>
        public double RCtr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _RCtr; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _RCtr = value;
            }
        }
        #endregion 实时数据

        #region 展示列
        /// <summary>
        /// 展示点击
        /// </summary>
        private string _VRClick;
        /// <summary>
        /// Like every display setter in this class, this raises NotifyPropertyChanged on each
        /// assignment, even when the new string equals the old one.
        /// </summary>
        public string VRClick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VRClick; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _VRClick = value; NotifyPropertyChanged(nameof(VRClick)); }
        }

        /// <summary>
        /// 展示消费
        /// </summary>
        private string _VRCost;
        public string VRCost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VRCost; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _VRCost = value; NotifyPropertyChanged(nameof(VRCost)); }
        }

        /// <summary>
        /// 展示展现数
        /// </summary>
        private string _VRImpression;
        public string VRImpression
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VRImpression; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _VRImpression = value; NotifyPropertyChanged(nameof(VRImpression)); }
        }

        /// <summary>
        /// 展示平均点击成本
        /// </summary>
        private string _VRCpc;
        public string VRCpc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VRCpc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _VRCpc = value; NotifyPropertyChanged(nameof(VRCpc)); }
        }

        /// <summary>
        /// 展示点击率
        /// </summary>
        private string _VRCtr;
        public string VRCtr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VRCtr; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _VRCtr = value; NotifyPropertyChanged(nameof(VRCtr)); }
        }
        #endregion 展示列

        /// <summary>
        /// Turns the five raw metrics into display strings. Counts use plain ToString, money values
        /// use "F2", and the click rate goes through the percentage rules below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetValueToView()
        {
            try
            {
                VRClick = RClick.ToString();
                // "F2" and ToString without a format provider both use the current culture, so the
                // decimal separator follows the machine settings.
                VRCost = RCost.ToString("F2");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("F2");
                // A zero rate is shown as "0%" directly, without dividing or formatting.
                if (this.RCtr == 0)
                {
                    this.VRCtr = "0%";
                }
                else
                {
                    // Rescales the stored rate to a percent. For example, if RCtr equals 0.25
                    // times CtrMultiples, ctr becomes 25.
                    double ctr = (this.RCtr / MyTools.CtrMultiples) * 100;
                    // Stops a tiny but nonzero rate from rounding down to "0%". A negative rate
                    // also falls into this branch and is shown as "<0.01%".
                    if (ctr < 0.01)
                    {
                        this.VRCtr = "<0.01%";
                    }
                    else
                    {
                        // Rounds to two decimals by formatting with "F2" and converting back. The
                        // later ToString then drops trailing zeros, so 2.504 gives "2.50", then
                        // 2.5, then "2.5%".
                        ctr = MyConvert.ToDouble(ctr.ToString("F2"));
                        // Caps the shown rate at 100, so a stored value giving 130 is shown as
                        // "100%".
                        if (ctr > 100)
                        {
                            ctr = 100;
                        }
                        this.VRCtr = ctr.ToString() + "%";
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. Display values assigned before the
                // failure keep their new text, and the rest keep their old text.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Copies only the five raw metrics. It does not refresh the display strings, and a null
        /// source leaves this instance unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyRpt(MLinks aModel)
        {
            try
            {
                if (aModel != null)
                {
                    this.RClick = aModel.RClick;
                    this.RCost = aModel.RCost;
                    this.RImpression = aModel.RImpression;
                    this.RCpc = aModel.RCpc;
                    this.RCtr = aModel.RCtr;
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }


        #region 关联对象的原始值
        /// <summary>
        /// 单元名称
        /// </summary>
        private string _GName;
        /// <summary>
        /// 单元名称
        /// </summary>
        public string GName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _GName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _GName = value; }
        }

        /// <summary>
        /// 单元暂停字段
        /// </summary>
        private EPause _GPause;
        /// <summary>
        /// 单元暂停字段
        /// </summary>
        public EPause GPause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _GPause; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _GPause = value; }
        }

        /// <summary>
        /// 计划名称
        /// </summary>
        private string _PName;
        /// <summary>
        /// 计划名称
        /// </summary>
        public string PName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _PName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _PName = value; }
        }

        /// <summary>
        /// 计划暂停字段
        /// </summary>
        private EPause _PPause;
        /// <summary>
        /// 计划暂停字段
        /// </summary>
        public EPause PPause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _PPause; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _PPause = value; }
        }
        #endregion 关联对象的原始值

        #region 关联对象的展示列

        private string _VGName;
        /// <summary>
        /// 单元名称
        /// </summary>
        public string VGName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VGName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _VGName = value; NotifyPropertyChanged(nameof(VGName)); }
        }

        private string _VGPause;
        /// <summary>
        /// 单元暂停字段
        /// </summary>
        public string VGPause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VGPause; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _VGPause = value; NotifyPropertyChanged(nameof(VGPause)); }
        }

        private string _VPName;
        /// <summary>
        /// 计划名称
        /// </summary>
        public string VPName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VPName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _VPName = value; NotifyPropertyChanged(nameof(VPName)); }
        }
        private string _VPPause;
        /// <summary>
        /// 计划暂停字段
        /// </summary>
        public string VPPause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VPPause; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _VPPause = value; NotifyPropertyChanged(nameof(VPPause)); }
        }
        /// <summary>
        ///计划状态
        /// </summary>
        private EOnlineStatus _PPlanOnlineStatus;
        /// <summary>
        /// Raw plan status. SetValueToUnion converts it into VPPlanOnlineStatus text.
        /// </summary>
        public EOnlineStatus PPlanOnlineStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _PPlanOnlineStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _PPlanOnlineStatus = value; }
        }

        private string _VPPlanOnlineStatus;
        /// <summary>
        /// 计划状态
        /// </summary>
        public string VPPlanOnlineStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VPPlanOnlineStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _VPPlanOnlineStatus = value; NotifyPropertyChanged(nameof(VPPlanOnlineStatus)); }
        }


        /// <summary>
        ///单元状态
        /// </summary>
        private EOnlineStatus _GGroupOnlineStatus;
        public EOnlineStatus GGroupOnlineStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _GGroupOnlineStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _GGroupOnlineStatus = value; }
        }
        private string _VGGroupOnlineStatus;
        /// <summary>
        /// 单元状态
        /// </summary>
        public string VGGroupOnlineStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VGGroupOnlineStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _VGGroupOnlineStatus = value; NotifyPropertyChanged(nameof(VGGroupOnlineStatus)); }
        }
        /// <summary>
        /// 单元状态颜色
        /// </summary>
        private int _VGGroupOnlineStatusColor;
        /// <summary>
        /// Is 0 when the unit status is Group_Effective and 1 otherwise. Both SetValueToUnion and
        /// CopyUnion set it.
        /// </summary>
        public int VGGroupOnlineStatusColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VGGroupOnlineStatusColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _VGGroupOnlineStatusColor = value; NotifyPropertyChanged(nameof(VGGroupOnlineStatusColor)); }
        }

        /// <summary>
        /// Copies the associated unit and plan values into their display properties and derives the
        /// unit status color code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetValueToUnion()
        {
            try
            {
                // Both null and empty names become "", so the view gets an empty string rather
                // than null.
                if (string.IsNullOrEmpty(GName))
                {
                    VGName = "";
                }
                else
                {
                    VGName = GName;
                }
                // GetAttachBinderData produces the display text for each enum value. Its mapping
                // is defined by that helper, not here.
                VGPause = GPause.GetAttachBinderData();
                if (string.IsNullOrEmpty(PName))
                {
                    VPName = "";
                }
                else
                {
                    VPName = PName;
                }

                VPPause = PPause.GetAttachBinderData();
                VPPlanOnlineStatus = PPlanOnlineStatus.GetAttachBinderData();
                VGGroupOnlineStatus = GGroupOnlineStatus.GetAttachBinderData();
                if (GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                {
                    VGGroupOnlineStatusColor = 0;
                }
                else
                {
                    VGGroupOnlineStatusColor = 1;
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Copies the raw unit and plan values and recomputes only the unit status color at once.
        /// The name, pause and status display strings stay as they were until SetValueToUnion runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyUnion(MLinks aModel)
        {
            try
            {
                if (aModel != null)
                {
                    this.GName = aModel.GName;
                    this.GPause = aModel.GPause;
                    this.PName = aModel.PName;
                    this.PPause = aModel.PPause;
                    this.PPlanOnlineStatus = aModel.PPlanOnlineStatus;
                    this.GGroupOnlineStatus = aModel.GGroupOnlineStatus;
                    if (GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                    {
                        VGGroupOnlineStatusColor = 0;
                    }
                    else
                    {
                        VGGroupOnlineStatusColor = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        #endregion 关联对象的展示列

        #region 文本列
        /// <summary>
        /// 状态文本
        /// </summary>
        private string _VErrorImage;
        /// <summary>
        /// 状态文本
        /// </summary>
        public string VErrorImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VErrorImage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _VErrorImage = value; NotifyPropertyChanged(nameof(VErrorImage)); }
        }

        /// <summary>
        /// 标记
        /// </summary>
        private int _VTagImage;
        /// <summary>
        /// 标记
        /// </summary>
        public int VTagImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VTagImage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _VTagImage = value; NotifyPropertyChanged(nameof(VTagImage)); }
        }
        /// <summary>
        /// Rebuilds the error text and tag image from this instance's own LocalStatus,
        /// ConflictsStatus, RepeatStatus and Tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetValueToImageCell()
        {
            try
            {
                // The 1024 is only the starting capacity. The builder grows if the messages are
                // longer.
                StringBuilder builder = new StringBuilder(1024);
                // LocalStatus is read as a JSON list of LocalStatusModel. A null or empty list
                // adds no lines, and the conflict and repeat checks still run.
                List<LocalStatusModel> l = JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);
                if (l != null && l.Count > 0)
                {
                    // Adds one message line for each local status entry, in list order, with
                    // duplicates kept.
                    foreach (var item in l)
                    {
                        string msg = Domain.Error.ErrorManager.GetValidationResult(item.ErrorCode).Message;
                        builder.AppendLine(msg);
                    }
                }
                // A zero code is skipped. Any other value is looked up in ErrorManager, and its
                // message is appended after the local status messages.
                if (this.ConflictsStatus != 0)
                {
                    string msg = Domain.Error.ErrorManager.GetValidationResult(this.ConflictsStatus).Message;
                    builder.AppendLine(msg);
                }
                if (this.RepeatStatus != 0)
                {
                    string msg = Domain.Error.ErrorManager.GetValidationResult(this.RepeatStatus).Message;
                    builder.AppendLine(msg);
                }
                // Each message ends with a line break from AppendLine. When nothing was appended,
                // the error text becomes an empty string.
                this.VErrorImage = builder.ToString();
                // Tag is converted to int so the view receives a numeric tag value.
                this.VTagImage = (int)this.Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Copies the finished display values, not the status fields they come from. A later
        /// SetValueToImageCell replaces them with values computed from this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyImageCell(MLinks aModel)
        {
            try
            {
                if (aModel != null)
                {
                    VErrorImage = aModel.VErrorImage;
                    VTagImage = aModel.VTagImage;
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion 文本列

        #region  修改记录CheckBox

        /// <summary>
        /// Selection flag for the modification record check box. It notifies on each set.
        /// </summary>
        private bool _ProSelected;

        public bool ProSelected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ProSelected; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _ProSelected = value; NotifyPropertyChanged(nameof(ProSelected)); }
        }

        /// <summary>
        /// Modification column list. It is created on first read, so even after the setter assigns
        /// null, the getter returns a new empty list rather than null.
        /// </summary>
        private List<ModfColumn> _Modfs;
        public List<ModfColumn> Modfs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_Modfs == null)
                {
                    _Modfs = new List<ModfColumn>();
                }
                return _Modfs;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Modfs = value;
            }
        }
        #endregion 修改记录CheckBox

        #region 其他
        /// <summary>
        /// 生效字颜色
        /// </summary>
        private int _VOnlineStatusColor;
        public int VOnlineStatusColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VOnlineStatusColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _VOnlineStatusColor = value; NotifyPropertyChanged(nameof(VOnlineStatusColor)); }
        }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        private string _VLastUpdateTime;
        public string VLastUpdateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VLastUpdateTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _VLastUpdateTime = value; NotifyPropertyChanged(nameof(VLastUpdateTime)); }
        }
        /// <summary>
        /// ID
        /// </summary>
        private string _VID;
        public string VID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _VID = value; NotifyPropertyChanged(nameof(VID)); }
        }

        private string _VOnlineStatus;
        public string VOnlineStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VOnlineStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _VOnlineStatus = value; NotifyPropertyChanged(nameof(VOnlineStatus)); }
        }
        private string _VPause;
        public string VPause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VPause; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _VPause = value; NotifyPropertyChanged(nameof(VPause)); }
        }

        /// <summary>
        /// Builds every display value from the current raw state. Call it after changing raw or
        /// base fields, because their setters do not notify the view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetViewValue()
        {
            try
            {
                this.SetValueToView();
                this.SetValueToUnion();
                //ErMsg
                this.SetValueToImageCell();
                // Shown as color code 0 only when the status is FengWu_Passed, and 1 otherwise.
                if (OnlineStatus == EOnlineStatus.FengWu_Passed)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }
                // The format string comes from DafaultValueConfig.UpdateTimeFormat.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                VPause = this.Pause.GetAttachBinderData();
                // An ID of 0 is shown as "-" instead of "0".
                if (ID == 0)
                {
                    VID = "-";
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
        #endregion 其他

        #region Copy
        /// <summary>
        /// Takes all state from another instance and then rebuilds the display. A null source
        /// leaves this instance unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Copy(MLinks aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // Runs before the copy helpers and SetViewValue, so that SetViewValue formats
                    // the values that were just copied.
                    base.Copy(aModel);
                    CopyRpt(aModel);
                    CopyUnion(aModel);
                    // SetViewValue recomputes VErrorImage and VTagImage from this instance's own
                    // status fields, so these copied values are replaced right after.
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
        /// Copies only what JW_Links.Copy handles. The metrics, the unit and plan values and all
        /// display strings are left untouched, so call SetViewValue afterwards if the view must
        /// change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BaseCopy(MLinks aModel)
        {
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
        #endregion Copy
    }
}

/*
 * Holds one senior goods card sub-chain row for display. It extends the base record with raw
 * report figures, group and plan names and states, and a parallel set of V-prefixed strings that
 * the UI binds to. Raw fields are plain properties with no change notification, while each V field
 * raises NotifyPropertyChanged when set. Copy pulls the base record, report figures, names and
 * image cells from another instance, then calls SetViewValue, which builds the display strings
 * through the three private SetView methods. After raw fields are edited directly, SetViewValue
 * must run again or the bound strings stay stale.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.Common;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Reads members that are not declared here and so come from JW_SeniorGoodsCardSubChain:
    /// NotifyPropertyChanged, LocalStatus, ConflictsStatus, RepeatStatus, Tag, OnlineStatus, Pause,
    /// LastUpdateTime and ID; base.Copy copies those inherited fields.
    /// </summary>
    public class MSeniorGoodsCardSubChain : JW_SeniorGoodsCardSubChain
    {
        #region-----RPT------
        /// <summary>
        /// Display strings for the report figures; only SetViewRptValue fills them.
        /// </summary>
        private string _VRClick;
        private string _VRCost;
        private string _VRImpression;
        private string _VRCpc;
        private string _VRCtr;
        /// <summary>
        /// Raw report figures with no change notification, so their V counterparts change only on
        /// the next SetViewValue.
        /// </summary>
        private long _RClick;
        private double _RCost;
        private double _RCpc;
        private double _RCtr;
        private long _RImpression;
        public long RClick
        {
            get { return _RClick; }
            set { _RClick = value; }
        }
        public double RCost
        {
            get { return _RCost; }
            set { _RCost = value; }
        }
        public double RCpc
        {
            get { return _RCpc; }
            set { _RCpc = value; }
        }
        public double RCtr
        {
            get { return _RCtr; }
            set { _RCtr = value; }
        }
        public long RImpression
        {
            get { return _RImpression; }
            set { _RImpression = value; }
        }
        public string VRClick
        {
            get { return _VRClick; }
            set { _VRClick = value; NotifyPropertyChanged("VRClick"); }
        }
        public string VRCost
        {
            get { return _VRCost; }
            set { _VRCost = value; NotifyPropertyChanged("VRCost"); }
        }
        public string VRCpc
        {
            get { return _VRCpc; }
            set { _VRCpc = value; NotifyPropertyChanged("VRCpc"); }
        }
        public string VRCtr
        {
            get { return _VRCtr; }
            set { _VRCtr = value; NotifyPropertyChanged("VRCtr"); }
        }
        public string VRImpression
        {
            get { return _VRImpression; }
            set { _VRImpression = value; NotifyPropertyChanged("VRImpression"); }
        }
        /// <summary>
        /// Copies the five raw report figures and leaves the display strings untouched; a null
        /// aModel is ignored. Copy follows this with SetViewValue, so a direct caller must do the
        /// same to refresh VRClick and the others.
        /// </summary>
        public void CopyRpt(MSeniorGoodsCardSubChain aModel)
        {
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
        private void SetViewRptValue()
        {
            try
            {
                // Counts use default formatting, while cost and CPC always show two decimals, e.g.
                // 3.456 becomes "3.46".
                this.VRClick = this.RClick.ToString();
                this.VRCost = this.RCost.ToString("0.00");
                this.VRImpression = this.RImpression.ToString();
                this.VRCpc = this.RCpc.ToString("0.00");
                // A zero RCtr shows a fixed placeholder text instead of a percentage.
                if (RCtr == 0)
                {
                    this.VRCtr = "未产生";
                }
                else
                {
                    // RCtr is divided by MyTools.CtrMultiples and multiplied by 100 to give the
                    // percentage figure that is shown.
                    Double aCtr = this.RCtr / MyTools.CtrMultiples * 100;
                    // Any result under 0.01 is shown as "<0.01%" rather than being rounded down to
                    // 0.00.
                    if (aCtr < 0.01)
                    {
                        this.VRCtr = "<0.01%";
                    }
                    else
                    {
                        // Rounds to two decimals by formatting and converting back, e.g. 12.3456
                        // is formatted as "12.35" before conversion.
                        aCtr = aCtr.ToString("0.00").ToDouble();
                        // Capped so the display never exceeds 100%; a computed 150 shows as
                        // "100%".
                        if (aCtr > 100)
                        {
                            aCtr = 100;
                        }
                        // Uses default double formatting, so the decimals are not padded to two as
                        // they are for cost and CPC.
                        this.VRCtr = aCtr.ToString() + "%";
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so V fields set before the failure keep
                // their new values and the rest keep old ones.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion

        #region--------名称-------
        /// <summary>
        /// 显示出来的计划名称和推广组名称
        /// </summary>
        private string _VGName;
        /// <summary>
        /// Display strings for group and plan names and pause states, filled by SetViewUnionValue.
        /// </summary>
        private string _VGPause;
        private string _VPName;
        private string _VPPause;
        /// <summary>
        /// Raw group and plan names and pause states, copied by CopyUnion without notifying the UI.
        /// </summary>
        private string _GName;
        private EPause _GPause;
        private string _PName;
        private EPause _PPause;
        public string GName
        {
            get { return _GName; }
            set { _GName = value; }
        }
        public EPause GPause
        {
            get { return _GPause; }
            set { _GPause = value; }
        }
        public string PName
        {
            get { return _PName; }
            set { _PName = value; }
        }
        public EPause PPause
        {
            get { return _PPause; }
            set { _PPause = value; }
        }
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
            set { _VPPlanOnlineStatus = value; NotifyPropertyChanged("VPPlanOnlineStatus"); }
        }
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
            set { _VGGroupOnlineStatus = value; NotifyPropertyChanged("VGGroupOnlineStatus"); }
        }
        /// <summary>
        /// 0 when the group status is Group_Effective and 1 otherwise; both CopyUnion and
        /// SetViewUnionValue set it.
        /// </summary>
        private int _VGGroupOnlineStatusColor;
        public int VGGroupOnlineStatusColor
        {
            get { return _VGGroupOnlineStatusColor; }
            set { _VGGroupOnlineStatusColor = value; NotifyPropertyChanged("VGGroupOnlineStatusColor"); }
        }
        public string VGName
        {
            get { return _VGName; }
            set { _VGName = value; NotifyPropertyChanged("VGName"); }
        }
        public string VGPause
        {
            get { return _VGPause; }
            set { _VGPause = value; NotifyPropertyChanged("VGPause"); }
        }
        public string VPName
        {
            get { return _VPName; }
            set { _VPName = value; NotifyPropertyChanged("VPName"); }
        }
        public string VPPause
        {
            get { return _VPPause; }
            set { _VPPause = value; NotifyPropertyChanged("VPPause"); }
        }
        /// <summary>
        /// Copies names, pause states and both online statuses. Unlike CopyRpt, it also updates
        /// VGGroupOnlineStatusColor at once; the group and plan display strings still wait for
        /// SetViewUnionValue.
        /// </summary>
        public void CopyUnion(MSeniorGoodsCardSubChain aModel)
        {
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
        private void SetViewUnionValue()
        {
            try
            {
                // A null name becomes an empty string, so the bound cell never receives null.
                if (string.IsNullOrEmpty(GName))
                {
                    this.VGName = "";
                }
                else
                {
                    this.VGName = GName;
                }
                // GetAttachBinderData supplies the display text for each enum value here and in
                // SetViewValue.
                this.VGPause = GPause.GetAttachBinderData();

                if (string.IsNullOrEmpty(PName))
                {
                    this.VPName = "";
                }
                else
                {
                    this.VPName = PName;
                }
                this.VPPause = PPause.GetAttachBinderData();
                this.VPPlanOnlineStatus = PPlanOnlineStatus.GetAttachBinderData();

                this.VGGroupOnlineStatus = GGroupOnlineStatus.GetAttachBinderData();
                // Repeats the colour rule from CopyUnion, so the colour still matches after
                // GGroupOnlineStatus is edited directly.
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

        #endregion
        #region----状态-----
        /// <summary>
        /// VErrorImage holds the newline-separated error text for the status tooltip and VTagImage
        /// the numeric Tag; SetViewImageErrorToolTipValue rebuilds both.
        /// </summary>
        private string _VErrorImage;
        private int _VTagImage;
        public string VErrorImage
        {
            get { return _VErrorImage; }
            set { _VErrorImage = value; NotifyPropertyChanged("VErrorImage"); }
        }
        public int VTagImage
        {
            get { return _VTagImage; }
            set { _VTagImage = value; NotifyPropertyChanged("VTagImage"); }
        }
        /// <summary>
        /// Copies the already-built tooltip text and tag. Inside Copy, SetViewValue rebuilds them
        /// right after, so the copied values remain only if that rebuild fails before assigning
        /// them.
        /// </summary>
        public void CopyImageCell(MSeniorGoodsCardSubChain aModel)
        {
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
        private void SetViewImageErrorToolTipValue()
        {
            try
            {
                // 1024 is only the starting buffer size; longer text still grows it.
                StringBuilder aStringBuilderErrorMsg = new StringBuilder(1024);
                // LocalStatus is JSON for a list of LocalStatusModel. Each entry's ErrorCode is
                // looked up in ErrorManager and its message becomes one line; a null or empty list
                // adds nothing.
                var aLocalStatusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);
                if (aLocalStatusModels != null && aLocalStatusModels.Count > 0)
                {
                    foreach (var item in aLocalStatusModels)
                    {
                        string aErrorMsg = ErrorManager.GetValidationResult(item.ErrorCode).Message;
                        aStringBuilderErrorMsg.AppendLine(aErrorMsg);
                    }
                }

                // Non-zero conflict and repeat codes are looked up the same way and appended after
                // the local errors. A row with two local errors and a conflict therefore gets
                // three lines, each ending in a newline.
                if (this.ConflictsStatus != 0)
                {
                    var aResult = ErrorManager.GetValidationResult((long)this.ConflictsStatus);
                    string itemm = aResult.Message;
                    aStringBuilderErrorMsg.AppendLine(itemm);
                }

                if (this.RepeatStatus != 0)
                {
                    var aResult = ErrorManager.GetValidationResult((long)this.RepeatStatus);
                    string itemm = aResult.Message;
                    aStringBuilderErrorMsg.AppendLine(itemm);
                }

                // With no local, conflict or repeat errors the tooltip text is empty.
                VErrorImage = aStringBuilderErrorMsg.ToString();
                // Tag is exposed as its integer value for binding.
                VTagImage = (int)Tag;
            }
            catch (Exception ex)
            {

                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion
        #region----计划组显示的时间和修改内容------
        private string _VContent;
        private string _VLastUpdateTime;
        /// <summary>
        /// 选中
        /// </summary>
        private bool _ProSelected;
        /// <summary>
        /// Selection flag for the row; it notifies on change, and no method here reads or sets it.
        /// </summary>
        public bool ProSelected
        {
            get { return _ProSelected; }
            set { _ProSelected = value; NotifyPropertyChanged("ProSelected"); }
        }
        List<ModfColumn> _Modfs;
        /// <summary>
        /// Created lazily on first get, so it never returns null; setting null just yields a fresh
        /// empty list on the next get.
        /// </summary>
        public List<ModfColumn> Modfs
        {
            get
            {
                if (_Modfs == null)
                {
                    _Modfs = new List<ModfColumn>();
                }
                return _Modfs;
            }
            set
            {
                _Modfs = value;
            }
        }
        public string VContent
        {
            get { return _VContent; }
            set { _VContent = value; NotifyPropertyChanged("VContent"); }
        }
        public string VLastUpdateTime
        {
            get { return _VLastUpdateTime; }
            set { _VLastUpdateTime = value; NotifyPropertyChanged("VLastUpdateTime"); }
        }
        #endregion

        #region----列表内层显示的字段------
        string _VOnlineStatus;
        int _VOnlineStatusColor;
        public string VOnlineStatus
        {
            get { return _VOnlineStatus; }
            set { _VOnlineStatus = value; NotifyPropertyChanged("VOnlineStatus"); }
        }
        string _VID;
        public string VID
        {
            get { return _VID; }
            set { _VID = value; NotifyPropertyChanged("VID"); }
        }
        /// <summary>
        /// 0 for Template_Effective and 1 for any other status, set in SetViewValue.
        /// </summary>
        public int VOnlineStatusColor
        {
            get { return _VOnlineStatusColor; }
            set { _VOnlineStatusColor = value; NotifyPropertyChanged("VOnlineStatusColor"); }
        }
        private string _VPause;
        public string VPause
        {
            get { return _VPause; }
            set { _VPause = value; NotifyPropertyChanged("VPause"); }
        }
        #endregion

        /// <summary>
        /// 基类复制
        /// </summary>
        /// <param name="aModel"></param>
        public void BaseCopy(MSeniorGoodsCardSubChain aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // Copies only the inherited fields. Report figures, names, image cells and
                    // display strings are left as they were, and no SetViewValue follows, so bound
                    // text may be stale.
                    base.Copy(aModel);
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        //拷贝数据
        public void Copy(MSeniorGoodsCardSubChain aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // Order matters: all raw fields are copied first and SetViewValue runs last,
                    // so the display strings are built from the new values. A null aModel leaves
                    // everything unchanged.
                    base.Copy(aModel);
                    CopyRpt(aModel);
                    CopyUnion(aModel);
                    CopyImageCell(aModel);
                    this.SetViewValue();
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 拷贝和编辑后,需要调用转化成显示的值
        /// </summary>
        public void SetViewValue()
        {
            try
            {
                // Each helper has its own try/catch, so a failure in one, such as unparsable
                // LocalStatus JSON, is logged and the remaining steps still run.
                this.SetViewRptValue();
                this.SetViewUnionValue();
                this.SetViewImageErrorToolTipValue();
                if (this.OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }
                // LastUpdateTime is formatted with DafaultValueConfig.UpdateTimeFormat.
                this.VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                this.VOnlineStatus = OnlineStatus.GetAttachBinderData();
                // VContent is the same text for every row, taken from EDataType.SeniorBooking
                // rather than from this instance.
                this.VContent = EDataType.SeniorBooking.GetAttachBinderData();
                this.VPause = Pause.GetAttachBinderData();
                // An ID of 0 shows the same placeholder text used for a zero CTR; any other ID is
                // shown as its number.
                if (ID == 0)
                {
                    VID = "未产生";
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
    }
}

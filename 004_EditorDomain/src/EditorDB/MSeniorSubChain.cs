/*
 * Holds one senior sub-chain row for an editor grid. Raw report figures, joint group and plan
 * data, and statuses sit in plain properties. Properties prefixed with V hold the text or colour
 * index the view shows, and their setters raise NotifyPropertyChanged. SetViewValue builds every V
 * value from the raw data, so after raw data changes a caller must run it, directly or through
 * Copy, before the view changes. Each method catches and logs its own exceptions, so a failure
 * keeps whatever it had assigned before the throw.
 */
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Extends JW_SeniorSubChain with view state. The raw properties added here never raise change
    /// notifications; only the V properties and ProSelected do.
    /// </summary>
    public class MSeniorSubChain : JW_SeniorSubChain
    {
        #region 报表

        private long _RClick;
        /// <summary>
        /// The raw report figures are set by callers or by CopyRpt. Setting them does not refresh
        /// the view until AssignRptValueToView runs through SetViewValue.
        /// </summary>
        public long RClick
        {
            get { return _RClick; }
            set
            {
                _RClick = value;

            }
        }

        private double _RCost;
        public double RCost
        {
            get { return _RCost; }
            set
            {
                _RCost = value;

            }
        }

        private long _RImpression;
        public long RImpression
        {
            get { return _RImpression; }
            set
            {
                _RImpression = value;

            }
        }

        private double _RCpc;
        public double RCpc
        {
            get { return _RCpc; }
            set {  _RCpc = value; }
        }

        /// <summary>
        /// Stored scaled. AssignRptValueToView divides it by MyTools.CtrMultiples and multiplies by
        /// 100 to get a percentage.
        /// </summary>
        private double _RCtr;
        public double RCtr
        {
            get { return _RCtr; }
            set
            {
                _RCtr = value;
            }
        }

        /// <summary>
        /// Display text for the report columns. Each setter notifies with its own property name, so
        /// a bound cell refreshes.
        /// </summary>
        private string _VRClick;
        public string VRClick
        {
            get { return _VRClick; }
            set
            {
                _VRClick = value;
                NotifyPropertyChanged("VRClick");
            }
        }

        private string _VRCost;
        public string VRCost
        {
            get { return _VRCost; }
            set
            {
                _VRCost = value;
                NotifyPropertyChanged("VRCost");
            }
        }

        private string _VRImpression;
        public string VRImpression
        {
            get { return _VRImpression; }
            set
            {
                _VRImpression = value;
                NotifyPropertyChanged("VRImpression");
            }
        }

        private string _VRCpc;
        public string VRCpc
        {
            get { return _VRCpc; }
            set {  _VRCpc = value; NotifyPropertyChanged("VRCpc"); }
        }

        private string _VRCtr;
        public string VRCtr
        {
            get { return _VRCtr; }
            set
            {
                _VRCtr = value;
                NotifyPropertyChanged("VRCtr");
            }
        }

        /// <summary>
        /// Turns the raw report figures into display strings. Clicks and impressions use plain
        /// ToString; cost and CPC use the "Round2" format string; CTR gets its own rules below.
        /// </summary>
        private void AssignRptValueToView()
        {
            try
            {
                VRClick = RClick.ToString();
                VRCost = RCost.ToString("Round2");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("Round2");

                // A CTR of exactly zero is shown as the "WithoutRptData" text instead of "0%".
                if (RCtr == 0)
                {
                    VRCtr = "WithoutRptData";
                }
                else
                {
                    // For example, if RCtr / MyTools.CtrMultiples is 0.00005, then tmpCtr is 0.005
                    // and the next branch shows "<0.01%".
                    double tmpCtr = RCtr / MyTools.CtrMultiples * 100;
                    // Any negative RCtr also falls into this branch, because the result is below
                    // 0.01.
                    if (tmpCtr < 0.01)
                    {
                        VRCtr = "<0.01%";
                    }
                    else
                    {
                        tmpCtr = MyConvert.ToDouble(tmpCtr.ToString("Round2"));

                        // Caps the display so a computed 150 shows "100%". The raw RCtr is left
                        // unchanged.
                        if (tmpCtr > 100)
                            tmpCtr = 100;

                        VRCtr = tmpCtr.ToString() + "%";
                    }
                }
            }
            catch (Exception err)
            {
                // Logs and stops here. Any V report values already assigned before the throw stay
                // set, and the rest keep their old text.
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }

        /// <summary>
        /// Copies only the five raw report figures; the V strings are untouched until SetViewValue
        /// runs. A null model leaves everything as it is.
        /// </summary>
        public void CopyRpt(MSeniorSubChain aModel)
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
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }
        #endregion 报表

        #region 联合新建组合

        /// <summary>
        /// The raw group and plan fields for a joint new combination. CopyUnion fills them, and
        /// AssignUnionValueToView renders them.
        /// </summary>
        private string _GName;
        public string GName
        {
            get { return _GName; }
            set { _GName = value; }
        }

        private EPause _GPause;
        public EPause GPause
        {
            get { return _GPause; }
            set { _GPause = value; }
        }

        private string _PName;
        public string PName
        {
            get { return _PName; }
            set { _PName = value; }
        }

        private EPause _PPause;
        public EPause PPause
        {
            get { return _PPause; }
            set { _PPause = value; }
        }

        /// <summary>
        /// Display values for the union columns. Each setter notifies with its own name.
        /// </summary>
        private string _VGName;
        public string VGName
        {
            get { return _VGName; }
            set
            {
                _VGName = value;
                NotifyPropertyChanged("VGName");
            }
        }

        private string _VGPause;
        public string VGPause
        {
            get { return _VGPause; }
            set
            {
                _VGPause = value;
                NotifyPropertyChanged("VGPause");
            }
        }
        private string _VPName;
        public string VPName
        {
            get { return _VPName; }
            set
            {
                _VPName = value;
                NotifyPropertyChanged("VPName");
            }
        }

        private string _VPPause;
        public string VPPause
        {
            get { return _VPPause; }
            set
            {
                _VPPause = value;
                NotifyPropertyChanged("VPPause");
            }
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
            set
            {
                _VPPlanOnlineStatus = value;
                NotifyPropertyChanged("VPPlanOnlineStatus");
            }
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
            set
            {
                _VGGroupOnlineStatus = value;
                NotifyPropertyChanged("VGGroupOnlineStatus");
            }
        }

        /// <summary>
        /// Colour index for the group status cell: 0 when GGroupOnlineStatus is Group_Effective, 1
        /// otherwise.
        /// </summary>
        private int _VGGroupOnlineStatusColor;
        public int VGGroupOnlineStatusColor
        {
            get { return _VGGroupOnlineStatusColor; }
            set
            {
                _VGGroupOnlineStatusColor = value;
                NotifyPropertyChanged("VGGroupOnlineStatusColor");
            }
        }

        /// <summary>
        /// Renders the union fields. Names map null or empty to "", and each enum maps to text
        /// through its GetAttachBinderData extension.
        /// </summary>
        private void AssignUnionValueToView()
        {
            try
            {
                if (string.IsNullOrEmpty(this.GName))
                {
                    VGName = "";
                }
                else
                {
                    VGName = this.GName;
                }

                VGPause = this.GPause.GetAttachBinderData();

                if (string.IsNullOrEmpty(PName))
                {
                    VPName = "";
                }
                else
                {
                    VPName = this.PName;
                }
                VPPause = this.PPause.GetAttachBinderData();
                this.VPPlanOnlineStatus = this.PPlanOnlineStatus.GetAttachBinderData();
                this.VGGroupOnlineStatus = this.GGroupOnlineStatus.GetAttachBinderData();

                // The same colour rule that CopyUnion also applies.
                if (this.GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                {
                    this.VGGroupOnlineStatusColor = 0;
                }
                else
                {
                    this.VGGroupOnlineStatusColor = 1;
                }
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }

        /// <summary>
        /// Copies the raw union fields from another row. Of the view values, it sets only
        /// VGGroupOnlineStatusColor directly, so the colour is right even before SetViewValue runs.
        /// The V name, pause and status strings still need AssignUnionValueToView.
        /// </summary>
        public void CopyUnion(MSeniorSubChain aModel)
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
                    if (this.GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                    {
                        this.VGGroupOnlineStatusColor = 0;
                    }
                    else
                    {
                        this.VGGroupOnlineStatusColor = 1;
                    }
                }
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }
        #endregion 联合新建组合

        #region 圈图
        /// <summary>
        /// Holds one error message per line for the image cell. It is empty when the row has no
        /// local, conflict or repeat error.
        /// </summary>
        private string _VErrorImage;
        /// <summary>
        /// 图标错误值
        /// </summary>
        public string VErrorImage
        {
            get { return _VErrorImage; }
            set
            {
                _VErrorImage = value;
                NotifyPropertyChanged("VErrorImage");
            }
        }

        /// <summary>
        /// Integer value of the inherited Tag, used by the view to pick a marker image.
        /// </summary>
        private int _VTagImage;
        /// <summary>
        /// 标记图
        /// </summary>
        public int VTagImage
        {
            get { return _VTagImage; }
            set
            {
                _VTagImage = value;
                NotifyPropertyChanged("VTagImage");
            }
        }

        /// <summary>
        /// Gathers error text for the image cell. Each error code in the LocalStatus JSON list
        /// comes first, then ConflictsStatus and RepeatStatus when they are non-zero. Every code is
        /// mapped to its message through ErrorManager.GetValidationResult.
        /// </summary>
        private void AssignImageValueToView()
        {
            try
            {
                StringBuilder sb = new StringBuilder(1024);
                List<LocalStatusModel> models =
                    JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);
                // A null or empty list adds nothing, so a row with no local errors may still show
                // conflict or repeat messages.
                if (models != null && models.Count > 0)
                {
                    foreach (LocalStatusModel model in models)
                    {
                        string errorInfo = ErrorManager.GetValidationResult(model.ErrorCode).Message;
                        sb.AppendLine(errorInfo);
                    }
                }
                // Zero means no conflict, so no message is added.
                if (this.ConflictsStatus != 0)
                {
                    string errorInfo = ErrorManager.GetValidationResult(this.ConflictsStatus).Message;
                    sb.AppendLine(errorInfo);
                }
                if (this.RepeatStatus != 0)
                {
                    string errorInfo = ErrorManager.GetValidationResult(this.RepeatStatus).Message;
                    sb.AppendLine(errorInfo);
                }
                // Set only after every lookup succeeds. If deserialising or a lookup throws, both
                // VErrorImage and VTagImage keep their previous values.
                this.VErrorImage = sb.ToString();
                this.VTagImage = (int)this.Tag;
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }

        /// <summary>
        /// Unlike the other copy methods, this copies the finished view values, not raw data.
        /// Within Copy, AssignImageValueToView then overwrites them when it completes.
        /// </summary>
        public void CopyImageCell(MSeniorSubChain aModel)
        {
            try
            {
                if (aModel != null)
                {
                    this.VErrorImage = aModel.VErrorImage;
                    this.VTagImage = aModel.VTagImage;
                }
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }
        #endregion 圈图

        #region 其他

        /// <summary>
        /// Marks the row for export or delete. It notifies, unlike the raw properties.
        /// </summary>
        private bool _ProSelected;
        /// <summary>
        /// 导出，删除选择
        /// </summary>
        public bool ProSelected
        {
            get { return _ProSelected; }
            set { _ProSelected = value; NotifyPropertyChanged("ProSelected"); }
        }

        private List<ModfColumn> _Modfs;
        public List<ModfColumn> Modfs
        {
            get
            {
                // Created on first read, so callers never get null. Setting it to null just means
                // the next read creates a fresh empty list.
                return _Modfs == null ? _Modfs = new List<ModfColumn>() : _Modfs;
            }
            set
            {
                _Modfs = value;
            }
        }

        /// <summary>
        /// Colour index for the row's own online status: 0 for Template_Effective, 1 otherwise.
        /// </summary>
        private int _VOnlineStatusColor;
        public int VOnlineStatusColor
        {
            get { return _VOnlineStatusColor; }
            set { _VOnlineStatusColor = value; NotifyPropertyChanged("VOnlineStatusColor"); }
        }

        private string _VLastUpdateTime;
        public string VLastUpdateTime
        {
            get { return _VLastUpdateTime; }
            set { _VLastUpdateTime = value; NotifyPropertyChanged("VLastUpdateTime"); }
        }

        private string _VOnlineStatus;
        public string VOnlineStatus
        {
            get { return _VOnlineStatus; }
            set { _VOnlineStatus = value; NotifyPropertyChanged("VOnlineStatus"); }
        }

        private string _VID;
        public string VID
        {
            get { return _VID; }
            set { _VID = value; NotifyPropertyChanged("VID"); }
        }

        private string _VContent;
        public string VContent
        {
            get { return _VContent; }
            set { _VContent = value; NotifyPropertyChanged("VContent"); }
        }

        private string _VPause;
        public string VPause
        {
            get { return _VPause; }
            set { _VPause = value; NotifyPropertyChanged("VPause"); }
        }
        #endregion 其他

        /// <summary>
        /// Rebuilds every view value from the raw data. The three Assign methods each catch their
        /// own errors, so a failure in one does not stop the others.
        /// </summary>
        public void SetViewValue()
        {
            try
            {
                AssignRptValueToView();
                AssignUnionValueToView();
                AssignImageValueToView();
                if (this.OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }
                // Uses the configured DafaultValueConfig.UpdateTimeFormat, so every row shows the
                // time the same way.
                VLastUpdateTime = this.LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                // The content label comes from EDataType.SeniorSubChain, so every row of this type
                // shows the same text.
                VContent = EDataType.SeniorSubChain.GetAttachBinderData();
                VPause = this.Pause.GetAttachBinderData();

                // An ID of 0 marks a row not yet saved and shows as "New". Other IDs show their
                // number.
                if (this.ID == 0)
                {
                    VID = "New";
                }
                else
                {
                    VID = this.ID.ToString();
                }
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }

        /// <summary>
        /// Full copy from another row. The order matters: the raw data and image cell are copied
        /// first, and SetViewValue runs last so the view values reflect the copied data. A null
        /// model changes nothing.
        /// </summary>
        public void Copy(MSeniorSubChain aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // Copies the inherited JW_SeniorSubChain data. Statuses, Tag and LocalStatus
                    // read later by SetViewValue come from the base type.
                    base.Copy(aModel);
                    CopyRpt(aModel);
                    CopyUnion(aModel);
                    CopyImageCell(aModel);

                    SetViewValue();
                }
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }

        /// <summary>
        /// Copies only the inherited data. The report, union and view values keep their current
        /// contents, so the view stays as it was until SetViewValue is called.
        /// </summary>
        public void BaseCopy(MSeniorSubChain aModel)
        {
            try
            {
                if (aModel != null)
                {
                    base.Copy(aModel);
                }
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }
    }


}

/*
 * MSeniorCard adds raw report, G/P name and pause, and online-status fields to the inherited
 * JW_SeniorCard, each paired with a V-prefixed string property that a bound view reads, and only
 * those V setters raise NotifyPropertyChanged. Copy pulls the base data and each field group from
 * another instance, then SetViewValue rebuilds every display string from the raw values. Raw
 * setters never notify, so after changing raw fields a caller must run SetViewValue for the view
 * to change. Each copy and calc method catches and logs its own exceptions instead of throwing, so
 * a failure leaves some display values updated and others stale.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Text;
using Editor.Domain.Common;

namespace Editor.Domain.EditorDB
{
    public class MSeniorCard : JW_SeniorCard
    {
        #region 报表部分

        /// <summary>
        /// Raw report metrics. These setters raise no notification, so the matching V* strings stay
        /// stale until CalcRptView runs.
        /// </summary>
        private long _rClick;
        public long RClick
        {
            get { return _rClick; }
            set { _rClick = value; }
        }

        private double _rCost;
        public double RCost
        {
            get { return _rCost; }
            set { _rCost = value; }
        }

        private double _rCpc;
        public double RCpc
        {
            get { return _rCpc; }
            set { _rCpc = value; }
        }

        /// <summary>
        /// Stored scaled by MyTools.CtrMultiples; CalcRptView divides by that factor before turning
        /// it into a percentage.
        /// </summary>
        private double _rCtr;
        public double RCtr
        {
            get { return _rCtr; }
            set { _rCtr = value; }
        }

        private long _rImpression;
        public long RImpression
        {
            get { return _rImpression; }
            set { _rImpression = value; }
        }

        /// <summary>
        /// Display strings for the report metrics, written only by CalcRptView in this class.
        /// </summary>
        private string _vRClick;
        public string VRClick
        {
            get { return _vRClick; }
            set { _vRClick = value; NotifyPropertyChanged("VRClick"); }
        }

        private string _vRCost;
        public string VRCost
        {
            get { return _vRCost; }
            set { _vRCost = value; NotifyPropertyChanged("VRCost"); }
        }

        private string _vRCpc;
        public string VRCpc
        {
            get { return _vRCpc; }
            set { _vRCpc = value; NotifyPropertyChanged("VRCpc"); }
        }


        private string _vRCtr;

        public string VRCtr
        {
            get { return _vRCtr; }
            set { _vRCtr = value; NotifyPropertyChanged("VRCtr"); }
        }

        private string _vRImpression;
        public string VRImpression
        {
            get { return _vRImpression; }
            set { _vRImpression = value; NotifyPropertyChanged("VRImpression"); }
        }

        /// <summary>
        /// Copies the five raw report values without refreshing VR* strings, so callers need
        /// SetViewValue afterwards, as Copy does. A null source changes nothing.
        /// </summary>
        public void CopyRpt(MSeniorCard aModel)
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

        /// <summary>
        /// Turns the raw metrics into display text: click and impression counts as plain integers,
        /// cost and CPC in the "F" fixed-point format with the culture's default decimal places.
        /// </summary>
        private void CalcRptView()
        {
            try
            {
                VRClick = RClick.ToString();
                VRCost = RCost.ToString("F");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("F");
                // A zero rate returns early with "0.00" and no percent sign.
                if (RCtr == 0)
                {
                    VRCtr = "0.00";
                    return;
                }
                // Scaled value to ratio, then times 100 to a percentage.
                double ctr = RCtr / MyTools.CtrMultiples;
                ctr = ctr * 100;
                // Any positive percentage below 0.01, and any negative one, shows "<0.01" with no
                // percent sign. For example a ratio of 0.00005 gives 0.005 and lands here.
                if (ctr < 0.01)
                {
                    VRCtr = "<0.01";
                    return;
                }
                // Rounding through the "F" string makes the cap check and the output use the
                // displayed precision. For example 12.3 becomes "12.30", parses back to 12.3, and
                // prints as "12.3%" because double.ToString drops the trailing zero.
                ctr = MyConvert.ToDouble(ctr.ToString("F"));
                // Rates above 100 are capped so the view never shows more than "100%".
                if (ctr > 100)
                {
                    ctr = 100;
                }
                VRCtr = ctr.ToString() + "%";
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }
        #endregion

        #region 主题,计划,单元各自的名称和暂停
        private string _gName;
        public string GName
        {
            get { return _gName; }
            set { _gName = value; }
        }

        private EPause _gPause;
        public EPause GPause
        {
            get { return _gPause; }
            set { _gPause = value; }
        }

        private string _pName;
        public string PName
        {
            get { return _pName; }
            set { _pName = value; }
        }

        private EPause _pPause;
        public EPause PPause
        {
            get { return _pPause; }
            set { _pPause = value; }
        }

        private string _vGName;
        public string VGName
        {
            get { return _vGName; }
            set { _vGName = value; NotifyPropertyChanged("VGName"); }
        }

        private string _vGPause;
        public string VGPause
        {
            get { return _vGPause; }
            set { _vGPause = value; NotifyPropertyChanged("VGPause"); }
        }


        private string _vPName;
        public string VPName
        {
            get { return _vPName; }
            set { _vPName = value; NotifyPropertyChanged("VPName"); }
        }


        private string _vPPause;
        public string VPPause
        {
            get { return _vPPause; }
            set { _vPPause = value; NotifyPropertyChanged("VPPause"); }
        }

        #endregion

        #region  计划，单元的状态
        /// <summary>
        /// Raw online states. Only the G state also drives a colour code.
        /// </summary>
        private EOnlineStatus _pPlanOnlineStatus;
        public EOnlineStatus PPlanOnlineStatus
        {
            get { return _pPlanOnlineStatus; }
            set { _pPlanOnlineStatus = value; }
        }

        private string _vPPlanOnlineStatus;
        public string VPPlanOnlineStatus
        {
            get { return _vPPlanOnlineStatus; }
            set { _vPPlanOnlineStatus = value; NotifyPropertyChanged("VPPlanOnlineStatus"); }
        }

        private EOnlineStatus _gGroupOnlineStatus;
        public EOnlineStatus GGroupOnlineStatus
        {
            get { return _gGroupOnlineStatus; }
            set { _gGroupOnlineStatus = value; }
        }

        private string _vGGroupOnlineStatus;
        public string VGGroupOnlineStatus
        {
            get { return _vGGroupOnlineStatus; }
            set { _vGGroupOnlineStatus = value; NotifyPropertyChanged("VGGroupOnlineStatus"); }
        }

        /// <summary>
        /// Colour code for the G status: 0 when GGroupOnlineStatus is Group_Effective, 1 otherwise.
        /// </summary>
        private int _vGGroupOnlineStatusColor;
        public int VGGroupOnlineStatusColor
        {
            get { return _vGGroupOnlineStatusColor; }
            set { _vGGroupOnlineStatusColor = value; NotifyPropertyChanged("VGGroupOnlineStatusColor"); }
        }

        /// <summary>
        /// Copies the G/P names, pauses and online states. Unlike the other copy helpers it also
        /// sets VGGroupOnlineStatusColor at once, using the same rule as CalcUnionView.
        /// </summary>
        public void CopyUnion(MSeniorCard aModel)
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
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }

        private void CalcUnionView()
        {
            try
            {
                if (string.IsNullOrEmpty(GName))
                {
                    VGName = "";
                }
                else
                {
                    VGName = GName;
                }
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
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }
        #endregion


        #region  异常，冲突，重复，以及介绍
        /// <summary>
        /// Holds text, not an image: the newline-joined messages built by CalcImageView.
        /// </summary>
        private string _vErrorImage;
        public string VErrorImage
        {
            get { return _vErrorImage; }
            set { _vErrorImage = value; NotifyPropertyChanged("VErrorImage"); }
        }

        /// <summary>
        /// The inherited Tag value cast to int.
        /// </summary>
        private int _vTagImage;

        public int VTagImage
        {
            get { return _vTagImage; }
            set { _vTagImage = value; NotifyPropertyChanged("VTagImage"); }
        }

        /// <summary>
        /// Copies the two display values as they are. Within Copy, CalcImageView later rebuilds
        /// them from the inherited status fields, so the copied values last only when this is
        /// called alone.
        /// </summary>
        public void CopyImageCell(MSeniorCard aModel)
        {
            try
            {
                if (aModel != null)
                {
                    VErrorImage = aModel.VErrorImage;
                    VTagImage = aModel.VTagImage;
                }
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }

        /// <summary>
        /// Builds the message text from three sources in order: each error code in the JSON list in
        /// LocalStatus, then ConflictsStatus and RepeatStatus when nonzero, each code resolved
        /// through ErrorManager. Two local errors plus a nonzero RepeatStatus give three lines,
        /// each ending in a newline. If deserialising or a lookup throws, both properties keep
        /// their previous values.
        /// </summary>
        private void CalcImageView()
        {
            try
            {
                // 1024 is only the starting capacity; longer text still grows the builder.
                StringBuilder str = new StringBuilder(1024);
                List<Editor.Domain.Common.LocalStatusModel> localStatus = Editor.Domain.Common.JsonHelper.Deserialize<List<Editor.Domain.Common.LocalStatusModel>>(LocalStatus);
                // A null or empty list adds nothing, so with no conflict or repeat code
                // VErrorImage becomes "".
                if (localStatus != null && localStatus.Count > 0)
                {
                    foreach (Editor.Domain.Common.LocalStatusModel info in localStatus)
                    {
                        var tmpPrompt = ErrorManager.GetValidationResult(info.ErrorCode);
                        str.AppendLine(tmpPrompt.Message);
                    }
                }
                if (ConflictsStatus != 0)
                {
                    var tmpPrompt = ErrorManager.GetValidationResult(ConflictsStatus);
                    str.AppendLine(tmpPrompt.Message);
                }
                if (RepeatStatus != 0)
                {
                    var tmpPrompt = ErrorManager.GetValidationResult(RepeatStatus);
                    str.AppendLine(tmpPrompt.Message);
                }
                VErrorImage = str.ToString();
                VTagImage = (int)Tag;
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }
        #endregion

        /// <summary>
        /// Selection flag that notifies the view but feeds none of the copy or calc steps.
        /// </summary>
        private bool _proSelected;
        public bool ProSelected
        {
            get { return _proSelected; }
            set { _proSelected = value; NotifyPropertyChanged("ProSelected"); }
        }


        /// <summary>
        /// Created on first read, so the getter returns an empty list instead of null, even after a
        /// setter call with null.
        /// </summary>
        private List<Editor.Domain.Common.ModfColumn> _modfs;
        public List<Editor.Domain.Common.ModfColumn> Modfs
        {
            get
            {
                if (_modfs == null)
                {
                    _modfs = new List<Common.ModfColumn>();
                }
                return _modfs;
            }
            set { _modfs = value; }
        }

        private string _vContent;
        public string VContent
        {
            get { return _vContent; }
            set { _vContent = value; NotifyPropertyChanged("VContent"); }
        }

        private string _vLastUpdateTime;
        public string VLastUpdateTime
        {
            get { return _vLastUpdateTime; }
            set { _vLastUpdateTime = value; NotifyPropertyChanged("VLastUpdateTime"); }
        }


        private string _vOnlineStatus;
        public string VOnlineStatus
        {
            get { return _vOnlineStatus; }
            set { _vOnlineStatus = value; NotifyPropertyChanged("VOnlineStatus"); }
        }


        private string _vID;
        public string VID
        {
            get { return _vID; }
            set { _vID = value; NotifyPropertyChanged("VID"); }
        }


        private int _vOnlineStatusColor;
        public int VOnlineStatusColor
        {
            get { return _vOnlineStatusColor; }
            set { _vOnlineStatusColor = value; NotifyPropertyChanged("VOnlineStatusColor"); }
        }

        private string _vPause;
        public string VPause
        {
            get { return _vPause; }
            set { _vPause = value; NotifyPropertyChanged("VPause"); }
        }

        /// <summary>
        /// Copies only the inherited fields and leaves every V* display value untouched.
        /// </summary>
        public void BaseCopy(MSeniorCard aModel)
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

        /// <summary>
        /// Order matters: base.Copy runs first so inherited values such as OnlineStatus,
        /// LastUpdateTime, LocalStatus and Tag are in place before SetViewValue reads them. An
        /// exception in one step skips all later steps, including the view refresh.
        /// </summary>
        public void Copy(MSeniorCard aModel)
        {
            try
            {
                if (aModel != null)
                {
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
        /// Recomputes every display value from current raw and inherited data. Each Calc helper
        /// catches its own errors, so a failure in one does not stop the rest.
        /// </summary>
        public void SetViewValue()
        {
            try
            {
                CalcRptView();
                CalcUnionView();
                CalcImageView();
                // Same colour scheme as the G status: 0 for Template_Effective, 1 otherwise.
                if (OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }
                // The date format comes from DafaultValueConfig.UpdateTimeFormat, not from the
                // culture.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                // Always the text bound to EDataType.SeniorBooking, whatever data the instance
                // holds.
                VContent = EDataType.SeniorBooking.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();
                // An ID of 0 shows the label "新建" instead of a number.
                if (ID == 0)
                {
                    VID = "新建";
                }
                else
                {
                    VID = ID.ToString();
                }
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }
    }
}

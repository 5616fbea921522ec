/*
 * Extends the mobile short sublink record with grid-ready state: raw report metrics, joined group
 * and plan data, and error text, each paired with a string or int display property that raises a
 * change notification when set. SetViewValue derives the display properties from the raw values by
 * running SetRptValue, SetUnionValue and SetImageCell, then formatting the record's own status,
 * time and ID. Copy pulls base fields, metrics, joined data and image cells from another instance
 * and then calls SetViewValue, so display values are rebuilt after each copy. Every method catches
 * and logs its own exceptions instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Pro.Common;
using log4net;
using Editor.Domain.Error;
using Editor.Domain.Config;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    public class MMobileShortSublinks : JW_MobileShortSublinks
    {
        #region 扩展的数据
        #region A.报表展示数据
        //Rpt 
        public long RClick { get; set; }
        /// <summary>
        /// Raw report metrics; RCtr is stored scaled by MyTools.CtrMultiples and becomes a
        /// percentage only in SetRptValue.
        /// </summary>
        public double RCost { get; set; }
        public long RImpression { get; set; }
        public double RCpc { get; set; }
        public double RCtr { get; set; }

        /// <summary>
        /// Backing fields for the formatted report text shown in the view; they stay null until
        /// SetRptValue runs.
        /// </summary>
        private string vRClick;
        private string vRCost;
        private string vRImpression;
        private string vRCpc;
        private string vRCtr;

        public string VRClick
        {
            get { return vRClick; }
            set
            {
                vRClick = value; NotifyPropertyChanged(nameof(VRClick));
            }
        }

        public string VRCost
        {
            get { return vRCost; }
            set
            {
                vRCost = value; NotifyPropertyChanged(nameof(VRCost));
            }
        }

        public string VRImpression
        {
            get { return vRImpression; }
            set
            {
                vRImpression = value; NotifyPropertyChanged(nameof(VRImpression));
            }
        }

        public string VRCpc
        {
            get { return vRCpc; }
            set
            {
                vRCpc = value; NotifyPropertyChanged(nameof(VRCpc));
            }
        }

        public string VRCtr
        {
            get { return vRCtr; }
            set
            {
                vRCtr = value; NotifyPropertyChanged(nameof(VRCtr));
            }
        }

        /// <summary>
        /// Formats the report metrics into the V* strings: clicks and impressions as plain
        /// integers, cost and CPC with the "F" fixed-point format, and CTR as a percentage.
        /// </summary>
        private void SetRptValue()
        {
            try
            {
                VRClick = RClick.ToString();
                VRCost = RCost.ToString("F");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("F");

                // A zero CTR is shown as a bare "0" with no percent sign.
                if (RCtr == 0)
                {
                    VRCtr = "0";
                }
                else
                {
                    // Removes the stored scale and turns the ratio into a percentage; for example,
                    // a ratio of 0.123456 after dividing by CtrMultiples gives ctr = 12.3456.
                    var ctr = RCtr / MyTools.CtrMultiples * 100;
                    // Any nonzero result below 0.01, including a negative one, is shown as "0.01",
                    // so a tiny CTR never reads as zero.
                    if (ctr < 0.01)
                    {
                        VRCtr = "0.01";
                    }
                    else
                    {
                        // Rounds through fixed-point text (two decimals under the default number
                        // format) and parses it back, so 12.3456 becomes 12.35 and is shown as
                        // "12.35%".
                        ctr = ctr.ToString("F").ToDouble();
                        // Caps the value at 100, so a ratio above one still shows as "100%".
                        if (ctr > 100)
                        {
                            ctr = 100;
                        }
                        VRCtr = ctr.ToString() + "%";
                    }
                }
            }
            catch (Exception exc)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(exc);
            }
        }

        /// <summary>
        /// Copies only the raw metrics; the V* strings are refreshed when SetViewValue runs, as
        /// Copy does right after calling this. A null model leaves everything unchanged.
        /// </summary>
        public void CopyRpt(MMobileShortSublinks aModel)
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
            catch (Exception exc)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(exc);
            }
        }
        #endregion

        #region B.联合查询数据
        /// <summary>
        /// Joined group (G) and plan (P) data with their display counterparts; the raw fields raise
        /// no change notification, and only the V* properties do.
        /// </summary>
        private string gName;
        private CommEnum.EPause gPause;
        private string pName;
        private CommEnum.EPause pPause;
        private string vGName;
        private string vGPause;
        private string vPName;
        private string vPPause;
        private CommEnum.EOnlineStatus pPlanOnlineStatus;
        private string vPPlanOnlineStatus;
        private CommEnum.EOnlineStatus gGroupOnlineStatus;
        private string vGGroupOnlineStatus;
        private int vGGroupOnlineStatusColor;

        public string GName
        {
            get { return gName; }
            set { gName = value; }
        }

        public CommEnum.EPause GPause
        {
            get { return gPause; }
            set { gPause = value; }
        }

        public string PName
        {
            get { return pName; }
            set { pName = value; }
        }

        public CommEnum.EPause PPause
        {
            get { return pPause; }
            set { pPause = value; }
        }

        public string VGName
        {
            get { return vGName; }
            set { vGName = value; NotifyPropertyChanged(nameof(VGName)); }
        }
        public string VGPause
        {
            get { return vGPause; }
            set { vGPause = value; NotifyPropertyChanged(nameof(VGPause)); }
        }
        public string VPName
        {
            get { return vPName; }
            set { vPName = value; NotifyPropertyChanged(nameof(VPName)); }
        }
        public string VPPause
        {
            get { return vPPause; }
            set { vPPause = value; NotifyPropertyChanged(nameof(VPPause)); }
        }

        public CommEnum.EOnlineStatus PPlanOnlineStatus
        {
            get { return pPlanOnlineStatus; }
            set { pPlanOnlineStatus = value; }
        }

        public string VPPlanOnlineStatus
        {
            get { return vPPlanOnlineStatus; }
            set
            {
                vPPlanOnlineStatus = value;
                NotifyPropertyChanged(nameof(VPPlanOnlineStatus));
            }
        }

        /// <summary> 组链接在线状态 </summary>
        public CommEnum.EOnlineStatus GGroupOnlineStatus
        {
            get { return gGroupOnlineStatus; }
            set { gGroupOnlineStatus = value; }
        }

        public string VGGroupOnlineStatus
        {
            get { return vGGroupOnlineStatus; }
            set
            {
                vGGroupOnlineStatus = value;
                NotifyPropertyChanged(nameof(VGGroupOnlineStatus));
            }
        }

        public int VGGroupOnlineStatusColor
        {
            get { return vGGroupOnlineStatusColor; }
            set
            {
                vGGroupOnlineStatusColor = value;
                NotifyPropertyChanged(nameof(VGGroupOnlineStatusColor));
            }
        }

        /// <summary>
        /// Builds the joined display strings: null or empty names become empty strings, enum
        /// statuses go through GetAttachBinderData, and the group status picks the color flag.
        /// </summary>
        private void SetUnionValue()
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
                // Color flag is 0 when the group link status is Group_Effective and 1 for any
                // other status.
                if (GGroupOnlineStatus == CommEnum.EOnlineStatus.Group_Effective)
                {
                    VGGroupOnlineStatusColor = 0;
                }
                else
                {
                    VGGroupOnlineStatusColor = 1;
                }
            }
            catch (Exception exc)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(exc);
            }
        }

        /// <summary>
        /// Copies the raw joined fields and recomputes the group color flag, but leaves the other
        /// V* strings for SetViewValue to rebuild.
        /// </summary>
        public void CopyUnion(MMobileShortSublinks aModel)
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
                    if (GGroupOnlineStatus == CommEnum.EOnlineStatus.Group_Effective)
                    {
                        VGGroupOnlineStatusColor = 0;
                    }
                    else
                    {
                        VGGroupOnlineStatusColor = 1;
                    }
                }
            }
            catch (Exception exc)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(exc);
            }
        }
        #endregion

        #region C.错误状态等数据
        private string vErrorImage;
        private int vTagImage;

        public string VErrorImage
        {
            get { return vErrorImage; }
            set { vErrorImage = value; NotifyPropertyChanged(nameof(VErrorImage)); }
        }

        /// <summary> 未过审状态不同显示图片 为短链用 </summary>
        public int VTagImage
        {
            get { return vTagImage; }
            set { vTagImage = value; NotifyPropertyChanged(nameof(VTagImage)); }
        }

        /// <summary>
        /// Builds the error text for the row by collecting one message line per problem, then
        /// stores the tag for the view.
        /// </summary>
        private void SetImageCell()
        {
            try
            {
                StringBuilder errorMessage = new StringBuilder(1024);
                // LocalStatus holds a JSON list of status entries, each contributing the message
                // for its error code; a null or empty list adds no lines.
                List<LocalStatusModel> lstLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);

                if (lstLocalStatus != null && lstLocalStatus.Count > 0)
                {
                    foreach (var localStatus in lstLocalStatus)
                    {
                        var dicErrorRet = ErrorManager.GetValidationResult(localStatus.ErrorCode);
                        string aMessage = dicErrorRet.Message;
                        errorMessage.AppendLine(aMessage);

                    }
                }

                // Conflict and repeat statuses add their message only when nonzero; with no
                // problems at all, VErrorImage ends up as an empty string.
                if (ConflictsStatus != 0)
                {
                    var dicErrorRet = ErrorManager.GetValidationResult(ConflictsStatus);
                    string tempMessage = dicErrorRet.Message;
                    errorMessage.AppendLine(tempMessage);
                }

                if (this.RepeatStatus != 0)
                {
                    var dicErrorRet = ErrorManager.GetValidationResult(RepeatStatus);
                    string tempMessage = dicErrorRet.Message;
                    errorMessage.AppendLine(tempMessage);
                }

                VErrorImage = errorMessage.ToString();

                // Stored as the numeric value of Tag so the view can map it to an image.
                VTagImage = (int)Tag;
            }
            catch (Exception exc)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(exc);
            }
        }

        /// <summary>
        /// Copies the already-built error text and image index as they are; SetImageCell rebuilds
        /// them later when SetViewValue runs.
        /// </summary>
        public void CopyImageCell(MMobileShortSublinks aModel)
        {
            try
            {
                if (aModel != null)
                {
                    VErrorImage = aModel.VErrorImage;
                    VTagImage = aModel.VTagImage;
                }
            }
            catch (Exception exc)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(exc);
            }
        }
        #endregion

        #region Extend
        /// <summary>
        /// Row-level UI state for selection, modified columns and the record's own formatted
        /// fields.
        /// </summary>
        private bool proSelected;
        private List<ModfColumn> modfs;
        private int vOnlineStatusColor;
        private string vLastUpdateTime;
        private string vID;
        private string vOnlineStatus;
        private string vPause;

        public bool ProSelected
        {
            get { return proSelected; }
            set { proSelected = value; NotifyPropertyChanged(nameof(ProSelected)); }
        }

        /// <summary>
        /// The getter creates an empty list on first read, and again after null is assigned, so it
        /// never returns null.
        /// </summary>
        public List<ModfColumn> Modfs { get => modfs ?? (modfs = new List<ModfColumn>()); set => modfs = value; }

        public int VOnlineStatusColor
        {
            get { return vOnlineStatusColor; }
            set { vOnlineStatusColor = value; NotifyPropertyChanged(nameof(VOnlineStatusColor)); }
        }

        public string VLastUpdateTime
        {
            get { return vLastUpdateTime; }
            set { vLastUpdateTime = value; NotifyPropertyChanged(nameof(VLastUpdateTime)); }
        }

        public string VID
        {
            get { return vID; }
            set
            {
                vID = value;
                NotifyPropertyChanged(nameof(VID));
            }
        }

        public string VOnlineStatus
        {
            get { return vOnlineStatus; }
            set { vOnlineStatus = value; NotifyPropertyChanged(nameof(VOnlineStatus)); }
        }

        public string VPause
        {
            get { return vPause; }
            set { vPause = value; NotifyPropertyChanged(nameof(VPause)); }
        }

        /// <summary>
        /// 设置界面显示的内容
        /// </summary>
        public void SetViewValue()
        {
            try
            {

                // Each helper has its own try/catch, so a failure in one still lets the later
                // helpers and the remaining formatting run.
                SetRptValue();

                SetUnionValue();

                SetImageCell();

                // Uses the same 0/1 color scheme as the group status: 0 only for FengWu_Passed.
                if (OnlineStatus == CommEnum.EOnlineStatus.FengWu_Passed)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }

                // Formatted with the shared pattern from DafaultValueConfig.UpdateTimeFormat.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);

                VOnlineStatus = OnlineStatus.GetAttachBinderData();

                VPause = Pause.GetAttachBinderData();

                // An ID of 0 shows placeholder text for a row that has not been submitted yet,
                // instead of the number 0.
                if (ID == 0)
                {
                    VID = "待提交";
                }
                else
                {
                    VID = ID.ToString();
                }
            }
            catch (Exception exc)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(exc);
            }
        }

        #endregion


        /// <summary>
        /// Hides the base Copy with new, so a call through a JW_MobileShortSublinks reference runs
        /// only the base version. Order matters: the base and extended fields are copied first, and
        /// SetViewValue runs last so every display property is rebuilt from the copied values.
        /// </summary>
        public new void Copy(MMobileShortSublinks aModel)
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
            catch (Exception exc)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(exc);
            }
        }

        /// <summary>
        /// Copies only the base record's fields and leaves the report, joined, image and display
        /// properties untouched.
        /// </summary>
        public void BaseCopy(MMobileShortSublinks aModel)
        {
            try
            {
                if (aModel != null)
                {
                    base.Copy(aModel);
                }
            }
            catch (Exception exc)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(exc);
            }
        }

        #endregion
    
        /// <summary>
        /// How the row's model came to be (not a column): the grid's sort puts Empty rows last.
        /// </summary>
        public Editor.Domain.Common.EModelCreateState CurrentState { get; set; }
    }

}

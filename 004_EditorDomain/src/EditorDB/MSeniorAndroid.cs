/*
 * Wraps a stored advertising record with report metrics, related group and plan data, error text
 * and display values that a UI binds to. Raw values are plain properties set by callers. The
 * V-prefixed properties hold formatted text or colour flags and raise NotifyPropertyChanged when
 * set. SetViewValue rebuilds every view value from the raw ones, and Copy pulls another instance's
 * data and then calls it. Each method catches and logs its own exceptions, so a failure in one
 * step leaves that step's view values as they were while the later steps still run.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Inherits the stored columns and Copy from JW_SeniorAndroid, and adds the report,
    /// related-data and view-only members that are not part of the stored record.
    /// </summary>
    public class MSeniorAndroid : JW_SeniorAndroid
    {
        #region RptAttribute
        /// <summary>
        /// Raw report figures. They raise no change notification, so a bound view only updates once
        /// ViewRptData or SetViewValue turns them into the VR strings.
        /// </summary>
        public long RClick { get; set; }

        public double RCost { get; set; }

        public long RImpression { get; set; }

        public double RCpc { get; set; }


        /// <summary>
        /// Held as a scaled number. ViewRptData divides it by MyTools.CtrMultiples and multiplies
        /// by 100 to get a percentage.
        /// </summary>
        public double RCtr { get; set; }
        #endregion

        #region ProRView 报表数据
        /// <summary>
        /// Every V-prefixed setter raises a notification named by nameof, so the view refreshes
        /// even when the same value is assigned again.
        /// </summary>
        public string VRClick { get { return _VRClick; } set { _VRClick = value; NotifyPropertyChanged(nameof(VRClick)); } }
        public string VRCost { get { return _VRCost; } set { _VRCost = value; NotifyPropertyChanged(nameof(VRCost)); } }
        public string VRImpression { get { return _VRImpression; } set { _VRImpression = value; NotifyPropertyChanged(nameof(VRImpression)); } }
        public string VRCpc { get { return _VRCpc; } set { _VRCpc = value; NotifyPropertyChanged(nameof(VRCpc)); } }
        public string VRCtr { get { return _VRCtr; } set { _VRCtr = value; NotifyPropertyChanged(nameof(VRCtr)); } }


        private string _VRClick;
        private string _VRCost;
        private string _VRImpression;
        private string _VRCpc;
        private string _VRCtr;



        /// <summary>
        /// Turns the raw report figures into text. Clicks and impressions use plain integer text,
        /// while cost and CPC use DafaultValueConfig.CostFormat.
        /// </summary>
        private void ViewRptData()
        {
            try
            {
                VRClick = RClick.ToString();
                VRCost = RCost.ToString(DafaultValueConfig.CostFormat);
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString(DafaultValueConfig.CostFormat);
                // An exact zero shows as "0" with no percent sign, unlike every other branch.
                if (RCtr == 0)
                {
                    VRCtr = "0";
                }
                else
                {
                    // For example, an RCtr equal to half of MyTools.CtrMultiples gives 50, which
                    // is shown as "50%".
                    double valCtr = RCtr / MyTools.CtrMultiples * (double)100;
                    // Anything below 0.01 percent, negative values included, shows "<0.01%"
                    // instead of rounding down to zero.
                    if (valCtr < 0.01)
                    {
                        VRCtr = "<0.01%";
                    }
                    else
                    {

                        // Rounds by formatting with DafaultValueConfig.CostFormat and parsing back. Plain ToString()
                        // below then drops trailing zeros, so 12.50 shows as "12.5%".
                        valCtr = Pro.Common.MyConvert.ToDouble(valCtr.ToString(DafaultValueConfig.CostFormat));
                        // The cap is applied after rounding, so any stored value above a full
                        // ratio displays as "100%".
                        if (valCtr > 100)
                        {
                            valCtr = 100;
                        }
                        VRCtr = valCtr.ToString() + "%";
                    }
                }

            }
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }

        /// <summary>
        /// Copies only the raw report figures. The VR strings stay stale until ViewRptData runs,
        /// and a null source is ignored.
        /// </summary>
        public void CopyRpt(MSeniorAndroid aModel)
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
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }
        #endregion

        #region ProView 关联数据
        public string GName { get; set; }
        public EPause GPause { get; set; }
        public string VGName { get { return _VGName; } set { _VGName = value; NotifyPropertyChanged(nameof(VGName)); } }
        public string VGPause { get { return _VGPause; } set { _VGPause = value; NotifyPropertyChanged(nameof(VGPause)); } }

        public string PName { get; set; }
        public EPause PPause { get; set; }
        public string VPName { get { return _VPName; } set { _VPName = value; NotifyPropertyChanged(nameof(VPName)); } }
        public string VPPause { get { return _VPPause; } set { _VPPause = value; NotifyPropertyChanged(nameof(VPPause)); } }
        public EOnlineStatus PPlanOnlineStatus { get; set; }
        public string VPPlanOnlineStatus { get { return _VPPlanOnlineStatus; } set { _VPPlanOnlineStatus = value; NotifyPropertyChanged(nameof(VPPlanOnlineStatus)); } }

        public EOnlineStatus GGroupOnlineStatus { get; set; }
        public string VGGroupOnlineStatus { get { return _VGGroupOnlineStatus; } set { _VGGroupOnlineStatus = value; NotifyPropertyChanged(nameof(VGGroupOnlineStatus)); } }

        public int VGGroupOnlineStatusColor { get { return _VGGroupOnlineStatusColor; } set { _VGGroupOnlineStatusColor = value; NotifyPropertyChanged(nameof(VGGroupOnlineStatusColor)); } }

        private string _VGName;
        private string _VGPause;

        private string _VPName;
        private string _VPPause;
        private string _VPPlanOnlineStatus;

        private string _VGGroupOnlineStatus;

        private int _VGGroupOnlineStatusColor;

        /// <summary>
        /// Builds the display text for the related group and plan. Enum values become display text
        /// through GetAttachBinderData.
        /// </summary>
        private void ViewUnionData()
        {
            try
            {
              
                // A null name becomes an empty string, so the view never receives null.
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

                // The colour flag is 0 only for Group_Effective and 1 for any other status.
                if (GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                {
                    VGGroupOnlineStatusColor = 0;
                }
                else
                {
                    VGGroupOnlineStatusColor = 1;
                }
            }
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }


        /// <summary>
        /// Copies the raw related fields and sets the group colour flag at once. VGName, VPName and
        /// the pause and status strings are left unchanged until ViewUnionData runs.
        /// </summary>
        public void CopyUnion(MSeniorAndroid aModel)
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
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }
        #endregion

        #region View 图标错误数据
        public string VErrorImage { get { return _VErrorImage; } set { _VErrorImage = value; NotifyPropertyChanged(nameof(VErrorImage)); } }
        public int VTagImage { get { return _VTagImage; } set { _VTagImage = value; NotifyPropertyChanged(nameof(VTagImage)); } }

        private string _VErrorImage;
        private int _VTagImage;

        /// <summary>
        /// Collects one message line per error code, in this order: each LocalStatus entry, then
        /// the conflict code, then the repeat code. The messages come from ErrorManager.
        /// </summary>
        private void ViewImageData()
        {
            try
            {
                StringBuilder sb = new StringBuilder(1024);

                // If LocalStatus deserialises to null or an empty list, no local lines are added.
                // If deserialisation throws, VErrorImage and VTagImage keep their old values.
                List<LocalStatusModel> localStatusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);
                if (localStatusModels != null && localStatusModels.Count > 0)
                {
                    foreach (var item in localStatusModels)
                    {
                        string error = Error.ErrorManager.GetValidationResult(item.ErrorCode).Message;
                        sb.AppendLine(error);

                    }
                }


                // Zero means no conflict, so no line is added for it. RepeatStatus is treated the
                // same way below.
                if (ConflictsStatus != 0)
                {

                    string error = Error.ErrorManager.GetValidationResult(ConflictsStatus).Message;
                    sb.AppendLine(error);
                }

                if (RepeatStatus != 0)
                {

                    string error = Error.ErrorManager.GetValidationResult(RepeatStatus).Message;
                    sb.AppendLine(error);
                }

                // This is an empty string when there are no error codes. Otherwise every message,
                // the last one included, ends with a line break.
                VErrorImage = sb.ToString();

                // Exposes the underlying numeric value of Tag for the view.
                VTagImage = (int)Tag;
            }
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }

        /// <summary>
        /// Copies the already-built error text and tag value without rebuilding them from the
        /// source's error codes.
        /// </summary>
        public void CopyImageCell(MSeniorAndroid aModel)
        {
            try
            {
                if (aModel != null)
                {
                    VErrorImage = aModel.VErrorImage;
                    VTagImage = aModel.VTagImage;

                }
            }
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }

        #endregion


        #region View View属性
        public bool ProSelected { get { return _ProSelected; } set { _ProSelected = value; NotifyPropertyChanged(nameof(ProSelected)); } }
        /// <summary>
        /// Created lazily, so the getter never returns null. Assigning null just makes the next
        /// read create a fresh empty list. Neither property here nor this list raises a
        /// notification when replaced.
        /// </summary>
        public List<ModfColumn> Modfs { get { if (_Modfs == null) { _Modfs = new List<ModfColumn>(); } return _Modfs; } set { _Modfs = value; } }


        public int VOnlineStatusColor { get { return _VOnlineStatusColor; } set { _VOnlineStatusColor = value; NotifyPropertyChanged(nameof(VOnlineStatusColor)); } }
        public string VLastUpdateTime { get { return _VLastUpdateTime; } set { _VLastUpdateTime = value; NotifyPropertyChanged(nameof(VLastUpdateTime)); } }
        public string VID { get { return _VID; } set { _VID = value; NotifyPropertyChanged(nameof(VID)); } }
        public string VOnlineStatus { get { return _VOnlineStatus; } set { _VOnlineStatus = value; NotifyPropertyChanged(nameof(VOnlineStatus)); } }
        public string VContent { get { return _VContent; } set { _VContent = value; NotifyPropertyChanged(nameof(VContent)); } }
        public string VPause { get { return _VPause; } set { _VPause = value; NotifyPropertyChanged(nameof(VPause)); } }




        private bool _ProSelected;
        private List<ModfColumn> _Modfs;
        private int _VOnlineStatusColor;
        private string _VLastUpdateTime;
        private string _VID;
        private string _VOnlineStatus;
        private string _VContent;
        private string _VPause;

        /// <summary>
        /// Refreshes all view values in this order: report, related data, error and tag, then this
        /// record's own status, time, content, pause and ID.
        /// </summary>
        public void SetViewValue()
        {
            try
            {
                ViewRptData();

                ViewUnionData();

                ViewImageData();

                // This follows the same 0 or 1 rule as the group colour, but keys on
                // Template_Effective.
                if (OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                VContent = EDataType.SeniorAndroid.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();
                // An ID of 0 shows as blank instead of "0".
                if (ID == 0)
                {
                    VID = "";
                }
                else
                {
                    VID = ID.ToString();
                }

            }
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }


        #endregion


        #region Copy

        /// <summary>
        /// Copies base fields, raw report figures, related values and the built error and tag
        /// values, then rebuilds every view value. Because SetViewValue runs ViewImageData,
        /// VErrorImage and VTagImage end up derived from this object's own LocalStatus,
        /// ConflictsStatus, RepeatStatus and Tag rather than the values copied from the source.
        /// </summary>
        public void Copy(MSeniorAndroid aModel)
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
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }
        /// <summary>
        /// Copies only the base record fields. No report, related or view values change until
        /// SetViewValue is called, and a null source is ignored.
        /// </summary>
        public void BaseCopy(MSeniorAndroid aModel)
        {
            try
            {

                if (aModel != null)
                {
                    base.Copy(aModel);
                }
            }
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }
        #endregion
    }
}

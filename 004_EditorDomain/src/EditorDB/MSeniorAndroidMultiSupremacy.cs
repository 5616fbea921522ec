/*
 * A grid row model that extends the base record with report metrics, group and plan join fields,
 * and error and tag icon data. Each of these is held as a raw value and mirrored into a display
 * property that raises a change notification. SetViewValue rebuilds every display property from
 * the raw fields and base fields. Copy pulls base fields, raw metrics, join fields and icon values
 * from another instance, then calls SetViewValue; BaseCopy copies only base fields. Every method
 * catches and logs its own exceptions rather than throwing, so a failure can leave display values
 * partly updated.
 */
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.Common;
using Editor.Domain.Logging;

namespace Editor.Domain.EditorDB
{
    public class MSeniorAndroidMultiSupremacy : JW_SeniorAndroidMultiSupremacy
    {
        #region RPT

        /// <summary>
        /// Raw report values. They raise no notifications, so their display strings change only
        /// when SetViewValue (through SetRptValue) runs.
        /// </summary>
        public long RClick { get; set; }
        public double RCost { get; set; }
        public long RImpression { get; set; }
        public double RCpc { get; set; }
        public double RCtr { get; set; }

        /// <summary>
        /// Display strings for the report columns, written only by SetRptValue.
        /// </summary>
        public string VRClick
        {
            get { return _VRClick; }
            set { _VRClick = value; NotifyPropertyChanged(nameof(VRClick)); }
        }
        private string _VRClick;
        public string VRCost
        {
            get { return _VRCost; }
            set { _VRCost = value; NotifyPropertyChanged(nameof(VRCost)); }
        }
        private string _VRCost;
        public string VRImpression
        {
            get { return _VRImpression; }
            set { _VRImpression = value; NotifyPropertyChanged(nameof(VRImpression)); }
        }
        private string _VRImpression;
        public string VRCpc
        {
            get { return _VRCpc; }
            set { _VRCpc = value; NotifyPropertyChanged(nameof(VRCpc)); }
        }
        private string _VRCpc;
        public string VRCtr
        {
            get { return _VRCtr; }
            set { _VRCtr = value; NotifyPropertyChanged(nameof(VRCtr)); }
        }
        private string _VRCtr;

        /// <summary>
        /// Formats the report values. Clicks and impressions are written as plain integers, and
        /// cost and CPC with two decimals. CTR is divided by MyTools.CtrMultiples and multiplied by
        /// 100 to give a percentage. All formatting uses the current culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetRptValue()
        {
            try
            {
                VRClick = RClick.ToString();
                VRCost = RCost.ToString("f2");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("f2");

                // An exact zero shows "--" rather than "0%". Negative results fall into the
                // "<0.01%" branch below.
                if (RCtr == 0)
                {
                    VRCtr = "--";
                }
                else
                {
                    // For example, if RCtr / CtrMultiples is 0.1234, aValue becomes 12.34 and the
                    // result is "12.34%".
                    var aValue = (RCtr / MyTools.CtrMultiples) * 100;

                    if (aValue < 0.01)
                    {
                        VRCtr = "<0.01%";
                        // The early return skips the rounding and clamping. Since this is the last
                        // step of the method, nothing else is skipped.
                        return;
                    }

                    // Rounds by converting to two-decimal text and parsing it back, so the later
                    // ToString shows at most two decimals. Trailing zeros are dropped: 12.5 shows
                    // as "12.5%", not "12.50%".
                    aValue = MyConvert.ToDouble(aValue.ToString("f2"));

                    // Values above 100 are clamped, so the display never exceeds "100%".
                    if (aValue > 100)
                        aValue = 100;

                    VRCtr = aValue.ToString() + "%";
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// Copies only the raw report values, not the display strings. The caller must run
        /// SetViewValue afterward for the grid to change. A null argument does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyRpt(MSeniorAndroidMultiSupremacy aModel)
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
        #endregion RPT
        #region 联合

        /// <summary>
        /// Raw names and pause states of the group and plan this row belongs to, turned into text
        /// by SetUnionValue.
        /// </summary>
        public string GName { get; set; }
        public EPause GPause { get; set; }
        public string PName { get; set; }
        public EPause PPause { get; set; }

        public string VGName
        {
            get { return _VGName; }
            set { _VGName = value; NotifyPropertyChanged(nameof(VGName)); }
        }
        private string _VGName;
        public string VGPause
        {
            get { return _VGPause; }
            set { _VGPause = value; NotifyPropertyChanged(nameof(VGPause)); }
        }
        private string _VGPause;
        public string VPName
        {
            get { return _VPName; }
            set { _VPName = value; NotifyPropertyChanged(nameof(VPName)); }
        }
        private string _VPName;
        public string VPPause
        {
            get { return _VPPause; }
            set { _VPPause = value; NotifyPropertyChanged(nameof(VPPause)); }
        }
        private string _VPPause;
             
        public EOnlineStatus PPlanOnlineStatus { get; set; }
        public string VPPlanOnlineStatus
        {
            get { return _VPPlanOnlineStatus; }
            set { _VPPlanOnlineStatus = value; NotifyPropertyChanged(nameof(VPPlanOnlineStatus)); }
        }
        private string _VPPlanOnlineStatus;
        public EOnlineStatus GGroupOnlineStatus { get; set; }
        public string VGGroupOnlineStatus
        {
            get { return _VGGroupOnlineStatus; }
            set { _VGGroupOnlineStatus = value; NotifyPropertyChanged(nameof(VGGroupOnlineStatus)); }
        }
        private string _VGGroupOnlineStatus;
        /// <summary>
        /// Color flag for the group status: 0 when the group is Group_Effective, 1 for any other
        /// status.
        /// </summary>
        public int VGGroupOnlineStatusColor
        {
            get { return _VGGroupOnlineStatusColor; }
            set { _VGGroupOnlineStatusColor = value; NotifyPropertyChanged(nameof(VGGroupOnlineStatusColor)); }
        }
        private int _VGGroupOnlineStatusColor;

        /// <summary>
        /// Null names become empty strings. Pause and status enums become display text through
        /// GetAttachBinderData. The group color is recomputed here with the same rule that
        /// CopyUnion uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetUnionValue()
        {
            try
            {
                if (!string.IsNullOrEmpty(GName))
                { VGName = GName; }
                else
                { VGName = ""; }
                VGPause = EnumExtensions.GetAttachBinderData(GPause);

                if (!string.IsNullOrEmpty(PName))
                { VPName = PName; }
                else
                { VPName = ""; }
                VPPause = EnumExtensions.GetAttachBinderData(PPause);

                VPPlanOnlineStatus = EnumExtensions.GetAttachBinderData(PPlanOnlineStatus);
                VGGroupOnlineStatus = EnumExtensions.GetAttachBinderData(GGroupOnlineStatus);

                if (GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                { VGGroupOnlineStatusColor = 0; }
                else
                { VGGroupOnlineStatusColor = 1; }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// Copies the raw join fields and recomputes the group color at once. The other join
        /// display strings stay stale until SetUnionValue runs, as it does inside Copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyUnion(MSeniorAndroidMultiSupremacy aModel)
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
                    { VGGroupOnlineStatusColor = 0; }
                    else
                    { VGGroupOnlineStatusColor = 1; }
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion 联合
        #region 图标

        /// <summary>
        /// 错误图片.
        /// </summary>
        public string VErrorImage
        {
            get { return _VErrorImage; }
            set { _VErrorImage = value; NotifyPropertyChanged(nameof(VErrorImage)); }
        }
        private string _VErrorImage;
        /// <summary>
        /// 责任归属图片.
        /// </summary>
        public int VTagImage
        {
            get { return _VTagImage; }
            set { _VTagImage = value; NotifyPropertyChanged(nameof(VTagImage)); }
        }
        private int _VTagImage;

        /// <summary>
        /// Builds the error tooltip text. It adds one line for each entry deserialized from the
        /// LocalStatus JSON, then one line each for the conflict and repeat codes when they are
        /// nonzero. Every message is looked up through ErrorManager.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetImageCellValue()
        {
            try
            {
                StringBuilder aSb = new StringBuilder(1024);

                // A null or empty list skips this loop, so a row with no local errors can still
                // show conflict or repeat messages.
                List<LocalStatusModel> aList = JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);
                if (aList != null && aList.Count > 0)
                {
                    foreach (var item in aList)
                    {
                        string aValue = ErrorManager.GetValidationResult(item.ErrorCode).Message;
                        aSb.AppendLine(aValue);
                    }
                }

                // Zero means no conflict. Any other value is treated as an error code.
                if (ConflictsStatus != 0)
                {
                    string aValue = ErrorManager.GetValidationResult(ConflictsStatus).Message;
                    aSb.AppendLine(aValue);
                }

                if (RepeatStatus != 0)
                {
                    string aValue = ErrorManager.GetValidationResult(RepeatStatus).Message;
                    aSb.AppendLine(aValue);
                }

                // This is an empty string when nothing was appended. Otherwise each message ends
                // with a line break from AppendLine.
                VErrorImage = aSb.ToString();
                // The icon index is the base Tag enum's numeric value.
                VTagImage = (int)Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// Copies the finished icon values as they are. Inside Copy they are recomputed right after
        /// by SetViewValue, so these copies only remain if that recomputation throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyImageCell(MSeniorAndroidMultiSupremacy aModel)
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
        #endregion 图标

        /// <summary>
        /// Row checkbox state, which notifies the view. It is not touched by Copy.
        /// </summary>
        public bool ProSelected
        {
            get { return _ProSelected; }
            set { _ProSelected = value; NotifyPropertyChanged(nameof(ProSelected)); }
        }
        private bool _ProSelected = false;
        /// <summary>
        /// The list is created lazily on first read, so the getter never returns null. Assigning
        /// null makes the next read create a fresh empty list. Copy does not carry this list over.
        /// </summary>
        public List<ModfColumn> Modfs
        {
            get
            { 
                if (_Modfs == null)
                { return _Modfs = new List<ModfColumn>(); }
                else
                { return _Modfs; }
            }
            set
            { _Modfs = value; } 
        }
        private List<ModfColumn> _Modfs = null;

        public int VOnlineStatusColor
        {
            get { return _VOnlineStatusColor; }
            set { _VOnlineStatusColor = value; NotifyPropertyChanged(nameof(VOnlineStatusColor)); }
        }
        private int _VOnlineStatusColor;
        public string VLastUpdateTime
        {
            get { return _VLastUpdateTime; }
            set { _VLastUpdateTime = value; NotifyPropertyChanged(nameof(VLastUpdateTime)); }
        }
        private string _VLastUpdateTime;
        public string VOnlineStatus
        {
            get { return _VOnlineStatus; }
            set { _VOnlineStatus = value; NotifyPropertyChanged(nameof(VOnlineStatus)); }
        }
        private string _VOnlineStatus;

        public string VID
        {
            get { return _VID; }
            set { _VID = value; NotifyPropertyChanged(nameof(VID)); }
        }
        private string _VID;
        public string VContent
        {
            get { return _VContent; }
            set { _VContent = value; NotifyPropertyChanged(nameof(VContent)); }
        }
        private string _VContent;
        public string VPause
        {
            get { return _VPause; }
            set { _VPause = value; NotifyPropertyChanged(nameof(VPause)); }
        }
        private string _VPause;

        /// <summary>
        /// Runs the three region formatters, each guarded by its own try/catch, so a failure in one
        /// does not stop the others. Then it fills the row's own status, time, content, pause and
        /// ID text. An exception in those later steps leaves the remaining ones unset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetViewValue()
        {
            try
            {
                SetRptValue();
                SetUnionValue();
                SetImageCellValue();

                // The row status color is 0 only for Template_Effective and 1 otherwise. This
                // mirrors the group color rule.
                if (OnlineStatus == EOnlineStatus.Template_Effective)
                { VOnlineStatusColor = 0; }
                else
                { VOnlineStatusColor = 1; }
                // The timestamp format comes from configuration, so every row shares the same text
                // layout.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = EnumExtensions.GetAttachBinderData(OnlineStatus);
                // Content text is fixed by the data type, not read from the row.
                VContent = EnumExtensions.GetAttachBinderData(EDataType.SeniorAndroidMultiSupremacy);
                VPause = EnumExtensions.GetAttachBinderData(Pause);

                // Both branches produce the decimal text of ID. A zero ID shows as "0".
                if (ID == 0)
                {
                    VID = "0";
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
        /// The base copy runs first because SetViewValue reads base fields such as LocalStatus,
        /// Tag, OnlineStatus, Pause, LastUpdateTime and ID. The copied values must be in place
        /// before the display is rebuilt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Copy(MSeniorAndroidMultiSupremacy aModel)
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
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// Copies only the base record fields. Report, join and icon values stay as they were, and
        /// no display property is refreshed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BaseCopy(MSeniorAndroidMultiSupremacy aModel)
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
    }
}

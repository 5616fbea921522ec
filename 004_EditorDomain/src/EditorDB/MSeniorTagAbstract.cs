/*
 * Extends JW_SeniorTagAbstract with report numbers, the names, pause states and online states of
 * the linked group and plan, and error and tag image data. Each value is paired with a display
 * property (prefixed V) that raises a change notification. Copy pulls raw values from another
 * instance section by section, then SetViewValue rebuilds every display value from those raw
 * values. Raw setters such as RClick or GName never notify, so a raw change only appears once
 * SetViewValue runs. Every method catches and logs its exceptions instead of throwing, so a
 * failure partway leaves the fields set before it in place.
 */
namespace Editor.Domain.EditorDB
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Runtime.CompilerServices;

    using Editor.Domain;
    using Editor.Domain.CommEnum;
    using Editor.Domain.Common;
    using Editor.Domain.Config;
    using Editor.Domain.Error;

    using Pro.Common;
    using System.ComponentModel;

    #endregion

    public class MSeniorTagAbstract : JW_SeniorTagAbstract
    {
        #region 元素
        /// <summary>
        /// Display strings for the report numbers, written only by SetRptViewValue.
        /// </summary>
        string vrClick;
        string vrCost;
        string vrCpc;
        string vrCtr;
        string vrImpression;
        /// <summary>
        /// Raw report values that the display strings are formatted from.
        /// </summary>
        long rClick;
        double rCost;
        double rCpc;
        double rCtr;
        long rImpression;
        #endregion

        #region Rpt
        /// <summary>
        /// The raw report setters only store the value and raise no notification; callers must run
        /// SetViewValue to refresh the VR strings.
        /// </summary>
        public long RClick { [MethodImpl(MethodImplOptions.NoInlining)] get => rClick; [MethodImpl(MethodImplOptions.NoInlining)] set => rClick = value; }
        public double RCost { [MethodImpl(MethodImplOptions.NoInlining)] get => rCost; [MethodImpl(MethodImplOptions.NoInlining)] set => rCost = value; }
        public double RCpc { [MethodImpl(MethodImplOptions.NoInlining)] get => rCpc; [MethodImpl(MethodImplOptions.NoInlining)] set => rCpc = value; }

        public double RCtr { [MethodImpl(MethodImplOptions.NoInlining)] get => rCtr; [MethodImpl(MethodImplOptions.NoInlining)] set => rCtr = value; }

        public long RImpression { [MethodImpl(MethodImplOptions.NoInlining)] get => rImpression; [MethodImpl(MethodImplOptions.NoInlining)] set => rImpression = value; }

        /// <summary>
        /// Each VR setter stores the text and notifies under its own property name, so a bound view
        /// refreshes per field.
        /// </summary>
        public string VRClick { get => vrClick;[MethodImpl(MethodImplOptions.NoInlining)] set { vrClick = value; NotifyPropertyChanged(nameof(VRClick)); } }
        public string VRCost { get => vrCost;[MethodImpl(MethodImplOptions.NoInlining)] set { vrCost = value; NotifyPropertyChanged(nameof(VRCost)); } }
        public string VRCpc { get => vrCpc;[MethodImpl(MethodImplOptions.NoInlining)] set { vrCpc = value; NotifyPropertyChanged(nameof(VRCpc)); } }
        public string VRCtr { get => vrCtr;[MethodImpl(MethodImplOptions.NoInlining)] set { vrCtr = value; NotifyPropertyChanged(nameof(VRCtr)); } }
        public string VRImpression { get => vrImpression;[MethodImpl(MethodImplOptions.NoInlining)] set { vrImpression = value; NotifyPropertyChanged(nameof(VRImpression)); } }

        /// <summary>
        /// Copies the five raw report values only; the VR strings keep their old text until
        /// SetViewValue runs. A null source is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyRpt(MSeniorTagAbstract aModel)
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


        /// <summary>
        /// Formats the raw report values for display. "N2" uses the current culture's group
        /// separator and two decimals, so 1234.5 becomes "1,234.50" under an English culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetRptViewValue()
        {
            try
            {
                VRClick = RClick.ToString();
                VRCost = RCost.ToString("N2");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("N2");
                // A zero CTR is shown as "0%" directly, skipping the scaling below.
                if (RCtr == 0)
                {
                    VRCtr = "0%";
                }
                else
                {
                    // RCtr is divided by MyTools.CtrMultiples and then turned into a percent, so
                    // an RCtr equal to half of CtrMultiples yields 50.
                    double lCtr = RCtr / MyTools.CtrMultiples * 100;
                    // Any result under 0.01, negative ones included, shows as "< 0.01%" instead of
                    // rounding down to zero.
                    if (lCtr < 0.01)
                    {
                        VRCtr = $"< 0.01%";
                    }
                    else
                    {
                        // Rounds to two decimals by formatting and reading back. For example, 12.3
                        // becomes "12.30" and then 12.3, and the concatenation below prints
                        // "12.3%" because the plain double text drops trailing zeros.
                        lCtr = MyConvert.ToDouble(lCtr.ToString("N2"));
                        // Clamps the displayed percent at 100.
                        if (lCtr > 100)
                        {
                            lCtr = 100;
                        }
                        VRCtr = lCtr + "%";
                    }

                }


            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion

        #region 联合实体
        /// <summary>
        /// Raw and display fields for the linked group (G) and plan (P) names and pause states.
        /// </summary>
        string gName;
        EPause gPause;
        string pName;
        EPause pPause;
        string vgName;
        string vgPause;
        string vpName;
        string vpPause;

        /// <summary>
        /// These raw setters raise no notification; their display counterparts are filled by
        /// SetUnionViewValue.
        /// </summary>
        public string GName { [MethodImpl(MethodImplOptions.NoInlining)] get => gName; [MethodImpl(MethodImplOptions.NoInlining)] set => gName = value; }
        public EPause GPause { [MethodImpl(MethodImplOptions.NoInlining)] get => gPause; [MethodImpl(MethodImplOptions.NoInlining)] set => gPause = value; }

        public string PName { [MethodImpl(MethodImplOptions.NoInlining)] get => pName; [MethodImpl(MethodImplOptions.NoInlining)] set => pName = value; }
        public EPause PPause { [MethodImpl(MethodImplOptions.NoInlining)] get => pPause; [MethodImpl(MethodImplOptions.NoInlining)] set => pPause = value; }

        public string VGName { [MethodImpl(MethodImplOptions.NoInlining)] get => vgName; [MethodImpl(MethodImplOptions.NoInlining)] set { vgName = value; NotifyPropertyChanged(nameof(VGName)); } }
        public string VGPause { [MethodImpl(MethodImplOptions.NoInlining)] get => vgPause; [MethodImpl(MethodImplOptions.NoInlining)] set { vgPause = value; NotifyPropertyChanged(nameof(VGPause)); } }

        public string VPName { [MethodImpl(MethodImplOptions.NoInlining)] get => vpName; [MethodImpl(MethodImplOptions.NoInlining)] set { vpName = value; NotifyPropertyChanged(nameof(VPName)); } }
        public string VPPause { [MethodImpl(MethodImplOptions.NoInlining)] get => vpPause; [MethodImpl(MethodImplOptions.NoInlining)] set { vpPause = value; NotifyPropertyChanged(nameof(VPPause)); } }

        /// <summary>
        /// The plan's online status and its display text, the text being filled in
        /// SetUnionViewValue.
        /// </summary>
        EOnlineStatus pPlanOnlineStatus;
        string vpPlanOnlineStatus;
        public EOnlineStatus PPlanOnlineStatus { [MethodImpl(MethodImplOptions.NoInlining)] get => pPlanOnlineStatus; [MethodImpl(MethodImplOptions.NoInlining)] set => pPlanOnlineStatus = value; }
        public string VPPlanOnlineStatus { [MethodImpl(MethodImplOptions.NoInlining)] get => vpPlanOnlineStatus; [MethodImpl(MethodImplOptions.NoInlining)] set { vpPlanOnlineStatus = value; NotifyPropertyChanged(nameof(VPPlanOnlineStatus)); } }

        EOnlineStatus gGroupOnlineStatus;
        string vgGroupOnlineStatus;
        public EOnlineStatus GGroupOnlineStatus { [MethodImpl(MethodImplOptions.NoInlining)] get => gGroupOnlineStatus; [MethodImpl(MethodImplOptions.NoInlining)] set => gGroupOnlineStatus = value; }
        public string VGGroupOnlineStatus { [MethodImpl(MethodImplOptions.NoInlining)] get => vgGroupOnlineStatus; [MethodImpl(MethodImplOptions.NoInlining)] set { vgGroupOnlineStatus = value; NotifyPropertyChanged(nameof(VGGroupOnlineStatus)); } }


        /// <summary>
        /// Colour code for the group's online status: 0 when it is Group_Effective, otherwise 1.
        /// </summary>
        int vgGroupOnlineStatusColor;
        public int VGGroupOnlineStatusColor { [MethodImpl(MethodImplOptions.NoInlining)] get => vgGroupOnlineStatusColor; [MethodImpl(MethodImplOptions.NoInlining)] set { vgGroupOnlineStatusColor = value; NotifyPropertyChanged(nameof(VGGroupOnlineStatusColor)); } }

        /// <summary>
        /// Copies the raw names, pause states and online statuses. Unlike the other copy methods,
        /// it also sets the group status colour at once, so that binding is notified during the
        /// copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyUnion(MSeniorTagAbstract aModel)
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

                    // Same rule as in SetUnionViewValue, so both paths give the same colour for
                    // the same status.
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


        /// <summary>
        /// Builds the group and plan display values. Null names become "" so the bound view gets an
        /// empty string rather than null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetUnionViewValue()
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

                // Pause and status texts come from GetAttachBinderData on the enum value.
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
                // Recomputes the colour from the current raw status, covering changes made after
                // CopyUnion.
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
        #region 图片
        /// <summary>
        /// VErrorImage holds the joined error message text and VTagImage the Tag value as an int,
        /// both set by SetImageViewValue.
        /// </summary>
        string vErrorImage;
        public string VErrorImage { [MethodImpl(MethodImplOptions.NoInlining)] get => vErrorImage; [MethodImpl(MethodImplOptions.NoInlining)] set { vErrorImage = value; NotifyPropertyChanged(nameof(VErrorImage)); } }

        int vTagImage;
        public int VTagImage { [MethodImpl(MethodImplOptions.NoInlining)] get => vTagImage; [MethodImpl(MethodImplOptions.NoInlining)] set { vTagImage = value; NotifyPropertyChanged(nameof(VTagImage)); } }

        /// <summary>
        /// Copies the already built image values, not their sources. In Copy these are later
        /// rebuilt by SetImageViewValue from this instance's own status fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyImageCell(MSeniorTagAbstract aModel)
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


        /// <summary>
        /// Gathers one message line per problem into VErrorImage: each local status entry, then a
        /// conflict status and a repeat status if set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetImageViewValue()
        {
            try
            {
                // 1024 is only the starting capacity; the builder grows as messages are appended.
                StringBuilder lSb = new StringBuilder(1024);

                // LocalStatus is parsed as a JSON list; a null or empty result adds no lines.
                List<LocalStatusModel> lLocalStatusList = JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);

                if (lLocalStatusList != null && lLocalStatusList.Count > 0)
                {
                    foreach (var item in lLocalStatusList)
                    {
                        // Each entry's ErrorCode is looked up in ErrorManager and the message text
                        // is appended with a line break.
                        string lMessage = ErrorManager.GetValidationResult(item.ErrorCode).Message;
                        lSb.AppendLine(lMessage);
                    }
                }

                // A status other than Default is itself used as the error code, cast to long, for
                // the message lookup.
                if (ConflictsStatus != (int)EConflictsStatus.Default)
                {
                    string lMessage = ErrorManager.GetValidationResult((long)ConflictsStatus).Message;
                    lSb.AppendLine(lMessage);
                }

                if (RepeatStatus != (int)ERepeatStatus.Default)
                {
                    string lMessage = ErrorManager.GetValidationResult((long)RepeatStatus).Message;
                    lSb.AppendLine(lMessage);
                }

                // With no problems this is an empty string.
                VErrorImage = lSb.ToString();

                // The Tag enum is exposed as its integer value for the image binding.
                VTagImage = (int)Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// Selection flag that notifies on every set.
        /// </summary>
        public bool ProSelected { [MethodImpl(MethodImplOptions.NoInlining)] get => proSelected; [MethodImpl(MethodImplOptions.NoInlining)] set { proSelected = value;NotifyPropertyChanged(nameof(ProSelected)); } }
        /// <summary>
        /// The getter creates an empty list on first read, and again after the list is set to null,
        /// so reading Modfs never gives null.
        /// </summary>
        public List<ModfColumn> Modfs { [MethodImpl(MethodImplOptions.NoInlining)] get => modfs == null ? modfs = new List<ModfColumn>() : modfs; [MethodImpl(MethodImplOptions.NoInlining)] set => modfs = value; }
        public string VContent { [MethodImpl(MethodImplOptions.NoInlining)] get => vContent; [MethodImpl(MethodImplOptions.NoInlining)] set { vContent = value; NotifyPropertyChanged(nameof(VContent)); } }
        public string VLastUpdateTime { [MethodImpl(MethodImplOptions.NoInlining)] get => vLastUpdateTime; [MethodImpl(MethodImplOptions.NoInlining)] set { vLastUpdateTime = value; NotifyPropertyChanged(nameof(VLastUpdateTime)); } }
        public string VOnlineStatus { [MethodImpl(MethodImplOptions.NoInlining)] get => vOnlineStatus; [MethodImpl(MethodImplOptions.NoInlining)] set { vOnlineStatus = value; NotifyPropertyChanged(nameof(VOnlineStatus)); } }

        public string VID { [MethodImpl(MethodImplOptions.NoInlining)] get => vId; [MethodImpl(MethodImplOptions.NoInlining)] set { vId = value; NotifyPropertyChanged(nameof(VID)); } }

        bool proSelected;
        List<ModfColumn> modfs;

        string vContent;
        string vLastUpdateTime;
        string vOnlineStatus;

        int vOnlineStatusColor;
        public int VOnlineStatusColor { [MethodImpl(MethodImplOptions.NoInlining)] get => vOnlineStatusColor; [MethodImpl(MethodImplOptions.NoInlining)] set { vOnlineStatusColor = value; NotifyPropertyChanged(nameof(VOnlineStatusColor)); } }
        string vPause;
        public string VPause { [MethodImpl(MethodImplOptions.NoInlining)] get => vPause; [MethodImpl(MethodImplOptions.NoInlining)] set { vPause = value; NotifyPropertyChanged(nameof(VPause)); } }

        string vId;
        #region 方法
        /// <summary>
        /// Copies only the base-class part and does not refresh any display value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BaseCopy(MSeniorTagAbstract aModel)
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


        /// <summary>
        /// Order matters: the base data and the three sections are copied first, and SetViewValue
        /// runs last so that every display value is built from the copied raw values. Called before
        /// the copies, it would show the old data. A null source leaves the instance unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Copy(MSeniorTagAbstract aModel)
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
        /// Refreshes all display values from the current raw values. Each section method catches
        /// its own errors, so one failing section does not stop the next.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetViewValue()
        {
            try
            {
                SetRptViewValue();
                SetUnionViewValue();
                SetImageViewValue();
                // Same colour scheme as the group status: 0 for Template_Effective, otherwise 1.
                if (OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }

                // The date format comes from DafaultValueConfig.UpdateTimeFormat.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                // VContent is always the text for EDataType.SeniorBooking, whatever the instance
                // holds.
                VContent = EDataType.SeniorBooking.GetAttachBinderData();

                VPause = this.Pause.GetAttachBinderData();

                // An ID of 0 is shown as an empty string rather than "0".
                if (ID == 0)
                {
                    VID = "";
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
        #endregion
    }
}

/*
 * Extends the inherited style entity with report metrics, names and pause/online states, and
 * display strings for each of them. The raw values are plain properties that raise no
 * notification, while every V-prefixed display property calls NotifyPropertyChanged on each set.
 * SetViewValue turns the raw and inherited values into display strings through the report, union
 * and image-cell helpers, in that order. Copy pulls everything from another instance and then
 * calls SetViewValue, while BaseCopy copies only the inherited fields. Each method catches and
 * logs its own exceptions, so a failure keeps any assignments made before it.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 行业高级样式数据实体
    /// </summary>
    public class MSeniorIndustryAdvancedStyle : JW_SeniorIndustryAdvancedStyle
    {
        #region 扩展属性
        /// <summary>
        /// Raw report metrics. Their setters raise no change notification, so bound views only see
        /// new numbers after SetReportViewValue copies them into the V-prefixed strings.
        /// </summary>
        private long rClick;
        /// <summary>
        /// 报告点击
        /// </summary>
        public long RClick { get => rClick; set => rClick = value; }
        private double rCost;
        /// <summary>
        /// 报告消费
        /// </summary>
        public double RCost { get => rCost; set => rCost = value; }
        private long rImpression;
        /// <summary>
        /// 报告展现
        /// </summary>
        public long RImpression { get => rImpression; set => rImpression = value; }
        private double rCpc;
        /// <summary>
        /// 报告平均点击
        /// </summary>
        public double RCpc { get => rCpc; set => rCpc = value; }
        private double rCtr;
        /// <summary>
        /// 报告点击率
        /// </summary>
        public double RCtr { get => rCtr; set => rCtr = value; }

        /// <summary>
        /// Display strings for the report metrics. Each setter notifies even when the new value
        /// equals the old one.
        /// </summary>
        private string vRClick;
        public string VRClick { get => vRClick; set { vRClick = value; NotifyPropertyChanged(nameof(VRClick)); } }

        private string vRCost;
        public string VRCost { get => vRCost; set { vRCost = value; NotifyPropertyChanged(nameof(VRCost)); } }

        private string vRImpression;
        public string VRImpression { get => vRImpression; set { vRImpression = value; NotifyPropertyChanged(nameof(VRImpression)); } }

        private string vRCpc;
        public string VRCpc { get => vRCpc; set { vRCpc = value; NotifyPropertyChanged(nameof(VRCpc)); } }

        private string vRCtr;
        public string VRCtr { get => vRCtr; set { vRCtr = value; NotifyPropertyChanged(nameof(VRCtr)); } }

        /// <summary>
        /// Formats the raw report metrics for display. Cost and Cpc get two fixed decimals, so
        /// 3.456 becomes "3.46" and 2 becomes "2.00", while click and impression counts use plain
        /// ToString.
        /// </summary>
        private void SetReportViewValue()
        {
            try
            {
                VRClick = RClick.ToString();
                VRCost = RCost.ToString("0.00");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("0.00");
                // A zero Ctr shows "- -" rather than a percentage.
                if (RCtr == 0)
                {
                    VRCtr = "- -";
                }
                else
                {
                    // Scales the stored Ctr by MyTools.CtrMultiples and then by 100 to get a
                    // percent value.
                    double ctr = RCtr / MyTools.CtrMultiples * 100;
                    // Any positive or negative result under 0.01 shows the floor "0.01%". The
                    // return only skips the else branch, which would have run anyway.
                    if (ctr < 0.01)
                    {
                        VRCtr = "0.01%";
                        return;
                    }
                    else
                    {
                        // Rounds to two decimals by formatting and parsing back, then caps at 100.
                        // The final ToString drops trailing zeros, so 12.3456 shows "12.35%", 12.5
                        // shows "12.5%" and 150 shows "100%".
                        ctr = MyConvert.ToDouble(ctr.ToString("0.00"));
                        if (ctr > 100) ctr = 100;
                        VRCtr = ctr.ToString() + "%";
                    }
                }
            }
            catch (System.Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 将同类型的指标数据赋值到当前对象
        /// </summary>
        /// <param name="aModel"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyRpt(MSeniorIndustryAdvancedStyle aModel)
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
            catch (System.Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Raw names and statuses used by SetUnionViewValue. Like the report metrics, they raise no
        /// notification.
        /// </summary>
        private string gName;
        public string GName { get => gName; set => gName = value; }
        private EPause gPause;
        public EPause GPause { get => gPause; set => gPause = value; }
        private string pName;
        public string PName { get => pName; set => pName = value; }
        private EPause pPause;
        public EPause PPause { get => pPause; set => pPause = value; }

        private string vGName;
        public string VGName { get => vGName; set { vGName = value; NotifyPropertyChanged(nameof(VGName)); } }

        private string vGPause;
        public string VGPause { get => vGPause; set { vGPause = value; NotifyPropertyChanged(nameof(VGPause)); } }

        private string vPName;
        public string VPName { get => vPName; set { vPName = value; NotifyPropertyChanged(nameof(VPName)); } }

        private string vPPause;
        public string VPPause { get => vPPause; set { vPPause = value; NotifyPropertyChanged(nameof(VPPause)); } }

        private EOnlineStatus pPlanOnlineStatus;
        public EOnlineStatus PPlanOnlineStatus { get => pPlanOnlineStatus; set => pPlanOnlineStatus = value; }
        private string vPPlanOnlineStatus;
        public string VPPlanOnlineStatus { get => vPPlanOnlineStatus; set { vPPlanOnlineStatus = value; NotifyPropertyChanged(nameof(VPPlanOnlineStatus)); } }

        private EOnlineStatus gGroupOnlineStatus;
        public EOnlineStatus GGroupOnlineStatus { get => gGroupOnlineStatus; set => gGroupOnlineStatus = value; }
        private string vGGroupOnlineStatus;
        public string VGGroupOnlineStatus { get => vGGroupOnlineStatus; set { vGGroupOnlineStatus = value; NotifyPropertyChanged(nameof(VGGroupOnlineStatus)); } }

        /// <summary>
        /// Colour flag for the group status: 0 when GGroupOnlineStatus is Group_Effective,
        /// otherwise 1.
        /// </summary>
        private int vGGroupOnlineStatusColor;
        public int VGGroupOnlineStatusColor { get => vGGroupOnlineStatusColor; set { vGGroupOnlineStatusColor = value; NotifyPropertyChanged(nameof(VGGroupOnlineStatusColor)); } }

        /// <summary>
        /// Builds the display strings for the names and statuses. Null or empty names become "",
        /// and the enum values are turned into text by GetAttachBinderData.
        /// </summary>
        private void SetUnionViewValue()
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
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 将同类型的指标数据赋值到当前对象
        /// </summary>
        /// <param name="aModel"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyUnion(MSeniorIndustryAdvancedStyle aModel)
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

        private string vErrorImage;
        public string VErrorImage { get => vErrorImage; set { vErrorImage = value; NotifyPropertyChanged(nameof(VErrorImage)); } }

        private int vTagImage;
        public int VTagImage { get => vTagImage; set { vTagImage = value; NotifyPropertyChanged(nameof(VTagImage)); } }

        /// <summary>
        /// Builds the error text and the tag value for the image cell. Each message is added with
        /// AppendLine, so two local errors plus a conflict give three lines, each ending in a line
        /// break. With no errors the text is "".
        /// </summary>
        private void SetImageCellViewValue()
        {
            try
            {
                var error = new StringBuilder(1024);
                // LocalStatus is JSON for a list of LocalStatusModel. A null or empty list adds no
                // lines, and a throw here leaves VErrorImage and VTagImage at their old values.
                List<LocalStatusModel> localList = JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);
                if (localList != null && localList.Count > 0)
                {
                    foreach (var item in localList)
                    {
                        string result = ErrorManager.GetValidationResult(item.ErrorCode).Message;
                        error.AppendLine(result);
                    }
                }
                // A ConflictsStatus or RepeatStatus of 0 means none. Any other value is looked up
                // as an error code in the same way as the local entries.
                if (ConflictsStatus != 0)
                { 
                    string result = ErrorManager.GetValidationResult(ConflictsStatus).Message;
                    error.AppendLine(result);
                }
                if (RepeatStatus != 0)
                {
                    string result = ErrorManager.GetValidationResult(RepeatStatus).Message;
                    error.AppendLine(result);
                }
                VErrorImage = error.ToString();
                // The inherited Tag, cast to int for binding.
                VTagImage = (int)this.Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 将同类型的指标数据赋值到当前对象
        /// </summary>
        /// <param name="aModel"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyImageCell(MSeniorIndustryAdvancedStyle aModel)
        {
            try
            {
                if (aModel != null)
                {
                    VErrorImage = aModel.VErrorImage;
                    VTagImage = aModel.VTagImage;
                }

            }
            catch (System.Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        
        private bool proSelected;
        public bool ProSelected { get => proSelected; set { proSelected = value; NotifyPropertyChanged(nameof(ProSelected)); } }

        private List<ModfColumn> modfs;
        /// <summary>
        /// Created lazily on first read, so readers never get null. Setting null makes the next
        /// read create a new empty list.
        /// </summary>
        public List<ModfColumn> Modfs { get => modfs ?? (modfs = new List<ModfColumn>()); set => modfs = value; }

        private int vOnlineStatusColor;
        public int VOnlineStatusColor { get => vOnlineStatusColor; set { vOnlineStatusColor = value; NotifyPropertyChanged(nameof(VOnlineStatusColor)); } }

        private string vLastUpdateTime;
        public string VLastUpdateTime { get => vLastUpdateTime; set { vLastUpdateTime = value; NotifyPropertyChanged(nameof(VLastUpdateTime)); } }

        private string vID;
        public string VID { get => vID; set { vID = value; NotifyPropertyChanged(nameof(VID)); } }

        private string vOnlineStatus;
        public string VOnlineStatus { get => vOnlineStatus; set { vOnlineStatus = value; NotifyPropertyChanged(nameof(VOnlineStatus)); } }

        private string vContent;
        public string VContent { get => vContent; set { vContent = value; NotifyPropertyChanged(nameof(VContent)); } }

        private string vPause;
        public string VPause { get => vPause; set { vPause = value; NotifyPropertyChanged(nameof(VPause)); } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetViewValue()
        {
            try
            {
                #region report
                SetReportViewValue();
                #endregion

                #region Union
                SetUnionViewValue();
                #endregion

                SetImageCellViewValue();

                // Colour flag 0 only for Template_Effective, otherwise 1, matching the rule used
                // for the group colour.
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
                // Built from a fixed data type, so every instance gets the same content text.
                VContent = EDataType.SeniorIndustryAdvancedStyle.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();
                // An ID of 0 shows "NAN" instead of "0".
                if (ID == 0)
                {
                    VID = "NAN";
                }
                else
                {
                    VID = ID.ToString();
                }
            }
            catch (System.Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }


        /// <summary>
        /// 将同类型的指标数据赋值到当前对象
        /// </summary>
        /// <param name="aModel"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Copy(MSeniorIndustryAdvancedStyle aModel)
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
            catch (System.Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 将同类型的指标数据赋值到当前对象
        /// </summary>
        /// <param name="aModel"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BaseCopy(MSeniorIndustryAdvancedStyle aModel)
        {
            try
            {
                if (aModel != null)
                {
                    base.Copy(aModel);
                }
            }
            catch (System.Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion
    }
}

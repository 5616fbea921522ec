/*
 * Extends JW_SeniorGoodsWindow with raw report figures, related G/P values and status data, plus
 * display properties that raise change notifications when set. SetViewValue is the single step
 * that fills every display property from the raw values: report text, related names and states,
 * the error tooltip built from local, conflict and repeat status, the online-status colour, update
 * time, content type, pause text and ID. Copy takes base data, report figures, related values and
 * image cells from another instance, then recomputes the display; BaseCopy takes only the base
 * data. Every method catches and logs its own exceptions instead of throwing, so a failure leaves
 * the properties assigned before it set and the later ones unchanged.
 */
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace Editor.Domain.EditorDB
{
    public class MSeniorGoodsWindow : JW_SeniorGoodsWindow
    {
        #region 报表元素
        /// <summary>
        /// Raw report figures. Their setters raise no notification, so the grid only changes when
        /// SetReportViewValue runs through SetViewValue.
        /// </summary>
        public long RClick { get; set; }
        public double RCost { get; set; }
        public long RImpression { get; set; }
        public double RCpc { get; set; }
        public double RCtr { get; set; }
        /// <summary>
        /// Each display setter raises a change notification under its own property name, so a bound
        /// view refreshes on every assignment, even when the value is unchanged.
        /// </summary>
        public string VRClick { get { return vrClick; } set { vrClick = value; NotifyPropertyChanged("VRClick"); } }
        public string VRCost { get { return vrCost; } set { vrCost = value; NotifyPropertyChanged("VRCost"); } }
        public string VRImpression { get { return vrImpression; } set { vrImpression = value; NotifyPropertyChanged("VRImpression"); } }
        public string VRCpc { get { return vrCpc; } set { vrCpc = value; NotifyPropertyChanged("VRCpc"); } }
        public string VRCtr { get { return vrCtr; } set { vrCtr = value; NotifyPropertyChanged("VRCtr"); } }

        /// <summary>
        /// Turns the raw report figures into text: counts print as plain integers, and cost and CPC
        /// print with two decimals. The CTR string is blank when RCtr is zero or the percentage is
        /// below 0.01. Otherwise it is rounded to two decimals, capped at 100 and suffixed with
        /// "%".
        /// </summary>
        private void SetReportViewValue()
        {
            try
            {
                #region 报表值转换
                VRClick = RClick.ToString();
                VRCost = RCost.ToString("0.00");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("0.00");
                if(RCtr == 0)
                {
                    VRCtr = "";
                }
                else
                {
                    // Divides by MyTools.CtrMultiples and scales to a percentage. A result of
                    // 1.2345 becomes "1.23%", and 0.004 becomes an empty string.
                    double ctr = RCtr / MyTools.CtrMultiples * 100;
                    if (ctr < 0.01)
                    {
                        VRCtr = "";
                    }
                    else
                    {
                        // Rounds by formatting and parsing back, so the later plain ToString shows
                        // at most two decimals and drops trailing zeros. For example, 1.50 is
                        // shown as "1.5%".
                        ctr = MyConvert.ToDouble(ctr.ToString("0.00"));
                        // Caps the percentage so a ratio above one still shows as "100%".
                        if (ctr > 100)
                        {
                            ctr = 100;
                        }
                        VRCtr = ctr.ToString() + "%";
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Logged and swallowed. Display strings assigned before the failure keep their new
                // values.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }

        }

        /// <summary>
        /// Copies only the raw figures, and a null argument does nothing. The VR strings stay as
        /// they were until SetViewValue recomputes them.
        /// </summary>
        public void CopyRpt(MSeniorGoodsWindow aModel)
        {
            try
            {
                if (aModel == null)
                {
                    return;
                }
                RClick = aModel.RClick;
                RCost = aModel.RCost;
                RImpression = aModel.RImpression;
                RCpc = aModel.RCpc;
                RCtr = aModel.RCtr;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion 报表元素

        #region 操作字段
        public string GName { get; set; }
        public EPause GPause { get; set; }
        public string PName { get; set; }
        public EPause PPause { get; set; }
        public string VGName { get { return vgName; } set { vgName = value; NotifyPropertyChanged("VGName"); } }
        public string VGPause { get { return vgPause; } set { vgPause = value; NotifyPropertyChanged("VGPause"); } }
        public string VPName { get { return vpName; } set { vpName = value; NotifyPropertyChanged("VPName"); } }
        public string VPPause { get { return vpPause; } set { vpPause = value; NotifyPropertyChanged("VPPause"); } }
        /// <summary>
        /// Online status of the related plan. SetUnionViewValue turns it into text but gives it no
        /// colour.
        /// </summary>
        public EOnlineStatus PPlanOnlineStatus { get; set; }
        public string VPPlanOnlineStatus { get { return vpPlanOnlineStatus; } set { vpPlanOnlineStatus = value; NotifyPropertyChanged("VPPlanOnlineStatus"); } }
        public EOnlineStatus GGroupOnlineStatus { get; set; }
        public string VGGroupOnlineStatus { get { return vgGroupOnlineStatus; } set { vgGroupOnlineStatus = value; NotifyPropertyChanged("VGGroupOnlineStatus"); } }
        /// <summary>
        /// Holds an EOnlineStatusColor value cast to int. It is set both here in CopyUnion and in
        /// SetUnionViewValue.
        /// </summary>
        public int VGGroupOnlineStatusColor { get { return vgGroupOnlineStatusColor; } set { vgGroupOnlineStatusColor = value; NotifyPropertyChanged("VGGroupOnlineStatusColor"); } }
        #endregion 操作字段

        #region 关联字段
        /// <summary>
        /// A null or empty name is shown as an empty string, so the view never gets null from
        /// either name. Enum states are turned into text through GetAttachBinderData. The group
        /// colour is black only for Group_Effective; every other status, including a default value,
        /// is red.
        /// </summary>
        private void SetUnionViewValue()
        {
            try
            {
                #region 关联字段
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
                    VGGroupOnlineStatusColor = (int)EOnlineStatusColor.Black;
                }
                else
                {
                    VGGroupOnlineStatusColor = (int)EOnlineStatusColor.Red;
                }
                #endregion 关联字段


            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Copies the raw related values. It also sets the group colour right away, because the
        /// colour depends only on GGroupOnlineStatus. The other related display strings are not
        /// refreshed here; they need SetViewValue.
        /// </summary>
        public void CopyUnion(MSeniorGoodsWindow aModel)
        {
            try
            {
                if (aModel == null)
                {
                    return;
                }
                #region 关联数据
                GName = aModel.GName;
                GPause = aModel.GPause;
                PName = aModel.PName;
                PPause = aModel.PPause;
                PPlanOnlineStatus = aModel.PPlanOnlineStatus;
                GGroupOnlineStatus = aModel.GGroupOnlineStatus;
                if (GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                {
                    VGGroupOnlineStatusColor = (int)EOnlineStatusColor.Black;
                }
                else
                {
                    VGGroupOnlineStatusColor = (int)EOnlineStatusColor.Red;
                }
                #endregion 关联数据
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion 关联字段

        #region 图片
        public string VErrorImage { get { return vErrorImage; } set { vErrorImage = value; NotifyPropertyChanged("VErrorImage"); } }
        public int VTagImage { get { return vTagImage; } set { vTagImage = value; NotifyPropertyChanged("VTagImage"); } }

        /// <summary>
        /// Builds the error tooltip one line per message in a fixed order: each error code in the
        /// LocalStatus JSON list, then ConflictsStatus, then RepeatStatus. A status of zero, or a
        /// list that is null or empty, adds nothing. Each message ends with a newline, the last one
        /// included, so with no errors the text is empty.
        /// </summary>
        private void SetImageViewValue()
        {
            try
            {
                StringBuilder errorBuilder = new StringBuilder(1024);
                #region 本地状态
                List<LocalStatusModel> localStatuses = JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);
                if (localStatuses != null && localStatuses.Count > 0)
                {
                    foreach (var localStatus in localStatuses)
                    {
                        string localMessage = ErrorManager.GetValidationResult(localStatus.ErrorCode).Message;
                        errorBuilder.AppendLine(localMessage);
                    }
                }
                #endregion 本地状态

                #region 冲突状态
                if (ConflictsStatus != 0)
                {
                    string conflictMessage = ErrorManager.GetValidationResult(ConflictsStatus).Message;
                    errorBuilder.AppendLine(conflictMessage);
                }

                #endregion 冲突状态

                #region 重复状态
                if (RepeatStatus != 0)
                {
                    string repeatMessage = ErrorManager.GetValidationResult(RepeatStatus).Message;
                    errorBuilder.AppendLine(repeatMessage);
                }

                #endregion 重复状态

                #region 设置错误提示信息集合
                VErrorImage = errorBuilder.ToString();
                // Stores the hash code of Tag as the tag-image value, not Tag itself.
                VTagImage = Tag.GetHashCode();
                #endregion 设置错误提示信息集合
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Copies the already computed image values rather than their sources. Inside Copy they are
        /// recomputed right after by SetViewValue from this instance's own status fields.
        /// </summary>
        public void CopyImageCell(MSeniorGoodsWindow aModel)
        {
            try
            {
                if (aModel == null)
                {
                    return;
                }
                VErrorImage = aModel.VErrorImage;
                VTagImage = aModel.VTagImage;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion 图片

        #region 选中
        /// <summary>
        /// Selection flag for the row. It notifies on change, unlike Modfs.
        /// </summary>
        public bool ProSelected { get { return proSelected; } set { proSelected = value; NotifyPropertyChanged("ProSelected"); } }
        /// <summary>
        /// The getter creates an empty list the first time it is read, so it never returns null.
        /// Setting null simply makes the next read create a new empty list.
        /// </summary>
        public List<ModfColumn> Modfs { get { if (modfs == null) return modfs = new List<ModfColumn>(); return modfs; } set { modfs = value; } }
        #endregion 选中

        #region extends
        public int VOnlineStatusColor { get { return vOnlineStatusColor; } set { vOnlineStatusColor = value; NotifyPropertyChanged("VOnlineStatusColor"); } }
        public string VLastUpdateTime { get { return vLastUpdateTime; } set { vLastUpdateTime = value; NotifyPropertyChanged("VLastUpdateTime"); } }
        public string VOnlineStatus { get { return vOnlineStatus; } set { vOnlineStatus = value; NotifyPropertyChanged("VOnlineStatus"); } }
        public string VID { get { return vID; } set { vID = value; NotifyPropertyChanged("VID"); } }
        public string VContent { get { return vContent; } set { vContent = value; NotifyPropertyChanged("VContent"); } }
        public string VPause { get { return vPause; } set { vPause = value; NotifyPropertyChanged("VPause"); } }

        /// <summary>
        /// Refreshes every display property in this order: report, related, image, then this
        /// object's own status fields. Each helper catches its own errors, so a failure in one does
        /// not stop the next. The online colour is black only for Template_Effective and red
        /// otherwise.
        /// </summary>
        public void SetViewValue()
        {
            try
            {
                SetReportViewValue();
                SetUnionViewValue();
                SetImageViewValue();
                if (OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = (int)EOnlineStatusColor.Black;
                }
                else
                {
                    VOnlineStatusColor = (int)EOnlineStatusColor.Red;
                }
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                VContent = EDataType.SeniorGoodsWindow.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();
                // An ID of zero is shown as "NEW"; any other ID is shown as its number, so 42
                // becomes "42".
                if (ID == 0)
                {
                    VID =  "NEW";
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

        #endregion extends

        #region Copy

        /// <summary>
        /// Copies the base data first, then the report, related and image values, and only then
        /// recomputes the display. That way the display reflects the copied data and not stale
        /// values. A null argument does nothing.
        /// </summary>
        public void Copy(MSeniorGoodsWindow aModel)
        {
            try
            {
                if (aModel == null)
                {
                    return;
                }

                base.Copy(aModel);
                CopyRpt(aModel);
                CopyUnion(aModel);
                CopyImageCell(aModel);
                SetViewValue();
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// Copies only the base data. The report and related values stay as they were, and no
        /// display property is recomputed, so the view may not match until SetViewValue is called.
        /// </summary>
        public void BaseCopy(MSeniorGoodsWindow aModel)
        {
            try
            {
                if (aModel == null)
                {
                    return;
                }
                base.Copy(aModel);
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion Copy

        #region 字段
        /// <summary>
        /// Backing fields for the notifying display properties. They are only changed through those
        /// properties, so each change raises its notification.
        /// </summary>
        private string vrClick;
        private string vrCost;
        private string vrImpression;
        private string vrCpc;
        private string vrCtr;
        private string vgName;
        private string vgPause;
        private string vpName;
        private string vpPause;
        private string vpPlanOnlineStatus;
        private string vgGroupOnlineStatus;
        private int vgGroupOnlineStatusColor;
        private string vErrorImage;
        private int vTagImage;
        private bool proSelected;
        /// <summary>
        /// Left null until Modfs is first read or set.
        /// </summary>
        private List<ModfColumn> modfs;
        private string vLastUpdateTime;
        private string vContent;
        private string vOnlineStatus;
        private string vPause;
        private int vOnlineStatusColor;
        private string vID;
        #endregion 字段
    }
}

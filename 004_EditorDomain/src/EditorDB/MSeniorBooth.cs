/*
 * Extends the stored senior-booth record with display state for a grid. Report numbers, group and
 * plan details, error-image data and row flags are held in plain properties. Each V-prefixed
 * property holds the formatted string or color code the view binds to, and its setter calls
 * NotifyPropertyChanged with its own name. SetViewValue rebuilds every view property from the raw
 * ones by running the report, union and image passes before formatting the row's own columns. Copy
 * pulls the base record and raw values of another instance and then calls SetViewValue, while
 * BaseCopy copies only the base record and leaves every view string unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using log4net;
using Pro.Common;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 优选五品
    /// </summary>
    public class MSeniorBooth : JW_SeniorBooth
    {
        #region 报表属性

        /// <summary>
        /// Backing fields for the report display strings. The numeric report properties below are
        /// auto-properties that raise no notification, so the view only sees report changes once
        /// SetViewValueRpt formats them into these fields.
        /// </summary>
        private string vRClick;
        private string vRCost;
        private string vRImpression;
        private string vRCpc;
        private string vRCtr;

        /// <summary>
        /// 点击
        /// </summary>
        public long RClick
        {
            get;
            set;
        }

        /// <summary>
        /// 消费
        /// </summary>
        public double RCost
        {
            get;
            set;
        }

        /// <summary>
        /// 展现
        /// </summary>
        public long RImpression
        {
            get;
            set;
        }

        /// <summary>
        /// 平均点击价格
        /// </summary>
        public double RCpc
        {
            get;
            set;
        }

        /// <summary>
        /// 点击率
        /// </summary>
        public double RCtr
        {
            get;
            set;
        }

        /// <summary>
        /// Clicks as text. Filled only by SetViewValueRpt from RClick, so it stays stale after a
        /// direct change to RClick.
        /// </summary>
        public string VRClick
        {
            get { return vRClick; }
            set
            {
                vRClick = value;
                NotifyPropertyChanged(nameof(VRClick));
            }
        }

        public string VRCost
        {
            get { return vRCost; }
            set
            {
                vRCost = value;
                NotifyPropertyChanged(nameof(VRCost));
            }
        }

        public string VRImpression
        {
            get { return vRImpression; }
            set
            {
                vRImpression = value;
                NotifyPropertyChanged(nameof(VRImpression));
            }
        }

        public string VRCpc
        {
            get { return vRCpc; }
            set
            {
                vRCpc = value;
                NotifyPropertyChanged(nameof(VRCpc));
            }
        }

        public string VRCtr
        { 
            get { return vRCtr; }
            set
            {
                vRCtr = value;
                NotifyPropertyChanged(nameof(VRCtr));
            }
        }
  /// <summary>
        ///  视图的值
        /// </summary>
        private void SetViewValueRpt()
        {
            // Formats the five report numbers into display strings: clicks and impressions as
            // plain integers, and cost and cost-per-click with two decimals. The click-through
            // rate has special cases so the grid shows 0, a below-threshold marker, or a
            // percentage capped at 100.
            try
            {

                VRClick = RClick.ToString();
                VRCost = RCost.ToString(@"0.00");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString(@"0.00");

                // A zero rate shows as a bare 0 with no percent sign.
                if (RCtr == 0)
                {
                    VRCtr = @"0";
                }
                else
                {
                    // RCtr is divided by MyTools.CtrMultiples and multiplied by 100 to give a
                    // percentage. For example, if RCtr/CtrMultiples is 0.05234, temp is 5.234 and
                    // the text is 5.23%. If the quotient is 0.00004, temp is 0.004 and the text
                    // becomes < 0.01. Negative values also land in the < 0.01 branch.
                    double temp = RCtr/MyTools.CtrMultiples*100;
                    if (temp < 0.01)
                    {
                        VRCtr = @"< 0.01";
                    }
                    else
                    {
                        // Rounds by going through the two-decimal string and back, so rounding
                        // happens before the cap: 100.004 becomes 100 and shows as 100%. The value
                        // is then printed without fixed decimals, so 5.20 shows as 5.2%.
                        temp = MyConvert.ToDouble(temp.ToString(@"0.00"));
                        if (temp > 100)
                        {
                            temp = 100;
                        }

                        VRCtr = string.Format(@"{0}%", temp);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. Properties assigned before the failure keep
                // their new values, and the rest keep their old ones.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
 

            }

        }

        /// <summary>
        /// Copies only the raw report numbers from aModel. The display strings are not touched
        /// until SetViewValueRpt runs, which Copy does through SetViewValue. A null aModel is
        /// ignored.
        /// </summary>
        public void CopyRpt(MSeniorBooth aModel)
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
        #endregion

        #region 联合属性

        /// <summary>
        /// Backing fields for the group and plan display columns. The raw name, pause and status
        /// values are auto-properties without notification.
        /// </summary>
        private string vGName;
        private string vGPause;
        private string vPName;
        private string vPPause;
        private string vPPlanOnlineStatus;
        private string vGGroupOnlineStatus;
        private int vGGroupOnlineStatusColor;

        /// <summary>
        /// 组名
        /// </summary>
        public string GName { get; set; }

        /// <summary>
        /// 组的启动暂停
        /// </summary>
        public EPause GPause { get; set; }

        /// <summary>
        /// 计划名
        /// </summary>
        public string PName { get; set; }

        /// <summary>
        /// 计划的启动暂停
        /// </summary>
        public EPause PPause { get; set; }

        public string VGName
        {
            get { return vGName; }
            set
            {
                vGName = value;
                NotifyPropertyChanged(nameof(VGName));
            }
        }

        /// <summary>
        /// 组的启动暂停
        /// </summary>
        public string VGPause
        {
            get { return vGPause; }
            set
            {
                vGPause = value;
                NotifyPropertyChanged(nameof(VGPause));
            }
        }

        /// <summary>
        /// 计划名
        /// </summary>
        public string VPName
        {
            get { return vPName; }
            set
            {
                vPName = value;
                NotifyPropertyChanged(nameof(VPName));
            }
        }
        /// <summary>
        /// 计划的启动暂停
        /// </summary>
        public string VPPause
        {
            get { return vPPause; }
            set
            {
                vPPause = value;
                NotifyPropertyChanged(nameof(VPPause));
            }
        }

        /// <summary>
        /// 计划在线状态
        /// </summary>
        public EOnlineStatus PPlanOnlineStatus { get; set; }
        /// <summary>
        /// 计划在线状态
        /// </summary>
        public string VPPlanOnlineStatus
        {
            get { return vPPlanOnlineStatus; }
            set
            {
                vPPlanOnlineStatus = value;
                NotifyPropertyChanged(nameof(VPPlanOnlineStatus));
            }
        }

        /// <summary>
        /// 组在线状态
        /// </summary>
        public EOnlineStatus GGroupOnlineStatus { get; set; }
        /// <summary>
        /// 组在线状态
        /// </summary>
        public string VGGroupOnlineStatus
        {
            get { return vGGroupOnlineStatus; }
            set
            {
                vGGroupOnlineStatus = value;
                NotifyPropertyChanged(nameof(VGGroupOnlineStatus));
            }
        }

        /// <summary>
        /// 0 when the group status is Group_Effective and 1 otherwise. Both SetViewValueUnion and
        /// CopyUnion set it with this same rule.
        /// </summary>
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
        ///  视图的值
        /// </summary>
        private void SetViewValueUnion()
        {
            // Builds the group and plan columns. Null or empty names become empty strings, and the
            // pause and online-status enums are turned into text through GetAttachBinderData.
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
        /// Copies the raw group and plan values and, unlike CopyRpt, also sets the group status
        /// color right away. The name, pause and status strings stay stale until SetViewValueUnion
        /// runs. A null aModel is ignored.
        /// </summary>
        public void CopyUnion(MSeniorBooth aModel)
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
        #endregion

        #region 错误图片列相关

        /// <summary>
        /// Backing fields for the error-image column: the joined error messages and the integer
        /// form of Tag.
        /// </summary>
        private string vErrorImage;
        private int vTagImage;

        /// <summary>
        /// 错误图片详细报错
        /// </summary>
        public string VErrorImage
        {
            get { return vErrorImage; }
            set
            {
                vErrorImage = value;
                NotifyPropertyChanged(nameof(VErrorImage));
            }
        }
        /// <summary>
        /// 标记图片
        /// </summary>
        public int VTagImage
        {
            get { return vTagImage; }
            set
            {
                vTagImage = value;
                NotifyPropertyChanged(nameof(VTagImage));
            }
        }

        /// <summary>
        ///  视图的值
        /// </summary>
        private void SetViewValueImage()
        {
            // Collects one message line per problem. It takes each entry of the LocalStatus JSON
            // list, then ConflictsStatus and RepeatStatus when they are non-zero, and resolves
            // each code through ErrorManager.GetValidationResult. With no problems, VErrorImage
            // becomes an empty string. Otherwise every message ends with a line break.
            try
            {
                //录入本地状态
                StringBuilder strBuilder = new StringBuilder(1024);

                var localStatuses = JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);
                // A null or empty list adds nothing here, and the conflict and repeat checks below
                // still run.
                if (localStatuses != null && localStatuses.Count > 0)
                {
                    foreach (var m in localStatuses)
                    {
                        var code = Error.ErrorManager.GetValidationResult(m.ErrorCode);
                        strBuilder.AppendLine(code.Message);
                    }

                }

                //与系统冲突状态

                if (this.ConflictsStatus != 0)
                {
                    var code = Error.ErrorManager.GetValidationResult(this.ConflictsStatus);
                    strBuilder.AppendLine(code.Message);
                }

                if (this.RepeatStatus != 0)
                {
                    var code = Error.ErrorManager.GetValidationResult(this.RepeatStatus);
                    strBuilder.AppendLine(code.Message);
                }
                // Both image properties are assigned only at the end. An exception anywhere
                // earlier in the pass skips both assignments and leaves their previous values in
                // place.
                this.VErrorImage = strBuilder.ToString();
                // Tag is cast to its integer value for the view.
                this.VTagImage = (int)this.Tag;

            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);


            }

        }

        /// <summary>
        /// Copies the already computed error text and tag from aModel. Within Copy, these values
        /// are recomputed right afterwards by SetViewValueImage, so the copied ones only remain if
        /// that pass throws.
        /// </summary>
        public void CopyImageCell(MSeniorBooth aModel)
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
        #endregion

        #region 视图绑定

        /// <summary>
        /// Backing fields for the row-level view columns and the selection flag.
        /// </summary>
        private bool proSelected;
        private List<ModfColumn> modfs;
        private int vOnlineStatusColor;
        private string vLastUpdateTime;
        private string vID;
        private string vOnlineStatus;
        private string vContent;
        private string vPause;

        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool ProSelected
        {
            get { return proSelected; }
            set
            {
                proSelected = value;
                NotifyPropertyChanged(nameof(ProSelected));
            }
        }

        /// <summary>
        /// 列的修改
        /// </summary>
        public List<ModfColumn> Modfs
        {
            // Created lazily: a get on a null list stores and returns a new empty list, so callers
            // never receive null even after Modfs is set to null. The setter raises no change
            // notification.
            get
            {
                if (this.modfs == null)
                {
                    return this.modfs = new List<ModfColumn>();
                }
                else
                {
                    return this.modfs;
                }
            }
            set
            {
                this.modfs = value;
            }
        }
        /// <summary>
        /// 在线状态颜色
        /// </summary>
        public int VOnlineStatusColor
        {
            get { return vOnlineStatusColor; }
            set
            {
                vOnlineStatusColor = value;
                NotifyPropertyChanged(nameof(VOnlineStatusColor));
            }
        }

        /// <summary>
        /// 编辑时间
        /// </summary>
        public string VLastUpdateTime
        {
            get { return vLastUpdateTime; }
            set
            {
                vLastUpdateTime = value;
                NotifyPropertyChanged(nameof(VLastUpdateTime));
            }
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

        /// <summary>
        /// 在线状态
        /// </summary>
        public string VOnlineStatus
        {
            get { return vOnlineStatus; }
            set
            {
                vOnlineStatus = value;
                NotifyPropertyChanged(nameof(VOnlineStatus));
            }
        }

        /// <summary>
        /// 数据类型
        /// </summary>
        public string VContent
        {
            get { return vContent; }
            set
            {
                vContent = value;
                NotifyPropertyChanged(nameof(VContent));
            }
        }

        /// <summary>
        /// 启停
        /// </summary>
        public string VPause
        {
            get { return vPause; }
            set
            {
                vPause = value;
                NotifyPropertyChanged(nameof(VPause));
            }
        }

        #endregion

        #region 公共函数


        /// <summary>
        ///  视图的值
        /// </summary>
        public void SetViewValue()
        {
            // Each of the three passes catches its own exceptions, so a failure in one does not
            // stop the others or the row columns set below.
            try
            {
                //报表
                SetViewValueRpt();
                //联合
                SetViewValueUnion();
                //图片项
                SetViewValueImage();


                // The row color uses the same 0/1 scheme as the group color: 0 for
                // Template_Effective and 1 for any other status.
                if (this.OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    this.VOnlineStatusColor = 0;

                }
                else
                {
                    this.VOnlineStatusColor = 1;
                }

                // The edit time is formatted with the shared pattern from DafaultValueConfig, so
                // every row shows the same layout.
                this.VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                this.VOnlineStatus = OnlineStatus.GetAttachBinderData();
                // The content column always shows the SeniorBooth data type, whatever the row's
                // own values are.
                this.VContent = EDataType.SeniorBooth.GetAttachBinderData();
                this.VPause = Pause.GetAttachBinderData();
                // An ID of 0 shows as an empty cell rather than as 0.
                if (this.ID == 0)
                {
                    this.VID = "";
                }
                else
                {
                    this.VID = this.ID.ToString();
                }

            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Full copy: the base record first, then the report, union and image values, and finally
        /// SetViewValue so every display string reflects the copied data. A null aModel does
        /// nothing.
        /// </summary>
        public void Copy(MSeniorBooth aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // SetViewValue reads OnlineStatus, Pause, ID, LastUpdateTime, LocalStatus and
                    // Tag, none of which are declared in this class, so the base copy has to
                    // happen before it.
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
        ///  （不包含 视图的复制）
        /// </summary>
        /// <param name="aModel"></param>
        public void BaseCopy(MSeniorBooth aModel)
        {
            // Leaves the report, union, image and view properties as they were. Call SetViewValue
            // afterwards if the grid must show the copied base values.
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
        #endregion

    }

    /// <summary>
    /// Report model for senior booths that adds nothing to JW_SeniorBoothRpt.
    /// </summary>
    public class MSeniorBoothRpt : JW_SeniorBoothRpt
    {

    }
}

/*
 * Holds one senior goods card slogan row and adds, beside the inherited fields, report figures,
 * plan and group join fields, and error and tag cells, each paired with a string display property
 * whose setter calls NotifyPropertyChanged. Copy pulls the inherited fields and all the extra raw
 * values from another instance and then calls SetViewValue. SetViewValue is the single public
 * entry that rebuilds every display string from the raw values through the three private Set
 * methods. The raw values must therefore be filled before SetViewValue runs. Every method catches
 * its own exceptions and logs them, so a failure leaves earlier assignments in place and never
 * reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Pro.Common;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 高级宝贝标题
    /// </summary>
    public class MSeniorGoodsCardSlogan : JW_SeniorGoodsCardSlogan
    {
        #region 报表属性设置 
        /// <summary>
        /// 点击
        /// </summary>
        public long RClick { get; set; }
        /// <summary>
        /// 消费
        /// </summary>
        public double RCost { get; set; }
        /// <summary>
        /// 平均点击价格
        /// </summary>
        public double RCpc { get; set; }
        /// <summary>
        /// 点击率
        /// </summary>
        public double RCtr { get; set; }
        /// <summary>
        /// 展现
        /// </summary>
        public long RImpression { get; set; }

        /// <summary>
        /// The V-prefixed strings in this region hold the formatted text of the R report figures;
        /// only SetRptViewValue fills them, and CopyRpt leaves them alone.
        /// </summary>
        private string _VRClick;
        public string VRClick
        {
            get { return _VRClick; }
            set { _VRClick = value; NotifyPropertyChanged(); }
        }

        private string _VRCost;
        public string VRCost
        {
            get { return _VRCost; }
            set { _VRCost = value; NotifyPropertyChanged(); }
        }

        private string _VRCpc;
        public string VRCpc
        {
            get { return _VRCpc; }
            set { _VRCpc = value; NotifyPropertyChanged(); }
        }

        private string _VRCtr;
        public string VRCtr
        {
            get { return _VRCtr; }
            set { _VRCtr = value; NotifyPropertyChanged(); }
        }

        private string _VRImpression;
        public string VRImpression
        {
            get { return _VRImpression; }
            set { _VRImpression = value; NotifyPropertyChanged(); }
        }

        /// <summary>
        /// 复制报表数据
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyRpt(MSeniorGoodsCardSlogan aModel)
        {
            try
            {
                // A null aModel leaves this row unchanged; only the five raw figures are copied,
                // so the display strings stay stale until SetViewValue runs.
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
        /// 设置报表界面显示属性值
        /// </summary>
        private void SetRptViewValue()
        {
            try
            {
                VRClick = RClick.ToString();
                // F2 fixes two decimals, so a cost of 3.456 shows as "3.46", while click and
                // impression counts are printed as plain integers.
                VRCost = RCost.ToString("F2");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("F2");
                // A zero CTR shows "--" rather than "0%".
                if (RCtr == 0)
                {
                    VRCtr = "--";
                }
                else
                {

                    // The stored RCtr is divided by CtrMultiples and then multiplied by 100 to
                    // give the percentage that is shown.
                    double ctr = RCtr / Pro.Common.MyTools.CtrMultiples * 100;
                    // Any value below 0.01 shows "＜0.01%", negative values included; the return
                    // skips the rounding and the cap below.
                    if (ctr < 0.01)
                    {
                        VRCtr = "＜0.01%";
                        return;
                    }

                    // Rounds to two decimals by formatting with F2 and parsing the text back, so
                    // 12.3456 becomes 12.35. The later ToString drops trailing zeros, so 5.10
                    // shows "5.1%" and 7 shows "7%".
                    ctr = Pro.Common.MyConvert.ToDouble(ctr.ToString("F2"));
                    // The cap is applied after rounding, so any result above 100 shows exactly
                    // "100%".
                    if (ctr > 100)
                    {
                        ctr = 100;
                    }
                    VRCtr = ctr.ToString() + "%";
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion

        #region 联合界面属性
        /// <summary>
        /// 组名称
        /// </summary>
        public string GName { get; set; }
        /// <summary>
        /// 组暂停方式
        /// </summary>
        public EPause GPause { get; set; }
        /// <summary>
        /// 计划名称
        /// </summary>
        public string PName { get; set; }
        /// <summary>
        /// 计划暂停方式
        /// </summary>
        public EPause PPause { get; set; }
        /// <summary>
        /// 计划在线状态
        /// </summary>
        public EOnlineStatus PPlanOnlineStatus { get; set; }
        /// <summary>
        /// 组在线状态
        /// </summary>
        public EOnlineStatus GGroupOnlineStatus { get; set; }

        #region 界面属性
        /// <summary>
        /// The VG and VP strings are filled only by SetUnionViewValue, never by CopyUnion.
        /// </summary>
        private string _VGName;
        public string VGName
        {
            get { return _VGName; }
            set { _VGName = value; NotifyPropertyChanged(); }
        }

        private string _VGPause;
        public string VGPause
        {
            get { return _VGPause; }
            set { _VGPause = value; NotifyPropertyChanged(); }
        }

        private string _VPName;
        public string VPName
        {
            get { return _VPName; }
            set { _VPName = value; NotifyPropertyChanged(); }
        }

        private string _VPPause;
        public string VPPause
        {
            get { return _VPPause; }
            set { _VPPause = value; NotifyPropertyChanged(); }
        }

        private string _VPPlanOnlineStatus;
        public string VPPlanOnlineStatus
        {
            get { return _VPPlanOnlineStatus; }
            set { _VPPlanOnlineStatus = value; NotifyPropertyChanged(); }
        }

        private string _VGGroupOnlineStatus;
        public string VGGroupOnlineStatus
        {
            get { return _VGGroupOnlineStatus; }
            set { _VGGroupOnlineStatus = value; NotifyPropertyChanged(); }
        }

        /// <summary>
        /// Only an effective group gives 0; every other group status gives 1.
        /// </summary>
        private int _VGGroupOnlineStatusColor;
        /// <summary>
        /// 颜色 0绿色 1 红色
        /// </summary>
        public int VGGroupOnlineStatusColor
        {
            get { return _VGGroupOnlineStatusColor; }
            set { _VGGroupOnlineStatusColor = value; NotifyPropertyChanged(); }
        }
        #endregion

        /// <summary>
        /// 复制界面属性
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyUnion(MSeniorGoodsCardSlogan aModel)
        {
            try
            {
                // A null aModel changes nothing here.
                if (aModel != null)
                {
                    GName = aModel.GName;
                    GPause = aModel.GPause;
                    PName = aModel.PName;
                    PPause = aModel.PPause;
                    PPlanOnlineStatus = aModel.PPlanOnlineStatus;
                    GGroupOnlineStatus = aModel.GGroupOnlineStatus;
                    // The colour is set at copy time, before any display string. SetUnionViewValue
                    // applies the same rule again, so both paths give the same colour.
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
        /// 设置界面显示属性值
        /// </summary>
        private void SetUnionViewValue()
        {
            try
            {
                // A null or empty name becomes "", so the view never receives null here.
                if (string.IsNullOrEmpty(GName))
                {
                    VGName = "";
                }
                else
                {
                    VGName = this.GName;
                }
                // GetAttachBinderData turns the enum value into its display text; the same call is
                // used for every status and pause field below.
                VGPause = GPause.GetAttachBinderData();
                if (string.IsNullOrEmpty(PName))
                {
                    VPName = "";
                }
                else
                {
                    VPName = this.PName;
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
        #endregion

        #region 非数据属性设置

        /// <summary>
        /// Holds the error messages as text, one line each; SetImageCellValue builds it.
        /// </summary>
        private string _VErrorImage;
        /// <summary>
        /// 错误信息
        /// </summary>
        public string VErrorImage
        {
            get { return _VErrorImage; }
            set { _VErrorImage = value; NotifyPropertyChanged(); }
        }

        /// <summary>
        /// Holds the integer value of Tag, written by SetImageCellValue.
        /// </summary>
        private int _VTagImage;
        /// <summary>
        /// 标记状态
        /// </summary>
        public int VTagImage
        {
            get { return _VTagImage; }
            set { _VTagImage = value; NotifyPropertyChanged(); }
        }

        /// <summary>
        /// 复制非数据属性
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyImageCell(MSeniorGoodsCardSlogan aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // Display values are copied directly here, not raw fields. In Copy they are
                    // rebuilt afterwards from this row's own status fields, so the copied values
                    // remain only if that rebuild throws before it assigns them.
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
        /// 设置非数据界面值
        /// </summary>
        private void SetImageCellValue()
        {
            try
            {
                StringBuilder sbError = new StringBuilder(1024);

                // LocalStatus is read as a JSON array of LocalStatusModel; a null or empty list
                // adds no lines.
                List<LocalStatusModel> localStatusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);
                if (localStatusModels != null && localStatusModels.Count > 0)
                {
                    foreach (var item in localStatusModels)
                    {
                        // Each error code adds its ErrorManager message as one line, in list
                        // order.
                        var error = Error.ErrorManager.GetValidationResult(item.ErrorCode).Message;
                        sbError.AppendLine(error);
                    }
                }
                // Zero means no conflict or repeat; any other value is looked up as an error code
                // like the local ones.
                if (ConflictsStatus != 0)
                {
                    var error = Error.ErrorManager.GetValidationResult(ConflictsStatus).Message;
                    sbError.AppendLine(error);
                }
                if (RepeatStatus != 0)
                {
                    var error = Error.ErrorManager.GetValidationResult(RepeatStatus).Message;
                    sbError.AppendLine(error);
                }

                // The result is an empty string when there are no errors. If any earlier step
                // throws, both VErrorImage and VTagImage keep their previous values.
                VErrorImage = sbError.ToString();
                VTagImage = (int)Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion

        #region 共有属性
        private bool _ProSelected;
        /// <summary>
        /// 行复选
        /// </summary>
        public bool ProSelected
        {
            get { return _ProSelected; }
            set { _ProSelected = value; NotifyPropertyChanged(); }
        }

        /// <summary>
        /// Created empty on the first read, so readers never get null. The setter raises no
        /// notification, and setting null makes the next read create a fresh empty list.
        /// </summary>
        private List<ModfColumn> _Modfs;
        /// <summary>
        /// 修改列
        /// </summary>
        public List<ModfColumn> Modfs
        {
            get { return _Modfs ?? (_Modfs = new List<ModfColumn>()); }
            set { _Modfs = value; }
        }

        private string _VContent;
        /// <summary>
        /// 类型
        /// </summary>
        public string VContent
        {
            get { return _VContent; }
            set { _VContent = value; NotifyPropertyChanged(); }
        }

        private string _VLastUpdateTime;
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string VLastUpdateTime
        {
            get { return _VLastUpdateTime; }
            set { _VLastUpdateTime = value; NotifyPropertyChanged(); }
        }

        private string _VOnlineStatus;
        /// <summary>
        /// 在线状态
        /// </summary>
        public string VOnlineStatus
        {
            get { return _VOnlineStatus; }
            set { _VOnlineStatus = value; NotifyPropertyChanged(); }
        }

        private string _VID;
        /// <summary>
        /// 宝贝ID
        /// </summary>
        public string VID
        {
            get { return _VID; }
            set { _VID = value; NotifyPropertyChanged(); }
        }

        private int _VOnlineStatusColor;
        /// <summary>
        /// 状态颜色 0 绿色 1 红色
        /// </summary>
        public int VOnlineStatusColor
        {
            get { return _VOnlineStatusColor; }
            set { _VOnlineStatusColor = value; NotifyPropertyChanged(); }
        }

        private string _VPause;
        /// <summary>
        /// 暂停
        /// </summary>
        public string VPause
        {
            get { return _VPause; }
            set { _VPause = value; NotifyPropertyChanged(); }
        }
        #endregion

        #region 拷贝相关
        /// <summary>
        /// 复制模型
        /// </summary>
        /// <param name="aModel"></param>
        public void BaseCopy(MSeniorGoodsCardSlogan aModel)
        {
            try
            {
                // BaseCopy copies only the inherited fields; the report, join and cell values stay
                // as they were and no display text is refreshed.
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
        /// 复制模型值
        /// </summary>
        /// <param name="aModel"></param>
        public void Copy(MSeniorGoodsCardSlogan aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // The inherited fields are copied first so that SetViewValue, called last,
                    // reads aModel's OnlineStatus, LastUpdateTime, ID, LocalStatus and Tag. The
                    // three Copy calls then bring over the state the base copy does not cover.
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
        /// 设置界面显示值
        /// </summary>
        public void SetViewValue()
        {
            try
            {
                // Each of these catches its own exceptions, so a failure in one does not stop the
                // others or the steps below.
                SetRptViewValue();
                SetUnionViewValue();
                SetImageCellValue();
                // Only Template_Effective gives 0; every other online status gives 1.
                if (OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }
                // The format comes from DafaultValueConfig, so every row shows the same time
                // layout.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                // This text is the same for every row, because it comes from the fixed
                // EDataType.SeniorBooking value and not from the row's data.
                VContent = EDataType.SeniorBooking.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();
                // An ID of 0 shows "-"; any other ID is printed as its number.
                if (ID == 0)
                {
                    VID = "-";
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

        /// <summary>
        /// 关联列名: the names of the plan, group and report columns that the report-joined list
        /// queries (GetSelectUnionCommand, GetSelectFullCommand) give beside the row.
        /// </summary>
        public static class ColumnName
        {
            /// <summary>
            /// Each constant equals the name of the matching property on this class, so a column
            /// read under one of these names maps directly onto that property.
            /// </summary>
            public const string PName = "PName";
            public const string PPause = "PPause";
            public const string PPlanOnlineStatus = "PPlanOnlineStatus";
            public const string GName = "GName";
            public const string GPause = "GPause";
            public const string GGroupOnlineStatus = "GGroupOnlineStatus";
            public const string RClick = "RClick";
            public const string RCost = "RCost";
            public const string RImpression = "RImpression";
            public const string RCtr = "RCtr";
            public const string RCpc = "RCpc";
        }

        /// <summary>
        /// A copy of the row (its fields, not the objects they point to); BSeniorGoodsCardSlogan.WordDeleteCommon edits the copy.
        /// </summary>
        public object Clone()
        {
            // Because the copy is shallow, the clone and the original share the same Modfs list if
            // it was already created, and an edit through either one shows in both.
            return MemberwiseClone();
        }
    }
}

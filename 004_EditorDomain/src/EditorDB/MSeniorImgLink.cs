/*
 * Holds an image-link record together with its report figures, the names and states of its plan
 * and group, and text or colour fields for display. The raw values are set by callers or copied
 * from another instance. SetViewValue then turns them into the V-prefixed display fields, using
 * FormatRpt for figures, ReturnUnion for plan and group data, and FormatImageCell for error text
 * and tag. Copy copies the base fields, the report figures, the related data and the image-cell
 * values from another instance, then calls SetViewValue. BaseCopy copies only the base fields.
 * Each method catches and logs its own exceptions, so a failure can leave the display fields
 * partly updated.
 */
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.ComponentModel;
using Pro.Common;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Raw properties such as RClick or GName raise no change notice, so setting them changes
    /// nothing on screen until SetViewValue rebuilds the matching V-prefixed fields.
    /// </summary>
    public class MSeniorImgLink : JW_SeniorImgLink
    {
        #region RepRpt 质量分报告

        /// <summary>
        /// 点击数
        /// </summary>
        public Int64 RClick { get; set; }

        /// <summary>
        /// 点击花费
        /// </summary>
        public Double RCost { get; set; }

        /// <summary>
        /// 展现数
        /// </summary>
        public Int64 RImpression { get; set; }

        /// <summary>
        /// 平均点击单价
        /// </summary>
        public Double RCpc { get; set; }

        /// <summary>
        /// 点击率
        /// </summary>
        public Double RCtr { get; set; }

        /// <summary>
        /// Each display backing field below sits behind a property whose setter stores the value
        /// and then calls NotifyPropertyChanged with its own name, so a bound cell refreshes on
        /// every assignment, even when the value is unchanged.
        /// </summary>
        private string vRClick;

        /// <summary>
        /// 显示点击数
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

        private string vRCost;

        /// <summary>
        /// 显示点击花费
        /// </summary>
        public string VRCost
        {
            get { return vRCost; }
            set
            {
                vRCost = value;
                NotifyPropertyChanged(nameof(VRCost));
            }
        }

        private string vRImpression;

        /// <summary>
        /// 显示展现数
        /// </summary>
        public string VRImpression
        {
            get { return vRImpression; }
            set
            {
                vRImpression = value;
                NotifyPropertyChanged(nameof(VRImpression));
            }
        }

        private string vRCpc;

        /// <summary>
        /// 显示平均点击单价
        /// </summary>
        public string VRCpc
        {
            get { return vRCpc; }
            set
            {
                vRCpc = value;
                NotifyPropertyChanged(nameof(VRCpc));
            }
        }

        private string vRCtr;

        /// <summary>
        /// 显示点击率
        /// </summary>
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
        /// 质量报告格式化
        /// </summary>
        private void FormatRpt()
        {
            // Formats the five report numbers into the display fields in a fixed order; an
            // exception part way leaves the later fields with their old text.
            try
            {
                this.VRClick = this.RClick.ToString();
                // Cost and average cost always show two decimals, so 3.5 becomes "3.50" and 7
                // becomes "7.00"; click and impression counts use plain integer text.
                this.VRCost = this.RCost.ToString("0.00");
                this.VRImpression = this.RImpression.ToString();
                this.VRCpc = this.RCpc.ToString("0.00");
                // A zero rate shows "-" instead of a percentage, so records with no clicks do not
                // show 0%.
                if (RCtr == 0)
                {
                    VRCtr = "-";
                }
                else
                {
                    // The stored rate is divided by MyTools.CtrMultiples to get a fraction, then
                    // multiplied by 100 to get a percentage.
                    double ctr = RCtr / MyTools.CtrMultiples * 100;
                    // Any percentage below 0.01, including a negative one, shows the fixed text
                    // "0.01".
                    if (ctr < 0.01)
                    {
                        VRCtr = "0.01";
                    }
                    else
                    {
                        // Rounds to two decimals by formatting and parsing the text back, so
                        // 12.3456 becomes 12.35; the later ToString drops trailing zeros, so 12.5
                        // shows as "12.5%".
                        ctr = ctr.ToString("0.00").ToDouble();

                        // Caps the shown percentage at 100, so a stored value above the multiple
                        // still reads "100%".
                        if (ctr > 100)
                        {
                            ctr = 100;
                        }

                        this.VRCtr = ctr.ToString() + "%";
                    }
                }
            }
            catch (Exception ex)
            {
                // Only logs; the exception does not reach the caller, and the display fields keep
                // whatever was set before the failure.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 拷贝质量分报告
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyRpt(MSeniorImgLink aModel)
        {
            // Copies only the five raw figures and none of their display texts; a null argument
            // changes nothing. The copied values appear only after FormatRpt runs through
            // SetViewValue.
            try
            {
                if (aModel != null)
                {
                    this.RClick = aModel.RClick;
                    this.RCost = aModel.RCost;
                    this.RImpression = aModel.RImpression;
                    this.RCpc = aModel.RCpc;
                    this.RCtr = aModel.RCtr;
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        #endregion

        #region Union Data 关联层级数据

        /// <summary>
        /// 计划名称
        /// </summary>
        public string GName { get; set; }

        /// <summary>
        /// 计划状态
        /// </summary>
        public EPause GPause { get; set; }

        /// <summary>
        /// 推广组名称
        /// </summary>
        public string PName { get; set; }

        /// <summary>
        /// 推广组状态
        /// </summary>
        public EPause PPause { get; set; }

        /// <summary>
        /// The fields below hold display text for the plan and group names and states; ReturnUnion
        /// fills them from the raw properties above.
        /// </summary>
        private string vGName;

        /// <summary>
        /// 显示计划名称
        /// </summary>
        public string VGName
        {
            get { return vGName; }
            set
            {
                vGName = value;
                NotifyPropertyChanged(nameof(VGName));
            }
        }

        private string vGPause;

        /// <summary>
        /// 显示计划状态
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

        private string vPName;

        /// <summary>
        /// 显示推广组名称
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

        private string vPPause;

        /// <summary>
        /// 显示推广组状态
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
        /// 推广计划状态
        /// </summary>
        public EOnlineStatus PPlanOnlineStatus { get; set; }

        private string vPPlanOnlineStatus;

        /// <summary>
        /// 显示推广计划状态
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
        /// 推广组状态
        /// </summary>
        public EOnlineStatus GGroupOnlineStatus { get; set; }

        private string vGGroupOnlineStatus;

        /// <summary>
        /// 显示推广组状态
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

        private int vGGroupOnlineStatusColor;

        /// <summary>
        /// 推广组状态颜色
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
        /// 返回存储状态
        /// </summary>
        private void ReturnUnion()
        {
            // Maps plan and group names, pause states and online states to display text, and sets
            // the group colour flag.
            try
            {
                // A null name is shown as an empty string, so the bound cell never gets null.
                if (string.IsNullOrEmpty(this.GName))
                {
                    this.VGName = "";
                }
                else
                {
                    this.VGName = this.GName;
                }

                // GetAttachBinderData turns each enum state into its display text; the same call
                // is used for all four states below.
                this.VGPause = this.GPause.GetAttachBinderData();

                if (string.IsNullOrEmpty(this.PName))
                {
                    this.VPName = "";
                }
                else
                {
                    this.VPName = this.PName;
                }

                this.VPPause = this.PPause.GetAttachBinderData();
                this.VPPlanOnlineStatus = this.PPlanOnlineStatus.GetAttachBinderData();
                this.VGGroupOnlineStatus = this.GGroupOnlineStatus.GetAttachBinderData();

                // Colour flag 0 marks an effective group and 1 marks any other state; the bound
                // view picks the colour from this number.
                if (this.GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                {
                    this.VGGroupOnlineStatusColor = 0;
                }
                else
                {
                    this.VGGroupOnlineStatusColor = 1;
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 拷贝层级数据
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyUnion(MSeniorImgLink aModel)
        {
            // Copies the raw names and states and sets the group colour flag at once, but the
            // matching display texts stay stale until ReturnUnion runs.
            try
            {
                if (aModel != null)
                {
                    this.GName = aModel.GName;
                    this.GPause = aModel.GPause;

                    this.PName = aModel.PName;
                    this.PPause = aModel.PPause;
                    this.PPlanOnlineStatus = aModel.PPlanOnlineStatus;

                    this.GGroupOnlineStatus = aModel.GGroupOnlineStatus;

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
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion

        #region Image CellData 通用图片单元格数据

        /// <summary>
        /// Holds the error messages for this row, one per line; it is empty when there are no
        /// errors.
        /// </summary>
        private string vErrorImage;

        /// <summary>
        /// 构造错误状态图片数据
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
        /// Holds the row's Tag enum as a number, for binding to a status image.
        /// </summary>
        private int vTagImage;

        /// <summary>
        /// 构造计划状态图片数据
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
        /// 图片单元格格式化
        /// </summary>
        private void FormatImageCell()
        {
            // Builds the error text from three sources, in order: local check results, the
            // conflict status, and the repeat status.
            try
            {
                // The initial capacity of 1024 only sizes the buffer; longer text still grows
                // normally.
                StringBuilder sb = new StringBuilder(1024);

                // 本地校验数据
                List<LocalStatusModel> localStatuss = JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);
                // LocalStatus is JSON for a list of LocalStatusModel; a null result or an empty
                // list adds no lines.
                if (localStatuss != null &&
                    localStatuss.Count > 0)
                {
                    // Each entry's ErrorCode is looked up in ErrorManager and its message becomes
                    // one line, so duplicate codes give duplicate lines.
                    foreach (var item in localStatuss)
                    {
                        string message = ErrorManager.GetValidationResult(item.ErrorCode).Message;
                        sb.AppendLine(message);
                    }
                }

                // 关键词冲突状态
                if (this.ConflictsStatus != 0)
                {
                    // A status of 0 means no conflict and adds nothing; any other value is looked
                    // up as an error code.
                    string message = ErrorManager.GetValidationResult(this.ConflictsStatus).Message;
                    sb.AppendLine(message);
                }

                // 关键词与否词重复状态
                if (this.RepeatStatus != 0)
                {
                    // Same rule as the conflict status: only a non-zero repeat code adds a message
                    // line.
                    string message = ErrorManager.GetValidationResult(this.RepeatStatus).Message;
                    sb.AppendLine(message);
                }

                // Each message ends with a line break, so one error gives "message" plus a
                // newline, and no errors gives an empty string.
                this.VErrorImage = sb.ToString();

                // Stores the enum as its underlying integer so the view can bind to a number.
                this.VTagImage = (int)this.Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 拷贝单元格图片数据
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyImageCell(MSeniorImgLink aModel)
        {
            // Copies the finished display values directly, not the raw data they came from; a null
            // argument changes nothing.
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

        #region 其他相关

        private bool proSelected;

        /// <summary>
        /// Selection flag for the row, with change notice so a bound checkbox updates.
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

        private List<Domain.Common.ModfColumn> modfs;

        /// <summary>
        /// The getter never returns null: a missing list is replaced with a new empty one, and that
        /// list is kept for later calls.
        /// </summary>
        public List<Domain.Common.ModfColumn> Modfs
        {
            get
            {
                if (this.modfs == null)
                {
                    return this.modfs = new List<Common.ModfColumn>();
                }

                return this.modfs;
            }
            // Assigning null is allowed; the next read replaces it with a new empty list.
            set
            {
                this.modfs = value;
            }
        }

        /// <summary>
        /// Colour flag for the row's online state: 0 when the state is Template_Effective,
        /// otherwise 1.
        /// </summary>
        private int vOnlineStatusColor;

        /// <summary>
        /// 显示在线状态颜色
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

        private string vLastUpdateTime;

        /// <summary>
        /// 显示最后修改时间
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

        private string vOnlineStatus;

        /// <summary>
        /// 显示在线状态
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

        private string vID;

        /// <summary>
        /// 显示编号
        /// </summary>
        public string VID
        {
            get { return vID; }
            set
            {
                vID = value;
                NotifyPropertyChanged(nameof(VID));
            }
        }

        private string vContent;

        /// <summary>
        /// 显示内容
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

        private string vPause;

        /// <summary>
        /// 显示暂停状态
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

        #region Public Method

        /// <summary>
        /// 格式化显示列
        /// </summary>
        public void SetViewValue()
        {
            // Runs the three formatters first and then fills the row-level fields; any one of them
            // can fail and log without stopping the others.
            try
            {
                // 格式化报告数据
                FormatRpt();

                // 格式化层级数据
                ReturnUnion();

                // 构造图片单元格数据
                FormatImageCell();

                if (this.OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    this.VOnlineStatusColor = 0;
                }
                else
                {
                    this.VOnlineStatusColor = 1;
                }

                // The time text uses the shared format from DafaultValueConfig, so every row shows
                // its time the same way.
                this.VLastUpdateTime = this.LastUpdateTime.ToString(Editor.Domain.Config.DafaultValueConfig.UpdateTimeFormat);
                this.VOnlineStatus = this.OnlineStatus.GetAttachBinderData();
                // The content text comes from the SeniorImgLink data type, not from this record,
                // so it is the same on every row.
                this.VContent = EDataType.SeniorImgLink.GetAttachBinderData();
                this.VPause = this.Pause.GetAttachBinderData();

                // An ID of 0 is shown as "-", and any other value as its number.
                if (this.ID == 0)
                {
                    this.VID = "-";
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
        /// 拷贝本地数据
        /// </summary>
        /// <param name="aModel"></param>
        public void Copy(MSeniorImgLink aModel)
        {
            // Order matters: base.Copy runs first so that SetViewValue formats the copied Tag,
            // LocalStatus, statuses and ID. SetViewValue then rebuilds VErrorImage and VTagImage
            // from those fields, which replaces the values CopyImageCell just set.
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
        /// 本地模型转换报表模型(报表模型只做上传和下载使用，其他地方一律不能使用)
        /// </summary>
        /// <param name="aModel"></param>
        public void BaseCopy(MSeniorImgLink aModel)
        {
            // Copies only the base fields; report figures, related data, the selection flag, Modfs
            // and all display fields keep their current values.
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
}

/*
 * Extends the JW_SeniorAtlas record with a display layer for a grid row. Raw report figures (R*)
 * and parent plan/group state (G*, P*) have setters that do not notify; their display counterparts
 * (V*) are strings or ints whose setters call NotifyPropertyChanged. SetViewValue is the step that
 * turns raw values into display values, running ConvertReport, ConvertUnion and ConvertImage
 * before filling the row-level fields. Copy pulls base data plus the three raw groups from another
 * instance and then calls SetViewValue, so the display follows the copied data. Every conversion
 * and copy catches and logs its own exceptions instead of throwing to the caller.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Newtonsoft.Json;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Raw R*, G* and P* values reach the screen only through SetViewValue; assigning them alone
    /// changes nothing that is bound.
    /// </summary>
    public class MSeniorAtlas : JW_SeniorAtlas
    {
        #region 报表数据绑定

        /// <summary>
        /// 点击量
        /// </summary>
        private long rClick;
        /// <summary>
        /// Raw click count; its setter does not notify, and ConvertReport copies it into VRClick.
        /// </summary>
        public long RClick
        {
            get { return this.rClick; }
            set { this.rClick = value; }
        }
        /// <summary>
        /// 花费
        /// </summary>
        private double rCost;
        public double RCost
        {
            get { return this.rCost; }
            set { this.rCost = value; }
        }
        /// <summary>
        /// 展现量
        /// </summary>
        private long rImpression;
        public long RImpression
        {
            get { return this.rImpression; }
            set { this.rImpression = value; }
        }
        /// <summary>
        /// 平均点击花费
        /// </summary>
        private double rCpc;
        public double RCpc
        {
            get { return this.rCpc; }
            set { this.rCpc = value; }
        }
        /// <summary>
        /// 点击率
        /// </summary>
        private double rCtr;
        public double RCtr
        {
            get { return this.rCtr; }
            set { this.rCtr = value; }
        }

        /// <summary>
        /// Backing field for the formatted click text that ConvertReport produces.
        /// </summary>
        private string vrClick;
        /// <summary>
        /// 点击量
        /// </summary>
        public string VRClick
        {
            get { return this.vrClick; }
            // Each assignment calls NotifyPropertyChanged with a name that must match the property
            // name exactly, the same as every other V* setter here.
            set { this.vrClick = value; this.NotifyPropertyChanged("VRClick"); }
        }
        private string vrCost;
        /// <summary>
        /// 花费
        /// </summary>
        public string VRCost
        {
            get { return this.vrCost; }
            set { this.vrCost = value; this.NotifyPropertyChanged("VRCost"); }
        }
        private string vrImpression;
        /// <summary>
        /// 展现量
        /// </summary>
        public string VRImpression
        {
            get { return this.vrImpression; }
            set { this.vrImpression = value; this.NotifyPropertyChanged("VRImpression"); }
        }
        private string vrCpc;
        /// <summary>
        /// 平均点击花费
        /// </summary>
        public string VRCpc
        {
            get { return this.vrCpc; }
            set { this.vrCpc = value; this.NotifyPropertyChanged("VRCpc"); }
        }
        private string vrCtr;
        /// <summary>
        /// 点击率
        /// </summary>
        public string VRCtr
        {
            get { return this.vrCtr; }
            set { this.vrCtr = value; this.NotifyPropertyChanged("VRCtr"); }
        }

        /// <summary>
        /// 转换
        /// </summary>
        private void ConvertReport()
        {
            try
            {
                // Counts use the default ToString, while cost and CPC use the "F" fixed-point
                // format, which takes its decimal digits from the current culture; with two
                // digits, 3.5 becomes "3.50".
                this.VRClick = this.RClick.ToString();
                this.VRCost = this.RCost.ToString("F");
                this.VRImpression = this.RImpression.ToString();
                this.VRCpc = this.RCpc.ToString("F");
                // A CTR of exactly zero is shown as "-" rather than as a percentage.
                if (this.RCtr == 0)
                {
                    this.VRCtr = "-";
                }
                else
                {
                    // RCtr is held scaled by MyTools.CtrMultiples; dividing restores the ratio and
                    // multiplying by 100 gives a percent, so an RCtr equal to half of CtrMultiples
                    // yields 50.
                    double tempCtr = this.RCtr / MyTools.CtrMultiples * 100;
                    // Any result below 0.01, including a negative one, is shown as the fixed text
                    // "<0.01%".
                    if (tempCtr < 0.01)
                    {
                        this.VRCtr = "<0.01%";
                    }
                    else
                    {
                        tempCtr = MyConvert.ToDouble(tempCtr.ToString("F"));
                        // Percentages are capped at 100, so a raw value above CtrMultiples is
                        // still shown as "100%".
                        if (tempCtr > 100)
                        {
                            tempCtr = 100;
                        }
                        this.VRCtr = tempCtr + "%";
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed; display fields assigned before the failure
                // keep their new text and the rest keep their old text.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 复制报表数据
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyRpt(MSeniorAtlas aModel)
        {
            try
            {
                // A null source leaves everything unchanged, and only raw figures are copied, so
                // VR* text stays stale until ConvertReport runs through SetViewValue.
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

        #region 状态绑定 计划 单元 数据都走这里

        /// <summary>
        /// 单元名
        /// </summary>
        private string gName;
        public string GName
        {
            get { return this.gName; }
            set { this.gName = value; }
        }

        /// <summary>
        ///单元暂停状态
        /// </summary>
        private EPause gPause;
        public EPause GPause
        {
            get { return this.gPause; }
            set { this.gPause = value; }
        }
        /// <summary>
        /// 计划名
        /// </summary>
        private string pName;
        public string PName
        {
            get { return this.pName; }
            set { this.pName = value; }
        }

        /// <summary>
        /// 计划暂停状态
        /// </summary>
        private EPause pPause;
        public EPause PPause
        {
            get { return this.pPause; }
            set { this.pPause = value; }
        }

        private string vgName;
        /// <summary>
        /// 父单元名称
        /// </summary>
        public string VGName
        {
            get { return this.vgName; }
            set { this.vgName = value; this.NotifyPropertyChanged("VGName"); }
        }
        private string vgPause;
        /// <summary>
        /// 父单元暂停状态
        /// </summary>
        public string VGPause
        {
            get { return this.vgPause; }
            set { this.vgPause = value; this.NotifyPropertyChanged("VGPause"); }
        }
        private string vpName;
        /// <summary>
        /// 父计划名称
        /// </summary>
        public string VPName
        {
            get { return this.vpName; }
            set { this.vpName = value; this.NotifyPropertyChanged("VPName"); }
        }
        private string vpPause;
        /// <summary>
        /// 父计划暂停状态
        /// </summary>
        public string VPPause
        {
            get { return this.vpPause; }
            set { this.vpPause = value; this.NotifyPropertyChanged("VPPause"); }
        }

        private EOnlineStatus pPlanOnlineStatus;
        /// <summary>
        /// 压线状态
        /// </summary>
        public EOnlineStatus PPlanOnlineStatus
        {
            get { return this.pPlanOnlineStatus; }
            set { this.pPlanOnlineStatus = value; }
        }

        private string vpPlanOnlineStatus;

        /// <summary>
        /// 计划压线线状态
        /// </summary>
        public string VPPlanOnlineStatus
        {
            get { return this.vpPlanOnlineStatus; }
            set { this.vpPlanOnlineStatus = value; this.NotifyPropertyChanged("VPPlanOnlineStatus"); }
        }
        private EOnlineStatus gGroupOnlineStatus;
        /// <summary>
        /// 压线状态
        /// </summary>
        public EOnlineStatus GGroupOnlineStatus
        {
            get { return this.gGroupOnlineStatus; }
            set { this.gGroupOnlineStatus = value; }
        }

        private string vgGroupOnlineStatus;

        /// <summary>
        /// 单元压线线状态
        /// </summary>
        public string VGGroupOnlineStatus
        {
            get { return this.vgGroupOnlineStatus; }
            set { this.vgGroupOnlineStatus = value; this.NotifyPropertyChanged("VGGroupOnlineStatus"); }
        }
        private int vgGroupOnlineStatusColor;

        /// <summary>
        /// 单元背景色
        /// </summary>
        public int VGGroupOnlineStatusColor
        {
            set { this.vgGroupOnlineStatusColor = value; this.NotifyPropertyChanged("VGGroupOnlineStatusColor"); }
            get { return this.vgGroupOnlineStatusColor; }
        }


        /// <summary>
        /// 转换
        /// </summary>
        private void ConvertUnion()
        {
            try
            {
                // Null and empty names both become "", so VGName and VPName are never set to null
                // here.
                if (string.IsNullOrEmpty(this.GName))
                {
                    this.VGName = "";
                }
                else
                {
                    this.VGName = this.GName;
                }
                // Pause and online-status text comes from the enum's GetAttachBinderData, not from
                // ToString.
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
                // Group colour is 0 only for Group_Effective; every other status gets 1. CopyUnion
                // applies the same rule.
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
        /// 复制 计划 单元 数据
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyUnion(MSeniorAtlas aModel)
        {
            try
            {
                // A null source changes nothing; names and states are copied raw, and their
                // display strings are filled later by ConvertUnion.
                if (aModel != null)
                {
                    this.GName = aModel.GName;
                    this.GPause = aModel.GPause;
                    this.PName = aModel.PName;
                    this.PPause = aModel.PPause;
                    this.PPlanOnlineStatus = aModel.PPlanOnlineStatus;
                    this.GGroupOnlineStatus = aModel.GGroupOnlineStatus;
                    // Unlike the other display fields, the group colour is set straight after
                    // copying, so it matches the copied status even before SetViewValue runs.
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

        #region 问题标签 需要

        /// <summary>
        /// 异常提示
        /// </summary>
        private string vErrorImage;
        public string VErrorImage
        {
            get { return this.vErrorImage; }
            set { this.vErrorImage = value; this.NotifyPropertyChanged("VErrorImage"); }
        }
        /// <summary>
        /// 插入标识
        /// </summary>
        private int vTagImage;
        public int VTagImage
        {
            get { return this.vTagImage; }
            set { this.vTagImage = value; this.NotifyPropertyChanged("VTagImage"); }
        }

        /// <summary>
        /// 转换图标显示
        /// </summary>
        private void ConvertImage()
        {
            try
            {
                // Builds a multi-line message text; when no problem is found it stays empty, and
                // VErrorImage becomes "".
                StringBuilder sb = new StringBuilder(1024);
                // LocalStatus is parsed as a JSON list of LocalStatusModel; a null or empty list
                // adds no lines. If parsing throws, the catch logs it and both VErrorImage and
                // VTagImage keep their earlier values.
                List<LocalStatusModel> listLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);
                if (listLocalStatus != null && 0 < listLocalStatus.Count)
                {
                    foreach (var item in listLocalStatus)
                    {
                        // Each error code is looked up in ErrorManager, and its message is added
                        // as one line; AppendLine ends every line with a line terminator, so a
                        // non-empty result ends with one.
                        string errMsg = ErrorManager.GetValidationResult(item.ErrorCode).Message;
                        sb.AppendLine(errMsg);
                    }
                }
                //冲突
                if (this.ConflictsStatus != 0)
                {
                    // A zero ConflictsStatus means no conflict; any other value is used directly
                    // as the error code for the lookup.
                    string errMsg = ErrorManager.GetValidationResult(this.ConflictsStatus).Message;
                    sb.AppendLine(errMsg);
                }
                //重复
                if (this.RepeatStatus != 0)
                {
                    // RepeatStatus follows the same rule: zero adds nothing, and a non-zero value
                    // is looked up as an error code.
                    string errMsg = ErrorManager.GetValidationResult(this.RepeatStatus).Message;
                    sb.AppendLine(errMsg);
                }
                this.VErrorImage = sb.ToString();
                // The tag marker is exposed as the integer value of Tag so the view can choose an
                // icon from a number.
                this.VTagImage = (int)this.Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyImageCell(MSeniorAtlas aModel)
        {
            try
            {
                // Copies the already-formatted marker values, not the statuses behind them; when
                // called from Copy they are recomputed right after by ConvertImage, inside
                // SetViewValue.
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

        /// <summary>
        /// 有修改的选中
        /// </summary>
        private bool proSelected;
        /// <summary>
        /// Selection flag for a modified row; unlike the raw fields it notifies on every
        /// assignment.
        /// </summary>
        public bool ProSelected
        {
            get { return this.proSelected; }
            set { this.proSelected = value; this.NotifyPropertyChanged("ProSelected"); }
        }

        /// <summary>
        /// 数据是否有更新 
        /// </summary>
        private List<ModfColumn> modfs;
        public List<ModfColumn> Modfs
        {
            get
            {
                // Created empty on first read, so callers never get null; assigning null makes the
                // next read create a fresh empty list.
                return this.modfs == null ? this.modfs = new List<ModfColumn>() : this.modfs;
            }
            set
            {
                this.modfs = value;
            }
        }

        #region 显示转换

        /// <summary>
        /// 显示行背景色
        /// </summary>
        private int vOnlineStatusColor;
        /// <summary>
        /// Row background flag set by SetViewValue: 0 for Template_Effective, 1 otherwise.
        /// </summary>
        public int VOnlineStatusColor
        {
            set { this.vOnlineStatusColor = value; this.NotifyPropertyChanged("VOnlineStatusColor"); }
            get { return this.vOnlineStatusColor; }
        }

        private string vLastUpdateTime;
        /// <summary>
        /// 更新时间的显示
        /// </summary>
        public string VLastUpdateTime
        {
            get { return this.vLastUpdateTime; }
            set { this.vLastUpdateTime = value; this.NotifyPropertyChanged("VLastUpdateTime"); }
        }

        /// <summary>
        /// 压线状态
        /// </summary>
        private string vOnlineStatus;
        public string VOnlineStatus
        {
            get { return this.vOnlineStatus; }
            set { this.vOnlineStatus = value; this.NotifyPropertyChanged("VOnlineStatus"); }
        }

        private string vid;
        /// <summary>
        /// 唯一ID的显示
        /// </summary>
        public string VID
        {
            get { return this.vid; }
            set { this.vid = value; this.NotifyPropertyChanged("VID"); }
        }

        private string vContent;
        /// <summary>
        /// 类型的显示
        /// </summary>
        public string VContent
        {
            get { return this.vContent; }
            set { this.vContent = value; this.NotifyPropertyChanged("VContent"); }
        }

        private string vPause;
        /// <summary>
        /// 完整暂停状态
        /// </summary>
        public string VPause
        {
            get { return this.vPause; }
            set { this.vPause = value; this.NotifyPropertyChanged("VPause"); }
        }

        /// <summary>
        /// 设置
        /// </summary>
        public void SetViewValue()
        {
            // The three conversions run first and each catches its own errors, so a failure in one
            // does not stop the others or the row-level fields below.
            try
            {
                //报表
                this.ConvertReport();
                //父层级状态
                this.ConvertUnion();
                //问题标签
                this.ConvertImage();
                // Only Template_Effective gives colour 0; any other status, including an unset
                // one, gives 1.
                if (this.OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    this.VOnlineStatusColor = 0;
                }
                else
                {
                    this.VOnlineStatusColor = 1;
                }
                // The time text uses the format held in DafaultValueConfig.UpdateTimeFormat, so
                // changing that setting changes every row's display.
                this.VLastUpdateTime = this.LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                this.VOnlineStatus = this.OnlineStatus.GetAttachBinderData();
                // The type text is the same for every instance of this class, because it comes
                // from EDataType.SeniorAtlas and not from the row's data.
                this.VContent = EDataType.SeniorAtlas.GetAttachBinderData();
                this.VPause = this.Pause.GetAttachBinderData();
                // An ID of 0 is shown as "-"; any other value is shown as its number.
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
                // A failure in the row-level steps is logged, and the fields after the failing
                // step keep their previous text.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// 复制数据
        /// </summary>
        /// <param name="aModel"></param>
        public new void Copy(MSeniorAtlas aModel)
        {
            // Declared with new, so it hides the base Copy and runs only when called through an
            // MSeniorAtlas-typed reference.
            try
            {
                // Order matters: base data first, then the report, parent and marker groups, then
                // SetViewValue, which rebuilds all display text from the copied raw values. A null
                // source changes nothing.
                if (aModel != null)
                {
                    base.Copy(aModel);
                    this.CopyRpt(aModel);
                    this.CopyUnion(aModel);
                    this.CopyImageCell(aModel);
                    this.SetViewValue();
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 复制基类数据
        /// </summary>
        /// <param name="aModel"></param>
        public void BaseCopy(MSeniorAtlas aModel)
        {
            try
            {
                // Copies only what the base Copy handles; the R*, G* and P* values and all display
                // text are left unchanged, and no SetViewValue call follows.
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

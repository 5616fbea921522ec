/*
 * Extends the base senior-CSS record with report figures, parent unit and plan details, status
 * icon data and a set of display strings for a bound view. Raw values are filled directly or by
 * CopyRpt, CopyUnion and CopyImageCell, and SetViewValue then turns them and the inherited fields
 * into the V-prefixed strings, which raise NotifyPropertyChanged. Copy runs the base copy, the
 * three section copies and SetViewValue in that order, while BaseCopy runs only the base copy.
 * Every method catches and logs its own exceptions, so a failure part way leaves the fields set
 * before it in place. MSeniorCssRpt adds nothing to its base type.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 精选推荐
    /// </summary>
    public class MSeniorCss : JW_SeniorCss
    {
        #region 展示数据
        #region 数值
        /// <summary>
        /// Raw report numbers; their setters raise no change notification, so a bound view only
        /// sees them after CopyRptValue writes the matching V-prefixed strings.
        /// </summary>
        private long _vclick;
        /// <summary>
        /// 展示-点击
        /// </summary>
        public long RClick
        {
            get { return _vclick; }
            set { _vclick = value; }
        }
        private double _vcost;
        /// <summary>
        /// 展示-消耗
        /// </summary>
        public double RCost
        {
            get { return _vcost; }
            set { _vcost = value; }
        }
        private long _vimpression;
        /// <summary>
        /// 展示-展现
        /// </summary>
        public long RImpression
        {
            get { return _vimpression; }
            set { _vimpression = value; }
        }
        private double _vcpc;
        /// <summary>
        /// 展示-点击均价
        /// </summary>
        public double RCpc
        {
            get { return _vcpc; }
            set { _vcpc = value; }
        }
        private double _vctr;
        /// <summary>
        /// 展示-点击率
        /// </summary> 
        public double RCtr
        {
            get { return _vctr; }
            set { _vctr = value; }
        }
        #endregion
        #region 字符串
        /// <summary>
        /// Display strings for the report numbers; unlike the raw fields, these setters notify the
        /// view.
        /// </summary>
        private string _vview_vclick;
        /// <summary>
        /// 展示-点击
        /// </summary>
        public string VRClick
        {
            get { return _vview_vclick; }
            set { _vview_vclick = value; NotifyPropertyChanged("VRClick"); }
        }
        private string _vview_vcost;
        /// <summary>
        /// 展示-消耗
        /// </summary>
        public string VRCost
        {
            get { return _vview_vcost; }
            set { _vview_vcost = value; NotifyPropertyChanged("VRCost"); }
        }
        private string _vview_vimpression;
        /// <summary>
        /// 展示-展现
        /// </summary>
        public string VRImpression
        {
            get { return _vview_vimpression; }
            set { _vview_vimpression = value; NotifyPropertyChanged("VRImpression"); }
        }
        private string _vview_vcpc;
        /// <summary>
        /// 展示-点击均价
        /// </summary>
        public string VRCpc
        {
            get { return _vview_vcpc; }
            set { _vview_vcpc = value; NotifyPropertyChanged("VRCpc"); }
        }
        private string _vview_vctr;
        /// <summary>
        /// 展示-点击率
        /// </summary>
        public string VRCtr
        {
            get { return _vview_vctr; }
            set { _vview_vctr = value; NotifyPropertyChanged("VRCtr"); }
        }
        #endregion
        private void CopyRptValue()
        {
            // Formats the raw report numbers into the display strings; click and impression counts
            // are printed as plain integers, while cost and average price keep two decimals, so a
            // cost of 3.456 shows as 3.46 and 0.5 shows as 0.50.
            try
            {
                VRClick = RClick.ToString();
                VRCost = RCost.ToString("#0.00");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("#0.00");
                // A zero CTR short-circuits to "0%" so no division or rounding runs.
                if (RCtr == 0)
                    VRCtr = "0%";
                else
                {

                    // RCtr is held scaled by MyTools.CtrMultiples, so it is divided back and
                    // multiplied by 100 to get a percentage; an RCtr equal to CtrMultiples gives
                    // exactly 100.
                    double newvrstr = RCtr / MyTools.CtrMultiples * 100;
                    // Anything below 0.01 would round to 0.00, so it is shown as "<0.01%" instead;
                    // negative results also land in this branch.
                    if (newvrstr < 0.01)
                        VRCtr = "<0.01%";
                    else
                    {
                        // Rounds to two decimals by formatting and parsing back, so 2.456 becomes
                        // 2.46, and because the double is then concatenated, trailing zeros drop
                        // and 2.50 shows as "2.5%".
                        newvrstr = MyConvert.ToDouble(newvrstr.ToString("#0.00"));
                        // Caps the shown rate at 100 so a stored value above the scale never shows
                        // more than "100%".
                        if (newvrstr > 100)
                            newvrstr = 100;
                        VRCtr = newvrstr + "%";
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so display strings already assigned
                // before the failure keep their new values.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 展示数据
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyRpt(MSeniorCss aModel)
        {
            try
            {
                // Copies only the raw report numbers; their display strings stay stale until
                // SetViewValue or CopyRptValue runs.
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
        #region 联合
        #region 数值
        /// <summary>
        /// Name, pause state and online state of the owning unit and plan; like the report numbers,
        /// these raw values do not notify the view.
        /// </summary>
        private string _gname;
        /// <summary>
        /// 所属单元名称
        /// </summary>
        public string GName
        {
            get { return _gname; }
            set { _gname = value; }
        }
        private EPause _gpause;
        /// <summary>
        /// 所属单元-暂停状态
        /// </summary>
        public EPause GPause
        {
            get { return _gpause; }
            set { _gpause = value; }
        }
        private string _pname;
        /// <summary>
        /// 所属计划名称
        /// </summary>
        public string PName
        {
            get { return _pname; }
            set { _pname = value; }
        }
        private EPause _ppause;
        /// <summary>
        /// 所属计划-暂停状态
        /// </summary>
        public EPause PPause
        {
            get { return _ppause; }
            set { _ppause = value; }
        }
        private EOnlineStatus _pplanonlinestatus;
        /// <summary>
        /// 所属计划上线状态值
        /// </summary>
        public EOnlineStatus PPlanOnlineStatus
        {
            get { return _pplanonlinestatus; }
            set { _pplanonlinestatus = value; }
        }
        private EOnlineStatus _ggrouponlinestatus;
        /// <summary>
        /// 所属单元上线状态值
        /// </summary>
        public EOnlineStatus GGroupOnlineStatus
        {
            get { return _ggrouponlinestatus; }
            set { _ggrouponlinestatus = value; }
        }
        #endregion
        #region 字符串
        /// <summary>
        /// Display strings for the owning unit and plan, filled by CopyUnionValue.
        /// </summary>
        private string _vgname;
        /// <summary>
        /// 所属单元名称
        /// </summary>
        public string VGName
        {
            get { return _vgname; }
            set { _vgname = value; NotifyPropertyChanged("VGName"); }
        }
        private string _vgpause;
        /// <summary>
        /// 所属单元-暂停状态
        /// </summary>
        public string VGPause
        {
            get { return _vgpause; }
            set { _vgpause = value; NotifyPropertyChanged("VGPause"); }
        }
        private string _vpname;
        /// <summary>
        /// 所属计划名称
        /// </summary>
        public string VPName
        {
            get { return _vpname; }
            set { _vpname = value; NotifyPropertyChanged("VPName"); }
        }
        private string _vppause;
        /// <summary>
        /// 所属计划-暂停状态
        /// </summary>
        public string VPPause
        {
            get { return _vppause; }
            set { _vppause = value; NotifyPropertyChanged("VPPause"); }
        }
        private string _vpplanonlinestatus;
        /// <summary>
        /// 所属计划上线状态值
        /// </summary>
        public string VPPlanOnlineStatus
        {
            get { return _vpplanonlinestatus; }
            set { _vpplanonlinestatus = value; NotifyPropertyChanged("VPPlanOnlineStatus"); }
        }
        private string _vggrouponlinestatus;
        /// <summary>
        /// 所属单元上线状态值
        /// </summary>
        public string VGGroupOnlineStatus
        {
            get { return _vggrouponlinestatus; }
            set { _vggrouponlinestatus = value; NotifyPropertyChanged("VGGroupOnlineStatus"); }
        }
        /// <summary>
        /// Color code for the unit online state: 0 when the unit is Group_Effective, 1 for any
        /// other state.
        /// </summary>
        private int _vggrouponlinestatuscolor;
        /// <summary>
        /// 所属单元上线状态的颜色值
        /// </summary>
        public int VGGroupOnlineStatusColor
        {
            get { return _vggrouponlinestatuscolor; }
            set { _vggrouponlinestatuscolor = value; NotifyPropertyChanged("VGGroupOnlineStatusColor"); }
        }
        #endregion
        private void CopyUnionValue()
        {
            // Null or empty names both become an empty string, so the bound view never receives
            // null for the unit or plan name.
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
                // Each enum state is turned into its display text through GetAttachBinderData.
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
                // Same 0/1 rule that CopyUnion applies.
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
        /// 联合数据
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyUnion(MSeniorCss aModel)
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
                    // Unlike the other union display strings, the color is set here at copy time,
                    // so it is current even before SetViewValue runs.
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
        #region 图标提示信息
        #region 字符串
        /// <summary>
        /// Multi-line error text and an icon code for the status cell.
        /// </summary>
        private string _vimage;
        /// <summary>
        /// 错误信息展示
        /// </summary>
        public string VErrorImage
        {
            get { return _vimage; }
            set { _vimage = value; NotifyPropertyChanged("VErrorImage"); }
        }
        private int _vtgimage;
        /// <summary>
        /// 错误图标、通配、否定关键词等
        /// </summary>
        public int VTagImage
        {
            get { return _vtgimage; }
            set { _vtgimage = value; NotifyPropertyChanged("VTagImage"); }
        }
        #endregion
        /// <summary>
        /// 设置图标
        /// </summary>
        private void CopyImageCellValue()
        {
            try
            {
                // Collects one message per line from local validation errors, conflict status and
                // repeat status, in that order.
                StringBuilder sbresult = new StringBuilder(1024);
                // LocalStatus holds a JSON list of status entries; a null or empty list adds no
                // lines.
                List<LocalStatusModel> lslstatus = JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);
                if (lslstatus != null && lslstatus.Count > 0)
                {
                    foreach (LocalStatusModel item in lslstatus)
                    {
                        // Each entry's ErrorCode is looked up through ErrorManager to get its
                        // message text.
                        string errstr = ErrorManager.GetValidationResult(item.ErrorCode).Message;
                        sbresult.AppendLine(errstr);
                    }
                }
                // A ConflictsStatus or RepeatStatus of zero means nothing to report, so no line is
                // added.
                if (ConflictsStatus != 0)
                {
                    string errstr = ErrorManager.GetValidationResult(ConflictsStatus).Message;
                    sbresult.AppendLine(errstr);
                }
                if (RepeatStatus != 0)
                {
                    string errstr = ErrorManager.GetValidationResult(RepeatStatus).Message;
                    sbresult.AppendLine(errstr);
                }
                // With no errors this is an empty string; otherwise every message, including the
                // last, ends with a line break from AppendLine.
                VErrorImage = sbresult.ToString();
                // The inherited Tag is exposed as its integer value for the icon binding.
                VTagImage = (int)Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 设置图标
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyImageCell(MSeniorCss aModel)
        {
            try
            {
                // Copies the source's already built icon strings rather than rebuilding them;
                // inside Copy they are then rebuilt by SetViewValue from the copied base status
                // fields.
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
        #endregion
        #region 数值
        private bool _proselected;
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool ProSelected
        {
            get { return _proselected; }
            set { _proselected = value; NotifyPropertyChanged("ProSelected"); }
        }
        /// <summary>
        /// Collection of modified columns for this row.
        /// </summary>
        private List<ModfColumn> _modfs;
        /// <summary>
        /// 修改列集合
        /// </summary>
        public List<ModfColumn> Modfs
        {
            get
            {
                // Lazily creates the list, so the getter never returns null; assigning null makes
                // the next read create a fresh empty list.
                if (_modfs == null)
                    return _modfs = new List<ModfColumn>();
                return _modfs;
            }
            set
            {
                _modfs = value;
            }
        }
        #endregion
        #region 字符串
        /// <summary>
        /// Color code for the row's own online state: 0 for Template_Effective, 1 otherwise.
        /// </summary>
        private int _vpstatuscolor;
        /// <summary>
        /// 上线状态条件筛选-颜色
        /// </summary>
        public int VOnlineStatusColor
        {
            get { return _vpstatuscolor; }
            set { _vpstatuscolor = value; NotifyPropertyChanged("VOnlineStatusColor"); }
        }
        private string _vlastupdatetime;
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string VLastUpdateTime
        {
            get { return _vlastupdatetime; }
            set { _vlastupdatetime = value; NotifyPropertyChanged("VLastUpdateTime"); }
        }
        private string _vid;
        /// <summary>
        /// Id视图显示
        /// </summary>
        public string VID
        {
            get { return _vid; }
            set { _vid = value; NotifyPropertyChanged("VID"); }
        }
        private string _vpstatus;
        /// <summary>
        /// 上线状态条件筛选
        /// </summary>
        public string VOnlineStatus
        {
            get { return _vpstatus; }
            set { _vpstatus = value; NotifyPropertyChanged("VOnlineStatus"); }
        }
        private string _vcontent;
        /// <summary>
        /// 数据类型
        /// </summary>
        public string VContent
        {
            get { return _vcontent; }
            set { _vcontent = value; NotifyPropertyChanged("VContent"); }
        }
        private string _vpause;
        /// <summary>
        /// 暂停状态筛选显示
        /// </summary>
        public string VPause
        {
            get { return _vpause; }
            set { _vpause = value; NotifyPropertyChanged("VPause"); }
        }
        #endregion

        /// <summary>
        /// 给数据层视图使用
        /// </summary>
        public void SetViewValue()
        {
            // Each helper below has its own try block, so a failure in one still lets the next one
            // run.
            try
            {
                // 展示数据-字符串
                CopyRptValue();
                // 联合数据-字符串
                CopyUnionValue();
                // 图标提示
                CopyImageCellValue();
                if (OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }
                // Uses the shared configured format so update times look the same everywhere.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                // The data type text is fixed to the SeniorCss type, whatever the row holds.
                VContent = EDataType.SeniorCss.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();
                // An ID of 0 marks a row that has not been saved yet, shown as "新增" instead of the
                // number.
                if (ID == 0)
                {
                    VID = "新增";
                }
                else
                {
                    VID = this.ID.ToString();
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 克隆
        /// </summary>
        /// <param name="aModel"></param>
        public void Copy(MSeniorCss aModel)
        {
            try
            {
                // A null source leaves this object unchanged.
                if (aModel != null)
                {
                    // The base copy must come first, because SetViewValue at the end reads
                    // inherited fields such as OnlineStatus, LocalStatus and ID and would
                    // otherwise format the old values.
                    base.Copy(aModel);
                    // 展示
                    CopyRpt(aModel);
                    // 联合 
                    CopyUnion(aModel);
                    // 图标提示
                    CopyImageCell(aModel);
                    // 视图
                    SetViewValue();
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 克隆
        /// </summary>
        /// <param name="aModel"></param>
        public void BaseCopy(MSeniorCss aModel)
        {
            try
            {
                // Copies only the inherited fields; the report, union and display fields keep
                // their old values until SetViewValue or the section copies are called.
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
    /// <summary>
    /// 每天生成的数据
    /// </summary>
    public class MSeniorCssRpt : JW_SeniorCssRpt
    {

    }
}

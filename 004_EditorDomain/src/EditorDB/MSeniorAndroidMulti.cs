/*
 * Holds one row of this data type as a bindable view model. It adds raw report numbers (clicks,
 * cost, impressions, CPC, CTR), joined group (G) and plan (P) names and statuses, and cell error
 * and tag data on top of the inherited fields. The raw values are plain properties. Each
 * V-prefixed string or int property raises NotifyPropertyChanged when set. SetViewValue turns raw
 * values into those display properties, and Copy pulls every field group from another instance
 * before calling it. Every method catches and logs its own exceptions, so a failure stops only the
 * rest of that method and is never rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Pro.Common;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Android的MSeniorAndroidMulti业务单元
    /// </summary>
    public class MSeniorAndroidMulti : JW_SeniorAndroidMulti
    {
        #region MSeniorAndroidMulti最原始5个对应值，供外部元数据用
        /// <summary>
        /// The raw report values are plain auto-properties with no change notification. The grid
        /// sees them only after SetViewValue (through ShowFourBase) writes the matching V
        /// properties.
        /// </summary>
        public long RClick { get; set; }
        public double RCost { get; set; }
        public long RImpression { get; set; }
        public double RCpc { get; set; }
        public double RCtr { get; set; }

        //RClick----VRClick
        private string m_VRClick;
        /// <summary>
        /// Like every V-prefixed property here, the setter raises NotifyPropertyChanged with its
        /// own name on every assignment, even when the new value equals the old one.
        /// </summary>
        public string VRClick
        {
            get { return m_VRClick; }
            set
            {
                m_VRClick = value;
                NotifyPropertyChanged(nameof(VRClick));
            }
        }

        //RCost----VRCost
        private string m_VRCost;
        public string VRCost
        {
            get { return m_VRCost; }
            set
            {
                m_VRCost = value;
                NotifyPropertyChanged(nameof(VRCost));
            }
        }

        //RImpression----VRImpression
        private string m_VRImpression;
        public string VRImpression
        {
            get { return m_VRImpression; }
            set
            {
                m_VRImpression = value;
                NotifyPropertyChanged(nameof(VRImpression));
            }
        }

        //RCpc----VRCpc
        private string m_VRCpc;
        public string VRCpc
        {
            get { return m_VRCpc; }
            set
            {
                m_VRCpc = value;
                NotifyPropertyChanged(nameof(VRCpc));
            }
        }

        //RCtr----VRCtr
        private string m_VRCtr;
        public string VRCtr
        {
            get { return m_VRCtr; }
            set
            {
                m_VRCtr = value;
                NotifyPropertyChanged(nameof(VRCtr));
            }
        }

        /// <summary>
        /// 展示五个基础数据
        /// </summary>
        private void ShowFourBase()
        {
            // ShowFourBase is called only by SetViewValue. If one conversion throws, the
            // properties after it keep their previous display values and the error is only logged.
            try
            {
                VRClick = RClick.ToString();
                // Cost and CPC go through DafaultValueConfig.CostFormat, while clicks and
                // impressions use the default integer ToString.
                VRCost = RCost.ToString(DafaultValueConfig.CostFormat);
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString(DafaultValueConfig.CostFormat);
                // A zero CTR shows as "0" with no percent sign, unlike every other branch, which
                // appends "%".
                if (RCtr == 0)
                {
                    VRCtr = "0";
                }
                else
                {
                    // RCtr is divided by MyTools.CtrMultiples and then multiplied by 100 to get a
                    // percentage. For example, when RCtr / CtrMultiples is 0.025, dValue is 2.5
                    // and the cell shows "2.5%".
                    double dValue = RCtr / MyTools.CtrMultiples * 100;
                    // Any value under 0.01, including negative ones from a negative RCtr, is shown
                    // as the floor "0.01%".
                    if (dValue < 0.01)
                    {
                        VRCtr = "0.01%";
                    }
                    else
                    {
                        // Formatting with DafaultValueConfig.CostFormat and parsing back cuts the value to that
                        // format's precision before the cap. The later ToString() then prints it
                        // without trailing zeros.
                        dValue = MyConvert.ToDouble(dValue.ToString(DafaultValueConfig.CostFormat));
                        // The cap keeps the displayed CTR at no more than "100%", whatever the raw
                        // ratio is.
                        if (dValue > 100)
                        {
                            dValue = 100;
                        }
                        // The parameterless ToString uses the current culture, so the decimal
                        // separator follows the machine's settings.
                        VRCtr = dValue.ToString() + "%";
                    }
                }

            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 拷贝
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyRpt(MSeniorAndroidMulti aModel)
        {
            // Only the five raw report values are copied. The V display strings are not refreshed
            // here, so callers must run SetViewValue afterwards, as Copy does. A null source is
            // ignored.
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

        #region MSeniorAndroidMulti之联合元数据
        /// <summary>
        /// The joined group and plan name, pause and online-status fields are raw inputs.
        /// ShowUnionValue turns them into their V counterparts.
        /// </summary>
        public string GName { get; set; }
        public EPause GPause { get; set; }
        public string PName { get; set; }
        public EPause PPause { get; set; }
        public EOnlineStatus PPlanOnlineStatus { get; set; }
        public EOnlineStatus GGroupOnlineStatus { get; set; }

        //GName---VGName
        private string m_VGName;
        public string VGName
        {
            get { return m_VGName; }
            set
            {
                m_VGName = value;
                NotifyPropertyChanged(nameof(VGName));
            }
        }

        //GPause---VGPause
        private string m_VGPause;
        public string VGPause
        {
            get { return m_VGPause; }
            set
            {
                m_VGPause = value;
                NotifyPropertyChanged(nameof(VGPause));
            }
        }

        //PName---VPName
        private string m_VPName;
        public string VPName
        {
            get { return m_VPName; }
            set
            {
                m_VPName = value;
                NotifyPropertyChanged(nameof(VPName));
            }
        }

        //PPause---VPPause
        private string m_VPPause;
        public string VPPause
        {
            get { return m_VPPause; }
            set
            {
                m_VPPause = value;
                NotifyPropertyChanged(nameof(VPPause));
            }
        }

        //PPlanOnlineStatus---VPPlanOnlineStatus
        private string m_VPPlanOnlineStatus;
        public string VPPlanOnlineStatus
        {
            get { return m_VPPlanOnlineStatus; }
            set
            {
                m_VPPlanOnlineStatus = value;
                NotifyPropertyChanged(nameof(VPPlanOnlineStatus));
            }
        }


        //GGroupOnlineStatus---VGGroupOnlineStatus
        private string m_VGGroupOnlineStatus;
        public string VGGroupOnlineStatus
        {
            get { return m_VGGroupOnlineStatus; }
            set
            {
                m_VGGroupOnlineStatus = value;
                NotifyPropertyChanged(nameof(VGGroupOnlineStatus));
            }
        }

        /// <summary>
        /// This holds the flag behind VGGroupOnlineStatusColor, which only ever receives 0 or 1 in
        /// this class.
        /// </summary>
        private int m_VGGroupOnlineStatusColor;
        /// <summary>
        /// 组在线状态颜色：0--组有效，1--其他
        /// </summary>
        public int VGGroupOnlineStatusColor
        {
            get { return m_VGGroupOnlineStatusColor; }
            set
            {
                m_VGGroupOnlineStatusColor = value;
                NotifyPropertyChanged(nameof(VGGroupOnlineStatusColor));
            }
        }

        /// <summary>
        /// 联合展示数据
        /// </summary>
        private void ShowUnionValue()
        {
            // A null group or plan name becomes an empty string, so the bound cells never get
            // null. Enum values are turned into display text through GetAttachBinderData.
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

                // The color flag is 0 only when the group status is exactly Group_Effective. Any
                // other status, including a default enum value, gives 1.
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
        /// 拷贝
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyUnion(MSeniorAndroidMulti aModel)
        {
            // All six joined fields are copied, and the group color flag is set right away. The V
            // strings for these fields wait until ShowUnionValue runs.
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

        #region MSeniorAndroidMulti之单元格外显状态数据元
        /// <summary>
        /// 错误图片
        /// </summary>
        private string m_VErrorImage;
        public string VErrorImage
        {
            get { return m_VErrorImage; }
            set
            {
                m_VErrorImage = value;
                NotifyPropertyChanged(nameof(VErrorImage));
            }
        }

        /// <summary>
        /// This holds the integer form of the inherited Tag, written by SetCellStatus or copied by
        /// CopyImageCell.
        /// </summary>
        private int m_VTagImage;
        /// <summary>
        /// 角标tag
        /// </summary>
        public int VTagImage
        {
            get { return m_VTagImage; }
            set
            {
                m_VTagImage = value;
                NotifyPropertyChanged(nameof(VTagImage));
            }
        }

        /// <summary>
        /// 单元格状态
        /// </summary>
        private void SetCellStatus()
        {
            // SetCellStatus builds one multi-line message from three sources: each local
            // validation code in the LocalStatus JSON, the conflict code and the repeat-delivery
            // code. Each code's message text comes from ErrorManager.GetValidationResult.
            try
            {
                StringBuilder sbError = new StringBuilder(1024);
                //解析本地校验状态显示信息
                List<LocalStatusModel> lstLocal = JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);
                // A null or empty deserialized list adds nothing. One line is appended per entry,
                // so duplicate error codes give duplicate lines.
                if (lstLocal != null && lstLocal.Count > 0)
                {
                    foreach (var item in lstLocal)
                    {
                        string sMsg = ErrorManager.GetValidationResult(item.ErrorCode).Message;
                        sbError.AppendLine(sMsg);
                    }

                }
                //解析冲突状态显示信息
                if (ConflictsStatus != 0)
                {
                    // A zero conflict code means no conflict and adds no line. Any other value is
                    // looked up and appended.
                    string sConflict = ErrorManager.GetValidationResult(ConflictsStatus).Message;
                    sbError.AppendLine(sConflict);
                }
                //解析重复投放状态显示信息
                if (RepeatStatus != 0)
                {
                    // The repeat-delivery code follows the same rule: zero adds nothing, and any
                    // other value appends its message.
                    string sRepeat = ErrorManager.GetValidationResult(RepeatStatus).Message;
                    sbError.AppendLine(sRepeat);
                }
                // AppendLine leaves a trailing newline whenever at least one message was added.
                // With no errors the text is an empty string.
                VErrorImage = sbError.ToString();
                VTagImage = (int)Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 拷贝
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyImageCell(MSeniorAndroidMulti aModel)
        {
            // The already computed display values are copied as they are. Within Copy they are
            // then overwritten when SetViewValue recomputes them from the copied base fields.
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

        #endregion

        #region MSeniorAndroidMulti之其他元数据
        /// <summary>
        /// The selection flag belongs to the view only and is not touched by Copy, BaseCopy or
        /// SetViewValue.
        /// </summary>
        private bool m_ProSelected;
        /// <summary>
        /// 选中状态
        /// </summary>
        public bool ProSelected
        {
            get { return m_ProSelected; }
            set
            {
                m_ProSelected = value;
                NotifyPropertyChanged(nameof(ProSelected));
            }
        }
        private List<ModfColumn> m_Modfs;
        /// <summary>
        /// 变更列
        /// </summary>
        public List<ModfColumn> Modfs
        {
            get
            {
                // The list is created lazily on first read, and assigning null makes the next read
                // create a fresh empty list. The setter raises no change notification.
                if (m_Modfs == null) return m_Modfs = new List<ModfColumn>();
                return m_Modfs;
            }
            set
            {
                m_Modfs = value;
            }
        }

        /// <summary>
        /// This holds the flag behind VOnlineStatusColor, which is only set to 0 or 1 in
        /// SetViewValue.
        /// </summary>
        private int m_VOnlineStatusColor;
        /// <summary>
        /// 在线状态颜色：0--模板有效，1--其他
        /// </summary>
        public int VOnlineStatusColor
        {
            get { return m_VOnlineStatusColor; }
            set
            {
                m_VOnlineStatusColor = value;
                NotifyPropertyChanged(nameof(VOnlineStatusColor));
            }
        }

        //LastUpdateTime---VLastUpdateTime
        private string m_VLastUpdateTime;
        public string VLastUpdateTime
        {
            get { return m_VLastUpdateTime; }
            set
            {
                m_VLastUpdateTime = value;
                NotifyPropertyChanged(nameof(VLastUpdateTime));
            }
        }

        //OnlineStatus---VOnlineStatus
        private string m_VOnlineStatus;
        public string VOnlineStatus
        {
            get { return m_VOnlineStatus; }
            set
            {
                m_VOnlineStatus = value;
                NotifyPropertyChanged(nameof(VOnlineStatus));
            }
        }

        //ID---VID
        private string m_VID;
        public string VID
        {
            get { return m_VID; }
            set
            {
                m_VID = value;
                NotifyPropertyChanged(nameof(VID));
            }
        }

        //外显文案
        private string m_VContent;
        public string VContent
        {
            get { return m_VContent; }
            set
            {
                m_VContent = value;
                NotifyPropertyChanged(nameof(VContent));
            }
        }

        //Pause---VPause
        private string m_VPause;
        public string VPause
        {
            get { return m_VPause; }
            set
            {
                m_VPause = value;
                NotifyPropertyChanged(nameof(VPause));
            }
        }
        /// <summary>
        /// 设置要展示的值
        /// </summary>
        public void SetViewValue()
        {
            // The three helpers each catch their own exceptions, so a failure in one does not skip
            // the others. An exception in the steps after them leaves the rest of this method
            // undone.
            try
            {
                //展示五个基础数据
                ShowFourBase();
                //联合展示数据
                ShowUnionValue();
                //单元格状态
                SetCellStatus();

                // This row's own color flag is 0 only for Template_Effective, which parallels the
                // group check in ShowUnionValue.
                if (OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }

                // LastUpdateTime is formatted with DafaultValueConfig.UpdateTimeFormat.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                // VContent comes from the fixed EDataType.SeniorAndroidMulti value, so it is the
                // same for every instance.
                VContent = EDataType.SeniorAndroidMulti.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();
                // An ID of 0 marks a row with no assigned ID and shows the "新增" label instead of a
                // number.
                if (ID == 0)
                {
                    VID = "新增";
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
        /// 拷贝
        /// </summary>
        /// <param name="aModel"></param>
        public void Copy(MSeniorAndroidMulti aModel)
        {
            // The order is base fields, report values, joined fields, then cell display values,
            // followed by SetViewValue. SetViewValue must come last because it derives every V
            // property from the fields just copied. A null source leaves this instance unchanged.
            try
            {
                if (aModel != null)
                {
                    //拷贝基础数据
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
        /// 基础数据拷贝
        /// </summary>
        /// <param name="aModel"></param>
        public void BaseCopy(MSeniorAndroidMulti aModel)
        {
            // Only the inherited fields are copied. The report, joined and display properties keep
            // their current values, and nothing is refreshed until SetViewValue is called.
            try
            {
                if (aModel != null)
                {
                    //拷贝基础数据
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

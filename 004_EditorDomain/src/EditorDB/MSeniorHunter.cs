/*
 * Extends JW_SeniorHunter with raw report figures, the names and states of the parent group and
 * plan, and display properties (mostly strings) that raise NotifyPropertyChanged when set.
 * SetViewValue builds those display values from the raw fields through three private helpers: one
 * for report figures, one for group and plan columns, and one for error text and the tag. It then
 * sets the online state, update time, content, pause and ID itself. The raw fields must be set
 * before SetViewValue runs, which is why Copy fills the base, report, relation and image data from
 * another instance first and recomputes at the end. Each helper catches and logs its own
 * exceptions, so a failure leaves the display values it had not yet reached as they were, while
 * the later steps still run.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Pro.Common;
using Editor.Domain.Config;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// The row model combines base data, report figures and parent information; each display value
    /// is derived from, or copied beside, the raw value it shows.
    /// </summary>
    public class MSeniorHunter : JW_SeniorHunter
    {
        #region 报表运行列
        /// <summary>
        /// The raw report values are plain auto-properties with no change notification; only the
        /// matching V-prefixed strings notify, and only after SetRptViewValue or a copy writes
        /// them.
        /// </summary>
        public long RClick { get; set; }

        public double RCost { get; set; }

        public long RImpression { get; set; }

        public double RCpc { get; set; }

        /// <summary>
        /// The click rate is held scaled by MyTools.CtrMultiples; SetRptViewValue divides by that
        /// factor and multiplies by 100 to get a percentage.
        /// </summary>
        public double RCtr { get; set; }

        /// <summary>
        /// The backing field stays null until SetRptViewValue runs; the other report display
        /// strings work the same way.
        /// </summary>
        private string _VRClick;
        public string VRClick
        {
            get { return _VRClick; }
            set
            {
                _VRClick = value;
                this.NotifyPropertyChanged("VRClick");
            }
        }

        private string _VRCost;
        public string VRCost
        {
            get { return _VRCost; }
            set
            {
                _VRCost = value;
                this.NotifyPropertyChanged("VRCost");
            }
        }

        private string _VRImpression;
        public string VRImpression
        {
            get { return _VRImpression; }
            set
            {
                _VRImpression = value;
                this.NotifyPropertyChanged("VRImpression");
            }
        }

        private string _VRCpc;
        public string VRCpc
        {
            get { return _VRCpc; }
            set
            {
                _VRCpc = value;
                this.NotifyPropertyChanged("VRCpc");
            }
        }

        private string _VRCtr;
        public string VRCtr
        {
            get { return _VRCtr; }
            set
            {
                _VRCtr = value;
                this.NotifyPropertyChanged("VRCtr");
            }
        }

        /// <summary>
        /// 设置显示值
        /// </summary>
        private void SetRptViewValue()
        {
            try
            {
                // Counts use default formatting, while cost and cost per click share
                // NumberConfig.CostFormat.
                VRClick = RClick.ToString();
                VRCost = RCost.ToString(NumberConfig.CostFormat);
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString(NumberConfig.CostFormat);

                //点击率为0时显示报表零值
                if (RCtr == 0D)
                {
                    // A rate of exactly zero shows the report zero text rather than a formatted
                    // number.
                    VRCtr = NumberConfig.ReportZero;
                }
                else
                {
                    // Converts to a percentage; for example, if RCtr is one hundredth of
                    // CtrMultiples, v is 1, and if RCtr equals CtrMultiples, v is 100.
                    double v = (RCtr / MyTools.CtrMultiples) * 100;
                    // Any rate below 0.01 percent, including a negative one, shows the minimum
                    // text instead of rounding down to zero.
                    if (v < 0.01D)
                    {
                        VRCtr = NumberConfig.Ctr_MinValue;
                    }
                    else
                    {
                        // Formatting with CostFormat and parsing back rounds v to that format's
                        // precision; the later plain ToString can then drop trailing zeros the
                        // format kept.
                        v = MyConvert.ToDouble(v.ToString(NumberConfig.CostFormat));
                        //点击率最大为100%
                        if (v > 100D)
                        {
                            // The cap applies after rounding, so a stored rate above the scale
                            // factor still displays as 100.
                            v = 100D;
                        }
                        // NumberConfig.Ctr_Format is appended as a suffix after the number, not
                        // used as a format string.
                        VRCtr = v.ToString() + NumberConfig.Ctr_Format;
                    }
                }
            }
            catch (Exception err)
            {
                // On an exception, the display values after the failing step keep their previous
                // contents.
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }

        /// <summary>
        /// 复制运行列
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyRpt(MSeniorHunter aModel)
        {
            try
            {
                // A null source is ignored. Only the raw figures are copied, so the V-prefixed
                // strings stay stale until SetViewValue runs.
                if (aModel != null)
                {
                    this.RClick = aModel.RClick;
                    this.RCost = aModel.RCost;
                    this.RImpression = aModel.RImpression;
                    this.RCpc = aModel.RCpc;
                    this.RCtr = aModel.RCtr;
                }
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }
        #endregion

        #region 关联列

        /// <summary>
        /// 所在的分组名称
        /// </summary>
        public string GName { get; set; }

        /// <summary>
        /// 所在的分组状态
        /// </summary>
        public EPause GPause { get; set; }

        /// <summary>
        /// 所在的计划名称
        /// </summary>
        public string PName { get; set; }

        /// <summary>
        /// 所在的计划状态
        /// </summary>
        public EPause PPause { get; set; }

        /// <summary>
        /// 所在的计划线上状态
        /// </summary>
        public EOnlineStatus PPlanOnlineStatus { get; set; }

        /// <summary>
        /// 所在的分组线上状态
        /// </summary>
        public EOnlineStatus GGroupOnlineStatus { get; set; }

        /// <summary>
        /// The relation display strings below are filled by SetUnionViewValue; CopyUnion changes
        /// only the group color.
        /// </summary>
        private string _VGName;
        public string VGName
        {
            get { return _VGName; }
            set
            {
                _VGName = value;
                this.NotifyPropertyChanged("VGName"); ;
            }
        }

        private string _VGPause;
        public string VGPause
        {
            get { return _VGPause; }
            set
            {
                _VGPause = value;
                this.NotifyPropertyChanged("VGPause");
            }
        }

        private string _VPName;
        public string VPName
        {
            get { return _VPName; }
            set
            {
                _VPName = value;
                this.NotifyPropertyChanged("VPName");
            }
        }

        private string _VPPause;
        public string VPPause
        {
            get { return _VPPause; }
            set
            {
                _VPPause = value;
                this.NotifyPropertyChanged("VPPause");
            }
        }

        private string _VPPlanOnlineStatus;
        /// <summary>
        /// 所在的计划线上状态
        /// </summary>
        public string VPPlanOnlineStatus
        {
            get { return _VPPlanOnlineStatus; }
            set
            {
                _VPPlanOnlineStatus = value;
                this.NotifyPropertyChanged("VPPlanOnlineStatus");
            }
        }

        private string _VGGroupOnlineStatus;
        /// <summary>
        /// 所在的分组线上状态
        /// </summary>
        public string VGGroupOnlineStatus
        {
            get { return _VGGroupOnlineStatus; }
            set
            {
                _VGGroupOnlineStatus = value;
                this.NotifyPropertyChanged("VGGroupOnlineStatus");
            }
        }

        /// <summary>
        /// The group color is 0 when the group is Group_Effective and 1 otherwise; it starts at 0
        /// before any value is set.
        /// </summary>
        private int _VGGroupOnlineStatusColor = 0;
        public int VGGroupOnlineStatusColor
        {
            get { return _VGGroupOnlineStatusColor; }
            set
            {
                _VGGroupOnlineStatusColor = value;
                this.NotifyPropertyChanged("VGGroupOnlineStatusColor");
            }
        }


        /// <summary>
        /// 设置显示值
        /// </summary>
        private void SetUnionViewValue()
        {
            try
            {
                // A null or empty group name becomes an empty string, so bound views never see
                // null here once this runs.
                if (string.IsNullOrEmpty(GName))
                {
                    VGName = "";
                }
                else
                {
                    VGName = GName;
                }
                // Each state enum is turned into display text by GetAttachBinderData.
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

                //分组线上状态
                VGGroupOnlineStatus = this.GGroupOnlineStatus.GetAttachBinderData();
                // Only Group_Effective gives color 0; every other group online state gives 1.
                if (GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                {
                    VGGroupOnlineStatusColor = 0;
                }
                else
                {
                    VGGroupOnlineStatusColor = 1;
                }
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }

        /// <summary>
        /// 复制关联列
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyUnion(MSeniorHunter aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // The raw relation fields are copied, but their display strings are not
                    // refreshed here.
                    this.GName = aModel.GName;
                    this.GPause = aModel.GPause;
                    this.PName = aModel.PName;
                    this.PPause = aModel.PPause;
                    this.PPlanOnlineStatus = aModel.PPlanOnlineStatus;
                    this.GGroupOnlineStatus = aModel.GGroupOnlineStatus;

                    //分组线上状态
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
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }
        #endregion

        #region 图标显示列

        private string _VErrorImage;
        /// <summary>
        /// 错误显示列
        /// </summary>
        public string VErrorImage
        {
            get { return _VErrorImage; }
            set
            {
                _VErrorImage = value;
                this.NotifyPropertyChanged("VErrorImage");
            }
        }

        private int _VTagImage;
        /// <summary>
        /// 标识
        /// </summary>
        public int VTagImage
        {
            get { return _VTagImage; }
            set
            {
                _VTagImage = value;
                this.NotifyPropertyChanged("VTagImage");
            }
        }

        /// <summary>
        /// 设置显示值
        /// </summary>
        private void SetImageValue()
        {
            try
            {
                // The builder starts with room for 1024 characters and grows if the messages are
                // longer.
                StringBuilder sb = new StringBuilder(1024);

                // LocalStatus is deserialized as a JSON list of LocalStatusModel, one per local
                // validation error.
                List<LocalStatusModel> vItems = JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);

                // A null or empty list adds nothing, and each entry's error code is turned into a
                // message line by ErrorManager.
                if (vItems != null && vItems.Count > 0)
                {
                    foreach (LocalStatusModel aErr in vItems)
                    { 
                        string vRetErr = ErrorManager.GetValidationResult(aErr.ErrorCode).Message;
                        sb.AppendLine(vRetErr);
                    }
                }

                // A zero ConflictsStatus or RepeatStatus means no error; any other value adds its
                // own message line after the local ones.
                if (ConflictsStatus != 0)
                {
                    string vRetErr = ErrorManager.GetValidationResult(ConflictsStatus).Message;
                    sb.AppendLine(vRetErr);
                }

                if (RepeatStatus != 0)
                {
                    string vRetErr = ErrorManager.GetValidationResult(RepeatStatus).Message;
                    sb.AppendLine(vRetErr);
                }

                // Each message ends with a line break, and the result is an empty string when
                // there are no errors.
                VErrorImage = sb.ToString();
                // The tag enum is exposed as its integer value.
                VTagImage = (int)Tag;
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }

        /// <summary>
        /// 复制图片列
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyImageCell(MSeniorHunter aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // The display values are copied as they are, not rebuilt from the source's
                    // status fields.
                    this.VErrorImage = aModel.VErrorImage;
                    this.VTagImage = aModel.VTagImage;
                }
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }
        #endregion

        #region 映射数据

        private bool _ProSelected;
        /// <summary>
        /// 新推广是否被选中
        /// </summary>
        public bool ProSelected
        {
            get { return _ProSelected; }
            set
            {
                this._ProSelected = value;
                this.NotifyPropertyChanged("ProSelected");
            }
        }


        private List<ModfColumn> _Modfs;
        /// <summary>
        /// 要修改的属性集合
        /// </summary>
        public List<ModfColumn> Modfs
        {
            get
            {
                // Created lazily on the first get and then cached; setting null makes the next get
                // create a fresh empty list.
                if (_Modfs == null)
                {
                    return _Modfs = new List<ModfColumn>();
                }
                return _Modfs;
            }
            set { _Modfs = value; }
        }
        #endregion

        #region 新增属性

        /// <summary>
        /// Set by SetViewValue to 0 for Template_Effective and to 1 for any other online state.
        /// </summary>
        private int _VOnlineStatusColor;

        /// <summary>
        /// 线上状态是否有效
        /// </summary>
        public int VOnlineStatusColor
        {
            get { return _VOnlineStatusColor; }
            set
            {
                _VOnlineStatusColor = value;
                this.NotifyPropertyChanged("VOnlineStatusColor");
            }
        }

        private string _VLastUpdateTime;
        /// <summary>
        /// 显示的最后修改日期
        /// </summary>
        public string VLastUpdateTime
        {
            get { return _VLastUpdateTime; }
            set
            {
                _VLastUpdateTime = value;
                this.NotifyPropertyChanged("VLastUpdateTime");
            }
        }

        /// <summary>
        /// Filled by SetViewValue, which shows an ID of zero as an empty string.
        /// </summary>
        private string _VID;
        public string VID
        {
            get { return _VID; }
            set
            {
                _VID = value;
                this.NotifyPropertyChanged("VID");
            }
        }

        private string _VOnlineStatus;
        /// <summary>
        /// 线上状态
        /// </summary>
        public string VOnlineStatus
        {
            get { return _VOnlineStatus; }
            set
            {
                _VOnlineStatus = value;
                this.NotifyPropertyChanged("VOnlineStatus");
            }
        }

        private string _VContent;
        public string VContent
        {
            get { return _VContent; }
            set
            {
                _VContent = value;
                this.NotifyPropertyChanged("VContent");
            }
        }

        private string _VPause;
        public string VPause
        {
            get { return _VPause; }
            set
            {
                _VPause = value;
                this.NotifyPropertyChanged("VPause");
            }
        }
        #endregion

        /// <summary>
        /// 设置显示属性
        /// </summary>
        public void SetViewValue()
        {
            // The three helpers run first, and each has its own try block, so a failure in one
            // does not stop the others or the steps below.
            try
            {
                //运行报表
                SetRptViewValue();
                //关联列
                SetUnionViewValue();
                //图标显示列
                SetImageValue();

                //线上状态是否有效
                if (OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }

                //显示最后修改时间
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = this.OnlineStatus.GetAttachBinderData();
                // The content column shows fixed text for the SeniorHunter data type, not a value
                // taken from this instance.
                VContent = EDataType.SeniorHunter.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();
                // An ID of zero shows as blank rather than "0".
                if (ID == 0)
                {
                    VID = string.Empty;
                }
                else
                {
                    VID = ID.ToString();
                }
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="aModel"></param>
        public void Copy(MSeniorHunter aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // The base fields are copied first, then the report, relation and image parts;
                    // SetViewValue then rebuilds the display values from the copied data.
                    base.Copy(aModel);
                    this.CopyRpt(aModel);
                    this.CopyUnion(aModel);
                    // SetViewValue below recomputes VErrorImage and VTagImage from this instance's
                    // status fields and Tag, replacing the copied values unless that step throws.
                    this.CopyImageCell(aModel);

                    //设置显示属性值
                    this.SetViewValue();
                }
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }

        /// <summary>
        /// 只复制基类的属性
        /// </summary>
        /// <param name="aModel"></param>
        public void BaseCopy(MSeniorHunter aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // Only base fields change here; report, relation and display values are left
                    // as they were until the caller runs SetViewValue or a part copy.
                    base.Copy(aModel);
                }
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }
    }
}

/*
 * Extends JW_SeniorSupremeGoods as a bindable row model that holds raw report, linked and error
 * data beside V-prefixed display properties whose setters call NotifyPropertyChanged. CopyRpt,
 * CopyUnion and CopyImageCell pull raw values from another instance, and SetViewValue turns them
 * into display text: numbers are formatted, enums are mapped through GetAttachBinderData, and
 * error codes are resolved into messages. Copy chains base.Copy, the three partial copies and then
 * SetViewValue, so the display fields are rebuilt from the values just copied. Every method
 * catches and logs its own exceptions instead of throwing, so a failure can leave properties
 * partly updated.
 */
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace Editor.Domain.EditorDB
{
    public partial class MSeniorSupremeGoods : JW_SeniorSupremeGoods
    {


        #region 报表数据

        /// <summary>
        /// Raw report metrics are plain auto-properties without change notification, so bound views
        /// only see them after ShowRptData writes the matching V-prefixed strings.
        /// </summary>
        public long RClick { get; set; }
        public double RCost { get; set; }
        public double RCpc { get; set; }
        public double RCtr { get; set; }
        public long RImpression { get; set; }

        /// <summary>
        /// Each display property passes its own name to NotifyPropertyChanged; a renamed property
        /// needs the same string renamed with it.
        /// </summary>
        private string _VRClick;
        public string VRClick
        {
            get { return _VRClick; }
            set
            {
                _VRClick = value;
                NotifyPropertyChanged("VRClick");
            }
        }

        private string _VRCost;
        public string VRCost
        {
            get { return _VRCost; }
            set
            {
                _VRCost = value;
                NotifyPropertyChanged("VRCost");
            }
        }

        private string _VRCpc;
        public string VRCpc
        {
            get { return _VRCpc; }
            set
            {
                _VRCpc = value;
                NotifyPropertyChanged("VRCpc");
            }
        }

        private string _VRCtr;
        public string VRCtr
        {
            get { return _VRCtr; }
            set
            {
                _VRCtr = value;
                NotifyPropertyChanged("VRCtr");
            }
        }

        private string _VRImpression;
        public string VRImpression
        {
            get { return _VRImpression; }
            set
            {
                _VRImpression = value;
                NotifyPropertyChanged("VRImpression");
            }
        }

        /// <summary>
        /// Copies only the raw metrics; the display strings stay stale until SetViewValue runs. A
        /// null source is ignored and leaves the current values in place.
        /// </summary>
        public void CopyRpt(MSeniorSupremeGoods aModel)
        {
            // 报表数据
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
        #region

        /// <summary>
        /// 展现数据
        /// </summary>
        private void ShowRptData()
        {
            try
            {
                VRClick = RClick.ToString();
                // Cost and CPC are shown with exactly two decimals, clicks and impressions as
                // whole numbers.
                VRCost = RCost.ToString("F2");
                VRImpression = RImpression.ToString();

                VRCpc = RCpc.ToString("F2");
                // RCtr 展示点击率 -> ctr
                if (RCtr == 0)
                {
                    // An exact zero is caught before the division, so it shows as "0%" rather than
                    // going through the "<0.01%" branch.
                    VRCtr = "0%";
                }
                else
                {
                    // RCtr is stored scaled by MyTools.CtrMultiples; dividing by it gives the
                    // ratio and multiplying by 100 gives a percentage, e.g. a ratio of 0.1234
                    // becomes 12.34.
                    double multiples = (RCtr / MyTools.CtrMultiples) * 100;
                    // Any non-zero percentage under 0.01, including a negative one, is shown as
                    // "<0.01%" instead of rounding down to zero.
                    if (multiples < 0.01)
                    {
                        VRCtr = "<0.01%";
                    }
                    else
                    {
                        // Rounds to two decimals by formatting with F2 and parsing the result
                        // back, then the plain ToString drops trailing zeros, e.g. 12.50 is shown
                        // as "12.5%".
                        multiples = MyConvert.ToDouble(multiples.ToString("F2"));
                        // Caps the display at 100 so an out-of-range RCtr never shows more than
                        // "100%".
                        if (multiples > 100)
                        {
                            multiples = 100;
                        }
                        VRCtr = multiples.ToString() + "%";
                    }
                }
            }
            catch (Exception ex)
            {

                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion
        #endregion

        #region 联动数据

        /// <summary>
        /// Names and pause states of the linked G and P records; like the report metrics, these raw
        /// values do not notify and are turned into text by ShowUnionData.
        /// </summary>
        public string GName { get; set; }
        public EPause GPause { get; set; }
        public string PName { get; set; }
        public EPause PPause { get; set; }

        private string _VGName;
        public string VGName
        {
            get { return _VGName; }
            set
            {
                _VGName = value;
                NotifyPropertyChanged("VGName");
            }
        }

        private string _VGPause;
        public string VGPause
        {
            get { return _VGPause; }
            set
            {
                _VGPause = value;
                NotifyPropertyChanged("VGPause");
            }
        }

        private string _VPName;
        public string VPName
        {
            get { return _VPName; }
            set
            {
                _VPName = value;
                NotifyPropertyChanged("VPName");
            }
        }

        private string _VPPause;
        public string VPPause
        {
            get { return _VPPause; }
            set
            {
                _VPPause = value;
                NotifyPropertyChanged("VPPause");
            }
        }

        public EOnlineStatus PPlanOnlineStatus { get; set; }

        private string _VPPlanOnlineStatus;
        public string VPPlanOnlineStatus
        {
            get { return _VPPlanOnlineStatus; }
            set
            {
                _VPPlanOnlineStatus = value;
                NotifyPropertyChanged("VPPlanOnlineStatus");
            }
        }

        public EOnlineStatus GGroupOnlineStatus { get; set; }

        private string _VGGroupOnlineStatus;
        public string VGGroupOnlineStatus
        {
            get { return _VGGroupOnlineStatus; }
            set
            {
                _VGGroupOnlineStatus = value;
                NotifyPropertyChanged("VGGroupOnlineStatus");
            }
        }

        /// <summary>
        /// Colour flag for the G status: 0 when GGroupOnlineStatus is Group_Effective, otherwise 1.
        /// It is set in both CopyUnion and ShowUnionData.
        /// </summary>
        private int _VGGroupOnlineStatusColor;
        public int VGGroupOnlineStatusColor
        {
            get { return _VGGroupOnlineStatusColor; }
            set
            {
                _VGGroupOnlineStatusColor = value;
                NotifyPropertyChanged("VGGroupOnlineStatusColor");
            }
        }

        /// <summary>
        /// Copies the linked values and sets the colour flag at once, but the name, pause and
        /// status strings wait for ShowUnionData. A null source changes nothing.
        /// </summary>
        public void CopyUnion(MSeniorSupremeGoods aModel)
        {
            // 联动数据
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
        #region

        /// <summary>
        /// 展示联动数据
        /// </summary>
        private void ShowUnionData()
        {
            try
            {
                // A null name is normalised to an empty string, so the bound text is never null.
                if (string.IsNullOrEmpty(GName))
                {
                    VGName = "";
                }
                else
                {
                    VGName = GName;
                }
                // Pause enums are turned into their display text with GetAttachBinderData; the
                // same call is used for the status enums below.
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
        #endregion

        #endregion

        #region 错误

        /// <summary>
        /// VErrorImage holds the newline-joined error messages built by ShowErrorMsg, and VTagImage
        /// holds Tag cast to int.
        /// </summary>
        private string _VErrorImage;
        public string VErrorImage
        {
            get { return _VErrorImage; }
            set
            {
                _VErrorImage = value;
                NotifyPropertyChanged("VErrorImage");
            }
        }

        private int _VTagImage;
        public int VTagImage
        {
            get { return _VTagImage; }
            set
            {
                _VTagImage = value;
                NotifyPropertyChanged("VTagImage");
            }
        }

        /// <summary>
        /// Copies the already-built error display values directly; within Copy they are then
        /// rebuilt by ShowErrorMsg from the copied status fields.
        /// </summary>
        public void CopyImageCell(MSeniorSupremeGoods aModel)
        {
            // 错误数据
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

        #region

        /// <summary>
        /// 展示错误 
        /// </summary>
        private void ShowErrorMsg()
        {
            // 组装错误
            try
            {
                // Collects one line per error from three sources in a fixed order: local errors,
                // then conflict, then repeat.
                StringBuilder sb = new StringBuilder(1024);

                // 本地错误
                List<LocalStatusModel> lsLSM = JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);
                // LocalStatus is parsed as a JSON list, and each entry's ErrorCode is resolved to
                // a message through ErrorManager. A null or empty list adds nothing; if parsing
                // throws, the catch logs it and the previous VErrorImage stays in place.
                if (lsLSM != null && lsLSM.Count > 0)
                {
                    foreach (LocalStatusModel tmp in lsLSM)
                    {
                        string errorMsg = ErrorManager.GetValidationResult(tmp.ErrorCode).Message;
                        sb.AppendLine(errorMsg);
                    }
                }

                // 冲突
                if (ConflictsStatus != 0)
                {
                    // A status of 0 means no conflict or repeat; any other value is treated as an
                    // error code and its message is appended.
                    string errorMsg = ErrorManager.GetValidationResult(ConflictsStatus).Message;
                    sb.AppendLine(errorMsg);
                }

                // 重复
                if (RepeatStatus != 0)
                {
                    string errorMsg = ErrorManager.GetValidationResult(RepeatStatus).Message;
                    sb.AppendLine(errorMsg);
                }

                // AppendLine leaves a trailing newline after the last message, and the result is
                // an empty string when there are no errors.
                VErrorImage = sb.ToString();
                VTagImage = (int)Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }

        }
        #endregion
        #endregion
        #region

        /// <summary>
        /// 是否被操作中
        /// </summary>
        private bool _ProSelected;
        /// <summary>
        /// Flag raised for binding while the row is being worked on; nothing in this class reads
        /// it.
        /// </summary>
        public bool ProSelected
        {
            get { return _ProSelected; }
            set
            {
                _ProSelected = value;
                NotifyPropertyChanged("ProSelected");
            }
        }


        /// <summary>
        /// 修改列
        /// </summary>
        private List<ModfColumn> _Modfs;
        /// <summary>
        /// Created lazily so callers can add entries without a null check; assigning null only
        /// lasts until the next get, which replaces it with a new empty list.
        /// </summary>
        public List<ModfColumn> Modfs
        {
            get
            {
                if (_Modfs == null)
                {
                    _Modfs = new List<ModfColumn>();
                }
                return _Modfs;
            }
            set
            {
                _Modfs = value;
            }
        }

        private string _VContent;
        public string VContent
        {
            get { return _VContent; }
            set
            {
                _VContent = value;
                NotifyPropertyChanged("VContent");
            }
        }

        private string _VLastUpdateTime;
        public string VLastUpdateTime
        {
            get { return _VLastUpdateTime; }
            set
            {
                _VLastUpdateTime = value;
                NotifyPropertyChanged("VLastUpdateTime");
            }
        }

        private string _VOnlineStatus;
        public string VOnlineStatus
        {
            get { return _VOnlineStatus; }
            set
            {
                _VOnlineStatus = value;
                NotifyPropertyChanged("VOnlineStatus");
            }
        }

        private string _VID;
        public string VID
        {
            get { return _VID; }
            set
            {
                _VID = value;
                NotifyPropertyChanged("VID");
            }
        }

        private int _VOnlineStatusColor;
        public int VOnlineStatusColor
        {
            get { return _VOnlineStatusColor; }
            set
            {
                _VOnlineStatusColor = value;
                NotifyPropertyChanged("VOnlineStatusColor");
            }
        }

        private string _VPause;
        public string VPause
        {
            get { return _VPause; }
            set
            {
                _VPause = value;
                NotifyPropertyChanged("VPause");
            }
        }

        /// <summary>
        /// Copies only the base fields; report, linked and error data and all display strings are
        /// left untouched.
        /// </summary>
        public void BaseCopy(MSeniorSupremeGoods aModel)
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
        /// base.Copy runs first and SetViewValue last, so every display string is derived from the
        /// values just copied rather than from stale ones.
        /// </summary>
        public void Copy(MSeniorSupremeGoods aModel)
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
        /// Can be called on its own after raw fields change. Each Show step has its own try/catch,
        /// so a failure in one step does not stop the steps after it.
        /// </summary>
        public void SetViewValue()
        {
            try
            {
                ShowRptData();
                ShowUnionData();
                ShowErrorMsg();
                // Same colour convention as the G status: 0 only for Template_Effective, 1 for any
                // other status.
                if (OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }
                // The timestamp is formatted with the shared DafaultValueConfig.UpdateTimeFormat,
                // so every row uses the same date layout.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                // VContent gets the same value for every instance, taken from
                // EDataType.SeniorBooking rather than from any field of this row.
                VContent = EDataType.SeniorBooking.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();
                // An ID of 0 is shown as the placeholder "无" instead of "0".
                if (ID == 0)
                {
                    VID = "无";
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

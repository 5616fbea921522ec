/*
 * Holds one list row: raw report figures, group and plan names and statuses, and display strings
 * whose setters call NotifyPropertyChanged with their own name. SetViewValue rebuilds the display
 * values by running RptValue, ExtentionValue and ImageCellValue in turn, then formats the row's
 * ID, update time, pause and online status. Copy takes base fields, report numbers, union fields
 * and error cells from another row and then calls SetViewValue, so the display follows the copied
 * raw data. BaseCopy copies only base fields and refreshes nothing. Each method catches and logs
 * its own exceptions, so a failure mid-way keeps the assignments made before it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Pro.Common;
using Editor.Domain.Error;
using Editor.Domain.Common;
using Editor.Domain.Config;
namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 对应列表中一行的模型
    /// </summary>
    public class MLists : JW_Lists
    {
        /// <summary>
        ///点击
        /// </summary>
        public long RClick { get; set; }

        /// <summary>
        /// 花费
        /// </summary>
        public double RCost { get; set; }

        /// <summary>
        /// 展現
        /// </summary>
        public long RImpression { get; set; }

        /// <summary>
        /// CPC
        /// </summary>
        public double RCpc { get; set; }

        /// <summary>
        /// CTR
        /// </summary>
        public double RCtr { get; set; }

        /// <summary>
        ///点击
        /// </summary>
        private String _VRClick;
        /// <summary>
        /// Display text for RClick, filled only by RptValue; it goes stale after RClick changes
        /// until RptValue runs again through SetViewValue.
        /// </summary>
        public String VRClick
        {
            get { return _VRClick; }
            set { _VRClick = value; NotifyPropertyChanged(nameof(VRClick)); }
        }

        /// <summary>
        /// 花费
        /// </summary>
        private String _VRCost;
        public String VRCost
        {
            get { return _VRCost; }
            set { _VRCost = value; NotifyPropertyChanged(nameof(VRCost)); }
        }

        /// <summary>
        /// 展現
        /// </summary>
        private String _VRImpression;
        public String VRImpression
        {
            get { return _VRImpression; }
            set { _VRImpression = value; NotifyPropertyChanged(nameof(VRImpression)); }
        }

        /// <summary>
        /// CPC
        /// </summary>
        private String _VRCpc;
        public String VRCpc
        {
            get { return _VRCpc; }
            set { _VRCpc = value; NotifyPropertyChanged(nameof(VRCpc)); }
        }

        /// <summary>
        /// CTR
        /// </summary>
        private String _VRCtr;
        public String VRCtr
        {
            get { return _VRCtr; }
            set { _VRCtr = value; NotifyPropertyChanged(nameof(VRCtr)); }
        }

        /// <summary>
        /// Turns the five raw report numbers into display text. Counts use plain ToString, while
        /// cost and CPC use two fixed decimals, so a cost of 3.5 shows as "3.50". CTR has its own
        /// branches below.
        /// </summary>
        private void RptValue()
        {
            try
            {
                 
                    VRClick=RClick.ToString();
                    VRCost = RCost.ToString("F2");
                    VRImpression = RImpression.ToString();
                    VRCpc = RCpc.ToString("F2");

                    // A zero CTR skips the scaling and shows "0%" rather than "<0.01%".
                    if (RCtr == 0)
                    {
                        VRCtr = "0%";
                    }
                    else
                    {
                        // Divides by the shared CtrMultiples factor and multiplies by 100 to get a
                        // percentage.
                        double tempCtr = RCtr / Pro.Common.MyTools.CtrMultiples * 100;
                        // Any result below 0.01, negative values included, shows as "<0.01%"
                        // instead of a rounded "0%".
                        if (tempCtr < 0.01)
                        {
                            VRCtr = "<0.01%";
                        }
                        else
                        {
                            // Rounds to two decimals by formatting with "F2" and parsing the text
                            // back. For example, 12.3456 becomes "12.35" and then 12.35.
                            tempCtr = MyConvert.ToDouble(tempCtr.ToString("F2"));
                            // Caps the shown rate at 100, so a computed 150 displays as "100%".
                            if (tempCtr > 100)
                            {
                                tempCtr = 100;
                            }
                            // Concatenation uses the double's default text, so trailing zeros
                            // drop: 12.50 shows as "12.5%".
                            VRCtr = tempCtr + "%";
                        }

                    }

            }
            catch (System.Exception ex)
            {
                // Display fields set before the failure keep their new values, and the later ones
                // keep their old values.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Copies only the raw report numbers and does nothing when aModel is null. The V* display
        /// strings are not updated here, so a caller must run SetViewValue, as Copy does, for them
        /// to match.
        /// </summary>
        public void CopyRpt(MLists aModel)
        {
            try {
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
        /// 账户投放信息-文件：《广告数据》
        /// </summary>
		
		public string GName{ get; set; }

        /// <summary>
        ///账户投放信息-文件：《账户列表》
        /// </summary>
		 public CommEnum.EPause GPause { get; set; }
        /// <summary>
		/// 计划投放信息-文件：《广告数据》
        /// </summary>
		
		public string PName{ get; set; }

        /// <summary>
        ///计划投放信息-文件：《广告数据》
        /// </summary>
		 public CommEnum.EPause PPause { get; set; }   

        /// <summary>
        /// 账户投放信息-文件：《账户列表》
        /// </summary>
        private string _VGName;
        public string VGName
        {
            get { return _VGName; }
            set { _VGName = value; NotifyPropertyChanged(nameof(VGName)); }
        }

        /// <summary>
        ///账户投放信息-文件：《账户列表》
        /// </summary>
        private string _VGPause;
        public string VGPause
        {
            get { return _VGPause; }
            set { _VGPause = value; NotifyPropertyChanged(nameof(VGPause)); }
        }

        /// <summary>
        /// 计划投放信息-文件：《广告数据》
        /// </summary>
        private string _VPName;
        public string VPName
        {
            get { return _VPName; }
            set { _VPName = value; NotifyPropertyChanged(nameof(VPName)); }
        }

        /// <summary>
        ///计划投放信息-文件：《广告数据》
        /// </summary>
        private string _VPPause;
        public string VPPause
        {
            get { return _VPPause; }
            set { _VPPause = value; NotifyPropertyChanged(nameof(VPPause)); }
        }

        public CommEnum.EOnlineStatus PPlanOnlineStatus { get; set; }
        
        private string _VPPlanOnlineStatus;
        public string VPPlanOnlineStatus
        {
            get { return _VPPlanOnlineStatus; }
            set { _VPPlanOnlineStatus = value; NotifyPropertyChanged(nameof(VPPlanOnlineStatus)); }
        }

        public CommEnum.EOnlineStatus GGroupOnlineStatus { get; set; }
        
        private string _VGGroupOnlineStatus;
        public string VGGroupOnlineStatus
        {
            get { return _VGGroupOnlineStatus; }
            set { _VGGroupOnlineStatus = value; NotifyPropertyChanged(nameof(VGGroupOnlineStatus)); }
        }

     private int _VGGroupOnlineStatusColor;
     public int VGGroupOnlineStatusColor
        {
            get { return _VGGroupOnlineStatusColor; }
            set { _VGGroupOnlineStatusColor = value; NotifyPropertyChanged(nameof(VGGroupOnlineStatusColor)); }
        }
     
        /// <summary>
        /// Builds the group and plan display text. Null names become empty strings, and each enum
        /// status is turned into text by GetAttachBinderData.
        /// </summary>
        private void ExtentionValue()
        {
            try
            {
                if (string.IsNullOrEmpty(GName))
                {
                    VGName = "";
                }
                else {
                    VGName = GName;
                }

                // The pause and online-status strings come from the enum values as they stand, so
                // the enums must be set before this runs.
                VGPause =this.GPause.GetAttachBinderData();

                if (string.IsNullOrEmpty(PName))
                {
                    VPName = "";
                }
                else
                {
                    VPName = PName;
                }
                 
                VPPause =this.PPause.GetAttachBinderData();

                VPPlanOnlineStatus = this.PPlanOnlineStatus.GetAttachBinderData();

                VGGroupOnlineStatus = this.GGroupOnlineStatus.GetAttachBinderData();

                // Color code 0 marks an effective group and 1 marks every other status. CopyUnion
                // sets the same color with the same rule.
                if (this.GGroupOnlineStatus == CommEnum.EOnlineStatus.Group_Effective)
                {
                    VGGroupOnlineStatusColor = 0;
                }
                else
                {
                    VGGroupOnlineStatusColor = 1;
                }
            }
            catch (System.Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Copies the group and plan names and statuses from aModel and ignores null. It does not
        /// rebuild VGName, VPName or the status strings; it sets only the group color, so the other
        /// display text waits for SetViewValue.
        /// </summary>
        public void CopyUnion(MLists aModel)
        {
            try {
                if (aModel != null)
                {
				    GName = aModel.GName;
				    GPause = aModel.GPause;

				    PName = aModel.PName;
				    PPause = aModel.PPause;
                    PPlanOnlineStatus = aModel.PPlanOnlineStatus;
                    GGroupOnlineStatus = aModel.GGroupOnlineStatus;
                    // Sets the color here as well, so a row refreshed through CopyUnion alone
                    // still gets a color that matches the copied group status.
                    if (this.GGroupOnlineStatus == CommEnum.EOnlineStatus.Group_Effective)
                    {
                        VGGroupOnlineStatusColor = 0;
                    }
                    else
                    {
                        VGGroupOnlineStatusColor = 1;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        private string _VErrorImage;
        public string VErrorImage
        {
            get { return _VErrorImage; }
            set { _VErrorImage = value; NotifyPropertyChanged(nameof(VErrorImage)); }
        }

        private int _VTagImage;
        public int VTagImage
        {
            get { return _VTagImage; }
            set { _VTagImage = value; NotifyPropertyChanged(nameof(VTagImage)); }
        }

        /// <summary>
        /// Collects one message line for each error that applies to the row and stores the whole
        /// text in VErrorImage. It also stores the numeric Tag in VTagImage. When there are no
        /// errors, VErrorImage becomes an empty string.
        /// </summary>
        private void ImageCellValue()
        {
            try
            {
                StringBuilder aError = new StringBuilder(1024);
                // LocalStatus holds a JSON list of local errors. A null result or an empty list
                // adds nothing. Each entry's ErrorCode is looked up through ErrorManager, in list
                // order.
                var localErrors = Editor.Domain.Common.JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);
                if (localErrors != null && localErrors.Count > 0)
                {
                    foreach (LocalStatusModel item in localErrors)
                    {
                        var result = ErrorManager.GetValidationResult(item.ErrorCode);
                        string message = result.Message;
                        aError.AppendLine(message);
                    }
                }
                // A zero ConflictsStatus or RepeatStatus means no such error. A non-zero code adds
                // its message after the local errors, with conflicts first and repeats second.
                if (this.ConflictsStatus != 0)
                {
                    var result = ErrorManager.GetValidationResult(this.ConflictsStatus);
                    string message = result.Message;
                    aError.AppendLine(message);
                }
                if (this.RepeatStatus != 0)
                {
                    var result = ErrorManager.GetValidationResult(this.RepeatStatus);
                    string message = result.Message;
                    aError.AppendLine(message);
                }
                // The text is assigned only after every lookup succeeds, so an exception above
                // leaves the previous VErrorImage in place.
                this.VErrorImage = aError.ToString();
                this.VTagImage = (int)this.Tag;
            }
            catch (System.Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Copies the already built error text and tag number from aModel. It does not recompute
        /// them from LocalStatus, ConflictsStatus, RepeatStatus or Tag, and it ignores a null
        /// aModel.
        /// </summary>
        public void CopyImageCell(MLists aModel)
        {
            try {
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

        /// <summary>
        /// 是否选中
        /// </summary>
        private bool _ProSelected;
        public bool ProSelected
        {
            get { return _ProSelected; }
            set { _ProSelected = value; NotifyPropertyChanged("ProSelected"); }
        }
        /// <summary>
        /// 修改字段集合
        /// </summary>
        private List<ModfColumn> _Modfs;
        /// <summary>
        /// Creates an empty list the first time it is read. A null set here is replaced by a new
        /// empty list on the next read, so readers never get null.
        /// </summary>
        public List<ModfColumn> Modfs
        {
            get
            {
                if (_Modfs == null) _Modfs = new List<ModfColumn>();
                return _Modfs;
            }
            set
            {
                _Modfs = value;
            }
        }
        /// <summary>
        /// 在线状态颜色
        /// </summary>
        private int _VOnlineStatusColor;
        public int VOnlineStatusColor
        {
            get { return _VOnlineStatusColor; }
            set { _VOnlineStatusColor = value; NotifyPropertyChanged(nameof(VOnlineStatusColor)); }
        }

        private string _VLastUpdateTime;
        public string VLastUpdateTime
        {
            get { return _VLastUpdateTime; }
            set { _VLastUpdateTime = value; NotifyPropertyChanged(nameof(VLastUpdateTime)); }
        }

        private string _VID;
        public string VID
        {
            get { return _VID; }
            set { _VID = value; NotifyPropertyChanged(nameof(VID)); }
        }
        private string _VOnlineStatus;
        public string VOnlineStatus
        {
            get { return _VOnlineStatus; }
            set { _VOnlineStatus = value; NotifyPropertyChanged(nameof(VOnlineStatus)); }
        }
        private string _VPause;
        public string VPause
        {
            get { return _VPause; }
            set { _VPause = value; NotifyPropertyChanged(nameof(VPause)); }
        }

        /// <summary>
        /// Rebuilds every display field from the current raw values. Raw fields must be filled
        /// first, whether by loading or by Copy. If one helper fails, it logs its own error and the
        /// steps after it still run.
        /// </summary>
        public void SetViewValue()
        {
            try
            {
                RptValue();
                ExtentionValue();
                ImageCellValue();

                // Color code 0 is used only for the FengWu_Passed status; every other status uses
                // 1.
                if (this.OnlineStatus == CommEnum.EOnlineStatus.FengWu_Passed)
                {
                    this.VOnlineStatusColor = 0;
                }
                else
                {
                    this.VOnlineStatusColor = 1;
                }

                // The time text uses the format from DafaultValueConfig, so changing that setting
                // changes every row's display.
                this.VLastUpdateTime = this.LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                this.VOnlineStatus = this.OnlineStatus.GetAttachBinderData();
                this.VPause =this.Pause.GetAttachBinderData();
                // An ID of 0 shows the fixed placeholder text instead of the number.
                if (this.ID == 0)
                {
                    this.VID = "自动获取";
                }
                else
                {
                    this.VID = this.ID.ToString();
                }
            }
            catch (System.Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// Copies all of aModel's state and then recomputes the display. The order matters:
        /// base.Copy and the three partial copies must finish before SetViewValue reads the raw
        /// fields. A null aModel leaves the row unchanged.
        /// </summary>
        public void Copy(MLists aModel)
        {
            try {
                if (aModel != null)
                {
                    base.Copy(aModel);

				    CopyRpt(aModel);
				    CopyUnion(aModel);
				    CopyImageCell(aModel);
                    // SetViewValue runs ImageCellValue, which replaces the error text and tag just
                    // copied by CopyImageCell with values computed from this row's own fields.
                    SetViewValue();
                }
            }
            catch (System.Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Copies only the base fields from a non-null aModel. Report numbers, union fields, error
        /// cells and all display strings stay as they were until SetViewValue runs.
        /// </summary>
        public void BaseCopy(MLists aModel)
        {
            try {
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

        
    }

    /// <summary>
    /// 对应列表中一行的模型 报表数据
    /// </summary>
    public class MListsRpt : JW_ListsRpt
    {
    }
}

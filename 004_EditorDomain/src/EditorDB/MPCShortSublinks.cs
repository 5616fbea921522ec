/*
 * Extends the JW_PCShortSublinks record with display-ready string and integer properties for data
 * binding. Raw values (the report numbers, the G and P names, pauses and online statuses, plus
 * inherited status, tag, time and ID fields) become formatted text and 0/1 color flags through
 * SetViewValue, which runs three private helpers and then fills the remaining display fields. Copy
 * takes the base fields and this class's extra raw fields from another instance and then calls
 * SetViewValue. Callers who change raw values directly must call SetViewValue afterwards, or the
 * bound view keeps showing the old text.
 */
namespace Editor.Domain.EditorDB
{
    using System;

    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Text;

    using Editor.Domain.Common;
    using Editor.Domain.CommEnum;
    using Editor.Domain.Config;
    using Editor.Domain.Error;

    using Pro.Common;

    using Jw.Common;
    using Privonex.MainSDK.V2;


    public class MPCShortSublinks : JW_PCShortSublinks
    {
        #region 展现数据模型属性

        /// <summary>
        /// Backing fields for the display properties below; each one except mModfs is written only
        /// through its property's setter, so every change raises a notification.
        /// </summary>
        private string mVRClick;
        private string mVRCost;
        private string mVRImpression;
        private string mVRCpc;
        private string mVRCtr;
        private string mVGName;
        private string mVGPause;
        private string mVPName;
        private string mVPPause;
        private string mVPPlanOnlineStatus;
        private string mVGGroupOnlineStatus;
        private int mVGGroupOnlineStatusColor;
        private string mVErrorImage;
        private int mVTagImage;
        private bool mProSelected;
        private List<ModfColumn> mModfs;
        private string mVLastUpdateTime;
        private string mVOnlineStatus;
        private string mVPause;
        private int mVOnlineStatusColor;
        private string mVID;

        /// <summary>
        /// Raw report numbers; setting them raises no notification, and their V-prefixed string
        /// forms change only when SetViewValue runs.
        /// </summary>
        public long RClick { get; set; }
        public double RCost { get; set; }
        public long RImpression { get; set; }
        public double RCpc { get; set; }
        public double RCtr { get; set; }

        /// <summary>
        /// Each display setter stores the value and then calls NotifyPropertyChanged with the
        /// property's own name; that name must match the property name exactly, or the binding will
        /// not refresh.
        /// </summary>
        public string VRClick
        {
            get { return this.mVRClick; }
            set
            {
                this.mVRClick = value;
                this.NotifyPropertyChanged("VRClick");
            }
        }
        public string VRCost
        {
            get { return this.mVRCost; }
            set
            {
                this.mVRCost = value;
                this.NotifyPropertyChanged("VRCost");
            }
        }
        public string VRImpression
        {
            get { return this.mVRImpression; }
            set
            {
                this.mVRImpression = value;
                this.NotifyPropertyChanged("VRImpression");
            }
        }
        public string VRCpc
        {
            get { return this.mVRCpc; }
            set
            {
                this.mVRCpc = value;
                this.NotifyPropertyChanged("VRCpc");
            }
        }
        public string VRCtr
        {
            get { return this.mVRCtr; }
            set
            {
                this.mVRCtr = value;
                this.NotifyPropertyChanged("VRCtr");
            }
        }
        /// <summary>
        /// 为展示绑定赋值
        /// </summary>
        private void SetReportFormatDataToView()
        {
            try
            {
                // Counts are shown as plain integers, while cost and CPC are shown with two
                // decimals ("f2"), so 3.456 becomes "3.46".
                this.VRClick = this.RClick.ToString();
                this.VRCost = this.RCost.ToString("f2");
                this.VRImpression = this.RImpression.ToString();
                this.VRCpc = this.RCpc.ToString("f2");

                // A zero CTR skips the division and shows a fixed "0.00%".
                if (this.RCtr == 0)
                {
                    this.VRCtr = "0.00%";
                }
                else
                {
                    // RCtr is stored scaled by MyTools.CtrMultiples, so it is divided back out and
                    // multiplied by 100 to get a percentage. Anything under 0.01, including
                    // negative values, shows as "<0.01%".
                    double aResult = (this.RCtr / (MyTools.CtrMultiples)) * 100;
                    if (aResult < 0.01)
                    {
                        this.VRCtr = "<0.01%";
                    }
                    else
                    {
                        // Rounds to two decimals by formatting and parsing back, then caps the
                        // result at 100. Because the final ToString() uses the default format,
                        // trailing zeros drop: 12.50 is shown as "12.5%".
                        aResult = MyConvert.ToDouble(aResult.ToString("f2"));
                        if (aResult > 100)
                        {
                            aResult = 100;
                        }
                        this.VRCtr = aResult.ToString() + "%";
                    }
                }
            }
            catch (Exception aex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(aex);
            }
        }
        /// <summary>
        /// Copies only the five raw report numbers, not their display strings; a null source is
        /// ignored.
        /// </summary>
        public void CopyRpt(MPCShortSublinks aModel)
        {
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
            catch (Exception aex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(aex);
            }
        }

        /// <summary>
        /// Raw name and pause values for the G and P entries; their display forms come from
        /// SetUnionDataToView.
        /// </summary>
        public string GName { get; set; }
        public EPause GPause { get; set; }

        public string PName { get; set; }
        public EPause PPause { get; set; }

        public string VGName
        {
            get { return this.mVGName; }
            set
            {
                this.mVGName = value;
                this.NotifyPropertyChanged("VGName");
            }
        }
        public string VGPause
        {
            get { return this.mVGPause; }
            set
            {
                this.mVGPause = value;
                this.NotifyPropertyChanged("VGPause");
            }
        }

        public string VPName
        {
            get { return this.mVPName; }
            set
            {
                this.mVPName = value;
                this.NotifyPropertyChanged("VPName");
            }
        }
        public string VPPause
        {
            get { return this.mVPPause; }
            set
            {
                this.mVPPause = value;
                this.NotifyPropertyChanged("VPPause");
            }
        }
        public EOnlineStatus PPlanOnlineStatus { get; set; }
        public string VPPlanOnlineStatus
        {
            get { return this.mVPPlanOnlineStatus; }
            set
            {
                this.mVPPlanOnlineStatus = value;
                this.NotifyPropertyChanged("VPPlanOnlineStatus");
            }
        }
        public EOnlineStatus GGroupOnlineStatus { get; set; }
        public string VGGroupOnlineStatus
        {
            get { return this.mVGGroupOnlineStatus; }
            set
            {
                this.mVGGroupOnlineStatus = value;
                this.NotifyPropertyChanged("VGGroupOnlineStatus");
            }
        }
        public int VGGroupOnlineStatusColor
        {
            get { return this.mVGGroupOnlineStatusColor; }
            set
            {
                this.mVGGroupOnlineStatusColor = value;
                this.NotifyPropertyChanged("VGGroupOnlineStatusColor");
            }
        }
        /// <summary>
        /// Null or empty names become "" so bound cells never receive null. The color flag is 0
        /// only for Group_Effective and 1 for any other status, the same 0/1 scheme SetViewValue
        /// uses for VOnlineStatusColor.
        /// </summary>
        private void SetUnionDataToView()
        {
            try
            {
                if (string.IsNullOrEmpty(this.GName))
                {
                    this.VGName = "";
                }
                else
                {
                    this.VGName = this.GName;
                }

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
                if (this.GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                {
                    this.VGGroupOnlineStatusColor = 0;
                }
                else
                {
                    this.VGGroupOnlineStatusColor = 1;
                }
            }
            catch (Exception aex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(aex);
            }
        }
        /// <summary>
        /// Copies the raw G/P values and statuses and sets VGGroupOnlineStatusColor right away by
        /// the same Group_Effective rule. The other display strings wait for SetViewValue.
        /// </summary>
        public void CopyUnion(MPCShortSublinks aModel)
        {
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
            catch (Exception aex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(aex);
            }
        }

        public string VErrorImage
        {
            get { return this.mVErrorImage; }
            set
            {
                this.mVErrorImage = value;
                this.NotifyPropertyChanged("VErrorImage");
            }
        }
        public int VTagImage
        {
            get { return this.mVTagImage; }
            set
            {
                this.mVTagImage = value;
                this.NotifyPropertyChanged("VTagImage");
            }
        }
        /// <summary>
        /// Builds one line per message: first one line for each entry in the LocalStatus JSON, then
        /// the conflict and repeat messages when those codes are nonzero. No errors gives an empty
        /// string. Both display values are assigned only at the end, so if parsing or a lookup
        /// throws, the old VErrorImage and VTagImage stay.
        /// </summary>
        private void SetErrorAndTagImageToView()
        {
            try
            {
                StringBuilder stb = new StringBuilder(1024);

                var eObjs = Common.JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);
                if (eObjs != null && eObjs.Count > 0)
                {
                    foreach (var tObj in eObjs)
                    {
                        var valResult = ErrorManager.GetValidationResult(tObj.ErrorCode);
                        stb.AppendLine(valResult.Message);
                    }
                }

                if (this.ConflictsStatus != 0)
                {
                    var valResult = ErrorManager.GetValidationResult(this.ConflictsStatus);
                    stb.AppendLine(valResult.Message);
                }

                if (this.RepeatStatus != 0)
                {
                    var valResult = ErrorManager.GetValidationResult(this.RepeatStatus);
                    stb.AppendLine(valResult.Message);
                }

                VErrorImage = stb.ToString();
                // Tag is cast to its integer value for the image binding.
                VTagImage = (int)this.Tag;
            }
            catch (Exception aex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(aex);
            }
        }
        /// <summary>
        /// Copies the already-built display values instead of rebuilding them from status fields.
        /// </summary>
        public void CopyImageCell(MPCShortSublinks aModel)
        {
            try
            {
                if (aModel != null)
                {
                    this.VErrorImage = aModel.VErrorImage;
                    this.VTagImage = aModel.VTagImage;
                }
            }
            catch (Exception aex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(aex);
            }
        }

        public bool ProSelected
        {
            get { return this.mProSelected; }
            set
            {
                this.mProSelected = value;
                this.NotifyPropertyChanged("ProSelected");
            }
        }

        /// <summary>
        /// The getter creates an empty list on first access, even after the setter was given null,
        /// so it never returns null. Assigning a list raises no notification.
        /// </summary>
        public List<ModfColumn> Modfs
        {
            get
            {
                if (this.mModfs == null)
                {
                    this.mModfs = new List<ModfColumn>();
                }
                return this.mModfs;
            }
            set
            {
                this.mModfs = value;
            }
        }
        public int VOnlineStatusColor
        {
            get { return this.mVOnlineStatusColor; }
            set
            {
                this.mVOnlineStatusColor = value;
                this.NotifyPropertyChanged("VOnlineStatusColor");
            }
        }
        public string VLastUpdateTime
        {
            get { return this.mVLastUpdateTime; }
            set
            {
                this.mVLastUpdateTime = value;
                this.NotifyPropertyChanged("VLastUpdateTime");
            }
        }
        public string VID
        {
            get { return this.mVID; }
            set
            {
                this.mVID = value;
                this.NotifyPropertyChanged("VID");
            }
        }
        public string VOnlineStatus
        {
            get { return this.mVOnlineStatus; }
            set
            {
                this.mVOnlineStatus = value;
                this.NotifyPropertyChanged("VOnlineStatus");
            }
        }
        public string VPause
        {
            get { return this.mVPause; }
            set
            {
                this.mVPause = value;
                this.NotifyPropertyChanged("VPause");
            }
        }
        /// <summary>
        /// 为展示绑定赋值
        /// </summary>
        public void SetViewValue()
        {
            // Each helper catches its own exceptions, so one that fails does not stop the ones
            // after it or the assignments below.
            try
            {
                this.SetReportFormatDataToView();
                this.SetUnionDataToView();
                this.SetErrorAndTagImageToView();

                // 0 only for FengWu_Passed, 1 for any other online status.
                if (this.OnlineStatus == EOnlineStatus.FengWu_Passed)
                {
                    this.VOnlineStatusColor = 0;
                }
                else
                {
                    this.VOnlineStatusColor = 1;
                }

                // The time format comes from DafaultValueConfig.UpdateTimeFormat, so changing that
                // setting changes every row's displayed time.
                this.VLastUpdateTime = this.LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                this.VOnlineStatus = this.OnlineStatus.GetAttachBinderData();
                this.VPause = this.Pause.GetAttachBinderData();

                // ID 0 marks a record with no assigned ID; it shows a fixed label in place of the
                // number.
                if (this.ID == 0)
                {
                    this.VID = "新访客";
                }
                else
                {
                    this.VID = this.ID.ToString();
                }

            }
            catch (Exception aex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(aex);
            }
        }

        /// <summary>
        /// Order matters: the base fields and this class's raw values are copied first, and
        /// SetViewValue then rebuilds every display value from them. So VErrorImage and VTagImage
        /// end up derived from this object's status fields and Tag, not kept from CopyImageCell. A
        /// null source changes nothing.
        /// </summary>
        public void Copy(MPCShortSublinks aModel)
        {
            try
            {
                if (aModel != null)
                {
                    base.Copy(aModel);

                    this.CopyRpt(aModel);
                    this.CopyUnion(aModel);
                    this.CopyImageCell(aModel);

                    this.SetViewValue();
                }
            }
            catch (Exception aex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(aex);
            }
        }

        /// <summary>
        /// Copies only the base-class fields. The report numbers, G/P values and all display
        /// properties stay as they were until the caller copies or refreshes them.
        /// </summary>
        public void BaseCopy(MPCShortSublinks aModel)
        {
            try
            {
                if (aModel != null)
                {
                    base.Copy(aModel);
                }
            }
            catch (Exception aex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(aex);
            }
        }
        #endregion
    }
}

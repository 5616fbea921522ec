/*
 * Keeps a senior banner's raw figures and states next to display strings (the V-prefixed
 * properties) that raise NotifyPropertyChanged whenever they are set. SetViewValue is the public
 * step that rebuilds every display string from the raw values: report figures, group and plan
 * values, error and tag icons, then status colour, update time, content text, pause text and ID.
 * Copy pulls the base fields, report figures, group and plan values and icon cells from another
 * instance, then calls SetViewValue, so the display reflects the copied data. Each of its methods
 * catches and logs exceptions instead of throwing, so a failure midway leaves the properties
 * already set in place.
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
    public class MSeniorBanner : JW_SeniorBanner
    {
        /// <summary>
        /// Backing fields for the display properties; apart from _Modfs, each is assigned only
        /// inside its property setter, so every change fires a notification.
        /// </summary>
        private string _VRClick;
        private string _VRCost;
        private string _VRImpression;
        private string _VRCpc;
        private string _VRCtr;
        private string _VGName;
        private string _VGPause;
        private string _VPName;
        private string _VPPause;
        private string _VPPlanOnlineStatus;
        private string _VGGroupOnlineStatus;
        private int _VGGroupOnlineStatusColor;
        private string _VErrorImage;
        private int _VTagImage;
        private bool _ProSelected;
        private List<ModfColumn> _Modfs;
        private int _VOnlineStatusColor;
        private string _VLastUpdateTime;
        private string _VID;
        private string _VOnlineStatus;
        private string _VContent;
        private string _VPause;

        /// <summary>
        /// Raw daily report figures: CopyRpt copies them and SetRptViewValue formats them, and
        /// setting them directly does not refresh the display strings.
        /// </summary>
        public long RClick { get; set; }
        public double RCost { get; set; }
        public long RImpression { get; set; }
        public double RCpc { get; set; }
        public double RCtr { get; set; }
        /// <summary>
        /// Report display strings, filled by SetRptViewValue from the raw R properties.
        /// </summary>
        public string VRClick
        {
            get { return this._VRClick; }
            set
            {
                this._VRClick = value;
                this.NotifyPropertyChanged("VRClick");
            }
        }
        public string VRCost
        {
            get { return this._VRCost; }
            set
            {
                this._VRCost = value;
                this.NotifyPropertyChanged("VRCost");
            }
        }
        public string VRImpression
        {
            get { return this._VRImpression; }
            set
            {
                this._VRImpression = value;
                this.NotifyPropertyChanged("VRImpression");
            }
        }
        public string VRCpc
        {
            get { return this._VRCpc; }
            set
            {
                this._VRCpc = value;
                this.NotifyPropertyChanged("VRCpc");
            }
        }
        public string VRCtr
        {
            get { return this._VRCtr; }
            set
            {
                this._VRCtr = value;
                this.NotifyPropertyChanged("VRCtr");
            }
        }
        /// <summary>
        /// 设置日报的显示值
        /// </summary>
        private void SetRptViewValue()
        {
            try
            {
                this.VRClick = this.RClick.ToString();
                this.VRCost = this.RCost.ToString(DafaultValueConfig.CostFormat);
                this.VRImpression = this.RImpression.ToString();
                this.VRCpc = this.RCpc.ToString(DafaultValueConfig.CostFormat);
                // An exact zero shows as "0%" without going through the scaling and rounding
                // below.
                if (this.RCtr == 0)
                {
                    this.VRCtr = "0%";
                }
                else
                {
                    // RCtr is held scaled by MyTools.CtrMultiples; dividing by it and multiplying
                    // by 100 gives a percentage, so an RCtr equal to CtrMultiples yields 100.
                    double tempRCtr = this.RCtr / MyTools.CtrMultiples * 100;
                    // Any value under 0.01, negative ones included, shows as "<0.01%" rather than
                    // being rounded to zero.
                    if (tempRCtr < 0.01)
                    {
                        this.VRCtr = "<0.01%";
                    }
                    else
                    {
                        // Rounds by formatting with CostFormat and parsing back, so the number
                        // appended below keeps only that precision, written with default double
                        // formatting.
                        tempRCtr = MyConvert.ToDouble(tempRCtr.ToString(DafaultValueConfig.CostFormat));
                        // Caps the display at 100% when RCtr exceeds CtrMultiples.
                        if (tempRCtr > 100)
                        {
                            tempRCtr = 100;
                        }
                        this.VRCtr = tempRCtr + "%";
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged; display strings already assigned keep their new
                // values.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 复制日报
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyRpt(MSeniorBanner aModel)
        {
            try
            {
                // A null source leaves this instance unchanged; only raw figures are copied, so
                // the V strings stay stale until SetViewValue runs.
                if (null != aModel)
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
        /// <summary>
        /// Raw group and plan values, shown through VGName, VGPause, VPName and VPPause after
        /// SetUnionViewValue.
        /// </summary>
        public string GName { get; set; }
        public EPause GPause { get; set; }
        public string PName { get; set; }
        public EPause PPause { get; set; }
        public string VGName
        {
            get { return this._VGName; }
            set
            {
                this._VGName = value;
                this.NotifyPropertyChanged("VGName");
            }
        }
        public string VGPause
        {
            get { return this._VGPause; }
            set
            {
                this._VGPause = value;
                this.NotifyPropertyChanged("VGPause");
            }
        }
        public string VPName
        {
            get { return this._VPName; }
            set
            {
                this._VPName = value;
                this.NotifyPropertyChanged("VPName");
            }
        }
        public string VPPause
        {
            get { return this._VPPause; }
            set
            {
                this._VPPause = value;
                this.NotifyPropertyChanged("VPPause");
            }
        }
        public EOnlineStatus PPlanOnlineStatus { get; set; }
        public string VPPlanOnlineStatus
        {
            get { return this._VPPlanOnlineStatus; }
            set
            {
                this._VPPlanOnlineStatus = value;
                this.NotifyPropertyChanged("VPPlanOnlineStatus");
            }
        }
        public EOnlineStatus GGroupOnlineStatus { get; set; }
        public string VGGroupOnlineStatus
        {
            get { return this._VGGroupOnlineStatus; }
            set
            {
                this._VGGroupOnlineStatus = value;
                this.NotifyPropertyChanged("VGGroupOnlineStatus");
            }
        }
        public int VGGroupOnlineStatusColor
        {
            get { return this._VGGroupOnlineStatusColor; }
            set
            {
                this._VGGroupOnlineStatusColor = value;
                this.NotifyPropertyChanged("VGGroupOnlineStatusColor");
            }
        }
        /// <summary>
        /// 设置联合显示属性
        /// </summary>
        private void SetUnionViewValue()
        {
            try
            {
                // A null or empty name becomes an empty string, so the display name is never null.
                if (string.IsNullOrEmpty(this.GName))
                {
                    this.VGName = "";
                }
                else
                {
                    this.VGName = this.GName;
                }
                // Pause and online-status enums are turned into display text through
                // GetAttachBinderData.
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
                // Colour code 0 marks a group whose status is Group_Effective; every other status
                // gets 1.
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
        /// 复制联合显示属性
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyUnion(MSeniorBanner aModel)
        {
            try
            {
                if (null != aModel)
                {
                    this.GName = aModel.GName;
                    this.GPause = aModel.GPause;
                    this.PName = aModel.PName;
                    this.PPause = aModel.PPause;
                    this.PPlanOnlineStatus = aModel.PPlanOnlineStatus;
                    this.GGroupOnlineStatus = aModel.GGroupOnlineStatus;
                    // CopyUnion repeats the colour rule, so the group colour matches the copied
                    // status even before SetViewValue is called.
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
        public string VErrorImage
        {
            get { return this._VErrorImage; }
            set
            {
                this._VErrorImage = value;
                this.NotifyPropertyChanged("VErrorImage");
            }
        }
        public int VTagImage
        {
            get { return this._VTagImage; }
            set
            {
                this._VTagImage = value;
                this.NotifyPropertyChanged("VTagImage");
            }
        }
        /// <summary>
        /// 设置图标显示值
        /// </summary>
        private void SetImageViewValue()
        {
            try
            {
                StringBuilder content = new StringBuilder(1024);
                // LocalStatus is JSON holding a list of status entries; each entry adds its error
                // message on its own line, and a null or empty list adds nothing.
                List<LocalStatusModel> lsm = JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);
                if (lsm != null && lsm.Count > 0)
                {
                    foreach (LocalStatusModel item in lsm)
                    {
                        string message = ErrorManager.GetValidationResult(item.ErrorCode).Message;
                        content.AppendLine(message);
                    }
                }
                // A Default conflicts or repeat status adds no text; any other value is itself
                // used as the error code for the message lookup.
                if (this.ConflictsStatus != (int)EConflictsStatus.Default)
                {
                    string message = ErrorManager.GetValidationResult((long)this.ConflictsStatus).Message;
                    content.AppendLine(message);
                }
                if (this.RepeatStatus != (int)ERepeatStatus.Default)
                {
                    string message = ErrorManager.GetValidationResult((long)this.RepeatStatus).Message;
                    content.AppendLine(message);
                }
                // VErrorImage stays empty when no messages were collected; VTagImage holds Tag as
                // an integer.
                this.VErrorImage = content.ToString();
                this.VTagImage = (int)this.Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 复制图标显示属性
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyImageCell(MSeniorBanner aModel)
        {
            try
            {
                if (null != aModel)
                {
                    // Copies the computed icon values directly rather than the raw statuses they
                    // came from.
                    this.VErrorImage = aModel.VErrorImage;
                    this.VTagImage = aModel.VTagImage;
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        public bool ProSelected
        {
            get { return this._ProSelected; }
            set
            {
                this._ProSelected = value;
                this.NotifyPropertyChanged("ProSelected");
            }
        }
        /// <summary>
        /// The getter creates an empty list on first read, or after null is set, so readers never
        /// get null; the setter sends no change notification.
        /// </summary>
        public List<ModfColumn> Modfs
        {
            get
            {
                if (this._Modfs == null)
                {
                    return this._Modfs = new List<ModfColumn>();
                }
                return this._Modfs;
            }
            set { this._Modfs = value; }
        }
        public int VOnlineStatusColor
        {
            get { return this._VOnlineStatusColor; }
            set
            {
                this._VOnlineStatusColor = value;
                this.NotifyPropertyChanged("VOnlineStatusColor");
            }
        }
        public string VLastUpdateTime
        {
            get { return this._VLastUpdateTime; }
            set
            {
                this._VLastUpdateTime = value;
                this.NotifyPropertyChanged("VLastUpdateTime");
            }
        }
        public string VID
        {
            get { return this._VID; }
            set
            {
                this._VID = value;
                this.NotifyPropertyChanged("VID");
            }
        }
        public string VOnlineStatus
        {
            get { return this._VOnlineStatus; }
            set
            {
                this._VOnlineStatus = value;
                this.NotifyPropertyChanged("VOnlineStatus");
            }
        }

        public string VContent
        {
            get { return this._VContent; }
            set
            {
                this._VContent = value;
                this.NotifyPropertyChanged("VContent");
            }
        }
        public string VPause
        {
            get { return this._VPause; }
            set
            {
                this._VPause = value;
                this.NotifyPropertyChanged("VPause");
            }
        }


        /// <summary>
        /// 设置显示值
        /// </summary>
        public void SetViewValue()
        {
            try
            {
                // Each helper catches its own exceptions, so a failure in one does not stop the
                // ones after it.
                this.SetRptViewValue();
                this.SetUnionViewValue();
                this.SetImageViewValue();
                // Colour code 0 when the banner's own status is Template_Effective, 1 otherwise.
                if (this.OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    this.VOnlineStatusColor = 0;
                }
                else
                {
                    this.VOnlineStatusColor = 1;
                }
                this.VLastUpdateTime = this.LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                this.VOnlineStatus = this.OnlineStatus.GetAttachBinderData();
                // Every instance gets the same content text, taken from EDataType.SeniorBanner.
                this.VContent = EDataType.SeniorBanner.GetAttachBinderData();
                this.VPause = this.Pause.GetAttachBinderData();
                // An ID of 0 displays as "无" instead of the digit.
                if (this.ID == 0)
                {
                    this.VID = "无";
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
        /// 复制
        /// </summary>
        /// <param name="aModel"></param>
        public void Copy(MSeniorBanner aModel)
        {
            try
            {
                if (null != aModel)
                {
                    // Base fields and raw values are copied first so SetViewValue can rebuild the
                    // display from them; the icon values copied by CopyImageCell are then
                    // recomputed by SetImageViewValue unless it fails.
                    this.BaseCopy(aModel);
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
        /// 基础属性复制
        /// </summary>
        /// <param name="aModel"></param>
        public void BaseCopy(MSeniorBanner aModel)
        {
            try
            {
                if (null != aModel)
                {
                    // Calls the JW_SeniorBanner implementation, not this class's Copy, which would
                    // start the whole copy sequence again.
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

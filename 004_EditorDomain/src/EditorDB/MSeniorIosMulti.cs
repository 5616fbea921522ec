/*
 * Wraps a JW_SeniorIosMulti row with report figures, group and plan data, error and tag data, and
 * string display properties built from them. Raw values (the R, G and P properties and the base
 * fields) are plain properties, while the V-prefixed display properties call NotifyPropertyChanged
 * on every set. SetViewValue turns raw values into display text in a fixed order. Copy pulls base,
 * report, union and image data from another instance and then calls SetViewValue. Every method
 * catches and logs its own exceptions, so a failure leaves the display fields set before it
 * updated and the later ones unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.Logging;
using Pro.Common;

namespace Editor.Domain.EditorDB
{
    public class MSeniorIosMulti : JW_SeniorIosMulti
    {
        #region 基础实体

        #region 报表数据
        /// <summary>
        /// Raw report totals; setting them raises no change notification, so the display text only
        /// follows once GetSetValue runs through SetViewValue or Copy.
        /// </summary>
        private long _RClick;
        public long RClick
        {
            get { return _RClick; }
            set { _RClick = value; }
        }

        private double _RCost;
        public double RCost
        {
            get { return _RCost; }
            set { _RCost = value; }
        }

        private long _RImpression;
        public long RImpression
        {
            get { return _RImpression; }
            set { _RImpression = value; }
        }

        private double _RCpc;
        public double RCpc
        {
            get { return _RCpc; }
            set { _RCpc = value; }
        }

        private double _RCtr;
        public double RCtr
        {
            get { return _RCtr; }
            set { _RCtr = value; }
        }
        #endregion

        #region 显示报表数据
        /// <summary>
        /// Display strings derived from the R figures by GetSetValue; each set raises
        /// NotifyPropertyChanged with the property's own name.
        /// </summary>
        private string _VRClick;
        public string VRClick
        {
            get { return _VRClick; }
            set { _VRClick = value; NotifyPropertyChanged("VRClick"); }
        }

        private string _VRCost;
        public string VRCost
        {
            get { return _VRCost; }
            set { _VRCost = value; NotifyPropertyChanged("VRCost"); }
        }

        private string _VRImpression;
        public string VRImpression
        {
            get { return _VRImpression; }
            set { _VRImpression = value; NotifyPropertyChanged("VRImpression"); }
        }

        private string _VRCpc;
        public string VRCpc
        {
            get { return _VRCpc; }
            set { _VRCpc = value; NotifyPropertyChanged("VRCpc"); }
        }

        private string _VRCtr;
        public string VRCtr
        {
            get { return _VRCtr; }
            set { _VRCtr = value; NotifyPropertyChanged("VRCtr"); }
        }

        /// <summary>
        /// Formats the R figures: click and impression counts as plain integers, cost and CPC with
        /// two decimals, and CTR as a percentage after dividing by MyTools.CtrMultiples.
        /// </summary>
        private void GetSetValue()
        {
            try
            {
                VRClick = RClick.ToString();
                VRCost = RCost.ToString("0.00");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("0.00");
                // A zero CTR shows as 0% without dividing.
                if (RCtr == 0)
                {
                    VRCtr = "0%";
                }
                else
                {
                    // Example: a ratio RCtr / CtrMultiples of 0.123456 gives ctr 12.3456.
                    double ctr = (RCtr / MyTools.CtrMultiples) * 100;
                    // Positive values under 0.01 percent display as <0.01%, and so does any
                    // negative value, since it also falls below 0.01.
                    if (ctr < 0.01)
                    {
                        VRCtr = "<0.01%";
                    }
                    else
                    {
                        // Rounds to two decimals by formatting and parsing back, so 12.3456
                        // becomes 12.35 and displays as 12.35%.
                        ctr = MyConvert.ToDouble(ctr.ToString("0.00"));
                        // Values above 100 are capped, so the display never goes past 100%.
                        if (ctr > 100)
                        {
                            ctr = 100;
                        }
                        VRCtr = ctr.ToString() + "%";
                    }
                }
            }
            catch (Exception err)
            {
                // The failure is only logged; display fields set before it keep their new text and
                // the rest keep their old text.
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }

        /// <summary>
        /// 拷贝报表数据
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyRpt(MSeniorIosMulti aModel)
        {
            try
            {
                // Copies only the raw R figures, and the V text is not refreshed until
                // SetViewValue runs; a null source leaves this instance unchanged.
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

        #region 联合数据

        #region 名称
        /// <summary>
        /// Group (G) and plan (P) names and pause states from joined data; plain properties that
        /// raise no notification.
        /// </summary>
        private string _GName;
        public string GName
        {
            get { return _GName; }
            set { _GName = value; }
        }

        private EPause _GPause;
        public EPause GPause
        {
            get { return _GPause; }
            set { _GPause = value; }
        }

        private string _PName;
        public string PName
        {
            get { return _PName; }
            set { _PName = value; }
        }

        private EPause _PPause;
        public EPause PPause
        {
            get { return _PPause; }
            set { _PPause = value; }
        }
        #endregion

        #region 显示名称
        /// <summary>
        /// Display forms of the group and plan fields, filled by GetSetUnionValue.
        /// </summary>
        private string _VGName;
        public string VGName
        {
            get { return _VGName; }
            set { _VGName = value; NotifyPropertyChanged("VGName"); }
        }

        private string _VGPause;
        public string VGPause
        {
            get { return _VGPause; }
            set { _VGPause = value; NotifyPropertyChanged("VGPause"); }
        }

        private string _VPName;
        public string VPName
        {
            get { return _VPName; }
            set { _VPName = value; NotifyPropertyChanged("VPName"); }
        }

        private string _VPPause;
        public string VPPause
        {
            get { return _VPPause; }
            set { _VPPause = value; NotifyPropertyChanged("VPPause"); }
        }

        private EOnlineStatus _PPlanOnlineStatus;
        /// <summary>
        /// 联合数据在线状态
        /// </summary>
        public EOnlineStatus PPlanOnlineStatus
        {
            get { return _PPlanOnlineStatus; }
            set { _PPlanOnlineStatus = value; }
        }

        private string _VPPlanOnlineStatus;
        public string VPPlanOnlineStatus
        {
            get { return _VPPlanOnlineStatus; }
            set { _VPPlanOnlineStatus = value; NotifyPropertyChanged("VPPlanOnlineStatus"); }
        }

        private EOnlineStatus _GGroupOnlineStatus;
        /// <summary>
        /// 联合数据在线状态
        /// </summary>
        public EOnlineStatus GGroupOnlineStatus
        {
            get { return _GGroupOnlineStatus; }
            set { _GGroupOnlineStatus = value; }
        }

        private string _VGGroupOnlineStatus;
        public string VGGroupOnlineStatus
        {
            get { return _VGGroupOnlineStatus; }
            set { _VGGroupOnlineStatus = value; NotifyPropertyChanged("VGGroupOnlineStatus"); }
        }

        /// <summary>
        /// Set to 0 when GGroupOnlineStatus is Group_Effective and to 1 for any other status; both
        /// GetSetUnionValue and CopyUnion set it.
        /// </summary>
        private int _VGGroupOnlineStatusColor;
        /// <summary>
        /// 联合数据在线状态
        /// </summary>
        public int VGGroupOnlineStatusColor
        {
            get { return _VGGroupOnlineStatusColor; }
            set { _VGGroupOnlineStatusColor = value; NotifyPropertyChanged("VGGroupOnlineStatusColor"); }
        }
        #endregion

        /// <summary>
        /// Builds the group and plan display text, converting each enum value through
        /// GetAttachBinderData.
        /// </summary>
        private void GetSetUnionValue()
        {
            try
            {
                // Null and empty names both become an empty string, so VGName and VPName are never
                // null after this runs without error.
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
        /// 拷贝联合数据
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyUnion(MSeniorIosMulti aModel)
        {
            try
            {
                // Copies the raw group and plan fields and recomputes only
                // VGGroupOnlineStatusColor here; the other display strings wait for SetViewValue.
                if (aModel != null)
                {
                    this.GName = aModel.GName;
                    this.GPause = aModel.GPause;
                    this.PName = aModel.PName;
                    this.PPause = aModel.PPause;
                    this.PPlanOnlineStatus = aModel.PPlanOnlineStatus;
                    this.GGroupOnlineStatus = aModel.GGroupOnlineStatus;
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

        #region 错误状态图片
        private string _VErrorImage;
        /// <summary>
        /// 错误状态图片
        /// </summary>
        public string VErrorImage
        {
            get { return _VErrorImage; }
            set { _VErrorImage = value; NotifyPropertyChanged("VErrorImage"); }
        }

        private int _VTagImage;
        public int VTagImage
        {
            get { return _VTagImage; }
            set { _VTagImage = value; NotifyPropertyChanged("VTagImage"); }
        }

        /// <summary>
        /// Builds VErrorImage as a list of error messages, one per line, and VTagImage from Tag.
        /// </summary>
        private void AccountErrorOrTagImage()
        {
            try
            {
                StringBuilder builder = new StringBuilder(1024);

                // LocalStatus holds a JSON list of LocalStatusModel; each ErrorCode is looked up
                // in ErrorManager to get its message.
                List<LocalStatusModel> errors = JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);
                if (errors != null && errors.Count > 0)
                {
                    foreach (LocalStatusModel model in errors)
                    {
                        string errorName = ErrorManager.GetValidationResult(model.ErrorCode).Message;
                        // AppendLine ends each message with a newline, so a nonempty result ends
                        // in one, and no errors at all gives an empty string.
                        builder.AppendLine(errorName);
                    }
                }
                // A zero conflict or repeat status adds nothing; nonzero codes follow the local
                // errors, conflict before repeat.
                if (this.ConflictsStatus != 0)
                {
                    string errorName = ErrorManager.GetValidationResult(this.ConflictsStatus).Message;
                    builder.AppendLine(errorName);
                }
                if (this.RepeatStatus != 0)
                {
                    string errorName = ErrorManager.GetValidationResult(this.RepeatStatus).Message;
                    builder.AppendLine(errorName);
                }
                VErrorImage = builder.ToString();

                // Tag is cast to its integer value for the view.
                VTagImage = (int)this.Tag;
            }
            catch (Exception err)
            {
                // If deserialization or a message lookup fails, VErrorImage and VTagImage keep
                // their previous values.
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }

        /// <summary>
        /// 拷贝图标数据
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyImageCell(MSeniorIosMulti aModel)
        {
            try
            {
                // Copies the display values that were already computed; inside Copy, SetViewValue
                // then recomputes them from the copied base data.
                if (aModel != null)
                {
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

        #region 修改数字
        private bool _ProSelected;
        public bool ProSelected
        {
            get { return _ProSelected; }
            set { _ProSelected = value; NotifyPropertyChanged("ProSelected"); }
        }

        private List<ModfColumn> _Modfs;
        /// <summary>
        /// 已经变化的数字
        /// </summary>
        public List<ModfColumn> Modfs
        {
            get
            {
                // The getter never returns null: a missing list, including one set to null, is
                // replaced by a new empty list on the next read.
                if (this._Modfs == null)
                {
                    return this._Modfs = new List<ModfColumn>();
                }
                return _Modfs;
            }
            set { _Modfs = value; }
        }
        #endregion

        #region 显示数据
        /// <summary>
        /// 0 when OnlineStatus is Template_Effective, 1 otherwise; set in SetViewValue.
        /// </summary>
        private int _VOnlineStatusColor;
        public int VOnlineStatusColor
        {
            get { return _VOnlineStatusColor; }
            set { _VOnlineStatusColor = value; NotifyPropertyChanged("VOnlineStatusColor"); }
        }

        private string _VLastUpdateTime;
        /// <summary>
        /// 系统更新时间
        /// </summary>
        public string VLastUpdateTime
        {
            get { return _VLastUpdateTime; }
            set { _VLastUpdateTime = value; NotifyPropertyChanged("VLastUpdateTime"); }
        }

        /// <summary>
        /// 模板生命周期状态
        /// </summary>
        private string _VOnlineStatus;
        public string VOnlineStatus
        {
            get { return _VOnlineStatus; }
            set { _VOnlineStatus = value; NotifyPropertyChanged("VOnlineStatus"); }
        }

        private string _VID;
        public string VID
        {
            get { return _VID; }
            set { _VID = value; NotifyPropertyChanged("VID"); }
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

        private string _VPause;
        public string VPause
        {
            get { return _VPause; }
            set { _VPause = value; NotifyPropertyChanged("VPause"); }
        }

        #endregion
        #endregion

        #region 公共方法
        /// <summary>
        /// 设置显示数据
        /// </summary>
        public void SetViewValue()
        {
            try
            {
                // Each helper has its own try/catch, so a failure in one does not stop the others
                // or the steps below.
                this.GetSetValue();
                this.GetSetUnionValue();
                this.AccountErrorOrTagImage();

                if (this.OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    this.VOnlineStatusColor = 0;
                }
                else
                {
                    this.VOnlineStatusColor = 1;
                }

                // Uses the shared format in DafaultValueConfig.UpdateTimeFormat.
                this.VLastUpdateTime = this.LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                this.VOnlineStatus = OnlineStatus.GetAttachBinderData();
                // VContent is the same text for every instance, because it comes from the
                // SeniorIosMulti data type and not from this row.
                this.VContent = EDataType.SeniorIosMulti.GetAttachBinderData();
                this.VPause = Pause.GetAttachBinderData();

                // An ID of 0 shows a fixed placeholder text in place of the number.
                if (this.ID == 0)
                {
                    this.VID = "无数据";
                }
                else
                {
                    this.VID = this.ID.ToString();
                }
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }

        /// <summary>
        /// 拷贝
        /// </summary>
        /// <param name="aModel"></param>
        public void Copy(MSeniorIosMulti aModel)
        {
            try
            {
                // Order matters: base and raw fields are copied first, so SetViewValue builds
                // every display string from the new values; a null source changes nothing.
                if (aModel != null)
                {
                    base.Copy(aModel);
                    this.CopyRpt(aModel);
                    this.CopyUnion(aModel);
                    this.CopyImageCell(aModel);
                    this.SetViewValue();
                }
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }

        /// <summary>
        /// 拷贝基础数据
        /// </summary>
        /// <param name="aModel"></param>
        public void BaseCopy(MSeniorIosMulti aModel)
        {
            try
            {
                // Copies only the base fields; report, union and display values are left as they
                // were.
                if (aModel != null)
                {
                    base.Copy(aModel);
                }
            }
            catch (Exception err)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(err);
            }
        }

        #endregion
    
        /// <summary>
        /// The names BSeniorIosMulti.ToValid lists by default beside the report columns (the report
        /// figures of another report table; no column of this component holds them).
        /// </summary>
        public static class Fields
        {
            /// <summary>
            /// Each constant's value is spelled the same as its name.
            /// </summary>
            public const string IName = "IName";
            public const string RConversions = "RConversions";
            public const string RRefund = "RRefund";
            public const string RRefundroi7d = "RRefundroi7d";
            public const string RRefundroi3d = "RRefundroi3d";
            public const string RRefundroi3d14drn = "RRefundroi3d14drn";
        }
    }
}

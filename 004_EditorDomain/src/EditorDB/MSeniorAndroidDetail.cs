/*
 * Extends JW_SeniorAndroidDetail with report metrics, cross-data group and plan fields, and
 * display strings for the UI. Raw values (the R*, G* and P* fields and the status enums) never
 * raise change notifications. SetViewValue turns them into the bound V* strings and colour flags
 * through three private helpers plus its own formatting. Copy pulls the base entity, report,
 * cross-data and image-cell values from another instance and then rebuilds every display value,
 * while BaseCopy copies only through the base class. Each method catches its own exceptions and
 * logs them, so a failure leaves some display values stale instead of reaching the caller.
 */
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using System;
using System.Collections.Generic;
using System.Text;
using Pro.Common;

namespace Editor.Domain.EditorDB
{
    public class MSeniorAndroidDetail : JW_SeniorAndroidDetail  
    {
        /// <summary>
        /// Raw report fields: setting them does not refresh the UI, because VRClick and the other
        /// VR strings change only when SetRptViewValue runs.
        /// </summary>
        private long rClick;
        public long RClick
        {
            get { return rClick; }
            set { rClick = value; }
        }
        private double rCost;
        public double RCost
        {
            get { return rCost; }
            set { rCost = value; }
        }
        private long rImpression;
        public long RImpression
        {
            get { return rImpression; }
            set { rImpression = value; }
        }
        private double rCpc;
        public double RCpc
        {
            get { return rCpc; }
            set { rCpc = value; }
        }
        private double rCtr;
        public double RCtr
        {
            get { return rCtr; }
            set { rCtr = value; }
        }




        /// <summary>
        /// Display counterparts of the report fields; each setter raises NotifyPropertyChanged with
        /// its own property name, so a misspelt name there would stop the bound view from updating.
        /// </summary>
        private string vrClick;
        public string VRClick
        {
            get { return vrClick; }
            set
            {
                vrClick = value;
                NotifyPropertyChanged("VRClick");
            }
        }
        private string vrCost;
        public string VRCost
        {
            get { return vrCost; }
            set
            {
                vrCost = value;
                NotifyPropertyChanged("VRCost");
            }
        }
        private string vrImpression;
        public string VRImpression
        {
            get { return vrImpression; }
            set
            {
                vrImpression = value;
                NotifyPropertyChanged("VRImpression");
            }
        }
        private string vrCpc;
        public string VRCpc
        {
            get { return vrCpc; }
            set
            {
                vrCpc = value;
                NotifyPropertyChanged("VRCpc");
            }
        }
        private string vrCtr;
        public string VRCtr
        {
            get { return vrCtr; }
            set
            {
                vrCtr = value;
                NotifyPropertyChanged("VRCtr");
            }
        }
        /// <summary>
        /// Rpt数据的视图展示
        /// </summary>
        private void SetRptViewValue()
        {
            // Cost and CPC are formatted with "0", which drops decimals by rounding, so a cost of
            // 12.6 shows as "13" while clicks and impressions print as plain integers.
            try
            {
                VRClick = RClick.ToString();
                VRCost = RCost.ToString("0");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("0");
                // A stored CTR of exactly zero shows "0%" directly and skips the scaling below.
                if (RCtr == 0)
                {
                    VRCtr = "0%";
                }
                else
                {
                    // The stored CTR is divided by MyTools.CtrMultiples and multiplied by 100 to
                    // get a percentage; any result under 0.01, negative ones included, is shown as
                    // "0.01%".
                    double ctr = RCtr / MyTools.CtrMultiples * 100;
                    if (ctr < 0.01)
                    {
                        VRCtr = "0.01%";
                    }
                    else
                    {
                        // Rounding is done by formatting with "0" and parsing back, so the
                        // percentage has no decimals: 37.6 becomes 38 and shows "38%", 0.3 becomes
                        // 0 and shows "0%", and 140 is clamped to show "100%".
                        ctr = MyConvert.ToDouble(ctr.ToString("0"));
                        if (ctr > 100)
                        {
                            ctr = 100;
                        }
                        VRCtr = ctr + "%";
                    }
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// Copies only the raw report numbers; the VR strings stay unchanged until SetRptViewValue
        /// runs through SetViewValue, and a null source is ignored.
        /// </summary>
        public void CopyRpt(MSeniorAndroidDetail aModel)
        {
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
        #region 交叉数据模型绑定，显示字段
        /// <summary>
        /// Raw cross-data fields, likewise without notification; SetUnionViewValue copies them into
        /// the V-prefixed strings that the view binds to.
        /// </summary>
        private string gName;
        public string GName
        {
            get { return gName; }
            set { gName = value; }
        }
        private EPause gPause;
        public EPause GPause
        {
            get { return gPause; }
            set { gPause = value; }
        }

        private string pName;
        public string PName
        {
            get { return pName; }
            set { pName = value; }
        }
        private EPause pPause;
        public EPause PPause
        {
            get { return pPause; }
            set { pPause = value; }
        }
        
        /// <summary>
        /// Bound display text for the cross-data fields, filled only by SetUnionViewValue.
        /// </summary>
        private string vGName;
        public string VGName
        {
            get
            {
                return vGName;
            }
            set
            {
                vGName = value;
                NotifyPropertyChanged("VGName");
            }
        }
        private string vgPause;
        public string VGPause
        {
            get
            {
                return vgPause;
            }
            set
            {
                vgPause = value;
                NotifyPropertyChanged("VGPause");
            }
        }
        private string vPName;
        public string VPName
        {
            get { return vPName; }
            set
            {
                vPName = value;
                NotifyPropertyChanged("VPName");
            }
        }
        private string vPPause;
        public string VPPause
        {
            get
            {
                return vPPause;
            }
            set
            {
                vPPause = value;
                NotifyPropertyChanged("VPPause");
            }
        }
        private EOnlineStatus _pPlanOnlineStatus;
        public EOnlineStatus PPlanOnlineStatus
        {
            get
            {
                return _pPlanOnlineStatus;
            }
            set
            {
                _pPlanOnlineStatus = value;
            }
        }
        private string vPPlanOnlineStatus;
        public string VPPlanOnlineStatus
        {
            get
            {
                return vPPlanOnlineStatus;
            }
            set
            {
                vPPlanOnlineStatus = value;
                NotifyPropertyChanged("VPPlanOnlineStatus");
            }
        }
        private EOnlineStatus gGroupOnlineStatus;
        public EOnlineStatus GGroupOnlineStatus
        {
            get
            {
                return gGroupOnlineStatus;
            }

            set
            {
                gGroupOnlineStatus = value;
            }
        }

        private string vgGroupOnlineStatus;
        public string VGGroupOnlineStatus
        {
            get
            {
                return vgGroupOnlineStatus;
            }
            set
            {
                vgGroupOnlineStatus = value;
                NotifyPropertyChanged("VGGroupOnlineStatus");
            }
        }

        /// <summary>
        /// 0 when the group status is Group_Effective and 1 otherwise; both SetUnionViewValue and
        /// CopyUnion compute it the same way.
        /// </summary>
        private int vgGroupOnlineStatusColor;
        public int VGGroupOnlineStatusColor
        {
            get { return vgGroupOnlineStatusColor; }
            set
            {
                vgGroupOnlineStatusColor = value;
                NotifyPropertyChanged("VGGroupOnlineStatusColor");
            }
        }
        /// <summary>
        /// 交叉数据的展示层
        /// </summary>
        private void SetUnionViewValue()
        {
            try
            {
                // A null name is replaced with an empty string, so the bound name is never null
                // after this method succeeds.
                if (!string.IsNullOrEmpty(GName))
                {
                    VGName = GName;
                }
                else
                {
                    VGName = "";
                }
                // Enum values become display text through GetAttachBinderData; if one call throws,
                // the display fields after it keep their previous values.
                VGPause = GPause.GetAttachBinderData();

                if (!string.IsNullOrEmpty(PName))
                {
                    VPName = PName;
                }
                else
                {
                    VPName = "";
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
        /// <summary>
        /// Copies the raw cross-data and recomputes the group colour at once, but the other
        /// cross-data display strings wait for SetUnionViewValue.
        /// </summary>
        public void CopyUnion(MSeniorAndroidDetail aModel)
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


        #region 视图控制器
        /// <summary>
        /// 视图错误信息
        /// </summary>
        private string vErrorImage;
        /// <summary>
        /// Holds the error messages joined by line breaks; an empty string means the row has no
        /// local, conflict or repeat error.
        /// </summary>
        public string VErrorImage//错误图标覆盖的方法
        {
            get { return vErrorImage; }
            set
            {
                vErrorImage = value;
                NotifyPropertyChanged("VErrorImage");
            }
        }
        /// <summary>
        /// 标记色
        /// </summary>
        private int vTagImage;
        /// <summary>
        /// Integer form of the Tag enum, set in SetCellViewValue.
        /// </summary>
        public int VTagImage
        {
            get { return vTagImage; }
            set
            {
                vTagImage = value;
                NotifyPropertyChanged("VTagImage");
            }
        }
        /// <summary>
        /// 错误信息展示
        /// </summary>
        private void SetCellViewValue()
        {
            try
            {
                // Messages are added in a fixed order: each local status error first, then the
                // conflict error, then the repeat error.
                StringBuilder strMessage = new StringBuilder(1024);
                // LocalStatus is JSON for a list of status entries; a null or empty list adds no
                // lines, and each ErrorCode is turned into text through ErrorManager.
                List<LocalStatusModel> lstlocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);
                if (lstlocalStatus != null && lstlocalStatus.Count > 0)
                {
                    foreach (LocalStatusModel item in lstlocalStatus)
                    {
                        string message = ErrorManager.GetValidationResult(item.ErrorCode).Message;
                        strMessage.AppendLine(message);
                    }
                }
                // A status of 0 means no error here, so only non-zero conflict and repeat codes
                // add a message.
                if (ConflictsStatus != 0)
                {
                    string confictMessage = ErrorManager.GetValidationResult(ConflictsStatus).Message;
                    strMessage.AppendLine(confictMessage);
                }
                if (RepeatStatus != 0)
                {
                    string repeatMessage = ErrorManager.GetValidationResult(RepeatStatus).Message;
                    strMessage.AppendLine(repeatMessage);
                }
                // Both values are assigned only after every lookup succeeds, so a deserialisation
                // or lookup exception leaves the previous error text and tag in place.
                VErrorImage = strMessage.ToString();
                VTagImage = (int)Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// Copies the already-built display values rather than the status fields they come from; a
        /// null source is ignored.
        /// </summary>
        public void CopyImageCell(MSeniorAndroidDetail aModel)
        {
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
        /// <summary>
        /// 是否选中
        /// </summary>
        private bool proSelected;
        public bool ProSelected
        {
            get { return proSelected; }
            set
            {
                proSelected = value;
                NotifyPropertyChanged("ProSelected");
            }
        }

        private List<ModfColumn> modfs;
        public List<ModfColumn> Modfs
        {
            // Created on first read, so the getter never returns null even after null has been
            // assigned.
            get { return modfs = modfs ?? new List<ModfColumn>(); }
            set { modfs = value; }
        }
        /// <summary>
        /// 联网状态的颜色
        /// </summary>
        private int vOnlineStatusColor;
        /// <summary>
        /// 0 when OnlineStatus is Template_Effective and 1 otherwise, set in SetViewValue.
        /// </summary>
        public int VOnlineStatusColor
        {
            get { return vOnlineStatusColor; }
            set
            {
                vOnlineStatusColor = value;
                NotifyPropertyChanged("VOnlineStatusColor");
            }
        }
        private string vLastUpdateTime;
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string VLastUpdateTime
        {
            get { return vLastUpdateTime; }
            set { vLastUpdateTime = value; NotifyPropertyChanged("VLastUpdateTime"); }
        }
        private string vOnlineStatus;
        /// <summary>
        /// 联网状态
        /// </summary>
        public string VOnlineStatus
        {
            get { return vOnlineStatus; }
            set
            {
                vOnlineStatus = value;
                NotifyPropertyChanged("VOnlineStatus");
            }
        }
        private string vID;
        public string VID
        {
            get
            {
                return vID;
            }
            set
            {
                vID = value;
                NotifyPropertyChanged("VID");
            }
        }       
        private string vContent;
        public string VContent
        {
            get { return vContent; }
            set
            {
                vContent = value;
                NotifyPropertyChanged("VContent");
            }
        }
        private string vPause;
        public string VPause
        {
            get { return vPause; }
            set
            {
                vPause = value;
                NotifyPropertyChanged("VPause");
            }
        }

        #endregion

        /// <summary>
        /// Each helper catches its own exceptions, so a failure in the report step still lets the
        /// cross-data and error steps and the rest of this method run.
        /// </summary>
        public void SetViewValue()
        {
            try
            {
                SetRptViewValue();
                SetUnionViewValue();
                SetCellViewValue();
                if (OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }
                // The time text uses the format from DafaultValueConfig.UpdateTimeFormat.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                // The content label comes from the fixed EDataType.SeniorAndroidDetail value, not
                // from this instance, so every row shows the same text.
                VContent = EDataType.SeniorAndroidDetail.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();
                // An ID of 0 shows the literal "新建" instead of a number; any other ID prints as
                // its number.
                if (ID == 0)
                {
                    VID = "新建";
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

        public void Copy(MSeniorAndroidDetail aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // The cast makes the call bind to the base-type Copy overload; without it the
                    // call would resolve to this method and recurse.
                    this.Copy((JW_SeniorAndroidDetail)aModel);
                    this.CopyRpt(aModel);
                    this.CopyUnion(aModel);
                    // SetViewValue below runs SetCellViewValue, which rebuilds VErrorImage and
                    // VTagImage from this object's own status fields, so the values copied here
                    // remain only if that rebuild throws.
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
        /// 修改editor字段不修改ui绑定的内容
        /// </summary>
        /// <param name="aModel"></param>
        public void BaseCopy(MSeniorAndroidDetail aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // No field of this class is touched here, so the report, cross-data and V*
                    // display values keep their old contents until Copy or SetViewValue is called.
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

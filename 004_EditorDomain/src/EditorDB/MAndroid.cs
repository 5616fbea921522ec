/*
 * Holds one Android record of type JW_Android for an editor grid, along with its report metrics,
 * the names and states of its linked group and plan, and display copies of these values. Raw
 * values such as RClick, GName or OnlineStatus are plain properties that raise no change notice.
 * Only the V-prefixed properties, VTagImage and ProSelected call NotifyPropertyChanged.
 * SetViewValue turns raw values into those display values through SetView_reportvvalue,
 * SetView_Union and SetView_Error, so the grid changes only after it runs. The Copy methods pull
 * values from another instance, and Copy ends with SetViewValue so the display matches the copied
 * data.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Newtonsoft.Json;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 安卓表
    /// </summary>
    public class MAndroid : JW_Android
    {
        #region 显示属性

        #region 报表字段

        /// <summary>
        /// Raw report metrics with no change notice; SetView_reportvvalue formats them into the VR*
        /// strings.
        /// </summary>
        long fRClick;
        double fRCost;
        long fRImpression;
        double fRCpc;
        double fRCtr;

        #region Property

        /// <summary>
        /// Setting any raw metric does not refresh the grid; call SetViewValue afterwards to
        /// rebuild VRClick and the other display strings.
        /// </summary>
        public long RClick
        {
            get
            {
                return fRClick;
            }
            set
            {
                fRClick = value;
            }
        }
        public double RCost
        {
            get
            {
                return fRCost;
            }
            set
            {
                fRCost = value;
            }
        }
        public long RImpression
        {
            get
            {
                return fRImpression;
            }
            set
            {
                fRImpression = value;
            }
        }
        public double RCpc
        {
            get
            {
                return fRCpc;
            }
            set
            {
                fRCpc = value;
            }
        }
        public double RCtr
        {
            get
            {
                return fRCtr;
            }
            set
            {
                fRCtr = value;
            }
        }
        #endregion 

        #region Binder

        /// <summary>
        /// Formatted text of the report metrics, written only by SetView_reportvvalue.
        /// </summary>
        string fVRClick;
        string fVRCost;
        string fVRImpression;
        string fVRCpc;
        string fVRCtr;

        #region Public Property

        /// <summary>
        /// Each VR* setter raises NotifyPropertyChanged with its own property name, so the string
        /// literal must be renamed together with the property.
        /// </summary>
        public string VRClick
        {
            get { return fVRClick; }
            set { fVRClick = value; NotifyPropertyChanged("VRClick"); }
        }
        public string VRCost
        {
            get { return fVRCost; }
            set { fVRCost = value; NotifyPropertyChanged("VRCost"); }
        }
        public string VRImpression
        {
            get { return fVRImpression; }
            set { fVRImpression = value; NotifyPropertyChanged("VRImpression"); }
        }
        public string VRCpc
        {
            get { return fVRCpc; }
            set { fVRCpc = value; NotifyPropertyChanged("VRCpc"); }
        }
        public string VRCtr
        {
            get { return fVRCtr; }
            set { fVRCtr = value; NotifyPropertyChanged("VRCtr"); }
        }
        #endregion        

        #endregion

        #endregion

        #region 关联字段

        /// <summary>
        /// Name and pause state of the linked group and plan; CopyUnion copies them and
        /// SetView_Union turns them into display text.
        /// </summary>
        string fGName;
        EPause fGPause;
        string fPName;
        EPause fPPause;

        /// <summary>
        /// Online status of the linked plan and group, which SetView_Union turns into text and, for
        /// the group, a color flag.
        /// </summary>
        EOnlineStatus fPPlanOnlineStatus;
        EOnlineStatus fGGroupOnlineStatus;

        #region Public Property

        public string GName
        {
            get
            {
                return fGName;
            }
            set
            {
                fGName = value;
            }
        }

        public EPause GPause
        {
            get
            {
                return fGPause;
            }
            set
            {
                fGPause = value;
            }
        }

        public string PName
        {
            get
            {
                return fPName;
            }
            set
            {
                fPName = value;
            }
        }

        public EPause PPause
        {
            get
            {
                return fPPause;
            }
            set
            {
                fPPause = value;
            }
        }
        #endregion


        #region Binder
        string fVGName;
        string fVGPause;
        string fVPName;
        string fVPPause;

        string fVPPlanOnlineStatus;
        string fVGGroupOnlineStatus;
        /// <summary>
        /// 0 when the group status is Group_Effective and 1 otherwise; both SetView_Union and
        /// CopyUnion set it.
        /// </summary>
        int fVGGroupOnlineStatusColor;

        #region Public Property
        public string VGName
        {
            get { return fVGName; }
            set { fVGName = value; NotifyPropertyChanged("VGName"); }
        }
        public string VGPause
        {
            get { return fVGPause; }
            set { fVGPause = value; NotifyPropertyChanged("VGPause"); }
        }
        public string VPName
        {
            get { return fVPName; }
            set { fVPName = value; NotifyPropertyChanged("VPName"); }
        }
        public string VPPause
        {
            get { return fVPPause; }
            set { fVPPause = value; NotifyPropertyChanged("VPPause"); }
        }

        public EOnlineStatus PPlanOnlineStatus
        {
            get
            {
                return fPPlanOnlineStatus;
            }
            set
            {
                fPPlanOnlineStatus = value;
            }
        }
       

        public string VPPlanOnlineStatus
        {
            get { return fVPPlanOnlineStatus; }
            set { fVPPlanOnlineStatus = value; NotifyPropertyChanged("VPPlanOnlineStatus"); }
        }

        public EOnlineStatus GGroupOnlineStatus
        {
            get
            {
                return fGGroupOnlineStatus;
            }
            set
            {
                fGGroupOnlineStatus = value;
            }
        }

        public string VGGroupOnlineStatus
        {
            get { return fVGGroupOnlineStatus; }
            set { fVGGroupOnlineStatus = value; NotifyPropertyChanged("VGGroupOnlineStatus"); }
        }

        public int VGGroupOnlineStatusColor
        {
            get { return fVGGroupOnlineStatusColor; }
            set { fVGGroupOnlineStatusColor = value; NotifyPropertyChanged("VGGroupOnlineStatusColor"); }
        }

        #endregion


        #endregion

        #endregion

        #region 显示属性


        /// <summary>
        /// Backing values for the error and tag icon columns, filled by SetView_Error or copied by
        /// CopyImageCell.
        /// </summary>
        string fErrorImage;
        int fTagImage;

        #region Property

        /// <summary>
        /// Holds the error messages one per line, and is an empty string when the record has no
        /// errors.
        /// </summary>
        public string VErrorImage
        {
            get
            {
                return fErrorImage;
            }
            set
            {
                fErrorImage = value;
                NotifyPropertyChanged("VErrorImage");
            }
        }

        /// <summary>
        /// The record's Tag enum cast to int.
        /// </summary>
        public int VTagImage
        {
            get
            {
                return fTagImage;
            }
            set
            {
                fTagImage = value;
                NotifyPropertyChanged("VTagImage");
            }
        }
        #endregion

        #endregion 

        #region 辅助属性

        /// <summary>
        /// Selection state for the grid; neither SetViewValue nor any Copy method touches it.
        /// </summary>
        bool fProSelected;

        public bool ProSelected
        {
            get
            {
                return fProSelected;
            }
            set
            {
                fProSelected = value;
                NotifyPropertyChanged("ProSelected");
            }
        }

        #endregion

        #region IEditor界面属性

        /// <summary>
        /// Created lazily: the getter replaces a null list with a new empty one, so it never
        /// returns null, even after Modfs is set to null.
        /// </summary>
        List<ModfColumn> modfs = null;
        public List<ModfColumn> Modfs
        {
            get
            {
                return modfs ?? (modfs = new List<ModfColumn>());
            }
            set
            {
                modfs = value;
            }
        }


        #region 显示字段        

        /// <summary>
        /// 0 when OnlineStatus is Template_Effective and 1 otherwise, set in SetViewValue.
        /// </summary>
        int fVOnlineStatusColor;        
        

        public int VOnlineStatusColor
        {
            get
            {
                return fVOnlineStatusColor;
            }
            set
            {
                fVOnlineStatusColor = value;
                NotifyPropertyChanged("VOnlineStatusColor");
            }
        }        
        

        /// <summary>
        /// Display text of the base record fields, filled at the end of SetViewValue.
        /// </summary>
        string fVLastUpdateTime;
        string fVID;
        string fVOnlineStatus;
        string fVContent;        
        string fVPause;

        #region PubLic Propreity
        public string VLastUpdateTime
        {
            get { return fVLastUpdateTime; }
            set { fVLastUpdateTime = value; NotifyPropertyChanged("VLastUpdateTime"); }
        }
        public string VID
        {
            get { return fVID; }
            set { fVID = value; NotifyPropertyChanged("VID"); }
        }
        public string VOnlineStatus
        {
            get { return fVOnlineStatus; }
            set { fVOnlineStatus = value; NotifyPropertyChanged("VOnlineStatus"); }
        }

        public string VContent
        {
            get { return fVContent; }
            set { fVContent = value; NotifyPropertyChanged("VContent"); }
        }

        public string VPause
        {
            get { return fVPause; }
            set { fVPause = value; NotifyPropertyChanged("VPause"); }
        }

        #endregion
        #endregion

        #region View Value
        /// <summary>
        /// 设置界面显示的相关值
        /// </summary>
        public void SetViewValue()
        {
            // Each helper called here catches its own exceptions, so a failure in one step does
            // not skip the others. An exception in the base-field steps below stops the rest of
            // them.
            try
            {
                #region 报表编辑框
                SetView_reportvvalue();                
                #endregion


                #region 关联字段
                SetView_Union();
                #endregion

                #region 异常图标
                SetView_Error();                
                #endregion

                #region 图标列                                
                // Same 0/1 color rule as the group color: the effective status gives 0, and any
                // other status gives 1.
                if (OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }
                #endregion               
                                

                #region 基本字段                                
                // The time format comes from DafaultValueConfig.UpdateTimeFormat.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                // VContent always shows the attached text of EDataType.Android, whatever this
                // record holds.
                VContent = EDataType.Android.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();

                // An ID of 0 is shown with the "[新增]" marker instead of the number 0.
                if(this.ID == 0)                {
                    VID = "[新增]";
                }
                else
                {
                    VID = this.ID.ToString();
                } 

                #endregion
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so any display values set before the
                // failure stay in place.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        #region 关联字段
        /// <summary>
        /// 关联表
        /// </summary>
        private void SetView_Union()
        {
            try
            {
                #region Group表
                // Null and empty both become "", so after this step VGName is never null; VPName
                // below follows the same rule.
                if (string.IsNullOrEmpty(GName))
                {
                    VGName = "";
                }
                else
                {
                    VGName = GName;
                }

                // Pause and status enums are turned into display text with GetAttachBinderData.
                VGPause = GPause.GetAttachBinderData();
                #endregion

                #region Plan表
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
                #endregion

                VGGroupOnlineStatus = GGroupOnlineStatus.GetAttachBinderData();
                // Same color rule that CopyUnion applies: Group_Effective gives 0, and any other
                // group status gives 1.
                if (GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                {
                    VGGroupOnlineStatusColor = 0;
                }
                else
                {
                    VGGroupOnlineStatusColor = 1;
                }

                
            }
            catch(Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion


        /// <summary>
        /// 报表编辑框
        /// </summary>
        private void SetView_reportvvalue()
        {
            try
            {
                // Cost and CPC use "0.#", which keeps at most one decimal: 12.34 becomes "12.3"
                // and 5.0 becomes "5".
                VRClick = RClick.ToString();
                VRCost = RCost.ToString("0.#");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("0.#");
                

                #region VRCtr
                // An exact zero CTR is shown as "0.00%" and skips the scaling below.
                if (RCtr == 0)
                {
                    VRCtr = "0.00%";
                }
                else
                {
                    //转换为百分数
                    double tempdb = (RCtr / MyTools.CtrMultiples) * 100;
                    // The value is RCtr divided by MyTools.CtrMultiples, times 100. Results under
                    // 0.01, negative ones included, show the text "0.01%以下" instead of a number.
                    if (tempdb < 0.01)
                    {
                        VRCtr = "0.01%以下";
                    }
                    else
                    {
                        // Rounds to one decimal by a string round-trip, then caps at 100. For
                        // example, 3.456 gives "3.5%" and 123.4 gives "100%". A value from 0.01 to
                        // under 0.05 rounds to 0 and shows "0%".
                        tempdb = MyConvert.ToDouble(tempdb.ToString("0.#"));
                        if (tempdb > 100)
                        {
                            tempdb = 100;
                        }
                        VRCtr = tempdb.ToString() + "%";
                    }
                }
                #endregion


            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 异常
        /// </summary>
        private void SetView_Error()
        {
            try
            {
                // Collects error messages in this order: local errors, then the conflict code,
                // then the repeat code.
                StringBuilder sbErrorText = new StringBuilder(1024);

                #region 关键词本地异常

                // LocalStatus holds a JSON list of local errors. A null or empty result adds
                // nothing. If deserialization throws, the catch logs it and the two icon values
                // keep their old contents.
                List<LocalStatusModel> fLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);

                if (fLocalStatus != null && fLocalStatus.Count > 0)
                {
                    foreach (LocalStatusModel itemLocalStatus in fLocalStatus)
                    {
                        // Each error code is mapped to its message through ErrorManager and added
                        // as its own line.
                        string errorMessage = ErrorManager.GetValidationResult(itemLocalStatus.ErrorCode).Message;
                        sbErrorText.AppendLine(errorMessage);
                    }
                }

                #endregion

                #region 关键词平台异常

                // A code of 0 means no error of that kind; any nonzero code adds its message.
                if (this.ConflictsStatus != 0)
                {
                    string errorMessage = ErrorManager.GetValidationResult(this.ConflictsStatus).Message;
                    sbErrorText.AppendLine(errorMessage);
                }

                if (this.RepeatStatus != 0)
                {
                    string errorMessage = ErrorManager.GetValidationResult(this.RepeatStatus).Message;
                    sbErrorText.AppendLine(errorMessage);
                }
                #endregion

                // AppendLine leaves a trailing newline after the last message, so a non-empty
                // result ends with a line break.
                VErrorImage = sbErrorText.ToString();
                VTagImage = (int)this.Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion

        #region 副本
        /// <summary>
        /// Copies the five raw metrics and nothing more; the VR* strings stay stale until
        /// SetViewValue runs. A null argument is ignored, as in every Copy method here.
        /// </summary>
        public void CopyRpt(MAndroid aModel)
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
            catch (Exception ex) { Pro.Custom.Log.MyLog.Log.Print.Error(ex); }
        }

        /// <summary>
        /// Copies the raw linked fields but refreshes only the group color flag; VGName, VPName and
        /// the other linked display strings wait for SetViewValue.
        /// </summary>
        public void CopyUnion(MAndroid aModel)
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
            catch (Exception ex) { Pro.Custom.Log.MyLog.Log.Print.Error(ex); }
        }

        /// <summary>
        /// Copies the finished display values directly instead of recomputing them from error
        /// codes.
        /// </summary>
        public void CopyImageCell(MAndroid aModel)
        {
            try
            {
                if (aModel != null)
                {
                    this.VErrorImage = aModel.VErrorImage;
                    this.VTagImage = aModel.VTagImage;
                }
            }
            catch (Exception ex) { Pro.Custom.Log.MyLog.Log.Print.Error(ex); }
        }

        /// <summary>
        /// Copies base fields first, then metrics, linked fields and icon cells. The final
        /// SetViewValue rebuilds every display value, so VErrorImage and VTagImage are recomputed
        /// from this instance's own fields and replace the values just copied.
        /// </summary>
        public void Copy(MAndroid aModel)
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
            catch (Exception ex) { Pro.Custom.Log.MyLog.Log.Print.Error(ex); }
        }

        /// <summary>
        /// Copies only the base JW_Android fields. Metrics, linked fields and display values stay
        /// as they were, and SetViewValue is not called.
        /// </summary>
        public void BaseCopy(MAndroid aModel)
        {
            try
            {
                if (aModel != null)
                {
                    base.Copy(aModel);
                }
            }
            catch (Exception ex) { Pro.Custom.Log.MyLog.Log.Print.Error(ex); }
        }
        #endregion
        #endregion        
        #endregion
    }

}

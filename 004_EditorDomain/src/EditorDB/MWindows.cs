/*
 * Holds one window row together with its report figures, plan and group data and validation state,
 * and turns the raw values into display strings that a bound view can observe. Raw values (RClick,
 * GName, PPause and the like) are plain auto-properties and raise no change notification, so their
 * display counterparts refresh only when SetViewValue runs its three formatting steps. The Copy
 * methods pull the raw values from another instance, and Copy then calls SetViewValue. Every
 * method catches and logs its own exceptions instead of throwing, so a failure partway leaves the
 * earlier display fields updated and the later ones at their old values.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Newtonsoft.Json;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Documents;

namespace Editor.Domain.EditorDB
{
    public class MWindows : JW_Windows
    {
        /// <summary>
        /// Backing fields for the display properties below. Each setter raises
        /// NotifyPropertyChanged with its property's own name, which for _VPlanOnlineStatus and
        /// _VGroupOnlineStatus differs from the field name.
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
        private string _VPlanOnlineStatus;
        private string _VGroupOnlineStatus;
        private int _VGroupOnlineStatusColor;
        private string _VErrorImage;
        private int _VTagImage;
        private bool _ProSelected;
        private List<ModfColumn> _Modfs;
        private string _VLastUpdateTime;
        private string _VOnlineStatus;
        private string _VPause;
        private int _VOnlineStatusColor;
        private string _VID;

        /// <summary>
        /// Raw report figures. Assigning them notifies nothing; VRClick through VRCtr change only
        /// when SetViewRpt runs.
        /// </summary>
        public long RClick { get; set; }

        public double RCost { get; set; }

        public long RImpression { get; set; }

        public double RCpc { get; set; }

        public double RCtr { get; set; }

        /// <summary>
        /// Display text of RClick, written by SetViewRpt. Like every V-prefixed property in this
        /// class, it only stores the value and notifies, with no conversion.
        /// </summary>
        public string VRClick
        {
            get
            {
                return _VRClick;
            }
            set
            {
                _VRClick = value;
                NotifyPropertyChanged("VRClick");
            }
        }

        public string VRCost
        {
            get
            {
                return _VRCost;
            }
            set
            {
                _VRCost = value;
                NotifyPropertyChanged("VRCost");
            }
        }

        public string VRImpression
        {
            get
            {
                return _VRImpression;
            }
            set
            {
                _VRImpression = value;
                NotifyPropertyChanged("VRImpression");
            }
        }

        public string VRCpc
        {
            get
            {
                return _VRCpc;
            }
            set
            {
                _VRCpc = value;
                NotifyPropertyChanged("VRCpc");
            }
        }

        public string VRCtr
        {
            get
            {
                return _VRCtr;
            }
            set
            {
                _VRCtr = value;
                NotifyPropertyChanged("VRCtr");
            }
        }

        /// <summary>
        /// Formats the five raw report figures. Clicks and impressions are written as whole
        /// numbers, and cost and CPC with exactly two decimals, so 3.5 becomes "3.50".
        /// </summary>
        private void SetViewRpt()
        {
            try
            {
                VRClick = RClick.ToString();
                VRCost = RCost.ToString("0.00");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("0.00");

                // A zero CTR is shown as "0" with no percent sign, unlike every other CTR result.
                if (RCtr == 0)
                {
                    VRCtr = "0";
                }
                else
                {
                    // The stored CTR is scaled down by MyTools.CtrMultiples and then multiplied by
                    // 100 to give a percentage. If the division gives 0.123456, lCtr is 12.3456.
                    double lCtr = RCtr / MyTools.CtrMultiples * 100;
                    // Any value under 0.01, negative values included, is shown as "<0.01%" rather
                    // than rounding to zero.
                    if (lCtr < 0.01)
                    {
                        VRCtr = "<0.01%";
                    }
                    else
                    {
                        // Rounds to two decimals through text and reads the result back, so
                        // 12.3456 becomes 12.35. The plain ToString below then drops trailing
                        // zeros, so 5.50 is shown as "5.5%".
                        lCtr = MyConvert.ToDouble(lCtr.ToString("0.00"));
                        // Caps the display at "100%" when the scaled value exceeds 100.
                        if (lCtr > 100)
                        {
                            lCtr = 100;
                        }
                        VRCtr = lCtr.ToString() + "%";
                    }
                }
            }
            catch (Exception lEx)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(lEx);
            }
        }

        /// <summary>
        /// Copies only the raw report figures. The display strings keep their old text until
        /// SetViewRpt runs, which happens through SetViewValue. A null model changes nothing.
        /// </summary>
        public void CopyRpt(MWindows aModel)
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
            catch (Exception lEx)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(lEx);
            }
        }

        /// <summary>
        /// Raw plan and group values, formatted by SetViewUnion.
        /// </summary>
        public string GName { get; set; }
        public EPause GPause { get; set; }
        public string PName { get; set; }
        public EPause PPause { get; set; }

        public string VGName
        {
            get
            {
                return _VGName;
            }
            set
            {
                _VGName = value;
                NotifyPropertyChanged("VGName");
            }
        }

        public string VGPause
        {
            get
            {
                return _VGPause;
            }
            set
            {
                _VGPause = value;
                NotifyPropertyChanged("VGPause");
            }
        }

        public string VPName
        {
            get
            {
                return _VPName;
            }
            set
            {
                _VPName = value;
                NotifyPropertyChanged("VPName");
            }
        }

        public string VPPause
        {
            get
            {
                return _VPPause;
            }
            set
            {
                _VPPause = value;
                NotifyPropertyChanged("VPPause");
            }
        }

        public EOnlineStatus PPlanOnlineStatus { get; set; }

        public string VPPlanOnlineStatus
        {
            get
            {
                return _VPlanOnlineStatus;
            }
            set
            {
                _VPlanOnlineStatus = value;
                NotifyPropertyChanged("VPPlanOnlineStatus");
            }
        }

        public EOnlineStatus GGroupOnlineStatus { get; set; }

        public string VGGroupOnlineStatus
        {
            get
            {
                return _VGroupOnlineStatus;
            }
            set
            {
                _VGroupOnlineStatus = value;
                NotifyPropertyChanged("VGGroupOnlineStatus");
            }
        }

        public int VGGroupOnlineStatusColor
        {
            get
            {
                return _VGroupOnlineStatusColor;
            }
            set
            {
                _VGroupOnlineStatusColor = value;
                NotifyPropertyChanged("VGGroupOnlineStatusColor");
            }
        }

        /// <summary>
        /// Formats the plan and group values. A null or empty name becomes "", so the view never
        /// receives null. The pause and online-status enums are converted with GetAttachBinderData.
        /// </summary>
        private void SetViewUnion()
        {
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
                // Group colour flag: 0 only for Group_Effective, and 1 for every other status.
                if (GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                {
                    VGGroupOnlineStatusColor = 0;
                }
                else
                {
                    VGGroupOnlineStatusColor = 1;
                }
            }
            catch (Exception lEx)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(lEx);
            }
        }

        /// <summary>
        /// Copies the raw plan and group values. It sets the group colour flag immediately by the
        /// same rule as SetViewUnion, but the name, pause and status texts change only when
        /// SetViewUnion runs.
        /// </summary>
        public void CopyUnion(MWindows aModel)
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
            catch (Exception lEx)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(lEx);
            }
        }

        public string VErrorImage
        {
            get
            {
                return _VErrorImage;
            }
            set
            {
                _VErrorImage = value;
                NotifyPropertyChanged("VErrorImage");
            }
        }

        public int VTagImage
        {
            get
            {
                return _VTagImage;
            }
            set
            {
                _VTagImage = value;
                NotifyPropertyChanged("VTagImage");
            }
        }

        /// <summary>
        /// Builds the validation tooltip text. For each entry in the LocalStatus JSON, then for the
        /// conflict status and then the repeat status, it adds one line holding the ErrorManager
        /// message for that code. With no errors the text is "". Otherwise it ends with a line
        /// break, because AppendLine is used.
        /// </summary>
        private void SetViewImageCell()
        {
            try
            {
                StringBuilder lBuilder = new StringBuilder(1024);
                List<LocalStatusModel> lLocal = JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);
                // A null or empty list from deserialization adds no lines, and the conflict and
                // repeat checks still run.
                if (lLocal != null && lLocal.Count > 0)
                {
                    foreach (var lItem in lLocal)
                    {
                        string lVErrorMsg = ErrorManager.GetValidationResult(lItem.ErrorCode).Message;
                        lBuilder.AppendLine(lVErrorMsg);
                    }
                }
                // A zero status means there is nothing to report. Any other value is passed to
                // ErrorManager as a long code.
                if (ConflictsStatus != 0)
                {
                    string lConflicts = ErrorManager.GetValidationResult((long)ConflictsStatus).Message;
                    lBuilder.AppendLine(lConflicts);
                }

                if (RepeatStatus != 0)
                {
                    string lRepeat = ErrorManager.GetValidationResult((long)RepeatStatus).Message;
                    lBuilder.AppendLine(lRepeat);
                }

                VErrorImage = lBuilder.ToString();

                // Stores the numeric value of Tag for the view to bind.
                VTagImage = (int)Tag;
            }
            catch (Exception lEx)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(lEx);
            }
        }

        /// <summary>
        /// Copies the already built display values, not the LocalStatus, conflict and repeat
        /// sources they were made from.
        /// </summary>
        public void CopyImageCell(MWindows aModel)
        {
            try
            {
                if (aModel != null)
                {
                    VErrorImage = aModel.VErrorImage;
                    VTagImage = aModel.VTagImage;
                }
            }
            catch (Exception lEx)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(lEx);
            }
        }

        /// <summary>
        /// Selection flag for the view. None of the Copy methods in this class copies it.
        /// </summary>
        public bool ProSelected
        {
            get
            {
                return _ProSelected;
            }
            set
            {
                _ProSelected = value;
                NotifyPropertyChanged("ProSelected");
            }
        }

        /// <summary>
        /// Created on first read, so the getter never returns null. After null is assigned, the
        /// next read returns a new empty list.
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

        /// <summary>
        /// Online colour flag set by SetViewValue: 0 for FengWu_Passed, otherwise 1.
        /// </summary>
        public int VOnlineStatusColor
        {
            get
            {
                return _VOnlineStatusColor;
            }
            set
            {
                _VOnlineStatusColor = value;
                NotifyPropertyChanged("VOnlineStatusColor");
            }
        }

        public string VLastUpdateTime
        {
            get
            {
                return _VLastUpdateTime;
            }
            set
            {
                _VLastUpdateTime = value;
                NotifyPropertyChanged("VLastUpdateTime");
            }
        }

        public string VID
        {
            get
            {
                return _VID;
            }
            set
            {
                _VID = value;
                NotifyPropertyChanged("VID");
            }
        }

        public string VOnlineStatus
        {
            get
            {
                return _VOnlineStatus;
            }
            set
            {
                _VOnlineStatus = value;
                NotifyPropertyChanged("VOnlineStatus");
            }
        }

        public string VPause
        {
            get
            {
                return _VPause;
            }
            set
            {
                _VPause = value;
                NotifyPropertyChanged("VPause");
            }
        }

        /// <summary>
        /// Refreshes every display property from the current raw values. Call it after changing raw
        /// fields, because nothing refreshes them automatically. Each step has its own try/catch,
        /// so a failure in one step does not stop the others.
        /// </summary>
        public void SetViewValue()
        {
            try
            {
                SetViewRpt();
                SetViewUnion();
                SetViewImageCell();

                if (OnlineStatus == EOnlineStatus.FengWu_Passed)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }

                // The date format comes from DafaultValueConfig.UpdateTimeFormat, so changing that
                // setting changes how this column is shown.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();

                // An ID of 0 is shown as fixed placeholder text instead of "0".
                if (ID == 0)
                {
                    VID = "无";
                }
                else
                {
                    VID = ID.ToString();
                }
            }
            catch (Exception lEx)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(lEx);
            }
        }

        /// <summary>
        /// Copies base fields first and then the report, union and image-cell values, and finally
        /// rebuilds all display strings. SetViewValue runs SetViewImageCell again, so the tooltip
        /// and tag values copied just before are rebuilt from this object's own fields. ProSelected
        /// and Modfs are not copied.
        /// </summary>
        public void Copy(MWindows aModel)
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
            catch (Exception lEx)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(lEx);
            }
        }

        /// <summary>
        /// Copies only what JW_Windows.Copy copies. Report, union and display values keep their old
        /// contents until the caller copies or refreshes them.
        /// </summary>
        public void BaseCopy(MWindows aModel)
        {
            try
            {
                if (aModel != null)
                {
                    base.Copy(aModel);
                }
            }
            catch (Exception lEx)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(lEx);
            }
        }

        // The plan and group columns of the union and full selects, under the aliases they are read by
        // (BWindows.BackupAndList; as the other entities' selects name them).
        public const string CPName = "PName";
        public const string CPPause = "PPause";
        public const string CGPause = "GPause";
        public const string CPPlanOnlineStatus = "PPlanOnlineStatus";
        public const string CGGroupOnlineStatus = "GGroupOnlineStatus";
    }

    public class MWindowsRpt : JW_WindowsRpt
    {
        // Column names of JW_WindowsRpt, as BWindowsRpt names them
        public const string CONST_DBColumn_ID = "ID";
        public const string CONST_DBColumn_Click = "Click";
        public const string CONST_DBColumn_Cost = "Cost";
        public const string CONST_DBColumn_Impression = "Impression";
        public const string CONST_DBColumn_Cpc = "Cpc";
        public const string CONST_DBColumn_Ctr = "Ctr";
        public const string CONST_DBColumn_ReportDate = "ReportDate";
        public const string CONST_DBColumn_DeviceType = "DeviceType";
        public const string CONST_DBColumn_LastUpdateTime = "LastUpdateTime";
    }

    /// <summary>
    /// Adds no members to JW_AccountRpt.
    /// </summary>
    public class MAccountRpt :JW_AccountRpt
    {
        
    }

    /// <summary>
    /// Adds no members to JW_DBInfo.
    /// </summary>
    public class MDBInfo :JW_DBInfo
    {
        
    }
}

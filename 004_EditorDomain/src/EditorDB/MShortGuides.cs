/*
 * Keeps a short-guide record together with its report figures, its group and plan links, and the
 * display strings a bound view shows. Raw values (the R*, G* and P* properties, the status enums
 * and the base fields) are turned into text by the private View* methods, and SetViewValue runs
 * those methods in order. Every display setter raises NotifyPropertyChanged so a bound view can
 * refresh. The Copy* methods pull raw values from another instance, and Copy chains them with the
 * base copy and a refresh. Each method catches and logs its own exceptions, so a failure leaves
 * the assignments made before it in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Pro.Common;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    public  class MShortGuides : JW_ShortGuides
    {
        /// <summary>
        /// Backing fields for the report display strings; ViewRpt fills them from the matching
        /// numeric R* properties.
        /// </summary>
        private string _VRClick;

        private string _VRCost;

        private string _VRImpression;

        private string _VRCpc;

        private string _VRCtr;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ViewRpt()
        {
            try
            {
                VRClick = RClick.ToString();
                VRCost = RCost.ToString("0.########");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("0.########");
                // A CTR of exactly zero shows as "-" rather than a percentage.
                if (RCtr == 0)
                {
                    VRCtr = "-";
                }
                else
                {
                    // RCtr is divided by MyTools.CtrMultiples and then multiplied by 100 to give a
                    // percent; if that ratio is 0.0005, num is 0.05 and the result is "0.05%".
                    double num = RCtr / MyTools.CtrMultiples * 100.0;
                    // Anything below 0.01 percent, negative values included, shows as the fixed
                    // text with a full-width less-than sign instead of a number.
                    if (num < 0.01)
                    {
                        VRCtr = "＜0.01%";
                    }
                    else
                    {
                        // Formatting and parsing again trims the value to at most eight decimals
                        // before it is shown.
                        num = MyConvert.ToDouble(num.ToString("0.########"));
                        // The percentage is capped so the text never goes above "100%".
                        if (num > 100.0)
                        {
                            num = 100.0;
                        }
                        VRCtr = num.ToString() + "%";
                    }
                }
            }
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyRpt(MShortGuides aModel)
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
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }

        /// <summary>
        /// The raw report properties are plain auto-properties and raise no change notice; only the
        /// V* strings derived from them do.
        /// </summary>
        public long RClick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public double RCost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public long RImpression
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public double RCpc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public double RCtr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string VRClick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _VRClick;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _VRClick = value;
                NotifyPropertyChanged("VRClick");
            }
        }

        public string VRCost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _VRCost;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _VRCost = value;
                NotifyPropertyChanged("VRCost");
            }
        }

        public string VRImpression
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _VRImpression;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _VRImpression = value;
                NotifyPropertyChanged("VRImpression");
            }
        }

        public string VRCpc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _VRCpc;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _VRCpc = value;
                NotifyPropertyChanged("VRCpc");
            }
        }

        public string VRCtr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _VRCtr;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _VRCtr = value;
                NotifyPropertyChanged("VRCtr");
            }
        }

        /// <summary>
        /// The raw group and plan name and pause fields below have no notification; ViewUnion
        /// copies them into the V* strings that notify.
        /// </summary>
        private string _GName;

        private EPause _GPause;

        private string _PName;

        private EPause _PPause;

        private string _VGName;

        private string _VGPause;

        private string _VPName;

        private string _VPPause;

        private EOnlineStatus _PPlanOnlineStatus;

        private string _VPPlanOnlineStatus;

        private EOnlineStatus _GGroupOnlineStatus;

        private string _VGGroupOnlineStatus;

        private int _VGGroupOnlineStatusColor;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ViewUnion()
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
                // Each enum is turned into its display text by the GetAttachBinderData extension.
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
                // The colour index is 0 only for Group_Effective and 1 for every other group
                // status.
                if (GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                {
                    VGGroupOnlineStatusColor = 0;
                }
                else
                {
                    VGGroupOnlineStatusColor = 1;
                }
            }
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyUnion(MShortGuides aModel)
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
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }

        public string GName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _GName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _GName = value;
            }
        }

        public EPause GPause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _GPause;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _GPause = value;
            }
        }

        public string PName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _PName = value;
            }
        }

        public EPause PPause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PPause;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _PPause = value;
            }
        }

        public string VGName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _VGName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _VGName = value;
                NotifyPropertyChanged("VGName");
            }
        }

        public string VGPause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _VGPause;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _VGPause = value;
                NotifyPropertyChanged("VGPause");
            }
        }

        public string VPName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _VPName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _VPName = value;
                NotifyPropertyChanged("VPName");
            }
        }

        public string VPPause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _VPPause;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _VPPause = value;
                NotifyPropertyChanged("VPPause");
            }
        }

        public EOnlineStatus PPlanOnlineStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PPlanOnlineStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _PPlanOnlineStatus = value;
            }
        }

        public string VPPlanOnlineStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _VPPlanOnlineStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _VPPlanOnlineStatus = value;
                NotifyPropertyChanged("VPPlanOnlineStatus");
            }
        }

        public EOnlineStatus GGroupOnlineStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _GGroupOnlineStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _GGroupOnlineStatus = value;
            }
        }

        public string VGGroupOnlineStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _VGGroupOnlineStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _VGGroupOnlineStatus = value;
                NotifyPropertyChanged("VGGroupOnlineStatus");
            }
        }

        public int VGGroupOnlineStatusColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _VGGroupOnlineStatusColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _VGGroupOnlineStatusColor = value;
                NotifyPropertyChanged("VGGroupOnlineStatusColor");
            }
        }

        /// <summary>
        /// Error text and tag value for the image cell; ViewCellImage computes them and
        /// CopyImageCell copies them.
        /// </summary>
        private string _VErrorImage;

        private int _VTagImage;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ViewCellImage()
        {
            try
            {
                StringBuilder stringBuilder = new StringBuilder(1024);
                // A null or empty list adds no lines; if decoding throws, the catch below leaves
                // both VErrorImage and VTagImage at their old values.
                List<LocalStatusModel> list = JsonHelper.Deserialize<List<LocalStatusModel>>(base.LocalStatus);
                if (list != null && list.Count > 0)
                {
                    foreach (LocalStatusModel current in list)
                    {
                        // Each error code is turned into text through
                        // ErrorManager.GetValidationResult.
                        string message = ErrorManager.GetValidationResult(current.ErrorCode).Message;
                        stringBuilder.AppendLine(message);
                    }
                }
                // Zero counts as no conflict, so no message is added for it.
                if (this.ConflictsStatus != 0)
                {
                    string message2 = ErrorManager.GetValidationResult(this.ConflictsStatus).Message;
                    stringBuilder.AppendLine(message2);
                }
                if (this.RepeatStatus != 0)
                {
                    string message3 = ErrorManager.GetValidationResult(this.RepeatStatus).Message;
                    stringBuilder.AppendLine(message3);
                }
                // AppendLine ends every message with a newline, so a single message gives
                // "text\r\n" on Windows and no messages gives an empty string.
                VErrorImage = stringBuilder.ToString();
                // The Tag enum is stored as its integer value.
                VTagImage = (int)Tag;
            }
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyImageCell(MShortGuides aModel)
        {
            try
            {
                if (aModel != null)
                {
                    VErrorImage = aModel.VErrorImage;
                    VTagImage = aModel.VTagImage;
                }
            }
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }

        public string VErrorImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _VErrorImage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _VErrorImage = value;
                NotifyPropertyChanged("VErrorImage");
            }
        }

        public int VTagImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _VTagImage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _VTagImage = value;
                NotifyPropertyChanged("VTagImage");
            }
        }

        private bool _ProSelected;

        /// <summary>
        /// Backing list for Modfs; it stays null until the getter first reads it.
        /// </summary>
        private List<ModfColumn> _Modfs;

        public bool ProSelected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ProSelected;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ProSelected = value;
                NotifyPropertyChanged("ProSelected");
            }
        }

        /// <summary>
        /// The getter never returns null: when the field is null it stores a new empty list and
        /// returns that. The setter may store null, and the next read replaces it with a new list
        /// again.
        /// </summary>
        public List<ModfColumn> Modfs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_Modfs == null)
                {
                    return _Modfs = new List<ModfColumn>();
                }
                return _Modfs;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Modfs = value;
            }
        }

        /// <summary>
        /// Colour index for the record's own online status, set by SetViewValue.
        /// </summary>
        private int _VOnlineStatusColor;

        public int VOnlineStatusColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _VOnlineStatusColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _VOnlineStatusColor = value;
                NotifyPropertyChanged("VOnlineStatusColor");
            }
        }

        private string _VLastUpdateTime;

        public string VLastUpdateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _VLastUpdateTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _VLastUpdateTime = value;
                NotifyPropertyChanged("VLastUpdateTime");
            }
        }

        /// <summary>
        /// Display strings for the ID, online status and pause state; SetViewValue fills all three.
        /// </summary>
        private string _VID;

        private string _VOnlineStatus;

        private string _VPause;

        public string VID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _VID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _VID = value;
                NotifyPropertyChanged("VID");
            }
        }

        public string VOnlineStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _VOnlineStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _VOnlineStatus = value;
                NotifyPropertyChanged("VOnlineStatus");
            }
        }

        public string VPause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _VPause;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _VPause = value;
                NotifyPropertyChanged("VPause");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetViewValue()
        {
            try
            {
                ViewRpt();
                ViewUnion();
                ViewCellImage();
                // Only FengWu_Passed gives colour index 0; every other status gives 1.
                if (base.OnlineStatus == EOnlineStatus.FengWu_Passed)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }
                // The time format comes from DafaultValueConfig.UpdateTimeFormat, so changing that
                // setting changes this text.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();
                // An ID of 0 is shown as a fixed text instead of the number; any other ID shows as
                // its decimal digits.
                if (base.ID == 0)
                {
                    VID = "未上传";
                }
                else
                {
                    VID = base.ID.ToString();
                }
            }
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Copy(MShortGuides aModel)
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
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BaseCopy(MShortGuides aModel)
        {
            try
            {
                if (aModel != null)
                {
                    base.Copy(aModel);
                }
            }
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }
    }
}

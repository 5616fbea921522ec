/*
 * Holds one row that extends JW_SeniorHolography with report figures (clicks, cost, CPC, CTR,
 * impressions), the names, pause states and online states of the related plan and group, and error
 * and tag data for an image cell; much of this is kept twice, as a raw value and as a display
 * string. Copy brings another row over in a fixed order: base fields, report figures, plan and
 * group fields, image-cell fields, and then SetViewValue rebuilds every display string from the
 * raw values. Display setters raise NotifyPropertyChanged and raw setters do not, so SetViewValue
 * must run after raw values change for the text to follow. Get reads a property by its column name
 * through reflection.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using tKSRdteImEwKAtJAGh;
using b5EllC4mcpAhmcM8oB;
namespace Editor.Domain.EditorDB
{
    public class MSeniorHolography : JW_SeniorHolography
    {
        /// <summary>
        /// Display strings for the report figures. SetRptViewValue fills them from the raw R*
        /// fields below, and their setters raise change notification.
        /// </summary>
        private string _vrClick;

        private string _vrCost;

        private string _vrCpc;

        private string _vrCtr;

        private string _vrImpression;

        /// <summary>
        /// Raw report figures. Their setters do not notify, so a bound view sees a change only once
        /// SetRptViewValue, usually through SetViewValue, rewrites the V* strings.
        /// </summary>
        private long _rClick;

        private double _rCost;

        private double _rCpc;

        private double _rCtr;

        private long _rImpression;

        /// <summary>
        /// Display strings for the group and plan names and pause states. SetUnionViewValue fills
        /// them from the raw G* and P* fields further down.
        /// </summary>
        private string _vgName;

        private string _vgPause;

        private string _vpName;

        private string _vpPause;

        /// <summary>
        /// Raw group and plan values copied by CopyUnion. Like the report figures, they carry no
        /// change notification.
        /// </summary>
        private string _gName;

        private EPause _gPause;

        private string _pName;

        private EPause _pPause;

        private EOnlineStatus _pPlanOnlineStatus;

        private string _vpPlanOnlineStatus;

        private EOnlineStatus _gGroupOnlineStatus;

        private string _vgGroupOnlineStatus;

        /// <summary>
        /// Holds 0 when the group status is Group_Effective and 1 otherwise. Both CopyUnion and
        /// SetUnionViewValue set it.
        /// </summary>
        private int _vgGroupOnlineStatusColor;

        /// <summary>
        /// Error text and tag number for the image cell, rebuilt by SetImageCellViewValue from the
        /// row's status fields and Tag.
        /// </summary>
        private string _vErrorImage;

        private int _vTagImage;

        private bool _proSelected;

        /// <summary>
        /// Stays null until the first read of Modfs, which creates the list.
        /// </summary>
        private List<ModfColumn> _modfs;

        /// <summary>
        /// Display strings for the row's own fields, filled near the end of SetViewValue.
        /// </summary>
        private string _vContent;

        private string _vLastUpdateTime;

        private string _vOnlineStatus;

        /// <summary>
        /// Holds 0 when OnlineStatus is Template_Effective and 1 otherwise.
        /// </summary>
        private int _vOnlineStatusColor;

        private string _vPause;

        private string _vID;

        public long RClick
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _rClick;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _rClick = value;
            }
        }

        public double RCost
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _rCost;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _rCost = value;
            }
        }

        public double RCpc
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _rCpc;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _rCpc = value;
            }
        }

        public double RCtr
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _rCtr;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _rCtr = value;
            }
        }

        public long RImpression
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _rImpression;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _rImpression = value;
            }
        }

        public string VRClick
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vrClick;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vrClick = value;
                // Notifies with a string fetched by key from fNSXCEuY2H1V7YrSe3.PabTddZYKL6. Every
                // V* setter and ProSelected follow this pattern, each with its own key, and the
                // notification fires even when the value is unchanged.
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34974));
            }
        }

        public string VRCost
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vrCost;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vrCost = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34992));
            }
        }

        public string VRCpc
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vrCpc;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vrCpc = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35036));
            }
        }

        public string VRCtr
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vrCtr;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vrCtr = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35050));
            }
        }

        public string VRImpression
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vrImpression;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vrImpression = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35008));
            }
        }

        /// <summary>
        /// Copies only the five raw report figures and leaves the display strings stale until
        /// SetRptViewValue runs. A null source does nothing, and any exception is logged rather
        /// than thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyRpt(MSeniorHolography aModel)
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

        /// <summary>
        /// Derives the five report display strings from the raw figures. If an exception occurs
        /// partway, the strings set before it keep their new values and the rest keep their old
        /// ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetRptViewValue()
        {
            try
            {
                VRClick = RClick.ToString();
                // Cost and CPC use the format string stored under key 34874, the same one the CTR
                // rounding uses below. Clicks and impressions use default integer text.
                VRCost = RCost.ToString(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34874));
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34874));
                // A CTR of exactly zero gets a fixed text and skips the division.
                if (RCtr == 0.0)
                {
                    VRCtr = tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35064);
                }
                else
                {
                    // CTR is stored scaled by MyTools.CtrMultiples; dividing that out and
                    // multiplying by 100 gives a percentage. For example, if RCtr divided by
                    // CtrMultiples is 0.0345, num is 3.45.
                    double num = RCtr / MyTools.CtrMultiples * 100.0;
                    // Positive results under 0.01, and any negative result, show a fixed text
                    // instead of a number. For example, a ratio of 0.00004 gives num 0.004 and
                    // lands here.
                    if (num < 0.01)
                    {
                        VRCtr = tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35078);
                    }
                    else
                    {
                        num = MyConvert.ToDouble(num.ToString(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34874)));
                        if (num > 100.0)
                        {
                            num = 100.0;
                        }
                        // The percentage text is the number's default ToString followed by a
                        // suffix fetched by key 35096.
                        VRCtr = num + tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35096);
                    }
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        public string GName
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _gName;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _gName = value;
            }
        }

        public EPause GPause
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _gPause;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _gPause = value;
            }
        }

        public string PName
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _pName;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _pName = value;
            }
        }

        public EPause PPause
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _pPause;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _pPause = value;
            }
        }

        public string VGName
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vgName;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vgName = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35102));
            }
        }

        public string VGPause
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vgPause;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vgPause = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35118));
            }
        }

        public string VPName
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vpName;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vpName = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35136));
            }
        }

        public string VPPause
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vpPause;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vpPause = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35152));
            }
        }

        public EOnlineStatus PPlanOnlineStatus
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _pPlanOnlineStatus;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _pPlanOnlineStatus = value;
            }
        }

        public string VPPlanOnlineStatus
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vpPlanOnlineStatus;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vpPlanOnlineStatus = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35170));
            }
        }

        public EOnlineStatus GGroupOnlineStatus
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _gGroupOnlineStatus;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _gGroupOnlineStatus = value;
            }
        }

        public string VGGroupOnlineStatus
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vgGroupOnlineStatus;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vgGroupOnlineStatus = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35210));
            }
        }

        public int VGGroupOnlineStatusColor
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vgGroupOnlineStatusColor;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vgGroupOnlineStatusColor = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35252));
            }
        }

        /// <summary>
        /// Copies the plan and group names, pauses and online statuses, and sets the group colour
        /// at once so it is right even before SetUnionViewValue runs. The display text for names
        /// and states still waits for that method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyUnion(MSeniorHolography aModel)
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

        /// <summary>
        /// Turns a null or empty name into an empty string, so bindings never receive null. Each
        /// pause or status enum supplies its own text through GetAttachBinderData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetUnionViewValue()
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
                // Repeats the colour rule from CopyUnion, so a call to SetViewValue alone after a
                // raw status change still updates the colour.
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

        public string VErrorImage
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vErrorImage;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vErrorImage = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35304));
            }
        }

        public int VTagImage
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vTagImage;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vTagImage = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35330));
            }
        }

        /// <summary>
        /// Copies the error text and tag number already built on the source row. Inside Copy,
        /// SetViewValue then rebuilds both from this row's own LocalStatus, ConflictsStatus,
        /// RepeatStatus and Tag, so the copied values last only if that rebuild throws before
        /// assigning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyImageCell(MSeniorHolography aModel)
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
        /// Builds the error text from three sources in order: the local status list, then the
        /// conflict status, then the repeat status. Each message goes on its own line, so with no
        /// errors the text is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetImageCellViewValue()
        {
            try
            {
                StringBuilder stringBuilder = new StringBuilder(1024);
                // LocalStatus holds a JSON list of status entries. A null or empty list adds
                // nothing.
                List<LocalStatusModel> list = JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);
                if (list != null && list.Count > 0)
                {
                    foreach (LocalStatusModel item in list)
                    {
                        // ErrorManager turns each entry's error code into a message, one line per
                        // entry, in list order.
                        string message = ErrorManager.GetValidationResult(item.ErrorCode).Message;
                        stringBuilder.AppendLine(message);
                    }
                }
                // Zero means no conflict or repeat status. Any other code adds its message after
                // the local ones, and because AppendLine is used, non-empty text always ends with
                // a line break.
                if (ConflictsStatus != 0L)
                {
                    string message2 = ErrorManager.GetValidationResult(ConflictsStatus).Message;
                    stringBuilder.AppendLine(message2);
                }
                if (RepeatStatus != 0L)
                {
                    string message3 = ErrorManager.GetValidationResult(RepeatStatus).Message;
                    stringBuilder.AppendLine(message3);
                }
                // Both cell values are assigned only after every line is built, so an exception
                // above leaves the previous text and tag in place.
                VErrorImage = stringBuilder.ToString();
                VTagImage = (int)Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        public bool ProSelected
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _proSelected;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _proSelected = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35352));
            }
        }

        /// <summary>
        /// Never returns null. A missing list, including one cleared by assigning null, is replaced
        /// on the next read by a new empty list, and that list is kept for later reads.
        /// </summary>
        public List<ModfColumn> Modfs
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_modfs == null)
                {
                    return _modfs = new List<ModfColumn>();
                }
                return _modfs;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _modfs = value;
            }
        }

        public string VContent
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vContent;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vContent = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35428));
            }
        }

        public string VLastUpdateTime
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vLastUpdateTime;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vLastUpdateTime = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34748));
            }
        }

        public string VOnlineStatus
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vOnlineStatus;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vOnlineStatus = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34702));
            }
        }

        public string VID
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vID;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vID = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35418));
            }
        }

        public int VOnlineStatusColor
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vOnlineStatusColor;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vOnlineStatusColor = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35378));
            }
        }

        public string VPause
        {
          [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _vPause;
            }
          [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _vPause = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35448));
            }
        }

        /// <summary>
        /// Copies only what the base class's Copy covers. Unlike Copy, it leaves the report, plan,
        /// group and image fields alone and does not rebuild the display strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BaseCopy(MSeniorHolography aModel)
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
        /// Order matters: the raw values of every part must be in place before SetViewValue derives
        /// the display strings from them. A null source leaves this row untouched. Each Copy* step
        /// logs its own errors, so one failing part does not stop the next, but an exception in
        /// base.Copy skips all later steps.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Copy(MSeniorHolography aModel)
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
        /// Each Set*ViewValue step catches its own exceptions, so a failure in the report text does
        /// not block the plan, group or image text. An exception in the later steps of this method
        /// stops the assignments after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetViewValue()
        {
            try
            {
                SetRptViewValue();
                SetUnionViewValue();
                SetImageCellViewValue();
                // The row's own colour follows the same 0/1 rule as the group colour, but it tests
                // Template_Effective.
                if (OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }
                // Uses the shared DafaultValueConfig.UpdateTimeFormat, so every row shows its
                // update time in the same format.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                // Takes its text from the fixed EDataType.SeniorBooking value, so every row of
                // this type gets the same content text whatever its data.
                VContent = EDataType.SeniorBooking.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();

                // An ID of 0 is shown as a fixed text fetched by key 35464 rather than as the
                // digit; any other ID is shown as its decimal digits.
                if (ID == 0L)
                {
                    VID = tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35464);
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MSeniorHolography()
        {
            s4L21fkRGXKGyt8LKM.vyT34HqzfNyr6();
        }

        /// <summary>
        /// 关联列名: the names of the plan, group and report columns that the report-joined list
        /// queries (GetSelectUnionCommand, GetSelectFullCommand) give beside the row.
        /// </summary>
        public static class ColumnName
        {
            /// <summary>
            /// Each value matches the name of a property on this class, so for example
            /// Get(ColumnName.RCtr) reads RCtr through reflection.
            /// </summary>
            public const string PName = "PName";
            public const string PPause = "PPause";
            public const string PPlanOnlineStatus = "PPlanOnlineStatus";
            public const string GName = "GName";
            public const string GPause = "GPause";
            public const string GGroupOnlineStatus = "GGroupOnlineStatus";
            public const string RClick = "RClick";
            public const string RCost = "RCost";
            public const string RImpression = "RImpression";
            public const string RCtr = "RCtr";
            public const string RCpc = "RCpc";
        }

        /// <summary>
        /// The value of the named column (BSeniorHolography.ToValid reads each column it checks so); null for a
        /// name the row does not hold.
        /// </summary>
        public object Get(string aColumn)
        {
            // Looks the name up on the runtime type among public properties, case-sensitively, so
            // properties inherited from base classes are found too. An unknown name yields null
            // through the ?. operator. Value-type results come back boxed, for example RClick as a
            // long.
            return aColumn == null ? null : GetType().GetProperty(aColumn)?.GetValue(this);
        }
    }
}

/*
 * Holds one senior-golden row for an editor grid. Raw report numbers, names, pause states and
 * online states sit in plain properties, while the matching V-prefixed string or int properties
 * carry the values bound to the view and raise change notifications when set. SetViewValue is the
 * single path from raw to display data: it runs the report, union and image helpers, then fills
 * the row's own status, time, content, pause and ID cells. Raw setters never notify, so after
 * changing raw values a caller must run SetViewValue for the view to update. Copy pulls base
 * fields and each section from another row and then rebuilds the display values; each copy and set
 * method catches and logs its own exceptions instead of throwing.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.Domain.Config;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Text;
namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Extends JW_SeniorGolden, whose inherited members (ID, OnlineStatus, Pause, LastUpdateTime,
    /// LocalStatus, ConflictsStatus, RepeatStatus, Tag and NotifyPropertyChanged) feed the display
    /// properties computed below.
    /// </summary>
    public class MSeniorGolden : JW_SeniorGolden
    {
        #region ========RPT=========
        /// <summary>
        /// Raw report counters whose setters raise no change notification, so the grid only sees
        /// new numbers after SetRptViewValue copies them into the V-prefixed strings.
        /// </summary>
        long _RClick;
        public long RClick
        {
            get { return _RClick; }
            set
            {
                _RClick = value;
            }
        }
        double _RCost;
        public double RCost
        {
            get { return _RCost; }
            set
            {
                _RCost = value;
            }
        }
        long _RImpression;
        public long RImpression
        {
            get { return _RImpression; }
            set { _RImpression = value; }
        }
        double _RCpc;
        public double RCpc
        {
            get { return _RCpc; }
            set
            {
                _RCpc = value;
            }
        }
        double _RCtr;
        public double RCtr
        {
            get { return _RCtr; }
            set
            {
                _RCtr = value;
            }
        }
        //以下为显示用的字段
        string _VRClick;
        /// <summary>
        /// Display strings for the report columns; each setter stores the value and then raises a
        /// change notification so a bound cell refreshes.
        /// </summary>
        public string VRClick //点击量
        {
            get { return _VRClick; }
            set
            {
                _VRClick = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34974));
            }
        }
        string _VRCost;
        public string VRCost //总花费
        {
            get { return _VRCost; }
            set
            {
                _VRCost = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34992));
            }
        }
        string _VRImpression;
        public string VRImpression //展现量
        {
            get { return _VRImpression; }
            set
            {
                _VRImpression = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35008));
            }
        }
        string _VRCpc;
        public string VRCpc //平均点击成本（CPC）
        {
            get { return _VRCpc; }
            set
            {
                _VRCpc = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35036));
            }
        }
        string _VRCtr;
        public string VRCtr //点击率（CTR）
        {
            get { return _VRCtr; }
            set
            {
                _VRCtr = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35050));
            }
        }
        /// <summary>
        /// Formats the five report numbers into display strings: click and impression counts use
        /// plain ToString, while cost and CPC share one format string, which the CTR path also
        /// reuses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetRptViewValue()//RPT
        {
            try
            {
                VRClick = RClick.ToString();
                VRCost = RCost.ToString(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34874));
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34874));
                // A zero CTR gets its own fixed text and skips the division entirely.
                if (RCtr == 0)
                {
                    VRCtr = tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35064);
                }
                else
                {
                    // Turns the stored ratio into a percentage by dividing by MyTools.CtrMultiples
                    // and multiplying by 100; any result under 0.01, including a negative one,
                    // shows a fixed text instead of a number.
                    var ctr = RCtr / MyTools.CtrMultiples * 100;
                    if (ctr < 0.01)
                    {
                        VRCtr = tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35078);
                    }
                    else
                    {
                        ctr = MyConvert.ToDouble(ctr.ToString(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34874)));
                        // Clamps the percentage, so a value that comes to 150 is shown as 100
                        // followed by the appended suffix.
                        if (ctr > 100)
                        {
                            ctr = 100;
                        }
                        VRCtr = ctr.ToString() + tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35096);
                    }
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// Copies only the raw report numbers from aModel; the display strings stay as they were
        /// until SetRptViewValue runs, which Copy triggers through SetViewValue. A null aModel
        /// changes nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CopyRpt(MSeniorGolden aModel)//RPT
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
        #endregion
        #region ========UnionCell=========
        /// <summary>
        /// Raw names and pause states for the G and P columns; like the report numbers, these
        /// auto-properties raise no notification.
        /// </summary>
        public string GName { get; set; }
        public Editor.Domain.CommEnum.EPause GPause { get; set; }
        public string PName { get; set; }
        public Editor.Domain.CommEnum.EPause PPause { get; set; }

        #region =======View=======
        string _VGName;
        public string VGName//推广单元名称
        {
            get { return _VGName; }
            set
            {
                _VGName = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35102));
            }
        }
        string _VGPause;
        public string VGPause//是否暂停
        {
            get { return _VGPause; }
            set
            {
                _VGPause = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35118));
            }
        }
        string _VPName;
        public string VPName//计划名称
        {
            get { return _VPName; }
            set
            {
                _VPName = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35136));
            }
        }
        string _VPPause;
        public string VPPause//是否暂停
        {
            get { return _VPPause; }
            set
            {
                _VPPause = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35152));
            }
        }
        public EOnlineStatus PPlanOnlineStatus { get; set; }//计划在线状态
        string _VPPlanOnlineStatus;
        public string VPPlanOnlineStatus//计划在线状态
        {
            get { return _VPPlanOnlineStatus; }
            set
            {
                _VPPlanOnlineStatus = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35170));
            }
        }
        public EOnlineStatus GGroupOnlineStatus { get; set; }//推广单元在线状态
        string _VGGroupOnlineStatus;
        public string VGGroupOnlineStatus//推广单元在线状态
        {
            get { return _VGGroupOnlineStatus; }
            set
            {
                _VGGroupOnlineStatus = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35210));
            }
        }
        /// <summary>
        /// Set to 0 when GGroupOnlineStatus is Group_Effective and to 1 otherwise; both
        /// SetUnionViewValue and CopyUnion compute it the same way.
        /// </summary>
        int _VGGroupOnlineStatusColor;
        public int VGGroupOnlineStatusColor//推广单元在线状态颜色
        {
            get { return _VGGroupOnlineStatusColor; }
            set
            {
                _VGGroupOnlineStatusColor = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35252));
            }
        }
        #endregion
        /// <summary>
        /// Fills the union display cells: a null name becomes an empty string, and each enum state
        /// becomes the text returned by GetAttachBinderData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetUnionViewValue()//UnionCell
        {
            try
            {
                // Keeps null out of the bound cell; an empty GName maps to the same empty string.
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
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// Copies the raw names, pause states and both online statuses from aModel and sets the
        /// group status color at once, while the other union display strings wait for
        /// SetUnionViewValue. A null aModel changes nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CopyUnion(MSeniorGolden aModel)//UnionCell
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

        #region ========ImageCell=========
        /// <summary>
        /// 错误信息，比如行内重复和批量重复之类
        /// </summary>
        string _VErrorImage;
        public string VErrorImage//错误图片
        {
            get { return _VErrorImage; }
            set
            {
                _VErrorImage = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35304));
            }
        }
        int _VTagImage;
        public int VTagImage//标签图片
        {
            get { return _VTagImage; }
            set
            {
                _VTagImage = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35330));
            }
        }
        /// <summary>
        /// Builds one error text with one message per line: first a message for each entry
        /// deserialized from the LocalStatus JSON, then the conflict message, then the repeat
        /// message, each looked up through ErrorManager.GetValidationResult.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetImageViewValue()//ImageCell
        {
            try
            {
                StringBuilder vErrorImage = new StringBuilder(1024);
                // A null or empty list adds no lines; if deserialization or a lookup throws, the
                // catch logs it and neither VErrorImage nor VTagImage is updated.
                List<LocalStatusModel> localStautsMs = JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);
                if (localStautsMs != null && localStautsMs.Count > 0)
                {
                    foreach (var localStatusModel in localStautsMs)
                    {
                        string message = ErrorManager.GetValidationResult(localStatusModel.ErrorCode).Message;
                        vErrorImage.AppendLine(message);
                    }
                }
                // The Default value means no conflict; any other value is itself used as the error
                // code, cast to long, and the repeat check below follows the same rule.
                if (ConflictsStatus != (int)EConflictsStatus.Default)
                {
                    //冲突报错
                    string mes = ErrorManager.GetValidationResult((long)ConflictsStatus).Message;
                    vErrorImage.AppendLine(mes);
                }
                if (RepeatStatus != (int)ERepeatStatus.Default)
                {
                    //重复错误
                    string mes = ErrorManager.GetValidationResult((long)RepeatStatus).Message;
                    vErrorImage.AppendLine(mes);
                }
                // With no errors this is an empty string, since AppendLine was never called.
                VErrorImage = vErrorImage.ToString();
                // The numeric value of Tag is what the grid binds for the tag image.
                VTagImage = (int)Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// Copies the already computed display values rather than raw status fields; when called
        /// from Copy, SetViewValue afterwards recomputes them from this row's own inherited fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CopyImageCell(MSeniorGolden aModel)//ImageCell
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
        #endregion

        #region ========ProCell=========
        /// <summary>
        /// Selection flag for the row that notifies on change; it has no raw counterpart, and none
        /// of the copy methods here touches it.
        /// </summary>
        bool _ProSelected;
        public bool ProSelected
        {
            get { return _ProSelected; }
            set
            {
                _ProSelected = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35352));
            }
        }
        /// <summary>
        /// Created lazily on first get, so readers never see null; assigning null just makes the
        /// next get create a fresh empty list.
        /// </summary>
        List<ModfColumn> _Modfs;
        public List<ModfColumn> Modfs
        {
            get
            {
                if (_Modfs == null)
                {
                    return _Modfs = new List<ModfColumn>();
                }
                return _Modfs;
            }
            set { _Modfs = value; }
        }
        #endregion

        #region ========cell=========
        /// <summary>
        /// 前端行上显示内容绑定的视图对象属性。
        /// </summary>
        int _VOnlineStatusColor;
        public int VOnlineStatusColor//在线状态颜色
        {
            get { return _VOnlineStatusColor; }
            set
            {
                _VOnlineStatusColor = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35378));
            }
        }
        string _VLastUpdateTime;
        public string VLastUpdateTime//最后更新时间
        {
            get { return _VLastUpdateTime; }
            set
            {
                _VLastUpdateTime = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34748));
            }
        }
        string _VOnlineStatus;
        public string VOnlineStatus//在线状态
        {
            get { return _VOnlineStatus; }
            set
            {
                _VOnlineStatus = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34702));
            }
        }
        string _VID;
        public string VID//ID
        {
            get { return _VID; }
            set
            {
                _VID = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35418));
            }
        }
        string _VContent;
        public string VContent//内容
        {
            get { return _VContent; }
            set
            {
                _VContent = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35428));
            }
        }
        string _VPause;
        public string VPause//暂停
        {
            get { return _VPause; }
            set
            {
                _VPause = value;
                NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(35448));
            }
        }
        #endregion

        /// <summary>
        /// Recomputes every display property from raw data. Each helper catches its own exceptions,
        /// so a failure in the report section still lets the union and image sections and the cell
        /// values below run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetViewValue()
        {
            try
            {
                SetRptViewValue();
                SetUnionViewValue();
                SetImageViewValue();
                // 0 only for Template_Effective and 1 for every other online status, the same 0/1
                // scheme as the group status color.
                if (OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }
                // Uses DafaultValueConfig.UpdateTimeFormat so every row shows its last update time
                // in the same format.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                // The content cell always shows the SeniorGolden data type text, not a value taken
                // from this row.
                VContent = EDataType.SeniorGolden.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();
                // An ID of 0 is shown as a fixed text instead of the digit.
                if (ID == 0)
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
        /// <summary>
        /// Copies base fields, then the report, union and image sections, and only then calls
        /// SetViewValue, so display values are rebuilt from the fully copied data; calling it
        /// earlier would format stale raw values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Copy(MSeniorGolden aModel)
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
        /// Copies only the base-class fields and rebuilds nothing, so report, union and display
        /// properties keep their current values until the caller runs the section copy methods or
        /// SetViewValue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BaseCopy(MSeniorGolden aModel)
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
    }
    /// <summary>
    /// Adds no members to JW_SeniorGoldenRpt, so it behaves exactly like its base.
    /// </summary>
    public class MSeniorGoldenRpt : JW_SeniorGoldenRpt
    {
    }
}

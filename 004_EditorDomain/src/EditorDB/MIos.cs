/*
 * Extends the JW_Ios media record with report metrics, linked plan and group fields, error and tag
 * markers, and edit-tracking state, and pairs each raw value with a string property bound to a
 * view. Raw values are set without change notification; SetViewValue turns them into display
 * strings by running SetRptView, SetViewUnion, SetImageCell and SetViewModel in turn, and each
 * display setter raises NotifyPropertyChanged. Copy pulls the base record and these extra values
 * from another instance, then refreshes the display. Every method catches and logs its own
 * exceptions instead of throwing to the caller.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Pro.Common;

namespace Editor.Domain.EditorDB
{
    ///<summary>
    ///ios版本媒体
    ///</summary>
    public class MIos : JW_Ios
    {
        #region 报表相关
        /// <summary>
        /// Raw report figures; setting them raises no notification, so the bound VR* strings change
        /// only when SetRptView or SetViewValue runs.
        /// </summary>
        private long mRClick;
        /// <summary>
        /// 报表点击
        /// </summary>
        public long RClick
        {
            get => mRClick;
            set => mRClick = value;
        }

        private double mRCost;
        /// <summary>
        /// 报表花费
        /// </summary>
        public double RCost
        {
            get => mRCost;
            set => mRCost = value;
        }

        private long mRImpression;
        /// <summary>
        /// 报表曝光
        /// </summary>
        public long RImpression
        {
            get => mRImpression;
            set => mRImpression = value;
        }

        private double mRCpc;
        /// <summary>
        /// 报表cpc
        /// </summary>
        public double RCpc
        {
            get => mRCpc;
            set => mRCpc = value;
        }

        private double mRCtr;
        /// <summary>
        /// 报表ctr
        /// </summary>
        public double RCtr
        {
            get => mRCtr;
            set => mRCtr = value;
        }

        /// <summary>
        /// Display text for RClick; the notification name must match the property name exactly or a
        /// bound view will not refresh.
        /// </summary>
        private string mViewRClick;
        /// <summary>
        /// 页面展示点击
        /// </summary>
        public string VRClick
        {
            get => mViewRClick;
            set
            {
                mViewRClick = value;
                NotifyPropertyChanged("VRClick");
            }
        }

        private string mViewRCost;
        /// <summary>
        /// 页面展示花费
        /// </summary>
        public string VRCost
        {
            get => mViewRCost;
            set
            {
                mViewRCost = value;
                NotifyPropertyChanged("VRCost");
            }
        }

        private string mViewRImpression;
        /// <summary>
        /// 页面展示曝光
        /// </summary>
        public string VRImpression
        {
            get => mViewRImpression;
            set
            {
                mViewRImpression = value;
                NotifyPropertyChanged("VRImpression");
            }
        }

        private string mViewRCpc;
        /// <summary>
        /// 页面cpc展示
        /// </summary>
        public string VRCpc
        {
            get => mViewRCpc;
            set
            {
                mViewRCpc = value;
                NotifyPropertyChanged("VRCpc");
            }
        }

        private string mViewRCtr;
        /// <summary>
        /// 页面ctr展示
        /// </summary>
        public string VRCtr
        {
            get => mViewRCtr;
            set
            {
                mViewRCtr = value;
                NotifyPropertyChanged("VRCtr");
            }
        }

        /// <summary>
        /// 设置报表页面显示
        /// </summary>
        private void SetRptView()
        {
            try
            {
                // Click and impression counts use default formatting; cost and CPC share the
                // CostFormat pattern from configuration.
                VRClick = RClick.ToString();
                VRCost = RCost.ToString(DafaultValueConfig.CostFormat);
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString(DafaultValueConfig.CostFormat);
                // A zero CTR shows "-" rather than "0%", so an empty report is distinguishable
                // from a measured zero.
                if (RCtr == 0)
                {
                    VRCtr = "-";
                }
                else
                {
                    // RCtr is held scaled by MyTools.CtrMultiples; dividing by it and multiplying
                    // by 100 gives a percentage.
                    double mCtr = RCtr / MyTools.CtrMultiples * 100;
                    // Any computed value under 0.01, including a negative one, is shown as
                    // "<0.01%" instead of a rounded zero.
                    if (mCtr < 0.01)
                    {
                        VRCtr = "<0.01%";
                    }
                    else
                    {
                        // Rounds by formatting with CostFormat and parsing back, so the displayed
                        // percentage has that pattern's precision.
                        mCtr = MyConvert.ToDouble(mCtr.ToString(DafaultValueConfig.CostFormat));
                        // The display is capped, so a computed 150 is shown as "100%".
                        if (mCtr > 100)
                        {
                            mCtr = 100;
                        }

                        VRCtr = mCtr.ToString() + "%";
                    }
                }
            }
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }

        /// <summary>
        /// 行锁: the item's own lock, on which BIos.QueriesChecksEdits's parallel checks add their results.
        /// </summary>
        public readonly object _SetLock = new object();

        /// <summary>
        /// 复制报表
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyRpt(MIos aModel)
        {
            try
            {
                // A null source leaves every field unchanged; only the raw values are copied, and
                // VR* strings stay stale until SetRptView runs.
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
        #endregion
        #region 关联计划和分组
        /// <summary>
        /// Raw group and plan names, pause states and online states; like the report figures, they
        /// raise no notification and feed the V* strings through SetViewUnion.
        /// </summary>
        private string mGName;
        public string GName
        {
            get => mGName;
            set => mGName = value;
        }

        private EPause mGPause;
        public EPause GPause
        {
            get => mGPause;
            set => mGPause = value;
        }

        private string mPName;
        public string PName
        {
            get => mPName;
            set => mPName = value;
        }

        private EPause mPPause;
        public EPause PPause
        {
            get => mPPause;
            set => mPPause = value;
        }

        /// <summary>
        /// Display counterparts of the linked group and plan fields, each notifying under its own
        /// name.
        /// </summary>
        private string mVGName;
        public string VGName
        {
            get => mVGName;
            set
            {
                mVGName = value;
                NotifyPropertyChanged("VGName");
            }
        }

        private string mVGPause;
        public string VGPause
        {
            get => mVGPause;
            set
            {
                mVGPause = value;
                NotifyPropertyChanged("VGPause");
            }
        }

        private string mVPName;
        public string VPName
        {
            get => mVPName;
            set
            {
                mVPName = value;
                NotifyPropertyChanged("VPName");
            }
        }

        private string mVPPause;
        public string VPPause
        {
            get => mVPPause;
            set
            {
                mVPPause = value;
                NotifyPropertyChanged("VPPause");
            }
        }


        private EOnlineStatus mPPlanOnlineStatus;
        public EOnlineStatus PPlanOnlineStatus
        {
            get => mPPlanOnlineStatus;
            set => mPPlanOnlineStatus = value;
        }

        private string mVPPlanOnlineStatus;
        public string VPPlanOnlineStatus
        {
            get => mVPPlanOnlineStatus;
            set
            {
                mVPPlanOnlineStatus = value;
                NotifyPropertyChanged("VPPlanOnlineStatus");
            }
        }

        private EOnlineStatus mGGroupOnlineStatus;
        public EOnlineStatus GGroupOnlineStatus
        {
            get => mGGroupOnlineStatus;
            set => mGGroupOnlineStatus = value;
        }

        private string mVGGroupOnlineStatus;
        public string VGGroupOnlineStatus
        {
            get => mVGGroupOnlineStatus;
            set
            {
                mVGGroupOnlineStatus = value;
                NotifyPropertyChanged("VGGroupOnlineStatus");
            }
        }

        /// <summary>
        /// 0 when the group's online status is Group_Effective, 1 for any other status; set both by
        /// SetViewUnion and CopyUnion.
        /// </summary>
        private int mVGGroupOnlineStatusColor;
        /// <summary>
        /// 显示用的状态颜色
        /// </summary>
        public int VGGroupOnlineStatusColor
        {
            get => mVGGroupOnlineStatusColor;
            set
            {
                mVGGroupOnlineStatusColor = value;
                NotifyPropertyChanged("VGGroupOnlineStatusColor");
            }
        }

        /// <summary>
        /// 设置联合字段
        /// </summary>
        private void SetViewUnion()
        {
            try
            {
                // Null and empty names both display as an empty string, so the view never receives
                // null.
                if (string.IsNullOrEmpty(GName))
                {
                    VGName = string.Empty;
                }
                else
                {
                    VGName = GName;
                }

                // Pause and online-status enums are shown through their GetAttachBinderData
                // display text.
                VGPause = GPause.GetAttachBinderData();

                if (string.IsNullOrEmpty(PName))
                {
                    VPName = string.Empty;
                }
                else
                {
                    VPName = PName;
                }

                VPPause = PPause.GetAttachBinderData();

                VPPlanOnlineStatus = PPlanOnlineStatus.GetAttachBinderData();
                VGGroupOnlineStatus = GGroupOnlineStatus.GetAttachBinderData();
                // Maps the group status to the two-value color code bound by the view.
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

        /// <summary>
        /// 复制联合字段
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyUnion(MIos aModel)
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

                    // The color is set here as well, so a copied row gets the right color even
                    // before SetViewUnion runs; the names and statuses still display stale text
                    // until then.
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
        #endregion
        #region 错误提示和红蓝绿
        /// <summary>
        /// Line-separated error messages for the row, rebuilt by SetImageCell; empty when there is
        /// no error.
        /// </summary>
        private string mVErrorImage;
        /// <summary>
        /// 显示错误图片
        /// </summary>
        public string VErrorImage
        {
            get => mVErrorImage;
            set
            {
                mVErrorImage = value;
                NotifyPropertyChanged("VErrorImage");
            }
        }

        /// <summary>
        /// The row's Tag enum as an int, for the flag shown in the view.
        /// </summary>
        private int mVTagImage;
        /// <summary>
        /// 显示旗子
        /// </summary>
        public int VTagImage
        {
            get => mVTagImage;
            set
            {
                mVTagImage = value;
                NotifyPropertyChanged("VTagImage");
            }
        }

        /// <summary>
        /// 设置图片
        /// </summary>
        private void SetImageCell()
        {
            try
            {
                // 1024 is only the starting capacity; the builder grows if the messages are
                // longer.
                StringBuilder strError = new StringBuilder(1024);

                // LocalStatus holds a JSON list of status entries; a null or empty result adds no
                // messages.
                var localStatuses = JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);
                if (localStatuses != null && localStatuses.Count > 0)
                {
                    // Each entry's error code is resolved through ErrorManager into one line of
                    // text, in list order.
                    foreach (var mLocalStatusModel in localStatuses)
                    {
                        var message = ErrorManager.GetValidationResult(mLocalStatusModel.ErrorCode)
                            .Message;
                        strError.AppendLine(message);
                    }
                }

                // Conflict and repeat statuses use 0 for none; a nonzero code adds its message
                // after the local ones.
                if (ConflictsStatus != 0)
                {
                    var message = ErrorManager.GetValidationResult(ConflictsStatus)
                        .Message;
                    strError.AppendLine(message);
                }

                if (RepeatStatus != 0)
                {
                    var message = ErrorManager.GetValidationResult(RepeatStatus)
                        .Message;
                    strError.AppendLine(message);
                }

                // If deserialization or a lookup throws, control goes to the catch and the
                // previous VErrorImage and VTagImage stay in place.
                VErrorImage = strError.ToString();

                VTagImage = (int) this.Tag;
            }
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }

        /// <summary>
        /// 复制图片
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyImageCell(MIos aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // Copies the display strings directly, but Copy then calls SetViewValue, which
                    // rebuilds them from this instance's own status fields and Tag.
                    VErrorImage = aModel.VErrorImage;
                    VTagImage = aModel.VTagImage;
                }
            }
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }
        #endregion
        #region 对比列
        /// <summary>
        /// Edit-tracking state for the comparison columns; only the flag raises a notification.
        /// </summary>
        private bool mProSelected;
        /// <summary>
        /// 是否改变了
        /// </summary>
        public bool ProSelected
        {
            get => mProSelected;
            set
            {
                mProSelected = value;
                NotifyPropertyChanged("ProSelected");
            }
        }

        /// <summary>
        /// Reading Modfs never returns null: a null backing list is replaced by a new empty one on
        /// first access, even after null is assigned.
        /// </summary>
        private List<ModfColumn> mModfs;
        /// <summary>
        /// 修改的字段
        /// </summary>
        public List<ModfColumn> Modfs
        {
            get
            {
                if (mModfs == null)
                {
                    return  mModfs = new List<ModfColumn>();
                }
                return mModfs;
            }
            set => mModfs = value;
        }
        #endregion
        #region 显示通用属性
        /// <summary>
        /// Common display fields shared with the other media types, filled by SetViewModel.
        /// </summary>
        private int mVOnlineStatusColor;
        /// <summary>
        /// 可以颜色显示，0代表生效
        /// </summary>
        public int VOnlineStatusColor
        {
            get => mVOnlineStatusColor;
            set
            {
                mVOnlineStatusColor = value;
                NotifyPropertyChanged("VOnlineStatusColor");
            }
        }

        private string mVLastUpdateTime;
        /// <summary>
        /// 按照格式显示时间
        /// </summary>
        public string VLastUpdateTime
        {
            get => mVLastUpdateTime;
            set
            {
                mVLastUpdateTime = value;
                NotifyPropertyChanged("VLastUpdateTime");
            }
        }

        private string mID;
        /// <summary>
        /// 页面id
        /// </summary>
        public string VID
        {
            get => mID;
            set
            {
                mID = value;
                NotifyPropertyChanged("VID");
            }
        }

        private string mVOnlineStatus;
        /// <summary>
        /// 页面在线状态
        /// </summary>
        public string VOnlineStatus
        {
            get => mVOnlineStatus;
            set
            {
                mVOnlineStatus = value;
                NotifyPropertyChanged("VOnlineStatus");
            }
        }

        private string mVContent;
        /// <summary>
        /// 描述
        /// </summary>
        public string VContent
        {
            get => mVContent;
            set
            {
                mVContent = value;
                NotifyPropertyChanged("VContent");
            }
        }

        private string mVPause;
        /// <summary>
        /// 页面暂停启用
        /// </summary>
        public string VPause
        {
            get => mVPause;
            set
            {
                mVPause = value;
                NotifyPropertyChanged("VPause");
            }
        }

        private void SetViewModel()
        {
            try
            {
                // Only Template_Effective yields color 0; every other online status yields 1.
                if (OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }

                // LastUpdateTime is formatted with the UpdateTimeFormat pattern from
                // configuration.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);

                VOnlineStatus = OnlineStatus.GetAttachBinderData();

                // The content column always shows the display text for EDataType.Ios, whatever
                // this row holds.
                VContent = EDataType.Ios.GetAttachBinderData();

                VPause = Pause.GetAttachBinderData();

                // An ID of 0 shows the configured DafaultValueConfig.VID text instead of "0".
                if (ID == 0)
                {
                    VID = DafaultValueConfig.VID;
                }
                else
                {
                    VID = ID.ToString();
                }
            }
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }

        #endregion
        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="aModel"></param>
        public void Copy(MIos aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // The base record is copied first, then the report, union and image values,
                    // and the display is rebuilt last so the V* strings reflect the copied data; a
                    // null source does nothing.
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

        /// <summary>
        /// 只复制jw的属性
        /// </summary>
        /// <param name="aModel"></param>
        public void BaseCopy(MIos aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // Copies only the base JW_Ios values; report, union and image fields and every
                    // V* string keep their current values until SetViewValue is called.
                    base.Copy(aModel);
                }
            }
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }

        /// <summary>
        /// 设置显示用的参数
        /// </summary>
        public void SetViewValue()
        {
            try
            {
                // Each step has its own try/catch, so a failure in one is logged and the remaining
                // steps still run.
                SetRptView();
                SetViewUnion();
                SetImageCell();
                SetViewModel();
            }
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }
    }

    /// <summary>
    /// Report type for iOS media, adding no members to JW_IosRpt.
    /// </summary>
    public class MIosRpt : JW_IosRpt
    {
    }
}

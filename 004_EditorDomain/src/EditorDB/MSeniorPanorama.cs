/*
 * Extends the base panorama record with report metrics, group and plan details, error and tag
 * cells, and a set of string display properties for a bound view. Raw values (the R*, G*, P* and
 * enum properties) are plain storage, while the V* properties call NotifyPropertyChanged with
 * their own name when set. Copy first copies the base data, then the report, group/plan and image
 * blocks, and finally calls SetViewValue, which rebuilds every display string from the raw values.
 * Changing a raw property alone leaves its display string stale until SetViewValue runs again.
 * Each method catches and logs its own exceptions, so a failure partway through keeps the
 * assignments already made and reports nothing to the caller.
 */
using Editor.Domain.CommEnum;
using Newtonsoft.Json;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.Domain.Common;
using System.Windows;
using Editor.Domain.Error;
using Editor.Domain.Config;
using log4net.Util;
using System.Windows.Controls;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 三方监测 专业版 数据模型
    /// </summary>
    public class MSeniorPanorama : JW_SeniorPanorama
    {
        #region   数据报表字段
        /// <summary>
        /// 点击
        /// </summary>
        private long m_RClick;

        /// <summary>
        /// 点击
        /// </summary>
        public long RClick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_RClick;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // No notification is raised and VRClick is not updated here; the displayed click
                // count only changes when SetReportVModel runs through SetViewValue.
                m_RClick = value;
            }
        }

        /// <summary>
        /// 消费
        /// </summary>
        private double m_RCost;

        /// <summary>
        /// 消费
        /// </summary>
        public double RCost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_RCost;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Raw cost is stored unrounded; rounding to two decimals happens only in the
                // display string VRCost.
                m_RCost = value;
            }
        }

        /// <summary>
        /// 平均点击价格
        /// </summary>
        private double m_RCpc;

        /// <summary>
        /// 平均点击价格
        /// </summary>
        public double RCpc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_RCpc;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_RCpc = value;
            }
        }

        /// <summary>
        /// 点击率
        /// </summary>
        private double m_RCtr;

        /// <summary>
        /// 点击率
        /// </summary>
        public double RCtr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_RCtr;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Holds the click-through value before scaling; SetReportVModel divides it by
                // MyTools.CtrMultiples and turns it into a percentage, so this is not itself a
                // percent.
                m_RCtr = value;
            }
        }

        /// <summary>
        /// 展示
        /// </summary>
        private long m_RImpression;

        /// <summary>
        /// 展示
        /// </summary>
        public long RImpression
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_RImpression;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_RImpression = value;
            }
        }

        #region 显示数据

        /// <summary>
        /// 点击
        /// </summary>
        private string m_VRClick;

        /// <summary>
        /// 点击
        /// </summary>
        public string VRClick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VRClick;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VRClick = value;
                // The string passed must match the property name exactly; if the property is
                // renamed without updating this literal, bound views stop refreshing. The same
                // holds for every V* setter below.
                this.NotifyPropertyChanged("VRClick");
            }
        }

        /// <summary>
        /// 消费
        /// </summary>
        private string m_VRCost;

        /// <summary>
        /// 消费
        /// </summary>
        public string VRCost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VRCost;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VRCost = value;
                this.NotifyPropertyChanged("VRCost");
            }
        }

        /// <summary>
        /// 平均点击价格
        /// </summary>
        private string m_VRCpc;

        /// <summary>
        /// 平均点击价格
        /// </summary>
        public string VRCpc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VRCpc;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VRCpc = value;
                this.NotifyPropertyChanged("VRCpc");
            }
        }

        /// <summary>
        /// 点击率
        /// </summary>
        private string m_VRCtr;

        /// <summary>
        /// 点击率
        /// </summary>
        public string VRCtr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VRCtr;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VRCtr = value;
                this.NotifyPropertyChanged("VRCtr");
            }
        }

        /// <summary>
        /// 展示
        /// </summary>
        private string m_VRImpression;

        /// <summary>
        /// 展示
        /// </summary>
        public string VRImpression
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VRImpression;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VRImpression = value;
                this.NotifyPropertyChanged("VRImpression");
            }
        }

        #endregion

        /// <summary>
        /// 复制 模型2块数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyRpt(MSeniorPanorama aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // Only the five raw metrics are copied; the V* display strings of this
                    // instance keep their old text until SetViewValue is called, which Copy does
                    // after this step. A null aModel leaves everything unchanged.
                    this.RClick = aModel.RClick;
                    this.RCost = aModel.RCost;
                    this.RImpression = aModel.RImpression;
                    this.RCpc = aModel.RCpc;
                    this.RCtr = aModel.RCtr;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so callers cannot tell whether the copy
                // completed.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 设置视图显示的数据 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetReportVModel()
        {
            try
            {
                // Integer counts are formatted with the default ToString, so no grouping
                // separators are added.
                VRClick = this.RClick.ToString();
                // "F2" always shows two decimals, e.g. a cost of 3.5 becomes "3.50"; the decimal
                // mark follows the current culture.
                VRCost = this.RCost.ToString("F2");
                VRImpression = this.RImpression.ToString();
                VRCpc = this.RCpc.ToString("F2");
                // A click-through value of exactly zero shows "--" instead of "0%".
                if (this.RCtr == 0)
                {
                    VRCtr = "--";
                }
                else
                {
                    // The stored value is scaled to a ratio by MyTools.CtrMultiples and then to a
                    // percentage; a ratio of 0.0345 gives ctr = 3.45.
                    double ctr = (this.RCtr / MyTools.CtrMultiples) * 100;
                    // Any percentage under 0.01 would round to 0.00 in "F2", so the text "<0.01%"
                    // is shown instead of a misleading zero.
                    if (ctr < 0.01)
                    {
                        VRCtr = "<0.01%";
                    }
                    else
                    {
                        ctr = MyConvert.ToDouble(ctr.ToString("F2"));
                        // The displayed percentage is capped at 100 whatever the stored value.
                        if (ctr > 100)
                        {
                            ctr = 100.00;
                        }
                        // Default double formatting drops trailing zeros, so 3.50 is shown as
                        // "3.5%" and the cap as "100%".
                        VRCtr = ctr.ToString() + "%";
                    }
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion

        #region 上栏位 推广组 和 计划
        
        /// <summary>
        /// 组名称
        /// </summary>
        private string m_GName;

        /// <summary>
        /// 组名称
        /// </summary>
        public string GName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_GName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Raw group name with no notification; VGName is the bound copy refreshed by
                // SetUnionVModel.
                m_GName = value;
            }
        }

        /// <summary>
        /// 组在线启停状态
        /// </summary>
        private EPause m_GPause;

        /// <summary>
        /// 组在线启停状态
        /// </summary>
        public EPause GPause 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_GPause;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The enum value is kept as is; its display text is produced later through
                // GetAttachBinderData into VGPause.
                m_GPause = value;
            }
        }

        /// <summary>
        /// 计划名称
        /// </summary>
        private string m_PName;

        /// <summary>
        /// 计划名称
        /// </summary>
        public string PName 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_PName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_PName = value;
            }
        }

        /// <summary>
        /// 计划 启停
        /// </summary>
        private EPause m_PPause;

        /// <summary>
        /// 计划 启停
        /// </summary>
        public EPause PPause 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_PPause;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_PPause = value;
            }
        }


        /// <summary>
        /// 组名称
        /// </summary>
        private string m_VGName;

        /// <summary>
        /// 组名称
        /// </summary>
        public string VGName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VGName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VGName = value;
                this.NotifyPropertyChanged("VGName");
            }
        }

        /// <summary>
        /// 组在线启停状态
        /// </summary>
        private string m_VGPause;

        /// <summary>
        /// 组在线启停状态
        /// </summary>
        public string VGPause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VGPause;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VGPause = value;
                this.NotifyPropertyChanged("VGPause");
            }
        }

        /// <summary>
        /// 计划名称
        /// </summary>
        private string m_VPName;

        /// <summary>
        /// 计划名称
        /// </summary>
        public string VPName 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VPName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VPName = value;
                this.NotifyPropertyChanged("VPName");
            }
        }

        /// <summary>
        /// 计划 启停
        /// </summary>
        private string m_VPPause;

        /// <summary>
        /// 计划 启停
        /// </summary>
        public string VPPause 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VPPause;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VPPause = value;
                // Display text for the plan's pause state, filled only by SetUnionVModel from
                // PPause.
                this.NotifyPropertyChanged("VPPause");
            }
        }

        /// <summary>
        /// 计划在线状态
        /// </summary>
        private EOnlineStatus m_PPlanOnlineStatus;

        /// <summary>
        /// 计划在线状态
        /// </summary>
        public EOnlineStatus PPlanOnlineStatus 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_PPlanOnlineStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Raw plan status with no notification; VPPlanOnlineStatus holds its display text.
                m_PPlanOnlineStatus = value;
            }
        }

        /// <summary>
        /// 计划在线状态
        /// </summary>
        private string m_VPPlanOnlineStatus;

        /// <summary>
        /// 计划在线状态
        /// </summary>
        public string VPPlanOnlineStatus 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VPPlanOnlineStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VPPlanOnlineStatus = value;
                this.NotifyPropertyChanged("VPPlanOnlineStatus");
            }
        }

        /// <summary>
        /// 组状态
        /// </summary>
        private EOnlineStatus m_GGroupOnlineStatus;

        /// <summary>
        /// 组状态
        /// </summary>
        public EOnlineStatus GGroupOnlineStatus 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_GGroupOnlineStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Raw group status; both VGGroupOnlineStatus and VGGroupOnlineStatusColor are
                // derived from it.
                m_GGroupOnlineStatus = value;
            }
        }

        /// <summary>
        /// 组状态
        /// </summary>
        private string m_VGGroupOnlineStatus;

        /// <summary>
        /// 组状态
        /// </summary>
        public string VGGroupOnlineStatus 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VGGroupOnlineStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VGGroupOnlineStatus = value;
                this.NotifyPropertyChanged("VGGroupOnlineStatus");
            }
        }

        /// <summary>
        /// 组状态颜色
        /// </summary>
        private int m_VGGroupOnlineStatusColor;

        /// <summary>
        /// 组状态颜色
        /// </summary>
        public int VGGroupOnlineStatusColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VGGroupOnlineStatusColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VGGroupOnlineStatusColor = value;
                // Holds 0 when the group status is Group_Effective and 1 for any other status, as
                // set by CopyUnion and SetUnionVModel.
                this.NotifyPropertyChanged("VGGroupOnlineStatusColor");
            }
        }

        /// <summary>
        /// 复制 模型推广组 和 计划数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyUnion(MSeniorPanorama aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // Copies the raw group and plan fields; no display strings except the status
                    // color are refreshed here.
                    this.GName = aModel.GName;
                    this.GPause = aModel.GPause;
                    this.PName = aModel.PName;
                    this.PPause = aModel.PPause;
                    this.PPlanOnlineStatus = aModel.PPlanOnlineStatus;
                    this.GGroupOnlineStatus = aModel.GGroupOnlineStatus;
                    // The color is set immediately on copy by the same rule SetUnionVModel uses (0
                    // for Group_Effective, 1 otherwise), so the two checks must be changed
                    // together.
                    if (GGroupOnlineStatus == Editor.Domain.CommEnum.EOnlineStatus.Group_Effective)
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
        /// 设置视图显示的数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetUnionVModel()
        {
            try
            {
                // Null and empty names both become "", so the bound view never receives null for
                // the group or plan name.
                if (string.IsNullOrEmpty(GName))
                {
                    VGName = "";
                }
                else
                {
                    VGName = GName;
                }
                // The pause text comes from GetAttachBinderData on the enum value rather than from
                // a lookup in this class.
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
                // Both status strings are rebuilt from their enum values on every call,
                // overwriting whatever text was there before.
                VGGroupOnlineStatus = GGroupOnlineStatus.GetAttachBinderData();
                // Any status other than Group_Effective, including the default enum value, is
                // given color 1.
                if (GGroupOnlineStatus == Editor.Domain.CommEnum.EOnlineStatus.Group_Effective)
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
        #endregion

        #region 异常状态
        /// <summary>
        /// 错误图片
        /// </summary>
        private string m_VErrorImage;

        /// <summary>
        /// 错误图片
        /// </summary>
        public string VErrorImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VErrorImage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VErrorImage = value;
                // Despite the name this holds text: SetImageCellVModel fills it with one error
                // message per line.
                NotifyPropertyChanged("VErrorImage");
            }
        }

        /// <summary>
        /// 标签图片
        /// </summary>
        private int m_VTagImage;

        /// <summary>
        /// 标签图片
        /// </summary>
        public int VTagImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VTagImage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VTagImage = value;
                // Receives the base Tag value cast to int in SetImageCellVModel.
                NotifyPropertyChanged("VTagImage");
            }
        }

        /// <summary>
        /// 复制 模型 异常状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyImageCell(MSeniorPanorama aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // These two display values are copied as is; when Copy then runs SetViewValue,
                    // SetImageCellVModel recomputes and overwrites both from the copied base data.
                    this.VErrorImage = aModel.VErrorImage;
                    this.VTagImage = aModel.VTagImage;
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 设置视图显示的数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetImageCellVModel()
        {
            try
            {
                // 1024 is only the initial capacity; the builder grows if the messages are longer.
                StringBuilder sb = new StringBuilder(1024);
                // LocalStatus is read as a JSON list of LocalStatusModel; a null or empty result
                // adds no lines, and if deserializing throws, the catch below leaves VErrorImage
                // and VTagImage at their previous values.
                List<LocalStatusModel> localStatusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);
                if (localStatusModels != null && localStatusModels.Count > 0)
                {
                    foreach (var item in localStatusModels)
                    {
                        // Each error code is turned into its message through ErrorManager and
                        // appended on its own line, so the text ends with a line break.
                        string message = ErrorManager.GetValidationResult(item.ErrorCode).Message;
                        sb.AppendLine(message);
                    }
                }

                // Nonzero conflict and repeat statuses each add one more message after the local
                // ones, in that order, using the status value cast to long as the error code.
                if (this.ConflictsStatus != 0)
                {
                    string message = ErrorManager.GetValidationResult((long)this.ConflictsStatus).Message;
                    sb.AppendLine(message);
                }
                if (this.RepeatStatus != 0)
                {
                    string message = ErrorManager.GetValidationResult((long)this.RepeatStatus).Message;
                    sb.AppendLine(message);
                }

                // With no local errors and both statuses zero, this becomes an empty string.
                VErrorImage = sb.ToString();
                // The tag enum is exposed as its integer value for the view.
                VTagImage = (int)this.Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion

        #region 固定 和 选中数据

        /// <summary>
        /// 固定数据 状态
        /// </summary>
        private bool m_ProSelected;

        /// <summary>
        /// 固定数据 状态
        /// </summary>
        public bool ProSelected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_ProSelected;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_ProSelected = value;
                // Unlike the raw data fields, this flag notifies on change so the bound view can
                // reflect it immediately.
                NotifyPropertyChanged("ProSelected");
            }
        }

        /// <summary>
        /// 单列 修改
        /// </summary>
        private List<ModfColumn> m_Modfs;

        /// <summary>
        /// 单列 修改
        /// </summary>
        public List<ModfColumn> Modfs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The list is created on first read, so the getter never returns null; assigning
                // null only means a new empty list is made on the next read.
                if (m_Modfs == null)
                {
                    m_Modfs = new List<ModfColumn>();
                }
                return m_Modfs;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The assigned list is stored as is, so the caller and this model share the same
                // list instance.
                m_Modfs = value;
            }
        }

        #endregion

        #region 普通数据 属性

        /// <summary>
        /// 内容类型
        /// </summary>
        private string m_VContent;

        /// <summary>
        /// 内容类型
        /// </summary>
        public string VContent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VContent;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VContent = value;
                this.NotifyPropertyChanged("VContent");
            }
        }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        private string m_VLastUpdateTime;

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string VLastUpdateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VLastUpdateTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VLastUpdateTime = value;
                // Text is produced from LastUpdateTime with the configured format in SetViewValue.
                this.NotifyPropertyChanged("VLastUpdateTime");
            }
        }

        /// <summary>
        /// 上线状态
        /// </summary>
        private string m_VOnlineStatus;

        /// <summary>
        /// 上线状态
        /// </summary>
        public string VOnlineStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VOnlineStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VOnlineStatus = value;
                this.NotifyPropertyChanged("VOnlineStatus");
            }
        }

        /// <summary>
        /// 编号
        /// </summary>
        private string m_VID;

        /// <summary>
        /// 编号
        /// </summary>
        public string VID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VID = value;
                // Shows the numeric ID, or "➕" when ID is 0, as set in SetViewValue.
                this.NotifyPropertyChanged("VID");
            }
        }

        /// <summary>
        /// 上线状态 颜色
        /// </summary>
        private int m_VOnlineStatusColor;

        /// <summary>
        /// 上线状态 颜色
        /// </summary>
        public int VOnlineStatusColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VOnlineStatusColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VOnlineStatusColor = value;
                // Set to 0 when OnlineStatus is Template_Effective and 1 otherwise.
                this.NotifyPropertyChanged("VOnlineStatusColor");
            }
        }

        /// <summary>
        /// 启停
        /// </summary>
        private string m_VPause;

        /// <summary>
        /// 启停
        /// </summary>
        public string VPause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_VPause;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_VPause = value;
                this.NotifyPropertyChanged("VPause");
            }
        }

        #endregion

        #region 视图显示

        /// <summary>
        /// 复制基础数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BaseCopy(MSeniorPanorama aModel) 
        {
            try
            {
                if (aModel != null)
                {
                    // Only the base fields are copied; the report, group/plan and image blocks and
                    // all display strings of this instance are left untouched.
                    base.Copy(aModel);
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 复制数据 并设置视图显示
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        new public void Copy(MSeniorPanorama aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // Order matters: SetViewValue must run last because it reads fields copied by
                    // base.Copy and the three block copies. Because this method is declared with
                    // new, a call made through a reference typed as the base class runs only the
                    // base Copy and skips these steps.
                    base.Copy(aModel);
                    //1 报表 推广数据
                    CopyRpt(aModel);
                    //2 组 和 计划 数据
                    CopyUnion(aModel);
                    //3 视图 图片 
                    CopyImageCell(aModel);
                    //设置属性对应的视图
                    SetViewValue();
                }
            }
            catch (Exception ex)
            {
                // Any exception from a later step is logged here, leaving the fields copied before
                // it in place.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 设置属性对应的视图
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetViewValue()
        {
            // SetReportVModel, SetUnionVModel and SetImageCellVModel each catch their own
            // exceptions, so a failure in one does not stop the others; an exception after them
            // skips the remaining assignments below.
            try
            {
                //设置 视图上报表数据
                SetReportVModel();
                //设置 推广组 和  计划 数据
                SetUnionVModel();
                //设置多个列状态 图片
                SetImageCellVModel();
                //上线状态 颜色
                if (OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    // The online-status color is 0 only for Template_Effective; every other status
                    // gives 1.
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }

                // The timestamp format comes from DafaultValueConfig.UpdateTimeFormat, so changing
                // that setting changes this column everywhere.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                // The content type text is always taken from EDataType.SeniorBooking, whatever the
                // record holds.
                VContent = EDataType.SeniorBooking.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();

                // An ID of 0 is shown as "➕" instead of the digit; any other ID is shown as its
                // number.
                if (ID == 0)
                {
                    VID = "➕";
                }
                else
                {
                    VID = ID.ToString();
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, so display properties set before the failure keep their
                // new values and later ones keep their old ones.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        #endregion
    }
}

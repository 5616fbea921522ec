/*
 * Extends JW_SeniorArticleDetail with report metrics, group and plan association data, and a cell
 * status display, each paired with a "V" property that raises NotifyPropertyChanged for data
 * binding. Raw values such as RClick, GName, Tag and LocalStatus are set first. SetViewValue then
 * turns them into display values through SetRptValue, SetUnionValue and ShowImageCell, followed by
 * the online-status colour and basic-info steps. Copy pulls base data, report numbers, association
 * values and cell display from another instance, then rebuilds every view value; BaseCopy copies
 * base data only. Every method catches and logs its own exceptions, so a failure midway leaves
 * earlier view values set and later ones stale.
 */
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using log4net;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Holds raw values from the data layer beside their formatted mirrors; the mirrors are only
    /// refreshed by SetViewValue or Copy, not when a raw value changes.
    /// </summary>
    public class MSeniorArticleDetail : JW_SeniorArticleDetail
    {
        #region 执行结果（报表）

        /// <summary>
        /// 点击
        /// </summary>
        public long RClick { get; set; }

        /// <summary>
        /// 花费
        /// </summary>
        public double RCost { get; set; }

        /// <summary>
        /// 展现
        /// </summary>
        public long RImpression { get; set; }

        /// <summary>
        /// 平均点击价格
        /// </summary>
        public double RCpc { get; set; }

        /// <summary>
        /// 点击率
        /// </summary>
        public double RCtr { get; set; }

        /// <summary>
        /// Backing field for VRClick; like every V setter here, it raises the change notification
        /// even when the new value equals the old one.
        /// </summary>
        private string _vRClick;

        /// <summary>
        /// 视图：点击
        /// </summary>
        public string VRClick
        {
            get { return _vRClick; }
            set
            {
                _vRClick = value;
                NotifyPropertyChanged(nameof(VRClick));
            }
        }

        private string _vRCost;

        /// <summary>
        /// 视图：花费
        /// </summary>
        public string VRCost
        {
            get { return _vRCost; }
            set
            {
                _vRCost = value;
                NotifyPropertyChanged(nameof(VRCost));
            }
        }

        private string _vRImpression;

        /// <summary>
        /// 视图：展现
        /// </summary>
        public string VRImpression
        {
            get { return _vRImpression; }
            set
            {
                _vRImpression = value;
                NotifyPropertyChanged(nameof(VRImpression));
            }
        }

        private string _vRCpc;

        /// <summary>
        /// 视图：平均点击价格
        /// </summary>
        public string VRCpc
        {
            get { return _vRCpc; }
            set
            {
                _vRCpc = value;
                NotifyPropertyChanged(nameof(VRCpc));
            }
        }

        private string _vRCtr;

        /// <summary>
        /// 视图：点击率
        /// </summary>
        public string VRCtr
        {
            get { return _vRCtr; }
            set
            {
                _vRCtr = value;
                NotifyPropertyChanged(nameof(VRCtr));
            }
        }

        /// <summary>
        /// 设置报表数据的显示值.
        /// </summary>
        private void SetRptValue()
        {
            try
            {
                #region 显示
                // Report values are shown as numbers rather than "--" even when zero; only the
                // click rate gets special zero handling below.
                VRClick = this.RClick.ToString();

                // "0.00" pads or rounds to two decimals in the current culture, e.g. 3.456 becomes
                // "3.46" and 3 becomes "3.00".
                VRCost = this.RCost.ToString("0.00");

                VRImpression = this.RImpression.ToString();

                VRCpc = this.RCpc.ToString("0.00");

                // A zero click rate shows "--" instead of "0%".
                if (RCtr == 0)
                {
                    VRCtr = "--";
                }
                else
                {
                    // RCtr is stored scaled by MyTools.CtrMultiples; dividing it out gives a
                    // fraction and multiplying by 100 gives a percent, e.g. a fraction of 0.0523
                    // becomes 5.23.
                    double dwTemp = (RCtr / MyTools.CtrMultiples) * 100;

                    // Anything below 0.01 percent would print as 0.00, so a floor label is shown
                    // instead; a negative RCtr also ends up here.
                    if (dwTemp < 0.01)
                    {
                        VRCtr = "< 0.01%";
                    }
                    else
                    {
                        dwTemp = MyConvert.ToDouble(dwTemp.ToString("0.00"));
                        // A percent above 100 is capped, so the grid never shows more than "100%".
                        if (dwTemp > 100)
                        {
                            dwTemp = 100;
                        }

                        VRCtr = dwTemp.ToString() + "%";
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed; view values assigned before the failure keep
                // their new text and the rest keep their old text.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 复制报表数据.
        /// </summary>
        /// <param name="aModel">要拷贝的报表数据, 如果为null则不执行拷贝.</param>
        public void CopyRpt(MSeniorArticleDetail aModel)
        {
            try
            {
                // A null source leaves this instance unchanged; only raw numbers are copied, so
                // the V strings stay stale until SetViewValue runs.
                if (aModel != null)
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
        #endregion

        #region 基本关联内容

        /// <summary>
        /// 组名称（关联）.
        /// </summary>
        public string GName{ get; set; }

        /// <summary>
        /// 组暂停状态.
        /// </summary>
        public EPause GPause { get; set; }

        /// <summary>
        /// 计划名称（关联）.
        /// </summary>
        public string PName { get; set; }

        /// <summary>
        /// 计划暂停状态.
        /// </summary>
        public EPause PPause { get; set; }

        private string _vGName;

        /// <summary>
        /// 视图：组名称（关联）.
        /// </summary>
        public string VGName
        {
            get { return _vGName; }
            set
            {
                _vGName = value;
                NotifyPropertyChanged(nameof(VGName));
            }
        }

        private string _vGPause;

        /// <summary>
        /// 视图：组暂停状态.
        /// </summary>
        public string VGPause
        {
            get { return _vGPause; }
            set
            {
                _vGPause = value;
                NotifyPropertyChanged(nameof(VGPause));
            }
        }

        private string _vPName;

        /// <summary>
        /// 视图：计划名称（关联）.
        /// </summary>
        public string VPName
        {
            get { return _vPName; }
            set
            {
                _vPName = value;
                NotifyPropertyChanged(nameof(VPName));
            }
        }

        private string _vPPause;

        /// <summary>
        /// 视图：计划暂停状态.
        /// </summary>
        public string VPPause
        {
            get { return _vPPause; }
            set
            {
                _vPPause = value;
                NotifyPropertyChanged(nameof(VPPause));
            }
        }

        /// <summary>
        /// 计划：在线状态.
        /// </summary>
        public EOnlineStatus PPlanOnlineStatus { get; set; }

        private string _vPPlanOnlineStatus;

        /// <summary>
        /// 视图：计划在线状态.
        /// </summary>
        public string VPPlanOnlineStatus
        {
            get { return _vPPlanOnlineStatus; }
            set
            {
                _vPPlanOnlineStatus = value;
                NotifyPropertyChanged(nameof(VPPlanOnlineStatus));
            }
        }

        /// <summary>
        /// 组：在线状态.
        /// </summary>
        public EOnlineStatus GGroupOnlineStatus { get; set; }

        private string _vGGroupOnlineStatus;

        /// <summary>
        /// 视图：组在线状态.
        /// </summary>
        public string VGGroupOnlineStatus
        {
            get { return _vGGroupOnlineStatus; }
            set
            {
                _vGGroupOnlineStatus = value;
                NotifyPropertyChanged(nameof(VGGroupOnlineStatus));
            }
        }

        private int _vGGroupOnlineStatusColor;

        /// <summary>
        /// 视图：组在线状态字体色, 由于是Int才设置的(0: 在线字体色, 1: 离线字体色, 用于本地自动转颜色).
        /// </summary>
        public int VGGroupOnlineStatusColor
        {
            get { return _vGGroupOnlineStatusColor; }
            set
            {
                _vGGroupOnlineStatusColor = value;
                NotifyPropertyChanged(nameof(VGGroupOnlineStatusColor));
            }
        }

        /// <summary>
        /// 统一设置界面显示.
        /// </summary>
        private void SetUnionValue()
        {
            try
            {
                #region 群组和计划信息
                // A null group name becomes an empty string, so the bound cell never receives
                // null.
                if (string.IsNullOrEmpty(GName))
                {
                    VGName = "";
                }
                else
                {
                    VGName = GName;
                }

                // The pause enum is converted to its display text through GetAttachBinderData
                // rather than ToString.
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

                // Colour index 0 is used only for Group_Effective; every other group status,
                // including any default value, gets 1.
                if (this.GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                {
                    VGGroupOnlineStatusColor = 0;
                }
                else
                {
                    VGGroupOnlineStatusColor = 1;
                }
                #endregion
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 统一拷贝关联数据.
        /// </summary>
        /// <param name="aModel">要拷贝的关联数据, 如果为null则不执行拷贝.</param>
        public void CopyUnion(MSeniorArticleDetail aModel)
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

                    // Unlike the name and pause texts, the group colour is refreshed right away on
                    // copy, using the same rule as SetUnionValue; change both together to keep
                    // them in step.
                    if (this.GGroupOnlineStatus == EOnlineStatus.Group_Effective)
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

        #region 单元格显示
        /// <summary>
        /// Backing field for VErrorImage, which holds the joined error messages built by
        /// ShowImageCell.
        /// </summary>
        private string _vErrorImage;

        /// <summary>
        /// 错误状态提示信息.
        /// </summary>
        public string VErrorImage
        {
            get { return _vErrorImage; }
            set
            {
                _vErrorImage = value;
                NotifyPropertyChanged(nameof(VErrorImage));
            }
        }

        private int _vTagImage;

        /// <summary>
        /// 单元格显示（由于是Int才设置的, (0: 启用,1: 暂停, 2:关键词已删除, 3:移除计划, 4:移除组), 用于本地自动转File）.
        /// </summary>
        public int VTagImage
        {
            get { return _vTagImage; }
            set
            {
                _vTagImage = value;
                NotifyPropertyChanged(nameof(VTagImage));
            }
        }

        /// <summary>
        /// 单元格显示.
        /// 刷新Cell时调用.
        /// </summary>
        private void ShowImageCell()
        {
            try
            {
                #region 单元格显示
                // The builder gathers one line per error message from local status, conflict
                // status and repeat status, in that order.
                StringBuilder sb = new StringBuilder(1024);

                // LocalStatus is a JSON list of status entries; a null result or an empty list
                // adds no lines.
                List<LocalStatusModel> lst = JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);
                if (lst != null && lst.Count > 0)
                {
                    foreach (var item in lst)
                    {
                        // Each entry's ErrorCode is turned into a message through ErrorManager, so
                        // duplicate codes give duplicate lines.
                        string strMessage = ErrorManager.GetValidationResult(item.ErrorCode).Message;

                        sb.AppendLine(strMessage);
                    }
                }

                // Zero means no conflict; any other value is an error code looked up the same way.
                if (this.ConflictsStatus != 0)
                {
                    string strMessage = ErrorManager.GetValidationResult(this.ConflictsStatus).Message;
                    sb.AppendLine(strMessage);
                }

                // Same rule as the conflict status: zero adds nothing and any other value adds its
                // message.
                if (this.RepeatStatus != 0)
                {
                    string strMessage = ErrorManager.GetValidationResult(this.RepeatStatus).Message;
                    sb.AppendLine(strMessage);
                }

                // AppendLine leaves a trailing newline after the last message; with no errors at
                // all the tooltip text is an empty string.
                VErrorImage = sb.ToString();

                // The Tag enum is cast to int so the view can map it to an image by the numbering
                // in the VTagImage summary.
                VTagImage = (int)this.Tag;
                #endregion
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 复制单元格显示数据.
        /// </summary>
        /// <param name="aModel">要拷贝的单元格数据, 如果为null则不执行拷贝.</param>
        public void CopyImageCell(MSeniorArticleDetail aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // Copies the already-built display values, not the status data behind them;
                    // when called from Copy, SetViewValue then rebuilds both from this instance's
                    // own fields.
                    this.VErrorImage = aModel.VErrorImage;
                    this.VTagImage = aModel.VTagImage;
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion

        #region 其它
        private bool _proSelected;

        /// <summary>
        /// Selection flag for the grid row; it raises change notification but is not touched by any
        /// copy or view method here.
        /// </summary>
        public bool ProSelected
        {
            get { return _proSelected; }
            set
            {
                _proSelected = value;
                NotifyPropertyChanged(nameof(ProSelected));
            }
        }

        private List<ModfColumn> _modfs;

        /// <summary>
        /// 本地修改类型（30:新增计划, 31:新增组, 32:推广单元, MAT:素材库, 33:组[名 出价], 
        /// 34:推广单元[启用暂停 ,出价, 匹配方式, 状态, URL, 移动URL, 电脑物料,手机物料], 35:关键词[出价], 36:创意[启用, 暂停, 状态], 1987:移出计划, 1988:移出组）.
        /// </summary>
        public List<ModfColumn> Modfs
        {
            // The getter creates the list on first read, so callers always get a list; assigning
            // null through the setter just causes a new empty list on the next read.
            get
            {
                if (_modfs == null)
                {
                    _modfs = new List<ModfColumn>();
                }
                return _modfs;
            }
            set
            {
                _modfs = value;
            }
        }

        /// <summary>
        /// Backing field for VOnlineStatusColor, set only by SetViewValue.
        /// </summary>
        private int _vOnlineStatusColor;

        /// <summary>
        /// 视图：在线状态字体色, 由于是Int才设置的(0: 在线字体色, 1: 离线字体色, 用于本地自动转颜色).
        /// </summary>
        public int VOnlineStatusColor
        {
            get { return _vOnlineStatusColor; }
            set
            {
                _vOnlineStatusColor = value;
                NotifyPropertyChanged(nameof(VOnlineStatusColor));
            }
        }
        #endregion

        #region 界面现实基本信息
        private string _vLastUpdateTime;

        /// <summary>
        /// 视图：前台显示最近更新时间（本地时间）.
        /// </summary>
        public string VLastUpdateTime
        {
            get { return _vLastUpdateTime; }
            set
            {
                _vLastUpdateTime = value;
                NotifyPropertyChanged(nameof(VLastUpdateTime));
            }
        }

        private string _vOnlineStatus;

        /// <summary>
        /// 视图：记录在线状态.
        /// </summary>
        public string VOnlineStatus
        {
            get { return _vOnlineStatus; }
            set
            {
                _vOnlineStatus = value;
                NotifyPropertyChanged(nameof(VOnlineStatus));
            }
        }

        private string _vID;

        /// <summary>
        /// ID视图.
        /// </summary>
        public string VID
        {
            get { return _vID; }
            set
            {
                _vID = value;
                NotifyPropertyChanged(nameof(VID));
            }
        }

        private string _vContent;

        /// <summary>
        /// 视图：记录类型.
        /// </summary>
        public string VContent
        {
            get { return _vContent; }
            set
            {
                _vContent = value;
                NotifyPropertyChanged(nameof(VContent));
            }
        }

        private string _vPause;

        /// <summary>
        /// 视图：写入缓存数据库时的状态.
        /// </summary>
        public string VPause
        {
            get { return _vPause; }
            set
            {
                _vPause = value;
                NotifyPropertyChanged(nameof(VPause));
            }
        }
        #endregion

        /// <summary>
        /// 设置当前数据对象的显示值.
        /// </summary>
        public void SetViewValue()
        {
            try
            {
                #region 执行结果（报表）
                // The steps run in a fixed order, each with its own try/catch, so an error in one
                // step does not stop the later steps.
                SetRptValue();
                #endregion

                #region 关联
                SetUnionValue();
                #endregion

                #region 单元格显示
                ShowImageCell();
                #endregion

                #region 视图：在线状态字体色
                // Only Template_Effective counts as online for the colour; every other status
                // shows the offline colour.
                if (this.OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }
                #endregion
                
                #region 界面现实基本信息
                // The time is formatted with the shared pattern from DafaultValueConfig so all
                // records display it the same way.
                VLastUpdateTime = this.LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);

                VOnlineStatus = this.OnlineStatus.GetAttachBinderData();

                // The type label is the same for every record of this class, taken from the enum
                // rather than from instance data.
                VContent = EDataType.SeniorArticleDetail.GetAttachBinderData();

                VPause = this.Pause.GetAttachBinderData();

                // An ID of zero marks a record not yet stored under a real ID, shown as "新增" (new)
                // rather than "0".
                if (this.ID == 0)
                {
                    VID = "新增";
                }
                else
                {
                    VID = this.ID.ToString();
                }
                #endregion
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 统一拷贝数据并显示.
        /// </summary>
        /// <param name="aModel">要拷贝的数据, 如果为null则不执行拷贝并显示.</param>
        public void Copy(MSeniorArticleDetail aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // Base data is copied first so LocalStatus, Tag, OnlineStatus, Pause, ID and
                    // LastUpdateTime are current before SetViewValue reads them.
                    base.Copy(aModel);

                    CopyRpt(aModel);

                    CopyUnion(aModel);

                    CopyImageCell(aModel);

                    // Rebuilds every view value from the copied data, overwriting the cell display
                    // that CopyImageCell just copied.
                    SetViewValue();
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 拷贝基类数据.
        /// </summary>
        /// <param name="aModel">要拷贝的数据, 如果为null则不执行拷贝.</param>
        public void BaseCopy(MSeniorArticleDetail aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // Only base fields are copied; report, association and view values are left as
                    // they were and no notification is raised for them.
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

/*
 * Adds a display layer to the header atlas entity. Raw report numbers, group and plan header data
 * and validation state sit in plain auto-properties that raise no change notification.
 * SetViewValue turns them into display strings and 0/1 color flags on V-prefixed properties, which
 * do raise NotifyPropertyChanged, so a bound view only updates after SetViewValue runs, or after
 * Copy, which ends with it. Copy fills this instance from another through base.Copy and the
 * CopyRpt, CopyUnion and CopyImageCell helpers, then rebuilds the display values. Each method
 * catches and logs its own exceptions instead of throwing, so a failure leaves the rest of that
 * step's display values as they were.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace Editor.Domain.EditorDB
{
    public partial class MSeniorHeaderAtlas
    {
        #region 统计数据
        /// <summary>
        /// Backing fields for the formatted report strings; they are written only through the
        /// V-prefixed setters so that each change is announced to the view.
        /// </summary>
        private string vRClick;
        private string vRCost;
        private string vRImpression;
        private string vRCpc;
        private string vRCtr;

        /// <summary>
        /// 点击量
        /// </summary>
        public long RClick { get; set; }
        /// <summary>
        /// Display text for RClick, filled by SetRptView; the setter raises NotifyPropertyChanged
        /// on every assignment, even when the value is unchanged.
        /// </summary>
        public string VRClick
        {
            get
            {
                return vRClick;
            }

            set
            {
                this.vRClick = value;
                NotifyPropertyChanged(nameof(VRClick));
            }
        }
        /// <summary>
        /// 消费
        /// </summary>
        public double RCost { get; set; }
        /// <summary>
        /// Display text for RCost with two decimals in the current culture, so 3.456 becomes
        /// "3.46".
        /// </summary>
        public string VRCost
        {
            get
            {
                return vRCost;
            }

            set
            {
                this.vRCost = value;
                NotifyPropertyChanged(nameof(VRCost));
            }
        }
        /// <summary>
        /// 转化量
        /// </summary>
        public long RImpression { get; set; }
        /// <summary>
        /// Display text for RImpression as a plain integer string.
        /// </summary>
        public string VRImpression
        {
            get
            {
                return vRImpression;
            }

            set
            {
                this.vRImpression = value;
                NotifyPropertyChanged(nameof(VRImpression));
            }
        }
        /// <summary>
        /// 点击均价
        /// </summary>
        public double RCpc { get; set; }

        /// <summary>
        /// Display text for RCpc, formatted with two decimals like VRCost.
        /// </summary>
        public string VRCpc
        {
            get
            {
                return vRCpc;
            }

            set
            {
                this.vRCpc = value;
                NotifyPropertyChanged(nameof(VRCpc));
            }
        }
        /// <summary>
        /// 点击率
        /// </summary>
        public double RCtr { get; set; }
        /// <summary>
        /// Percentage text built by SetRptView from RCtr; it holds "0", "&lt;0.01%", or a number no
        /// greater than 100 followed by a percent sign.
        /// </summary>
        public string VRCtr
        {
            get
            {
                return vRCtr;
            }

            set
            {
                vRCtr = value;
                NotifyPropertyChanged(nameof(VRCtr));
            }
        }
        /// <summary>
        /// Converts the five raw report numbers into their display strings; it reads only the
        /// R-prefixed properties, so it must run after they are filled.
        /// </summary>
        private void SetRptView()
        {
            try
            {
                VRClick = RClick.ToString();
                VRCost = RCost.ToString("f2");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("f2");
                // A zero rate shows as a bare "0" with no percent sign, unlike every other case.
                if (RCtr == 0)
                {
                    VRCtr = "0";
                }
                else
                {
                    // Dividing by MyTools.CtrMultiples and multiplying by 100 turns the stored
                    // RCtr value into a percentage figure.
                    double Rate = ((RCtr / MyTools.CtrMultiples) * 100);
                    // Any positive rate below 0.01 percent, and any negative rate, shows as
                    // "<0.01%" instead of being rounded to 0.00.
                    if (Rate < 0.01)
                    {
                        VRCtr = "<0.01%";
                    }
                    else
                    {
                        // Rounds to two decimals by formatting with f2 and parsing the text back,
                        // so trailing zeros drop on output: 12.3456 becomes "12.35%" and 12.5
                        // becomes "12.5%".
                        Rate = MyConvert.ToDouble(Rate.ToString("f2"));
                        // Caps the shown rate so any value above 100 reads "100%".
                        if (Rate > 100)
                        {
                            Rate = 100;
                        }
                        VRCtr = Rate.ToString() + "%";
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; any report string not reached before the exception keeps
                // its previous value.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }

        }
        #endregion
        #region 头部信息
        /// <summary>
        /// Backing fields for the group and plan header display values, written only through their
        /// notifying setters.
        /// </summary>
        private string vGName;
        private string vGPause;
        private string vPName;
        private string vPPause;
        private string vPPlanOnlineStatus;
        private string vGGroupOnlineStatus;
        /// <summary>
        /// Color flag for the group status: 0 for Group_Effective, 1 for any other status.
        /// </summary>
        private int vGGroupOnlineStatusColor;

        /// <summary>
        /// 组名称
        /// </summary>
        public string GName { get; set; }
        public string VGName
        {
            get
            {
                return vGName;
            }

            set
            {
                this.vGName = value;
                NotifyPropertyChanged(nameof(VGName));
            }
        }

        /// <summary>
        /// 暂停
        /// </summary>
        public EPause GPause { get; set; }
        /// <summary>
        /// Text label for GPause, produced by GetAttachBinderData in SetUnionView.
        /// </summary>
        public string VGPause
        {
            get
            {
                return vGPause;
            }

            set
            {
                this.vGPause = value;
                NotifyPropertyChanged(nameof(VGPause));
            }
        }

        /// <summary>
        /// 计划名称
        /// </summary>
        public string PName { get; set; }
        public string VPName
        {
            get
            {
                return vPName;
            }

            set
            {
                this.vPName = value;
                NotifyPropertyChanged(nameof(VPName));
            }
        }

        /// <summary>
        /// 计划暂停
        /// </summary>
        public EPause PPause { get; set; }

        /// <summary>
        /// Text label for PPause, produced by GetAttachBinderData in SetUnionView.
        /// </summary>
        public string VPPause
        {
            get
            {
                return vPPause;
            }

            set
            {
                this.vPPause = value;
                NotifyPropertyChanged(nameof(VPPause));
            }
        }

        /// <summary>
        /// 计划状态
        /// </summary>
        public EOnlineStatus PPlanOnlineStatus { get; set; }

        public string VPPlanOnlineStatus
        {
            get
            {
                return vPPlanOnlineStatus;
            }

            set
            {
                this.vPPlanOnlineStatus = value;
                NotifyPropertyChanged(nameof(VPPlanOnlineStatus));
            }
        }

        /// <summary>
        /// 组状态
        /// </summary>
        public EOnlineStatus GGroupOnlineStatus { get; set; }

        public string VGGroupOnlineStatus
        {
            get
            {
                return vGGroupOnlineStatus;
            }

            set
            {
                this.vGGroupOnlineStatus = value;
                NotifyPropertyChanged(nameof(VGGroupOnlineStatus));
            }
        }
        /// <summary>
        /// Set by both SetUnionView and CopyUnion with the same rule, 0 for Group_Effective and 1
        /// otherwise.
        /// </summary>
        public int VGGroupOnlineStatusColor
        {
            get
            {
                return vGGroupOnlineStatusColor;
            }

            set
            {
                this.vGGroupOnlineStatusColor = value;
                NotifyPropertyChanged(nameof(VGGroupOnlineStatusColor));
            }
        }
        /// <summary>
        /// Builds the group and plan header display values from GName, PName, the two pause values
        /// and the two online statuses.
        /// </summary>
        private void SetUnionView()
        {
            try
            {
                // A null group name is shown as empty text.
                if (string.IsNullOrEmpty(GName))
                {
                    VGName = "";
                }
                else
                {
                    VGName = GName;
                }
                VGPause = GPause.GetAttachBinderData();
                // A null plan name is shown as empty text, the same rule as the group name.
                if (string.IsNullOrEmpty(PName))
                {
                    VPName = "";
                }
                else
                {
                    VPName = PName;
                }
                VPPause = PPause.GetAttachBinderData();
                //计划状态
                VPPlanOnlineStatus = PPlanOnlineStatus.GetAttachBinderData();
                //组状态
                VGGroupOnlineStatus = GGroupOnlineStatus.GetAttachBinderData();
                // Only Group_Effective gives color 0; every other group status, including an unset
                // default, gives 1.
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
        #region 图标信息
        /// <summary>
        /// Backing fields for the error text, tag, selection, status and ID values shown in the
        /// row's cells.
        /// </summary>
        private string vErrorImage;
        private int vTagImage;
        private bool proSelected;
        private List<ModfColumn> modfs;
        private string vContent;
        private string vLastUpdateTime;
        private string vOnlineStatus;
        private string vID;
        private int vOnlineStatusColor;
        private string vPause;

        /// <summary> 
        /// 错误图片信息
        /// </summary>
        public string VErrorImage
        {
            get
            {
                return vErrorImage;
            }

            set
            {
                this.vErrorImage = value;
                NotifyPropertyChanged(nameof(VErrorImage));
            }
        }
        /// <summary>
        /// Integer value of the Tag enum, set in SetImageCellView.
        /// </summary>
        public int VTagImage
        {
            get
            {
                return vTagImage;
            }

            set
            {
                this.vTagImage = value;
                NotifyPropertyChanged(nameof(VTagImage));
            }
        }

        /// <summary>
        ///  是否已保存
        /// </summary>
        public bool ProSelected
        {
            get
            {
                return this.proSelected;
            }

            set
            {
                this.proSelected = value;
                NotifyPropertyChanged(nameof(ProSelected));
            }
        }
        /// <summary>
        /// Created on first read, so callers get an empty list rather than null; assigning null
        /// makes the next read create a fresh list, and no change notification is raised.
        /// </summary>
        public List<ModfColumn> Modfs
        {
            get
            {
                if (modfs == null)
                {
                    modfs = new List<ModfColumn>();
                }
                return modfs;
            }

            set
            {
                this.modfs = value;
            }
        }
        /// <summary>
        /// 修改内容
        /// </summary>
        public string VContent
        {
            get
            {
                return vContent;
            }

            set
            {
                this.vContent = value;
                NotifyPropertyChanged(nameof(VContent));
            }
        }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public string VLastUpdateTime
        {
            get
            {
                return vLastUpdateTime;
            }

            set
            {
                this.vLastUpdateTime = value;
                NotifyPropertyChanged(nameof(VLastUpdateTime));
            }
        }
        /// <summary>
        /// 上下线状态
        /// </summary>
        public string VOnlineStatus
        {
            get
            {
                return vOnlineStatus;
            }

            set
            {
                this.vOnlineStatus = value;
                NotifyPropertyChanged(nameof(VOnlineStatus));
            }
        }
        /// <summary>
        /// 统计搜索 标签ID
        /// </summary>
        public string VID
        {
            get
            {
                return vID;
            }

            set
            {
                this.vID = value;
                NotifyPropertyChanged(nameof(VID));
            }
        }
        /// <summary>
        ///  上下线状态 Color
        /// </summary>
        public int VOnlineStatusColor
        {
            get
            {
                return vOnlineStatusColor;
            }

            set
            {
                this.vOnlineStatusColor = value;
                NotifyPropertyChanged(nameof(VOnlineStatusColor));
            }
        }

        /// <summary>
        /// 暂停Boser
        /// </summary>
        public string VPause
        {
            get
            {
                return vPause;
            }

            set
            {
                this.vPause = value;
                NotifyPropertyChanged(nameof(VPause));
            }
        }
        /// <summary>
        /// Collects every validation message for this row into VErrorImage and copies Tag into
        /// VTagImage.
        /// </summary>
        private void SetImageCellView()
        {
            try
            {
                StringBuilder content = new StringBuilder(1024);
                // LocalStatus is read as a JSON array of LocalStatusModel; each entry's ErrorCode
                // is looked up in ErrorManager, and its message is added as its own line.
                var ErrList = JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);
                if (ErrList != null && ErrList.Count > 0)
                {
                    foreach (var item in ErrList)
                    {
                        var val = ErrorManager.GetValidationResult(item.ErrorCode);
                        content.AppendLine(val.Message);
                    }
                }
                // Nonzero conflict and repeat codes add their messages after the local errors, so
                // the lines run in the order local, conflict, repeat.
                if (ConflictsStatus != 0)
                {
                    var val = ErrorManager.GetValidationResult(this.ConflictsStatus);
                    content.AppendLine(val.Message);
                }
                if (RepeatStatus != 0)
                {
                    var val = ErrorManager.GetValidationResult(this.RepeatStatus);
                    content.AppendLine(val.Message);
                }
                // With no errors the text is an empty string, not null.
                VErrorImage = content.ToString();

                VTagImage = (int)Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }

        }
        #endregion
        #region 复制
        /// <summary>
        /// Copies only the inherited entity data; unlike Copy, it leaves the raw report and header
        /// values alone and does not refresh the display.
        /// </summary>
        public void BaseCopy(MSeniorHeaderAtlas aModel)
        {
            try
            {
                if (aModel == null)
                {
                    return;
                }

                base.Copy(aModel);
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 克隆信息
        /// </summary>
        /// <param name="aModel"></param>
        public void Copy(MSeniorHeaderAtlas aModel)
        {
            try
            {
                if (aModel == null)
                {
                    return;
                }
                // Copies base data first, then raw report and header values, then the cell values,
                // and finally rebuilds the display strings from the result.
                base.Copy(aModel);
                this.CopyRpt(aModel);
                this.CopyUnion(aModel);
                this.CopyImageCell(aModel);
                // Runs last so the display strings reflect the copied raw values; its
                // SetImageCellView call also replaces the VErrorImage and VTagImage just copied
                // with values recomputed from this instance's LocalStatus, ConflictsStatus,
                // RepeatStatus and Tag.
                this.SetViewValue();
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }

        }
        /// <summary>
        /// Copies only the raw report numbers; the formatted strings stay stale until SetViewValue
        /// runs.
        /// </summary>
        public void CopyRpt(MSeniorHeaderAtlas aModel)
        {
            try
            {
                if (aModel == null)
                {
                    return;
                }
                this.RClick = aModel.RClick;
                this.RCost = aModel.RCost;
                this.RImpression = aModel.RImpression;
                this.RCpc = aModel.RCpc;
                this.RCtr = aModel.RCtr;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Copies the raw header data; of the display values, it updates only the group status
        /// color.
        /// </summary>
        public void CopyUnion(MSeniorHeaderAtlas aModel)
        {
            try
            {
                if (aModel == null)
                {
                    return;
                }
                this.GName = aModel.GName;
                this.GPause = aModel.GPause;
                this.PName = aModel.PName;
                this.PPause = aModel.PPause;
                this.PPlanOnlineStatus = aModel.PPlanOnlineStatus;
                this.GGroupOnlineStatus = aModel.GGroupOnlineStatus;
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
        /// <summary>
        /// Copies the already formatted error text and tag number directly instead of recomputing
        /// them.
        /// </summary>
        public void CopyImageCell(MSeniorHeaderAtlas aModel)
        {
            try
            {
                if (aModel == null)
                {
                    return;
                }
                this.VErrorImage = aModel.VErrorImage;
                this.VTagImage = aModel.VTagImage;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion
        #region [=====界面表现基本设置======]
        //设置界面基础数据显示
        public void SetViewValue()
        {
            try
            {
                // Each of these three steps catches its own errors, so a failure in one does not
                // stop the next.
                SetRptView();
                SetUnionView();
                SetImageCellView();
                // Template_Effective maps to color 0 and every other status to 1, the same rule
                // used for the group color.
                if (this.OnlineStatus == Editor.Domain.CommEnum.EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }
                // The last update time is formatted with the shared format string from
                // DafaultValueConfig.UpdateTimeFormat.
                this.VLastUpdateTime = this.LastUpdateTime.ToString(Editor.Domain.Config.DafaultValueConfig.UpdateTimeFormat);
                this.VOnlineStatus = OnlineStatus.GetAttachBinderData();
                // The content label is the same fixed SeniorBooking data-type text for every
                // instance, whatever its data.
                this.VContent = Editor.Domain.CommEnum.EDataType.SeniorBooking.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();
                // An ID of 0 is shown as empty text rather than "0".
                if (this.ID == 0)
                {
                    VID = "";
                }
                else
                {
                    VID = this.ID.ToString();
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }

        }
        #endregion
    }



}

/*
 * Extends JW_Sublink with three groups of values: raw report figures (the R* numbers), joined
 * group and plan details (the G* and P* names, pause states and online states), and string or int
 * "V" properties for display. Each display setter raises NotifyPropertyChanged, but none of the
 * raw setters do. A view therefore changes only after SetViewValue turns the raw values into
 * display values. SetViewValue does this through SetRptValue, SetUnionValue and SetImageCellValue,
 * then fills in the sublink's own status, time, pause, device type and ID. Copy runs base.Copy,
 * CopyRpt, CopyUnion and CopyImageCell, then SetViewValue, so the copy ends with display values
 * built from what was just copied. Every copy and set method catches and logs its exceptions
 * instead of throwing them.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Pro.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using System;
using System.Collections.Generic;
using System.Text;

namespace Editor.Domain.EditorDB
{
    public class MSublink : JW_Sublink
    {
        /// <summary>
        /// Raw click count. Like RCost, RImpression, RCpc and RCtr, its setter raises no change
        /// notification, so the view sees it only after SetRptValue writes VRClick.
        /// </summary>
        private long  _rClick;
        public long  RClick { get => _rClick; set => _rClick = value; }
        private double  _rCost;
        public double  RCost { get => _rCost; set => _rCost = value; }

        private long  _rImpression;
        public long  RImpression { get => _rImpression; set => _rImpression = value; }

        private double  _rCpc;
        public double  RCpc { get => _rCpc; set => _rCpc = value; }

        private double  _rCtr;
        public double  RCtr { get => _rCtr; set => _rCtr = value; }

        /// <summary>
        /// Display text for RClick, written by SetRptValue. This one and the four below notify the
        /// view when set.
        /// </summary>
        private string _vRClick;
        public string VRClick
        {
            get => _vRClick;
            set
            {
                _vRClick = value;
                NotifyPropertyChanged("VRClick");
            }
        }
        private string _vRCost;
        public string VRCost
        {
            get => _vRCost;
            set
            {
                _vRCost = value;
                NotifyPropertyChanged("VRCost");
            }
        }
        private string _vRImpression;
        public string VRImpression
        {
            get => _vRImpression;
            set
            {
                _vRImpression = value;
                NotifyPropertyChanged("VRImpression");
            }
        }
        private string _vRCpc;
        public string VRCpc
        {
            get => _vRCpc;
            set
            {
                _vRCpc = value;
                NotifyPropertyChanged("VRCpc");
            }
        }
        private string _vRCtr;
        public string VRCtr
        {
            get => _vRCtr;
            set
            {
                _vRCtr = value;
                NotifyPropertyChanged("VRCtr");
            }
        }
        /// <summary>
        /// 报表显示值
        /// </summary>
        private void SetRptValue()
        {
            // Cost and CPC use DafaultValueConfig.CostFormat, and clicks and impressions use the
            // default format. CTR is scaled to a percentage: RCtr is divided by
            // MyTools.CtrMultiples and multiplied by 100.
            try
            {
                this.VRClick = this.RClick.ToString();
                this.VRCost = this.RCost.ToString(DafaultValueConfig.CostFormat);
                this.VRImpression = this.RImpression.ToString();
                this.VRCpc = this.RCpc.ToString(DafaultValueConfig.CostFormat);
                // A zero CTR shows as an empty cell rather than "0%".
                if (this.RCtr == 0)
                {
                    this.VRCtr = "";
                    return;
                }
                double tmpctr = (this.RCtr / MyTools.CtrMultiples) * 100;
                // Any percentage below 0.01, including a negative one, shows as "0.01%". For
                // example, a computed 0.004 becomes "0.01%".
                if (tmpctr < 0.01)
                {
                    this.VRCtr = "0.01%";
                    return;
                }
                // Formatting with CostFormat and converting back rounds the percentage to the same
                // precision as the cost columns.
                tmpctr = MyConvert.ToDouble(tmpctr.ToString(DafaultValueConfig.CostFormat));
                // Values above 100 are capped, so 150.5 shows as "100%".
                if (tmpctr > 100)
                {
                    tmpctr = 100;
                }
                // The double is joined using its default ToString, so trailing zeros left by the
                // rounding step do not appear (12.50 shows as "12.5%").
                this.VRCtr = tmpctr + "%";
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 复制报表值
        /// </summary>
        public void CopyRpt(MSublink aModel)
        {
            try
            {
                // A null source leaves every field unchanged. Only the raw figures are copied, and
                // the VR* strings stay stale until SetRptValue runs through SetViewValue.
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
        /// <summary>
        /// 组名
        /// </summary>
        private string _gName;
        /// <summary>
        /// 组名
        /// </summary>
        public string GName
        {
            get => _gName;
            set => _gName = value;
        }
        /// <summary>
        /// 组状态
        /// </summary>
        private EPause _gPause;
        /// <summary>
        /// 组状态
        /// </summary>
        public EPause GPause
        {
            get => _gPause;
            set => _gPause = value;
        }
        /// <summary>
        /// 计划名称
        /// </summary>
        private string _pName;
        /// <summary>
        /// 计划名称
        /// </summary>
        public string PName
        {
            get => _pName;
            set => _pName = value;
        }
        /// <summary>
        /// 计划状态
        /// </summary>
        private EPause _pPause;
        /// <summary>
        /// 计划状态
        /// </summary>
        public EPause PPause
        {
            get => _pPause;
            set => _pPause = value;
        }
        /// <summary>
        /// 显示名称
        /// </summary>
        private string _vgName;
        /// <summary>
        /// 显示名称
        /// </summary>
        public string VGName
        {
            get => _vgName;
            set
            {
                _vgName = value;
                NotifyPropertyChanged("VGName");
            }
        }
        /// <summary>
        /// Display text for GPause, produced by EnumExtensions.GetAttachBinderData in
        /// SetUnionValue.
        /// </summary>
        private string _vgPause;
        public string VGPause
        {
            get => _vgPause;
            set
            {
                _vgPause = value;
                NotifyPropertyChanged("VGPause");
            }
        }

        /// <summary>
        /// 显示名称
        /// </summary>
        private string _vpName;
        /// <summary>
        /// 显示名称
        /// </summary>
        public string VPName
        {
            get => _vpName;
            set
            {
                _vpName = value;
                NotifyPropertyChanged("VPName");
            }
        }
        /// <summary>
        /// Display text for PPause, set in SetUnionValue the same way as VGPause.
        /// </summary>
        private string _vpPause;
        public string VPPause
        {
            get => _vpPause;
            set
            {
                _vpPause = value;
                NotifyPropertyChanged("VPPause");
            }
        }
        /// <summary>
        /// 计划在线状态
        /// </summary>
        private EOnlineStatus _pPlanOnlineStatus;
        /// <summary>
        /// 计划在线状态
        /// </summary>
        public EOnlineStatus PPlanOnlineStatus
        {
            get => _pPlanOnlineStatus;
            set => _pPlanOnlineStatus = value;
        }
        /// <summary>
        /// Display text for PPlanOnlineStatus, filled by SetUnionValue.
        /// </summary>
        private string _vPPlanOnlineStatus;
        public string VPPlanOnlineStatus
        {
            get => _vPPlanOnlineStatus;
            set
            {
                _vPPlanOnlineStatus = value;
                NotifyPropertyChanged("VPPlanOnlineStatus");
            }
        }
        /// <summary>
        /// 组在线状态
        /// </summary>
        private EOnlineStatus _gGroupOnlineStatus;
        /// <summary>
        /// 组在线状态
        /// </summary>
        public EOnlineStatus GGroupOnlineStatus
        {
            get => _gGroupOnlineStatus;
            set => _gGroupOnlineStatus = value;
        }
        /// <summary>
        /// Display text for GGroupOnlineStatus, filled by SetUnionValue.
        /// </summary>
        private string _vGGroupOnlineStatus;
        public string VGGroupOnlineStatus
        {
            get => _vGGroupOnlineStatus;
            set
            {
                _vGGroupOnlineStatus = value;
                NotifyPropertyChanged("VGGroupOnlineStatus");
            }
        }
        /// <summary>
        /// Colour index for the group status: 0 when GGroupOnlineStatus is Group_Effective,
        /// otherwise 1. It is set by both SetUnionValue and CopyUnion.
        /// </summary>
        private int _vGGroupOnlineStatusColor;
        public int VGGroupOnlineStatusColor
        {
            get => _vGGroupOnlineStatusColor;
            set
            {
                _vGGroupOnlineStatusColor = value;
                NotifyPropertyChanged("VGGroupOnlineStatusColor");
            }
        }


        /// <summary>
        /// 显示明细
        /// </summary>
        private void SetUnionValue()
        {
            try
            {
                // A null name is turned into "" so the bound cell shows empty text rather than
                // null. PName below is handled the same way.
                if (string.IsNullOrEmpty(this.GName))
                {
                    this.VGName = "";
                }
                else
                {
                    this.VGName = this.GName;
                }
                // Enum values are shown through EnumExtensions.GetAttachBinderData rather than
                // their identifiers. The same is done for plan pause and both online states.
                this.VGPause = EnumExtensions.GetAttachBinderData(this.GPause);
                if (string.IsNullOrEmpty(this.PName))
                {
                    this.VPName = "";
                }
                else
                {
                    this.VPName = this.PName;
                }
                this.VPPause = EnumExtensions.GetAttachBinderData(this.PPause);
                this.VPPlanOnlineStatus = EnumExtensions.GetAttachBinderData(this.PPlanOnlineStatus);
                this.VGGroupOnlineStatus = EnumExtensions.GetAttachBinderData(this.GGroupOnlineStatus);
                if (GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                {
                    this.VGGroupOnlineStatusColor = 0;
                }
                else
                {
                    this.VGGroupOnlineStatusColor = 1;
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 复制明细
        /// </summary>
        public void CopyUnion(MSublink aModel)
        {
            try
            {
                // A null source is ignored. Raw group and plan details are copied. Unlike the name
                // and pause strings, the colour index is set at once, so the view updates it
                // before SetUnionValue runs.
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
                        this.VGGroupOnlineStatusColor = 0;
                    }
                    else
                    {
                        this.VGGroupOnlineStatusColor = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 图标
        /// </summary>
        private string _vErrorImage;
        /// <summary>
        /// 图标
        /// </summary>
        public string VErrorImage
        {
            get => _vErrorImage;
            set
            {
                _vErrorImage = value;
                NotifyPropertyChanged("VErrorImage");
            }
        }
        /// <summary>
        /// 图标
        /// </summary>
        private int _vTagImage;
        /// <summary>
        /// 图标
        /// </summary>
        public int VTagImage
        {
            get => _vTagImage;
            set
            {
                _vTagImage = value;
                NotifyPropertyChanged("VTagImage");
            }
        }

        private void SetImageCellValue()
        {
            try
            {
                // Builds the error text one line per message: first each LocalStatus entry, then
                // the conflict status, then the repeat status. Because AppendLine is used, a
                // non-empty result ends with a line break. With no errors the result is an empty
                // string.
                StringBuilder stringBuilder = new StringBuilder(1024);
                // LocalStatus holds a JSON array of LocalStatusModel. Each entry's ErrorCode is
                // looked up in ErrorManager, and a null or empty list adds no lines.
                var tmpList = JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);
                if (tmpList != null && tmpList.Count > 0)
                {
                    foreach (var item in tmpList)
                    {
                        var tmpStr = ErrorManager.GetValidationResult(item.ErrorCode).Message;
                        stringBuilder.AppendLine(tmpStr);
                    }
                }
                // Any value other than Default is passed straight to ErrorManager as an error
                // code, so these status values share the error-code space.
                if (this.ConflictsStatus != (int)EConflictsStatus.Default)
                {
                    var tmpStr = ErrorManager.GetValidationResult((long)this.ConflictsStatus).Message;
                    stringBuilder.AppendLine(tmpStr);
                }
                if (this.RepeatStatus != (int)ERepeatStatus.Default)
                {
                    var tmpStr = ErrorManager.GetValidationResult((long)this.RepeatStatus).Message;
                    stringBuilder.AppendLine(tmpStr);
                }
                // Both image properties are assigned only at the end. If any lookup above throws,
                // the exception is logged and both keep their previous values.
                this.VErrorImage = stringBuilder.ToString();
                this.VTagImage = (int)this.Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 图标
        /// </summary>
        public void CopyImageCell(MSublink aModel)
        {
            try
            {
                // Copies the source's already-built display values, not the fields they come from.
                // A null source leaves both unchanged.
                if (aModel != null)
                {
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
        /// Marks this row as chosen for modification or deletion, and notifies the view when it
        /// changes.
        /// </summary>
        private bool _proSelected;
        /// <summary>
        /// 待修改和删除的选中
        /// </summary>
        public bool ProSelected
        {
            get => _proSelected;
            set
            {
                _proSelected = value;
                NotifyPropertyChanged("ProSelected");
            }
        }

        /// <summary>
        /// Backing list for Modfs. It is created lazily, so the getter never returns null.
        /// </summary>
        private List<ModfColumn> _modfs;
        public List<ModfColumn> Modfs
        {
            get
            {
                if (this._modfs == null)
                {
                    // Creates and stores an empty list on first read. Setting Modfs to null makes
                    // the next read create a fresh empty list.
                    return this._modfs = new List<ModfColumn>();
                }
                return this._modfs;
            }
            set => _modfs = value;
        }
        /// <summary>
        /// 在线状态颜色
        /// </summary>
        private int _vOnlineStatusColor;
        /// <summary>
        /// 在线状态颜色
        /// </summary>
        public int VOnlineStatusColor
        {
            get => _vOnlineStatusColor;
            set
            {
                _vOnlineStatusColor = value;
                NotifyPropertyChanged("VOnlineStatusColor");
            }
        }
        /// <summary>
        /// 最后更新时间
        /// </summary>
        private string _vLastUpdateTime;
        public string VLastUpdateTime
        {
            get => _vLastUpdateTime;
            set
            {
                _vLastUpdateTime = value;
                NotifyPropertyChanged("VLastUpdateTime");
            }
        }
        /// <summary>
        /// 在线状态显示
        /// </summary>
        private string _vOnlineStatus;
        public string VOnlineStatus
        {
            get => _vOnlineStatus;
            set
            {
                _vOnlineStatus = value;
                NotifyPropertyChanged("VOnlineStatus");
            }
        }
        /// <summary>
        /// ID
        /// </summary>
        private string _vID;
        /// <summary>
        /// ID
        /// </summary>
        public string VID
        {
            get => _vID;
            set
            {
                _vID = value;
                NotifyPropertyChanged("VID");
            }
        }
        /// <summary>
        /// 暂停
        /// </summary>
        private string _vPause;
        /// <summary>
        /// 暂停
        /// </summary>
        public string VPause
        {
            get => _vPause;
            set
            {
                _vPause = value;
                NotifyPropertyChanged("VPause");
            }
        }

        private string _vDeviceType;

        public string VDeviceType
        {
            get => this._vDeviceType;
            set
            {
                this._vDeviceType = value;
                this.NotifyPropertyChanged("VDeviceType");
            }
        }
        /// <summary>
        /// 设置页面值
        /// </summary>
        public void SetViewValue()
        {
            // Each helper has its own try/catch, so a failure in one is logged and the later steps
            // still run. A failure in the steps below stops the remaining ones in this block.
            try
            {
                this.SetRptValue();
                this.SetUnionValue();
                this.SetImageCellValue();
                if (this.OnlineStatus == EOnlineStatus.Sublink_Effective)
                {
                    this.VOnlineStatusColor = 0;
                }
                else
                {
                    this.VOnlineStatusColor = 1;
                }
                // LastUpdateTime is formatted with DafaultValueConfig.UpdateTimeFormat.
                this.VLastUpdateTime = this.LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                this.VOnlineStatus = EnumExtensions.GetAttachBinderData(this.OnlineStatus);
                this.VPause = EnumExtensions.GetAttachBinderData(this.Pause);
                this.VDeviceType = EnumExtensions.GetAttachBinderData(this.DeviceType);
                // An ID of 0 shows the placeholder text "未创建" instead of "0".
                if (this.ID == 0)
                {
                    this.VID = "未创建";
                }
                else
                {
                    this.VID = this.ID.ToString();
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 复制
        /// </summary>
        public void Copy(MSublink aModel)
        {
            // A null source is ignored. SetViewValue runs last, so the display values are rebuilt
            // from the fields just copied. This includes the image values CopyImageCell took from
            // the source.
            try
            {
                if (aModel != null)
                {
                    base.Copy(aModel);
                    this.CopyRpt(aModel);
                    this.CopyUnion(aModel);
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
        /// 复制
        /// </summary>
        public void BaseCopy(MSublink aModel)
        {
            // Copies only what base.Copy covers. The report figures, group and plan details and
            // all display values stay as they were until the caller copies or refreshes them.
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
        public MSublink() { }

        /// <summary>
        /// 子链表的列名, as the sublink pieces name them (MSublink.JW_SublinkC.UUID, ...)
        /// </summary>
        public static class JW_SublinkC
        {
            /// <summary>
            /// Each constant's value is the same text as its own name.
            /// </summary>
            public const string UUID = "UUID";
            public const string ID = "ID";
            public const string PlanUUID = "PlanUUID";
            public const string PlanID = "PlanID";
            public const string GroupUUID = "GroupUUID";
            public const string GroupID = "GroupID";
            public const string ConflictsStatus = "ConflictsStatus";
            public const string RepeatStatus = "RepeatStatus";
            public const string OnlineStatus = "OnlineStatus";
            public const string LocalStatus = "LocalStatus";
            public const string Tag = "Tag";
            public const string TagBak = "TagBak";
            public const string DescUrl = "DescUrl";
            public const string DescUrlBak = "DescUrlBak";
            public const string Desc = "Desc";
            public const string DescBak = "DescBak";
            public const string DeviceType = "DeviceType";
            public const string DeviceTypeBak = "DeviceTypeBak";
            public const string Position = "Position";
            public const string PositionBak = "PositionBak";
            public const string Pause = "Pause";
            public const string PauseBak = "PauseBak";
            public const string Repeat = "Repeat";
            public const string RepeatBak = "RepeatBak";
            public const string SublinkCreateTime = "SublinkCreateTime";
            public const string LastUpdateTime = "LastUpdateTime";
        }
    }
}

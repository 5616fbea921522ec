/*
 * Wraps a highlight record for a design-view grid, adding report metrics, group and plan details,
 * and display strings built from them. Raw values sit in plain properties with no change
 * notification, while each V-prefixed string or flag raises NotifyPropertyChanged when set, so the
 * grid only sees changes once SetViewValue turns raw values into display text. Copy brings over
 * base data, report numbers, group and plan fields and image-cell strings from another instance,
 * then rebuilds every view value. Raw fields must be filled before SetViewValue runs. Every method
 * wraps its body in a try/catch that logs the exception and returns, so a failure leaves later
 * view values of that method unset.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Pro.Common;

namespace Editor.Domain.EditorDB
{
    #region
    // 设计界面展示
    public class MHighlight : JW_Highlight
    { 
        /// <summary>
        /// Turns the five report numbers into display text: counts as plain integers, cost and cost
        /// per click with two decimals, and click rate as a capped percentage.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetRptViewValue() { try {
            this.VRClick = this.RClick.ToString();
            this.VRCost = this.RCost.ToString("0.00");
            this.VRImpression = this.RImpression.ToString();
            this.VRCpc = this.RCpc.ToString("0.00");
            // A zero rate is shown as "0.00%" directly, which keeps the two-decimal look that the
            // computed branch can lose.
            if (this.RCtr == 0) { this.VRCtr = "0.00%"; }
            else
            {
                // RCtr is stored multiplied by MyTools.CtrMultiples, so dividing by it and
                // multiplying by 100 gives a percent. The value is rounded through a string and
                // parsed back, so 12.3456 gives "12.35%" but 12.5 gives "12.5%". Anything over 100
                // shows "100%", and any value under 0.01, negative ones included, shows "<0.01%".
                var ctr = this.RCtr / MyTools.CtrMultiples * 100;
                if (ctr < 0.01) { this.VRCtr = "<0.01%"; }
                else { ctr = MyConvert.ToDouble(ctr.ToString("0.00")); if(ctr > 100) { ctr = 100; } this.VRCtr = ctr.ToString() + "%"; }
            }
            } catch (Exception e) { Pro.Custom.Log.MyLog.Log.Print.Error(e); } }

        /// <summary>
        /// Copies only the raw report numbers. The VR strings stay stale until SetViewValue runs,
        /// and a null source changes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyRpt(MHighlight aModel) { try {
            if (aModel != null)
            {
                this.RClick = aModel.RClick;
                this.RCost = aModel.RCost;
                this.RImpression = aModel.RImpression;
                this.RCpc = aModel.RCpc;
                this.RCtr = aModel.RCtr;
            }
            } catch (Exception e) { Pro.Custom.Log.MyLog.Log.Print.Error(e); } }

        /// <summary>
        /// Raw report values have no change notification; the grid binds to the VR strings below.
        /// </summary>
        long _rClick;
        public long RClick { [MethodImpl(MethodImplOptions.NoInlining)] get => this._rClick; [MethodImpl(MethodImplOptions.NoInlining)] set => this._rClick = value; } // 点击数
        double _rCost;
        public double RCost { [MethodImpl(MethodImplOptions.NoInlining)] get => this._rCost; [MethodImpl(MethodImplOptions.NoInlining)] set => this._rCost = value; } // 花费
        long _rImpression;
        public long RImpression { [MethodImpl(MethodImplOptions.NoInlining)] get => this._rImpression; [MethodImpl(MethodImplOptions.NoInlining)] set => this._rImpression = value; } // 展现
        double _rCpc;
        public double RCpc { [MethodImpl(MethodImplOptions.NoInlining)] get => this._rCpc; [MethodImpl(MethodImplOptions.NoInlining)] set => this._rCpc = value; } // 平均点击成本
        double _rCtr;
        public double RCtr { [MethodImpl(MethodImplOptions.NoInlining)] get => this._rCtr; [MethodImpl(MethodImplOptions.NoInlining)] set => this._rCtr = value; } //点击率
        /// <summary>
        /// This setter and the other V-prefixed setters raise a change notification on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        string _vRClick;
        public string VRClick { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vRClick; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vRClick = value; NotifyPropertyChanged(nameof(VRClick)); } } // 点击数
        string _vRCost;
        public string VRCost { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vRCost; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vRCost = value; NotifyPropertyChanged(nameof(VRCost)); } } // 花费
        string _vRImpression;
        public string VRImpression { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vRImpression; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vRImpression = value; NotifyPropertyChanged(nameof(VRImpression)); } } // 展现
        string _vRCpc;
        public string VRCpc { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vRCpc; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vRCpc = value; NotifyPropertyChanged(nameof(VRCpc)); } } // 平均点击成本
        string _vRCtr;
        public string VRCtr { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vRCtr; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vRCtr = value; NotifyPropertyChanged(nameof(VRCtr)); } } // 点击率 => C_Ctr
        /// <summary>
        /// Raw group and plan fields feed SetUnionViewValue and are not bound directly.
        /// </summary>
        string _gName;
        public string GName { [MethodImpl(MethodImplOptions.NoInlining)] get => _gName;
            [MethodImpl(MethodImplOptions.NoInlining)] set => this._gName = value; } // 分组名称
        EPause _gPause;
        public EPause GPause { [MethodImpl(MethodImplOptions.NoInlining)] get => this._gPause;
            [MethodImpl(MethodImplOptions.NoInlining)] set => this._gPause = value; } // 分组状态
        string _pName;
        public string PName { [MethodImpl(MethodImplOptions.NoInlining)] get => _pName;
            [MethodImpl(MethodImplOptions.NoInlining)] set => this._pName = value; } // 计划名称
        EPause _pPause;
        public EPause PPause { [MethodImpl(MethodImplOptions.NoInlining)] get => this._pPause;
            [MethodImpl(MethodImplOptions.NoInlining)] set => this._pPause = value; } // 计划状态
        string _vGName;
        public string VGName { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vGName; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vGName = value; NotifyPropertyChanged(nameof(VGName)); } } // 分组名称
        string _vGPause;
        public string VGPause { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vGPause; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vGPause = value; NotifyPropertyChanged(nameof(VGPause)); } } // 分组状态
        string _vPName;
        public string VPName { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vPName; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vPName = value; NotifyPropertyChanged(nameof(VPName)); } } // 计划名称
        string _vPPause;
        public string VPPause { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vPPause; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vPPause = value; NotifyPropertyChanged(nameof(VPPause)); } } // 计划状态
        EOnlineStatus _pPlanOnlineStatus;
        public EOnlineStatus PPlanOnlineStatus { [MethodImpl(MethodImplOptions.NoInlining)] get => this._pPlanOnlineStatus;
            [MethodImpl(MethodImplOptions.NoInlining)] set => this._pPlanOnlineStatus = value; } // 计划上线状态
        string _vPPlanOnlineStatus;
        public string VPPlanOnlineStatus { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vPPlanOnlineStatus; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vPPlanOnlineStatus = value; NotifyPropertyChanged(nameof(VPPlanOnlineStatus)); } } // 计划上线状态
        EOnlineStatus _gGroupOnlineStatus;
        public EOnlineStatus GGroupOnlineStatus { [MethodImpl(MethodImplOptions.NoInlining)] get => this._gGroupOnlineStatus;
            [MethodImpl(MethodImplOptions.NoInlining)] set => this._gGroupOnlineStatus = value; } // 分组状态
        string _vGGroupOnlineStatus;
        public string VGGroupOnlineStatus { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vGGroupOnlineStatus; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vGGroupOnlineStatus = value; NotifyPropertyChanged(nameof(VGGroupOnlineStatus)); } } // 分组状态
        /// <summary>
        /// 0 when the group status is Group_Effective and 1 otherwise. It is set in both
        /// SetUnionViewValue and CopyUnion.
        /// </summary>
        int _vGGroupOnlineStatusColor;
        public int VGGroupOnlineStatusColor { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vGGroupOnlineStatusColor; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vGGroupOnlineStatusColor = value; NotifyPropertyChanged(nameof(VGGroupOnlineStatusColor)); } } // 分组状态颜色
        /// <summary>
        /// Builds the group and plan display strings; each enum becomes text through
        /// GetAttachBinderData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetUnionViewValue() { try {
            // A null name is stored as "" so the bound cell never gets null.
            if (string.IsNullOrEmpty(this.GName))
            {
                this.VGName = "";
            }
            else
            {
                this.VGName = this.GName;
            }
            this.VGPause = this.GPause.GetAttachBinderData();
            if (string.IsNullOrEmpty(this.PName))
            {
                this.VPName = "";
            }
            else
            {
                this.VPName = this.PName;
            }
            this.VPPause = this.PPause.GetAttachBinderData();
            this.VPPlanOnlineStatus = this.PPlanOnlineStatus.GetAttachBinderData();
            this.VGGroupOnlineStatus = this.GGroupOnlineStatus.GetAttachBinderData();
            // Same colour rule as CopyUnion: 0 only for Group_Effective.
            if (this.GGroupOnlineStatus == EOnlineStatus.Group_Effective)
            {
                this.VGGroupOnlineStatusColor = 0;
            }
            else
            {
                this.VGGroupOnlineStatusColor = 1;
            }
            } catch (Exception e) { Pro.Custom.Log.MyLog.Log.Print.Error(e); } }

        /// <summary>
        /// Copies the raw group and plan fields and sets the group status colour at once. The other
        /// group and plan strings wait for SetUnionViewValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyUnion(MHighlight aModel) { try {
            if (aModel != null)
            {
                this.GName = aModel.GName;
                this.GPause = aModel.GPause;
                this.PName = aModel.PName;
                this.PPause = aModel.PPause;
                this.PPlanOnlineStatus = aModel.PPlanOnlineStatus;
                this.GGroupOnlineStatus = aModel.GGroupOnlineStatus;
                if (this.GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                {
                    this.VGGroupOnlineStatusColor = 0;
                }
                else
                {
                    this.VGGroupOnlineStatusColor = 1;
                }
            }
            } catch (Exception e) { Pro.Custom.Log.MyLog.Log.Print.Error(e); } }

        /// <summary>
        /// Newline-separated validation messages for the row's error cell, or "" when there are
        /// none.
        /// </summary>
        string _vErrorImage;
        public string VErrorImage { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vErrorImage; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vErrorImage = value; NotifyPropertyChanged(nameof(VErrorImage)); } }

        /// <summary>
        /// The Tag enum cast to int, telling the cell which tag image to show.
        /// </summary>
        int _vTagImage;
        public int VTagImage { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vTagImage; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vTagImage = value; NotifyPropertyChanged(nameof(VTagImage)); } }

        
        /// <summary>
        /// Gathers validation messages in a fixed order: one for each entry in the LocalStatus JSON
        /// list, then the conflict status, then the repeat status, each on its own line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetImageCellViewValue() { try {//区分 需要修改（灰色） 新建（绿色） 
            StringBuilder sb = new StringBuilder(1024);
            // If deserializing gives null or an empty list, this part adds nothing.
            List<LocalStatusModel> lsmlist = JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);
            if (lsmlist != null && lsmlist.Count > 0)
            {
                foreach (var item in lsmlist)
                {
                    var msg = ErrorManager.GetValidationResult(item.ErrorCode).Message;
                    sb.AppendLine(msg);
                }
            }
            // A status of 0 means no conflict, so no message is looked up.
            if (this.ConflictsStatus != 0)
            {
                var msg = ErrorManager.GetValidationResult(this.ConflictsStatus).Message;
                sb.AppendLine(msg);
            }

            if (this.RepeatStatus != 0)
            {
                var msg = ErrorManager.GetValidationResult(this.RepeatStatus).Message;
                sb.AppendLine(msg);
            }
            // AppendLine leaves a trailing newline after the last message.
            this.VErrorImage = sb.ToString();
            this.VTagImage = (int)this.Tag;
            } catch (Exception e) { Pro.Custom.Log.MyLog.Log.Print.Error(e); } }

        /// <summary>
        /// Copies the finished image-cell values, not the status fields they were built from.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyImageCell(MHighlight aModel) { try {
            if (aModel != null)
            {
                this.VErrorImage = aModel.VErrorImage;
                this.VTagImage = aModel.VTagImage;
            }
            } catch (Exception e) { Pro.Custom.Log.MyLog.Log.Print.Error(e); } }

        /// <summary>
        /// Row selection flag; its setter notifies like the view strings.
        /// </summary>
        bool _proSelected;
        public bool ProSelected  { [MethodImpl(MethodImplOptions.NoInlining)] get => this._proSelected;
            [MethodImpl(MethodImplOptions.NoInlining)] set { this._proSelected = value; NotifyPropertyChanged(nameof(ProSelected)); } }

        /// <summary>
        /// Created on first read, so the getter never returns null; assigning null just makes the
        /// next read create a new empty list.
        /// </summary>
        List<ModfColumn> _modfs;
        public List<ModfColumn> Modfs  { [MethodImpl(MethodImplOptions.NoInlining)] get
            { if (this._modfs == null) return this._modfs = new List<ModfColumn>();
                return this._modfs; }
            [MethodImpl(MethodImplOptions.NoInlining)] set => this._modfs = value; }

        /// <summary>
        /// 0 when the row's own status is Template_Effective, 1 otherwise.
        /// </summary>
        int _vOnlineStatusColor;
        public int VOnlineStatusColor  { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vOnlineStatusColor; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vOnlineStatusColor = value; NotifyPropertyChanged(nameof(VOnlineStatusColor)); } }

        string _vID;
        public string VID  { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vID; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vID = value; NotifyPropertyChanged(nameof(VID)); } }  // 200 ID

        string _vLastUpdateTime;
        public string VLastUpdateTime  { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vLastUpdateTime; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vLastUpdateTime = value; NotifyPropertyChanged(nameof(VLastUpdateTime)); } }  // 1500 修改时间

        string _vOnlineStatus;
        public string VOnlineStatus  { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vOnlineStatus; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vOnlineStatus = value; NotifyPropertyChanged(nameof(VOnlineStatus)); } }  // 1600 上线状态

        string _vContent;
        public string VContent  { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vContent; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vContent = value; NotifyPropertyChanged(nameof(VContent)); } }  // 4500 内容

        string _vPause;
        public string VPause  { [MethodImpl(MethodImplOptions.NoInlining)] get { return _vPause; } [MethodImpl(MethodImplOptions.NoInlining)] set { _vPause = value; NotifyPropertyChanged(nameof(VPause)); } }  // 5400 启用状态

        /// <summary>
        /// Refreshes every display value: report, group and plan, image cell, then the row-level
        /// fields. Each helper catches its own exceptions, so a failure in one does not stop the
        /// rest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetViewValue()
        {
            try
            {
                SetRptViewValue();
                SetUnionViewValue();
                SetImageCellViewValue();
                if (this.OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }
                // The date is shown using the format from DafaultValueConfig.UpdateTimeFormat.
                VLastUpdateTime = this.LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = this.OnlineStatus.GetAttachBinderData();
                // Shows the label for EDataType.Highlight whatever the row holds.
                VContent = EDataType.Highlight.GetAttachBinderData();
                VPause = this.Pause.GetAttachBinderData();
                // An ID of 0 shows a blank cell rather than "0".
                if (ID == 0) { VID = ""; }
                else
                {
                    VID = this.ID.ToString();
                }
                

            }
            catch (Exception e)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(e);
            }
        }

        /// <summary>
        /// Base data is copied first, then the three partial copies, then SetViewValue. That last
        /// call rebuilds VErrorImage and VTagImage from this instance's own status fields,
        /// replacing the values CopyImageCell just copied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Copy(MHighlight aModel)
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

        /// <summary>
        /// Copies only the base data; no report, group, plan or view values change, and no view
        /// refresh runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BaseCopy(MHighlight aModel)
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
    #endregion
}

/*
 * Holds one row of a list grid: report figures, the names and states of the row's group and plan,
 * and string or int "V" properties for display, each of whose setters calls NotifyPropertyChanged
 * with its own name. SetViewValue builds every display value from the raw values by running the
 * report, group-and-plan and icon-row helpers in turn, then filling the row's own fields. Copy
 * takes the base data and the raw values from another instance, then calls SetViewValue so the
 * display values match the copied data. Raw values must be set before SetViewValue is called. Each
 * method catches and logs its own exceptions, so a failure leaves the row partly updated.
 */
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Text;
namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 推广计划的级别列表数据模型
    /// </summary>
    public class MSeniorDetail : JW_SeniorDetail
    {
        #region 消耗类
        /// <summary>
        /// 点击量
        /// </summary>
        public long RClick { get; set; }

        /// <summary>
        ///花费
        /// </summary>
        public double RCost { get; set; }

        /// <summary>
        /// 展现量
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
        /// Backing fields for the report display strings; in this class only SetRptViewValue writes
        /// them.
        /// </summary>
        private string _VRClick;
        /// <summary>
		/// 点击量
		/// </summary>
		public string VRClick { get { return _VRClick; } set { _VRClick = value; this.NotifyPropertyChanged("VRClick"); } }

        private string _VRCost;
        /// <summary>
        /// 花费
        /// </summary>
        public string VRCost { get { return _VRCost; } set { _VRCost = value; NotifyPropertyChanged("VRCost"); } }

        private string _VRImpression;
        /// <summary>
        /// 展现量
        /// </summary>
        public string VRImpression { get { return _VRImpression; } set { _VRImpression = value; NotifyPropertyChanged("VRImpression"); } }

        private string _VRCpc;
        /// <summary>
        /// 平均点击价格
        /// </summary>
        public string VRCpc { get { return _VRCpc; } set { _VRCpc = value; NotifyPropertyChanged("VRCpc"); } }

        private string _VRCtr;
        /// <summary>
        /// 点击率
        /// </summary>
        public string VRCtr { get { return _VRCtr; } set { _VRCtr = value; NotifyPropertyChanged("VRCtr"); } }

        /// <summary>
        /// 设置报表的显示值
        /// </summary>
        private void SetRptViewValue()
        {
            // A throw here is logged and swallowed, so display values set before the failing step
            // keep their new text while later ones keep their old text.
            try
            {
                VRClick = RClick.ToString();

                // Cost and average click price use the "f2" format, which always shows two
                // decimals, so 3.5 displays as "3.50".
                VRCost = RCost.ToString("f2");

                VRImpression = RImpression.ToString();

                VRCpc = RCpc.ToString("f2");

                // A click rate of exactly zero shows "-" rather than "0%".
                if (RCtr == 0)
                {
                    VRCtr = "-";
                }
                else
                {
                    // The raw rate is divided by MyTools.CtrMultiples and multiplied by 100 to get
                    // a percent. For example, a quotient of 0.123456 gives v = 12.3456, and one of
                    // 0.00005 gives v = 0.005. Negative raw rates also end up below 0.01.
                    var v = (RCtr / MyTools.CtrMultiples) * 100;

                    if (v < 0.01)
                    {
                        VRCtr = "<0.01";//企业微信-200605 指未达到点击率0.01%
                    }
                    else
                    {
                        // After rounding through "f2", v is a double again, so the later ToString
                        // drops trailing zeros. 12.3456 becomes 12.35 and shows "12.35%", while
                        // 12.30 shows "12.3%".
                        v = v.ToString("f2").ToDouble(); //企业微信-200605必须保留两位小数

                        // The shown rate is capped, so any value above 100 displays as "100%".
                        if (v > 100)
                        {
                            v = 100;
                        }
                        VRCtr = v.ToString() + "%";
                    }
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 复制报表数据
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyRpt(MSeniorDetail aModel)
        {
            // Only the five raw report values are copied. The VR display strings are left
            // unchanged until SetViewValue runs again.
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

        #region 统领类
        /// <summary>
        /// 推广组名称
        /// </summary>
        public string GName { get; set; }

        /// <summary>
        /// 推广组暂停
        /// </summary>
        public EPause GPause { get; set; }

        /// <summary>
        /// 推广计划名称
        /// </summary>
        public string PName { get; set; }

        /// <summary>
        /// 推广计划暂停
        /// </summary>
        public EPause PPause { get; set; }

        /// <summary>
        /// Backing fields for the group and plan display values; SetUnionViewValue writes them, and
        /// CopyUnion also writes the group color.
        /// </summary>
        private string _VGName;
        /// <summary>
        /// 推广组名称
        /// </summary>
        public string VGName { get { return _VGName; } set { _VGName = value; NotifyPropertyChanged("VGName"); } }

        private string _VGPause;
        /// <summary>
        /// 推广组暂停
        /// </summary>
        public string VGPause { get { return _VGPause; } set { _VGPause = value; NotifyPropertyChanged("VGPause"); } }

        private string _VPName;
        /// <summary>
        /// 推广计划名称
        /// </summary>
        public string VPName { get { return _VPName; } set { _VPName = value; NotifyPropertyChanged("VPName"); } }

        private string _VPPause;
        /// <summary>
        /// 推广计划暂停
        /// </summary>
        public string VPPause { get { return _VPPause; } set { _VPPause = value; NotifyPropertyChanged("VPPause"); } }

        /// <summary>
        /// 推广计划上线状态
        /// </summary>
        public EOnlineStatus PPlanOnlineStatus { get; set; }

        private string _VPPlanOnlineStatus;
        /// <summary>
        /// 推广计划上线状态
        /// </summary>
        public string VPPlanOnlineStatus { get { return _VPPlanOnlineStatus; } set { _VPPlanOnlineStatus = value; NotifyPropertyChanged("VPPlanOnlineStatus"); } }

        /// <summary>
        /// 推广组上线状态
        /// </summary>
        public EOnlineStatus GGroupOnlineStatus { get; set; }

        private string _VGGroupOnlineStatus;
        /// <summary>
        /// 推广组上线状态
        /// </summary>
        public string VGGroupOnlineStatus { get { return _VGGroupOnlineStatus; } set { _VGGroupOnlineStatus = value; NotifyPropertyChanged("VGGroupOnlineStatus"); } }

        private int _VGGroupOnlineStatusColor;
        /// <summary>
        /// 推广组的上线状态颜色
        /// </summary>
        public int VGGroupOnlineStatusColor { get { return _VGGroupOnlineStatusColor; } set { _VGGroupOnlineStatusColor = value; NotifyPropertyChanged("VGGroupOnlineStatusColor"); } }

        /// <summary>
        /// 设置统领视图值
        /// </summary>
        private void SetUnionViewValue()
        {
            try
            {
                // A null GName becomes an empty string, so the grid cell never receives null.
                if (string.IsNullOrEmpty(GName))
                {
                    VGName = "";
                }
                else
                {
                    VGName = GName;
                }

                // Pause and online-status enums are turned into display text with
                // GetAttachBinderData.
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
                // The group color is 0 only for EOnlineStatus.Group_Effective and 1 for every
                // other status.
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
        /// 复制统领数据
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyUnion(MSeniorDetail aModel)
        {
            // The raw group and plan fields are copied. Of the display values, only the group
            // color is set here; the names and status texts wait for SetViewValue.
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
                    // Same 0/1 rule as in SetUnionViewValue, so the color matches the copied
                    // status before any refresh.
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

        #region 图标行的数据
        /// <summary>
        /// VErrorImage holds the joined error messages, not an image path. A non-empty value is
        /// what lets the cell choose which picture to show.
        /// </summary>
        private string _vErrorImage;
        /// <summary>
        /// 错误的标志图片,
        /// 判断显示哪个图片交由单元格类处理
        /// </summary>
        public string VErrorImage
        {
            get
            {
                return this._vErrorImage;
            }
            set
            {
                this._vErrorImage = value;
                NotifyPropertyChanged("VErrorImage");
            }
        }

        private int _vTagImage;
        /// <summary>
        /// 标签行的图片
        /// </summary>
        public int VTagImage
        {
            get
            {
                return this._vTagImage;
            }
            set
            {
                this._vTagImage = value;
                NotifyPropertyChanged("VTagImage");
            }
        }

        /// <summary>
        /// 设置图标行的值
        /// </summary>
        private void SetIconRowValue()
        {
            try
            {
                //错误的数据(需要编辑才能提交的错误)
                StringBuilder eSb = new StringBuilder(1024);
                // LocalStatus is parsed as a JSON list of LocalStatusModel. A null result or an
                // empty list adds no lines.
                List<LocalStatusModel> eTemp = JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);
                if (eTemp != null && eTemp.Count > 0)
                {
                    foreach (LocalStatusModel item in eTemp)
                    {
                        // Each error code is looked up through ErrorManager.GetValidationResult.
                        // AppendLine puts every message on its own line, so a non-empty result
                        // ends with a line break.
                        string msg = Editor.Domain.Error.ErrorManager.GetValidationResult(item.ErrorCode).Message;
                        eSb.AppendLine(msg);
                    }
                }

                //冲突的数据
                if (this.ConflictsStatus != 0)
                {
                    // A ConflictsStatus of 0 means no conflict, and any other value is itself the
                    // code whose message is added.
                    string conflictStr = Editor.Domain.Error.ErrorManager.GetValidationResult(this.ConflictsStatus).Message;
                    eSb.AppendLine(conflictStr);
                }

                //重复的数据
                if (this.RepeatStatus != 0)
                {
                    // RepeatStatus follows the same rule: 0 adds nothing, and any other value is
                    // looked up as an error code.
                    string repeatStr = Editor.Domain.Error.ErrorManager.GetValidationResult(this.RepeatStatus).Message;
                    eSb.AppendLine(repeatStr);
                }

                // With no local errors, conflicts or repeats, VErrorImage becomes an empty string.
                VErrorImage = eSb.ToString();
                // The Tag enum is stored as its integer value for the tag cell.
                VTagImage = (int)this.Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 复制单元格的图片数据
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyImageCell(MSeniorDetail aModel)
        {
            // These are display values, not raw data. When this is called through Copy, the
            // SetViewValue call that follows rebuilds both of them from this row's LocalStatus,
            // ConflictsStatus, RepeatStatus and Tag.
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

        #region 自身的一些数据

        private bool _proSelected;
        /// <summary>
        /// 选择单选框
        /// </summary>
        public bool ProSelected { get { return this._proSelected; } set { this._proSelected = value; this.NotifyPropertyChanged("ProSelected"); } }

        /// <summary>
        /// Collection of modified columns, kept for the row.
        /// </summary>
        private List<ModfColumn> _modfs;
        /// <summary>
        /// 已修改的列名集合
        /// </summary>
        public List<ModfColumn> Modfs
        {
            get
            {
                // The getter creates and stores an empty list the first time it is read while
                // null, so callers can add items without a null check. Setting null is allowed,
                // and the next read replaces it with a new list.
                if (this._modfs == null)
                {
                    return this._modfs = new List<ModfColumn>();
                }
                return this._modfs;
            }
            set
            {
                this._modfs = value;
            }
        }

        private int _vOnlineStatusColor;
        /// <summary>
        /// 关键词行的上线状态颜色
        /// </summary>
        public int VOnlineStatusColor
        {
            get
            {
                return _vOnlineStatusColor;
            }
            set
            {
                _vOnlineStatusColor = value;
                NotifyPropertyChanged("VOnlineStatusColor");
            }
        }

        private string _vLastUpdateTime;
        /// <summary>
        /// 显示对应的最后更新时间，
        /// 便于编辑
        /// </summary>
        public string VLastUpdateTime { get { return _vLastUpdateTime; } set { _vLastUpdateTime = value; NotifyPropertyChanged("VLastUpdateTime"); } }

        private string _vID;
        /// <summary>
        /// Id
        /// </summary>
        public string VID { get { return _vID; } set { _vID = value; this.NotifyPropertyChanged("VID"); } }

        private string _vOnlineStatus;
        /// <summary>
        /// 编辑行的状态
        /// </summary>
        public string VOnlineStatus { get { return _vOnlineStatus; } set { _vOnlineStatus = value; NotifyPropertyChanged("VOnlineStatus"); } }

        private string _vContent;
        /// <summary>
        /// 编辑行的内容
        /// </summary>
        public string VContent { get { return _vContent; } set { _vContent = value; NotifyPropertyChanged("VContent"); } }

        private string _vPause;
        /// <summary>
        /// 关键词行的暂停
        /// </summary>
        public string VPause { get { return _vPause; } set { _vPause = value; NotifyPropertyChanged("VPause"); } }

        /// <summary>
        /// 设置视图值
        /// </summary>
        public void SetViewValue()
        {
            // The three helpers each catch their own exceptions, so a failure in one does not stop
            // the later ones or the row fields below.
            try
            {
                SetRptViewValue();
                SetUnionViewValue();
                SetIconRowValue();

                // The row's own color uses Template_Effective, not Group_Effective: 0 for that
                // status and 1 for any other.
                if (this.OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }

                // The last-update time is formatted with the pattern set in
                // DafaultValueConfig.UpdateTimeFormat.
                this.VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);

                VOnlineStatus = OnlineStatus.GetAttachBinderData();

                // The content text comes from the constant EDataType.SeniorDetail, so every row
                // shows the same value whatever its data.
                VContent = EDataType.SeniorDetail.GetAttachBinderData();

                VPause = Pause.GetAttachBinderData();

                // ID 0 shows the text "新增" instead of the number. Any other ID, including a
                // negative one, is shown as its digits.
                if (ID == 0)
                {
                    VID = "新增";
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
        #endregion

        #region 复制
        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="aModel"></param>
        public void Copy(MSeniorDetail aModel)
        {
            // The order matters. Base data and raw values are copied first, and SetViewValue runs
            // last so every display value is rebuilt from the copied data. A null aModel leaves
            // the row untouched.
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
        /// 基础复制
        /// </summary>
        /// <param name="aModel"></param>
        public void BaseCopy(MSeniorDetail aModel)
        {
            // Copies only the base-class data through base.Copy. No report, group, plan or icon
            // values are copied, and no display values are refreshed, so SetViewValue must be
            // called afterwards if the grid is to show the new data.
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
        #endregion
    }

    #region Senior报表
    /// <summary>
    /// 高级Rpt
    /// </summary>
    public class MSeniorDetailRpt : JW_SeniorDetailRpt
    {
    }
    #endregion
}

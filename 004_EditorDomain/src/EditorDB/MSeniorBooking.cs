/*
 * Holds a senior-booking record together with everything a data grid needs to show it. That covers
 * raw report metrics, linked plan and group values, error text, a tag number and formatted string
 * properties whose setters raise NotifyPropertyChanged for binding. Copy fills the object from
 * another one by calling base.Copy, CopyRpt, CopyUnion and CopyImageCell. It then calls
 * SetViewValue, which rebuilds every display string from the raw values through SetRptViewValue,
 * SetUnionViewValue and SetImageCellValue. The raw properties do not raise notifications, so a
 * changed raw value reaches the screen only when SetViewValue runs again. Each method catches and
 * logs its own exceptions instead of rethrowing, so a failure part way through leaves some display
 * fields updated and others stale.
 */
using Editor.Domain.Common;
using Editor.Domain.Error;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Text;
using Editor.Domain.Config;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Editor.Domain.EditorDB
{
    public class MSeniorBooking : JW_SeniorBooking
    {
        #region 用于报表显示

        #region 报表用属性 变更通知

        /// <summary>
        /// 有效点击 变更通知
        /// </summary>
        private Int64 _RClick;

        /// <summary>
        /// 花费 变更通知
        /// </summary>
        private Double _RCost;

        /// <summary>
        /// 展现 变更通知
        /// </summary>
        private Int64 _RImpression;

        /// <summary>
        /// CPC 变更通知
        /// </summary>
        private Double _RCpc;

        /// <summary>
        /// CTR 变更通知
        /// </summary>
        private Double _RCtr;

        /// <summary>
        /// 界面显示的有效点击 变更通知
        /// </summary>
        private string _VRClick;

        /// <summary>
        /// 界面显示的花费 变更通知
        /// </summary>
        private string _VRCost;

        /// <summary>
        /// 界面显示的CPC 变更通知
        /// </summary>
        private string _VRCpc;

        /// <summary>
        /// 界面显示的CTR 变更通知
        /// </summary>
        private string _VRCtr;

        /// <summary>
        /// 界面显示的展现 变更通知
        /// </summary>
        private string _VRImpression;

        /// <summary>
        /// 有效点击
        /// </summary>
        public Int64 RClick
        {
            get { return _RClick; }
            // Assigning here does not refresh the grid; VRClick is only rewritten when
            // SetRptViewValue runs.
            set { _RClick = value; }
        }

        /// <summary>
        /// 花费
        /// </summary>
        public Double RCost
        {
            get { return _RCost; }
            set { _RCost = value; }
        }

        /// <summary>
        /// CPC
        /// </summary>
        public Double RCpc
        {
            get { return _RCpc; }
            set { _RCpc = value; }
        }

        /// <summary>
        /// CTR（倍数）
        /// </summary>
        public Double RCtr
        {
            // Held as a multiple rather than a fraction; SetRptViewValue divides it by
            // MyTools.CtrMultiples before turning it into a percentage.
            get { return _RCtr; }
            set { _RCtr = value; }
        }

        /// <summary>
        /// 展现
        /// </summary>
        public Int64 RImpression
        {
            get { return _RImpression; }
            set { _RImpression = value; }
        }

        /// <summary>
        /// 这个是界面上显示的，有效点击
        /// </summary>
        public String VRClick
        {
            get { return _VRClick; }
            set
            {
                _VRClick = value;
                // The string passed must match the property name exactly, so renaming a display
                // property means changing this literal too; the same holds for every notifying
                // setter below.
                NotifyPropertyChanged("VRClick");
            }
        }

        /// <summary>
        /// 这个是界面上显示的，花费
        /// </summary>
        public String VRCost
        {
            get { return _VRCost; }
            set
            {
                _VRCost = value;
                NotifyPropertyChanged("VRCost");
            }
        }

        /// <summary>
        /// 这个是界面上显示的，CPC
        /// </summary>
        public String VRCpc
        {
            get { return _VRCpc; }
            set
            {
                _VRCpc = value;
                NotifyPropertyChanged("VRCpc");
            }
        }

        /// <summary>
        /// 这个是界面上显示的，CTR
        /// </summary>
        public String VRCtr
        {
            get { return _VRCtr; }
            set
            {
                _VRCtr = value;
                NotifyPropertyChanged("VRCtr");
            }
        }

        /// <summary>
        /// 展现
        /// </summary>
        public String VRImpression
        {
            get { return _VRImpression; }
            set
            {
                _VRImpression = value;
                NotifyPropertyChanged("VRImpression");
            }
        }
        #endregion

        #region 用于报表使用的方法


        /// <summary>
        /// 报表展示数据转换
        /// </summary>
        public void CopyRpt(MSeniorBooking aModel)
        {
            // Copies only the five raw metrics; the VR display strings keep their old text until
            // SetRptViewValue runs, and a null source leaves everything untouched.
            try
            {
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
        /// Converts the raw metrics into the VR strings the grid binds to, using "F2" for cost and
        /// CPC (so 3.1 becomes "3.10") and plain ToString for the counts.
        /// </summary>
        private void SetRptViewValue()
        {
            try
            {
                VRClick = RClick.ToString();
                VRCost = RCost.ToString("F2");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("F2");

                // A zero CTR is shown as "---" so that a row with no data is not confused with a
                // measured 0%.
                if (RCtr == 0)
                {
                    VRCtr = "---";
                }
                else
                {
                    // Turns the stored multiple into a percentage: if RCtr / CtrMultiples is
                    // 0.0123, v is 1.23 and the text becomes "1.23%". Any result below 0.01,
                    // negative ones included, is shown as "<0.01%".
                    var v = (RCtr / MyTools.CtrMultiples) * 100;
                    //如果比0.01小则赋值为0.01
                    if (v < 0.01)
                        VRCtr = "<0.01%";
                    else
                    {
                        //保留2位小数
                        v = MyConvert.ToDouble(v.ToString("F2"));

                        //超过100大于100等于100
                        if (v > 100)
                            v = 100;
                        // By this point v has been rounded to two decimals through an "F2" string
                        // and capped at 100. Plain ToString drops trailing zeros, so 1.50 is shown
                        // as "1.5%", and anything above 100 is shown as "100%".
                        VRCtr = v.ToString() + "%";
                    }
                }
            }
            catch (Exception ex)
            {
                // Only logged; VR fields assigned before the failing step keep their new values
                // and later ones keep their old values.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion

        #endregion

        #region 用于联动列  用于计划、配置

        #region 联动列 变更通知

        /// <summary>
        /// 计划 变更通知
        /// </summary>
        private string _VPName;

        /// <summary>
        /// 计划 变更通知
        /// </summary>
        private string _PName;

        /// <summary>
        /// 计划暂停 变更通知
        /// </summary>
        private CommEnum.EPause _PPause;

        /// <summary>
        /// 计划暂停 变更通知
        /// </summary>
        private string _VPPause;

        /// <summary>
        /// 计划在线状态 变更通知
        /// </summary>
        private CommEnum.EOnlineStatus _PPlanOnlineStatus;

        /// <summary>
        /// 计划在线状态 变更通知
        /// </summary>
        private string _VPPlanOnlineStatus;

        /// <summary>
        /// 组名称 变更通知
        /// </summary>
        private string _VGName;

        /// <summary>
        /// 组名称 变更通知
        /// </summary>
        private string _GName;

        /// <summary>
        /// 组暂停 变更通知
        /// </summary>
        private CommEnum.EPause _GPause;

        /// <summary>
        /// 组暂停 变更通知
        /// </summary>
        private string _VGPause;

        /// <summary>
        /// 组在线状态 变更通知
        /// </summary>
        private CommEnum.EOnlineStatus _GGroupOnlineStatus;

        /// <summary>
        /// 组在线状态 变更通知
        /// </summary>
        private string _VGGroupOnlineStatus;

        /// <summary>
        /// 组在线状态 文字颜色
        /// </summary>
        private int _VGGroupOnlineStatusColor;

        #endregion

        #region 联动列使用的属性

        /// <summary>
        /// 组名称
        /// </summary>
        public String GName
        {
            // The unprefixed linked-column properties hold raw values without notifying; only
            // their V counterparts update the grid.
            get { return _GName; }
            set { _GName = value; }
        }

        /// <summary>
        /// 组暂停
        /// </summary>
        public CommEnum.EPause GPause
        {
            get { return _GPause; }
            set { _GPause = value; }
        }

        /// <summary>
        /// 计划名称
        /// </summary>
        public String PName
        {
            get { return _PName; }
            set { _PName = value; }
        }

        /// <summary>
        /// 计划暂停
        /// </summary>
        public CommEnum.EPause PPause
        {
            get { return _PPause; }
            set { _PPause = value; }
        }

        /// <summary>
        /// 组名称
        /// </summary>
        public String VGName
        {
            get { return _VGName; }
            set
            {
                _VGName = value;
                NotifyPropertyChanged("VGName");
            }
        }

        /// <summary>
        /// 组暂停
        /// </summary>
        public String VGPause
        {
            get { return _VGPause; }
            set
            {
                _VGPause = value;
                NotifyPropertyChanged("VGPause");
            }
        }

        /// <summary>
        /// 计划名称
        /// </summary>
        public String VPName
        {
            get { return _VPName; }
            set
            {
                _VPName = value;
                NotifyPropertyChanged("VPName");
            }
        }

        /// <summary>
        /// 计划暂停
        /// </summary>
        public String VPPause
        {
            get { return _VPPause; }
            set
            {
                _VPPause = value;
                NotifyPropertyChanged("VPPause");
            }
        }

        /// <summary>
        /// 计划在线状态
        /// </summary>
        public CommEnum.EOnlineStatus PPlanOnlineStatus
        {
            get { return _PPlanOnlineStatus; }
            set { _PPlanOnlineStatus = value; }
        }

        /// <summary>
        /// 计划在线状态
        /// </summary>
        public string VPPlanOnlineStatus
        {
            get { return _VPPlanOnlineStatus; }
            set
            {
                _VPPlanOnlineStatus = value;
                NotifyPropertyChanged("VPPlanOnlineStatus");
            }
        }

        /// <summary>
        /// 组在线状态
        /// </summary>
        public CommEnum.EOnlineStatus GGroupOnlineStatus
        {
            get { return _GGroupOnlineStatus; }
            set { _GGroupOnlineStatus = value; }
        }

        /// <summary>
        /// 组在线状态
        /// </summary>
        public String VGGroupOnlineStatus
        {
            get { return _VGGroupOnlineStatus; }
            set
            {
                _VGGroupOnlineStatus = value;
                NotifyPropertyChanged("VGGroupOnlineStatus");
            }
        }

        /// <summary>
        /// 组在线状态 状态颜色
        /// </summary>
        public int VGGroupOnlineStatusColor
        {
            get { return _VGGroupOnlineStatusColor; }
            set
            {
                _VGGroupOnlineStatusColor = value;
                NotifyPropertyChanged("VGGroupOnlineStatusColor");
            }
        }
        #endregion

        #region 联动列使用的方法


        /// <summary>
        /// Copies the raw plan and group values and sets the group status colour at once: 0 when
        /// the group is Group_Effective, otherwise 1. The V text fields still need
        /// SetUnionViewValue.
        /// </summary>
        public void CopyUnion(MSeniorBooking aModel)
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
                    //组有投放
                    if (GGroupOnlineStatus == CommEnum.EOnlineStatus.Group_Effective)
                    {
                        VGGroupOnlineStatusColor = 0;
                    }
                    else//组未投放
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
        /// 联动列,设置组、计划的值+联动列单元格颜色
        /// </summary>
        private void SetUnionViewValue()
        {
            try
            {
                #region 设置组名称数据、联动列组合单元格文字颜色
                // A null or empty group name is shown as an empty string, so the bound cell never
                // receives null.
                if (string.IsNullOrEmpty(GName))
                {
                    VGName = "";
                }
                else
                {
                    VGName = GName;
                }
                // The pause enum is turned into its display string with GetAttachBinderData; the
                // plan pause and both online statuses below use the same conversion.
                VGPause = GPause.GetAttachBinderData();
                #endregion

                #region 设置计划名称数据、联动列组合单元格文字颜色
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
                #endregion

                // The colour is recomputed with the same 0/1 rule as CopyUnion. This keeps text
                // and colour in step when GGroupOnlineStatus changes and only SetViewValue is
                // called.
                VGGroupOnlineStatus = GGroupOnlineStatus.GetAttachBinderData();

                //组有投放
                if (GGroupOnlineStatus == CommEnum.EOnlineStatus.Group_Effective)
                {
                    VGGroupOnlineStatusColor = 0;
                }
                else//组未投放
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

        #endregion

        #region 用于报错警告 

        #region 用于报错警告 变更通知

        /// <summary>
        /// 报错信息图片 变更通知
        /// </summary>
        private string _VErrorImage;

        /// <summary>
        /// 修改信息图片 变更通知
        /// </summary>
        private int _VTagImage;

        #endregion

        #region 用于报错警告使用的属性



        /// <summary>
        /// 报错信息图片
        /// </summary>
        public String VErrorImage
        {
            get
            {
                return _VErrorImage;
            }
            set
            {
                _VErrorImage = value;
                NotifyPropertyChanged("VErrorImage");
            }
        }

        /// <summary>
        /// 修改信息图片
        /// </summary>
        public int VTagImage
        {
            get
            {
                return _VTagImage;
            }
            set
            {
                _VTagImage = value;
                NotifyPropertyChanged("VTagImage");
            }
        }
        #endregion

        #region 用于报错警告使用的方法

        /// <summary>
        /// Copies the already built error text and tag number directly. When called from Copy, both
        /// are overwritten moments later by SetImageCellValue, which rebuilds them from
        /// LocalStatus, ConflictsStatus, RepeatStatus and Tag.
        /// </summary>
        public void CopyImageCell(MSeniorBooking aModel)
        {
            try
            {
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
        /// 数据操作错误: 报错信息图片
        /// </summary>
        private void SetImageCellValue()
        {
            try
            {
                // Collects one message line per problem, in a fixed order: one per LocalStatus
                // entry, then conflicts, then repeats. With no problems the result is an empty
                // string; otherwise it ends with a trailing newline from AppendLine.
                StringBuilder vMsgSB = new StringBuilder(1024);
                //SenderKeyWord和Word都表示的是敏感词
                List<LocalStatusModel> keywordErrorCollect =
                    JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);
                // A null or empty list, as returned by the deserializer, adds nothing. If the
                // deserializer throws, the catch below leaves VErrorImage and VTagImage at their
                // previous values.
                if (keywordErrorCollect != null && keywordErrorCollect.Count > 0)
                {
                    //拿到这种错误类型的错误详细
                    foreach (var keywordError in keywordErrorCollect)
                    {
                        string tmpMsg = ErrorManager.GetValidationResult(keywordError.ErrorCode).Message;

                        vMsgSB.AppendLine(tmpMsg);
                    }
                }
                // Zero means no conflict and non-zero is itself the error code passed to
                // ErrorManager; RepeatStatus below follows the same convention.
                if (ConflictsStatus != 0)
                {
                    string tmpMsg = ErrorManager.GetValidationResult(ConflictsStatus).Message;
                    vMsgSB.AppendLine(tmpMsg);
                }
                if (RepeatStatus != 0)
                {
                    string tmpMsg = ErrorManager.GetValidationResult(RepeatStatus).Message;
                    vMsgSB.AppendLine(tmpMsg);
                }

                VErrorImage = vMsgSB.ToString();
                // The Tag value is exposed as its integer for the image column.
                VTagImage = (int)Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion

        #endregion

        #region 用于流程图判断

        /// <summary>
        /// 流程图选择情况 变更通知
        /// </summary>
        private bool _ProSelected;

        /// <summary>
        /// 流程图选择情况
        /// </summary>
        public bool ProSelected
        {
            // Unlike most selection-style flags on this model, this setter notifies, so the grid
            // or chart updates as soon as it is set.
            get { return _ProSelected; }
            set
            {
                _ProSelected = value;
                NotifyPropertyChanged("ProSelected");
            }
        }
        #endregion

        #region Other

        #region 用于显示使用
        /// <summary>
        /// Copies only the base-class data and leaves every display field and linked value
        /// unchanged; no SetViewValue call follows.
        /// </summary>
        public void BaseCopy(MSeniorBooking aModel)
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
        /// The order matters: raw metrics, linked values and image values are copied before
        /// SetViewValue, which derives all display strings from them. Calling SetViewValue first
        /// would show the old record.
        /// </summary>
        public void Copy(MSeniorBooking aModel)
        {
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

        #endregion

        /// <summary>
        /// Backing list for Modfs; it stays null until the getter first runs.
        /// </summary>
        private List<ModfColumn> _Modfs;

        /// <summary>
        /// 批量修改涉及的列
        /// </summary>
        public List<ModfColumn> Modfs
        {
            // The getter creates an empty list on first access, so callers never get null.
            // Assigning null simply causes a new empty list on the next read.
            get
            {
                if (_Modfs != null)
                {
                    return _Modfs;
                }
                else
                {
                    return _Modfs = new List<ModfColumn>();
                }
            }
            set
            {
                _Modfs = value;
            }
        }

        /// <summary>
        /// The remaining display fields are written only by SetViewValue.
        /// </summary>
        private string _VContent;

        /// <summary>
        /// 区分哪种类型的数据
        /// </summary>
        public string VContent
        {
            get { return _VContent; }
            set { _VContent = value; NotifyPropertyChanged("VContent"); }
        }


        private string _VLastUpdateTime;

        /// <summary>
        /// 界面显示最后更新时间
        /// </summary>
        public string VLastUpdateTime
        {
            get { return _VLastUpdateTime; }
            set { _VLastUpdateTime = value; NotifyPropertyChanged("VLastUpdateTime"); }
        }

        private string _VOnlineStatus;


        /// <summary>
        /// 在线状态
        /// </summary>
        public string VOnlineStatus
        {
            get { return _VOnlineStatus; }
            set { _VOnlineStatus = value; NotifyPropertyChanged("VOnlineStatus"); }
        }

        private string _VID;

        /// <summary>
        /// ID
        /// </summary>
        public string VID
        {
            get { return _VID; }
            set { _VID = value; NotifyPropertyChanged("VID"); }
        }

        private int _VOnlineStatusColor;

        /// <summary>
        /// 在线状态颜色
        /// </summary>
        public int VOnlineStatusColor
        {
            get { return _VOnlineStatusColor; }
            set
            {
                _VOnlineStatusColor = value;
                NotifyPropertyChanged("VOnlineStatusColor");
            }
        }

        private string _VPause;

        /// <summary>
        /// 暂停
        /// </summary>
        public string VPause
        {
            get { return _VPause; }
            set { _VPause = value; NotifyPropertyChanged("VPause"); }
        }

        /// <summary>
        /// Public refresh point: call it after changing any raw value so that every bound display
        /// property is rebuilt. Each sub-step logs its own failure, so one failing step does not
        /// stop the later ones.
        /// </summary>
        public void SetViewValue()
        {
            try
            {
                SetRptViewValue();
                SetUnionViewValue();
                SetImageCellValue();

                // The row-level status colour uses the same 0/1 convention as the group colour,
                // but keyed on Template_Effective.
                if (OnlineStatus == CommEnum.EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }

                // The time text follows the format in DafaultValueConfig.UpdateTimeFormat, so
                // changing that setting changes every row.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                // VContent is the same for every instance of this class, marking the row as
                // SeniorBooking data.
                VContent = CommEnum.EDataType.SeniorBooking.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();
                // An ID of 0 marks a record that has not been stored yet, so it is shown as the
                // unsaved label instead of "0".
                if (ID == 0)
                {
                    VID = "未保存";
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
    }
}

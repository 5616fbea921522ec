/*
 * Holds one detail row of report figures, group and plan data and error state, and turns those raw
 * values into string and int display properties that raise change notifications. SetViewValue is
 * the entry point that fills every display property: it runs CopyToRpt for the figures, Parse for
 * group and plan text, and ParseString for the error text, then sets the row colour, update time,
 * status, content label, pause and ID. Copy pulls the base fields and this class's raw and image
 * values from another row, then calls SetViewValue so the display strings match. BaseCopy copies
 * only the base fields and rebuilds nothing. Each method logs its own exceptions, so a failure
 * keeps the properties already set and leaves the rest as they were.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    ///  明细IOS数据行,一级数据
    /// </summary>
    public class MSeniorIosDetail : JW_SeniorIosDetail
    {
        #region 视图绑定属性

        /// <summary>
        /// These fields back the V-prefixed display properties, not the same-named raw properties:
        /// _RClick backs VRClick, while RClick is a separate auto property holding the number.
        /// </summary>
        private string _RClick;
        private string _RCost;
        private string _RImpression;
        private string _RCpc;
        private string _RCtr;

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
        /// CPC
        /// </summary>
        public double RCpc { get; set; }

        /// <summary>
        /// CTR
        /// </summary>
        public double RCtr { get; set; }

        /// <summary>
        /// 点击
        /// </summary>
        public string VRClick
        {
            get { return _RClick; }
            // The setter raises the notification on every assignment, even when the value is the
            // same, so a display refresh always reaches bound views.
            set { _RClick = value; NotifyPropertyChanged("VRClick"); }
        }

        /// <summary>
        /// 花费
        /// </summary>
        public string VRCost
        {
            get { return _RCost; }
            set { _RCost = value; NotifyPropertyChanged("VRCost"); }
        }

        /// <summary>
        /// 展现
        /// </summary>
        public string VRImpression
        {
            get { return _RImpression; }
            set { _RImpression = value; NotifyPropertyChanged("VRImpression"); }
        }

        /// <summary>
        /// CPC
        /// </summary>
        public string VRCpc
        {
            get { return _RCpc; }
            set { _RCpc = value; NotifyPropertyChanged("VRCpc"); }
        }

        /// <summary>
        /// CTR
        /// </summary>
        public string VRCtr
        {
            get { return _RCtr; }
            set { _RCtr = value; NotifyPropertyChanged("VRCtr"); }
        }

        /// <summary>
        ///  复制数据行
        /// </summary>
        void CopyToRpt()
        {
            // Turns the raw report numbers into display strings. The numbers come from the auto
            // properties, which CopyRpt or the caller must fill first.
            try
            {
                VRClick = RClick.ToString();
                // Cost and CPC always show two decimal places, so 12.345 becomes "12.35" and 3
                // becomes "3.00".
                VRCost = RCost.ToString("0.00");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("0.00");
                // A CTR of exactly zero shows as an empty cell rather than "0%".
                if (RCtr == 0)
                {
                    VRCtr = "";
                }
                else
                {
                    // RCtr is stored scaled by MyTools.CtrMultiples, so dividing by it and
                    // multiplying by 100 gives a percentage; a stored RCtr equal to CtrMultiples
                    // gives 100.
                    double ctr = (RCtr / MyTools.CtrMultiples) * 100.0;

                    // Any percentage under 0.01, negative values included, shows as the fixed text
                    // "<0.01%" instead of a rounded zero.
                    if (ctr < 0.01)
                    {
                        VRCtr = "<0.01%";
                    }

                    else
                    {
                        ctr = MyConvert.ToDouble(ctr.ToString("0.00"));

                        // The display is capped at 100 percent, whatever value is stored.
                        if (ctr > 100)
                            ctr = 100;

                        VRCtr = ctr.ToString() + "%";
                    }
                }
            }
            catch (Exception ex)
            {
                // Strings assigned before the failing step keep their new values, and the later
                // ones keep their old values.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 复制报表
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyRpt(MSeniorIosDetail aModel)
        {
            try
            {
                // A null source leaves the row unchanged. Only the raw numbers are copied, so the
                // VR display strings stay stale until CopyToRpt runs through SetViewValue.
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


        #region 视图绑定属性

        /// <summary>
        /// Backing fields for the group and plan display properties. _GroupOnlineStatusColor backs
        /// VGGroupOnlineStatusColor.
        /// </summary>
        private string _GName;
        private string _GPause;
        private string _PName;
        private string _PPause;
        private string _PPlanOnlineStatus;
        private string _GGroupOnlineStatus;
        private int _GroupOnlineStatusColor;

        /// <summary>
        /// 组
        /// </summary>
        public string GName { get; set; }

        /// <summary>
        /// 组状态
        /// </summary>
        public EPause GPause { get; set; }

        /// <summary>
        /// 计划
        /// </summary>
        public string PName { get; set; }

        /// <summary>
        /// 计划状态
        /// </summary>
        public EPause PPause { get; set; }

        /// <summary>
        /// 组视图
        /// </summary>
        public string VGName
        {
            get { return _GName; }
            set { _GName = value; NotifyPropertyChanged("VGName"); }
        }

        /// <summary>
        /// 组状态
        /// </summary>
        public string VGPause
        {
            get { return _GPause; }
            set { _GPause = value; NotifyPropertyChanged("VGPause"); }
        }

        /// <summary>
        /// 计划视图
        /// </summary>
        public string VPName
        {
            get { return _PName; }
            set { _PName = value; NotifyPropertyChanged("VPName"); }
        }

        /// <summary>
        /// 计划状态
        /// </summary>
        public string VPPause
        {
            get { return _PPause; }
            set { _PPause = value; NotifyPropertyChanged("VPPause"); }
        }

        /// <summary>
        /// 计划在线状态
        /// </summary>
        public EOnlineStatus PPlanOnlineStatus { get; set; }

        /// <summary>
        /// 计划在线状态
        /// </summary>
        public string VPPlanOnlineStatus
        {
            get { return _PPlanOnlineStatus; }
            set { _PPlanOnlineStatus = value; NotifyPropertyChanged("VPPlanOnlineStatus"); }
        }

        /// <summary>
        /// 组在线状态
        /// </summary>
        public EOnlineStatus GGroupOnlineStatus { get; set; }

        /// <summary>
        /// 组在线状态
        /// </summary>
        public string VGGroupOnlineStatus
        {
            get { return _GGroupOnlineStatus; }
            set { _GGroupOnlineStatus = value; NotifyPropertyChanged("VGGroupOnlineStatus"); }
        }

        /// <summary>
        /// 在线状态颜色0为黑色，1为灰色
        /// </summary>
        public int VGGroupOnlineStatusColor
        {
            get { return _GroupOnlineStatusColor; }
            set { _GroupOnlineStatusColor = value; NotifyPropertyChanged("VGGroupOnlineStatusColor"); }
        }

        /// <summary>
        /// 获取分析视图
        /// </summary>
        void Parse()
        {
            try
            {
                // A null or empty name becomes "", so the bound view never receives null.
                if (string.IsNullOrEmpty(GName))
                {
                    VGName = "";
                }
                else
                {
                    VGName = GName;
                }

                // The pause enum is shown as the text that GetAttachBinderData gives for it, not
                // as the enum's name.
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

                // Both the plan and the group online status are turned into text in the same way
                // as the pause values.
                VGGroupOnlineStatus = GGroupOnlineStatus.GetAttachBinderData();
                //组在线状态非有效，置为灰色
                if (GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                {
                    // Only EOnlineStatus.Group_Effective gives Black; every other group status
                    // gives EOnlineStatusColor.Red.
                    VGGroupOnlineStatusColor = (int)EOnlineStatusColor.Black;
                }
                else
                {
                    VGGroupOnlineStatusColor = (int)EOnlineStatusColor.Red;
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 复制组、计划
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyUnion(MSeniorIosDetail aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // Copies the raw group and plan values. Their display text waits for Parse,
                    // but the group colour is set straight away from the copied status.
                    GName = aModel.GName;

                    GPause = aModel.GPause;

                    PName = aModel.PName;

                    PPause = aModel.PPause;

                    PPlanOnlineStatus = aModel.PPlanOnlineStatus;

                    GGroupOnlineStatus = aModel.GGroupOnlineStatus;
                    //组在线状态非有效，置为灰色
                    if (GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                    {
                        VGGroupOnlineStatusColor = (int)EOnlineStatusColor.Black;
                    }
                    else
                    {
                        VGGroupOnlineStatusColor = (int)EOnlineStatusColor.Red;
                    }
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion


        #region 视图绑定属性

        private string _ErrorImage;
        private int _TagImage;

        /// <summary>
        /// 错误图片
        /// </summary>
        public string VErrorImage
        {
            get { return _ErrorImage; }
            set { _ErrorImage = value; NotifyPropertyChanged("VErrorImage"); }
        }

        /// <summary>
        /// 标记图片
        /// </summary>
        public int VTagImage
        {
            get { return _TagImage; }
            set { _TagImage = value; NotifyPropertyChanged("VTagImage"); }
        }


        /// <summary>
        /// 解析错误信息，判断当前行有无错误
        /// </summary>
        void ParseString()
        {
            try
            {
                // The starting capacity only sizes the buffer; longer error text makes the builder
                // grow.
                StringBuilder imageStr = new StringBuilder(1024);

                // LocalStatus holds JSON for a list of status items, and each item's ErrorCode is
                // looked up in ErrorManager to get one message line.
                List<LocalStatusModel> st = global::Editor.Domain.Common.JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);

                // A null or empty list adds nothing, so a row with no local status can still show
                // conflict or repeat messages.
                if (st != null && st.Count > 0)
                {
                    foreach (LocalStatusModel item in st)
                    {

                        string message = ErrorManager.GetValidationResult(item.ErrorCode).Message;

                        imageStr.AppendLine(message);
                    }
                }

                // A code of zero means there is no conflict. Any other value adds its message
                // after the local status messages, and RepeatStatus works the same way.
                if (ConflictsStatus != 0)
                {
                    string message = ErrorManager.GetValidationResult(ConflictsStatus).Message;
                    imageStr.AppendLine(message);
                }

                if (RepeatStatus != 0)
                {
                    string message = ErrorManager.GetValidationResult(RepeatStatus).Message;
                    imageStr.AppendLine(message);
                }
                // Each message ends with a line break from AppendLine, and a row without errors
                // gets an empty string.
                VErrorImage = imageStr.ToString();
                // The Tag value is stored as its integer for the view.
                VTagImage = (int)Tag;
            }
            catch (Exception ex)
            {
                // If deserializing or a lookup throws, VErrorImage and VTagImage keep their
                // earlier values.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }

        }

        /// <summary>
        /// 复制图片列
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyImageCell(MSeniorIosDetail aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // Copies the finished display values, not their sources. Copy later reruns
                    // ParseString, which rebuilds them from the row's own base fields.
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


        #region 

        /// <summary>
        /// Backing fields for the row-level display properties. _OnlineStatusColor backs
        /// VOnlineStatusColor, and _ID backs VID.
        /// </summary>
        private bool _ProSelected;
        private List<ModfColumn> _Modfs;
        private string _LastUpdateTime;
        private string _Content;
        private string _OnlineStatus;
        private string _Pause;
        private int _OnlineStatusColor;
        private string _ID;

        /// <summary>
        /// 选中状态
        /// </summary>
        public bool ProSelected
        {
            get { return _ProSelected; }
            set { _ProSelected = value; NotifyPropertyChanged("ProSelected"); }
        }

        /// <summary>
        /// 修改的属性
        /// </summary>
        public List<ModfColumn> Modfs { get { return _Modfs ?? (_Modfs = new List<ModfColumn>()); } set { _Modfs = value; } }



        /// <summary>
        /// 线上颜色状态
        /// </summary>
        public int VOnlineStatusColor
        {
            get { return _OnlineStatusColor; }
            set { _OnlineStatusColor = value; NotifyPropertyChanged("VOnlineStatusColor"); }
        }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string VLastUpdateTime
        {
            get { return _LastUpdateTime; }
            set { _LastUpdateTime = value; NotifyPropertyChanged("VLastUpdateTime"); }
        }

        /// <summary>
        /// 在线状态
        /// </summary>
        public string VOnlineStatus
        {
            get { return _OnlineStatus; }
            set { _OnlineStatus = value; NotifyPropertyChanged("VOnlineStatus"); }
        }

        /// <summary>
        /// ID
        /// </summary>
        public string VID
        {
            get { return _ID; }
            set { _ID = value; NotifyPropertyChanged("VID"); }
        }

        /// <summary>
        /// 分类
        /// </summary>
        public string VContent
        {
            get { return _Content; }
            set { _Content = value; NotifyPropertyChanged("VContent"); }
        }

        /// <summary>
        /// 计划状态
        /// </summary>
        public string VPause
        {
            get { return _Pause; }
            set { _Pause = value; NotifyPropertyChanged("VPause"); }
        }

        /// <summary>
        /// 设置UI显示值
        /// </summary>
        public void SetViewValue()
        {
            // The report, group and plan, and image displays are rebuilt first, then the row-level
            // values. Each helper catches its own errors, so one failing part does not stop the
            // others.
            try
            {
                ///报表绑定
                CopyToRpt();
                ///组、计划
                Parse();
                ///图片绑定
                ParseString();

                ///行颜色
                if (OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    // Only EOnlineStatus.Template_Effective gives Black; every other row status
                    // gives Red.
                    VOnlineStatusColor = (int)EOnlineStatusColor.Black;
                }
                else
                {
                    VOnlineStatusColor = (int)EOnlineStatusColor.Red;
                }

                // The timestamp uses the format set in DafaultValueConfig.UpdateTimeFormat.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);

                VOnlineStatus = OnlineStatus.GetAttachBinderData();

                // The content label comes from EDataType.SeniorIosDetail, so it is the same for
                // every row of this type.
                VContent = EDataType.SeniorIosDetail.GetAttachBinderData();

                VPause = Pause.GetAttachBinderData();

                // An ID of zero shows as a single space rather than "0".
                if (ID == 0)
                {
                    VID = " ";
                }
                else
                {
                    // Any other ID, negative ones included, shows as its plain number.
                    VID = ID.ToString();
                }
            }
            catch (Exception ex)
            {
                // Properties set before the failure keep their new values, and the later ones stay
                // as they were.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="aModel"></param>
        public void Copy(MSeniorIosDetail aModel)
        {
            try
            {
                // The order matters: base fields and raw values are copied first, so SetViewValue
                // can rebuild every display string from them. The copied image cells are rebuilt
                // again by ParseString. A null source leaves the row unchanged.
                if (aModel != null)
                {
                    //基本复制
                    base.Copy(aModel);

                    //报表复制
                    CopyRpt(aModel);

                    //组、计划复制
                    CopyUnion(aModel);

                    //图片复制
                    CopyImageCell(aModel);

                    //设置视图值
                    SetViewValue();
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
        /// <param name="aModel"></param>
        public void BaseCopy(MSeniorIosDetail aModel)
        {
            try
            {
                // Only the base fields are copied. The raw report, group and plan values and all
                // display strings stay as they were until a caller runs SetViewValue.
                if (aModel != null)
                {
                    //基本复制
                    base.Copy(aModel);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the base copy is logged here and not passed on to the caller.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        #endregion
    }
}

/*
 * Adds report metrics, group and plan details, error and tag information and display strings to
 * the hotspot guide record so a bound view can show one row. Raw values (the R, G and P properties
 * and the inherited fields) are copied in by the Copy methods, and the V properties are then
 * filled from them as text, each setter raising NotifyPropertyChanged. Copy is the full path: base
 * fields, then the three partial copies, then SetViewValue to rebuild every display string. Each
 * method catches and logs its own exceptions, so a failure leaves the properties it had not
 * reached with their earlier values.
 */
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Newtonsoft.Json;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace Editor.Domain.EditorDB
{
    public class MSeniorHotspotGuide: JW_SeniorHotspotGuide
    {


        /// <summary>
        /// 点击
        /// </summary>
        public long RClick { get; set; }

        /// <summary>
        /// 花费
        /// </summary>
        public double RCost { get; set; }

        /// <summary>
        /// cpc
        /// </summary>
        public double RCpc { get; set; }

        /// <summary>
        /// ctr
        /// </summary>
        public double RCtr { get; set; }

        /// <summary>
        /// 展现量
        /// </summary>
        public long RImpression { get; set; }

        /// <summary>
        /// Display text for RClick. Like every V property here, the setter raises
        /// NotifyPropertyChanged with a string literal that must match the property name, so
        /// renaming the property means changing the literal too.
        /// </summary>
        private string _VRClick;
        public string VRClick
        {
            get { return _VRClick; }
            set
            {
                _VRClick = value;
                NotifyPropertyChanged("VRClick");
            }
        }

        private string _VRCost;
        public string VRCost
        {
            get { return _VRCost; }
            set
            {
                _VRCost = value;
                NotifyPropertyChanged("VRCost");
            }
        }

        private string _VRCpc;
        public string VRCpc
        {
            get { return _VRCpc; }
            set
            {
                _VRCpc = value;
                NotifyPropertyChanged("VRCpc");
            }
        }

        private string _VRCtr;
        public string VRCtr
        {
            get { return _VRCtr; }
            set
            {
                _VRCtr = value;
                NotifyPropertyChanged("VRCtr");
            }
        }

        private string _VRImpression;
        public string VRImpression
        {
            get { return _VRImpression; }
            set
            {
                _VRImpression = value;
                NotifyPropertyChanged("VRImpression");
            }
        }


        /// <summary>
        /// Copies only the five raw report numbers and does not refresh their V text; the display
        /// changes only after SetViewValue (or SetView) runs. A null argument is ignored.
        /// </summary>
        public void CopyRpt(MSeniorHotspotGuide aModel)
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


        /// <summary>
        /// Turns the raw report numbers into display text. Cost and CPC use "F2", so a cost of
        /// 12.345 shows as "12.35". A CTR of zero shows "-".
        /// </summary>
        private void SetView()
        {
            try
            {
                VRClick = RClick.ToString();
                VRCost = RCost.ToString("F2");
                VRImpression = RImpression.ToString();
                VRCpc = RCpc.ToString("F2");

                if (RCtr == 0)
                {
                    VRCtr = "-";
                }
                else
                {
                    // Dividing by MyTools.CtrMultiples and then multiplying by 100 gives a
                    // percentage: if RCtr / CtrMultiples is 0.0523, aRctr is 5.23.
                    double aRctr = RCtr / MyTools.CtrMultiples * 100;
                    // Any positive result below 0.01, and any negative result, lands here. A
                    // quotient of 0.00004 gives 0.004, which shows as "<0.01%".
                    if (aRctr < 0.01)
                    {
                        VRCtr = "<0.01%";
                    }
                    else
                    {
                        // Rounds to two places by formatting and parsing back. Because the plain
                        // ToString below drops trailing zeros, 5.2049 becomes "5.20", then 5.2,
                        // and shows as "5.2%".
                        aRctr = MyConvert.ToDouble(aRctr.ToString("F2"));
                        // Values above 100 are capped, so the text never goes past "100%".
                        if (aRctr > 100)
                        {
                            aRctr = 100;
                        }
                        VRCtr = aRctr.ToString() + "%";
                    }

                }

            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }


        /// <summary>
        /// GName, GPause, PName, PPause and the two online statuses raise no change notification.
        /// The view sees them only through their V counterparts after SetViewUnion.
        /// </summary>
        private string _GName;
        public string GName
        {
            get { return _GName; }
            set
            {
                _GName = value;
            }
        }


        private EPause _GPause;
        public EPause GPause
        {
            get { return _GPause; }
            set
            {
                _GPause = value;
            }
        }


        private string _PName;
        public string PName
        {
            get { return _PName; }
            set
            {
                _PName = value;
            }
        }


        private EPause _PPause;
        public EPause PPause
        {
            get { return _PPause; }
            set
            {
                _PPause = value;
            }
        }


        private string _VGName;
        public string VGName
        {
            get { return _VGName; }
            set
            {
                _VGName = value;
                NotifyPropertyChanged("VGName");
            }
        }

        private string _VGPause;
        public string VGPause
        {
            get { return _VGPause; }
            set
            {
                _VGPause = value;
                NotifyPropertyChanged("VGPause");
            }
        }

        private string _VPName;
        public string VPName
        {
            get { return _VPName; }
            set
            {
                _VPName = value;
                NotifyPropertyChanged("VPName");
            }
        }

        private string _VPPause;
        public string VPPause
        {
            get { return _VPPause; }
            set
            {
                _VPPause = value;
                NotifyPropertyChanged("VPPause");
            }
        }


        private EOnlineStatus _PPlanOnlineStatus;
        public EOnlineStatus PPlanOnlineStatus
        {
            get { return _PPlanOnlineStatus; }
            set
            {
                _PPlanOnlineStatus = value;
            }
        }

        private string _VPPlanOnlineStatus;
        public string VPPlanOnlineStatus
        {
            get { return _VPPlanOnlineStatus; }
            set
            {
                _VPPlanOnlineStatus = value;
                NotifyPropertyChanged("VPPlanOnlineStatus");
            }
        }


        private EOnlineStatus _GGroupOnlineStatus;
        /// <summary>
        /// 推广组投放状态
        /// </summary>
        public EOnlineStatus GGroupOnlineStatus
        {
            get { return _GGroupOnlineStatus; }
            set
            {
                _GGroupOnlineStatus = value;
            }
        }



        private string _VGGroupOnlineStatus;
        public string VGGroupOnlineStatus
        {
            get { return _VGGroupOnlineStatus; }
            set
            {
                _VGGroupOnlineStatus = value;
                NotifyPropertyChanged("VGGroupOnlineStatus");
            }
        }

        /// <summary>
        /// 0 when the group status is Group_Effective, 1 otherwise. It is set by both CopyUnion and
        /// SetViewUnion.
        /// </summary>
        private int _VGGroupOnlineStatusColor;
        public int VGGroupOnlineStatusColor
        {
            get { return _VGGroupOnlineStatusColor; }
            set
            {
                _VGGroupOnlineStatusColor = value;
                NotifyPropertyChanged("VGGroupOnlineStatusColor");
            }
        }

        /// <summary>
        /// Copies the six group and plan raw values. The group status color is derived right away,
        /// so it is correct even before SetViewUnion runs; the other V texts are not refreshed
        /// here.
        /// </summary>
        public void CopyUnion(MSeniorHotspotGuide aModel)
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


        /// <summary>
        /// Fills the group and plan display texts. A null or empty name becomes "", so the bound
        /// name text is never null. Pause and status texts come from GetAttachBinderData on each
        /// enum value.
        /// </summary>
        private void SetViewUnion()
        {
            try
            {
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
                // Repeats the color rule from CopyUnion, so calling SetViewValue alone also keeps
                // the color in step with GGroupOnlineStatus.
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
        /// 错误描述
        /// </summary>
        private string _VErrorImage;
        /// <summary>
        /// Error text built by SetImageCell: one message per line, or an empty string when there
        /// are no errors.
        /// </summary>
        public string VErrorImage
        {
            get { return _VErrorImage; }
            set
            {
                _VErrorImage = value;
                NotifyPropertyChanged("VErrorImage");
            }
        }

        /// <summary>
        /// 标签
        /// </summary>
        private int _VTagImage;
        /// <summary>
        /// Integer form of the inherited Tag, set by SetImageCell.
        /// </summary>
        public int VTagImage
        {
            get { return _VTagImage; }
            set
            {
                _VTagImage = value;
                NotifyPropertyChanged("VTagImage");
            }
        }


        /// <summary>
        /// Copies the ready-made error and tag display values as they are, not their sources.
        /// Within Copy, SetImageCell later rebuilds both from this object's own LocalStatus,
        /// ConflictsStatus, RepeatStatus and Tag.
        /// </summary>
        public void CopyImageCell(MSeniorHotspotGuide aModel)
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


        /// <summary>
        /// Gathers every error message for this record into one multi-line string. For example, two
        /// LocalStatus entries plus a non-default conflict status give three lines. AppendLine ends
        /// each message with a newline, so a non-empty result ends with one. If the JSON fails to
        /// parse, the exception is logged and both VErrorImage and VTagImage keep their old values.
        /// </summary>
        private void SetImageCell()
        {
            try
            {
                // 1024 is only the starting capacity; the builder grows if the messages are
                // longer.
                StringBuilder vErrorInfos = new StringBuilder(1024);
                // LocalStatus holds a JSON array of status entries. A null or empty result skips
                // the loop, and only the conflict and repeat checks can then add text.
                List<LocalStatusModel> aItems = Editor.Domain.Common.JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);
                if (aItems != null && aItems.Count > 0)
                {
                    foreach (LocalStatusModel aStatus in aItems)
                    {
                        string vErrInfo = Editor.Domain.Error.ErrorManager.GetValidationResult(aStatus.ErrorCode).Message;
                        vErrorInfos.AppendLine(vErrInfo);
                    }
                }
                // The conflict status number is itself passed to ErrorManager as an error code.
                // Its default value means no conflict and adds no line.
                if (this.ConflictsStatus != (int)Editor.Domain.CommEnum.EConflictsStatus.Default)
                {
                    string vCErrInfo = Editor.Domain.Error.ErrorManager.GetValidationResult((long)ConflictsStatus).Message;
                    vErrorInfos.AppendLine(vCErrInfo);
                }
                // Same rule as the conflict check: a non-default repeat status number is looked up
                // as an error code.
                if (this.RepeatStatus != (int)Editor.Domain.CommEnum.ERepeatStatus.Default)
                {
                    string vRErrInfo = Editor.Domain.Error.ErrorManager.GetValidationResult((long)RepeatStatus).Message;
                    vErrorInfos.AppendLine(vRErrInfo);
                }

                VErrorImage = vErrorInfos.ToString();
                VTagImage = (int)base.Tag;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }


        /// <summary>
        /// 投放状态
        /// </summary>
        private string _VOnlineStatus;
        public string VOnlineStatus
        {
            get { return _VOnlineStatus; }
            set
            {
                _VOnlineStatus = value;
                NotifyPropertyChanged("VOnlineStatus");
            }
        }

        /// <summary>
        /// ID
        /// </summary>
        private string _VID;
        public string VID
        {
            get { return _VID; }
            set
            {
                _VID = value;
                NotifyPropertyChanged("VID");
            }
        }

        /// <summary>
        /// 投放状态颜色
        /// </summary>
        private int _VOnlineStatusColor;
        /// <summary>
        /// 0 when OnlineStatus is Template_Effective, 1 for any other status; set in SetViewValue.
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


        /// <summary>
        /// 暂停状态
        /// </summary>
        private string _VPause;
        public string VPause
        {
            get { return _VPause; }
            set
            {
                _VPause = value;
                NotifyPropertyChanged("VPause");
            }
        }

        /// <summary>
        /// 选中状态
        /// </summary>
        private bool _ProSelected;
        /// <summary>
        /// None of the copy methods here assign ProSelected, so a row's selection stays the same
        /// through Copy.
        /// </summary>
        public bool ProSelected
        {
            get { return _ProSelected; }
            set
            {
                _ProSelected = value;
                NotifyPropertyChanged("ProSelected");
            }
        }

        /// <summary>
        /// 本地属性超出长度 值数组
        /// </summary>
        private List<Editor.Domain.Common.ModfColumn> _Modfs = null;

        /// <summary>
        /// The getter never returns null. The first read creates an empty list, and assigning null
        /// makes the next read create a new one. No copy method here touches the list.
        /// </summary>
        public List<Editor.Domain.Common.ModfColumn> Modfs
        {
            get
            {
                return _Modfs ?? (_Modfs = new List<Editor.Domain.Common.ModfColumn>());
            }
            set { _Modfs = value; }
        }

        /// <summary>
        /// 显示类型
        /// </summary>
        private string _VContent;
        public string VContent
        {
            get { return _VContent; }
            set
            {
                _VContent = value;
                NotifyPropertyChanged("VContent");
            }
        }

        /// <summary>
        /// 最后一次更新时间
        /// </summary>
        private string _VLastUpdateTime;
        public string VLastUpdateTime
        {
            get { return _VLastUpdateTime; }
            set
            {
                _VLastUpdateTime = value;
                NotifyPropertyChanged("VLastUpdateTime");
            }
        }

        /// <summary>
        /// Copies only the inherited fields. The report, group and plan, and error values stay as
        /// they were, and no display text is rebuilt.
        /// </summary>
        public void BaseCopy(MSeniorHotspotGuide aModel)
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
        /// Order matters: raw values must all be copied before SetViewValue turns them into text,
        /// or the display would show the previous record. Each partial copy catches its own
        /// exceptions, so one failing does not stop the rest. An exception from base.Copy, however,
        /// skips every later step.
        /// </summary>
        public void Copy(MSeniorHotspotGuide aModel)
        {
            try
            {
                if (aModel != null)
                {
                    base.Copy(aModel);

                    CopyRpt(aModel);
                    CopyUnion(aModel);

                    CopyImageCell(aModel);

                    // Rebuilds all display text from the values just copied. This also overwrites
                    // the error and tag values that CopyImageCell took from aModel.
                    SetViewValue();
                }


            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }

        }


        /// <summary>
        /// Recomputes every V property from the raw and inherited values. SetView, SetViewUnion and
        /// SetImageCell each log their own failures, so the status, time, content and ID texts
        /// below are still set if one of them fails.
        /// </summary>
        public void SetViewValue()
        {
            try
            {
                SetView();
                SetViewUnion();

                SetImageCell();

                if (OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }
                // The format string comes from DafaultValueConfig.UpdateTimeFormat, so changing
                // that setting changes how every row shows its time.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                // The content type text is always that of EDataType.SeniorBooking, whatever this
                // record holds.
                VContent = EDataType.SeniorBooking.GetAttachBinderData();

                VPause = Pause.GetAttachBinderData();

                // An ID of 0 marks a record not yet saved. It shows the fixed placeholder text
                // instead of a number, meaning the ID is generated after saving.
                if (ID == 0)
                {
                    VID = "保存后自动生成";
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

    }
}

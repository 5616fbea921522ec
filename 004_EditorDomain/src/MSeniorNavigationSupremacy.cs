/*
 * Wraps a JW_SeniorNavigationSupremacy record with raw report figures (clicks, cost, impressions,
 * CPC, CTR), plan and group names, pause flags and online statuses, and derives display strings
 * from them that raise NotifyPropertyChanged when set. SetViewValue is the one public entry that
 * rebuilds the display values: it runs the report, plan/group and error-cell formatters in turn,
 * then fills the status color, update time, status, content, pause and ID texts. The Copy* methods
 * pull subsets of these values from another instance. Copy chains the base copy and the three
 * subset copies, then calls SetViewValue so the display matches the copied raw values. Every
 * method catches and logs its own exceptions instead of throwing.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; using Pro.Common; using Editor.Domain.Common; using Editor.Domain.CommEnum; using Editor.Domain.Error; using Editor.Domain.Config;namespace Editor.Domain.EditorDB{public class MSeniorNavigationSupremacy:JW_SeniorNavigationSupremacy{private string _vrClick;private string _vrCost;private string _vrImpression;private string _vrCpc;private string _vrCtr;private string _gName;private EPause _gPause;private string _pName;private EPause _pPause;private string _vgName;private string _vgPause;private string _vpName;private string _vpPause;private EOnlineStatus _pPlanOnlineStatus;private string _vpPlanOnlineStatus;private EOnlineStatus _gGroupOnlineStatus;private string _vgGroupOnlineStatus;private int _vgGroupOnlineStatusColor;private string _vErrorImage;private int _vTagImage;private bool _proSelected;private List<ModfColumn> _modfs;private int _vOnlineStatusColor;private string _vLastUpdateTime;private string _vOnlineStatus;private string _vID;private string _vContent;private string _vPause;public long RClick {get;set;}public double RCost {get;set;}public long RImpression {get;set;}public double RCpc {get;set;}public double RCtr {get;set;}public string VRClick {get {  return _vrClick;}set { _vrClick=value;NotifyPropertyChanged("VRClick");} }public string VRCost {get {  return _vrCost;}set { _vrCost=value;NotifyPropertyChanged("VRCost");} }public string VRImpression {get {  return _vrImpression;}set { _vrImpression=value;NotifyPropertyChanged("VRImpression");} }public string VRCpc {get {  return _vrCpc;}set { _vrCpc=value;NotifyPropertyChanged("VRCpc");} }public string VRCtr {get {  return _vrCtr;}set { _vrCtr=value;NotifyPropertyChanged("VRCtr");} }/// <summary>
       /// 显示数值
       /// </summary>
       private void SetReportView()
        {
            try
            {
                // Counts use the default ToString, so there are no thousands separators.
                VRClick=RClick.ToString();
                // Cost and CPC always show two decimals, e.g. 3.456 becomes "3.46".
                VRCost= RCost.ToString("0.00");
                VRImpression=RImpression.ToString();
                VRCpc=RCpc.ToString("0.00");


                // A zero CTR is shown as "0%" directly and skips the scaling below.
                if (RCtr==0)
                {
                    VRCtr = "0%";

                }
                else
                {
                    //除以倍数  目的是想得到  直接百分比小数  然后保留俩位
                    double helpMath=RCtr / MyTools.CtrMultiples * 100;
                    //乘以100 就是百分比数
                    if (helpMath<0.01)
                    {
                        // Any result under 0.01 percent, including a negative one, is shown as a
                        // threshold text rather than a number.
                        VRCtr = "<0.01%";
                    }
                    else
                    {
                        // Rounds by formatting to two decimals and parsing back, e.g. 12.3456
                        // becomes 12.35; the later plain ToString drops trailing zeros, so 12.50
                        // shows as "12.5%".
                        helpMath = MyConvert.ToDouble(helpMath.ToString("0.00"));
                        if(helpMath>100)
                        {
                            // Caps the shown percentage at 100, so a scaled value of 130 displays
                            // as "100%".
                            helpMath = 100;
                        }
                        VRCtr = helpMath.ToString() + "%";
                    }
                   
                }
            }
            catch (Exception ex) { Pro.Custom.Log.MyLog.Log.Print.Error(ex); }
        }
        /// <summary>
        /// 拷贝数值数据
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyRpt(MSeniorNavigationSupremacy aModel)
        {
            try
            {
                // A null source leaves every current value unchanged.
                if (aModel!=null)
                {
                    // Only the raw numbers are copied; the VR* strings keep their old text until
                    // SetReportView runs through SetViewValue.
                    RClick = aModel.RClick;
                    RCost = aModel.RCost;
                    RImpression = aModel.RImpression;
                    RCpc = aModel.RCpc;
                    RCtr = aModel.RCtr;
                }
            }
            catch (Exception ex) { Pro.Custom.Log.MyLog.Log.Print.Error(ex); }
        }public string GName {get {  return _gName;}set { _gName=value;} }public EPause GPause {get {  return _gPause;}set { _gPause=value;} }public string PName {get {  return _pName;}set { _pName=value;} }public EPause PPause {get {  return _pPause;}set { _pPause=value;} }public string VGName {get {  return _vgName;}set { _vgName=value;NotifyPropertyChanged("VGName");} }public string VGPause {get {  return _vgPause;}set { _vgPause=value;NotifyPropertyChanged("VGPause");} }public string VPName {get {  return _vpName;}set { _vpName=value;NotifyPropertyChanged("VPName");} }public string VPPause {get {  return _vpPause;}set { _vpPause=value;NotifyPropertyChanged("VPPause");} }public EOnlineStatus PPlanOnlineStatus {get {  return _pPlanOnlineStatus;}set { _pPlanOnlineStatus=value;} }public string VPPlanOnlineStatus {get {  return _vpPlanOnlineStatus;}set { _vpPlanOnlineStatus=value;NotifyPropertyChanged("VPPlanOnlineStatus");} }public EOnlineStatus GGroupOnlineStatus {get {  return _gGroupOnlineStatus;}set { _gGroupOnlineStatus=value;} }public string VGGroupOnlineStatus {get {  return _vgGroupOnlineStatus;}set { _vgGroupOnlineStatus=value;NotifyPropertyChanged("VGGroupOnlineStatus");} }/// <summary>
       /// 终审视图状态颜色
       /// </summary>
       public int VGGroupOnlineStatusColor {get {  return _vgGroupOnlineStatusColor;}set { _vgGroupOnlineStatusColor=value;NotifyPropertyChanged("VGGroupOnlineStatusColor");} }/// <summary>
       /// 初始显示数据
       /// </summary>
       private void SetUnionView()
        {
            try
            {
                // Null becomes an empty string, so the bound name is never null.
                if (string.IsNullOrEmpty(GName))
                {
                    VGName = "";
                }
                else
                {
                    VGName = GName;
                }

                // Pause flags and online statuses are shown through the text that
                // GetAttachBinderData returns for each enum value.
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
                // Only Group_Effective gives color flag 0; every other group status gives 1.
                if (GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                {
                    VGGroupOnlineStatusColor = 0;
                }
                else
                {
                    VGGroupOnlineStatusColor = 1;
                }
            }
            catch (Exception ex) { Pro.Custom.Log.MyLog.Log.Print.Error(ex); }
        }
        /// <summary>
        /// 拷贝联合数据
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyUnion(MSeniorNavigationSupremacy aModel)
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
                    // The group color is set here straight away, using the same rule as in
                    // SetUnionView.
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
            catch (Exception ex) { Pro.Custom.Log.MyLog.Log.Print.Error(ex); }
        }public string VErrorImage {get {  return _vErrorImage;}set { _vErrorImage=value;NotifyPropertyChanged("VErrorImage");} }public int VTagImage {get {  return _vTagImage;}set { _vTagImage=value;NotifyPropertyChanged("VTagImage");} }/// <summary>
       /// 显示错误信息
       /// </summary>
       private void SetImageCellView()
        {
            try
            {
                StringBuilder aSb = new StringBuilder(1024);

                // LocalStatus is read as a JSON list of status entries, and each entry's ErrorCode
                // adds one message line; a null or empty list adds nothing.
                List<LocalStatusModel> aStatusList = JsonHelper.Deserialize<List<LocalStatusModel>>(LocalStatus);
                if (aStatusList != null && aStatusList.Count > 0)
                {
                    foreach (var mItem in aStatusList)
                    {
                        string aItem = ErrorManager.GetValidationResult(mItem.ErrorCode).Message;
                        aSb.AppendLine(aItem);
                    }
                }
                

                // A conflict or repeat code of 0 means no entry. Nonzero codes are added after the
                // local messages, conflict before repeat.
                if (ConflictsStatus!=0)
                {
                    string aItem = ErrorManager.GetValidationResult(ConflictsStatus).Message;
                    aSb.AppendLine(aItem);
                }
                if (RepeatStatus != 0)
                {
                    string aItem = ErrorManager.GetValidationResult(RepeatStatus).Message;
                    aSb.AppendLine(aItem);
                }

                // Gives an empty string when there are no messages; otherwise each message ends
                // with a newline from AppendLine.
                VErrorImage = aSb.ToString();
                // The Tag value is exposed as its integer value for the image column.
                VTagImage = (int)Tag;
            }
            catch (Exception ex) { Pro.Custom.Log.MyLog.Log.Print.Error(ex); }
        }
        /// <summary>
        /// 拷贝单元格视图
        /// </summary>
        /// <param name="aModel"></param>
        public void CopyImageCell(MSeniorNavigationSupremacy aModel)
        {
            try
            {
                if (aModel != null)
                {
                    // Copies the already formatted texts as they are, without rebuilding them from
                    // status data.
                    VErrorImage = aModel.VErrorImage;
                    VTagImage = aModel.VTagImage;
                }
            }
            catch (Exception ex) { Pro.Custom.Log.MyLog.Log.Print.Error(ex); }
        }public bool ProSelected {get {  return _proSelected;}set { _proSelected=value;NotifyPropertyChanged("ProSelected");} }public List<ModfColumn> Modfs {get { if((_modfs)==null){return _modfs=new List<ModfColumn>();}return _modfs; }set { _modfs=value; } }public int VOnlineStatusColor {get {  return _vOnlineStatusColor;}set { _vOnlineStatusColor=value;NotifyPropertyChanged("VOnlineStatusColor");} }public string VLastUpdateTime {get {  return _vLastUpdateTime;}set { _vLastUpdateTime=value;NotifyPropertyChanged("VLastUpdateTime");} }public string VOnlineStatus {get {  return _vOnlineStatus;}set { _vOnlineStatus=value;NotifyPropertyChanged("VOnlineStatus");} }public string VID {get {  return _vID;}set { _vID=value;NotifyPropertyChanged("VID");} }public string VContent {get {  return _vContent;}set { _vContent=value;NotifyPropertyChanged("VContent");} }public string VPause {get {  return _vPause;}set { _vPause=value;NotifyPropertyChanged("VPause");} }/// <summary>
       /// 显示数据
       /// </summary>
       public void SetViewValue()
        {
            try
            {
                // Each helper catches its own exceptions, so a failure in one still lets the later
                // helpers and the lines below run.
                SetReportView();
                SetUnionView();
                SetImageCellView();
                // Only Template_Effective gives color flag 0; any other status gives 1.
                if (OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    VOnlineStatusColor = 0;
                }
                else
                {
                    VOnlineStatusColor = 1;
                }
                // The text layout comes from DafaultValueConfig.UpdateTimeFormat.
                VLastUpdateTime = LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                VOnlineStatus = OnlineStatus.GetAttachBinderData();
                // The content column always shows the text for the SeniorNavigationSupremacy data
                // type, whatever the record holds.
                VContent= EDataType.SeniorNavigationSupremacy.GetAttachBinderData();
                VPause = Pause.GetAttachBinderData();

                // An ID of 0 is shown as a to-be-assigned placeholder text instead of "0".
                if (ID==0)
                {
                    VID = "待分配";
                }
                else
                {
                    VID=ID.ToString();
                }
                
            }
            catch (Exception ex) { Pro.Custom.Log.MyLog.Log.Print.Error(ex); }
        }
        /// <summary>
        /// 拷贝
        /// </summary>
        /// <param name="aModel"></param>
        public void Copy(MSeniorNavigationSupremacy aModel)
        {
            try
            {
                if (aModel!=null)
                {
                    // The base fields are copied first so that SetViewValue, which reads
                    // OnlineStatus, LastUpdateTime, Pause and ID, works on the source's values.
                    base.Copy(aModel);
                    CopyRpt(aModel);
                    CopyUnion(aModel);
                    CopyImageCell(aModel);
                    // Runs last so the display strings are built after all the raw values have
                    // been copied.
                    SetViewValue();
                }
            }
            catch (Exception ex) { Pro.Custom.Log.MyLog.Log.Print.Error(ex); }
        }
        /// <summary>
        /// 拷贝真实表的数据
        /// </summary>
        /// <param name="aModel"></param>
        public void BaseCopy(MSeniorNavigationSupremacy aModel)
        {
            try
            {
                if (aModel!=null)
                {
                    // Copies only the base record; report figures, plan and group values and
                    // display strings stay as they were.
                    base.Copy(aModel);
                }
            }
            catch (Exception ex) { Pro.Custom.Log.MyLog.Log.Print.Error(ex); }
        }}}

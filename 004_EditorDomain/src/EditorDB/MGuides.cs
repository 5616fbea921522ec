/*
 * Holds a guide row's raw report metrics and related plan and group values next to display strings
 * and color codes, all under V-prefixed names, whose setters raise a property-change notification
 * for UI binding. SetViewValue builds every display value in one pass: it formats the report
 * numbers, maps names and enum labels, joins error messages from the local, conflict and repeat
 * status codes, and sets the online color, update time and ID text. Copy takes base fields and
 * each raw block from another instance and then rebuilds the display values, while BaseCopy copies
 * only base fields. Each Set and Copy method catches and logs its own exceptions, so a failure
 * partway keeps the fields set before it.
 */
using Pro.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.Domain.Config;

namespace Editor.Domain.EditorDB {
  /// <summary>
  /// 队验指标实体
  /// </summary>
  public class MGuides : JW_Guides {
  
    #region  日级层数据

    #region  实时指标数据

    /// <summary>
    /// 点击
    /// </summary>
    public long RClick {
      // Raw click count; SetRptValue shows it as plain digits in VRClick.
      get;
      set;
    }
    
    /// <summary>
    /// 消费
    /// </summary>
    public double RCost {
      // Raw cost; SetRptValue formats it with two decimals, so 12.5 shows as "12.50".
      get;
      set;
    }
    
    /// <summary>
    /// 展示
    /// </summary>
    public long RImpression {
      get;
      set;
    }
    
    /// <summary>
    /// 平均点击单价
    /// </summary>
    public double RCpc {
      get;
      set;
    }
    
    /// <summary>
    /// 点击率
    /// </summary>
    public double RCtr {
      // Raw click rate, stored scaled by MyTools.CtrMultiples; SetRptValue divides by that factor
      // and multiplies by 100 to get a percentage.
      get;
      set;
    }
    #endregion

    #region  显示数据

    /// <summary>
    /// 点击
    /// </summary>
    public string VRClick {
      get {
        return mRClick;
      }
      set {
        mRClick = value;
        NotifyPropertyChanged("VRClick");
      }
    }
    /// <summary>
    /// Display backing fields start null, so bound text stays empty until SetRptValue or
    /// SetViewValue runs.
    /// </summary>
    private string mRClick = null;
    
    /// <summary>
    /// 消费
    /// </summary>
    public string VRCost {
      get {
        return mRCost;
      }
      set {
        mRCost = value;
        NotifyPropertyChanged("VRCost");
      }
    }
    private string mRCost = null;
    
    /// <summary>
    /// 展示
    /// </summary>
    public string VRImpression {
      get {
        return mRImpression;
      }
      set {
        mRImpression = value;
        NotifyPropertyChanged("VRImpression");
      }
    }
    private string mRImpression = null;
    
    /// <summary>
    /// 平均点击单价
    /// </summary>
    public string VRCpc {
      get {
        return mRCpc;
      }
      set {
        mRCpc = value;
        NotifyPropertyChanged("VRCpc");
      }
    }
    private string mRCpc = null;
    
    /// <summary>
    /// 点击率
    /// </summary>
    public string VRCtr {
      get {
        return mRCtr;
      }
      set {
        mRCtr = value;
        NotifyPropertyChanged("VRCtr");
      }
    }
    private string mRCtr = null;
    

    #region  禁止修改删除生成的方法

    //禁止修改删除生成
    void SetRptValue() { 
      // Turns the five raw report values into display text; it is private and runs only through
      // SetViewValue.
      try {
        VRClick = RClick.ToString();
        VRCost = RCost.ToString("f2");
        VRImpression = RImpression.ToString();
        VRCpc = RCpc.ToString("f2");
        // A zero rate shows "--"; any nonzero rate goes on, and a negative result also falls under
        // the < 0.01 branch.
        if (RCtr == 0) {
          VRCtr = "--";
        }
        else {
          double ctr = RCtr / MyTools.CtrMultiples * 100;
          if (ctr < 0.01) {
            VRCtr = "<0.01%";
          }
          else {
            // Rounds to two decimals by formatting and converting back, so the default print on
            // the last line drops trailing zeros, e.g. 3.10 prints as "3.1%".
            ctr = MyConvert.ToDouble(ctr.ToString("f2"));
            // Clamps after rounding, so any rate above 100 shows as "100%".
            if (ctr > 100) {
              ctr = 100;
            }
            VRCtr = ctr.ToString() + "%";
          }
        }
      }
      catch (System.Exception ex) {
        Pro.Custom.Log.MyLog.Log.Print.Error(ex);
      }
    }

    //禁止修改删除生成
    public void CopyRpt(MGuides aModel) {
      // Copies only the raw report values; the V-strings stay stale until SetRptValue runs through
      // SetViewValue, and a null source changes nothing.
      try {
        if (aModel != null) {
          this.RClick = aModel.RClick;
          this.RCost = aModel.RCost;
          this.RImpression = aModel.RImpression;
          this.RCpc = aModel.RCpc;
          this.RCtr = aModel.RCtr;
        }
      }
      catch (System.Exception ex) {
        Pro.Custom.Log.MyLog.Log.Print.Error(ex);
      }
    }
    #endregion
    
    #endregion

    #endregion

    #region  自定义层数据

    #region  实时指标数据

    #endregion

    #region  显示数据

    #endregion

    #endregion

    #region  日级层关联层级数据

    #region  实时指标数据

    /// <summary>
    /// 图文组
    /// </summary>
    public string GName {
      // The related group and plan values below are raw inputs; CopyUnion copies them and
      // SetUnionValue maps them to display strings.
      get;
      set;
    }
    
    /// <summary>
    /// 图文组状态
    /// </summary>
    public EPause GPause {
      get;
      set;
    }
    
    /// <summary>
    /// 计划
    /// </summary>
    public string PName {
      get;
      set;
    }
    
    /// <summary>
    /// 计划状态
    /// </summary>
    public EPause PPause {
      get;
      set;
    }
    
    /// <summary>
    /// 计划有效性
    /// </summary>
    public EOnlineStatus PPlanOnlineStatus {
      get;
      set;
    }
    
    /// <summary>
    /// 一级组有效性
    /// </summary>
    public EOnlineStatus GGroupOnlineStatus {
      // Drives VGGroupOnlineStatusColor: Group_Effective gives black, any other value red.
      get;
      set;
    }
    #endregion


    #region  显示数据

    /// <summary>
    /// 计划有效性
    /// </summary>
    public string VPPlanOnlineStatus {
      get {
        return mVPPlanOnlineStatus;
      }
      set {
        mVPPlanOnlineStatus = value;
        NotifyPropertyChanged("VPPlanOnlineStatus");
      }
    }
    private string mVPPlanOnlineStatus = null;
    
    /// <summary>
    /// 一级组有效性
    /// </summary>
    public string VGGroupOnlineStatus {
      get {
        return mVGGroupOnlineStatus;
      }
      set {
        mVGGroupOnlineStatus = value;
        NotifyPropertyChanged("VGGroupOnlineStatus");
      }
    }
    private string mVGGroupOnlineStatus = null;
    
    /// <summary>
    /// 一级组有效性Color
    /// </summary>
    public int VGGroupOnlineStatusColor {
      get {
        return mVGGroupOnlineStatusColor;
      }
      set {
        mVGGroupOnlineStatusColor = value;
        NotifyPropertyChanged("VGGroupOnlineStatusColor");
      }
    }
    /// <summary>
    /// Holds an EOnlineStatusColor cast to int; it stays 0 until SetUnionValue or CopyUnion sets
    /// it.
    /// </summary>
    private int mVGGroupOnlineStatusColor = 0;
    
    /// <summary>
    /// 图文组
    /// </summary>
    public string VGName {
      get {
        return mVGName;
      }
      set {
        mVGName = value;
        NotifyPropertyChanged("VGName");
      }
    }
    private string mVGName = null;
    
    /// <summary>
    /// 图文组状态
    /// </summary>
    public string VGPause {
      get {
        return mVGPause;
      }
      set {
        mVGPause = value;
        NotifyPropertyChanged("VGPause");
      }
    }
    private string mVGPause = null;
    
    /// <summary>
    /// 计划
    /// </summary>
    public string VPName {
      get {
        return mVPName;
      }
      set {
        mVPName = value;
        NotifyPropertyChanged("VPName");
      }
    }
    private string mVPName = null;
    
    /// <summary>
    /// 计划状态
    /// </summary>
    public string VPPause {
      get {
        return mVPPause;
      }
      set {
        mVPPause = value;
        NotifyPropertyChanged("VPPause");
      }
    }
    private string mVPPause = null;
    

    #region  禁止修改删除生成的方法

    //禁止修改删除生成
    void SetUnionValue() { 
      // Null or empty names become "", so the bound name text is never null after this runs; enum
      // labels come from EnumExtensions.GetAttachBinderData.
      try {
        if (string.IsNullOrEmpty(this.GName)) {
        this.VGName = "";
        } else {
        this.VGName = this.GName;
        }
        this.VGPause = EnumExtensions.GetAttachBinderData(this.GPause);
        if (string.IsNullOrEmpty(this.PName)) {
        this.VPName = "";
        } else {
        this.VPName = this.PName;
        }
        this.VPPause = EnumExtensions.GetAttachBinderData(this.PPause);
        this.VPPlanOnlineStatus = EnumExtensions.GetAttachBinderData(this.PPlanOnlineStatus);
        this.VGGroupOnlineStatus = EnumExtensions.GetAttachBinderData(this.GGroupOnlineStatus);
        // The same color rule is repeated in CopyUnion, and the two must stay in step.
        if (this.GGroupOnlineStatus == EOnlineStatus.Group_Effective) {
          this.VGGroupOnlineStatusColor = (int)EOnlineStatusColor.Black;
        }
        else {
          this.VGGroupOnlineStatusColor = (int)EOnlineStatusColor.Red;
        }
      }
      catch (System.Exception ex) {
        Pro.Custom.Log.MyLog.Log.Print.Error(ex);
      }
    }

    //禁止修改删除生成
    public void CopyUnion(MGuides aModel) {
      // Unlike CopyRpt, this also sets the group color at once, so that color is current even
      // before SetViewValue; the other related display strings wait for SetUnionValue.
      try {
        if (aModel != null) {
          this.GName = aModel.GName;
          this.GPause = aModel.GPause;
          this.PName = aModel.PName;
          this.PPause = aModel.PPause;
          this.PPlanOnlineStatus = aModel.PPlanOnlineStatus;
          this.GGroupOnlineStatus = aModel.GGroupOnlineStatus;
          if (this.GGroupOnlineStatus == EOnlineStatus.Group_Effective) {
            this.VGGroupOnlineStatusColor = (int)EOnlineStatusColor.Black;
          }
          else {
            this.VGGroupOnlineStatusColor = (int)EOnlineStatusColor.Red;
          }
        }
      }
      catch (System.Exception ex) {
        Pro.Custom.Log.MyLog.Log.Print.Error(ex);
      }
    }
    #endregion
    
    #endregion

    #endregion

    #region  日级层关联层级数据ImageCell

    #region  实时指标数据

    /// <summary>
    /// 异常信息
    /// </summary>
    public string VErrorImage {
      get {
        return mVErrorImage;
      }
      set {
        mVErrorImage = value;
        NotifyPropertyChanged("VErrorImage");
      }
    }
    /// <summary>
    /// Holds the error messages as text, one per line.
    /// </summary>
    private string mVErrorImage = null;
    
    #endregion

    #region  显示数据

    /// <summary>
    /// 类型
    /// </summary>
    public int VTagImage {
      get {
        return mVTagImage;
      }
      set {
        mVTagImage = value;
        NotifyPropertyChanged("VTagImage");
      }
    }
    private int mVTagImage = 0;
    

    #region  禁止修改删除生成的方法

    //禁止修改删除生成
    void SetImageCellValue() { 
      try {
        

        // Messages go in the order local errors, conflict, repeat; AppendLine puts a line break
        // after each, so the text ends with one when any message exists and is "" otherwise.
        StringBuilder builder = new StringBuilder(1024);
        // LocalStatus is read as a JSON list; a null or empty list adds no lines, and if parsing
        // throws, the catch logs it and both image-cell display values keep their old content.
        List<LocalStatusModel> errors = JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);
        if (errors != null && errors.Count > 0) {
          foreach (LocalStatusModel item in errors) {
            string msg = ErrorManager.GetValidationResult(item.ErrorCode).Message;
            builder.AppendLine(msg);
          }
        }
        // The conflict and repeat status values are used directly as error codes; the Default
        // value adds no message.
        if (this.ConflictsStatus != (int)EConflictsStatus.Default) {
          string item = ErrorManager.GetValidationResult((long)this.ConflictsStatus).Message;
          builder.AppendLine(item);
        }
        if (this.RepeatStatus != (int)ERepeatStatus.Default) {
          string item = ErrorManager.GetValidationResult((long)this.RepeatStatus).Message;
          builder.AppendLine(item);
        }
        this.VErrorImage = builder.ToString();

          // The tag is shown as its integer value.
          this.VTagImage = (int)this.Tag;
      }
      catch (System.Exception ex) {
        Pro.Custom.Log.MyLog.Log.Print.Error(ex);
      }
    }

    //禁止修改删除生成
    public void CopyImageCell(MGuides aModel) {
      // Copies the finished display values rather than raw fields; when called through Copy,
      // SetViewValue then recomputes and overwrites both.
      try {
        if (aModel != null) {
        this.VErrorImage = aModel.VErrorImage;
          this.VTagImage = aModel.VTagImage;
        }
      }
      catch (System.Exception ex) {
        Pro.Custom.Log.MyLog.Log.Print.Error(ex);
      }
    }
    #endregion
    
    #endregion

    #endregion

    #region  ImageCell 暂存方式

    #region  公共
    
    /// <summary>
    /// ImageCell 多选中
    /// </summary>
    public bool ProSelected {
      // Multi-select flag for the cell; none of the Copy methods copy it.
      get {
        return this.mProSelected;
      }
      set {
        this.mProSelected = value;
          this.NotifyPropertyChanged("ProSelected");
      }
    }
    private bool mProSelected = false;
    
    
    /// <summary>
    /// 当前单元包含条目
    /// </summary>
    public List<ModfColumn> Modfs {
      get {
        // Creates the list on first read, so the getter never returns null; setting null just
        // makes the next read create a new empty list, and the setter raises no notification.
        return this.mModfs??(this.mModfs=new List<ModfColumn>());
      }
      set {
        this.mModfs = value;
      }
    }
    private List<ModfColumn> mModfs = null;
    #endregion

    #region  创意
    #endregion

    #region  图文组
    #endregion

    #region  移动落地页
    #endregion

    #region  H5落地页
    #endregion

    #region  链接
    #endregion

    #region  日级层关联层级数据


    /// <summary>
    /// 在线状态Color
    /// </summary>
    public int VOnlineStatusColor {
      get {
        return mVOnlineStatusColor;
      }
      set {
        mVOnlineStatusColor = value;
        NotifyPropertyChanged("VOnlineStatusColor");
      }
    }
    private int mVOnlineStatusColor = 0;
    
    /// <summary>
    /// 最后修改时间
    /// </summary>
    public string VLastUpdateTime {
      get {
        return mVLastUpdateTime;
      }
      set {
        mVLastUpdateTime = value;
        NotifyPropertyChanged("VLastUpdateTime");
      }
    }
    private string mVLastUpdateTime = null;
    
    /// <summary>
    /// ID
    /// </summary>
    public string VID {
      get {
        return mVID;
      }
      set {
        mVID = value;
        NotifyPropertyChanged("VID");
      }
    }
    private string mVID = null;
    
    /// <summary>
    /// 在线状态
    /// </summary>
    public string VOnlineStatus {
      get {
        return mVOnlineStatus;
      }
      set {
        mVOnlineStatus = value;
        NotifyPropertyChanged("VOnlineStatus");
      }
    }
    private string mVOnlineStatus = null;
    
    /// <summary>
    /// 推广状态
    /// </summary>
    public string VPause {
      get {
        return mVPause;
      }
      set {
        mVPause = value;
        NotifyPropertyChanged("VPause");
      }
    }
    private string mVPause = null;
    

    //禁止修改删除生成
    public void SetViewValue() {
      // Runs report, related, then image-cell formatting before its own fields; each of those
      // catches its own errors, so a failure in one does not stop the rest.
      try {
      this.SetRptValue();
      this.SetUnionValue();
      this.SetImageCellValue();
      // Only FengWu_Passed shows black; every other online status shows red.
      if (this.OnlineStatus == EOnlineStatus.FengWu_Passed) {
      this.VOnlineStatusColor = (int)EOnlineStatusColor.Black;
      }
      else {
      this.VOnlineStatusColor = (int)EOnlineStatusColor.Red;
      }
      // The update time format comes from DafaultValueConfig.UpdateTimeFormat.
      this.VLastUpdateTime = this.LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
      this.VOnlineStatus = EnumExtensions.GetAttachBinderData(this.OnlineStatus);
      this.VPause = EnumExtensions.GetAttachBinderData(this.Pause);
      // An ID of 0 shows the fixed label "系统生成" in place of a number.
      if (ID == 0) {
        VID = "系统生成";
      }
      else {
        VID = ID.ToString();
      }
      }
      catch (System.Exception ex) {
        Pro.Custom.Log.MyLog.Log.Print.Error(ex);
      }
    }

    //禁止修改删除生成
    public void Copy(MGuides aModel) {
      // Base fields are copied first, then the three raw and display blocks, and SetViewValue
      // last, so every display value is rebuilt from the copied raw values; a null source changes
      // nothing.
      try {
        if (aModel != null) {
        base.Copy(aModel);
        this.CopyRpt(aModel);
        this.CopyUnion(aModel);
        this.CopyImageCell(aModel);
        SetViewValue();
        }
      }
      catch (System.Exception ex) {
        Pro.Custom.Log.MyLog.Log.Print.Error(ex);
      }
    }

    //禁止修改删除生成
    public void BaseCopy(MGuides aModel) {
      // Copies only base fields; report, related and display values stay as they were until
      // SetViewValue runs.
      try {
        if (aModel != null) {
        base.Copy(aModel);
        }
      }
      catch (System.Exception ex) {
        Pro.Custom.Log.MyLog.Log.Print.Error(ex);
      }
    }
    #endregion
    #endregion

    /// <summary>
    /// Column names, as BGuides' pieces name them: ParentUuid is the guide's plan, ParentReference its group
    /// </summary>
    public static class Fields
    {
      /// <summary>
      /// The constant names differ from their strings: ParentUuid holds "PlanUUID", ParentReference
      /// "GroupUUID" and Status "LocalStatus", and callers get the string values.
      /// </summary>
      public const string UUID = "UUID";
      public const string Repeat = "Repeat";
      public const string ParentUuid = "PlanUUID";
      public const string ParentReference = "GroupUUID";
      public const string Status = "LocalStatus";
    }
  }
}

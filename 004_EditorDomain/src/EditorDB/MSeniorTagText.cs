/*
 * Wraps a stored senior-tag-text record with display state for a data-bound view. Raw report
 * metrics, group and plan fields sit in plain auto-properties that raise no change notification,
 * while every V-prefixed display property notifies on each set. SetViewValue turns the raw values
 * and the inherited record fields into those display strings, so the view only changes after it
 * runs. Copy pulls the base record, metrics, group and plan fields and image-cell text from
 * another instance and then rebuilds the display strings. Each show and copy method catches and
 * logs any exception instead of passing it on.
 */
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using BaseData = Editor.Domain.EditorDB.JW_SeniorTagText;
#nullable disable
namespace Editor.Domain.EditorDB;

/// <summary>
/// Adds the display layer on top of the base record type named by the BaseData alias; base.Copy and
/// the inherited fields such as LocalStatus, Tag, OnlineStatus and ID come from that type.
/// </summary>
public class MSeniorTagText : BaseData
{
  private string _VRClick;
  private string _VRCost;
  private string _VRImpression;
  private string _VRCpc;
  private string _VRCtr;
  private string _VGName;
  private string _VGPause;
  private string _VPName;
  private string _VPPause;
  private string _VPPlanOnlineStatus;
  private string _VGGroupOnlineStatus;
  private int _VGGroupOnlineStatusColor;
  private string _VErrorImage;
  private int _VTagImage;
  private bool _ProSelected;
  private List<ModfColumn> _Modfs;
  private string _VLastUpdateTime;
  private string _VContent;
  private string _VOnlineStatus;
  private string _VPause;
  private int _VOnlineStatusColor;
  private string _VID;

  /// <summary>
  /// The R-prefixed metrics are plain auto-properties, so setting one leaves its VR display string
  /// stale until ShowRptTxt runs through SetViewValue.
  /// </summary>
  public long RClick
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get;
    [MethodImpl(MethodImplOptions.NoInlining)] set;
  }

  public double RCost
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get;
    [MethodImpl(MethodImplOptions.NoInlining)] set;
  }

  public long RImpression
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get;
    [MethodImpl(MethodImplOptions.NoInlining)] set;
  }

  public double RCpc
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get;
    [MethodImpl(MethodImplOptions.NoInlining)] set;
  }

  public double RCtr
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get;
    [MethodImpl(MethodImplOptions.NoInlining)] set;
  }

  /// <summary>
  /// Raises NotifyPropertyChanged on every assignment, even when the value is unchanged; the other
  /// V-prefixed properties follow the same pattern.
  /// </summary>
  public string VRClick
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VRClick;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VRClick = value;
      this.NotifyPropertyChanged("VRClick");
    }
  }

  public string VRCost
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VRCost;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VRCost = value;
      this.NotifyPropertyChanged("VRCost");
    }
  }

  public string VRImpression
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VRImpression;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VRImpression = value;
      this.NotifyPropertyChanged("VRImpression");
    }
  }

  public string VRCpc
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VRCpc;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VRCpc = value;
      this.NotifyPropertyChanged("VRCpc");
    }
  }

  public string VRCtr
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VRCtr;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VRCtr = value;
      this.NotifyPropertyChanged("VRCtr");
    }
  }

  /// <summary>
  /// Formats the five raw metrics into display text. Click and impression counts use default
  /// formatting, and cost and CPC use two decimals. CTR is scaled to a percentage.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void ShowRptTxt()
  {
    try
    {
      this.VRClick = this.RClick.ToString();
      this.VRCost = this.RCost.ToString("f2");
      this.VRImpression = this.RImpression.ToString();
      this.VRCpc = this.RCpc.ToString("f2");
      // An exact zero gets its own fixed text, because the branch below would otherwise show
      // "0.01%以下" for it.
      if (this.RCtr == 0.0)
      {
        this.VRCtr = "0.00%";
      }
      else
      {
        // Example: if RCtr / CtrMultiples is 0.0345, num is 3.45 and the text is "3.45%"; if it is
        // 0.00004, num is 0.004 and the "below 0.01" text is shown. A negative num also lands in
        // that branch.
        double num = this.RCtr / MyTools.CtrMultiples * 100.0;
        if (num < 0.01)
        {
          this.VRCtr = "0.01%以下";
        }
        else
        {
          // Rounds to two places by formatting and parsing back, so the double's own ToString
          // drops trailing zeros: 3.10 becomes "3.1%". The result is capped at 100, so 123.456
          // shows "100%".
          double aOrg = MyConvert.ToDouble(num.ToString("f2"));
          if (aOrg > 100.0)
            aOrg = 100.0;
          this.VRCtr = aOrg.ToString() + "%";
        }
      }
    }
    catch (Exception ex)
    {
      Pro.Custom.Log.MyLog.Log.Print.Error(ex);
    }
  }

  /// <summary>
  /// Copies only the raw metrics, not the VR strings. The caller must run SetViewValue afterwards,
  /// as Copy does, for the view to change.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void CopyRpt(MSeniorTagText aModel)
  {
    try
    {
      if (aModel == null)
        return;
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
  /// GName, GPause, PName, PPause and the two online statuses are raw group and plan values. They
  /// don't notify, and ShowUnionTxt turns them into display strings.
  /// </summary>
  public string GName
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get;
    [MethodImpl(MethodImplOptions.NoInlining)] set;
  }

  public EPause GPause
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get;
    [MethodImpl(MethodImplOptions.NoInlining)] set;
  }

  public string PName
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get;
    [MethodImpl(MethodImplOptions.NoInlining)] set;
  }

  public EPause PPause
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get;
    [MethodImpl(MethodImplOptions.NoInlining)] set;
  }

  public string VGName
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VGName;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VGName = value;
      this.NotifyPropertyChanged("VGName");
    }
  }

  public string VGPause
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VGPause;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VGPause = value;
      this.NotifyPropertyChanged("VGPause");
    }
  }

  public string VPName
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VPName;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VPName = value;
      this.NotifyPropertyChanged("VPName");
    }
  }

  public string VPPause
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VPPause;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VPPause = value;
      this.NotifyPropertyChanged("VPPause");
    }
  }

  public EOnlineStatus PPlanOnlineStatus
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get;
    [MethodImpl(MethodImplOptions.NoInlining)] set;
  }

  public string VPPlanOnlineStatus
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VPPlanOnlineStatus;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VPPlanOnlineStatus = value;
      this.NotifyPropertyChanged("VPPlanOnlineStatus");
    }
  }

  public EOnlineStatus GGroupOnlineStatus
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get;
    [MethodImpl(MethodImplOptions.NoInlining)] set;
  }

  public string VGGroupOnlineStatus
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VGGroupOnlineStatus;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VGGroupOnlineStatus = value;
      this.NotifyPropertyChanged("VGGroupOnlineStatus");
    }
  }

  public int VGGroupOnlineStatusColor
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VGGroupOnlineStatusColor;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VGGroupOnlineStatusColor = value;
      this.NotifyPropertyChanged("VGGroupOnlineStatusColor");
    }
  }

  /// <summary>
  /// Builds the group and plan display strings. A null name becomes an empty string, and each enum
  /// becomes text through GetAttachBinderData.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void ShowUnionTxt()
  {
    try
    {
      if (string.IsNullOrEmpty(this.GName))
        this.VGName = "";
      else
        this.VGName = this.GName;
      this.VGPause = this.GPause.GetAttachBinderData();
      if (string.IsNullOrEmpty(this.PName))
        this.VPName = "";
      else
        this.VPName = this.PName;
      this.VPPause = this.PPause.GetAttachBinderData();
      this.VPPlanOnlineStatus = this.PPlanOnlineStatus.GetAttachBinderData();
      this.VGGroupOnlineStatus = this.GGroupOnlineStatus.GetAttachBinderData();
      // The colour flag is 0 only for Group_Effective and 1 for every other status.
      if (this.GGroupOnlineStatus == EOnlineStatus.Group_Effective)
        this.VGGroupOnlineStatusColor = 0;
      else
        this.VGGroupOnlineStatusColor = 1;
    }
    catch (Exception ex)
    {
      Pro.Custom.Log.MyLog.Log.Print.Error(ex);
    }
  }

  /// <summary>
  /// Copies the raw group and plan fields but, unlike CopyRpt, also refreshes the group colour flag
  /// at once. The other display strings still wait for ShowUnionTxt.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void CopyUnion(MSeniorTagText aModel)
  {
    try
    {
      if (aModel == null)
        return;
      this.GName = aModel.GName;
      this.GPause = aModel.GPause;
      this.PName = aModel.PName;
      this.PPause = aModel.PPause;
      this.PPlanOnlineStatus = aModel.PPlanOnlineStatus;
      this.GGroupOnlineStatus = aModel.GGroupOnlineStatus;
      if (this.GGroupOnlineStatus == EOnlineStatus.Group_Effective)
        this.VGGroupOnlineStatusColor = 0;
      else
        this.VGGroupOnlineStatusColor = 1;
    }
    catch (Exception ex)
    {
      Pro.Custom.Log.MyLog.Log.Print.Error(ex);
    }
  }

  public string VErrorImage
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VErrorImage;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VErrorImage = value;
      this.NotifyPropertyChanged("VErrorImage");
    }
  }

  public int VTagImage
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VTagImage;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VTagImage = value;
      this.NotifyPropertyChanged("VTagImage");
    }
  }

  /// <summary>
  /// Builds the error text from one line per error code in the LocalStatus JSON, then one line each
  /// for ConflictsStatus and RepeatStatus when they are non-zero. It is empty when there are no
  /// errors, and otherwise ends with a newline.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void ShowImageCell()
  {
    try
    {
      StringBuilder sb = new StringBuilder(1024 /*0x0400*/);
      // If LocalStatus fails to deserialize and throws, the catch below logs it and leaves both
      // VErrorImage and VTagImage unchanged.
      List<LocalStatusModel> localStatusModelList = JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);
      if (localStatusModelList != null && localStatusModelList.Count > 0)
      {
        foreach (LocalStatusModel localStatusModel in localStatusModelList)
        {
          string message = ErrorManager.GetValidationResult(localStatusModel.ErrorCode).Message;
          sb.AppendLine(message);
        }
      }
      if (this.ConflictsStatus != 0)
      {
        string message = ErrorManager.GetValidationResult(this.ConflictsStatus).Message;
        sb.AppendLine(message);
      }
      if (this.RepeatStatus != 0)
      {
        string message = ErrorManager.GetValidationResult(this.RepeatStatus).Message;
        sb.AppendLine(message);
      }
      this.VErrorImage = sb.ToString();
      // Exposes the Tag enum as its integer value for the view.
      this.VTagImage = (int) this.Tag;
    }
    catch (Exception ex)
    {
      Pro.Custom.Log.MyLog.Log.Print.Error(ex);
    }
  }

  /// <summary>
  /// Copies the already built display values rather than the fields they come from. Inside Copy
  /// they are rebuilt anyway by SetViewValue from the base fields copied first.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void CopyImageCell(MSeniorTagText aModel)
  {
    try
    {
      if (aModel == null)
        return;
      this.VErrorImage = aModel.VErrorImage;
      this.VTagImage = aModel.VTagImage;
    }
    catch (Exception ex)
    {
      Pro.Custom.Log.MyLog.Log.Print.Error(ex);
    }
  }

  /// <summary>
  /// Selection flag for the view; it is set from outside and no method here reads it.
  /// </summary>
  public bool ProSelected
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._ProSelected;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._ProSelected = value;
      this.NotifyPropertyChanged("ProSelected");
    }
  }

  /// <summary>
  /// Created lazily, so a getter never returns null. Assigning null makes the next get create a
  /// fresh empty list, and replacing the list raises no notification.
  /// </summary>
  public List<ModfColumn> Modfs
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get => this._Modfs ?? (this._Modfs = new List<ModfColumn>());
    [MethodImpl(MethodImplOptions.NoInlining)] set => this._Modfs = value;
  }

  public int VOnlineStatusColor
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VOnlineStatusColor;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VOnlineStatusColor = value;
      this.NotifyPropertyChanged("VOnlineStatusColor");
    }
  }

  public string VLastUpdateTime
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VLastUpdateTime;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VLastUpdateTime = value;
      this.NotifyPropertyChanged("VLastUpdateTime");
    }
  }

  public string VOnlineStatus
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VOnlineStatus;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VOnlineStatus = value;
      this.NotifyPropertyChanged("VOnlineStatus");
    }
  }

  public string VID
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VID;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VID = value;
      this.NotifyPropertyChanged("VID");
    }
  }

  public string VContent
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VContent;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VContent = value;
      this.NotifyPropertyChanged("VContent");
    }
  }

  public string VPause
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => this._VPause;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      this._VPause = value;
      this.NotifyPropertyChanged("VPause");
    }
  }

  /// <summary>
  /// Rebuilds every display property from the current raw and inherited values. The three Show
  /// helpers log their own failures, so a failure in one doesn't stop the rest. A failure in the
  /// steps after them, such as the date formatting, skips every display value that follows it.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SetViewValue()
  {
    try
    {
      this.ShowRptTxt();
      this.ShowUnionTxt();
      this.ShowImageCell();
      // Same 0/1 colour scheme as the group status, with Template_Effective as the only status
      // that gets 0.
      if (this.OnlineStatus == EOnlineStatus.Template_Effective)
        this.VOnlineStatusColor = 0;
      else
        this.VOnlineStatusColor = 1;
      this.VLastUpdateTime = this.LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
      this.VOnlineStatus = this.OnlineStatus.GetAttachBinderData();
      // This text comes from a fixed enum member, so it is the same for every instance.
      this.VContent = EDataType.SeniorTagText.GetAttachBinderData();
      this.VPause = this.Pause.GetAttachBinderData();
      // An unsaved record with an ID of 0 shows "无" instead of the number.
      if (this.ID == 0L)
        this.VID = "无";
      else
        this.VID = this.ID.ToString();
    }
    catch (Exception ex)
    {
      Pro.Custom.Log.MyLog.Log.Print.Error(ex);
    }
  }

  /// <summary>
  /// Order matters here. base.Copy must run first because ShowImageCell and the later steps of
  /// SetViewValue read inherited fields such as LocalStatus, Tag, OnlineStatus and ID. SetViewValue
  /// must run last so that the display strings match the copied values.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Copy(MSeniorTagText aModel)
  {
    try
    {
      if (aModel == null)
        return;
      base.Copy(aModel);
      this.CopyRpt(aModel);
      this.CopyUnion(aModel);
      this.CopyImageCell(aModel);
      this.SetViewValue();
    }
    catch (Exception ex)
    {
      Pro.Custom.Log.MyLog.Log.Print.Error(ex);
    }
  }

  /// <summary>
  /// Copies only the inherited record fields. Metrics, group and plan fields and all display
  /// strings keep their old values until SetViewValue is called.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void BaseCopy(MSeniorTagText aModel)
  {
    try
    {
      if (aModel == null)
        return;
      base.Copy(aModel);
    }
    catch (Exception ex)
    {
      Pro.Custom.Log.MyLog.Log.Print.Error(ex);
    }
  }
}

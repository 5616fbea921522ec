/*
 * Holds one grid row for the SeniorIosMultiSupremacy data type: raw report numbers, G- and
 * P-prefixed names with their pause and online states, and display values derived from them. Each
 * raw value has a matching V-prefixed property whose setter raises a property-change notification,
 * while the raw setters raise none. SetViewValue turns the raw values, including status, time and
 * ID fields inherited from the base class, into display values through three helpers, one per
 * column group. Copy pulls inherited fields and each group from another instance and then calls
 * SetViewValue, so display values are rebuilt from the copied raw data. The Copy methods and the
 * Set helpers catch and log exceptions rather than throwing.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

namespace Editor.Domain.EditorDB
{
  /// <summary>
  /// Fields declared here are grid-only state; entity data such as LocalStatus, Tag, OnlineStatus,
  /// Pause, LastUpdateTime and ID is inherited from JW_SeniorIosMultiSupremacy and only read here.
  /// </summary>
  public class MSeniorIosMultiSupremacy : JW_SeniorIosMultiSupremacy
  {
    /// <summary>
    /// Raw report metrics; _rCtr is a scaled value that SetRptViewValue divides by
    /// MyTools.CtrMultiples before showing it as a percent.
    /// </summary>
    private long _rClick;
    private double _rCost;
    private long _rImpression;
    private double _rCpc;
    private double _rCtr;
    /// <summary>
    /// Display text for the five report metrics, rebuilt by SetRptViewValue.
    /// </summary>
    private string _vRClick;
    private string _vRCost;
    private string _vRImpression;
    private string _vRCpc;
    private string _vRCtr;
    /// <summary>
    /// Raw names and pause states, copied by CopyUnion and shown through the V-prefixed fields
    /// below.
    /// </summary>
    private string _gName;
    private EPause _gPause;
    private string _pName;
    private EPause _pPause;
    private string _vGName;
    private string _vGPause;
    private string _vPName;
    private string _vPPause;
    private EOnlineStatus _pPlanOnlineStatus;
    private string _vPPlanOnlineStatus;
    private EOnlineStatus _gGroupOnlineStatus;
    private string _vGGroupOnlineStatus;
    /// <summary>
    /// 0 when GGroupOnlineStatus is Group_Effective, 1 otherwise; set by both SetUnionViewValue and
    /// CopyUnion.
    /// </summary>
    private int _vGGroupOnlineStatusColor;
    private string _vErrorImage;
    private int _vTagImage;
    private bool _proSelected;
    /// <summary>
    /// Backing list for Modfs; stays null until the getter first creates it.
    /// </summary>
    private List<ModfColumn> _modfs;
    private string _vLastUpdateTime;
    private string _vContent;
    private string _vOnlineStatus;
    private string _vPause;
    private int _vOnlineStatusColor;
    private string _vID;


    /// <summary>
    /// Raw setters raise no change notification; listeners see a new value only after SetViewValue
    /// writes the matching V property.
    /// </summary>
    public long RClick
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._rClick;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._rClick = value;
      }
    }

    public double RCost
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._rCost;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._rCost = value;
      }
    }

    public long RImpression
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._rImpression;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._rImpression = value;
      }
    }

    public double RCpc
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._rCpc;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._rCpc = value;
      }
    }

    public double RCtr
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._rCtr;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._rCtr = value;
      }
    }

    /// <summary>
    /// Each V setter notifies even when the assigned value is unchanged, since no equality check
    /// precedes the call.
    /// </summary>
    public string VRClick
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vRClick;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vRClick = value;
        this.NotifyPropertyChanged("VRClick");
      }
    }

    public string VRCost
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vRCost;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vRCost = value;
        this.NotifyPropertyChanged("VRCost");
      }
    }

    public string VRImpression
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vRImpression;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vRImpression = value;
        this.NotifyPropertyChanged("VRImpression");
      }
    }

    public string VRCpc
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vRCpc;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vRCpc = value;
        this.NotifyPropertyChanged("VRCpc");
      }
    }

    public string VRCtr
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vRCtr;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vRCtr = value;
        this.NotifyPropertyChanged("VRCtr");
      }
    }

    /// <summary>
    /// Formats the five raw report numbers into their V properties; clicks and impressions use
    /// plain integer text.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetRptViewValue()
    {
      try
      {
        this.VRClick = this.RClick.ToString();
        // Cost and CPC always show two decimals, so 3.5 becomes 3.50, with the decimal separator
        // taken from the current culture.
        this.VRCost = this.RCost.ToString("0.00");
        this.VRImpression = this.RImpression.ToString();
        this.VRCpc = this.RCpc.ToString("0.00");
        // An exact zero short-circuits to 0% without dividing.
        if (this.RCtr == 0.0)
        {
          this.VRCtr = "0%";
        }
        else
        {
          // Scales the stored value back and turns it into a percent; if this yields 0.004, the
          // text becomes <0.01%.
          double num = this.RCtr / (double) MyTools.CtrMultiples * 100.0;
          if (num < 0.01)
          {
            this.VRCtr = "<0.01%";
          }
          else
          {
            // Formatting with 0.00 rounds to two decimals before the value is turned back into a
            // number and capped.
            num = MyConvert.ToDouble(num.ToString("0.00"));
            // Values above 100 are capped, so a computed 150 shows as 100%.
            if (num > 100.0)
              num = 100.0;
            this.VRCtr = num.ToString() + "%";
          }
        }
      }
      catch (Exception ex)
      {
        // Errors are logged and swallowed; any V properties already assigned before the failure
        // keep their new values.
        Pro.Custom.Log.MyLog.Log.Print.Error(ex);
      }
    }

    /// <summary>
    /// Copies only the raw report numbers; the display strings stay stale until SetRptViewValue
    /// runs through SetViewValue. A null source is a no-op.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CopyRpt(MSeniorIosMultiSupremacy aModel)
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

    public string GName
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._gName;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._gName = value;
      }
    }

    public EPause GPause
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._gPause;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._gPause = value;
      }
    }

    public string PName
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._pName;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._pName = value;
      }
    }

    public EPause PPause
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._pPause;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._pPause = value;
      }
    }

    public string VGName
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vGName;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vGName = value;
        this.NotifyPropertyChanged(nameof (VGName));
      }
    }

    public string VGPause
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vGPause;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vGPause = value;
        this.NotifyPropertyChanged(nameof (VGPause));
      }
    }

    public string VPName
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vPName;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vPName = value;
        this.NotifyPropertyChanged(nameof (VPName));
      }
    }

    public string VPPause
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vPPause;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vPPause = value;
        this.NotifyPropertyChanged(nameof (VPPause));
      }
    }

    public EOnlineStatus PPlanOnlineStatus
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._pPlanOnlineStatus;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._pPlanOnlineStatus = value;
      }
    }

    public string VPPlanOnlineStatus
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vPPlanOnlineStatus;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vPPlanOnlineStatus = value;
        this.NotifyPropertyChanged(nameof (VPPlanOnlineStatus));
      }
    }

    public EOnlineStatus GGroupOnlineStatus
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._gGroupOnlineStatus;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._gGroupOnlineStatus = value;
      }
    }

    public string VGGroupOnlineStatus
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vGGroupOnlineStatus;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vGGroupOnlineStatus = value;
        this.NotifyPropertyChanged(nameof (VGGroupOnlineStatus));
      }
    }

    public int VGGroupOnlineStatusColor
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vGGroupOnlineStatusColor;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vGGroupOnlineStatusColor = value;
        this.NotifyPropertyChanged(nameof (VGGroupOnlineStatusColor));
      }
    }

    /// <summary>
    /// Null or empty names become empty strings, and each enum is shown through the text that
    /// GetAttachBinderData returns for it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetUnionViewValue()
    {
      try
      {
        this.VGName = string.IsNullOrEmpty(this.GName) ? "" : this.GName;
        this.VGPause = ((Enum) this.GPause).GetAttachBinderData();
        this.VPName = string.IsNullOrEmpty(this.PName) ? "" : this.PName;
        this.VPPause = ((Enum) this.PPause).GetAttachBinderData();
        this.VPPlanOnlineStatus = ((Enum) this.PPlanOnlineStatus).GetAttachBinderData();
        this.VGGroupOnlineStatus = ((Enum) this.GGroupOnlineStatus).GetAttachBinderData();
        // Recomputed here even though CopyUnion also sets it, so a direct change to
        // GGroupOnlineStatus is reflected after SetViewValue.
        this.VGGroupOnlineStatusColor = this.GGroupOnlineStatus != EOnlineStatus.Group_Effective ? 1 : 0;
      }
      catch (Exception ex)
      {
        Pro.Custom.Log.MyLog.Log.Print.Error(ex);
      }
    }

    /// <summary>
    /// Copies raw names and states; only the color flag is refreshed at once, while the text fields
    /// wait for SetUnionViewValue.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CopyUnion(MSeniorIosMultiSupremacy aModel)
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
        this.VGGroupOnlineStatusColor = this.GGroupOnlineStatus != EOnlineStatus.Group_Effective ? 1 : 0;
      }
      catch (Exception ex)
      {
        Pro.Custom.Log.MyLog.Log.Print.Error(ex);
      }
    }

    public string VErrorImage
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vErrorImage;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vErrorImage = value;
        this.NotifyPropertyChanged(nameof (VErrorImage));
      }
    }

    public int VTagImage
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vTagImage;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vTagImage = value;
        this.NotifyPropertyChanged(nameof (VTagImage));
      }
    }

    /// <summary>
    /// Builds VErrorImage with one message per line: each entry in the LocalStatus JSON list, then
    /// ConflictsStatus and RepeatStatus when nonzero, each code mapped through
    /// ErrorManager.GetValidationResult. Two local entries plus a nonzero RepeatStatus yield three
    /// lines; no codes yield an empty string.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetImageCellViewValue()
    {
      try
      {
        StringBuilder stringBuilder = new StringBuilder(1024);
        // A null or empty list adds nothing, so rows without local errors go straight to the
        // conflict and repeat checks.
        List<LocalStatusModel> source = JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);
        if (source != null && source.Count > 0)
        {
          foreach (LocalStatusModel localStatusModel in source)
          {
            string message = ErrorManager.GetValidationResult(localStatusModel.ErrorCode).Message;
            stringBuilder.AppendLine(message);
          }
        }
        if (this.ConflictsStatus != 0L)
        {
          string message = ErrorManager.GetValidationResult((long) this.ConflictsStatus).Message;
          stringBuilder.AppendLine(message);
        }
        if (this.RepeatStatus != 0L)
        {
          string message = ErrorManager.GetValidationResult((long) this.RepeatStatus).Message;
          stringBuilder.AppendLine(message);
        }
        // AppendLine leaves a line break after the last message.
        this.VErrorImage = stringBuilder.ToString();
        // The numeric value of Tag drives the tag image.
        this.VTagImage = (int) this.Tag;
      }
      catch (Exception ex)
      {
        Pro.Custom.Log.MyLog.Log.Print.Error(ex);
      }
    }

    /// <summary>
    /// Copies the already-built display values, not the status codes behind them; Copy later
    /// overwrites both through SetImageCellViewValue.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CopyImageCell(MSeniorIosMultiSupremacy aModel)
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

    public bool ProSelected
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._proSelected;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._proSelected = value;
        this.NotifyPropertyChanged(nameof (ProSelected));
      }
    }

    public List<ModfColumn> Modfs
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        // Lazily creates and stores an empty list, so the getter never returns null, even after
        // null has been set.
        return this._modfs == null ? this._modfs = new List<ModfColumn>() : this._modfs;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._modfs = value;
      }
    }

    public int VOnlineStatusColor
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vOnlineStatusColor;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vOnlineStatusColor = value;
        this.NotifyPropertyChanged(nameof (VOnlineStatusColor));
      }
    }

    public string VLastUpdateTime
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vLastUpdateTime;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vLastUpdateTime = value;
        this.NotifyPropertyChanged(nameof (VLastUpdateTime));
      }
    }

    public string VOnlineStatus
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vOnlineStatus;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vOnlineStatus = value;
        this.NotifyPropertyChanged(nameof (VOnlineStatus));
      }
    }

    public string VID
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vID;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vID = value;
        this.NotifyPropertyChanged(nameof (VID));
      }
    }

    public string VContent
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vContent;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vContent = value;
        this.NotifyPropertyChanged(nameof (VContent));
      }
    }

    public string VPause
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vPause;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vPause = value;
        this.NotifyPropertyChanged(nameof (VPause));
      }
    }

    /// <summary>
    /// Refreshes the display properties in order: report, G/P names and states, the error cell,
    /// then this row's own status, time, type label, pause and ID. Each helper has its own try, so
    /// a failure in one does not skip the rest.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetViewValue()
    {
      try
      {
        this.SetRptViewValue();
        this.SetUnionViewValue();
        this.SetImageCellViewValue();
        // 0 for Template_Effective, 1 for any other status, following the same rule as the group
        // color flag.
        this.VOnlineStatusColor = this.OnlineStatus != EOnlineStatus.Template_Effective ? 1 : 0;
        // Formatted with the shared pattern in DafaultValueConfig.UpdateTimeFormat.
        this.VLastUpdateTime = this.LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
        this.VOnlineStatus = ((Enum) this.OnlineStatus).GetAttachBinderData();
        // The label comes from the fixed EDataType.SeniorIosMultiSupremacy value, not from any
        // field, so every row of this class shows the same content text.
        this.VContent = ((Enum) EDataType.SeniorIosMultiSupremacy).GetAttachBinderData();
        this.VPause = ((Enum) this.Pause).GetAttachBinderData();
        // An ID of 0 shows as blank.
        this.VID = this.ID == 0L ? "" : this.ID.ToString();
      }
      catch (Exception ex)
      {
        Pro.Custom.Log.MyLog.Log.Print.Error(ex);
      }
    }

    /// <summary>
    /// A null source leaves this object untouched. Order matters: inherited fields and the three
    /// groups are copied first so that SetViewValue builds display values from the new raw data.
    /// The image-cell values taken from aModel are then replaced by ones computed from this
    /// object's own status fields.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Copy(MSeniorIosMultiSupremacy aModel)
    {
      try
      {
        if (aModel == null)
          return;
        base.Copy((JW_SeniorIosMultiSupremacy) aModel);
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
    /// Copies only inherited fields; report values, G/P values and display values are left as they
    /// were, so callers must run SetViewValue themselves if the row should show the change.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BaseCopy(MSeniorIosMultiSupremacy aModel)
    {
      try
      {
        if (aModel == null)
          return;
        base.Copy((JW_SeniorIosMultiSupremacy) aModel);
      }
      catch (Exception ex)
      {
        Pro.Custom.Log.MyLog.Log.Print.Error(ex);
      }
    }

    /// <summary>
    /// All fields start at their defaults: zero numbers, null strings, the zero value of each enum,
    /// and no Modfs list until first access.
    /// </summary>
    public MSeniorIosMultiSupremacy()
    {
    }
  }
}

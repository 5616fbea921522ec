/*
 * Adds UI state to a custom-table row from JW_OnlineTabs: delete-button visibility, a checked
 * flag, an edit flag and a UUID, each with a setter that raises a property-change notification.
 * The constructor hides the delete button, and Copy takes the UUID and base fields from another
 * instance but none of the UI flags.
 */
using Pro.Common;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Domain.EditorDB {
  /// <summary>
  /// 自定义表格
  /// </summary>
  public class MOnlineTabs : JW_OnlineTabs {
    private Visibility mIsShowDel;

    /// <summary>
    /// 删除按钮是否显示
    /// </summary>
    public Visibility IsShowDel {
      get { return mIsShowDel; }
      set {
        mIsShowDel = value;
        NotifyPropertyChanged("IsShowDel");
      }
    }

    /// <summary>
    /// 是否选中
    /// </summary>
    public bool IsChecked {
      get {
        return mIsChecked;
      }
      set {
        mIsChecked = value;
        NotifyPropertyChanged("IsChecked");
      }
    }
    private bool mIsChecked = false;

    /// <summary>
    /// 自定义列UUID字段
    /// </summary>
    public Int64 UUID {
      get {
        return mUUID;
      }
      set {
        mUUID = value;
        NotifyPropertyChanged("UUID");
      }
    }
    private Int64 mUUID = 0;

    public void Copy(MOnlineTabs aModel) {
      if (aModel != null) {
        this.UUID = aModel.UUID;
        base.Copy(aModel);
      }
    }

    #region 禁止修改删除生成的方法

    /// <summary>
    /// 是否可编辑，暂时用于已发布的修改状态限制
    /// </summary>
    public bool CanEdit {
      get {
        return mCanEdit;
      }
      set {
        mCanEdit = value;
        NotifyPropertyChanged("CanEdit");
      }
    }
    private bool mCanEdit = false;
    #endregion
    /// <summary>
    /// Sets the backing field directly, so construction raises no change notification.
    /// </summary>
    public MOnlineTabs() {
      this.mIsShowDel = Visibility.Collapsed;
    }
  }
}

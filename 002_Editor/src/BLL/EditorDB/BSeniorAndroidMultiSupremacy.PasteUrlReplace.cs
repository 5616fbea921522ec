using App.Logging;
namespace Editor.BLL.EditorDB
{
  using System;
  using System.Collections.Concurrent;
  using System.Collections.Generic;
  using System.Data.Common;
  using System.Linq;
  using System.Reflection;
  using System.Runtime.CompilerServices;
  using System.Text.RegularExpressions;
  using System.Threading.Tasks;
  using Editor.BLL.Factory;
  using Editor.DalInterface.EditorDB;
  using Editor.Domain.Common;
  using Editor.Domain.Config;
  using Editor.Domain.EditorDB;
  using Editor.Domain.CommEnum;
  using Editor.Domain.SQL.Enum;
  using Editor.Domain.SQL.Model;
  using Pro.Common;

  public partial class BSeniorAndroidMultiSupremacy
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
    {
      try
      {
        if (aComm.IsCancel)
        {
          return false;
        }
        var _Sdbhelper = new DBHelper(aSourceKey);
        var _Tdbhelper = new DBHelper(aTargetKey);
        var _NewUuids = new System.Collections.Generic.Dictionary<long, long>();
        // One insert command is built up front and reused for every row; only its parameters
        // change per row.
        var _Command = mDal.GetInsertCommand(_Tdbhelper.Conn);
        var _Where = new System.Collections.Generic.List<SqlWhere>();
        var _whereGroupUuid = mDal.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", aOldGroupUUID);
        _Where.Add(_whereGroupUuid);
        using (var _selCommand = mDal.GetSelectCommand(_Sdbhelper.Conn, _Where, null, null))
        {
          using (var _reader = mDal.ExecuteReader(_selCommand))
          {
            if (_reader != null)
            {
              while (_reader.Read())
              {
                if (aComm.IsCancel)
                {
                  return false;
                }
                var _M = new MSeniorAndroidMultiSupremacy();
                ReaderToModel(_reader, _M, null);
                _M.GroupID = aNewGroupID;
                _M.GroupUUID = aNewGroupUUID;
                _M.PlanID = aNewPlanID;
                _M.PlanUUID = aNewPlanUUID;
                // Target-account defaults are applied after the plan and group fields are set, so
                // the row is checked against the target account and not the source one.
                SetAddDefault(aTargetKey, _M);
                var _Cols = new System.Collections.Generic.List<string>
                {
                  nameof(MSeniorAndroidMultiSupremacy.TargetUrl),
                  nameof(MSeniorAndroidMultiSupremacy.ShowUrl),
                  nameof(MSeniorAndroidMultiSupremacy.App1DownloadUrl),
                  nameof(MSeniorAndroidMultiSupremacy.App2DownloadUrl),
                  nameof(MSeniorAndroidMultiSupremacy.App3DownloadUrl)
                };
                // Only the link columns are checked again for the target account. Only column name
                // and error code are carried forward from the result.
                var _OldLocalStatus = ToValid(aTargetKey, _M, _Cols, true);
                var _OldLocalStatus_New = new System.Collections.Generic.List<LocalStatusModel>();
                if (_OldLocalStatus != null && _OldLocalStatus.Count > 0)
                {
                  foreach (var _Item in _OldLocalStatus)
                  {
                    var _LMD = new LocalStatusModel();
                    _LMD.ColumnName = _Item.ColumnName;
                    _LMD.ErrorCode = _Item.ErrorCode;
                    _OldLocalStatus_New.Add(_LMD);
                  }
                }

                var _NewLocalStatus = JsonHelper.Deserialize<System.Collections.Generic.List<LocalStatusModel>>(_M.LocalStatus);
                if (_OldLocalStatus_New != null && _OldLocalStatus_New.Count > 0)
                {
                  if (_NewLocalStatus == null)
                  {
                    _NewLocalStatus = new System.Collections.Generic.List<LocalStatusModel>();
                  }
                  else
                  {
                    // Earlier status entries for the checked link columns are dropped first so
                    // each column keeps only its fresh result. Entries for other columns stay as
                    // they were.
                    _NewLocalStatus.RemoveAll(a => _Cols.Contains(a.ColumnName));
                  }

                  _NewLocalStatus.AddRange(_OldLocalStatus_New);
                }
                else if (_NewLocalStatus != null)
                {
                  // With no new errors, old entries for the link columns are still cleared, since
                  // they no longer hold in the target account.
                  _NewLocalStatus.RemoveAll(a => _Cols.Contains(a.ColumnName));
                }

                // An empty list is stored as an empty string rather than "[]".
                if (_NewLocalStatus == null || _NewLocalStatus.Count == 0)
                {
                  _M.LocalStatus = string.Empty;
                }
                else
                {
                  _M.LocalStatus = JsonHelper.SerializeObject(_NewLocalStatus);
                }

                mDal.SetParameter(_Command, _M);
                mDal.ExecuteNonQuery(_Command);
                aGridAgent.Add(EDataType.SeniorAndroidMultiSupremacy, aNewGroupUUID, _M.UUID);
                aTreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, aNewGroupUUID);
                // Only the new group UUID is ever recorded, so the duplicate check below runs once
                // for the whole new group, not once per row.
                _NewUuids[aNewGroupUUID] = aNewGroupUUID;
              }
            }
          }
        }

        if (aComm.IsCancel)
        {
          return false;
        }

        // The duplicate check is skipped when IgnoreRepeatCheck is non-zero or when the source
        // group had no rows.
        if (EditorConfig.IgnoreRepeatCheck == 0 && _NewUuids.Count > 0)
        {
          RepeatValid(_Tdbhelper.Conn, _NewUuids.Keys.ToList());
        }

        {
          return true;
        }
      }
      catch (Exception e)
      {
        LogContext.GetLogger().Print.Error(e);
        return false;
      }
    }

    // Written for another data layer: LocalDelete, UpdateTime and ExtendTag columns that no Android
    // multi-link table holds, written through ConstCommonSql/SetUpDateWhere/GetSql, SonebirdEditorHelper
    // and a GoParentReview history; nothing in the first commit calls it.
#if BSENIORANDROIDMULTISUPREMACY_SONEBIRD
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, System.Collections.Generic.List<long> aSelectedUuid, URLEditModel aData)
    {
      var _DBHelper = new DBHelper(aKey);
      _DBHelper.BeginTransaction();
      var _TreeStatus = new TreeEditStatusFactory(aKey);
      var _EditResult = new AdvEditResult();
      try
      {
        if (aComm.IsCancel)
        {
          _EditResult.Result = false;
          return _EditResult;
        }

        // GroupUUID, LocalStatus and LocalDelete are always written along with the edited columns,
        // because status rebuilding can change them.
        var _UpdateColumns = new System.Collections.Generic.List<string>
        {
          "GroupUUID",
          nameof(MSeniorAndroidMultiSupremacy.LocalStatus),
          nameof(MSeniorAndroidMultiSupremacy.LocalDelete)
        };
        _UpdateColumns.AddRange(aData.Coloums);
        var _UpdateTime = DateTime.Now;
        var _TaskTotalCount = aSelectedUuid.Count;
        var _TaskCurrentCount = 0;
        var _TaskResult = true;
        // Rows are split into chunks of EditorConfig.TaskCount. A failed chunk sets _TaskResult so
        // that chunks starting later exit early. Chunks already running finish their work, and the
        // rollback below then discards it.
        Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _Uuids =>
        {
          try
          {
            if (!_TaskResult)
            {
              return;
            }

            var _Data = new MSeniorAndroidMultiSupremacy();
            var _sqlWhere = new System.Collections.Generic.List<SqlWhere>();
            var _inUuid = mDal.GetWhereIn(ESqlConnectionSign.And, "UUID", "List", _Uuids);
            _sqlWhere.Add(_inUuid);
            var _Reader = _DBHelper.ExecuteReader(ConstCommonSql.SelectList(_Data, _sqlWhere));
            var _UpdateWhere = ConstCommonSql.SetUpdateModelWhere(_Data);
            var _TData = new System.Collections.Generic.List<MSeniorAndroidMultiSupremacy>();
            if (_Reader != null)
            {
              while (_Reader.Read())
              {
                if (aComm.IsCancel)
                {
                  // A cancel stops reading this chunk only; the check after the loop then rolls
                  // everything back.
                  break;
                }

                var _M = new MSeniorAndroidMultiSupremacy();
                mDal.ReaderToModel(_Reader, _M);
                var _OldLocalStatus = _M.LocalStatus;
                var _OldGroupUUID = _M.GroupUUID;
                if (URLEditFun(_M, aData))
                {
                  // Only rows that URLEditFun actually changed are marked, re-stamped and written.
                  mDal.CleanNextOrAcceptStatus(_M);
                  var _NewLocalStatus = SonebirdEditorHelper.BuilderNewLocalState(_OldLocalStatus, _M);
                  if (string.IsNullOrEmpty(_NewLocalStatus))
                  {
                    _M.LocalStatus = string.Empty;
                  }
                  else
                  {
                    _M.LocalStatus = _NewLocalStatus;
                  }

                  // Both the old and the current group are marked as changed in the tree.
                  _TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, _OldGroupUUID);
                  _TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, _M.GroupUUID.AsLong());
                  System.Reflection.PropertyInfo _aPropery = null;
                  var _aPropertyValue = (object)_M.UpdateTime;
                  if (_M.IsSetPropertyValue(nameof(_M.UpdateTime), _aPropertyValue, ref _aPropery))
                  {
                    _M.UpdateTime = _UpdateTime;
                  }

                  _M.ExtendTag += "UrlEdit:" + _UpdateTime + ";";
                  mDal.SetUpDateWhere(_UpdateWhere, _M);
                  _DBHelper.ExecuteNonQuery(_Data.GetSql(), _UpdateColumns.Concat(_UpdateWhere).ToArray());
                  if (aData.GoParentReview)
                  {
                    _TData.Add(_M);
                  }
                }
              }
            }

            if (aData.GoParentReview && _TData.Count > 0)
            {
              // History rows are inserted per chunk, holding only the rows this chunk changed.
              var _Comm = ConstCommonSql.GetInsertHistoryComm(aKey, _TData, EDataType.SeniorAndroidMultiSupremacy, aSelectedUuid.AsCollection());
              if (_Comm != null)
              {
                _DBHelper.ExecuteNonQuery(_Comm);
              }
            }

            {
              // The counter is shared across threads and updated without a lock, so the progress
              // shown can lag behind.
              var _key = _TaskCurrentCount += _Uuids.Count;
              TaskProgress.UpdateProgress(_TaskTotalCount, _key, null);
            }
          }
          catch (Exception e)
          {
            _TaskResult = false;
            LogContext.GetLogger().Print.Error(e);
          }
        });

        if (aComm.IsCancel || !_TaskResult)
        {
          _DBHelper.Rollback();
          _EditResult.Result = false;
          return _EditResult;
        }

        _DBHelper.Commit();
        // Tree edit marks are saved only after the database commit succeeds.
        _TreeStatus.Commit();
        _EditResult.Result = true;
        return _EditResult;
      }
      catch (Exception e)
      {
        _DBHelper.Rollback();
        LogContext.GetLogger().Print.Error(e);
        _EditResult.Result = false;
        return _EditResult;
      }
      finally
      {
        _DBHelper.ReleaseWriter();
      }
    }
#endif

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool URLEditFun(MSeniorAndroidMultiSupremacy aSource, URLEditModel aModel)
    {
      var _key = false;
      try
      {
        // An app download column listed in AppLibRelations under its key (appDownload,
        // appDownload2 or appDownload3) is bound to an app library entry and is left unedited.
        var _AppLibRelations = MyJson.Deserialize<System.Collections.Generic.List<Privonex.shenmaapi.Model.AppLibRelation>>(aSource.AppLibRelations);
        foreach (var _Colum in aModel.Coloums)
        {
          switch (_Colum)
          {
            case nameof(MSeniorAndroidMultiSupremacy.ShowUrl):
            {
              if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl))
              {
                break;
              }

              // ShowUrl uses the plain edit. TargetUrl and the download links use URLEditHttp.
              var _URLEditResult = URLEditHelper.URLEdit(aSource.ShowUrl, aModel);
              if (!_URLEditResult.Result)
              {
                break;
              }

              aSource.ShowUrl = _URLEditResult.NewValue;
              _key = true;
              break;
            }

            case nameof(MSeniorAndroidMultiSupremacy.TargetUrl):
            {
              if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl))
              {
                break;
              }

              var _URLEditResult = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
              if (!_URLEditResult.Result)
              {
                break;
              }

              aSource.TargetUrl = _URLEditResult.NewValue;
              _key = true;
              break;
            }

            case nameof(MSeniorAndroidMultiSupremacy.App1DownloadUrl):
            {
              if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App1DownloadUrl))
              {
                break;
              }

              if (_AppLibRelations != null)
              {
                if (_AppLibRelations.Find(a => a.key == "appDownload") != null)
                {
                  break;
                }
              }

              var _URLEditResult = URLEditHelper.URLEditHttp(aSource.App1DownloadUrl, aModel);
              if (!_URLEditResult.Result)
              {
                break;
              }

              aSource.App1DownloadUrl = _URLEditResult.NewValue;
              _key = true;
              break;
            }

            case nameof(MSeniorAndroidMultiSupremacy.App2DownloadUrl):
            {
              if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App2DownloadUrl))
              {
                break;
              }

              if (_AppLibRelations != null)
              {
                if (_AppLibRelations.Find(a => a.key == "appDownload2") != null)
                {
                  break;
                }
              }

              var _URLEditResult = URLEditHelper.URLEditHttp(aSource.App2DownloadUrl, aModel);
              if (!_URLEditResult.Result)
              {
                break;
              }

              aSource.App2DownloadUrl = _URLEditResult.NewValue;
              _key = true;
              break;
            }

            case nameof(MSeniorAndroidMultiSupremacy.App3DownloadUrl):
            {
              // Same rules as the other download columns, written as a positive test: the column
              // is edited unless IsSkipNull is set and the value is empty.
              if (!aModel.IsSkipNull || !string.IsNullOrEmpty(aSource.App3DownloadUrl))
              {
                if (_AppLibRelations != null)
                {
                  if (_AppLibRelations.Find(a => a.key == "appDownload3") != null)
                  {
                    break;
                  }
                }

                var _URLEditResult = URLEditHelper.URLEditHttp(aSource.App3DownloadUrl, aModel);
                if (_URLEditResult.Result)
                {
                  aSource.App3DownloadUrl = _URLEditResult.NewValue;
                  _key = true;
                }

                break;
              }

              break;
            }
          }
        }
      }
      catch (Exception e)
      {
        LogContext.GetLogger().Print.Error(e);
      }

      return _key;
    }

    // Written for another data layer (as URLEdit above): LocalDelete column, ConstCommonSql, WRFun,
    // EWordReplaceOpt.WholeWord*/RegularExpressIgnoreCase; nothing in the first commit calls it.
#if BSENIORANDROIDMULTISUPREMACY_SONEBIRD
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, System.Collections.Generic.List<long> aSelectedUuid, WordReplaceEditModel aData)
    {
      var _DBHelper = new DBHelper(aKey);
      _DBHelper.BeginTransaction();
      var _GridAgent = new GridIndexFactory(aKey);
      var _TreeStatus = new TreeEditStatusFactory(aKey);
      var _EditResult = new AdvEditResult();
      try
      {
        if (aComm.IsCancel)
        {
          _EditResult.Result = false;
          return _EditResult;
        }

        var _UpdateColumns = new System.Collections.Generic.List<string>
        {
          "GroupUUID",
          nameof(MSeniorAndroidMultiSupremacy.LocalStatus),
          nameof(MSeniorAndroidMultiSupremacy.LocalDelete)
        };
        _UpdateColumns.AddRange(aData.Coloums);
        Regex _Regex = null;
        var _patten = aData.ROpt == EWordReplaceOpt.RegularExpressIgnoreCase ? aData.FindString : Regex.Escape(aData.FindString);
        // Case-insensitive is the default. The IgnoreCase option turns this off and matches
        // case-sensitively.
        var _options = RegexOptions.IgnoreCase;
        switch (aData.ROpt)
        {
          case EWordReplaceOpt.IgnoreCase:
          {
            _options = RegexOptions.None;
            break;
          }

          case EWordReplaceOpt.WholeWord:
          {
            // Whole word means no ASCII letter immediately before or after the match. Digits and
            // other characters still count as boundaries, so "ab" matches inside "1ab2".
            _patten = "(?<![A-Za-z])" + _patten + "(?![A-Za-z])";
            break;
          }

          case EWordReplaceOpt.WholeWordIgnoreCase:
          {
            _options = RegexOptions.None;
            _patten = "(?<![A-Za-z])" + _patten + "(?![A-Za-z])";
            break;
          }

          // The regex option leaves the pattern as entered. The plain modes escape it, so
          // regex metacharacters in FindString match literally there.
          case EWordReplaceOpt.RegularExpressIgnoreCase:
          {
            _options = RegexOptions.IgnoreCase;
            break;
          }
        }

        // An invalid pattern throws here, before any row is touched, and ends in the outer
        // rollback.
        _Regex = new Regex(_patten, _options);
        var _UpdateTime = DateTime.Now;
        var _TaskTotalCount = aSelectedUuid.Count;
        var _TaskCurrentCount = 0;
        var _TaskResult = true;
        Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _Uuids =>
        {
          try
          {
            if (!_TaskResult)
            {
              return;
            }

            var _Data = new MSeniorAndroidMultiSupremacy();
            var _sqlWhere = new System.Collections.Generic.List<SqlWhere>();
            var _inUuid = mDal.GetWhereIn(ESqlConnectionSign.And, "UUID", "List", _Uuids);
            _sqlWhere.Add(_inUuid);
            var _Reader = _DBHelper.ExecuteReader(ConstCommonSql.SelectList(_Data, _sqlWhere));
            var _UpdateWhere = ConstCommonSql.SetUpdateModelWhere(_Data);
            if (_Reader != null)
            {
              while (_Reader.Read())
              {
                if (aComm.IsCancel)
                {
                  break;
                }

                var _M = new MSeniorAndroidMultiSupremacy();
                mDal.ReaderToModel(_Reader, _M);
                var _OldLocalStatus = _M.LocalStatus;
                var _OldGroupUUID = _M.GroupUUID;
                if (WRFun(_M, aData, _Regex))
                {
                  mDal.CleanNextOrAcceptStatus(_M);
                  var _NewLocalStatus = SonebirdEditorHelper.BuilderNewLocalState(_OldLocalStatus, _M);

                  _M.LocalStatus = string.IsNullOrEmpty(_NewLocalStatus) ? string.Empty : _NewLocalStatus;
                  _TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, _OldGroupUUID);
                  _TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, _M.GroupUUID.AsLong());
                  System.Reflection.PropertyInfo _aPropery = null;
                  var _aPropertyValue = (object)_M.UpdateTime;
                  if (_M.IsSetPropertyValue(nameof(_M.UpdateTime), _aPropertyValue, ref _aPropery))
                  {
                    _M.UpdateTime = _UpdateTime;
                  }

                  // Word replacements are tagged with the same "UrlEdit:" label as link edits.
                  _M.ExtendTag += "UrlEdit:" + _UpdateTime + ";";
                  mDal.SetUpDateWhere(_UpdateWhere, _M);
                  _DBHelper.ExecuteNonQuery(_Data.GetSql(), _UpdateColumns.Concat(_UpdateWhere).ToArray());

                  // With NeedBackup set, each changed row is recorded under its old group. These
                  // records are saved only after the commit.
                  if (aData.NeedBackup)
                  {
                    _GridAgent.Add(EDataType.SeniorAndroidMultiSupremacy, _OldGroupUUID, _M.UUID);
                  }
                }
              }
            }

            {
              var _key = _TaskCurrentCount += _Uuids.Count;
              TaskProgress.UpdateProgress(_TaskTotalCount, _key, null);
            }
          }
          catch (Exception e)
          {
            _TaskResult = false;
            LogContext.GetLogger().Print.Error(e);
          }
        });

        if (aComm.IsCancel || !_TaskResult)
        {
          _DBHelper.Rollback();
          _EditResult.Result = false;
          return _EditResult;
        }

        _DBHelper.Commit();
        if (aData.NeedBackup)
        {
          _GridAgent.Commit();
        }

        _TreeStatus.Commit();
        _EditResult.Result = true;
        return _EditResult;
      }
      catch (Exception e)
      {
        _DBHelper.Rollback();
        LogContext.GetLogger().Print.Error(e);
        _EditResult.Result = false;
        return _EditResult;
      }
      finally
      {
        _DBHelper.ReleaseWriter();
      }
    }
#endif
  }
}

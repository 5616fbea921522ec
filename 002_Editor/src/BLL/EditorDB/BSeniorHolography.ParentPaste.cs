using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB {
  public partial class BSeniorHolography {

#if HOLOGRAPHY_TGTYPE_DAL
    // NoOriginDB2TargetDB, SameDB2TargetDB and OriginDB2TargetDB rest on another data layer: DBKey.Path, DBHelper.DBKey,
    // EDataType.TGType, ISeniorHolography.SetValueByDB and a three-argument GetCopyCommand, in no part under any name;
    // their only caller, BSeniorHolography.RestoreDelete's Paste, is guarded BSENIORHOLOGRAPHY_PASTE.
    /// <summary>
    /// 分类粘贴
    /// </summary>
    /// <param name="aComm"></param>
    /// <param name="aKey"></param>
    /// <param name="aParentUUIDs"></param>
    /// <param name="aModel"></param>
    /// <returns></returns>
    #region [分类粘贴 - NoOriginDB2TargetDB]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool NoOriginDB2TargetDB(TaskCommand aComm, DBKey aKey, List<long> aParentUUIDs, CopyCutPasteModel aModel) {
      DBHelper _DBHelper = new DBHelper(aKey);
      _DBHelper.BeginTransaction();
      GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
      TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
      try {
        if (aComm.IsCancel) {
          return false;
        }
        SqlColumn[] _SelectColumns = new SqlColumn[] {
          new SqlColumn() {
            ColumnName = JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(0), TableName=JW_SeniorHolography.TableName
          },new SqlColumn() {
            ColumnName = JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(1), TableName=JW_SeniorHolography.TableName
          },new SqlColumn() {
            ColumnName = JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(2), TableName=JW_SeniorHolography.TableName
          },new SqlColumn() {
            ColumnName = JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(3), TableName=JW_SeniorHolography.TableName
          },new SqlColumn() {
            ColumnName = JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(4), TableName=JW_SeniorHolography.TableName
          },new SqlColumn() {
            ColumnName = JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(5), TableName=JW_SeniorHolography.TableName
          }
        };
        string[] _UpdateColumns = new string[] { JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(5), JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(6) };
        ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
        ///进度相关
        int _TaskTotalCount = aModel.Indexs.Count * aParentUUIDs.Count;
        int _TaskCurrentCount = 0;
        bool _TaskResult = true;
        //复制按照父ID为单位进行迁移
        foreach (long _ParentUUID in aParentUUIDs) { 
          if (!_TaskResult  || aComm.IsCancel) {
            break;
          }
          MGroup _ParentGroup = (MGroup)BGroup.GetByIndex(_DBHelper.Conn, _ParentUUID);
          {

            // The items are split into chunks of EditorConfig.TaskCount and run one chunk at a
            // time; for 100 items and a chunk size of 30 that gives 4 chunks. All chunks
            // share one DBHelper and one open transaction.
            Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aModel.Indexs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 1 }, aItems => {
              DBKey _TDBKey = _DBHelper.DBKey;
              long _UUID, _TGroupUUID;
              var _TGType = EDataType.SeniorHolography.TGType();
              foreach (long _UUIDIndex in aItems) {
                if (!_TaskResult || aComm.IsCancel) {
                  break;
                }
                MSeniorHolography _BItem = new MSeniorHolography();
                List<SqlWhere> _BWhere = new List<SqlWhere> { dal.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(0), _UUIDIndex) };
                dal.SetValueByDB(_DBHelper.Conn, _BItem, _SelectColumns, _BWhere);
                _BItem.Tag = ETagType.Update;
                _BItem.LastUpdateTime = DateTime.Now;
                _TGroupUUID = _ParentGroup.UUID;
                _UUID = GuidFactory.GetGuid(aKey);
                // Each pasted item gets a fresh id from GuidFactory for the target key, so the
                // copy never collides with the source row it was read from.
                _ = _DBHelper.ExecuteNonQuery(dal.GetCopyCommand(_DBHelper.Conn, _BItem.UUID, _TDBKey.Path, _TDBKey.Name, _TGType, _TGroupUUID, _UUID));
                _GridAgent.Add(EDataType.SeniorHolography, _TGroupUUID, _UUID);
                _TreeStatus.Add(EDataType.SeniorHolography, _TGroupUUID);
                // A ConcurrentDictionary is used as a set of touched groups; writing the same key
                // twice is harmless.
                _ParentDic[_TGroupUUID] = _TGroupUUID;
                // This rewrites the source row with the Update tag and current time, which marks
                // the original as changed after the copy; its old group is then recorded as
                // touched too.
                _ = _DBHelper.ExecuteNonQuery(dal.GetUpdateCommand(_DBHelper.Conn, _BItem, _BWhere, _UpdateColumns));
                // Both the target group and the item's old group are recorded, so the tree and
                // duplicate check cover both sides of the move.
                _TreeStatus.Add(EDataType.SeniorHolography, _BItem.GroupUUID);
                _ParentDic[_BItem.GroupUUID] = _BItem.GroupUUID;
              }
            });
          }
        }
        // The duplicate check runs inside the transaction, before commit, so it sees the rows just
        // pasted.
        if (EditorConfig.IgnoreRepeatCheck == (int)EIgnoreRepeatType.Valid) {
          if (_ParentDic.Count > 0) {
            RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
          }
        }
        // A cancel that arrived during the parallel loop is caught here, and the whole paste is
        // rolled back rather than partly kept.
        if (aComm.IsCancel || !_TaskResult) {
          _DBHelper.Rollback();
          return false;
        }
        // The database is committed first; the grid and tree changes are committed only after it
        // succeeds, so they never describe rows that were rolled back.
        _DBHelper.Commit();
        _GridAgent.Commit();
        _TreeStatus.Commit();
        return true;
      } catch (Exception _Ex) {
        // Any failure rolls back every pasted row; the grid and tree changes are simply never
        // committed.
        _DBHelper.Rollback();
        App.Logging.LogContext.GetLogger().Print.Error(_Ex);
        return false;
      } finally {
        // The writer is released on every path, including the early return on cancel.
        _DBHelper.ReleaseWriter();
      }
    }
    #endregion

    /// <summary>
    /// 分类粘贴
    /// </summary>
    /// <param name="aComm"></param>
    /// <param name="aKey"></param>
    /// <param name="aParentUUIDs"></param>
    /// <param name="aModel"></param>
    /// <returns></returns>
    #region [分类粘贴 - SameDB2TargetDB]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool SameDB2TargetDB(TaskCommand aComm, DBKey aKey, List<long> aParentUUIDs, CopyCutPasteModel aModel) {
      DBHelper _DBHelper = new DBHelper(aKey);
      _DBHelper.BeginTransaction();
      GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
      TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
      try {
        if (aComm.IsCancel) {
          return false;
        }

        SqlColumn[] _SelectColumns = new SqlColumn[] {
                    new SqlColumn() {
                        ColumnName = JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(0), TableName=JW_SeniorHolography.TableName
                    },new SqlColumn() {
                        ColumnName = JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(5), TableName=JW_SeniorHolography.TableName
                    }
                };
        ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
        ///进度相关
        int _TaskTotalCount = aModel.Indexs.Count * aParentUUIDs.Count;
        int _TaskCurrentCount = 0;
        bool _TaskResult = true;
        //复制按照父ID为单位进行迁移
        foreach (long _ParentUUID in aParentUUIDs) { 
          if (!_TaskResult  || aComm.IsCancel) {
            break;
          }
          MGroup _ParentGroup = (MGroup)BGroup.GetByIndex(_DBHelper.Conn, _ParentUUID);
          {
            Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aModel.Indexs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 1 }, aItems => {
              DBKey _TDBKey = _DBHelper.DBKey;
              long _TGroupUUID, _UUID;
              var _TGType = EDataType.SeniorHolography.TGType();
              foreach (long _UUIDIndex in aItems) {
                if (_TaskResult == false || aComm.IsCancel) {
                  break;
                }
                MSeniorHolography _BItem = new MSeniorHolography();
                List<SqlWhere> _BWhere = new List<SqlWhere> { dal.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(0), _UUIDIndex) };
                // Only columns 0 and 5 are read, because this path copies without touching the
                // source row afterwards.
                dal.SetValueByDB(_DBHelper.Conn, _BItem, _SelectColumns, _BWhere);
                _TGroupUUID = _ParentGroup.UUID;
                _UUID = GuidFactory.GetGuid(aKey);
                // Unlike the cross-database path, the source row is left as is: no update command
                // follows the copy.
                _ = _DBHelper.ExecuteNonQuery(dal.GetCopyCommand(_DBHelper.Conn, _BItem.UUID, _TDBKey.Path, _TDBKey.Name, _TGType, _TGroupUUID, _UUID));
                _GridAgent.Add(EDataType.SeniorHolography, _TGroupUUID, _UUID);
                _TreeStatus.Add(EDataType.SeniorHolography, _TGroupUUID);
                _ParentDic[_TGroupUUID] = _TGroupUUID;
              }
            });
          }
        }
        if (EditorConfig.IgnoreRepeatCheck == (int)EIgnoreRepeatType.Valid) {
          if (_ParentDic.Count > 0) {
            RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
          }
        }
        if (aComm.IsCancel || !_TaskResult) {
          _DBHelper.Rollback();
          return false;
        }
        _DBHelper.Commit();
        _GridAgent.Commit();
        _TreeStatus.Commit();
        return true;
      } catch (Exception _Ex) {
        _DBHelper.Rollback();
        App.Logging.LogContext.GetLogger().Print.Error(_Ex);
        return false;
      } finally {
        _DBHelper.ReleaseWriter();
      }
    }
    #endregion

    /// <summary>
    /// 分类粘贴
    /// </summary>
    /// <param name="aComm"></param>
    /// <param name="aKey"></param>
    /// <param name="aParentUUIDs"></param>
    /// <param name="aModel"></param>
    /// <returns></returns>
    #region [分类粘贴 - OriginDB2TargetDB]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool OriginDB2TargetDB(TaskCommand aComm, DBKey aKey, List<long> aParentUUIDs, CopyCutPasteModel aModel) {
      // The source database is only read; just the target opens a transaction, and only the target
      // is rolled back or committed.
      DBHelper _SourceDBHelper = new DBHelper(aModel.Key);
      DBHelper _TargetDBHelper = new DBHelper(aKey);
      _TargetDBHelper.BeginTransaction();
      GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
      TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
      try {
        if (aComm.IsCancel) {
          return false;
        }
        List<string> _ValidColumns = new List<string> { JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(7), JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(8) };
        ///添加sql语句的条件
        string _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
        ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
        ///进度相关
        int _TaskTotalCount = aModel.Indexs.Count * aParentUUIDs.Count;
        int _TaskCurrentCount = 0;
        bool _TaskResult = true;
        //复制按照父ID为单位进行迁移
        foreach (long _ParentUUID in aParentUUIDs) { 
          if (!_TaskResult  || aComm.IsCancel) {
            break;
          }
          MGroup _ParentGroup = (MGroup)BGroup.GetByIndex(_TargetDBHelper.Conn, _ParentUUID);
          {
            Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aModel.Indexs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 1 }, aItems => {
              DBKey _TDBKey = _TargetDBHelper.DBKey;
              long _UUID, _TGroupUUID;
              var _TGType = EDataType.SeniorHolography.TGType();
              foreach (long _UUIDIndex in aItems) {
                if (!_TaskResult || aComm.IsCancel) {
                  break;
                }
                MSeniorHolography _BItem = new MSeniorHolography();
                List<SqlWhere> _BWhere = new List<SqlWhere> { dal.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(0), _UUIDIndex) };
                // The item is read from the source database using the two columns in
                // _ValidColumns, and the loaded item is then handed to the copy command so its
                // values are written into the target.
                dal.SetValueByDB(_SourceDBHelper.Conn, _BItem, _BWhere, _ValidColumns.ToArray());
                _BItem.Tag = ETagType.Update;
                _BItem.LastUpdateTime = DateTime.Now;
                _TGroupUUID = _ParentGroup.UUID;
                _UUID = GuidFactory.GetGuid(aKey);
                _ = _TargetDBHelper.ExecuteNonQuery(dal.GetCopyCommand(_TargetDBHelper.Conn, _BItem.UUID, _TDBKey.Path, _TDBKey.Name, _TGType, _TGroupUUID, _UUID, _BItem));
                _GridAgent.Add(EDataType.SeniorHolography, _TGroupUUID, _UUID);
              }
            });
            // The tree status and touched-group set are updated once per parent group after all
            // its chunks finish, rather than once per item.
            _TreeStatus.Add(EDataType.SeniorHolography, _ParentGroup.UUID);
            _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
          }

        }
        if (EditorConfig.IgnoreRepeatCheck == (int)EIgnoreRepeatType.Valid) {
          if (_ParentDic.Count > 0) {
            RepeatValid(_TargetDBHelper.Conn, _ParentDic.Keys.ToList());
          }
        }
        if (aComm.IsCancel || !_TaskResult) {
          _TargetDBHelper.Rollback();
          return false;
        }
        _TargetDBHelper.Commit();
        _GridAgent.Commit();
        _TreeStatus.Commit();
        return true;
      } catch (Exception _Ex) {
        _TargetDBHelper.Rollback();
        App.Logging.LogContext.GetLogger().Print.Error(_Ex);
        return false;
      } finally {
        _TargetDBHelper.ReleaseWriter();
      }
    }
    #endregion
#endif

    /// <summary>
    /// 父分组粘贴
    /// </summary>
    /// <param name="aComm"></param>
    /// <param name="aConn"></param>
    /// <param name="aKey"></param>
    /// <param name="aGridAgent"></param>
    /// <param name="aTreeStatus"></param>
    /// <param name="aEditType"></param>
    /// <param name="aOldGroupUUID"></param>
    /// <param name="aNewPlanUUID"></param>
    /// <param name="aNewPlanID"></param>
    /// <param name="aNewGroupUUID"></param>
    /// <param name="aNewGroupID"></param>
    /// <returns></returns>
    #region [父组复制粘贴]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID) {
      // This method opens no transaction of its own; the caller owns the connection, transaction
      // and both factories, and must commit or roll back.
      try {
        if (aComm.IsCancel) {
          return false;
        }
        switch (aEditType) {
          case CopyCutPasteType.Copy:
            return ParentPaste4Copy(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
          case CopyCutPasteType.Cut:
            return ParentPaste4Cut(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
          // Any paste type other than Copy or Cut does nothing and counts as success.
          default:
            return true;
        }

      } catch (Exception _Ex) {
        App.Logging.LogContext.GetLogger().Print.Error(_Ex);
        return false;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool ParentPaste4Cut(TaskCommand aComm, DbConnection _BConn, DBKey aKey, GridIndexFactory _BGridAgent, TreeEditStatusFactory _TreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID) {
      try {
        if (aComm.IsCancel) {
          return false;
        }
        /// 设置查询列
        SqlColumn[] _SelectColumns = new SqlColumn[] {
                    new SqlColumn() {
                        ColumnName = JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(0), TableName=JW_SeniorHolography.TableName
                    },new SqlColumn() {
                        ColumnName = JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(1), TableName=JW_SeniorHolography.TableName
                    },new SqlColumn() {
                        ColumnName = JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(2), TableName=JW_SeniorHolography.TableName
                    },new SqlColumn() {
                        ColumnName = JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(3), TableName=JW_SeniorHolography.TableName
                    },new SqlColumn() {
                        ColumnName = JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(4), TableName=JW_SeniorHolography.TableName
                    },new SqlColumn() {
                        ColumnName = JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(5), TableName=JW_SeniorHolography.TableName
                    }
                };
        /// 设置更新列
        string[] _UpdateColumns = new string[] { JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(5), JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(6) };
        ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
        ///设置查询对象
        List<SqlWhere> _Wheres = new List<SqlWhere>();
        // All rows whose column 3 equals the old group are selected, so every item of that group
        // is pasted under the new plan and group.
        SqlWhere _Where = dal.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(3), aOldGroupUUID);
        _Wheres.Add(_Where);

        // The update and delete commands are built once with placeholder parameters and reused for
        // each row, with only the parameters reset per row.
        using (DbCommand _SelectComm = dal.GetSelectCommand(_BConn, _Wheres, null, null, _SelectColumns))
        using (DbCommand _UpdateCommand = dal.GetUpdateCommand(_BConn, 0, _UpdateColumns))
        using (DbCommand _DeleteCommand = dal.GetDeleteCommand(_BConn, 0))
        using (DbDataReader _DataReader = dal.ExecuteReader(_SelectComm)) {
          // A null reader means there is nothing to paste, and the method still returns true.
          if (_DataReader != null) {
            while (_DataReader.Read()) {
              // Returning on cancel leaves earlier rows already written on the caller's
              // connection; the caller decides whether to roll them back.
              if (aComm.IsCancel) {
                return false;
              }
              MSeniorHolography _BItem = new MSeniorHolography();
              //获取数据对象
              ReaderToModel(_DataReader, _BItem, _SelectColumns);
              long _UUID = GuidFactory.GetGuid(aKey);
              // The new row takes the new plan and group ids given by the caller, plus a freshly
              // issued id.
              DbCommand _InsertCommand = dal.GetCopyCommand(_BConn, _BItem.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, _UUID);
              _ = dal.ExecuteNonQuery(_InsertCommand);
              _BGridAgent.Add(EDataType.SeniorHolography, aNewGroupUUID, _UUID);
              _TreeStatus.Add(EDataType.SeniorHolography, aNewGroupUUID);
              _ParentDic[aNewGroupUUID] = aNewGroupUUID;
              //检查删除
              if (_BItem.Tag == ETagType.Add) {//新建后剪切
                _BGridAgent.Delete(EDataType.SeniorHolography, _BItem.UUID);
                //删除(由于this._DBHelper.Commit在Query后，删除很快造成影响，只写了Execute)
                dal.SetParameter(_DeleteCommand, JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(0), _BItem.UUID);
                _ = dal.ExecuteNonQuery(_DeleteCommand);
              } else {//更新新建的数据
                _BItem.Tag = ETagType.Update;
                _BItem.LastUpdateTime = DateTime.Now;
                dal.SetParameter(_UpdateCommand, JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(0), _BItem.UUID);
                dal.SetParameter(_UpdateCommand, _BItem, _UpdateColumns);
                _ = dal.ExecuteNonQuery(_UpdateCommand);
              }
              // The old group is recorded as touched whether the source row was deleted or
              // updated, so the tree refreshes it in both cases.
              _TreeStatus.Add(EDataType.SeniorHolography, _BItem.GroupUUID);
              _ParentDic[_BItem.GroupUUID] = _BItem.GroupUUID;
            }
          }
        }
        // This second check catches a cancel that came after the last row was read, before the
        // duplicate check runs.
        if (aComm.IsCancel) {
          return false;
        }
        if (EditorConfig.IgnoreRepeatCheck == (int)EIgnoreRepeatType.Valid) {
          if (_ParentDic.Count > 0) {
            RepeatValid(_BConn, _ParentDic.Keys.ToList());
          }
        }
        return true;
      } catch (Exception _Ex) {
        App.Logging.LogContext.GetLogger().Print.Error(_Ex);
        return false;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool ParentPaste4Copy(TaskCommand aComm, DbConnection _BConn, DBKey aKey, GridIndexFactory _BGridAgent, TreeEditStatusFactory _TreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID) {
      try {
        if (aComm.IsCancel) {
          return false;
        }
        // Only column 0 is selected, as the copy command needs just the source item's id.
        SqlColumn[] _SelectColumns = new SqlColumn[] {
                    new SqlColumn() {
                        ColumnName = JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(0), TableName=JW_SeniorHolography.TableName
                    }
                };
        ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
        List<SqlWhere> _Wheres = new List<SqlWhere>();
        SqlWhere _Where = dal.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn(3), aOldGroupUUID);
        _Wheres.Add(_Where);
        using (DbCommand _SelectComm = dal.GetSelectCommand(_BConn, _Wheres, null, null, _SelectColumns)) {
          using (DbDataReader _DataReader = dal.ExecuteReader(_SelectComm)) {
            if (_DataReader != null) {
              while (_DataReader.Read()) {
                if (aComm.IsCancel) {
                  return false;
                }
                MSeniorHolography _BItem = new MSeniorHolography();
                ReaderToModel(_DataReader, _BItem, _SelectColumns);
                long _UUID = GuidFactory.GetGuid(aKey);
                DbCommand _InsertCommand = dal.GetCopyCommand(_BConn, _BItem.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, _UUID);
                _ = dal.ExecuteNonQuery(_InsertCommand);
                _BGridAgent.Add(EDataType.SeniorHolography, aNewGroupUUID, _UUID);
                _TreeStatus.Add(EDataType.SeniorHolography, aNewGroupUUID);
                _ParentDic[aNewGroupUUID] = aNewGroupUUID;
              }
            }
          }
        }
        // A cancel after the loop skips the duplicate check and reports failure to the caller.
        if (aComm.IsCancel) {
          return false;
        }
        if (EditorConfig.IgnoreRepeatCheck == (int)EIgnoreRepeatType.Valid) {
          if (_ParentDic.Count > 0) {
            RepeatValid(_BConn, _ParentDic.Keys.ToList());
          }
        }
        return true;
      } catch (Exception _Ex) {
        App.Logging.LogContext.GetLogger().Print.Error(_Ex);
        return false;
      }
    }
    #endregion
  }

}

/*
 * Applies a bulk edit to SeniorPanorama rows in the editor database, in two near-identical
 * variants that differ only in the row filter (IsNeedUpdate versus IsNeedReplace) and in whether
 * backup mode keeps the row's old LocalStatus. Each variant resolves the affected UUIDs through
 * the grid index, reads those rows with one select, and for every row that passes the filter it
 * validates the row, merges the validation errors into the row's JSON LocalStatus, turns a Release
 * tag into Update, and writes the row back. In backup mode the write is a full insert; otherwise
 * it is an update of only the edited columns plus Tag and LocalStatus. Progress is reported to the
 * TaskCommand after each row, successes are counted into the shared AdvEditResult, and touched
 * groups go to the tree status factory. Cancellation or an exception stops the remaining rows,
 * while rows already written stay written.
 */
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using static Pro.Common.MyTools;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorPanorama
    {
        /// <summary>
        /// Runs the update variant: every row whose UUID comes from the grid index is checked with
        /// IsNeedUpdate and, if it qualifies, revalidated and written. The edited columns come from
        /// aData.Coloums, and aData.NeedBackup picks between full-row insert and column update. The
        /// method returns normally even when the work fails, because the inner delegate catches and
        /// logs the exception; callers only see the outcome through _EditResult.SuccessCount and
        /// aComm progress.
        /// </summary>
        private void AsyncUpdate(DBKey aKey, WordCommonEditModel aData, AdvEditResult _EditResult, TaskCommand aComm, DBHelper _DBHelper, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
        {
            //所有受影响的UUID
            List<long> allUuid = _GridAgent.GetUuids(aData.EditDataType, aData.GroupUUIDs, aData.UUIDs);

            // One timestamp is taken before the loop, so every row edited in this call gets the
            // same LastUpdateTime.
            DateTimeOffset currentTime = DateTimeOffset.UtcNow;
            DateTime _UpdateTime = currentTime.UtcDateTime;

            // Cleared by the catch block; it is checked before the select and before each row so
            // that no further rows are processed once a failure has been recorded.
            bool _TaskResult = true;
            // Only _TaskCurrentCount is advanced below; it counts skipped rows as well as written
            // ones, so progress reaches the number of rows read.
            int _TaskCurrentCount = 0, _TaskTotalCount = 0;

            // Stays null in backup mode, where the insert command writes the whole row instead of
            // a column list.
            List<string> _UpdateColumns = null;
            // For example, edited columns Height and Width give
            // ["Height","Width","Tag","LocalStatus"]; Tag and LocalStatus are appended because the
            // code below may change both on every written row.
            if (aData.NeedBackup == false)
            {
                _UpdateColumns = new List<string>();
                foreach (ColumnNameValue cell in aData.Coloums)
                {
                    _UpdateColumns.Add(cell.Name);
                }
                //这几个字段更新了,就增加需要上传的状态
                _UpdateColumns.Add(nameof(JW_SeniorPanorama.Tag));
                _UpdateColumns.Add(nameof(JW_SeniorPanorama.LocalStatus));
            }

            // The work is wrapped in a delegate that takes a UUID list, and it is invoked once at
            // the end with the full list on the calling thread.
            Action<List<long>> updateTask = delegate (List<long> taskUuid)
              {
                  try
                  {
                      if (!_TaskResult) return;
                      if (aComm.IsCancel) return;

                      List<SqlWhere> whereList = new List<SqlWhere>();
                      // One IN-style condition on UUID covering the whole list, so all affected
                      // rows come from a single select.
                      SqlWhere where = iDao.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                      whereList.Add(where);

                      DbCommand selectCmd = iDao.GetSelectCommand(_DBHelper.Conn, whereList);
                      DbCommand updateCmd = null;
                      // The command is built once and reused for every row, with only its
                      // parameters reset per row. An insert in backup mode, and in update mode an
                      // update limited to _UpdateColumns.
                      if (aData.NeedBackup) updateCmd = iDao.GetInsertCommand(_DBHelper.Conn);
                      else updateCmd = iDao.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                      // The tag command is disposed when the row loop ends; it is only executed in
                      // update mode and only when EditorConfig.IgnoreTagCheck is 0.
                      using (DbCommand tagCmd = iDao.GetDefaultTagCommand(_DBHelper.Conn))
                      {
                          using (DbDataReader DBReader = ((Editor.DalInterface.Basic.IBasic)dbAccess).ExecuteReader(selectCmd))
                          {
                              // A null reader is treated as no rows: nothing is written and no
                              // progress is reported.
                              if (DBReader != null)
                              {
                                  while (DBReader.Read())
                                  {
                                      // Checked again per row so cancellation takes effect between
                                      // rows; the rows already written before this point are not
                                      // rolled back.
                                      if (!_TaskResult) return;
                                      if (aComm.IsCancel) return;

                                      MSeniorPanorama data = new MSeniorPanorama();
                                      // Fresh model per row, filled from the current reader
                                      // position, so no values carry over between rows.
                                      ReaderToModel(DBReader, data, null);

                                      // Rows that fail IsNeedUpdate still advance progress but are
                                      // not written, not counted as successes and not added to the
                                      // tree status.
                                      if (!IsNeedUpdate(data, aData))
                                      {
                                          //不赋值本机状态
                                          Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                          aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                          continue;
                                      }

                                      // In backup mode the row is reset through SetAddDefault and
                                      // UpdateBak before validation. Unlike AsyncReplace,
                                      // LocalStatus is not saved and restored around these calls,
                                      // so the merge below starts from whatever value they leave.
                                      if (aData.NeedBackup)
                                      {
                                          //备份
                                          SetAddDefault(aKey, data);
                                          UpdateBak(data);
                                      }
                                      else
                                      {
                                          ////记录修改时间
                                          data.LastUpdateTime = _UpdateTime;
                                      }

                                      //验证数据
                                      List<ValidResult> results = ToValid(aKey, data, aData.Coloums, true);
                                      //根据错误信息生成错误状态描述
                                      List<LocalStatusModel> curError = null;
                                      // Each ValidResult becomes one LocalStatusModel carrying
                                      // just its column name and error code; with no results
                                      // curError stays null and the else branch below runs.
                                      if (results != null && results.Count > 0)
                                      {
                                          curError = new List<LocalStatusModel>();
                                          foreach (ValidResult valid in results)
                                          {
                                              LocalStatusModel local = new LocalStatusModel();
                                              local.ColumnName = valid.ColumnName;
                                              local.ErrorCode = valid.ErrorCode;
                                              curError.Add(local);
                                          }
                                      }

                                      //合并错误信息
                                      List<LocalStatusModel> oldError = Editor.Domain.Common.JsonHelper.Deserialize<List<LocalStatusModel>>(data.LocalStatus);
                                      // Worked example: old LocalStatus holds errors for columns A
                                      // and B, only A was edited, and validation reports A with
                                      // code X; the old A entry is removed and the new one
                                      // appended, giving [B, A(X)]. If validation passes instead,
                                      // the result is [B].
                                      if (curError != null && curError.Count > 0)
                                      {
                                          // With no stored errors the current errors simply become
                                          // the new list; there is nothing to strip.
                                          if (oldError == null) oldError = new List<LocalStatusModel>();
                                          else
                                          {
                                              //先删除全部编辑过的数据错误
                                              oldError.RemoveAll((e) =>
                                              {
                                                  // Entries are matched against aData.Coloums by
                                                  // column name, so errors on columns that were not
                                                  // part of this edit are kept.
                                                  return aData.Coloums.Contains(e.ColumnName);
                                              });
                                          }
                                          //无论是否有错,都加上数据
                                          oldError.AddRange(curError);
                                      }
                                      else
                                      {
                                          //有旧数据,但是校验全部通过,去掉旧数据
                                          if (oldError != null)
                                          {
                                              // Same removal as above but nothing is added back,
                                              // so a clean validation clears only the edited
                                              // columns' errors.
                                              oldError.RemoveAll((e) =>
                                              {
                                                  return aData.Coloums.Contains(e.ColumnName);
                                              });
                                          }
                                      }

                                      // An empty merge result is stored as an empty string rather
                                      // than "[]", e.g. old errors only on A, A edited and now
                                      // valid, gives "".
                                      if (oldError == null || oldError.Count == 0) data.LocalStatus = "";
                                      else data.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(oldError);
                                      //如果是云端数据,则设置为修改数据
                                      if (data.Tag == ETagType.Release) data.Tag = ETagType.Update;

                                      // Backup mode binds every field of the model to the insert
                                      // command; the update branch binds only the listed columns
                                      // plus the UUID key.
                                      if (aData.NeedBackup)
                                      {
                                          //插入或替换
                                          iDao.SetParameter(updateCmd, data);
                                          ((Editor.DalInterface.Basic.IBasic)dbAccess).ExecuteNonQuery(updateCmd);
                                      }
                                      else
                                      {
                                          //更新传入的字段
                                          ((Editor.DalInterface.Basic.IBasic)dbAccess).SetParameter(updateCmd, "UUID", data.UUID);
                                          // Tag and LocalStatus are included here through
                                          // _UpdateColumns, which is how the Release to Update
                                          // change and the merged errors reach the database.
                                          iDao.SetParameter(updateCmd, data, _UpdateColumns.ToArray());
                                          ((Editor.DalInterface.Basic.IBasic)dbAccess).ExecuteNonQuery(updateCmd);

                                          //插入或替换本机数据状态
                                          if (EditorConfig.IgnoreTagCheck == 0)
                                          {
                                              ((Editor.DalInterface.Basic.IBasic)dbAccess).SetParameter(tagCmd, "UUID", data.UUID);
                                              ((Editor.DalInterface.Basic.IBasic)dbAccess).ExecuteNonQuery(tagCmd);
                                          }
                                      }

                                      // Only backup mode registers the row in the grid index,
                                      // since its insert command writes the whole row.
                                      if (aData.NeedBackup)
                                      {
                                          _GridAgent.Add(EDataType.SeniorPanorama, data.GroupUUID, data.UUID);
                                      }
                                      // The group is marked in the tree status for every written
                                      // row in both modes.
                                      _TreeStatus.Add(EDataType.SeniorPanorama, data.GroupUUID);

                                      Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                      aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                      // Counted only after the writes have executed, so a row
                                      // whose write throws is not included in the success count.
                                      Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                  }
                              }
                          }
                      }
                  }
                  catch (Exception ex)
                  {
                      // The exception is logged and swallowed here, which ends the remaining rows
                      // and leaves the method returning normally.
                      App.Logging.LogContext.GetLogger().Print.Error(ex);
                      _TaskResult = false;
                  }
              };
            // Single synchronous call; allUuid may be empty, in which case the select has an empty
            // UUID list to match.
            updateTask(allUuid);
        }

        /// <summary>
        /// Runs the replace variant, which follows the same read, validate, merge and write path as
        /// AsyncUpdate. Rows are chosen by IsNeedReplace instead of IsNeedUpdate, and in backup
        /// mode the row's existing LocalStatus is kept across SetAddDefault and UpdateBak.
        /// </summary>
        private void AsyncReplace(DBKey aKey, WordCommonEditModel aData, AdvEditResult _EditResult, TaskCommand aComm, DBHelper _DBHelper, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
        {
            //所有受影响的UUID
            List<long> allUuid = _GridAgent.GetUuids(aData.EditDataType, aData.GroupUUIDs, aData.UUIDs);

            // A single timestamp shared by all rows written in this call.
            DateTimeOffset currentTime = DateTimeOffset.UtcNow;
            DateTime _UpdateTime = currentTime.UtcDateTime;

            bool _TaskResult = true;
            int _TaskCurrentCount = 0, _TaskTotalCount = 0;

            // Built exactly as in AsyncUpdate: the edited column names followed by Tag and
            // LocalStatus, or null in backup mode.
            List<string> _UpdateColumns = null;
            if (aData.NeedBackup == false)
            {
                _UpdateColumns = new List<string>();
                foreach (ColumnNameValue cell in aData.Coloums)
                {
                    _UpdateColumns.Add(cell.Name);
                }
                //这几个字段更新了,就增加需要上传的状态
                _UpdateColumns.Add(nameof(JW_SeniorPanorama.Tag));
                _UpdateColumns.Add(nameof(JW_SeniorPanorama.LocalStatus));
            }

            // Same structure as updateTask; stopping, counting and error handling behave
            // identically.
            Action<List<long>> replaceTask = delegate (List<long> taskUuid)
              {
                  try
                  {
                      if (!_TaskResult) return;
                      if (aComm.IsCancel) return;

                      List<SqlWhere> whereList = new List<SqlWhere>();
                      SqlWhere where = iDao.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                      whereList.Add(where);

                      DbCommand selectCmd = iDao.GetSelectCommand(_DBHelper.Conn, whereList);
                      DbCommand updateCmd = null;
                      if (aData.NeedBackup) updateCmd = iDao.GetInsertCommand(_DBHelper.Conn);
                      else updateCmd = iDao.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                      using (DbCommand tagCmd = iDao.GetDefaultTagCommand(_DBHelper.Conn))
                      {
                          using (DbDataReader DBReader = ((Editor.DalInterface.Basic.IBasic)dbAccess).ExecuteReader(selectCmd))
                          {
                              if (DBReader != null)
                              {
                                  while (DBReader.Read())
                                  {
                                      if (!_TaskResult) return;
                                      if (aComm.IsCancel) return;

                                      MSeniorPanorama data = new MSeniorPanorama();
                                      ReaderToModel(DBReader, data, null);

                                      // Rows that fail IsNeedReplace only advance progress; they
                                      // are not written or counted as successes.
                                      if (!IsNeedReplace(data, aData))
                                      {
                                          Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                          aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                          continue;
                                      }

                                      // LocalStatus is captured before the backup reset and put
                                      // back afterwards, so errors stored for unedited columns are
                                      // still present for the merge below.
                                      if (aData.NeedBackup)
                                      {
                                          //备份,保留原有的本机状态
                                          string oldStatus = data.LocalStatus;
                                          SetAddDefault(aKey, data);
                                          UpdateBak(data);
                                          // Restored after UpdateBak, so the merge starts from the
                                          // row's stored LocalStatus whatever those two calls did
                                          // to it.
                                          data.LocalStatus = oldStatus;
                                      }
                                      else
                                      {
                                          //记录修改时间
                                          data.LastUpdateTime = _UpdateTime;
                                      }

                                      //验证数据
                                      List<ValidResult> results = ToValid(aKey, data, aData.Coloums, true);
                                      //根据错误信息生成错误状态描述
                                      List<LocalStatusModel> curError = null;
                                      // Validation results become column name and error code pairs
                                      // exactly as in AsyncUpdate.
                                      if (results != null && results.Count > 0)
                                      {
                                          curError = new List<LocalStatusModel>();
                                          foreach (ValidResult valid in results)
                                          {
                                              LocalStatusModel local = new LocalStatusModel();
                                              local.ColumnName = valid.ColumnName;
                                              local.ErrorCode = valid.ErrorCode;
                                              curError.Add(local);
                                          }
                                      }

                                      //合并错误信息
                                      List<LocalStatusModel> oldError = Editor.Domain.Common.JsonHelper.Deserialize<List<LocalStatusModel>>(data.LocalStatus);
                                      // Same merge rule: errors on edited columns are replaced by
                                      // the current errors, or just removed when validation
                                      // passes, while other columns' errors remain.
                                      if (curError != null && curError.Count > 0)
                                      {
                                          if (oldError == null) oldError = new List<LocalStatusModel>();
                                          else
                                          {
                                              //先删除全部编辑过的数据错误
                                              oldError.RemoveAll((e) =>
                                              {
                                                  return aData.Coloums.Contains(e.ColumnName);
                                              });
                                          }
                                          //无论是否有错,都加上数据
                                          oldError.AddRange(curError);
                                      }
                                      else
                                      {
                                          //有旧数据,但是校验全部通过,去掉旧数据
                                          if (oldError != null)
                                          {
                                              oldError.RemoveAll((e) =>
                                              {
                                                  return aData.Coloums.Contains(e.ColumnName);
                                              });
                                          }
                                      }

                                      // An empty merged list is written as an empty string, not as
                                      // serialized JSON.
                                      if (oldError == null || oldError.Count == 0) data.LocalStatus = "";
                                      else data.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(oldError);
                                      //如果是云端数据,则设置为修改数据
                                      if (data.Tag == ETagType.Release) data.Tag = ETagType.Update;

                                      // Backup mode writes the whole model through the insert
                                      // command; update mode writes only _UpdateColumns keyed by
                                      // UUID and then runs the tag command unless
                                      // EditorConfig.IgnoreTagCheck is nonzero.
                                      if (aData.NeedBackup)
                                      {
                                          //插入或替换
                                          iDao.SetParameter(updateCmd, data);
                                          ((Editor.DalInterface.Basic.IBasic)dbAccess).ExecuteNonQuery(updateCmd);
                                      }
                                      else
                                      {
                                          //更新传入的字段
                                          ((Editor.DalInterface.Basic.IBasic)dbAccess).SetParameter(updateCmd, "UUID", data.UUID);
                                          iDao.SetParameter(updateCmd, data, _UpdateColumns.ToArray());
                                          ((Editor.DalInterface.Basic.IBasic)dbAccess).ExecuteNonQuery(updateCmd);

                                          //插入或替换本机数据状态
                                          if (EditorConfig.IgnoreTagCheck == 0)
                                          {
                                              ((Editor.DalInterface.Basic.IBasic)dbAccess).SetParameter(tagCmd, "UUID", data.UUID);
                                              ((Editor.DalInterface.Basic.IBasic)dbAccess).ExecuteNonQuery(tagCmd);
                                          }
                                      }

                                      // As in AsyncUpdate, only backup mode adds the row to the
                                      // grid index, while the tree status is marked in both modes.
                                      if (aData.NeedBackup)
                                      {
                                          _GridAgent.Add(EDataType.SeniorPanorama, data.GroupUUID, data.UUID);
                                      }
                                      _TreeStatus.Add(EDataType.SeniorPanorama, data.GroupUUID);

                                      Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                      aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                      // Incremented after the writes succeed, so SuccessCount
                                      // counts only rows actually written.
                                      Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                  }
                              }
                          }
                      }
                  }
                  catch (Exception ex)
                  {
                      // Logged and swallowed; the flag stops further rows, and the caller is not
                      // told through an exception.
                      App.Logging.LogContext.GetLogger().Print.Error(ex);
                      _TaskResult = false;
                  }
              };
            // Invoked once, synchronously, with every affected UUID.
            replaceTask(allUuid);
        }
    }
}

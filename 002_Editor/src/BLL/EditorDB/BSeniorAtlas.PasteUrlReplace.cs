using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAtlas
    {
        /// <summary>
        /// Moves every image-set creative of aOldGroupUUID into the new group inside the same
        /// database. Each row is copied under a fresh UUID from GuidFactory. The source row is then
        /// deleted if its Tag is New, and otherwise kept and retagged Update. Returns false on
        /// cancel or on any exception, and rows handled before that point stay written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ParentPaste_Cut_SameKey(
          Editor.Domain.Common.TaskCommand aComm,
          DbConnection aConn,
          Editor.Domain.Common.DBKey aKey,
          Editor.BLL.Factory.GridIndexFactory aGridAgent,
          Editor.BLL.Factory.TreeEditStatusFactory aTreeStatus,
          long aOldGroupUUID,
          long aNewPlanUUID,
          long aNewPlanID,
          long aNewGroupUUID,
          long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                    return false;
                // Only these six columns are read, because the copy itself is done in SQL by
                // GetCopyCommand from the source UUID. The model needs just the UUID, the Tag that
                // decides delete or retag, and the GroupUUID for the status and repeat
                // bookkeeping.
                Editor.Domain.SQL.Model.SqlColumn[] aColumns = new Editor.Domain.SQL.Model.SqlColumn[6]
                {
          new Editor.Domain.SQL.Model.SqlColumn()
          {
            ColumnName = "UUID",
            TableName = Editor.Domain.EditorDB.JW_SeniorAtlas.TableName
          },
          new Editor.Domain.SQL.Model.SqlColumn()
          {
            ColumnName = "PlanUUID",
            TableName = Editor.Domain.EditorDB.JW_SeniorAtlas.TableName
          },
          new Editor.Domain.SQL.Model.SqlColumn()
          {
            ColumnName = "PlanID",
            TableName = Editor.Domain.EditorDB.JW_SeniorAtlas.TableName
          },
          new Editor.Domain.SQL.Model.SqlColumn()
          {
            ColumnName = "GroupUUID",
            TableName = Editor.Domain.EditorDB.JW_SeniorAtlas.TableName
          },
          new Editor.Domain.SQL.Model.SqlColumn()
          {
            ColumnName = "GroupID",
            TableName = Editor.Domain.EditorDB.JW_SeniorAtlas.TableName
          },
          new Editor.Domain.SQL.Model.SqlColumn()
          {
            ColumnName = "Tag",
            TableName = Editor.Domain.EditorDB.JW_SeniorAtlas.TableName
          }
                };
                // Only Tag and LastUpdateTime are written back to a source row that is kept, so
                // its other columns stay as they were.
                string[] aUpdateColumns = new string[2]
                {
          "Tag",
          "LastUpdateTime"
                };
                // Used as a set of distinct group UUIDs; key and value are always equal. Both the
                // new group and each source row's group are recorded, so the repeat check covers
                // the destination and the group left behind.
                ConcurrentDictionary<long, long> concurrentDictionary = new ConcurrentDictionary<long, long>();
                List<Editor.Domain.SQL.Model.SqlWhere> aWheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
                Editor.Domain.SQL.Model.SqlWhere whereEqual = BSeniorAtlas._Interface.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "GroupUUID", (object)aOldGroupUUID);
                aWheres.Add(whereEqual);
                using (DbCommand selectCommand = BSeniorAtlas._Interface.GetSelectCommand(aConn, aWheres, (List<Editor.Domain.SQL.Model.SqlSort>)null, (List<Editor.Domain.SQL.Model.SqlGroup>)null, aColumns))
                {
                    // The update and delete commands are built once with a 0 placeholder UUID and
                    // reused for every row, with the real UUID set as a parameter each time.
                    using (DbCommand updateCommand = BSeniorAtlas._Interface.GetUpdateCommand(aConn, 0L, aUpdateColumns))
                    {
                        using (DbCommand aIDelete = BSeniorAtlas._Interface.GetDeleteCommand(aConn, 0L))
                        {
                            using (DbDataReader aSource = ((Editor.DalInterface.Basic.IBasic)BSeniorAtlas._Interface).ExecuteReader(selectCommand))
                            {
                                if (aSource != null)
                                {
                                    while (aSource.Read())
                                    {
                                        // Cancel is checked per row, so a cancelled run can stop
                                        // with only part of the group moved.
                                        if (aComm.IsCancel)
                                            return false;
                                        Editor.Domain.EditorDB.MSeniorAtlas aModel = new Editor.Domain.EditorDB.MSeniorAtlas();
                                        BSeniorAtlas.ReaderToModel(aSource, aModel, aColumns);
                                        // Each copy gets its own new UUID, drawn for aKey's
                                        // database so it cannot clash with the source row that is
                                        // still present.
                                        long guid = Editor.BLL.Factory.GuidFactory.GetGuid(aKey);
                                        DbCommand copyCommand = BSeniorAtlas._Interface.GetCopyCommand(aConn, ((Editor.Domain.EditorDB.JW_SeniorAtlas)aModel).UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, guid);
                                        ((Editor.DalInterface.Basic.IBasic)BSeniorAtlas._Interface).ExecuteNonQuery(copyCommand);
                                        aGridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorAtlas, aNewGroupUUID, guid);
                                        aTreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorAtlas, aNewGroupUUID);
                                        concurrentDictionary[aNewGroupUUID] = aNewGroupUUID;
                                        // A row tagged New is dropped both from the table and from
                                        // the grid index, instead of being retagged. Every other
                                        // Tag becomes Update with the current time.
                                        if (((Editor.Domain.EditorDB.JW_SeniorAtlas)aModel).Tag == Editor.Domain.CommEnum.ETagType.Add)
                                        {
                                            aGridAgent.Delete(Editor.Domain.CommEnum.EDataType.SeniorAtlas, ((Editor.Domain.EditorDB.JW_SeniorAtlas)aModel).UUID);
                                            ((Editor.DalInterface.Basic.IBasic)BSeniorAtlas._Interface).SetParameter(aIDelete, "UUID", (object)((Editor.Domain.EditorDB.JW_SeniorAtlas)aModel).UUID);
                                            ((Editor.DalInterface.Basic.IBasic)BSeniorAtlas._Interface).ExecuteNonQuery(aIDelete);
                                        }
                                        else
                                        {
                                            ((Editor.Domain.EditorDB.JW_SeniorAtlas)aModel).Tag = Editor.Domain.CommEnum.ETagType.Update;
                                            ((Editor.Domain.EditorDB.JW_SeniorAtlas)aModel).LastUpdateTime = System.DateTime.Now;
                                            ((Editor.DalInterface.Basic.IBasic)BSeniorAtlas._Interface).SetParameter(updateCommand, "UUID", (object)((Editor.Domain.EditorDB.JW_SeniorAtlas)aModel).UUID);
                                            BSeniorAtlas._Interface.SetParameter(updateCommand, (Editor.Domain.EditorDB.JW_SeniorAtlas)aModel, aUpdateColumns);
                                            ((Editor.DalInterface.Basic.IBasic)BSeniorAtlas._Interface).ExecuteNonQuery(updateCommand);
                                        }
                                        // The old group's tree status is marked too, because it
                                        // lost or changed a child.
                                        aTreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorAtlas, ((Editor.Domain.EditorDB.JW_SeniorAtlas)aModel).GroupUUID);
                                        concurrentDictionary[((Editor.Domain.EditorDB.JW_SeniorAtlas)aModel).GroupUUID] = ((Editor.Domain.EditorDB.JW_SeniorAtlas)aModel).GroupUUID;
                                    }
                                }
                            }
                        }
                    }
                }
                if (aComm.IsCancel)
                    return false;
                // IgnoreRepeatCheck equal to 0 means the duplicate check runs. It is skipped when
                // no row was read, so an empty source group causes no check.
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0)
                {
                    if (concurrentDictionary.Count > 0)
                        BSeniorAtlas.RepeatValid(aConn, concurrentDictionary.Keys.ToList<long>());
                }
                return true;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error((object)ex);
                return false;
            }
        }
        /// <summary>
        /// Copies every creative of aOldGroupUUID into the new group in the same database, each
        /// under a new UUID. Source rows are left untouched. Returns false on cancel or on an
        /// exception, and copies already inserted remain.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ParentPaste_Copy_SameKey(
          Editor.Domain.Common.TaskCommand aComm,
          DbConnection aConn,
          Editor.Domain.Common.DBKey aKey,
          Editor.BLL.Factory.GridIndexFactory aGridAgent,
          Editor.BLL.Factory.TreeEditStatusFactory aTreeStatus,
          long aOldGroupUUID,
          long aNewPlanUUID,
          long aNewPlanID,
          long aNewGroupUUID,
          long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                    return false;
                // Only the UUID is read, because GetCopyCommand copies the rest of the row in SQL
                // from that UUID.
                Editor.Domain.SQL.Model.SqlColumn[] aColumns = new Editor.Domain.SQL.Model.SqlColumn[1]
                {
          new Editor.Domain.SQL.Model.SqlColumn()
          {
            ColumnName = "UUID",
            TableName = Editor.Domain.EditorDB.JW_SeniorAtlas.TableName
          }
                };
                // Set of distinct destination group UUIDs for the repeat check. Only the new group
                // is added, since the source group does not change.
                ConcurrentDictionary<long, long> concurrentDictionary = new ConcurrentDictionary<long, long>();
                List<Editor.Domain.SQL.Model.SqlWhere> aWheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
                Editor.Domain.SQL.Model.SqlWhere whereEqual = BSeniorAtlas._Interface.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "GroupUUID", (object)aOldGroupUUID);
                aWheres.Add(whereEqual);
                using (DbCommand selectCommand = BSeniorAtlas._Interface.GetSelectCommand(aConn, aWheres, (List<Editor.Domain.SQL.Model.SqlSort>)null, (List<Editor.Domain.SQL.Model.SqlGroup>)null, aColumns))
                {
                    using (DbDataReader aSource = ((Editor.DalInterface.Basic.IBasic)BSeniorAtlas._Interface).ExecuteReader(selectCommand))
                    {
                        if (aSource != null)
                        {
                            while (aSource.Read())
                            {
                                if (aComm.IsCancel)
                                    return false;
                                Editor.Domain.EditorDB.MSeniorAtlas aModel = new Editor.Domain.EditorDB.MSeniorAtlas();
                                BSeniorAtlas.ReaderToModel(aSource, aModel, aColumns);
                                long guid = Editor.BLL.Factory.GuidFactory.GetGuid(aKey);
                                DbCommand copyCommand = BSeniorAtlas._Interface.GetCopyCommand(aConn, ((Editor.Domain.EditorDB.JW_SeniorAtlas)aModel).UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, guid);
                                ((Editor.DalInterface.Basic.IBasic)BSeniorAtlas._Interface).ExecuteNonQuery(copyCommand);
                                aGridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorAtlas, aNewGroupUUID, guid);
                                aTreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorAtlas, aNewGroupUUID);
                                concurrentDictionary[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }
                if (aComm.IsCancel)
                    return false;
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0)
                {
                    if (concurrentDictionary.Count > 0)
                        BSeniorAtlas.RepeatValid(aConn, concurrentDictionary.Keys.ToList<long>());
                }
                return true;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error((object)ex);
                return false;
            }
        }
        /// <summary>
        /// Copies creatives between two account databases. Rows are read in full from aSourceKey's
        /// connection and inserted through aTargetKey's connection. A server-side copy cannot span
        /// the two files, so each row is rebuilt in memory, given defaults for the target account,
        /// and revalidated before insert.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentPaste_Copy_DiffKey(
          Editor.Domain.Common.TaskCommand aComm,
          Editor.Domain.Common.DBKey aTargetKey,
          Editor.Domain.Common.DBKey aSourceKey,
          Editor.BLL.Factory.GridIndexFactory aGridAgent,
          Editor.BLL.Factory.TreeEditStatusFactory aTreeStatus,
          long aOldGroupUUID,
          long aNewPlanUUID,
          long aNewPlanID,
          long aNewGroupUUID,
          long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                    return false;
                Editor.BLL.Factory.DBHelper dbHelper1 = new Editor.BLL.Factory.DBHelper(aSourceKey);
                Editor.BLL.Factory.DBHelper dbHelper2 = new Editor.BLL.Factory.DBHelper(aTargetKey);
                List<string> aValidValuesColumns = new List<string>()
        {
          "TargetURL"
        };
                // The tracking-parameter template is built from the target key, so copied links
                // get the target account's parameter, not the source's.
                string aTemplateXLParameter = string.Format(Editor.Domain.Config.DafaultValueConfig.DefaultXLPara, (object)aTargetKey.Key);
                ConcurrentDictionary<long, long> concurrentDictionary = new ConcurrentDictionary<long, long>();
                // One insert command on the target connection is reused for every row; each row's
                // values are bound through SetParameter.
                DbCommand insertCommand = BSeniorAtlas._Interface.GetInsertCommand(dbHelper2.Conn);
                List<Editor.Domain.SQL.Model.SqlWhere> aWheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
                Editor.Domain.SQL.Model.SqlWhere whereEqual = BSeniorAtlas._Interface.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "GroupUUID", (object)aOldGroupUUID);
                aWheres.Add(whereEqual);
                // An empty column array selects every column, because the whole row has to be
                // rebuilt on the target side.
                using (DbCommand selectCommand = BSeniorAtlas._Interface.GetSelectCommand(dbHelper1.Conn, aWheres, (List<Editor.Domain.SQL.Model.SqlSort>)null, (List<Editor.Domain.SQL.Model.SqlGroup>)null, new Editor.Domain.SQL.Model.SqlColumn[0]))
                {
                    using (DbDataReader aSource = ((Editor.DalInterface.Basic.IBasic)BSeniorAtlas._Interface).ExecuteReader(selectCommand))
                    {
                        if (aSource != null)
                        {
                            while (aSource.Read())
                            {
                                if (aComm.IsCancel)
                                    return false;
                                Editor.Domain.EditorDB.MSeniorAtlas aModel = new Editor.Domain.EditorDB.MSeniorAtlas();
                                // A null column list makes ReaderToModel fill the model from every
                                // column in the reader.
                                BSeniorAtlas.ReaderToModel(aSource, aModel, null);
                                ((Editor.Domain.EditorDB.JW_SeniorAtlas)aModel).GroupID = aNewGroupID;
                                ((Editor.Domain.EditorDB.JW_SeniorAtlas)aModel).GroupUUID = aNewGroupUUID;
                                ((Editor.Domain.EditorDB.JW_SeniorAtlas)aModel).PlanID = aNewPlanID;
                                ((Editor.Domain.EditorDB.JW_SeniorAtlas)aModel).PlanUUID = aNewPlanUUID;
                                // Parent ids are overwritten before SetAddDefault and validation,
                                // so both see the destination plan and group.
                                BSeniorAtlas.SetAddDefault(aTargetKey, aModel);
                                // Only TargetURL and ShowURL are revalidated for the target
                                // account. Their old LocalStatus entries are replaced by these
                                // fresh results, and entries for other columns are kept.
                                List<string> _Cols = new List<string>()
                                {
                  "TargetURL",
                  "ShowURL"
                                };
                                List<Editor.Domain.Error.ValidResult> validResults = BSeniorAtlas.ToValid(aTargetKey, aModel, _Cols, true);
                                List<Editor.Domain.Common.LocalStatusModel> source = new List<Editor.Domain.Common.LocalStatusModel>();
                                if (validResults != null && validResults.Count > 0)
                                {
                                    foreach (Editor.Domain.Error.ValidResult current in validResults)
                                    {
                                        source.Add(new Editor.Domain.Common.LocalStatusModel()
                                        {
                                            ColumnName = current.ColumnName,
                                            ErrorCode = current.ErrorCode
                                        });
                                    }
                                }
                                // Merge rule: with new errors, the stale entries for the two URL
                                // columns are removed and the new ones are appended. A null status
                                // becomes a list holding just the new errors. With no errors, only
                                // the stale URL entries are removed.
                                List<Editor.Domain.Common.LocalStatusModel> aNewInfor = Editor.Domain.Common.JsonHelper.Deserialize<List<Editor.Domain.Common.LocalStatusModel>>(((Editor.Domain.EditorDB.JW_SeniorAtlas)aModel).LocalStatus);
                                if (source != null && source.Count > 0)
                                {
                                    if (aNewInfor == null)
                                        aNewInfor = new List<Editor.Domain.Common.LocalStatusModel>();
                                    else
                                        aNewInfor.RemoveAll(x => _Cols.Contains(x.ColumnName));
                                    aNewInfor.AddRange((IEnumerable<Editor.Domain.Common.LocalStatusModel>)source);
                                }
                                else if (aNewInfor != null)
                                    aNewInfor.RemoveAll(x => _Cols.Contains(x.ColumnName));
                                string str;
                                // An empty list is stored as an empty string, not as serialized
                                // "[]".
                                if (aNewInfor == null || aNewInfor.Count == 0)
                                {
                                    str = "";
                                }
                                else
                                {
                                    str = Editor.Domain.Common.JsonHelper.SerializeObject((object)aNewInfor);
                                }
                                ((Editor.Domain.EditorDB.JW_SeniorAtlas)aModel).LocalStatus = str;
                                // Runs after validation, so the tracking parameter is applied to
                                // the TargetURL that was just checked.
                                BSeniorAtlas.UpdateTrackPara(aTargetKey, aModel, aValidValuesColumns, aTemplateXLParameter);
                                BSeniorAtlas._Interface.SetParameter(insertCommand, (Editor.Domain.EditorDB.JW_SeniorAtlas)aModel);
                                ((Editor.DalInterface.Basic.IBasic)BSeniorAtlas._Interface).ExecuteNonQuery(insertCommand);
                                // The grid index is given the UUID the model holds after
                                // SetAddDefault, which is the value just inserted.
                                aGridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorAtlas, aNewGroupUUID, ((Editor.Domain.EditorDB.JW_SeniorAtlas)aModel).UUID);
                                aTreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorAtlas, aNewGroupUUID);
                                concurrentDictionary[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }
                if (aComm.IsCancel)
                    return false;
                // The repeat check runs against the target database, where the new rows live.
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0)
                {
                    if (concurrentDictionary.Count > 0)
                        BSeniorAtlas.RepeatValid(dbHelper2.Conn, concurrentDictionary.Keys.ToList<long>());
                }
                return true;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error((object)ex);
                return false;
            }
        }
        // Written for another data layer: ISeniorAtlas.Get/Update over the whole model, an ETagType.Old,
        // TaskCommand.DefaultPrint and TreeEditStatusFactory.Print; nothing in the first commit calls it
        // (URLEditFun below is its row step).
#if BSENIORATLAS_MODEL_UPDATE
        /// <summary>
        /// Applies one URL edit to every selected creative inside a single transaction. A missing
        /// UUID, an exception or a cancel rolls back every change; otherwise everything commits
        /// together, and tree status is committed only after the database commit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Editor.Domain.Common.AdvEditResult URLEdit(
          Editor.Domain.Common.TaskCommand aComm,
          Editor.Domain.Common.DBKey aKey,
          List<long> aSelectedUuid,
          Editor.Domain.Common.URLEditModel aData)
        {
            Editor.BLL.Factory.DBHelper _DBHelper = new Editor.BLL.Factory.DBHelper(aKey);
            _DBHelper.BeginTransaction();
            Editor.BLL.Factory.TreeEditStatusFactory treeEditStatusFactory = new Editor.BLL.Factory.TreeEditStatusFactory(aKey);
            Editor.Domain.Common.AdvEditResult _Result = new Editor.Domain.Common.AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _Result.Result = false;
                    return _Result;
                }
                // Tag and the two time columns are always written, then the edited columns from
                // aData.Coloums.
                List<string> _Parameters = new List<string>()
        {
          "Tag",
          "UpdateTime",
          "LastUpdateTime"
        };
                _Parameters.AddRange((IEnumerable<string>)aData.Coloums);
                DateTime _UpdateTime = DateTime.Now;
                // The split list is processed in parallel batches of EditorConfig.TaskCount.
                // _TaskResult is shared across batches: once one sets it false, every batch stops
                // at its next check.
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach<List<long>>(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, Editor.Domain.Config.EditorConfig.TaskCount), (Action<List<long>>)(aItems =>
                {
                    if (aComm.IsCancel || !_TaskResult)
                        return;
                    foreach (long aUUID in aItems)
                    {
                        if (aComm.IsCancel || !_TaskResult)
                            break;
                        try
                        {
                            Editor.Domain.EditorDB.MSeniorAtlas o1 = BSeniorAtlas._Interface.Get(_DBHelper.Conn, aUUID);
                            if (o1 != null)
                            {
                                // Only Old rows move to Update. New or already Update rows keep
                                // their Tag, so a row never synced stays New.
                                if (Editor.Domain.CommEnum.ETagType.Old == ((Editor.Domain.EditorDB.JW_SeniorAtlas)o1).Tag)
                                {
                                    ((Editor.Domain.EditorDB.JW_SeniorAtlas)o1).Tag = Editor.Domain.CommEnum.ETagType.Update;
                                    ((Editor.Domain.EditorDB.JW_SeniorAtlas)o1).LastUpdateTime = _UpdateTime;
                                }
                                // A row is written only when URLEditFun reports a change. Its Tag
                                // change alone is not saved when no URL changed.
                                if (BSeniorAtlas.URLEditFun(o1, aData))
                                    BSeniorAtlas._Interface.Update(_DBHelper.Conn, (Editor.Domain.EditorDB.JW_SeniorAtlas)o1, _Parameters.ToArray());
                                _TaskCurrentCount++;
                                treeEditStatusFactory.Print.Info(string.Format("{0} {1}/{2} UUID:{3}", (object)"SeniorAtlas", (object)_TaskCurrentCount, (object)_TaskTotalCount, (object)aUUID), aComm.DefaultPrint == 1);
                            }
                            else
                            {
                                // A selected UUID with no row fails the whole edit, and the
                                // transaction is rolled back below.
                                _TaskResult = false;
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A per-row exception does not leave the loop at once; the next
                            // _TaskResult check stops it.
                            _TaskResult = false;
                            App.Logging.LogContext.GetLogger().Print.Error((object)ex);
                        }
                    }
                }));
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _Result.Result = false;
                    return _Result;
                }
                _DBHelper.Commit();
                treeEditStatusFactory.Commit();
                _Result.Result = true;
                return _Result;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error((object)ex);
                _Result.Result = false;
                return _Result;
            }
            finally
            {
                // Runs on every path, including the early cancel return, so the writer held by
                // this DBHelper is always released.
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        /// <summary>
        /// Applies the URL edit to each requested column of the model in place and returns true if
        /// any column changed. Unknown column names are ignored. On an exception it logs, and
        /// returns whatever was set so far, so the model may be partly edited.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool URLEditFun(Editor.Domain.EditorDB.MSeniorAtlas aSource, Editor.Domain.Common.URLEditModel aModel)
        {
            bool flag = false;
            try
            {
                foreach (string coloum in aModel.Coloums)
                {
                    switch (coloum)
                    {
                        case "ShowURL":
                            // With IsSkipNull set, an empty or null URL is left as it is rather
                            // than edited.
                            if (!aModel.IsSkipNull || !string.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAtlas)aSource).ShowUrl))
                            {
                                Editor.Domain.Common.URLEditResult common = Editor.Domain.Common.URLEditHelper.URLEdit(((Editor.Domain.EditorDB.JW_SeniorAtlas)aSource).ShowUrl, aModel);
                                if (common.Result)
                                {
                                    ((Editor.Domain.EditorDB.JW_SeniorAtlas)aSource).ShowUrl = common.NewValue;
                                    flag = true;
                                }
                            }
                            break;
                        case "TargetURL":
                            if (!aModel.IsSkipNull || !string.IsNullOrEmpty(((Editor.Domain.EditorDB.JW_SeniorAtlas)aSource).TargetUrl))
                            {
                                // TargetURL goes through the HTTP-aware helper, while ShowURL uses
                                // the plain one.
                                Editor.Domain.Common.URLEditResult commonHttp = Editor.Domain.Common.URLEditHelper.URLEditHttp(((Editor.Domain.EditorDB.JW_SeniorAtlas)aSource).TargetUrl, aModel);
                                if (commonHttp.Result)
                                {
                                    ((Editor.Domain.EditorDB.JW_SeniorAtlas)aSource).TargetUrl = commonHttp.NewValue;
                                    flag = true;
                                }
                            }
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error((object)ex);
            }
            return flag;
        }
        // Written for another data layer: ISeniorAtlas.Get/Update over the whole model, an ETagType.Old,
        // TaskCommand.DefaultPrint and TreeEditStatusFactory.Print, EWordReplaceOpt.None/WholeWordMatch/WordMatchCase/WordMatch; nothing in the first commit calls it
        // (WordReplaceEditFun below is its row step).
#if BSENIORATLAS_MODEL_UPDATE
        /// <summary>
        /// Replaces text matching aData.FindString in the chosen columns of every selected
        /// creative, in one transaction. It follows the same rules as URLEdit: one failure or a
        /// cancel rolls everything back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Editor.Domain.Common.AdvEditResult WordReplace(
          Editor.Domain.Common.TaskCommand aComm,
          Editor.Domain.Common.DBKey aKey,
          List<long> aSelectedUuid,
          Editor.Domain.Common.WordReplaceEditModel aData)
        {
            Editor.BLL.Factory.DBHelper _DBHelper = new Editor.BLL.Factory.DBHelper(aKey);
            _DBHelper.BeginTransaction();
            Editor.BLL.Factory.GridIndexFactory gridIndexFactory = new Editor.BLL.Factory.GridIndexFactory(aKey);
            Editor.BLL.Factory.TreeEditStatusFactory treeEditStatusFactory = new Editor.BLL.Factory.TreeEditStatusFactory(aKey);
            Editor.Domain.Common.AdvEditResult _Result = new Editor.Domain.Common.AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _Result.Result = false;
                    return _Result;
                }
                List<string> _Parameters = new List<string>()
        {
          "Tag",
          "UpdateTime",
          "LastUpdateTime"
        };
                _Parameters.AddRange((IEnumerable<string>)aData.Coloums);
                // FindString is escaped, so characters like "." or "+" match themselves.
                Regex _Regex = (Regex)null;
                string findString = Regex.Escape(aData.FindString);
                // IgnoreCase is the default for any option not listed below.
                RegexOptions options = RegexOptions.IgnoreCase;
                switch (aData.ROpt)
                {
                    case Editor.Domain.CommEnum.EWordReplaceOpt.None:
                        options = RegexOptions.None;
                        break;
                    case Editor.Domain.CommEnum.EWordReplaceOpt.WholeWordMatch:
                        // Example: the find text "car" becomes "\bcar\b", which matches "car" in
                        // "red car" but not in "cards".
                        findString = "\\b" + findString + "\\b";
                        break;
                    case Editor.Domain.CommEnum.EWordReplaceOpt.WordMatchCase:
                        options = RegexOptions.None;
                        findString = "\\b" + findString + "\\b";
                        break;
                    case Editor.Domain.CommEnum.EWordReplaceOpt.WordMatch:
                        options = RegexOptions.IgnoreCase;
                        break;
                }
                // Built once and shared by all parallel batches.
                _Regex = new Regex(findString, options);
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach<List<long>>(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, Editor.Domain.Config.EditorConfig.TaskCount), (Action<List<long>>)(aItems =>
                {
                    if (aComm.IsCancel || !_TaskResult)
                        return;
                    foreach (long aUUID in aItems)
                    {
                        if (aComm.IsCancel || !_TaskResult)
                            break;
                        try
                        {
                            Editor.Domain.EditorDB.MSeniorAtlas o1 = BSeniorAtlas._Interface.Get(_DBHelper.Conn, aUUID);
                            if (o1 != null)
                            {
                                if (Editor.Domain.CommEnum.ETagType.Old == ((Editor.Domain.EditorDB.JW_SeniorAtlas)o1).Tag)
                                {
                                    ((Editor.Domain.EditorDB.JW_SeniorAtlas)o1).Tag = Editor.Domain.CommEnum.ETagType.Update;
                                    ((Editor.Domain.EditorDB.JW_SeniorAtlas)o1).LastUpdateTime = _UpdateTime;
                                    // With NeedBackup, a grid index entry is added only on the Old
                                    // to Update transition. Rows already New or Update are not
                                    // added again.
                                    if (aData.NeedBackup)
                                        gridIndexFactory.Add(Editor.Domain.CommEnum.EDataType.SeniorAtlas, o1.GroupUUID, aUUID);
                                }
                                // As in URLEdit, only a row with a real text change is written.
                                if (BSeniorAtlas.WordReplaceEditFun(o1, _Regex, aData))
                                    BSeniorAtlas._Interface.Update(_DBHelper.Conn, (Editor.Domain.EditorDB.JW_SeniorAtlas)o1, _Parameters.ToArray());
                                _TaskCurrentCount++;
                                treeEditStatusFactory.Print.Info(string.Format("{0} {1}/{2} UUID:{3}", (object)"SeniorAtlas", (object)_TaskCurrentCount, (object)_TaskTotalCount, (object)aUUID), aComm.DefaultPrint == 1);
                            }
                            else
                            {
                                _TaskResult = false;
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            _TaskResult = false;
                            App.Logging.LogContext.GetLogger().Print.Error((object)ex);
                        }
                    }
                }));
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _Result.Result = false;
                    return _Result;
                }
                _DBHelper.Commit();
                // The grid index is committed only when backup entries were requested, and only
                // after the database commit succeeded.
                if (aData.NeedBackup)
                    gridIndexFactory.Commit();
                treeEditStatusFactory.Commit();
                _Result.Result = true;
                return _Result;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error((object)ex);
                _Result.Result = false;
                return _Result;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        /// <summary>
        /// Runs the replace on each requested column of the model in place and returns true if any
        /// changed. Unknown names are ignored, and an exception is logged with partial edits kept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool WordReplaceEditFun(Editor.Domain.EditorDB.MSeniorAtlas aSource, Regex aRegex, Editor.Domain.Common.WordReplaceEditModel aData)
        {
            bool flag = false;
            string str = aData.ReplaceString;
            try
            {
                foreach (string coloum in aData.Coloums)
                {
                    switch (coloum)
                    {
                        case "Title":
                            {
                                Editor.Domain.Common.WordEditResult common = Editor.Domain.Common.WordEditHelper.WordEditReplace(((Editor.Domain.EditorDB.JW_SeniorAtlas)aSource).Title, str, aRegex);
                                if (common.Result)
                                {
                                    ((Editor.Domain.EditorDB.JW_SeniorAtlas)aSource).Title = common.NewValue;
                                    flag = true;
                                }
                                break;
                            }
                        case "DescText":
                            {
                                Editor.Domain.Common.WordEditResult common = Editor.Domain.Common.WordEditHelper.WordEditReplace(((Editor.Domain.EditorDB.JW_SeniorAtlas)aSource).DescText, str, aRegex);
                                if (common.Result)
                                {
                                    ((Editor.Domain.EditorDB.JW_SeniorAtlas)aSource).DescText = common.NewValue;
                                    flag = true;
                                }
                                break;
                            }
                        case "ShowUrl":
                            {
                                Editor.Domain.Common.WordEditResult common = Editor.Domain.Common.WordEditHelper.WordEditReplace(((Editor.Domain.EditorDB.JW_SeniorAtlas)aSource).ShowUrl, str, aRegex);
                                if (common.Result)
                                {
                                    ((Editor.Domain.EditorDB.JW_SeniorAtlas)aSource).ShowUrl = common.NewValue;
                                    flag = true;
                                }
                                break;
                            }
                        case "TargetUrl":
                            {
                                // TargetUrl uses the HTTP-aware replace; the other columns use the
                                // plain one.
                                Editor.Domain.Common.WordEditResult http = Editor.Domain.Common.WordEditHelper.WordEditReplaceHttp(((Editor.Domain.EditorDB.JW_SeniorAtlas)aSource).TargetUrl, str, aRegex);
                                if (http.Result)
                                {
                                    ((Editor.Domain.EditorDB.JW_SeniorAtlas)aSource).TargetUrl = http.NewValue;
                                    flag = true;
                                }
                                break;
                            }
                    }
                }
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error((object)ex);
            }
            return flag;
        }
    }
}

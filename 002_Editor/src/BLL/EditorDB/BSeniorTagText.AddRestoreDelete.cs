using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;

using Editor.Domain.Common;
using Editor.DalInterface.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;

using System.Collections.Concurrent;
using System.Linq;
using Prilarix.Common;

using System.Threading.Tasks;


namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagText
    {
        private static Editor.DalInterface.EditorDB.ISeniorTagText m_DalSeniorTagText = Editor.BLL.Factory.DalFactory.EditorDB.SeniorTagText;
        
#if TAGTEXT_DEFINE4 // DelTrackPara and its FormatTrackParaUrl: select and write a "Define4" column that no part holds (JW_SeniorTagText/CSeniorTagText, 003, 005), over a DelTrackParaTask worker and UrlFmtHelper.WebDomainFormat in no part; the DelTrackPara that BatchTrackPara calls stands in BSeniorTagText.TrackPara.cs
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey,List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction opens before the try block, so every exit path, including the early
            // cancel return, still reaches ReleaseWriter in finally.
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aCommand.IsCancel)
                    return false;

                _SelectColumn = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = CSeniorTagText.TargetUrl, TableName = JW_SeniorTagText.TableName },
                    new SqlColumn() { ColumnName = CSeniorTagText.ProUrl1, TableName =  JW_SeniorTagText.TableName },
                    new SqlColumn() { ColumnName = CSeniorTagText.ProUrl2, TableName = JW_SeniorTagText.TableName },
                    new SqlColumn() { ColumnName = CSeniorTagText.ProUrl3, TableName = JW_SeniorTagText.TableName },
                    new SqlColumn() { ColumnName = CSeniorTagText.UUID, TableName = JW_SeniorTagText.TableName },
                    new SqlColumn() { ColumnName = CSeniorTagText.GroupUUID, TableName = JW_SeniorTagText.TableName },
                    new SqlColumn() { ColumnName = CSeniorTagText.Tag, TableName = JW_SeniorTagText.TableName },
                    new SqlColumn() { ColumnName = "Define4", TableName = JW_SeniorTagText.TableName },
                };
                // The UUID is not in this list, so it serves only as the row key and is never
                // written back.
                _UpdateColumn = new string[] { CSeniorTagText.TargetUrl, CSeniorTagText.ProUrl1, CSeniorTagText.ProUrl2, CSeniorTagText.ProUrl3, CSeniorTagText.Tag, "Define4", CSeniorTagText.LastUpdateTime };
                _ValidColumns = new List<string>() { CSeniorTagText.TargetUrl, CSeniorTagText.ProUrl1, CSeniorTagText.ProUrl2, CSeniorTagText.ProUrl3 };

                // One timestamp is taken for the whole batch, so every row updated in this run
                // gets the same LastUpdateTime.
                _UpdateTime = DateTime.Now;

                _TaskTotalCount = aUUIDs.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                // Work is split into batches of EditorConfig.TaskCount UUIDs, and at most 8
                // batches run at once. DelTrackParaTask reports failure through the shared
                // _TaskResult flag rather than by throwing, so the flag is checked once all
                // batches finish.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, DelTrackParaTask);

                // A cancel or a failure in any batch discards the whole transaction, so the batch
                // is all or nothing.
                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                // The database commits first and the tree status commits only after it succeeds.
                // If Commit throws, the catch block rolls back and tree status is never committed.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("DelTrackPara error", ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Reformats only the URL columns named in aValidColumns and changes the model in place.
        /// Returns true only if at least one column was replaced. A null model, an empty list, or
        /// an exception returns false, and the exception is logged rather than rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool FormatTrackParaUrl(MSeniorTagText aMSeniorTagText, List<string> aValidColumns)
        {
            try
            {
                bool hasContent = false;
                if (aMSeniorTagText == null)
                    return false;
                // Names outside the four URL columns match no branch and are ignored.
                foreach (string s in aValidColumns)
                {
                    if (s == Editor.Domain.EditorDB.JW_SeniorTagText.TargetUrl)
                    {
                        URLEditResult ResultTmp = UrlFmtHelper.WebDomainFormat(aMSeniorTagText.TargetUrl);
                        // When formatting does not succeed, the field keeps its old value and the
                        // loop moves on to the next column.
                        if (!ResultTmp.Result || !ResultTmp.Result)
                            continue;
                        aMSeniorTagText.TargetUrl = ResultTmp.NewValue;
                        hasContent = true;
                    }
                    else if (s == Editor.Domain.EditorDB.JW_SeniorTagText.ProUrl1)
                    {
                        URLEditResult ResultTmp = UrlFmtHelper.WebDomainFormat(aMSeniorTagText.ProUrl1);
                        if (!ResultTmp.Result || !ResultTmp.Result)
                            continue;
                        aMSeniorTagText.ProUrl1 = ResultTmp.NewValue;
                        hasContent = true;
                    }
                    else if (s == Editor.Domain.EditorDB.JW_SeniorTagText.ProUrl2)
                    {
                        URLEditResult ResultTmp = UrlFmtHelper.WebDomainFormat(aMSeniorTagText.ProUrl2);
                        if (!ResultTmp.Result || !ResultTmp.Result)
                            continue;
                        aMSeniorTagText.ProUrl2 = ResultTmp.NewValue;
                        hasContent = true;
                    }
                    else if (s == Editor.Domain.EditorDB.JW_SeniorTagText.ProUrl3)
                    {
                        URLEditResult ResultTmp = UrlFmtHelper.WebDomainFormat(aMSeniorTagText.ProUrl3);
                        if (!ResultTmp.Result || !ResultTmp.Result)
                            continue;
                        aMSeniorTagText.ProUrl3 = ResultTmp.NewValue;
                        hasContent = true;
                    }
                }

                return hasContent;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("FormatTrackParaUrl error", ex);
                return false;
            }
        }

#endif

#if TAGTEXT_SEQINDEX_DATAVER // Add: SeqIndex/DataVer/Name/TargetPageType/CreateTime columns (MSeniorTagText, CSeniorTagText) and JW_Group ParentUUID/SeqIndex that no part holds, over TreeUpDownHelper/CloneHelper/TaskChildAddHelper in no part; nothing calls it
        /// <summary>
        /// Adds one copy of aData under every group in aParents inside a single transaction. The
        /// copies are spread across parallel batches, and a cancel or failure rolls all of them
        /// back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MSeniorTagText aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            
            try
            {
                if (aComm.IsCancel)
                    return false;

                _ParentSelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = JW_Group.UUID, TableName = JW_Group.TableName },
                    new SqlColumn() { ColumnName = JW_Group.ParentUUID, TableName = JW_Group.TableName },
                    new SqlColumn() { ColumnName = JW_Group.Name, TableName = JW_Group.TableName },
                    new SqlColumn() { ColumnName = JW_Group.SeqIndex, TableName = JW_Group.TableName },
                };

                _TaskTotalCount = aParents.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount), ( n) =>
                {
                    // A cancel seen at the start of a batch also clears _TaskResult, so the final
                    // check rolls back even if the cancel flag is later read differently.
                    if (aComm.IsCancel)
                    {
                        _TaskResult = false;
                        return;
                    }
                    if (!_TaskResult)
                        return;
                    if (n == null || n.Count == 0)
                        return;

                    for (int i = 0; i < n.Count; i++)
                    {
                        if (aComm.IsCancel)
                            return;
                        if (!_TaskResult)
                            return;
                        // Parent group details are read on the writer connection, so rows added
                        // earlier in this same transaction are visible to the read.
                        var nodeInfo = TreeUpDownHelper.Tmp_GetParentInfo((EDataType)aData.Tag, n[i], _ParentSelectColumns, _DBHelper.Conn);

                        MSeniorTagText data = new MSeniorTagText();
                        // A new UUID is set after the template is copied in.
                        CloneHelper.DeepCopy(data, aData);
                        data.UUID = _Helper.GetUUID();
                        // These fields are assigned after the copy so the template's values never
                        // replace them. Each row gets its own group, Tag Add and DataVer 1.
                        // SeqIndex 9999 is a fixed value given to every new row.
                        data.CreateTime = DateTime.Now;
                        data.LastUpdateTime = DateTime.Now;
                        data.GroupUUID = n[i];
                        data.SeqIndex = 9999;
                        data.DataVer = 1;
                        data.Tag = ETagType.Add;

                        if (!_ValidColumns.Contains(JW_SeniorTagText.Name))
                            data.Name = "";

                        // TargetUrl takes precedence; ProUrl1 is used only when TargetUrl is null,
                        // empty or whitespace.
                        string url = String.IsNullOrWhiteSpace(data.TargetUrl) ? data.ProUrl1 : data.TargetUrl;
                        if (aData.TargetPageType == EPageType.DownPage)
                        {
                            if (!String.IsNullOrWhiteSpace(url))
                            {
                                url = UrlFmtHelper.WebDomainFormat(url).NewValue;
                                if (String.IsNullOrWhiteSpace(data.TargetUrl)) data.ProUrl1 = url; else data.TargetUrl = url;
                            }
                        }
                        else if (aData.TargetPageType == EPageType.LinkPage)
                        {
                            // On link pages, a URL containing "$[" is left unformatted.
                            if (!String.IsNullOrWhiteSpace(url) && url.IndexOf("$[") < 0)
                            {
                                url = UrlFmtHelper.WebDomainFormat(url).NewValue;
                                if (String.IsNullOrWhiteSpace(data.TargetUrl)) data.ProUrl1 = url; else data.TargetUrl = url;
                            }
                        }
                        else if(aData.TargetPageType == EPageType.ContentPage || aData.TargetPageType == EPageType.KWContentPage)
                        {
                            data.TargetUrl = String.Empty;
                            data.ProUrl1 = String.Empty;
                        }
                   
                        // The node info, grid agent and tree status are passed by ref so the
                        // helper can update them.
                        TaskChildAddHelper.Add<MSeniorTagText>(_DBHelper, data, ref nodeInfo, ref _GridAgent, ref _TreeStatus);
                        ++_TaskCurrentCount;
                    }
                }
                );

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                // The grid index and tree status commit only after the database commit succeeds,
                // so neither one records rows that were rolled back.
                _DBHelper.Commit();

                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

#endif

        #region 还原

        /// <summary>
        /// Restores the selected rows in parallel batches inside one transaction. Every group
        /// touched by the batch is collected so the repeat check runs once per group, not once per
        /// row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            
            try
            {
                if (aComm.IsCancel)
                    return false;
                _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = CSeniorTagText.UUID, TableName = JW_SeniorTagText.TableName },
                    new SqlColumn() { ColumnName = CSeniorTagText.GroupUUID, TableName = JW_SeniorTagText.TableName },
                    new SqlColumn() { ColumnName = CSeniorTagText.Tag, TableName = JW_SeniorTagText.TableName },
                };
                // The dictionary is used as a concurrent set of group UUIDs. Parallel batches can
                // add the same group many times and it is still kept only once.
                _ParentDic = new ConcurrentDictionary<long, long>();

                _TaskTotalCount = aSelectUuids.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), u => RestoreTask(aComm, _DBHelper.Conn, _GridAgent, _TreeStatus, u));

                // A nonzero IgnoreRepeatCheck skips the check. The check runs inside the open
                // transaction, so anything it writes is discarded on rollback.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();

                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Uses the caller's connection and opens no transaction of its own, so committing or
        /// rolling back is up to the caller, as are the grid and tree agents.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentRestore(TaskCommand aComm, System.Data.Common.DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            try
            {
                if (aComm.IsCancel)
                    return false;

                SqlColumn[] columns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = CSeniorTagText.UUID, TableName = JW_SeniorTagText.TableName },
                    new SqlColumn() { ColumnName = CSeniorTagText.GroupUUID, TableName = JW_SeniorTagText.TableName },
                    new SqlColumn() { ColumnName = CSeniorTagText.Tag, TableName = JW_SeniorTagText.TableName },
                };
                // Each call keeps its own set of group UUIDs, separate from the class-level
                // _ParentDic.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();


                SqlWhere where = m_DalSeniorTagText.GetWhereEqual(ESqlConnectionSign.And, CSeniorTagText.GroupUUID, aUUID);
                List<SqlWhere> wheres = new List<SqlWhere> { where };

                // Each command is built once with a 0L placeholder key, and the UUID parameter is
                // reset for every row before it runs.
                using (DbCommand commSelect = m_DalSeniorTagText.GetSelectCommand(aConn, wheres, null, null, columns))
                using (DbCommand commUpdateTag = m_DalSeniorTagText.GetRestoreCommand(aConn, 0L))
                using (DbCommand commDelete = m_DalSeniorTagText.GetDeleteCommand(aConn, 0L))
                {
                    using (System.Data.Common.DbDataReader reader = m_DalSeniorTagText.ExecuteReader(commSelect))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                // A cancel partway through leaves the rows already handled in
                                // place, so the caller must roll back.
                                if (aComm.IsCancel)
                                    return false;

                                MSeniorTagText model = new MSeniorTagText();
                                ReaderToModel(reader, model, columns);

                                // Restoring a row that is still tagged Add undoes its creation, so
                                // the row is removed from the table and from the grid index
                                // instead of being restored.
                                if (model.Tag == ETagType.Add)
                                {
                                    aGridAgent.Delete(EDataType.SeniorTagText, model.UUID);
                                    m_DalSeniorTagText.SetParameter(commDelete, CSeniorTagText.UUID, model.UUID);
                                    m_DalSeniorTagText.ExecuteNonQuery(commDelete);
                                }
                                else
                                {
                                    m_DalSeniorTagText.SetParameter(commUpdateTag, CSeniorTagText.UUID, model.UUID);
                                    m_DalSeniorTagText.ExecuteNonQuery(commUpdateTag);
                                }

                                _ParentDic[model.GroupUUID] = model.GroupUUID;
                                // The group is recorded for tree status once per row, so a group
                                // with several rows is added more than once.
                                aTreeStatus.Add(EDataType.SeniorTagText, model.GroupUUID);
                            }
                        }
                    }
                }


                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        #endregion

        #region 删除
        /// <summary>
        /// Marks the selected rows deleted using the same batch, rollback and repeat-check pattern
        /// as Restore.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            
            try
            {
                if (aComm.IsCancel)
                    return false;
                _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = CSeniorTagText.UUID, TableName = JW_SeniorTagText.TableName },
                    new SqlColumn() { ColumnName = CSeniorTagText.GroupUUID, TableName = JW_SeniorTagText.TableName },
                    new SqlColumn() { ColumnName = CSeniorTagText.Tag, TableName = JW_SeniorTagText.TableName },
                };
                // Only Tag and LastUpdateTime are written, so the other columns of a deleted row
                // stay as they were.
                _UpdateColumns = new string[] { CSeniorTagText.Tag, CSeniorTagText.LastUpdateTime };
                _ParentDic = new ConcurrentDictionary<long, long>();

                _TaskTotalCount = aSelectUuids.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), u => delete(aComm, _DBHelper.Conn, _GridAgent, _TreeStatus, u));

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();

                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Runs on the caller's connection and transaction when a whole group is deleted; every row
        /// whose GroupUUID equals aUUID is affected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ParentDelete(TaskCommand aComm, System.Data.Common.DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            try
            {
                if (aComm.IsCancel)
                    return false;

                SqlColumn[] columns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = CSeniorTagText.UUID, TableName = JW_SeniorTagText.TableName },
                    new SqlColumn() { ColumnName = CSeniorTagText.GroupUUID, TableName = JW_SeniorTagText.TableName },
                    new SqlColumn() { ColumnName = CSeniorTagText.Tag, TableName = JW_SeniorTagText.TableName },
                };
                string[] updateColumns = new string[] { CSeniorTagText.Tag, CSeniorTagText.LastUpdateTime };

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();


                SqlWhere where = m_DalSeniorTagText.GetWhereEqual(ESqlConnectionSign.And, CSeniorTagText.GroupUUID, aUUID);
                List<SqlWhere> wheres = new List<SqlWhere> { where };

                using (DbCommand commSelect = m_DalSeniorTagText.GetSelectCommand(aConn, wheres, null, null, columns))
                using (DbCommand commUpdate = m_DalSeniorTagText.GetUpdateCommand(aConn, 0L, updateColumns))
                using (DbCommand commDelete = m_DalSeniorTagText.GetDeleteCommand(aConn, 0L))
                {
                    using (System.Data.Common.DbDataReader reader = m_DalSeniorTagText.ExecuteReader(commSelect))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                if (aComm.IsCancel)
                                    return false;

                                MSeniorTagText model = new MSeniorTagText();
                                ReaderToModel(reader, model, columns);

                                // A row that was never saved beyond its Add tag has nothing to
                                // keep, so it is removed outright instead of being marked deleted.
                                if (model.Tag == ETagType.Add)
                                {
                                    aGridAgent.Delete(EDataType.SeniorTagText, model.UUID);
                                    m_DalSeniorTagText.SetParameter(commDelete, CSeniorTagText.UUID, model.UUID);
                                    m_DalSeniorTagText.ExecuteNonQuery(commDelete);
                                }
                                else
                                {
                                    // All other rows stay in the table, tagged Delete with a fresh
                                    // LastUpdateTime, so a later restore can bring them back.
                                    model.Tag = ETagType.Delete;
                                    model.LastUpdateTime = DateTime.Now;
                                    m_DalSeniorTagText.SetParameter(commUpdate, CSeniorTagText.UUID, model.UUID);
                                    // The key is set first, then the values of the update columns
                                    // are taken from the model.
                                    m_DalSeniorTagText.SetParameter(commUpdate, model, updateColumns);
                                    m_DalSeniorTagText.ExecuteNonQuery(commUpdate);
                                }

                                _ParentDic[model.GroupUUID] = model.GroupUUID;
                                aTreeStatus.Add(EDataType.SeniorTagText, model.GroupUUID);
                            }
                        }
                    }
                }


                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion
    }
}

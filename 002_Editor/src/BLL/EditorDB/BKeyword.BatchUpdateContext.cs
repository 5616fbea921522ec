/*
 * Rewrites the target URL of a batch of keywords, checks and validates each one, and writes the
 * results back to the keyword table. ProcessKeywordUpdates reads the rows whose UUIDs are in the
 * given list and builds each new URL from a copied condition template. Rows that fail URLTrackFun
 * are skipped. For the rest, the new validation errors are merged into the stored LocalStatus
 * JSON, the row is updated, and progress and success counts are raised in fields shared with the
 * rest of BatchUpdateContext. A failure sets _TaskResult false, which makes later calls return at
 * once. The remove and save context classes chain an account key and connection, a tab and a plan
 * UUID, so a UUID list can be handed to TabsFactory for one plan.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Text;
using Editor.DalInterface.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.BLL.Factory;
using Editor.Domain.Error;
using Editor.Domain.Config;
using Pro.Common;
using App.Logging;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    public partial class BKeyword
    {
        private sealed partial class BatchUpdateContext
        {
            /// <summary>
            /// 获取新替换后的关键词URL，并验证是否通过。
            /// </summary>
            /// <param name="taskUuid">要更新的关键词UUID</param>
            internal void ProcessKeywordUpdates(List<long> taskUuid)
            {
                // Any exception is logged and turns _TaskResult off instead of propagating, so the
                // caller sees failure only through that flag.
                try
                {
                    // Skips the whole batch once an earlier batch or call has already failed.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    // Cancellation is checked before any database work, and again for every row
                    // inside the read loop.
                    if (aComm.IsCancel)
                    {
                        aComm.Complate(null, null, "任务被取消");
                        return;
                    }
                    // URL edits below are applied to this copy made with Copy, and its
                    // URLModel.URLString is overwritten for every keyword.
                    MConditionTemplate _NewTemplate = new MConditionTemplate();
                    _NewTemplate.Copy(aTemplate);
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    // The only filter is "UUID in taskUuid", so an empty list yields no matching
                    // rows.
                    SqlWhere keywordWhere = keywordDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Keyword.UUID), taskUuid);
                    wheres.Add(keywordWhere);
                    // The column list only tells ReaderToModel which reader fields to map onto the
                    // model. PName and GName are not in it and are read by name further down.
                    SqlColumn[] columns = new SqlColumn[]
                    {
                        new SqlColumn { TableName = JW_Keyword.TableName, ColumnName = nameof(JW_Keyword.ID) },
                        new SqlColumn { TableName = JW_Keyword.TableName, ColumnName = nameof(JW_Keyword.UUID) },
                        new SqlColumn { TableName = JW_Keyword.TableName, ColumnName = nameof(JW_Keyword.Word) },
                        new SqlColumn { TableName = JW_Keyword.TableName, ColumnName = nameof(JW_Keyword.LocalStatus) },
                        new SqlColumn { TableName = JW_Keyword.TableName, ColumnName = nameof(JW_Keyword.PlanUUID) },
                        new SqlColumn { TableName = JW_Keyword.TableName, ColumnName = nameof(JW_Keyword.GroupUUID) },
                        new SqlColumn { TableName = JW_Keyword.TableName, ColumnName = nameof(JW_Keyword.GroupUUID) },
                        new SqlColumn { TableName = JW_Keyword.TableName, ColumnName = nameof(JW_Keyword.VisitUrl) },
                        new SqlColumn { TableName = JW_Keyword.TableName, ColumnName = nameof(JW_Keyword.MobileVisitUrl) },
                        new SqlColumn { TableName = JW_Keyword.TableName, ColumnName = nameof(JW_Keyword.Tag) }
                    };
                    // The select, update and default-tag commands are built once and reused for
                    // every row, with their parameters overwritten each time.
                    using (DbCommand selectComm = keywordDal.GetSelectUnionComm(_DBHelper.Conn, wheres, null, null))
                    {
                        using (DbCommand updateComm = keywordDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand defaultTagComm = keywordDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader reader = keywordDal.ExecuteReader(selectComm))
                                {
                                    // A null reader is treated as nothing to process, and the
                                    // method ends quietly.
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // Checking again per row stops the batch mid-way. Rows
                                            // already updated before the stop keep their changes.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                aComm.Complate(null, null, "任务被取消");
                                                return;
                                            }
                                            MKeyword model = new MKeyword();
                                            BKeyword.ReaderToModel(reader, model, columns);
                                            {
                                                // A DBNull value leaves PName unset on the model
                                                // instead of storing an empty string.
                                                object tempValue = new object();
                                                tempValue = reader[nameof(MKeyword.PName)];
                                                if (tempValue != DBNull.Value)
                                                {
                                                    model.PName = tempValue.ToString();
                                                }
                                            }
                                            {
                                                // Same null handling as PName, here for the group
                                                // name.
                                                object tempValue = new object();
                                                tempValue = reader[nameof(MKeyword.GName)];
                                                if (tempValue != DBNull.Value)
                                                {
                                                    model.GName = tempValue.ToString();
                                                }
                                            }
                                            // The URL starts as the template's TargetURL, then
                                            // ApplyConditionEdit edits it using the group name,
                                            // plan name, word and the account id parsed from
                                            // aKey.Key.
                                            StringBuilder valuesBuilder = new StringBuilder();
                                            valuesBuilder.Append(_NewTemplate.TargetURL.ToString());
                                            ParameterValue parValue = new ParameterValue()
                                            {
                                                GName = model.GName,
                                                PName = model.PName,
                                                Word = model.Word,
                                                AID = MyConvert.ToLong(aKey.Key)
                                            };
                                            UrlParameterEditor.ApplyConditionEdit(_NewTemplate, parValue, valuesBuilder);
                                            _NewTemplate.URLModel.URLString = valuesBuilder.ToString();
                                            // A rejected row gets a progress report but no
                                            // database write. Neither _TaskCurrentCount nor
                                            // SuccessCount is incremented for it.
                                            if (!URLTrackFun(model, _NewTemplate))
                                            {
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }
                                            //to valid
                                            List<ValidResult> valids = BKeyword.ToValid(aKey, model, _NewTemplate.URLModel.Coloums, true);
                                            // Stays null when validation returns nothing, which
                                            // the merge below treats the same as an empty list.
                                            List<LocalStatusModel> statusModels = null;
                                            if (valids != null && valids.Count > 0)
                                            {
                                                statusModels = new List<LocalStatusModel>();
                                                foreach (ValidResult valid in valids)
                                                {
                                                    LocalStatusModel statusModel = new LocalStatusModel();
                                                    statusModel.ColumnName = valid.ColumnName;
                                                    statusModel.ErrorCode = valid.ErrorCode;
                                                    statusModels.Add(statusModel);
                                                }
                                            }
                                            // Merge rule: old errors on the columns just validated
                                            // (URLModel.Coloums) are replaced, and errors on other
                                            // columns are kept. Example: old [VisitUrl:E1,
                                            // Word:E2], Coloums [VisitUrl, MobileVisitUrl], new
                                            // [MobileVisitUrl:E3] gives [Word:E2,
                                            // MobileVisitUrl:E3]. With no new errors it gives
                                            // [Word:E2].
                                            List<LocalStatusModel> oldModels = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                            if (statusModels != null && statusModels.Count > 0)
                                            {
                                                //修改上次错误数据
                                                if (oldModels == null)
                                                {
                                                    oldModels = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    //排除当前验证过的列，重新加入
                                                    oldModels.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                }
                                                oldModels.AddRange(statusModels);
                                            }
                                            else
                                            {
                                                // No new errors and no stored errors means there is
                                                // nothing to clear.
                                                if (oldModels != null)
                                                {
                                                    //清除已修复的错误列
                                                    oldModels.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                }
                                            }
                                            // An empty result is stored as an empty string rather
                                            // than a serialized empty list.
                                            if (oldModels == null || oldModels.Count == 0)
                                            {
                                                model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                model.LocalStatus = JsonHelper.SerializeObject(oldModels);
                                            }
                                            // Only the Default tag is changed to Update. Any other
                                            // tag value is left as it was.
                                            if (model.Tag == ETagType.Default)
                                            {
                                                model.Tag = ETagType.Update;
                                            }
                                            // Every row updated in this call shares the same
                                            // _UpdateTime value.
                                            model.LastUpdateTime = _UpdateTime;
                                            // The UUID parameter identifies the row to update, and
                                            // the next call fills in the values of the
                                            // _UpdateColumns.
                                            keywordDal.SetParameter(updateComm, nameof(JW_Keyword.UUID), model.UUID);
                                            keywordDal.SetParameter(updateComm, model, _UpdateColumns.ToArray());
                                            keywordDal.ExecuteNonQuery(updateComm);
                                            // The default-tag command runs for the same UUID after
                                            // the update, and only when IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                keywordDal.SetParameter(defaultTagComm, nameof(JW_Keyword.UUID), model.UUID);
                                                keywordDal.ExecuteNonQuery(defaultTagComm);
                                            }
                                            // Records the keyword's group UUID in _TreeStatus
                                            // under the Keyword data type.
                                            _TreeStatus.Add(EDataType.Keyword, model.GroupUUID);
                                            // The counters are passed by ref, so the shared fields
                                            // themselves are incremented, not local copies.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // By the time this runs, the using blocks have already disposed the reader and
                    // all three commands.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the account key and connection that every tab-level remove context refers to.
        /// </summary>
        private sealed class RemoveKeywordContext
        {
            public DBKey aKey;
            public DbConnection aConn;
        }

        /// <summary>
        /// Adds the tab id on top of the shared key and connection.
        /// </summary>
        private sealed class RemoveKeywordTabContext
        {
            public long aTab;
            public RemoveKeywordContext RemoveContext;
        }

        /// <summary>
        /// Adds the plan UUID, the last link of the chain, and is the level that actually calls
        /// TabsFactory.
        /// </summary>
        private sealed class RemoveKeywordPlanContext
        {
            public long PlanUUID;
            public RemoveKeywordTabContext TabContext;

            internal void RemoveKeywordUuids(List<long> taskSource)
            {
                // Wraps the list in a one-entry dictionary keyed by PlanUUID. The list itself is
                // passed by reference, not copied.
                ConcurrentDictionary<long, List<long>> taskDict = new ConcurrentDictionary<long, List<long>>();
                taskDict[PlanUUID] = taskSource;
                TabsFactory.BatchRemoveKeywordUUID(TabContext.RemoveContext.aKey, TabContext.aTab, taskDict, TabContext.RemoveContext.aConn);
            }
        }

        /// <summary>
        /// Save-side counterpart of RemoveKeywordContext, holding the account key and connection.
        /// </summary>
        private sealed class SaveKeywordContext
        {
            public DBKey aKey;
            public DbConnection aConn;
        }

        /// <summary>
        /// Adds the tab id on top of the shared save key and connection.
        /// </summary>
        private sealed class SaveKeywordTabContext
        {
            public long aTab;
            public SaveKeywordContext SaveContext;
        }

        /// <summary>
        /// Plan-level save context that hands one plan's keyword UUIDs to TabsFactory.
        /// </summary>
        private sealed class SaveKeywordPlanContext
        {
            public long PlanUUID;
            public SaveKeywordTabContext TabContext;

            internal void SaveKeywordUuids(List<long> taskSource)
            {
                // Same one-entry dictionary shape as the remove path, passed to
                // BatchSaveNewKeywordUUID with the tab, key and connection from the chain.
                ConcurrentDictionary<long, List<long>> taskDict = new ConcurrentDictionary<long, List<long>>();
                taskDict[PlanUUID] = taskSource;
                TabsFactory.BatchSaveNewKeywordUUID(TabContext.SaveContext.aKey, TabContext.aTab, taskDict, TabContext.SaveContext.aConn);
            }
        }
    }
}

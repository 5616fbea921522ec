using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BKeyword
    {
        /// <summary>
        /// Writes the same tab list, aData, to every keyword in taskUuid. It then updates tab
        /// memberships from the difference between each row's old and new tab lists. Returns the
        /// result of taskResult.Try.
        /// </summary>
        public static bool SetTabs(string aData, DBKey aKey, TaskResult taskResult, List<long> taskUuid)
        {
            TaskCommand aComm = taskResult.tComm;
            DBHelper _DBHelper = taskResult.DBHelper;
            SqlColumn[] _SelectColumns = new SqlColumn[]
            {
                nameof(JW_Keyword.UUID),
                nameof(JW_Keyword.ID),
                nameof(JW_Keyword.PlanUUID),
                nameof(JW_Keyword.Tabs),
                nameof(JW_Keyword.GroupUUID),
                nameof(JW_Keyword.Tag)
            };
            string[] _UpdateColumns = new string[] { nameof(JW_Keyword.Tabs), nameof(JW_Keyword.LastUpdateTime) };
            DateTime _UpdateTime = DateTime.Now;

            // Each batch first checks the shared failure flag and the cancel flag. A batch that
            // starts after a failure or a cancel does nothing.
            var tResult = taskResult.Try(taskUuid, (taskUuid) =>
            {
                try
                {
                    if (!taskResult.TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    // These maps are rebuilt for each batch, so tab membership changes are applied
                    // once per batch rather than once for the whole task.
                    ConcurrentDictionary<long, ConcurrentDictionary<long, List<long>>> oldTabUuids = new ConcurrentDictionary<long, ConcurrentDictionary<long, List<long>>>();
                    ConcurrentDictionary<long, List<long>> oldTabIds = new ConcurrentDictionary<long, List<long>>();
                    ConcurrentDictionary<long, ConcurrentDictionary<long, List<long>>> newTabUuids = new ConcurrentDictionary<long, ConcurrentDictionary<long, List<long>>>();
                    ConcurrentDictionary<long, List<long>> newTabIds = new ConcurrentDictionary<long, List<long>>();
                    List<SqlWhere> sqlWheres = new List<SqlWhere>();
                    SqlWhere sqlWhere;
                    sqlWhere = keywordDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Keyword.UUID), taskUuid);
                    sqlWheres.Add(sqlWhere);
                    // The select, update and default-tag commands all share one connection. The
                    // update command is reused for each row, with only its parameters reset each
                    // time.
                    using (DbCommand command = keywordDal.GetSelectCommand(_DBHelper.Conn, sqlWheres, null, null,
                               _SelectColumns))
                    {
                        using (DbCommand commandUpdate = keywordDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            // The default-tag command is created only to be disposed. This method
                            // never executes it.
                            using (keywordDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (var reader = keywordDal.ExecuteReader(command))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // The failure and cancel flags are checked again for
                                            // each row, so a long batch can stop partway through.
                                            // Rows already updated stay updated.
                                            if (!taskResult.TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            MKeyword modelKeyword = new MKeyword();
                                            ReaderToModel(reader, modelKeyword, _SelectColumns);
                                            string oldTabs = modelKeyword.Tabs;
                                            // Every row gets the identical tab string. A null
                                            // aData throws here, and the catch below then marks
                                            // the task as failed.
                                            modelKeyword.Tabs = aData.ToString();
                                            modelKeyword.LastUpdateTime = _UpdateTime;
                                            keywordDal.SetParameter(commandUpdate, nameof(JW_Keyword.UUID),
                                                modelKeyword.UUID);
                                            keywordDal.SetParameter(commandUpdate, modelKeyword, _UpdateColumns);
                                            keywordDal.ExecuteNonQuery(commandUpdate);

                                            // Tab bookkeeping is skipped when the stored value
                                            // already equals the new one. Re-applying the same
                                            // tabs then costs only the row update and never
                                            // touches memberships.
                                            if (oldTabs != modelKeyword.Tabs)
                                            {
                                                // Keywords tagged NEW are tracked by plan UUID and
                                                // keyword UUID, while every other tag is tracked by
                                                // keyword ID. The two groups go to different
                                                // tab-maintenance calls after the reader closes.
                                                if (modelKeyword.Tag != ETagType.Add)
                                                {
                                                    if (!string.IsNullOrWhiteSpace(modelKeyword.Tabs) && !modelKeyword.Tabs.Equals("") && !modelKeyword.Tabs.Equals(""))
                                                    {
                                                        // A JSON value that deserializes to null is treated
                                                        // as no tabs, so this keyword adds no new-tab
                                                        // entries.
                                                        List<long> newTabs = MyJson.Deserialize<List<long>>(modelKeyword.Tabs);
                                                        if (newTabs == null)
                                                        {
                                                            newTabs = new List<long>();
                                                        }
                                                        foreach (long tabId in newTabs)
                                                        {
                                                            if (!newTabIds.ContainsKey(tabId))
                                                            {
                                                                newTabIds[tabId] = new List<long>();
                                                            }
                                                            newTabIds[tabId].Add(modelKeyword.ID);
                                                        }
                                                    }
                                                    if (!string.IsNullOrWhiteSpace(oldTabs) && !oldTabs.Equals("") && !oldTabs.Equals(""))
                                                    {
                                                        List<long> previousTabs = MyJson.Deserialize<List<long>>(oldTabs);
                                                        // A null result from the old value is skipped,
                                                        // leaving no old-tab entries for this keyword.
                                                        if (previousTabs != null)
                                                        {
                                                            foreach (long tabId in previousTabs)
                                                            {
                                                                if (!oldTabIds.ContainsKey(tabId))
                                                                {
                                                                    oldTabIds[tabId] = new List<long>();
                                                                }
                                                                oldTabIds[tabId].Add(modelKeyword.ID);
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (!string.IsNullOrWhiteSpace(modelKeyword.Tabs) && !modelKeyword.Tabs.Equals("") && !modelKeyword.Tabs.Equals(""))
                                                    {
                                                        // Unlike the ID branch above, a null deserialization
                                                        // result is not guarded here.
                                                        foreach (long tabId in MyJson.Deserialize<List<long>>(modelKeyword.Tabs))
                                                        {
                                                            AddTabKeywordUuid(newTabUuids, tabId, modelKeyword.PlanUUID, modelKeyword.UUID);
                                                        }
                                                    }
                                                    if (!string.IsNullOrWhiteSpace(oldTabs) && !oldTabs.Equals("") && !oldTabs.Equals(""))
                                                    {
                                                        foreach (long tabId in MyJson.Deserialize<List<long>>(oldTabs))
                                                        {
                                                            AddTabKeywordUuid(oldTabUuids, tabId, modelKeyword.PlanUUID, modelKeyword.UUID);
                                                        }
                                                    }
                                                }
                                            }

                                            // The keyword's group is marked as changed in the
                                            // tree, whether or not its tabs actually changed.
                                            taskResult.TreeStatus.Add(EDataType.Keyword, modelKeyword.GroupUUID);
                                            // The shared counter is incremented through a ref
                                            // helper, because batches may advance it while this
                                            // batch is running.
                                            MyTools.CountIncrement(ref taskResult.TaskCurrentCount);
                                            aComm.ReportValue(taskResult.TaskCurrentCount, taskResult.TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The tab-membership calls run only after the reader and the per-row commands
                    // are disposed. All tab changes therefore happen after every keyword row has
                    // been written, and none happen if the loop stopped early through cancellation
                    // or a failure flag, because those paths return before this point.
                    if (oldTabIds != null && oldTabIds.Count > 0)
                    {
                        foreach (long tabId in oldTabIds.Keys)
                        {
                            List<long> ids = oldTabIds[tabId];
                            if (ids != null && ids.Count != 0)
                            {
                                TabsFactory.BatchRemoveKeywordIDs(aKey, tabId, ids, _DBHelper.Conn);
                            }
                        }
                    }
                    if (newTabIds != null && newTabIds.Count > 0)
                    {
                        foreach (long tabId in newTabIds.Keys)
                        {
                            List<long> ids = newTabIds[tabId];
                            if (ids != null && ids.Count != 0)
                            {
                                TabsFactory.BatchSaveNewKeywordIDs(aKey, tabId, ids, _DBHelper.Conn);
                            }
                        }
                    }
                    if (oldTabUuids != null && oldTabUuids.Count > 0)
                    {
                        foreach (long tabId in oldTabUuids.Keys)
                        {
                            ConcurrentDictionary<long, List<long>> planUuids = oldTabUuids[tabId];
                            if (planUuids != null && planUuids.Count != 0)
                            {
                                TabsFactory.BatchRemoveKeywordUUID(aKey, tabId, planUuids, _DBHelper.Conn);
                            }
                        }
                    }
                    if (newTabUuids != null && newTabUuids.Count > 0)
                    {
                        foreach (long tabId in newTabUuids.Keys)
                        {
                            ConcurrentDictionary<long, List<long>> planUuids = newTabUuids[tabId];
                            if (planUuids != null && planUuids.Count != 0)
                            {
                                TabsFactory.BatchSaveNewKeywordUUID(aKey, tabId, planUuids, _DBHelper.Conn);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    taskResult.TaskResult = false;
                }
            });
            return tResult;
        }

#if BKEYWORD_WARNSTATUS // the mobile reference-price columns IOSLeftPrice/IOSLeftThreePrice (JW_Keyword holds only the PC ones) and a warning status (EStatus.Warn, LocalStatusModel.Status/Remark/ColumnText) that no part holds; nothing calls it
        /// <summary>
        /// Sets every keyword in taskUuid to the bid aData. It records or clears a warning status
        /// tied to the reference-price column named in aValidDict.
        /// </summary>
        public static bool SetWarnStatus(Dictionary<string, double> aValidDict, double aData, TaskResult taskResult, List<long> taskUuid)
        {
            TaskCommand aComm = taskResult.tComm;
            DBHelper _DBHelper = taskResult.DBHelper;
            // These empty defaults stay in place when aValidDict contains none of the recognised
            // keys.
            SqlColumn[] _SelectColumns = new SqlColumn[] { };
            string[] _UpdateColumns = new string[] { };
            LocalStatusModel _ErrorModel = null;
            string ValidColumn = "";
            DateTime _UpdateTime = DateTime.Now;
            if (aValidDict == null)
            {
                _SelectColumns = new SqlColumn[]
                {
                    nameof(JW_Keyword.PCLeftPrice),
                    nameof(JW_Keyword.PCLeftThreePrice),
                    nameof(JW_Keyword.PCLowestPrice),
                    nameof(JW_Keyword.IOSLeftPrice),
                    nameof(JW_Keyword.IOSLeftThreePrice),
                    nameof(JW_Keyword.Price),
                    nameof(JW_Keyword.UUID),
                    nameof(JW_Keyword.GroupUUID),
                    nameof(JW_Keyword.Tag),
                    nameof(JW_Keyword.LocalStatus)
                };
                _UpdateColumns = new string[]
                {
                    nameof(JW_Keyword.Price),
                    nameof(JW_Keyword.LocalStatus),
                    nameof(JW_Keyword.Tag),
                    nameof(JW_Keyword.LastUpdateTime),
                };
                _UpdateTime = DateTime.Now;
                // With no dictionary given, the Price column itself is the validation key. No
                // warning model is built in this case, so any stored status entry keyed to Price
                // is cleared and the bid is still set.
                ValidColumn = _SelectColumns[5].ColumnName;
            }
            else
            {
                // Only the first key found in this order is used: PC left, PC left three, iOS
                // left, iOS left three. If a dictionary holds several keys, the later ones are
                // ignored. If it holds none of them, the select and update column arrays stay
                // empty and ValidColumn stays empty.
                if (aValidDict.ContainsKey(nameof(JW_Keyword.PCLeftPrice)))
                {
                    _SelectColumns = new SqlColumn[]
                    {
                        nameof(JW_Keyword.PCLeftPrice),
                        nameof(JW_Keyword.Price),
                        nameof(JW_Keyword.UUID),
                        nameof(JW_Keyword.GroupUUID),
                        nameof(JW_Keyword.Tag),
                        nameof(JW_Keyword.LocalStatus)
                    };
                    _UpdateColumns = new string[]
                    {
                        nameof(JW_Keyword.Price),
                        nameof(JW_Keyword.LocalStatus),
                        nameof(JW_Keyword.Tag),
                        nameof(JW_Keyword.LastUpdateTime),
                    };
                    _UpdateTime = DateTime.Now;
                    ValidColumn = _SelectColumns[0].ColumnName;
                    // A positive bid puts its formatted value in the remark. Zero or a negative
                    // bid gets the no-data remark instead. Either way the warning is attached and
                    // the bid is written.
                    if (aData > 0)
                    {
                        _ErrorModel = new LocalStatusModel
                        {
                            ColumnName = ValidColumn,
                            ColumnText = EnumHelper.GetEnumDescription(EStatus.Warn),
                            Status = EStatus.Warn,
                            Remark = $"指定搜索热度【{aData.PriceToString()}】",
                        };
                    }
                    else
                    {
                        _ErrorModel = new LocalStatusModel
                        {
                            ColumnName = ValidColumn,
                            ColumnText = EnumHelper.GetEnumDescription(EStatus.Warn),
                            Status = EStatus.Warn,
                            Remark = $"指定搜索热度【无数据】",
                        };
                    }
                }
                else if (aValidDict.ContainsKey(nameof(JW_Keyword.PCLeftThreePrice)))
                {
                    _SelectColumns = new SqlColumn[]
                    {
                        nameof(JW_Keyword.PCLeftThreePrice),
                        nameof(JW_Keyword.Price),
                        nameof(JW_Keyword.UUID),
                        nameof(JW_Keyword.GroupUUID),
                        nameof(JW_Keyword.Tag),
                        nameof(JW_Keyword.LocalStatus)
                    };
                    _UpdateColumns = new string[]
                    {
                        nameof(JW_Keyword.Price),
                        nameof(JW_Keyword.LocalStatus),
                        nameof(JW_Keyword.Tag),
                        nameof(JW_Keyword.LastUpdateTime),
                    };
                    _UpdateTime = DateTime.Now;
                    ValidColumn = _SelectColumns[0].ColumnName;
                    if (aData > 0)
                    {
                        _ErrorModel = new LocalStatusModel
                        {
                            ColumnName = ValidColumn,
                            ColumnText = EnumHelper.GetEnumDescription(EStatus.Warn),
                            Status = EStatus.Warn,
                            Remark = $"指定优选三个月【{aData.PriceToString()}】",
                        };
                    }
                    else
                    {
                        _ErrorModel = new LocalStatusModel
                        {
                            ColumnName = ValidColumn,
                            ColumnText = EnumHelper.GetEnumDescription(EStatus.Warn),
                            Status = EStatus.Warn,
                            Remark = $"指定优选三个月【无数据】",
                        };
                    }
                }
                else if (aValidDict.ContainsKey(nameof(JW_Keyword.IOSLeftPrice)))
                {
                    _SelectColumns = new SqlColumn[]
                    {
                        nameof(JW_Keyword.IOSLeftPrice),
                        nameof(JW_Keyword.Price),
                        nameof(JW_Keyword.UUID),
                        nameof(JW_Keyword.GroupUUID),
                        nameof(JW_Keyword.Tag),
                        nameof(JW_Keyword.LocalStatus)
                    };
                    _UpdateColumns = new string[]
                    {
                        nameof(JW_Keyword.Price),
                        nameof(JW_Keyword.LocalStatus),
                        nameof(JW_Keyword.Tag),
                        nameof(JW_Keyword.LastUpdateTime),
                    };
                    _UpdateTime = DateTime.Now;
                    ValidColumn = _SelectColumns[0].ColumnName;
                    if (aData > 0)
                    {
                        _ErrorModel = new LocalStatusModel
                        {
                            ColumnName = ValidColumn,
                            ColumnText = EnumHelper.GetEnumDescription(EStatus.Warn),
                            Status = EStatus.Warn,
                            Remark = $"指定优选移动【{aData.PriceToString()}】",
                        };
                    }
                    else
                    {
                        _ErrorModel = new LocalStatusModel
                        {
                            ColumnName = ValidColumn,
                            ColumnText = EnumHelper.GetEnumDescription(EStatus.Warn),
                            Status = EStatus.Warn,
                            Remark = $"指定优选移动【无数据】",
                        };
                    }
                }
                else if (aValidDict.ContainsKey(nameof(JW_Keyword.IOSLeftThreePrice)))
                {
                    _SelectColumns = new SqlColumn[]
                    {
                        nameof(JW_Keyword.IOSLeftThreePrice),
                        nameof(JW_Keyword.Price),
                        nameof(JW_Keyword.UUID),
                        nameof(JW_Keyword.GroupUUID),
                        nameof(JW_Keyword.Tag),
                        nameof(JW_Keyword.LocalStatus)
                    };
                    _UpdateColumns = new string[]
                    {
                        nameof(JW_Keyword.Price),
                        nameof(JW_Keyword.LocalStatus),
                        nameof(JW_Keyword.Tag),
                        nameof(JW_Keyword.LastUpdateTime),
                    };
                    _UpdateTime = DateTime.Now;
                    ValidColumn = _SelectColumns[0].ColumnName;
                    if (aData > 0)
                    {
                        _ErrorModel = new LocalStatusModel
                        {
                            ColumnName = ValidColumn,
                            ColumnText = EnumHelper.GetEnumDescription(EStatus.Warn),
                            Status = EStatus.Warn,
                            Remark = $"指定移动三个月【{aData.PriceToString()}】",
                        };
                    }
                    else
                    {
                        _ErrorModel = new LocalStatusModel
                        {
                            ColumnName = ValidColumn,
                            ColumnText = EnumHelper.GetEnumDescription(EStatus.Warn),
                            Status = EStatus.Warn,
                            Remark = $"指定移动三个月【无数据】",
                        };
                    }
                }
            }
            var tResult = taskResult.Try(taskUuid, (taskUuid) =>
            {
                try
                {
                    if (!taskResult.TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> sqlWheres = new List<SqlWhere>();
                    SqlWhere sqlWhere;
                    sqlWhere = keywordDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Keyword.UUID), taskUuid);
                    sqlWheres.Add(sqlWhere);
                    using (DbCommand command = keywordDal.GetSelectCommand(_DBHelper.Conn, sqlWheres, null, null,
                               _SelectColumns))
                    {
                        using (DbCommand commandUpdate = keywordDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand commandDefaultTag =
                                   keywordDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (var reader = keywordDal.ExecuteReader(command))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            if (!taskResult.TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            MKeyword modelKeyword = new MKeyword();
                                            ReaderToModel(reader, modelKeyword, _SelectColumns);

                                            // A null or empty LocalStatus is expected to come back
                                            // as a null list. The branches below handle that case.
                                            var statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(modelKeyword.LocalStatus);
                                            if (_ErrorModel != null)
                                            {
                                                if (statusList == null)
                                                {
                                                    statusList = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    // Any earlier entry for the same column is dropped
                                                    // before the new warning is added, so each row keeps
                                                    // at most one warning per reference column even
                                                    // after repeated runs.
                                                    statusList.RemoveAll(e => e.ColumnName == ValidColumn);
                                                }
                                                statusList.Add(_ErrorModel);
                                            }
                                            else
                                            {
                                                // With no warning to record, only this column's
                                                // entry is removed. Warnings that other columns put
                                                // on the same row are kept.
                                                statusList?.RemoveAll(e => e.ColumnName == ValidColumn);
                                            }

                                            // An empty or missing list is stored as an empty
                                            // string rather than as "[]", so a row with no
                                            // warnings looks the same as one that never had any.
                                            if (statusList == null || statusList.Count == 0)
                                            {
                                                modelKeyword.LocalStatus = "";
                                            }
                                            else
                                            {
                                                modelKeyword.LocalStatus = JsonHelper.SerializeObject(statusList);
                                            }

                                            // A DEFAULT tag is promoted to MAN on every edit, so
                                            // an edited keyword no longer counts as default.
                                            if (modelKeyword.Tag == ETagType.Default)
                                            {
                                                modelKeyword.Tag = ETagType.Update;
                                            }
                                            // The bid is overwritten regardless of how it compares
                                            // with the reference price that was read.
                                            modelKeyword.Price = aData;
                                            modelKeyword.LastUpdateTime = _UpdateTime;
                                            keywordDal.SetParameter(commandUpdate, nameof(JW_Keyword.UUID),
                                                modelKeyword.UUID);
                                            keywordDal.SetParameter(commandUpdate, modelKeyword, _UpdateColumns);
                                            keywordDal.ExecuteNonQuery(commandUpdate);
                                            // The default-tag command runs after the main update,
                                            // using the same UUID. When IgnoreTagCheck is any
                                            // value other than 0, this step is skipped entirely.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                keywordDal.SetParameter(commandDefaultTag,
                                                    nameof(JW_Keyword.UUID), modelKeyword.UUID);
                                                keywordDal.ExecuteNonQuery(commandDefaultTag);
                                            }

                                            taskResult.TreeStatus.Add(EDataType.Keyword, modelKeyword.GroupUUID);
                                            MyTools.CountIncrement(ref taskResult.TaskCurrentCount);
                                            aComm.ReportValue(taskResult.TaskCurrentCount, taskResult.TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    taskResult.TaskResult = false;
                }
            });
            return tResult;
        }
#endif

        /// <summary>
        /// Sets the pause state aData on every keyword in taskUuid. It promotes DEFAULT tags to
        /// MAN, and runs the default-tag command unless IgnoreTagCheck is set.
        /// </summary>
        public static bool SetPause(EPause aData, TaskResult taskResult, List<long> taskUuid)
        {
            TaskCommand aComm = taskResult.tComm;
            DBHelper _DBHelper = taskResult.DBHelper;
            SqlColumn[] _SelectColumns = new SqlColumn[]
            {
                nameof(JW_Keyword.UUID),
                nameof(JW_Keyword.Pause),
                nameof(JW_Keyword.GroupUUID),
                nameof(JW_Keyword.Tag)
            };
            string[] _UpdateColumns = new string[] { nameof(JW_Keyword.Pause), nameof(JW_Keyword.LastUpdateTime) };
            DateTime _UpdateTime = DateTime.Now;

            var tResult = taskResult.Try(taskUuid, (taskUuid) =>
            {
                try
                {
                    if (!taskResult.TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> sqlWheres = new List<SqlWhere>();
                    SqlWhere sqlWhere;
                    sqlWhere = keywordDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Keyword.UUID), taskUuid);
                    sqlWheres.Add(sqlWhere);
                    using (DbCommand command = keywordDal.GetSelectCommand(_DBHelper.Conn, sqlWheres, null, null,
                               _SelectColumns))
                    {
                        using (DbCommand commandUpdate = keywordDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand commandDefaultTag =
                                   keywordDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (var reader = keywordDal.ExecuteReader(command))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            if (!taskResult.TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            MKeyword modelKeyword = new MKeyword();
                                            ReaderToModel(reader, modelKeyword, _SelectColumns);

                                            // Tag is in the select list, so the stored tag is read
                                            // before it is promoted.
                                            if (modelKeyword.Tag == ETagType.Default)
                                            {
                                                modelKeyword.Tag = ETagType.Update;
                                            }

                                            modelKeyword.Pause = aData;
                                            modelKeyword.LastUpdateTime = _UpdateTime;
                                            keywordDal.SetParameter(commandUpdate, nameof(JW_Keyword.UUID),
                                                modelKeyword.UUID);
                                            keywordDal.SetParameter(commandUpdate, modelKeyword, _UpdateColumns);
                                            keywordDal.ExecuteNonQuery(commandUpdate);
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                keywordDal.SetParameter(commandDefaultTag,
                                                    nameof(JW_Keyword.UUID), modelKeyword.UUID);
                                                keywordDal.ExecuteNonQuery(commandDefaultTag);
                                            }
                                            taskResult.TreeStatus.Add(EDataType.Keyword, modelKeyword.GroupUUID);
                                            MyTools.CountIncrement(ref taskResult.TaskCurrentCount);
                                            aComm.ReportValue(taskResult.TaskCurrentCount, taskResult.TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    taskResult.TaskResult = false;
                }
            });
            return tResult;
        }

        /// <summary>
        /// Restores each keyword's bid from the reference price named by sqlColumns[0], and clears
        /// that column's warning. sqlColumns must contain at least one element.
        /// </summary>
        public static bool ClearValue(SqlColumn[] sqlColumns, TaskResult taskResult, List<long> taskUuid)
        {
            TaskCommand aComm = taskResult.tComm;
            DBHelper _DBHelper = taskResult.DBHelper;
            List<SqlColumn> _SelectColumns = new List<SqlColumn>()
            {
                nameof(JW_Keyword.UUID),
                nameof(JW_Keyword.PCLeftPrice),
                nameof(JW_Keyword.PCLeftThreePrice),
                nameof(JW_Keyword.PCLowestPrice),
                nameof(JW_Keyword.GroupUUID),
                nameof(JW_Keyword.LocalStatus)
            };
            // If the first column matches none of the three reference prices, these fallback
            // update columns are used. In that case the lookup in the loop below throws a
            // KeyNotFoundException, which is logged, and the task is marked as failed.
            string[] _UpdateColumns = new string[]
                { nameof(JW_Keyword.Price), nameof(JW_Keyword.Tag), nameof(JW_Keyword.LocalStatus), nameof(JW_Keyword.LastUpdateTime) };
            DateTime _UpdateTime = DateTime.Now;

            // Only the first column passed in decides which reference price is restored. Its
            // column is also written back along with Price.
            if (sqlColumns[0].ColumnName.Equals(nameof(JW_Keyword.PCLowestPrice)))
            {
                _UpdateColumns = new string[]
                    { nameof(JW_Keyword.Price), nameof(JW_Keyword.PCLowestPrice), nameof(JW_Keyword.Tag), nameof(JW_Keyword.LocalStatus), nameof(JW_Keyword.LastUpdateTime) };
            }
            else if (sqlColumns[0].ColumnName.Equals(nameof(JW_Keyword.PCLeftPrice)))
            {
                _UpdateColumns = new string[]
                    { nameof(JW_Keyword.Price), nameof(JW_Keyword.PCLeftPrice), nameof(JW_Keyword.Tag), nameof(JW_Keyword.LocalStatus), nameof(JW_Keyword.LastUpdateTime) };
            }
            else if (sqlColumns[0].ColumnName.Equals(nameof(JW_Keyword.PCLeftThreePrice)))
            {
                _UpdateColumns = new string[]
                    { nameof(JW_Keyword.Price), nameof(JW_Keyword.PCLeftThreePrice), nameof(JW_Keyword.Tag), nameof(JW_Keyword.LocalStatus), nameof(JW_Keyword.LastUpdateTime) };
            }

            var tResult = taskResult.Try(taskUuid, (taskUuid) =>
            {
                try
                {
                    if (!taskResult.TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> sqlWheres = new List<SqlWhere>();
                    SqlWhere sqlWhere;
                    sqlWhere = keywordDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Keyword.UUID), taskUuid);
                    sqlWheres.Add(sqlWhere);
                    using (DbCommand command =
                           keywordDal.GetSelectCommand(_DBHelper.Conn, sqlWheres, null, null,
                               _SelectColumns.ToArray()))
                    {
                        using (DbCommand commandUpdate =
                               keywordDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand commandDefaultTag =
                                   keywordDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (var reader = keywordDal.ExecuteReader(command))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            if (!taskResult.TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            MKeyword modelKeyword = new MKeyword();
                                            ReaderToModel(reader, modelKeyword, _SelectColumns.ToArray());

                                            // Maps each reference column name to the value read
                                            // for this row. The lookup below fails for any column
                                            // that is not one of these three.
                                            var pairs = new Dictionary<string, double>
                                            {
                                                { nameof(JW_Keyword.PCLowestPrice), modelKeyword.PCLowestPrice },
                                                { nameof(JW_Keyword.PCLeftPrice), modelKeyword.PCLeftPrice },
                                                { nameof(JW_Keyword.PCLeftThreePrice), modelKeyword.PCLeftThreePrice },
                                            };
                                            // Only rows whose chosen reference price is non-zero
                                            // are rewritten. A zero reference leaves the row
                                            // untouched, but it still counts toward progress at
                                            // the end of the loop, so the current count reaches
                                            // the total either way.
                                            if (pairs[sqlColumns[0].ColumnName] != 0)
                                            {
                                                var statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(modelKeyword.LocalStatus);
                                                // Only the warning recorded for the restored column
                                                // is cleared. Warnings for other columns on the row
                                                // are kept.
                                                statusList?.RemoveAll(e => e.ColumnName == sqlColumns[0].ColumnName);

                                                if (statusList == null || statusList.Count == 0)
                                                {
                                                    modelKeyword.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    modelKeyword.LocalStatus = JsonHelper.SerializeObject(statusList);
                                                }

                                                if (modelKeyword.Tag == ETagType.Default)
                                                {
                                                    modelKeyword.Tag = ETagType.Update;
                                                }

                                                // Price is copied from the chosen reference. For
                                                // example, with PCLeftPrice = 1.25, Price becomes
                                                // 1.25.
                                                if (sqlColumns[0].ColumnName == nameof(JW_Keyword.PCLowestPrice))
                                                {
                                                    modelKeyword.Price = modelKeyword.PCLowestPrice;
                                                }
                                                else if (sqlColumns[0].ColumnName == nameof(JW_Keyword.PCLeftPrice))
                                                {
                                                    modelKeyword.Price = modelKeyword.PCLeftPrice;
                                                }
                                                else if (sqlColumns[0].ColumnName == nameof(JW_Keyword.PCLeftThreePrice))
                                                {
                                                    modelKeyword.Price = modelKeyword.PCLeftThreePrice;
                                                }

                                                modelKeyword.LastUpdateTime = _UpdateTime;
                                                keywordDal.SetParameter(commandUpdate, nameof(JW_Keyword.UUID),
                                                    modelKeyword.UUID);
                                                keywordDal.SetParameter(commandUpdate, modelKeyword, _UpdateColumns);
                                                keywordDal.ExecuteNonQuery(commandUpdate);
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    keywordDal.SetParameter(commandDefaultTag,
                                                        nameof(JW_Keyword.UUID), modelKeyword.UUID);
                                                    keywordDal.ExecuteNonQuery(commandDefaultTag);
                                                }

                                                // Only keywords that were actually rewritten are
                                                // marked as changed in the tree.
                                                taskResult.TreeStatus.Add(EDataType.Keyword, modelKeyword.GroupUUID);
                                            }

                                            // The counter advances for every row read, including
                                            // rows that were skipped.
                                            MyTools.CountIncrement(ref taskResult.TaskCurrentCount);
                                            aComm.ReportValue(taskResult.TaskCurrentCount, taskResult.TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    taskResult.TaskResult = false;
                }
            });
            return tResult;
        }
    }
}

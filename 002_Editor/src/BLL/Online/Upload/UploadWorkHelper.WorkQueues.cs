/*
 * Loads mobile short sublink, short guide, phone, sublink, idea and keyword rows using a contains
 * condition on the UUID column built from a list of ids, then hands each loaded list to one upload
 * routine. Every loader first returns if taskCommand reports cancel or complete, reads rows
 * through the entity's GetDataReaderUnion under taskCommand.Key, and turns each row into a model
 * with ReaderToModel. Process loaders call their routine directly before returning, while Queue
 * loaders pass the list as an object to taskQueue.AsynAddTask. Errors are logged and not rethrown,
 * so a failed load ends only that loader. Paired Run and Finish methods each forward to one
 * routine, and StartUploadWork picks one of two group routines from configuration.
 */
using System;
using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.BLL.EditorDB;
using Editor.DalInterface;
using Editor.BLL.Factory;
using Pro.Common;
using System.Timers;
using System.Data.Common;
using System.Data.SQLite;
using Editor.Domain.Config;
using Editor.Domain;
using CsvHelper;
using System.Windows.Threading;
using Editor.BLL.Online.Upload;
using App.Logging;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 上传助手
    /// </summary>
    public partial class UploadWorkHelper
    {
        /// <summary>
        /// 加载【MobileShortSublink】并处理
        /// </summary>
        /// <param name="proIds"></param>
        private void ProcessMobileSublinks(List<long> proIds)
        {
            // Loads the mobile short sublink rows for the given ids and passes them straight to
            // ProcessShortSublinkTagThree on the calling thread, so that routine has finished, or
            // failed and been logged, by the time this method returns. An exception from the
            // query, the row mapping or the routine itself lands in the catch below.
            try
            {
                // Checked once, before the query: a command already cancelled or marked complete
                // skips both the database read and the routine. This method does not check again
                // later, so a cancel that arrives during the read does not stop the handoff below.
                if (this.taskCommand.IsCancel || this.taskCommand.IsComplate)
                {
                    return;
                }
                // The only filter passed is the contains condition on UUID built from proIds.
                List<Domain.SQL.Model.SqlWhere> sqlWheres = new List<Domain.SQL.Model.SqlWhere>();
                Domain.SQL.Model.SqlWhere sqlWhere = DalFactory.EditorDB.MobileShortSublinks.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", proIds);
                sqlWheres.Add(sqlWhere);
                // The anonymous object wraps the result list so the reader callback below can
                // append to it; the list starts empty, never null.
                var read = new
                {
                    _DataList = new List<MMobileShortSublinks>(),
                };
                // The callback walks the reader to its end and adds one model per row, so three
                // matching rows leave three models in the list, in reader order.
                BMobileShortSublinks.GetDataReaderUnion(this.taskCommand.Key, sqlWheres, null, null, (reader) =>
                {
                    while (reader.Read())
                    {
                        // A new model is created for each row; reusing one instance would leave
                        // every list entry pointing at the values of the last row.
                        MMobileShortSublinks model = new MMobileShortSublinks(); BMobileShortSublinks.ReaderToModel(reader, model);
                        read._DataList.Add(model);
                    }
                });
                // Only a non-empty list is handed on. If no rows matched, or the callback has
                // added none by the time GetDataReaderUnion returns, the routine is not called at
                // all.
                if (read._DataList != null && read._DataList.Count > 0)
                {
                    this.ProcessShortSublinkTagThree(read._DataList);
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the caller continues as if this entity
                // had no rows.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 加载【MobileShortSublink】并加入工作队列
        /// </summary>
        /// <param name="proIds"></param>
        private void QueueMobileSublinks(List<long> proIds)
        {
            // Runs the same load as ProcessMobileSublinks, but sends the list to
            // ProcessShortSublinkTagTwo through taskQueue instead of processing it here. Each
            // loader runs its own query, so calling both loaders for the same ids reads the rows
            // twice and gives each routine its own list.
            try
            {
                // A cancelled or completed command returns before any database access or enqueue.
                if (this.taskCommand.IsCancel || this.taskCommand.IsComplate)
                {
                    return;
                }
                List<Domain.SQL.Model.SqlWhere> sqlWheres = new List<Domain.SQL.Model.SqlWhere>();
                Domain.SQL.Model.SqlWhere sqlWhere = DalFactory.EditorDB.MobileShortSublinks.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", proIds);
                sqlWheres.Add(sqlWhere);
                var read = new
                {
                    _DataList = new List<MMobileShortSublinks>(),
                };
                BMobileShortSublinks.GetDataReaderUnion(this.taskCommand.Key, sqlWheres, null, null, (reader) =>
                {
                    while (reader.Read())
                    {
                        MMobileShortSublinks model = new MMobileShortSublinks(); BMobileShortSublinks.ReaderToModel(reader, model);
                        read._DataList.Add(model);
                    }
                });
                if (read._DataList != null && read._DataList.Count > 0)
                {
                    // AsynAddTask receives the routine as Action<object> with the list as its
                    // state; this method keeps no reference afterward. The cancel test above is
                    // made only before loading, not at the moment the queued routine runs.
                    this.taskQueue.AsynAddTask(new Action<object>(this.ProcessShortSublinkTagTwo), read._DataList);
                }
            }
            catch (Exception ex)
            {
                // Load and enqueue failures are caught here; whether an error inside
                // ProcessShortSublinkTagTwo reaches this catch depends on when taskQueue runs it.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Run step for mobile short sublinks; it only forwards to DispatchGuideTagOneChanges and
        /// consults no cancel flag itself.
        /// </summary>
        private void RunMobileSublinkWork()
        {
            this.DispatchGuideTagOneChanges();
        }

        /// <summary>
        /// Finish step for mobile short sublinks, forwarding to DispatchCheckedShortGuides; it
        /// passes no ids and keeps no state.
        /// </summary>
        private void FinishMobileSublinkWork()
        {
            this.DispatchCheckedShortGuides();
        }

        /// <summary>
        /// 加载【ShortGuide】并处理
        /// </summary>
        /// <param name="proIds"></param>
        private void ProcessShortGuides(List<long> proIds)
        {
            // Loads short guide rows for the ids and calls UploadShortGuidesDeleted directly with
            // them, so that upload runs on the calling thread and its exceptions are logged by
            // this method's catch.
            try
            {
                if (this.taskCommand.IsCancel || this.taskCommand.IsComplate)
                {
                    return;
                }
                List<Domain.SQL.Model.SqlWhere> sqlWheres = new List<Domain.SQL.Model.SqlWhere>();
                Domain.SQL.Model.SqlWhere sqlWhere = DalFactory.EditorDB.ShortGuides.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", proIds);
                sqlWheres.Add(sqlWhere);
                var read = new
                {
                    _DataList = new List<MShortGuides>(),
                };
                // Each row becomes a fresh MShortGuides filled by ReaderToModel and appended in
                // reader order.
                BShortGuides.GetDataReaderUnion(this.taskCommand.Key, sqlWheres, null, null, (reader) =>
                {
                    while (reader.Read())
                    {
                        MShortGuides model = new MShortGuides(); BShortGuides.ReaderToModel(reader, model);
                        read._DataList.Add(model);
                    }
                });
                // An empty result means no call to UploadShortGuidesDeleted, so that routine never
                // receives an empty list from this method.
                if (read._DataList != null && read._DataList.Count > 0)
                {
                    this.UploadShortGuidesDeleted(read._DataList);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 加载【ShortGuide】并加入工作队列
        /// </summary>
        /// <param name="proIds"></param>
        private void QueueShortGuides(List<long> proIds)
        {
            // Queued counterpart of ProcessShortGuides: the same UUID query, with the result sent
            // to UploadShortGuidesUpdated through taskQueue.
            try
            {
                if (this.taskCommand.IsCancel || this.taskCommand.IsComplate)
                {
                    return;
                }
                List<Domain.SQL.Model.SqlWhere> sqlWheres = new List<Domain.SQL.Model.SqlWhere>();
                Domain.SQL.Model.SqlWhere sqlWhere = DalFactory.EditorDB.ShortGuides.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", proIds);
                sqlWheres.Add(sqlWhere);
                var read = new
                {
                    _DataList = new List<MShortGuides>(),
                };
                BShortGuides.GetDataReaderUnion(this.taskCommand.Key, sqlWheres, null, null, (reader) =>
                {
                    while (reader.Read())
                    {
                        MShortGuides model = new MShortGuides(); BShortGuides.ReaderToModel(reader, model);
                        read._DataList.Add(model);
                    }
                });
                if (read._DataList != null && read._DataList.Count > 0)
                {
                    // The list travels as object, so UploadShortGuidesUpdated gets it back only by
                    // casting to List<MShortGuides>.
                    this.taskQueue.AsynAddTask(new Action<object>(this.UploadShortGuidesUpdated), read._DataList);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Run step grouped with short guides; it forwards to DispatchPhoneAddChecks.
        /// </summary>
        private void RunShortGuideWork()
        {
            this.DispatchPhoneAddChecks();
        }

        /// <summary>
        /// Finish step grouped with short guides; it forwards to DispatchPhoneUpdateChecks.
        /// </summary>
        private void FinishShortGuideWork()
        {
            this.DispatchPhoneUpdateChecks();
        }

        /// <summary>
        /// 加载【Phone】并加入工作队列
        /// </summary>
        /// <param name="proIds"></param>
        private void QueuePhoneList(List<long> proIds)
        {
            // Loads phone rows for the ids and queues them for UploadPhonesAdded. Phones have
            // three loaders with the same query (this one, ProcessPhones and QueuePhoneItems);
            // they differ only in the routine they feed and in whether it is queued.
            try
            {
                if (this.taskCommand.IsCancel || this.taskCommand.IsComplate)
                {
                    return;
                }
                List<Domain.SQL.Model.SqlWhere> sqlWheres = new List<Domain.SQL.Model.SqlWhere>();
                Domain.SQL.Model.SqlWhere sqlWhere = DalFactory.EditorDB.Phone.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", proIds);
                sqlWheres.Add(sqlWhere);
                var read = new
                {
                    _DataList = new List<MPhone>(),
                };
                // Rows are read under taskCommand.Key, the same key every loader in this class
                // uses.
                BPhone.GetDataReaderUnion(this.taskCommand.Key, sqlWheres, null, null, (reader) =>
                {
                    while (reader.Read())
                    {
                        MPhone model = new MPhone(); BPhone.ReaderToModel(reader, model);
                        read._DataList.Add(model);
                    }
                });
                if (read._DataList != null && read._DataList.Count > 0)
                {
                    // Queued only when at least one phone row was read; with no rows nothing is
                    // added to taskQueue.
                    this.taskQueue.AsynAddTask(new Action<object>(this.UploadPhonesAdded), read._DataList);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 加载【Phone】并处理
        /// </summary>
        /// <param name="proIds"></param>
        private void ProcessPhones(List<long> proIds)
        {
            // Synchronous phone loader: UploadPhonesDeleted runs before this method returns, so
            // once control comes back the caller knows it has finished or that its failure was
            // logged.
            try
            {
                if (this.taskCommand.IsCancel || this.taskCommand.IsComplate)
                {
                    return;
                }
                List<Domain.SQL.Model.SqlWhere> sqlWheres = new List<Domain.SQL.Model.SqlWhere>();
                Domain.SQL.Model.SqlWhere sqlWhere = DalFactory.EditorDB.Phone.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", proIds);
                sqlWheres.Add(sqlWhere);
                var read = new
                {
                    _DataList = new List<MPhone>(),
                };
                // One MPhone is built per row; the list ends with as many models as the reader
                // returned rows.
                BPhone.GetDataReaderUnion(this.taskCommand.Key, sqlWheres, null, null, (reader) =>
                {
                    while (reader.Read())
                    {
                        MPhone model = new MPhone(); BPhone.ReaderToModel(reader, model);
                        read._DataList.Add(model);
                    }
                });
                if (read._DataList != null && read._DataList.Count > 0)
                {
                    // Called directly rather than queued, so it runs on the thread that called
                    // ProcessPhones.
                    this.UploadPhonesDeleted(read._DataList);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 加载【Phone】并加入工作队列
        /// </summary>
        /// <param name="proIds"></param>
        private void QueuePhoneItems(List<long> proIds)
        {
            // Loads phone rows again and queues them for UploadPhonesUpdated. No rows are shared
            // with QueuePhoneList, so the two queued routines receive separate lists even for
            // identical ids.
            try
            {
                if (this.taskCommand.IsCancel || this.taskCommand.IsComplate)
                {
                    return;
                }
                List<Domain.SQL.Model.SqlWhere> sqlWheres = new List<Domain.SQL.Model.SqlWhere>();
                Domain.SQL.Model.SqlWhere sqlWhere = DalFactory.EditorDB.Phone.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", proIds);
                sqlWheres.Add(sqlWhere);
                var read = new
                {
                    _DataList = new List<MPhone>(),
                };
                BPhone.GetDataReaderUnion(this.taskCommand.Key, sqlWheres, null, null, (reader) =>
                {
                    while (reader.Read())
                    {
                        MPhone model = new MPhone(); BPhone.ReaderToModel(reader, model);
                        read._DataList.Add(model);
                    }
                });
                if (read._DataList != null && read._DataList.Count > 0)
                {
                    // The list is handed to taskQueue as object state; from here on only the
                    // queued routine refers to it.
                    this.taskQueue.AsynAddTask(new Action<object>(this.UploadPhonesUpdated), read._DataList);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Run step grouped with phones; it forwards to ProcessSublinkAdds.
        /// </summary>
        private void RunPhoneWork()
        {
            this.ProcessSublinkAdds();
        }

        /// <summary>
        /// Finish step grouped with phones; it forwards to ProcessSublinkUpdates.
        /// </summary>
        private void FinishPhoneWork()
        {
            this.ProcessSublinkUpdates();
        }

        /// <summary>
        /// 加载【Sublink】并加入工作队列
        /// </summary>
        /// <param name="proIds"></param>
        private void QueueSublinks(List<long> proIds)
        {
            // Loads sublink rows and queues SaveSublinkAdds. Sublinks have five loaders, two
            // synchronous and three queued, each running its own UUID query, so one id list given
            // to all five reads the same rows five times.
            try
            {
                if (this.taskCommand.IsCancel || this.taskCommand.IsComplate)
                {
                    return;
                }
                List<Domain.SQL.Model.SqlWhere> sqlWheres = new List<Domain.SQL.Model.SqlWhere>();
                Domain.SQL.Model.SqlWhere sqlWhere = DalFactory.EditorDB.Sublink.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", proIds);
                sqlWheres.Add(sqlWhere);
                var read = new
                {
                    _DataList = new List<MSublink>(),
                };
                BSublink.GetDataReaderUnion(this.taskCommand.Key, sqlWheres, null, null, (reader) =>
                {
                    while (reader.Read())
                    {
                        MSublink model = new MSublink(); BSublink.ReaderToModel(reader, model);
                        read._DataList.Add(model);
                    }
                });
                if (read._DataList != null && read._DataList.Count > 0)
                {
                    // SaveSublinkAdds is queued with the full list; an empty result queues
                    // nothing.
                    this.taskQueue.AsynAddTask(new Action<object>(this.SaveSublinkAdds), read._DataList);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 加载【Sublink】并处理
        /// </summary>
        /// <param name="proIds"></param>
        private void ProcessSublinks(List<long> proIds)
        {
            // Loads sublinks and calls SaveSublinkDeletes directly, so that save completes or
            // fails inside this method's try block.
            try
            {
                if (this.taskCommand.IsCancel || this.taskCommand.IsComplate)
                {
                    return;
                }
                List<Domain.SQL.Model.SqlWhere> sqlWheres = new List<Domain.SQL.Model.SqlWhere>();
                Domain.SQL.Model.SqlWhere sqlWhere = DalFactory.EditorDB.Sublink.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", proIds);
                sqlWheres.Add(sqlWhere);
                var read = new
                {
                    _DataList = new List<MSublink>(),
                };
                BSublink.GetDataReaderUnion(this.taskCommand.Key, sqlWheres, null, null, (reader) =>
                {
                    while (reader.Read())
                    {
                        MSublink model = new MSublink(); BSublink.ReaderToModel(reader, model);
                        read._DataList.Add(model);
                    }
                });
                if (read._DataList != null && read._DataList.Count > 0)
                {
                    // Runs on the calling thread; any exception it throws is logged by the catch
                    // below.
                    this.SaveSublinkDeletes(read._DataList);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 加载【Sublink】并加入工作队列
        /// </summary>
        /// <param name="proIds"></param>
        private void QueueSublinkItems(List<long> proIds)
        {
            // Loads sublinks and queues SaveSublinkUpdates, the queued counterpart of
            // ProcessSublinks.
            try
            {
                if (this.taskCommand.IsCancel || this.taskCommand.IsComplate)
                {
                    return;
                }
                List<Domain.SQL.Model.SqlWhere> sqlWheres = new List<Domain.SQL.Model.SqlWhere>();
                Domain.SQL.Model.SqlWhere sqlWhere = DalFactory.EditorDB.Sublink.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", proIds);
                sqlWheres.Add(sqlWhere);
                var read = new
                {
                    _DataList = new List<MSublink>(),
                };
                BSublink.GetDataReaderUnion(this.taskCommand.Key, sqlWheres, null, null, (reader) =>
                {
                    while (reader.Read())
                    {
                        MSublink model = new MSublink(); BSublink.ReaderToModel(reader, model);
                        read._DataList.Add(model);
                    }
                });
                if (read._DataList != null && read._DataList.Count > 0)
                {
                    // The cancel test above applies only to this load; it is not made again when
                    // SaveSublinkUpdates is taken from the queue.
                    this.taskQueue.AsynAddTask(new Action<object>(this.SaveSublinkUpdates), read._DataList);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Run step grouped with sublinks; it forwards to ProcessTreeAdds.
        /// </summary>
        private void RunSublinkWork2()
        {
            this.ProcessTreeAdds();
        }

        /// <summary>
        /// Finish step grouped with sublinks; it forwards to CheckSublinkUpdates.
        /// </summary>
        private void FinishSublinkWork()
        {
            this.CheckSublinkUpdates();
        }

        /// <summary>
        /// 加载【Sublink】并处理
        /// </summary>
        /// <param name="proIds"></param>
        private void ProcessSublinkRecords(List<long> proIds)
        {
            // Second synchronous sublink loader; it differs from ProcessSublinks only in handing
            // the rows to UploadSublinkDeletes instead of SaveSublinkDeletes.
            try
            {
                if (this.taskCommand.IsCancel || this.taskCommand.IsComplate)
                {
                    return;
                }
                List<Domain.SQL.Model.SqlWhere> sqlWheres = new List<Domain.SQL.Model.SqlWhere>();
                Domain.SQL.Model.SqlWhere sqlWhere = DalFactory.EditorDB.Sublink.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", proIds);
                sqlWheres.Add(sqlWhere);
                var read = new
                {
                    _DataList = new List<MSublink>(),
                };
                BSublink.GetDataReaderUnion(this.taskCommand.Key, sqlWheres, null, null, (reader) =>
                {
                    while (reader.Read())
                    {
                        MSublink model = new MSublink(); BSublink.ReaderToModel(reader, model);
                        read._DataList.Add(model);
                    }
                });
                if (read._DataList != null && read._DataList.Count > 0)
                {
                    // Called inline, so the upload has finished or its failure has been logged
                    // before this method returns.
                    this.UploadSublinkDeletes(read._DataList);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 加载【Sublink】并加入工作队列
        /// </summary>
        /// <param name="proIds"></param>
        private void QueueSublinkRecords(List<long> proIds)
        {
            // Queues the sublinks for UploadSublinkUpdates, the queued counterpart of
            // ProcessSublinkRecords.
            try
            {
                if (this.taskCommand.IsCancel || this.taskCommand.IsComplate)
                {
                    return;
                }
                List<Domain.SQL.Model.SqlWhere> sqlWheres = new List<Domain.SQL.Model.SqlWhere>();
                Domain.SQL.Model.SqlWhere sqlWhere = DalFactory.EditorDB.Sublink.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", proIds);
                sqlWheres.Add(sqlWhere);
                var read = new
                {
                    _DataList = new List<MSublink>(),
                };
                BSublink.GetDataReaderUnion(this.taskCommand.Key, sqlWheres, null, null, (reader) =>
                {
                    while (reader.Read())
                    {
                        MSublink model = new MSublink(); BSublink.ReaderToModel(reader, model);
                        read._DataList.Add(model);
                    }
                });
                if (read._DataList != null && read._DataList.Count > 0)
                {
                    // The list is passed as object; UploadSublinkUpdates gets it back only by
                    // casting to List<MSublink>.
                    this.taskQueue.AsynAddTask(new Action<object>(this.UploadSublinkUpdates), read._DataList);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Run step grouped with ideas; it forwards to CheckIdeaAdds.
        /// </summary>
        private void RunIdeaWork()
        {
            this.CheckIdeaAdds();
        }

        /// <summary>
        /// Finish step grouped with ideas; it forwards to CheckIdeaUpdates.
        /// </summary>
        private void FinishIdeaWork()
        {
            this.CheckIdeaUpdates();
        }

        /// <summary>
        /// 加载【Idea】并处理
        /// </summary>
        /// <param name="proIds"></param>
        private void ProcessIdeas(List<long> proIds)
        {
            // Loads idea rows for the ids and calls UploadIdeaDeletes directly; errors from the
            // query, the mapping or the upload are all logged by the catch below.
            try
            {
                if (this.taskCommand.IsCancel || this.taskCommand.IsComplate)
                {
                    return;
                }
                List<Domain.SQL.Model.SqlWhere> sqlWheres = new List<Domain.SQL.Model.SqlWhere>();
                Domain.SQL.Model.SqlWhere sqlWhere = DalFactory.EditorDB.Idea.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", proIds);
                sqlWheres.Add(sqlWhere);
                var read = new
                {
                    _DataList = new List<MIdea>(),
                };
                // Each row becomes a new MIdea filled by ReaderToModel.
                BIdea.GetDataReaderUnion(this.taskCommand.Key, sqlWheres, null, null, (reader) =>
                {
                    while (reader.Read())
                    {
                        MIdea model = new MIdea(); BIdea.ReaderToModel(reader, model);
                        read._DataList.Add(model);
                    }
                });
                if (read._DataList != null && read._DataList.Count > 0)
                {
                    // Reached only with at least one idea; with none, UploadIdeaDeletes is not
                    // called.
                    this.UploadIdeaDeletes(read._DataList);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 加载【Idea】并加入工作队列
        /// </summary>
        /// <param name="proIds"></param>
        private void QueueIdeas(List<long> proIds)
        {
            // Loads idea rows and queues Status_OfWork with them, following the same cancel test,
            // query and empty check as the other Queue loaders.
            try
            {
                if (this.taskCommand.IsCancel || this.taskCommand.IsComplate)
                {
                    return;
                }
                List<Domain.SQL.Model.SqlWhere> sqlWheres = new List<Domain.SQL.Model.SqlWhere>();
                Domain.SQL.Model.SqlWhere sqlWhere = DalFactory.EditorDB.Idea.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", proIds);
                sqlWheres.Add(sqlWhere);
                var read = new
                {
                    _DataList = new List<MIdea>(),
                };
                // Rows are read under taskCommand.Key with the UUID contains condition as the only
                // filter.
                BIdea.GetDataReaderUnion(this.taskCommand.Key, sqlWheres, null, null, (reader) =>
                {
                    while (reader.Read())
                    {
                        MIdea model = new MIdea(); BIdea.ReaderToModel(reader, model);
                        read._DataList.Add(model);
                    }
                });
                if (read._DataList != null && read._DataList.Count > 0)
                {
                    // Status_OfWork receives this List<MIdea> as object.
                    this.taskQueue.AsynAddTask(new Action<object>(this.Status_OfWork), read._DataList);
                }
            }
            catch (Exception ex)
            {
                // Logged and not rethrown; a failed idea load queues nothing and the caller
                // carries on.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Run step grouped with keywords; it forwards to ProcessKeywordAddChecks.
        /// </summary>
        private void RunKeywordWork()
        {
            this.ProcessKeywordAddChecks();
        }

        /// <summary>
        /// Finish step grouped with keywords; it forwards to ProcessKeywordUpdateChecks.
        /// </summary>
        private void FinishKeywordWork()
        {
            this.ProcessKeywordUpdateChecks();
        }

        /// <summary>
        /// 加载【Keyword】并处理
        /// </summary>
        /// <param name="proIds"></param>
        private void ProcessKeywords(List<long> proIds)
        {
            // Loads keyword rows for the ids and calls UploadKeywordDeletes directly, on the
            // calling thread.
            try
            {
                if (this.taskCommand.IsCancel || this.taskCommand.IsComplate)
                {
                    return;
                }
                List<Domain.SQL.Model.SqlWhere> sqlWheres = new List<Domain.SQL.Model.SqlWhere>();
                Domain.SQL.Model.SqlWhere sqlWhere = DalFactory.EditorDB.Keyword.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", proIds);
                sqlWheres.Add(sqlWhere);
                var read = new
                {
                    _DataList = new List<MKeyword>(),
                };
                // The callback drains the reader, adding one MKeyword per row in reader order.
                BKeyword.GetDataReaderUnion(this.taskCommand.Key, sqlWheres, null, null, (reader) =>
                {
                    while (reader.Read())
                    {
                        MKeyword model = new MKeyword(); BKeyword.ReaderToModel(reader, model);
                        read._DataList.Add(model);
                    }
                });
                if (read._DataList != null && read._DataList.Count > 0)
                {
                    // Only a non-empty keyword list reaches UploadKeywordDeletes.
                    this.UploadKeywordDeletes(read._DataList);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 加载【Keyword】并加入工作队列
        /// </summary>
        /// <param name="proIds"></param>
        private void QueueKeywords(List<long> proIds)
        {
            // Loads keyword rows and queues UploadKeywordUpdates, the queued counterpart of
            // ProcessKeywords.
            try
            {
                if (this.taskCommand.IsCancel || this.taskCommand.IsComplate)
                {
                    return;
                }
                List<Domain.SQL.Model.SqlWhere> sqlWheres = new List<Domain.SQL.Model.SqlWhere>();
                Domain.SQL.Model.SqlWhere sqlWhere = DalFactory.EditorDB.Keyword.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", proIds);
                sqlWheres.Add(sqlWhere);
                var read = new
                {
                    _DataList = new List<MKeyword>(),
                };
                BKeyword.GetDataReaderUnion(this.taskCommand.Key, sqlWheres, null, null, (reader) =>
                {
                    while (reader.Read())
                    {
                        MKeyword model = new MKeyword(); BKeyword.ReaderToModel(reader, model);
                        read._DataList.Add(model);
                    }
                });
                if (read._DataList != null && read._DataList.Count > 0)
                {
                    // The routine receives the list as object state and runs when taskQueue takes
                    // it; this method does not wait for it.
                    this.taskQueue.AsynAddTask(new Action<object>(this.UploadKeywordUpdates), read._DataList);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Starts group processing; unlike the loaders, it does not test the cancel or complete
        /// flags before choosing a routine.
        /// </summary>
        private void StartUploadWork()
        {

            // Only the exact value 1 selects ProcessModifiedGroupsSecond; 0, 2 or any other value
            // goes to ProcessModifiedGroups. Exactly one of the two runs per call, and the setting
            // is read on every call, so a change applies to the next call.
            if (OnlineConfig.IsGroupBatchAdd == 1)
            {
                this.ProcessModifiedGroupsSecond();
            }
            else {
                this.ProcessModifiedGroups();
            }
            
        }
    }
}

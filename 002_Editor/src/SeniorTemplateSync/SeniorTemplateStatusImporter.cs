using App.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Threading;
using CsvHelper;
using Editor.BLL;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace SeniorTemplateSync
{
    internal partial class SeniorTemplateStatusImporter
    {
        /// <summary>
        /// Consumer side of the queue. Every row is written through one connection inside one
        /// transaction, so the import is saved entirely or not at all. It ends on a null sentinel,
        /// a failed row or cancellation, and it always sets _isFinished so the waiting producer can
        /// return.
        /// </summary>
        private void ProcessQueue()
        {
            DBHelper dbHelper = new DBHelper(_taskCommand.Key);
            try
            {
                dbHelper.BeginTransaction();
                try
                {
                    if (_taskCommand.IsCancel)
                    {
                        bDmdXfWU5X(
                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137680),
                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137692),
                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137700),
                            System.Windows.Media.Brushes.Red);
                        _isSuccess = false;
                        return;
                    }

                    while (true)
                    {
                        if (_taskCommand.IsCancel)
                        {
                            bDmdXfWU5X(
                                lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137680),
                                lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137692),
                                lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137700),
                                System.Windows.Media.Brushes.Red);
                            _isSuccess = false;
                            break;
                        }

                        // Take blocks until a row or the null sentinel arrives. Cancellation is
                        // only checked between items, so a cancel takes effect after the current
                        // Take returns. A reader that returns early closes the queue instead, and
                        // Take throws into the rollback.
                        SeniorTemplateSync.RecordSource item = _queue.Take();

                        // A null item is the end-of-data sentinel added by the producer after the
                        // last file. Only reaching it counts as success, and only when no file
                        // failed to read and no cancel came.
                        if (item == null)
                        {
                            _isSuccess = !_readFailed && !_taskCommand.IsCancel;
                            break;
                        }

                        // Counted before dispatch, so the progress callbacks fired inside the
                        // update methods include the current row.
                        _processedCount += 1;

                        bool result = false;
                        switch (item.GetKey())
                        {
                            case SeniorTemplateSync.ConfigKey.Plan:
                                result = UpdatePlan(item, dbHelper.Conn);
                                break;
                            case SeniorTemplateSync.ConfigKey.Group:
                                result = UpdateGroup(item, dbHelper.Conn);
                                break;
                            case SeniorTemplateSync.ConfigKey.Secondary:
                                result = B6dkDAFFpP(item, dbHelper.Conn);
                                break;
                            case SeniorTemplateSync.ConfigKey.Keyword:
                                result = UpdateKeyword(item, dbHelper.Conn);
                                break;
                            case SeniorTemplateSync.ConfigKey.Other:
                                // This kind is never queued by the reader, and other kinds are
                                // ignored. Continue skips the failure check and the per-item call
                                // below.
                                continue;
                            default:
                                continue;
                        }
                        // One failed row aborts the whole batch and rolls back everything written
                        // so far. Rows are not skipped one by one.
                        if (result == false)
                        {
                            _isSuccess = false;
                            break;
                        }

                        item.Complete();

                    }

                    // Saving new words shares the same connection and transaction, so it is
                    // committed together with the status updates.
                    if (_isSuccess)
                    {
                        NegativeWordFactory.SaveNewWord(_taskCommand.Key, dbHelper.Conn);
                        dbHelper.Commit();
                    }
                    else
                    {
                        dbHelper.Rollback();
                        bDmdXfWU5X(
                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137680),
                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137692),
                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137712),
                            System.Windows.Media.Brushes.Red);
                    }
                }
                catch (Exception ex)
                {
                    dbHelper.Rollback();
                    bDmdXfWU5X(
                        lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137680),
                        lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137692),
                        ex.Message,
                        System.Windows.Media.Brushes.Red);
                    _isSuccess = false;
                    LogContext.GetLogger().Print.Error(ex);
                    // Returns early, but the finally block below still runs, so the writer is
                    // released and _isFinished is set.
                    return;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            finally
            {
                // _isFinished must become true on every path, otherwise the producer loop in
                // gktGqgufdo would wait forever.
                dbHelper.ReleaseWriter();
                _isFinished = true;
            }
        }

        /// <summary>
        /// Starts the consumer thread at once, so it opens the transaction and blocks in Take
        /// before any row is queued. The database work therefore runs on this thread, while the
        /// calling thread only reads files and pumps UI events.
        /// </summary>
        public SeniorTemplateStatusImporter(TaskCommand taskCommand, DownloadSelectInfo selectInfo, Dictionary<SeniorTemplateSync.ConfigKey, string> filePaths, System.Action<double, double, EDataType> progressCallback)
        {
            NJexmoPeeBQTXfhhygw.TPF3WPP1a9VANXKtexs.iW35GyhzjxjSR();
            _separator = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(4724);
            _encoding = Encoding.UTF8;
            _updateCommands = new ConcurrentDictionary<EDataType, DbCommand>();
            _groups = new ConcurrentDictionary<long, MGroup>();
            _plans = new ConcurrentDictionary<long, MPlan>();
            _statusParser = new Editor.OnlineDataMapping.OnlineDataMapper();
            try
            {
                _selectInfo = selectInfo;
                _taskCommand = taskCommand;
                _filePaths = filePaths;
                _progressCallback = progressCallback;
                _queue = new BlockingCollection<SeniorTemplateSync.RecordSource>();
                // _parseThread is a fresh instance field here, so this check always passes and
                // each instance starts exactly one consumer.
                if (_parseThread == null)
                {
                    _parseThread = new Thread(new ThreadStart(ProcessQueue));
                    // Runs as a background thread, so a wait blocked in Take cannot keep the
                    // process alive on exit.
                    _parseThread.IsBackground = true;
                    _parseThread.Start();
                }
            }
            catch (Exception Ex)
            {

                LogContext.GetLogger().Print.Error(Ex);
            }
        }

        /// <summary>
        /// 将字典生成的数据放入队列
        /// </summary>
        public bool gktGqgufdo()
        {
            try
            {
                if (_taskCommand.IsCancel)
                {
                    bDmdXfWU5X(
                        lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137680),
                        lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137692),
                        lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137700),
                        System.Windows.Media.Brushes.Red);
                    _queue.CompleteAdding();
                    return false;
                }

                if (_isFinished == false)
                {
                    // All files are checked before any row is queued. A bad file therefore queues
                    // no row, and closing the queue ends the consumer's Take with a rollback.
                    foreach (string path in _filePaths.Values)
                    {
                        string msg = ABKdWHg3nK(path);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            bDmdXfWU5X(
                                lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137680),
                                lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137692),
                                lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137762),
                                System.Windows.Media.Brushes.Red);
                            _queue.CompleteAdding();
                            return false;
                        }
                    }
                    //计算总数
                    foreach (string path in _filePaths.Values)
                    {
                        // Totals are taken from whole-file counts, and the processed count only
                        // counts rows that were queued. For example, headers and skipped rows can
                        // keep progress below 100%.
                        int count = FileHelper.GetMaxCount(path, _encoding);
                        _totalCount += count;
                    }

                    //先计划的文件,后分组和关键词

                    if (_filePaths.ContainsKey(SeniorTemplateSync.ConfigKey.Plan))
                    {
                        ReadCsvToQueue(SeniorTemplateSync.ConfigKey.Plan, _filePaths[SeniorTemplateSync.ConfigKey.Plan]);
                    }

                    if (_filePaths.ContainsKey(SeniorTemplateSync.ConfigKey.Group))
                    {
                        ReadCsvToQueue(SeniorTemplateSync.ConfigKey.Group, _filePaths[SeniorTemplateSync.ConfigKey.Group]);
                    }

                    if (_filePaths.ContainsKey(SeniorTemplateSync.ConfigKey.Keyword))
                    {
                        ReadCsvToQueue(SeniorTemplateSync.ConfigKey.Keyword, _filePaths[SeniorTemplateSync.ConfigKey.Keyword]);
                    }

                    if (_filePaths.ContainsKey(SeniorTemplateSync.ConfigKey.Secondary))
                    {
                        ReadCsvToQueue(SeniorTemplateSync.ConfigKey.Secondary, _filePaths[SeniorTemplateSync.ConfigKey.Secondary]);
                    }

                    // The sentinel tells the consumer that no more rows follow. It is added even
                    // if a read stopped early, so the consumer can still finish; after a failed
                    // read or a cancel it then rolls back.
                    _queue.Add(null);
                }
                // Polls with DoEvent instead of blocking, so the UI thread stays responsive while
                // the consumer thread writes.
                while (_isFinished == false)
                {
                    System.Threading.Thread.Sleep(1);
                    Pro.Common.DoEventHelper.DoEvent();
                }
                // The consumer sets _isSuccess before setting _isFinished, so the value read here
                // is final.
                if (_isSuccess)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                bDmdXfWU5X(
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137680),
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137692),
                    ex.Message, 
                    System.Windows.Media.Brushes.Red);
                _queue.CompleteAdding();
                return false;
            }

        }
        /// <summary>
        /// Streams one file into the queue, one row per record. Only columns listed for this kind
        /// and present in the header are copied. Columns missing from the header are silently
        /// skipped, not treated as errors.
        /// </summary>
        private bool ReadCsvToQueue(SeniorTemplateSync.ConfigKey dataKind, string filePath)
        {
            try
            {
                using (StreamReader reader = new StreamReader(filePath, _encoding))
                {
                    using (CsvReader csv = new CsvReader(reader, CSVConfig.GetConfig(_separator)))
                    {
                        // The first record is taken as the header. An empty file yields no header
                        // and is reported below.
                        csv.Read();
                        csv.ReadHeader();
                        string[] headers = csv.HeaderRecord;
                        if (headers == null || headers.Length == 0)
                        {
                            bDmdXfWU5X(
                                lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137680),
                                lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137692),
                                lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137792),
                                System.Windows.Media.Brushes.Red);
                            _readFailed = true;
                            return false;
                        }


                        Dictionary<string, int> indexInfo = new Dictionary<string, int>();
                        for (int index = 0; index < headers.Length; index++)
                        {
                            // If a header name repeats, the last column index wins.
                            indexInfo[headers[index]] = index;
                        }

                        while (csv.Read())
                        {
                            // Stops reading once the consumer has ended, for example after a
                            // failed row, so no rows are queued that will never be taken.
                            if (_isFinished)
                            {
                                break;
                            }
                            SeniorTemplateSync.RecordSource row = new SeniorTemplateSync.RecordSource();
                            row.SetKey(dataKind);

                            if (dataKind != SeniorTemplateSync.ConfigKey.Other)
                            {
                                row.SetFields(new List<App.Content.ContentItem>());

                                List<Documents.DocumentInfo>
                                    columns = new List<Documents.DocumentInfo>();

                                if (SeniorTemplateSync.MappingCache.Columns.ContainsKey(dataKind))
                                {
                                    columns = SeniorTemplateSync.MappingCache.Columns[dataKind];
                                }

                                foreach (Documents.DocumentInfo column in columns)
                                {
                                    if (!indexInfo.ContainsKey(column.Title))
                                    {
                                        continue;
                                    }
                                    App.Content.ContentItem field = new App.Content.ContentItem
                                    {
                                        Title = column.Title,
                                    };
                                    field.SetContent(column.Summary);
                                    field.Data = csv.GetField<string>(indexInfo[column.Title]);
                                    row.GetFields().Add(field);
                                }

                                if (dataKind == SeniorTemplateSync.ConfigKey.Secondary)
                                {
                                    // For this kind, one numeric column is required. A missing
                                    // header name throws here and fails the whole read.
                                    row.SetLevel(csv.GetField<int>(
                                        indexInfo[
                                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136964)]));
                                }

                                // Back-pressure keeps the queue near EditorConfig.QueueMaxCount,
                                // so large files are not held entirely in memory. The wait ends
                                // early on cancel or when the consumer stops.
                                if (_queue.Count > EditorConfig.QueueMaxCount)
                                {
                                    while (_taskCommand.IsCancel == false && _isFinished == false && _queue.Count > EditorConfig.QueueMaxCount)
                                    {
                                        System.Threading.Thread.Sleep(1);
                                    }
                                }
                                if (_taskCommand.IsCancel)
                                {
                                    break;
                                }

                                _queue.Add(row);
                            }
                        }
                    }
                }
                // Returns true after cancellation or an early stop as well. The caller's result
                // comes from _isSuccess, not from this value; a failed read is passed on through
                // _readFailed.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137808)
                    , ex);
                _readFailed = true;
                return false;
            }
        }
        /// <summary>
        /// Updates only the online status of one plan by ID, then records the plan so that later
        /// group and keyword rows under it are accepted.
        /// </summary>
        private bool UpdatePlan(SeniorTemplateSync.RecordSource row, DbConnection connection)
        {
            try
            {
                MPlan plan = new MPlan();
                FillPlan(plan, row);
                DbCommand command = null;
                // The prepared command is built once per data kind and reused for every row. Only
                // its parameters change, and the 0L in the where clause is just a placeholder
                // value.
                if (_updateCommands.ContainsKey(EDataType.Plan))
                {
                    command = _updateCommands[EDataType.Plan];
                }
                else
                {
                    List<SqlWhere> wheres = new List<SqlWhere>();

                    SqlWhere where = DalFactory.EditorDB.Plan.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And,
                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902),
                            0L);
                    wheres.Add(where);
                    string[] updateFields
                        = new string[] {
                        lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808)};
                    command = DalFactory.EditorDB.Plan.GetUpdateCommand(connection,
                           wheres, updateFields);
                    _updateCommands[EDataType.Plan] = command;
                }

                DalFactory.EditorDB.Plan.SetParameter(command,
                   lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902),
                   plan.ID);
                DalFactory.EditorDB.Plan.SetParameter(command,
                         lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808),
                         (int)plan.OnlineStatus);

                DalFactory.EditorDB.Plan.ExecuteNonQuery(command);

                // Recorded even when the update matched no row, so children of plans absent from
                // the database are still processed.
                _plans[plan.ID] = plan;

                _progressCallback(_processedCount, _totalCount, EDataType.Plan);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Unknown columns are ignored. A status the parser rejects leaves the default online
        /// status, which is then written as is.
        /// </summary>
        private void FillPlan(MPlan plan, SeniorTemplateSync.RecordSource row)
        {
            try
            {

                foreach (App.Content.ContentItem field in row.GetFields())
                {
                    string fieldName = field.GetContent();
                    if (fieldName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
                    {
                        plan.ID = MyConvert.ToLong(field.Data);
                    }
                    else if (fieldName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
                    {
                        EOnlineStatus status;
                        if (_statusParser.TryGetOnlineStatus(
                            EDataType.Plan, field.Data, out status))
                        {
                            plan.OnlineStatus = status;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Rows whose plan was not in the imported plan file are skipped and still count as
        /// success. Without the plan file, no group is ever updated.
        /// </summary>
        private bool UpdateGroup(SeniorTemplateSync.RecordSource row, DbConnection connection)
        {

            try
            {

                MGroup group = new MGroup();
                FillGroup(group, row);
                if (!_plans.ContainsKey(group.PlanID))
                {
                    return true;
                }
                DbCommand command = null;
                if (_updateCommands.ContainsKey(EDataType.Group))
                {
                    command = _updateCommands[EDataType.Group];
                }
                else
                {
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = DalFactory.EditorDB.Group.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And,
                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902),
                            0L);
                    wheres.Add(where);
                    string[] updateFields
                        = new string[] {
                        lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808)};
                    command = DalFactory.EditorDB.Group.GetUpdateCommand(connection,
                           wheres, updateFields);
                    _updateCommands[EDataType.Group] = command;
                }
                DalFactory.EditorDB.Group.SetParameter(command,
                   lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902),
                   group.ID);
                DalFactory.EditorDB.Group.SetParameter(command,
                         lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808),
                         (int)group.OnlineStatus);
                //修改
                DalFactory.EditorDB.Group.ExecuteNonQuery(command);
                _groups[group.ID] = group;

                _progressCallback(_processedCount, _totalCount, EDataType.Group);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        private void FillGroup(MGroup group, SeniorTemplateSync.RecordSource row)
        {
            try
            {

                foreach (App.Content.ContentItem field in row.GetFields())
                {
                    string fieldName = field.GetContent();
                    if (fieldName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928))
                    {
                        group.PlanID = MyConvert.ToLong(field.Data);
                    }
                    else if (fieldName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
                    {
                        group.ID = MyConvert.ToLong(field.Data);
                    }
                    else if (fieldName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
                    {
                        EOnlineStatus status;
                        if (_statusParser.TryGetOnlineStatus(
                            EDataType.Group, field.Data, out status))
                        {
                            group.OnlineStatus = status;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// Written only when both its plan and its group were imported earlier in this run. Other
        /// keywords are skipped without error. Besides the status, quality and reason are also
        /// written.
        /// </summary>
        private bool UpdateKeyword(SeniorTemplateSync.RecordSource row, DbConnection connection)
        {

            try
            {
                MKeyword keyword = new MKeyword();
                g2xGz11J90(keyword, row);

                if (!_plans.ContainsKey(keyword.PlanID))
                {
                    return true;
                }

                if (!_groups.ContainsKey(keyword.GroupID))
                {
                    return true;
                }

                DbCommand command = null;
                if (_updateCommands.ContainsKey(EDataType.Keyword))
                {
                    command = _updateCommands[EDataType.Keyword];
                }
                else
                {
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = DalFactory.EditorDB.Keyword.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And,
                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902),
                            0L);
                    wheres.Add(where);
                    string[] updateFields
                        = new string[] {
                        lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808),
                        lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136898),
                        lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948)};
                    command = DalFactory.EditorDB.Keyword.GetUpdateCommand(connection,
                           wheres, updateFields);
                    _updateCommands[EDataType.Keyword] = command;
                }

                DalFactory.EditorDB.Keyword.SetParameter(command,
                   lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902),
                   keyword.ID);
                DalFactory.EditorDB.Keyword.SetParameter(command,
                         lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808),
                         (int)keyword.OnlineStatus);
                DalFactory.EditorDB.Keyword.SetParameter(command,
                         lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136898),
                         keyword.Quality);
#if false // another version's field: the keyword table has no Reason column
                DalFactory.EditorDB.Keyword.SetParameter(command,
                         lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948),
                         keyword.Reason);
#endif

                DalFactory.EditorDB.Keyword.ExecuteNonQuery(command);
                _progressCallback(_processedCount, _totalCount, EDataType.Keyword);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        private TaskCommand _taskCommand;
        private Dictionary<SeniorTemplateSync.ConfigKey, string> _filePaths;
        private DownloadSelectInfo _selectInfo;
        private string _separator;
        private Encoding _encoding;
        /// <summary>
        /// Commands are bound to the single transaction connection, so they are only valid inside
        /// one ProcessQueue run.
        /// </summary>
        private ConcurrentDictionary<EDataType, DbCommand> _updateCommands;

        private ConcurrentDictionary<long, MGroup> _groups;

        /// <summary>
        /// 下载完成的计划
        /// </summary>
        private ConcurrentDictionary<long, MPlan> _plans;
        /// <summary>
        /// 进度 已经处理的记录数
        /// </summary>
        private double _processedCount;
        /// <summary>
        /// 是否是中断了
        /// </summary>
        private bool _isFinished;
        /// <summary>
        /// 是否通过了
        /// </summary>
        private bool _isSuccess;
        private volatile bool _readFailed;
        private double _totalCount;
        private System.Action<double, double, EDataType> _progressCallback;
        private BlockingCollection<SeniorTemplateSync.RecordSource> _queue;

        /// <summary>
        /// 解析线程
        /// </summary>
        private Thread _parseThread;
        private Editor.OnlineDataMapping.OnlineDataMapper _statusParser;
    }
}

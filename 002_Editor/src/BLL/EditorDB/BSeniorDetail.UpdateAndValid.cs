/*
 * Rewrites rows of the senior-detail table in batches, keeping each row's LocalStatus error list,
 * Tag and LastUpdateTime in step with the change. The first Update stores one caller-chosen field
 * value on each selected row and records or clears that column's error entry. The second Update
 * and ValidAll re-run ToValid over the rows NeedValid accepts and replace the error entries of the
 * checked columns. Each method builds a local ExecCommand closure and hands it, with a SQLTEXT
 * where clause, to ItemsTransaction. The closure selects rows matching the List<long> it receives,
 * converts each with ReaderToModel, writes it with a reused update command, optionally runs the
 * default-tag command, queues the row's GroupUUID and reports progress. A shared _TaskResult flag
 * lets a failed batch stop later batches, and TaskCommand.IsCancel is polled to stop early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级详情
    /// </summary>
    public partial class BSeniorDetail
    {
        /// <summary>
        /// 设置辅助显示内容
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aComm">任务命令</param>
        /// <param name="aColumn">标识的列</param>
        /// <param name="aData">需要写入的数据</param>
        /// <returns>任务结果</returns>
        public static bool Update(Domain.Common.DBKey aKey, Domain.Common.TaskCommand aComm, string aColumn, string aData)
        {
            // _DBHelper is built from aKey, and its Conn is passed both to ItemsTransaction and to
            // every command created inside ExecCommand, so all of them work on the same connection
            // object.
            Factory.DBHelper _DBHelper = new Factory.DBHelper(aKey);
            // Collects the GroupUUID of every row that is actually written, recorded as
            // SeniorDetail data; rows that are never written are never added.
            Factory.TreeEditStatusFactory _TreeStatus = new Factory.TreeEditStatusFactory();
            // _TaskResult is shared with ExecCommand. It starts true, and a caught exception
            // inside ExecCommand sets it false, after which every later ExecCommand call returns
            // without touching the database.
            bool _TaskResult = true;
            // Advanced by CountIncrement once per handled row and passed to ReportValue as the
            // running count; _TaskTotalCount is passed beside it.
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;

            //需要查询的列
            SqlColumn[] _SelectColumns = new SqlColumn[]
            {
                //标识列
                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "UUID"),
                //分组标识
                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "GroupUUID"),
                //错误信息
                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "LocalStatus"),
                //标识
                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "Tag"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "Title"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "DescText"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "TargetUrl"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "ShowUrl"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "PicImg"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH11"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH1Des1"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH12"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH1Des2"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH13"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH1Des3"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathUrl"),

            };

            //需要跟新的列
            List<string> _UpdateColumns = new List<string>()
                {
                    //错误信息
                    iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "LocalStatus").ColumnName,
                    //标识
                    iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "Tag").ColumnName,
                    //更新时间
                    iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "LastUpdateTime").ColumnName,
                };

            // Taken once before any batch runs, so every row written by this call gets the same
            // LastUpdateTime, however many batches ItemsTransaction makes.
            DateTime _UpdateTime = DateTime.Now;

            // Stays null when aColumn is one of the recognised names. For any other name, it holds
            // the error entry that will be merged into each row's LocalStatus.
            Domain.Common.LocalStatusModel _ErrorModel = null;

            // Only these twelve exact names add a data column to the update list. A C# string
            // switch compares case-sensitively, so "title" falls through to default.
            switch (aColumn)
            {
                case "Title":
                    _UpdateColumns.Add(iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "Title").ColumnName);
                    break;
                case "DescText":
                    _UpdateColumns.Add(iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "DescText").ColumnName);
                    break;
                case "TargetUrl":
                    _UpdateColumns.Add(iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "TargetUrl").ColumnName);
                    break;
                case "ShowUrl":
                    _UpdateColumns.Add(iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "ShowUrl").ColumnName);
                    break;
                case "PicImg":
                    _UpdateColumns.Add(iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "PicImg").ColumnName);
                    break;
                case "SubpathH11":
                    _UpdateColumns.Add(iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH11").ColumnName);
                    break;
                case "SubpathH1Des1":
                    _UpdateColumns.Add(iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH1Des1").ColumnName);
                    break;
                case "SubpathH12":
                    _UpdateColumns.Add(iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH12").ColumnName);
                    break;
                case "SubpathH1Des2":
                    _UpdateColumns.Add(iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH1Des2").ColumnName);
                    break;
                case "SubpathH13":
                    _UpdateColumns.Add(iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH13").ColumnName);
                    break;
                case "SubpathH1Des3":
                    _UpdateColumns.Add(iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH1Des3").ColumnName);
                    break;
                case "SubpathUrl":
                    _UpdateColumns.Add(iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathUrl").ColumnName);
                    break;
                default:
                    // An unknown name adds no data column, so the update writes only LocalStatus,
                    // Tag and LastUpdateTime, and aData is not stored. Each row instead gets a
                    // LibroColumnDataWrong entry under that name.
                    _ErrorModel = new Domain.Common.LocalStatusModel
                    {
                        ColumnName = aColumn,
                        ErrorCode = Domain.CommEnum.EErrorCode.LibroColumnDataWrong,
                    };
                    break;
            }

            // Callback handed to ItemsTransaction; each call handles the rows that GetWhereContain
            // matches against taskUuid. It closes over _TaskResult, both counters, _ErrorModel and
            // the column lists, so all of them must be set before ItemsTransaction is called.
            void ExecCommand(List<long> taskUuid)
            {
                try
                {
                    // A batch that failed earlier leaves _TaskResult false, so this batch returns
                    // at once.
                    if (!_TaskResult) { return; }

                    if (aComm.IsCancel) { return; }

                    //查询命令
                    List<SqlWhere> _SelectWheres = new List<SqlWhere>();

                    // Builds an OR-joined containment filter over taskUuid using
                    // EncryptedText.Get(42344), the same text that is later paired with each row's
                    // UUID when the update is bound.
                    SqlWhere _SelectWhere = iSeniorDetail.GetWhereContain
                    (Domain.SQL.Enum.ESqlConnectionSign.OR
                    , EncryptedText.Get(42344)
                    , taskUuid);
                    _SelectWheres.Add(_SelectWhere);

                    // The select, update and default-tag commands are created once per batch and
                    // reused for every row. The using blocks dispose of them on normal exit, on
                    // the early returns inside the loop, and when an exception is thrown.
                    using (var _SelectCommand = iSeniorDetail.GetSelectCommand(_DBHelper.Conn, _SelectWheres, null, null, _SelectColumns))
                    {
                        //更新命令
                        using (var _UpdateCommand = iSeniorDetail.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (var _DTCommand = iSeniorDetail.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                // A null reader is checked next; in that case the batch writes
                                // nothing and reports no progress.
                                using (var _SelectReader = iSeniorDetail.ExecuteReader(_SelectCommand))
                                {
                                    if (_SelectReader != null)
                                    {
                                        while (_SelectReader.Read())
                                        {
                                            // Repeated for every row, so a failure or a cancel
                                            // that happens during the batch stops the loop before
                                            // the next row is written.
                                            if (!_TaskResult) { return; }

                                            if (aComm.IsCancel) { return; }

                                            Domain.EditorDB.MSeniorDetail _SelectModel = new Domain.EditorDB.MSeniorDetail();

                                            // Fills only the fields listed in _SelectColumns.
                                            // LastUpdateTime is not among them and is set further
                                            // down, before the write.
                                            ReaderToModel(_SelectReader, _SelectModel, _SelectColumns);

                                            // The stored LocalStatus is parsed as a list of
                                            // per-column error entries. The result may be null,
                                            // and the branches below handle that case.
                                            List<Domain.Common.LocalStatusModel> _ErrorCodes = Domain.Common.JsonHelper.Deserialize<List<Domain.Common.LocalStatusModel>>(_SelectModel.LocalStatus);
                                            //错误信息
                                            if (_ErrorModel != null)
                                            {
                                                //是否有错误信息
                                                if (_ErrorCodes == null)
                                                {
                                                    // With no stored list, a fresh one is started that
                                                    // will hold only this entry.
                                                    _ErrorCodes = new List<Domain.Common.LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    //错误信息中移除已存在的错误状态
                                                    _ErrorCodes.RemoveAll(e => e.ColumnName == aColumn);
                                                }
                                                //这一个错误信息
                                                _ErrorCodes.Add(_ErrorModel);
                                            }
                                            else
                                            {
                                                // A recognised column drops only its own old entry,
                                                // and entries for other columns stay. For example, a
                                                // stored list [Title, PicImg] with aColumn "Title"
                                                // becomes [PicImg]. A null list stays null.
                                                _ErrorCodes?.RemoveAll(e => e.ColumnName == aColumn);
                                            }

                                            // An empty or null result is stored as empty text
                                            // rather than as a serialised empty list, so a row
                                            // with no errors keeps a blank LocalStatus.
                                            if (_ErrorCodes == null || _ErrorCodes.Count == 0)
                                            {
                                                _SelectModel.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _SelectModel.LocalStatus = Domain.Common.JsonHelper.SerializeObject(_ErrorCodes);
                                            }

                                            // Only Default is promoted to Update; any other tag
                                            // value is written back unchanged.
                                            if (_SelectModel.Tag == Domain.CommEnum.ETagType.Default)
                                            {
                                                _SelectModel.Tag = Domain.CommEnum.ETagType.Update;
                                            }

                                            // Matches the first switch case for case. An unknown
                                            // aColumn hits no case here, so no model field
                                            // changes.
                                            switch (aColumn)
                                            {
                                                case "Title":
                                                    _SelectModel.Title = aData;
                                                    break;
                                                case "DescText":
                                                    _SelectModel.DescText = aData;
                                                    break;
                                                case "TargetUrl":
                                                    _SelectModel.TargetUrl = aData;
                                                    break;
                                                case "ShowUrl":
                                                    _SelectModel.ShowUrl = aData;
                                                    break;
                                                case "PicImg":
                                                    _SelectModel.PicImg = aData;
                                                    break;
                                                case "SubpathH11":
                                                    _SelectModel.SubpathH11 = aData;
                                                    break;
                                                case "SubpathH1Des1":
                                                    _SelectModel.SubpathH1Des1 = aData;
                                                    break;
                                                case "SubpathH12":
                                                    _SelectModel.SubpathH12 = aData;
                                                    break;
                                                case "SubpathH1Des2":
                                                    _SelectModel.SubpathH1Des2 = aData;
                                                    break;
                                                case "SubpathH13":
                                                    _SelectModel.SubpathH13 = aData;
                                                    break;
                                                case "SubpathH1Des3":
                                                    _SelectModel.SubpathH1Des3 = aData;
                                                    break;
                                                case "SubpathUrl":
                                                    _SelectModel.SubpathUrl = aData;
                                                    break;
                                            }

                                            _SelectModel.LastUpdateTime = _UpdateTime;

                                            // The id parameter and the listed columns are rebound
                                            // for every row before ExecuteNonQuery, so the reused
                                            // command carries this row's values and not the
                                            // previous row's.
                                            iSeniorDetail.SetParameter(_UpdateCommand, EncryptedText.Get(42344), _SelectModel.UUID);
                                            iSeniorDetail.SetParameter(_UpdateCommand, _SelectModel, _UpdateColumns.ToArray());
                                            iSeniorDetail.ExecuteNonQuery(_UpdateCommand);

                                            // The default-tag command runs only when
                                            // IgnoreTagCheck is 0; any other value skips it for
                                            // every row.
                                            if (Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                iSeniorDetail.SetParameter(_DTCommand, EncryptedText.Get(42344), _SelectModel.UUID);
                                                iSeniorDetail.ExecuteNonQuery(_DTCommand);
                                            }

                                            //标记="需要发布"
                                            _TreeStatus.Add(Domain.CommEnum.EDataType.SeniorDetail, _SelectModel.GroupUUID);
                                            //执行成功
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            //消息提示
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the exception and clears the shared flag instead of rethrowing, so the
                    // exception does not leave ExecCommand, and later batches see the flag and
                    // skip.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }

            // Covers building the filter and the ItemsTransaction call itself. Exceptions raised
            // there, as opposed to those caught inside ExecCommand, are logged and rethrown to the
            // caller.
            try
            {
                // A single where clause made of the SQL text from EncryptedText.Get(2166), joined
                // with And and passed to ItemsTransaction together with ExecCommand.
                List<SqlWhere> _Wheres = new List<SqlWhere>();

                //发布状态
                _Wheres.Add(iSeniorDetail.GetWhere
                (Domain.EditorDB.JW_SeniorDetail.TableName, string.Empty, Domain.SQL.Enum.ESqlConnectionSign.And, Domain.SQL.Enum.ESqlSearchSign.SQLTEXT, null, false
                , EncryptedText.Get(2166)));

                //依次执行命令
                _TaskResult = iSeniorDetail.ItemsTransaction(_DBHelper.Conn, _Wheres, ExecCommand);

                // Returns what ItemsTransaction returned; that value overwrites anything
                // ExecCommand stored in _TaskResult.
                return _TaskResult;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Re-validates rows and writes the caller's column list. Each row that NeedValid accepts
        /// for _ValidColumns and _Para is checked by ToValid. Its LocalStatus entries for
        /// _ValidColumns are replaced with the new errors, and the row is written through an update
        /// command. That command, and the values bound to it, are both built from the
        /// caller-supplied _UpdateColumn. Rows rejected by NeedValid are counted for progress but
        /// are not written, tagged or queued for publishing.
        /// </summary>
        public static bool Update(Domain.Common.DBKey aKey, Domain.Common.TaskCommand aCommand, string _Para, string[] _UpdateColumn, List<string> _ValidColumns)
        {
            Factory.DBHelper _DBHelper = new Factory.DBHelper(aKey);
            Factory.TreeEditStatusFactory _TreeStatus = new Factory.TreeEditStatusFactory();
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            string _DefaultUrl = string.Empty;

            //需要查询的列
            SqlColumn[] _SelectColumn = new SqlColumn[]
            {
                //标识列
                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "UUID"),
                //分组标识
                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "GroupUUID"),
                //错误信息
                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "LocalStatus"),
                //标识
                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "Tag"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "Title"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "DescText"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "TargetUrl"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "ShowUrl"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "PicImg"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH11"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH1Des1"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH12"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH1Des2"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH13"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH1Des3"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathUrl"),

            };

            // Shared timestamp for every row this call writes, across all batches.
            DateTime _UpdateTime = DateTime.Now;

            // Batch callback with the same shape as in the single-column Update. Here, however,
            // cancel and failure are checked only once at the start of each batch and not per row,
            // so they take effect from the next batch onward.
            void ExecCommand(List<long> taskUuid)
            {
                try
                {
                    if (aCommand.IsCancel || !_TaskResult) { return; }

                    //查询命令
                    List<SqlWhere> _SelectWheres = new List<SqlWhere>();

                    SqlWhere _SelectWhere = iSeniorDetail.GetWhereContain
                    (Domain.SQL.Enum.ESqlConnectionSign.OR
                    , EncryptedText.Get(42344)
                    , taskUuid);
                    _SelectWheres.Add(_SelectWhere);

                    // _UpdateColumn comes from the caller and is used unchanged for every row and
                    // every batch.
                    using (var _SelectCommand = iSeniorDetail.GetSelectCommand(_DBHelper.Conn, _SelectWheres, null, null, _SelectColumn))
                    {
                        //更新命令
                        using (var _UpdateCommand = iSeniorDetail.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                        {
                            using (var _DTCommand = iSeniorDetail.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (var _SelectReader = iSeniorDetail.ExecuteReader(_SelectCommand))
                                {
                                    if (_SelectReader != null)
                                    {
                                        while (_SelectReader.Read())
                                        {
                                            Domain.EditorDB.MSeniorDetail _SelectModel = new Domain.EditorDB.MSeniorDetail();

                                            ReaderToModel(_SelectReader, _SelectModel, _SelectColumn);

                                            // TargetUrl and SubpathUrl are replaced with
                                            // _DefaultUrl when null or empty. This happens before
                                            // NeedValid, so the check, ToValid and the write all
                                            // see the replaced value.
                                            if (string.IsNullOrEmpty(_SelectModel.TargetUrl))
                                            {
                                                _SelectModel.TargetUrl = _DefaultUrl;
                                            }

                                            if (string.IsNullOrEmpty(_SelectModel.SubpathUrl))
                                            {
                                                _SelectModel.SubpathUrl = _DefaultUrl;
                                            }

                                            // A row that NeedValid rejects is counted and reported
                                            // as done, but it skips validation, the write, the
                                            // default-tag command and the publish queue.
                                            if (!NeedValid(_SelectModel, _ValidColumns, _Para))
                                            {
                                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                continue;
                                            }

                                            // ToValid receives aKey, the row and _ValidColumns; a
                                            // null or empty result means there are no new errors
                                            // for this row.
                                            List<Domain.Error.ValidResult> _Errors = ToValid(aKey, _SelectModel, _ValidColumns, true);

                                            //需要添加的错误信息
                                            List<Domain.Common.LocalStatusModel> NeedAddErrorCodes = null;
                                            //是否有错误信息
                                            if (_Errors != null && _Errors.Count > 0)
                                            {
                                                NeedAddErrorCodes = new List<Domain.Common.LocalStatusModel>();
                                                // Each ValidResult is copied into a LocalStatusModel
                                                // holding just ColumnName and ErrorCode, the shape
                                                // that is stored in LocalStatus.
                                                foreach (var item in _Errors)
                                                {
                                                    var _Temp = new Domain.Common.LocalStatusModel();
                                                    _Temp.ColumnName = item.ColumnName;
                                                    _Temp.ErrorCode = item.ErrorCode;

                                                    NeedAddErrorCodes.Add(_Temp);
                                                }
                                            }
                                            // The stored list may come back null, and both
                                            // branches below handle that case.
                                            List<Domain.Common.LocalStatusModel> _ErrorCodes = Domain.Common.JsonHelper.Deserialize<List<Domain.Common.LocalStatusModel>>(_SelectModel.LocalStatus);

                                            // When there are new errors, every old entry for any
                                            // checked column is removed before the new ones are
                                            // appended, so a checked column that now passes loses
                                            // its old entry too. For example, stored [Title:A,
                                            // PicImg:B] with _ValidColumns [Title, DescText] and
                                            // new errors [DescText:C] gives [PicImg:B,
                                            // DescText:C].
                                            if (NeedAddErrorCodes != null && NeedAddErrorCodes.Count > 0)
                                            {
                                                //原有的错误信息
                                                if (_ErrorCodes == null)
                                                {
                                                    _ErrorCodes = new List<Domain.Common.LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    //错误信息中移除已存在的错误状态
                                                    _ErrorCodes.RemoveAll(e => _ValidColumns.Contains(e.ColumnName));
                                                }
                                                //添加错误信息
                                                _ErrorCodes.AddRange(NeedAddErrorCodes);
                                            }
                                            else
                                            {
                                                // With no new errors, entries for the checked
                                                // columns are cleared and the rest are kept.
                                                _ErrorCodes?.RemoveAll(e => _ValidColumns.Contains(e.ColumnName));
                                            }

                                            // The merged list is serialised back, and an empty or
                                            // null list is stored as empty text.
                                            if (_ErrorCodes == null || _ErrorCodes.Count == 0)
                                            {
                                                _SelectModel.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _SelectModel.LocalStatus = Domain.Common.JsonHelper.SerializeObject(_ErrorCodes);
                                            }

                                            // Only a Default tag becomes Update; other tags are
                                            // kept.
                                            if (_SelectModel.Tag == Domain.CommEnum.ETagType.Default)
                                            {
                                                _SelectModel.Tag = Domain.CommEnum.ETagType.Update;
                                            }

                                            _SelectModel.LastUpdateTime = _UpdateTime;

                                            // The id and the caller's columns are rebound per row.
                                            // _UpdateColumn.ToArray() yields an array with the
                                            // same names in the same order.
                                            iSeniorDetail.SetParameter(_UpdateCommand, EncryptedText.Get(42344), _SelectModel.UUID);
                                            iSeniorDetail.SetParameter(_UpdateCommand, _SelectModel, _UpdateColumn.ToArray());
                                            iSeniorDetail.ExecuteNonQuery(_UpdateCommand);

                                            // The default-tag command runs only when
                                            // IgnoreTagCheck is 0.
                                            if (Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                iSeniorDetail.SetParameter(_DTCommand, EncryptedText.Get(42344), _SelectModel.UUID);
                                                iSeniorDetail.ExecuteNonQuery(_DTCommand);
                                            }

                                            //标记="需要发布"
                                            _TreeStatus.Add(Domain.CommEnum.EDataType.SeniorDetail, _SelectModel.GroupUUID);
                                            //执行成功
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            //消息提示
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs with a fixed message from EncryptedText.Get(198762) and clears the
                    // flag, so later batches skip; the exception does not leave ExecCommand.
                    App.Logging.LogContext.GetLogger().Print.Error(EncryptedText.Get(198762), ex);
                    _TaskResult = false;
                }
            }

            // Exceptions from building the filter or from ItemsTransaction itself are logged and
            // rethrown.
            try
            {
                List<SqlWhere> _Wheres = new List<SqlWhere>();

                //发布状态
                _Wheres.Add(iSeniorDetail.GetWhere
                (Domain.EditorDB.JW_SeniorDetail.TableName, string.Empty, Domain.SQL.Enum.ESqlConnectionSign.And, Domain.SQL.Enum.ESqlSearchSign.SQLTEXT, null, false
                , EncryptedText.Get(2166)));

                //依次执行命令
                _TaskResult = iSeniorDetail.ItemsTransaction(_DBHelper.Conn, _Wheres, ExecCommand);

                // The result is whatever ItemsTransaction returns.
                return _TaskResult;
            }
            catch (Exception ex)
            {
                // Logs with the fixed message text from EncryptedText.Get(198814) before
                // rethrowing.
                App.Logging.LogContext.GetLogger().Print.Error(EncryptedText.Get(198814), ex);
                throw ex;
            }
        }

        /// <summary>
        /// Re-validates each row that NeedValid accepts for _ValidColumns and writes only
        /// LocalStatus, Tag and LastUpdateTime, so no data field is changed. It follows the same
        /// batch, merge and write steps as the _Para overload of Update. The differences are that
        /// NeedValid is called without _Para and that empty URLs are not replaced before the check.
        /// </summary>
        public static bool ValidAll(Domain.Common.DBKey aKey, Domain.Common.TaskCommand aCommand, string _Para, List<string> _ValidColumns)
        {
            // One connection wrapper, shared by ItemsTransaction and every command built in
            // ExecCommand.
            Factory.DBHelper _DBHelper = new Factory.DBHelper(aKey);
            Factory.TreeEditStatusFactory _TreeStatus = new Factory.TreeEditStatusFactory();
            // Cleared by a failed batch so that later batches skip; ItemsTransaction's return
            // value replaces it at the end.
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;

            //需要查询的列
            SqlColumn[] _SelectColumn = new SqlColumn[]
            {
                //标识列
                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "UUID"),
                //分组标识
                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "GroupUUID"),
                //错误信息
                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "LocalStatus"),
                //标识
                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "Tag"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "Title"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "DescText"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "TargetUrl"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "ShowUrl"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "PicImg"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH11"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH1Des1"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH12"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH1Des2"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH13"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathH1Des3"),

                iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "SubpathUrl"),

            };

            //需要跟新的列
            string[] _UpdateColumn = new string[]
                {
                    //错误信息
                    iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "LocalStatus").ColumnName,
                    //标识
                    iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "Tag").ColumnName,
                    //更新时间
                    iSeniorDetail.GetColumn(Domain.EditorDB.JW_SeniorDetail.TableName, "LastUpdateTime").ColumnName,
                };

            // One timestamp for every row written by this call.
            DateTime _UpdateTime = DateTime.Now;

            // Batch callback; cancel and failure are checked once per batch, so a row loop already
            // in progress runs to its end.
            void ExecCommand(List<long> taskUuid)
            {
                try
                {
                    // A cancelled task returns before any query is built for this batch.
                    if (aCommand.IsCancel) { return; }

                    // A batch that failed earlier leaves the flag false, and this batch returns.
                    if (!_TaskResult) { return; }

                    //查询命令
                    List<SqlWhere> _SelectWheres = new List<SqlWhere>();

                    // Same OR-joined containment filter over taskUuid as in the other methods,
                    // using the same EncryptedText.Get(42344) text that later binds the row's
                    // UUID.
                    SqlWhere _SelectWhere = iSeniorDetail.GetWhereContain
                    (Domain.SQL.Enum.ESqlConnectionSign.OR
                    , EncryptedText.Get(42344)
                    , taskUuid);
                    _SelectWheres.Add(_SelectWhere);

                    // The commands are built once per batch, reused per row and disposed by the
                    // using blocks.
                    using (var _SelectCommand = iSeniorDetail.GetSelectCommand(_DBHelper.Conn, _SelectWheres, null, null, _SelectColumn))
                    {
                        //更新命令
                        using (var _UpdateCommand = iSeniorDetail.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                        {
                            // The default-tag command is prepared even when IgnoreTagCheck later
                            // skips it.
                            using (var _DTCommand = iSeniorDetail.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (var _SelectReader = iSeniorDetail.ExecuteReader(_SelectCommand))
                                {
                                    // A null reader ends the batch with nothing written and no
                                    // progress reported.
                                    if (_SelectReader != null)
                                    {
                                        while (_SelectReader.Read())
                                        {
                                            Domain.EditorDB.MSeniorDetail _SelectModel = new Domain.EditorDB.MSeniorDetail();

                                            // Fills only the selected fields; LastUpdateTime is
                                            // set below.
                                            ReaderToModel(_SelectReader, _SelectModel, _SelectColumn);

                                            // A row that NeedValid rejects still advances the
                                            // progress count but is not written or queued.
                                            if (!NeedValid(_SelectModel, _ValidColumns))
                                            {
                                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                continue;
                                            }

                                            // A null or empty result from ToValid means the row
                                            // passed all checks in _ValidColumns.
                                            List<Domain.Error.ValidResult> _Errors = ToValid(aKey, _SelectModel, _ValidColumns, true);
                                            //需要添加的错误信息
                                            List<Domain.Common.LocalStatusModel> NeedAddErrorCodes = null;
                                            //是否有错误信息
                                            if (_Errors != null && _Errors.Count > 0)
                                            {
                                                // New errors are copied into the stored
                                                // LocalStatusModel shape, keeping only ColumnName
                                                // and ErrorCode.
                                                NeedAddErrorCodes = new List<Domain.Common.LocalStatusModel>();
                                                foreach (var item in _Errors)
                                                {
                                                    var _Temp = new Domain.Common.LocalStatusModel();
                                                    _Temp.ColumnName = item.ColumnName;
                                                    _Temp.ErrorCode = item.ErrorCode;

                                                    NeedAddErrorCodes.Add(_Temp);
                                                }
                                            }
                                            // The stored list may be null, which both branches
                                            // below handle.
                                            List<Domain.Common.LocalStatusModel> _ErrorCodes = Domain.Common.JsonHelper.Deserialize<List<Domain.Common.LocalStatusModel>>(_SelectModel.LocalStatus);

                                            // Replaces the old entries of every checked column
                                            // with the new ones. For example, stored [Title:A],
                                            // _ValidColumns [Title, PicImg] and new errors
                                            // [PicImg:B] give [PicImg:B].
                                            if (NeedAddErrorCodes != null && NeedAddErrorCodes.Count > 0)
                                            {
                                                //原有的错误信息
                                                if (_ErrorCodes == null)
                                                {
                                                    _ErrorCodes = new List<Domain.Common.LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    //错误信息中移除已存在的错误状态
                                                    _ErrorCodes.RemoveAll(e => _ValidColumns.Contains(e.ColumnName));
                                                }
                                                //添加错误信息
                                                _ErrorCodes.AddRange(NeedAddErrorCodes);
                                            }
                                            else
                                            {
                                                // With no new errors, only the entries for
                                                // _ValidColumns are dropped, so errors recorded for
                                                // other columns survive a ValidAll pass.
                                                _ErrorCodes?.RemoveAll(e => _ValidColumns.Contains(e.ColumnName));
                                            }

                                            // An empty or null list is stored as empty text.
                                            if (_ErrorCodes == null || _ErrorCodes.Count == 0)
                                            {
                                                _SelectModel.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _SelectModel.LocalStatus = Domain.Common.JsonHelper.SerializeObject(_ErrorCodes);
                                            }

                                            // Only a Default tag becomes Update.
                                            if (_SelectModel.Tag == Domain.CommEnum.ETagType.Default)
                                            {
                                                _SelectModel.Tag = Domain.CommEnum.ETagType.Update;
                                            }

                                            _SelectModel.LastUpdateTime = _UpdateTime;

                                            // Binds the id and the three fixed columns for this
                                            // row before the write.
                                            iSeniorDetail.SetParameter(_UpdateCommand, EncryptedText.Get(42344), _SelectModel.UUID);
                                            iSeniorDetail.SetParameter(_UpdateCommand, _SelectModel, _UpdateColumn.ToArray());
                                            iSeniorDetail.ExecuteNonQuery(_UpdateCommand);

                                            // The default-tag command runs only when
                                            // IgnoreTagCheck is 0.
                                            if (Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                iSeniorDetail.SetParameter(_DTCommand, EncryptedText.Get(42344), _SelectModel.UUID);
                                                iSeniorDetail.ExecuteNonQuery(_DTCommand);
                                            }

                                            //标记="需要发布"
                                            _TreeStatus.Add(Domain.CommEnum.EDataType.SeniorDetail, _SelectModel.GroupUUID);
                                            //执行成功
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            //消息提示
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the exception and clears the shared flag, so later batches skip.
                    App.Logging.LogContext.GetLogger().Print.Error(EncryptedText.Get(198814), ex);
                    _TaskResult = false;
                }
            }

            // Exceptions from building the filter or from ItemsTransaction are logged and
            // rethrown.
            try
            {
                // A single SQLTEXT where clause from EncryptedText.Get(2166), passed to
                // ItemsTransaction with ExecCommand.
                List<SqlWhere> _Wheres = new List<SqlWhere>();

                //发布状态
                _Wheres.Add(iSeniorDetail.GetWhere
                (Domain.EditorDB.JW_SeniorDetail.TableName, string.Empty, Domain.SQL.Enum.ESqlConnectionSign.And, Domain.SQL.Enum.ESqlSearchSign.SQLTEXT, null, false
                , EncryptedText.Get(2166)));

                //依次执行命令
                _TaskResult = iSeniorDetail.ItemsTransaction(_DBHelper.Conn, _Wheres, ExecCommand);

                // Returns ItemsTransaction's result, which overwrites the flag.
                return _TaskResult;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(EncryptedText.Get(198814), ex);
                throw ex;
            }
        }
    }
}

/*
 * Sets or validates single columns of SeniorBooking rows and keeps each row's LocalStatus, a JSON
 * list of column-name and error-code entries, in step with the result. UpdateFieldStatus writes
 * one value into one column for a caller-given list of UUIDs and adds, replaces or clears that
 * column's entry. ValidDataFieldAsync and ValidDataFieldPart run ToValid over the batches that
 * TaskSplitHelper.ForEachModifiedBatch supplies and rewrite the entries for the validated columns.
 * All three read each batch with a select command, merge the error list, turn a Default tag into
 * Update, write through a reused update command and record the row's GroupUUID in a
 * TreeEditStatusFactory. A shared _TaskResult flag and the command's IsCancel make later rows or
 * batches return early after an exception or a cancel.
 */
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.Domain.Config;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorBooking
    {
        /// <summary>
        /// 保存指定状态
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aUuid"></param>
        /// <param name="aColumn"></param>
        /// <param name="aData"></param>
        /// <param name="aErrStatus"></param>
        /// <returns></returns>
        public bool UpdateFieldStatus(TaskCommand aComm, List<long> aUuid, string aColumn, string aData, string aErrStatus)
        {
            // A null or empty UUID list returns false before any command is built and before any
            // commit or status submit.
            if (aUuid == null || aUuid.Count == 0)
            {
                return false;
            }
            //设置默认值
            aColumn = aColumn ?? DBA.JW_SeniorBooking.ID;
            // A null status is treated as ERR_Empty, which takes the early branch below.
            aErrStatus = aErrStatus ?? ErrorFactory.ERR_Empty;


            ErrorFactory _ErrorFactory = new ErrorFactory(this._DBHelper);

            // ERR_Empty means no status work at all: the call goes to UpdateFieldDataAsync with a
            // null last argument, and none of the LocalStatus handling below runs.
            if (aErrStatus == ErrorFactory.ERR_Empty)
            {
                return UpdateFieldDataAsync(aComm, aUuid, aColumn, aData, null);
            }

            // Collects the GroupUUID of each written row; Submit is called only after the final
            // commit.
            var _TreeStatus = new TreeEditStatusFactory(this._DBHelper);

            // Stays null when aErrStatus is VAR_Empty, which later makes the loop remove this
            // column's entry instead of adding one.
            LocalStatusModel _ErrorModel = null;
            if (ErrorFactory.VAR_Empty != aErrStatus)
            {
                // Any other status must resolve to a known error model; an unknown value returns
                // false before any row is read or written.
                var tem = _ErrorFactory.FindModel(aErrStatus);
                if (tem == null)
                {
                    return false;
                }
                // One entry is built up front and added to every row's list. It is keyed by the
                // field name of aColumn so that it matches ValidColumn in the removal step.
                _ErrorModel = new LocalStatusModel()
                {
                    ColumnName = DBA.JW_SeniorBooking.GetFieldName(aColumn),
                    ErrorCode = tem.Code
                };
            }


            // Shared by every batch callback: once a batch throws, it turns false, later batches
            // return at once, and it becomes the method's result.
            bool _TaskResult = true;
            // Built once and passed both to the select command and to ReaderToModel, so the
            // reader's columns and the model mapping stay aligned for every batch.
            SqlColumn[] _SelectColumns = GetSelectColumnArray(new[]
            {
                new SqlColumn(DBA.JW_SeniorBooking.UUID),
                new SqlColumn(DBA.JW_SeniorBooking.GroupUUID),
                new SqlColumn(DBA.JW_SeniorBooking.Tag),
                new SqlColumn(DBA.JW_SeniorBooking.LocalStatus, 3),//要获取旧的信息
            });

            // Field-name form of aColumn. Stored entries are matched against this value, not
            // against aColumn itself.
            string ValidColumn = DBA.JW_SeniorBooking.GetFieldName(aColumn);
            List<string> _UpdateColumns = new List<string>();

            // The update writes these four columns from the model, so each of them must be set on
            // _Model before the command runs.
            _UpdateColumns.Add(aColumn);
            _UpdateColumns.Add(DBA.JW_SeniorBooking.Tag);
            _UpdateColumns.Add(DBA.JW_SeniorBooking.LocalStatus);
            _UpdateColumns.Add(DBA.JW_SeniorBooking.LastUpdateTime);

            // Taken once, so every row in this call gets the same LastUpdateTime.
            DateTime _UpdateTime = MyTools.GetNowTime();


            // Progress counter shared across batches. It is raised by reference through
            // MyTools.CountIncrement and reported against the number of UUIDs requested.
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = aUuid.Count;

            // Each callback gets one batch of UUIDs and builds its own select, update and tag
            // commands on the shared connection; a return inside ends only the current batch.
            TaskSplitHelper.ForEachBatch( aUuid, (taskUuid) =>
            {
                {
                    try
                    {
                        // Skips the whole batch after an earlier failure or a cancel. Rows written
                        // by earlier batches are not undone and are still committed at the end.
                        if (!_TaskResult)
                        {
                            return;
                        }
                        if(aComm.IsCancel)
                        {
                            return;
                        }

                        List<SqlWhere> _Wheres = new List<SqlWhere>();

                        // Limits the select to this batch's UUIDs. A UUID with no matching row
                        // yields nothing and is never counted, so progress can stop below the
                        // total.
                        SqlWhere _Where = _Dal.GetWhereContain(ESqlConnectionSign.And, DBA.JW_SeniorBooking.UUID, taskUuid);
                        _Wheres.Add(_Where);
                        using (DbCommand SelectCommand = _Dal.GetSelectCommand(this._DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                        {
                            // Created once per batch and reused for every row; its parameters are
                            // set again before each execution.
                            using (DbCommand UpdateCommand = _Dal.GetUpdateCommand(this._DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            {
                                //预处理UpdateTag
                                using (DbCommand TagCommand = _Dal.GetDefaultTagCommand(this._DBHelper.Conn, 0))
                                {
                                    using (DbDataReader reader = _Dal.ExecuteReader(SelectCommand))
                                    {
                                        // A null reader skips the batch without reporting
                                        // progress.
                                        if (reader != null)
                                        {
                                            while (reader.Read())
                                            {
                                                // Checked for every row as well, so a cancel takes
                                                // effect in the middle of a batch; rows already
                                                // updated in that batch stay updated.
                                                if (!_TaskResult)
                                                {
                                                    return;
                                                }
                                                if (aComm.IsCancel)
                                                {
                                                    return;
                                                }

                                                // A fresh model per row, so values from the previous
                                                // row cannot leak into this row's update.
                                                MSeniorBooking _Model = new MSeniorBooking();
                                                ReaderToModel(reader, _Model, _SelectColumns);

                                                #region 设置异常状态
                                                // A null result from the stored LocalStatus is
                                                // handled below as a row with no entries.
                                                var _ErrorInfo = JsonHelper.Deserialize
                                                    <List<LocalStatusModel>>(_Model.LocalStatus);

                                                // Merge rule: a set status drops any entry for this
                                                // column and appends the shared one, while VAR_Empty
                                                // only drops it. Example: stored entries for fields
                                                // A and B, aColumn maps to A, new code E gives [B,
                                                // A:E]; with VAR_Empty the result is [B].
                                                if (_ErrorModel != null)
                                                {
                                                    if (_ErrorInfo == null)
                                                    {
                                                        // A row with no stored entries starts a new list, so
                                                        // nothing needs to be removed.
                                                        _ErrorInfo = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        _ErrorInfo.RemoveAll(
                                                            e => { return e.ColumnName == ValidColumn; });
                                                    }

                                                    _ErrorInfo.Add(_ErrorModel);
                                                }
                                                else if (_ErrorInfo != null)
                                                {
                                                    _ErrorInfo.RemoveAll(e =>
                                                    {
                                                        return e.ColumnName == ValidColumn;
                                                    });
                                                }

                                                // An empty list is stored as an empty string rather
                                                // than as a serialized empty list.
                                                if (_ErrorInfo == null || _ErrorInfo.Count == 0)
                                                {
                                                    _Model.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    _Model.LocalStatus = JsonHelper.SerializeObject(_ErrorInfo);
                                                }


                                                // Only a Default tag is changed to Update; any other
                                                // tag value is written back unchanged.
                                                if (_Model.Tag == ETagType.Default)
                                                {
                                                    _Model.Tag = ETagType.Update;
                                                }
                                                #endregion

                                                #region 设置特定值

                                                // Only the listed columns take aData. For any other
                                                // aColumn, the property keeps what ReaderToModel
                                                // left in it, and that value is what the update
                                                // writes.
                                                switch (aColumn)
                                                {
                                                    case DBA.JW_SeniorBooking.Title:
                                                        _Model.Title = aData;
                                                        break;
                                                    case DBA.JW_SeniorBooking.DescText:
                                                        _Model.DescText = aData;
                                                        break;
                                                    case DBA.JW_SeniorBooking.TargetUrl:
                                                        _Model.TargetUrl = aData;
                                                        break;
                                                    case DBA.JW_SeniorBooking.ShowUrl:
                                                        _Model.ShowUrl = aData;
                                                        break;
                                                    case DBA.JW_SeniorBooking.PicImg:
                                                        _Model.PicImg = aData;
                                                        break;
                                                    case DBA.JW_SeniorBooking.SubpathH11:
                                                        _Model.SubpathH11 = aData;
                                                        break;
                                                    case DBA.JW_SeniorBooking.SubpathH12:
                                                        _Model.SubpathH12 = aData;
                                                        break;
                                                    case DBA.JW_SeniorBooking.SubpathUrl1:
                                                        _Model.SubpathUrl1 = aData;
                                                        break;
                                                    case DBA.JW_SeniorBooking.SubpathPrice1:
                                                        _Model.SubpathPrice1 = aData;
                                                        break;
                                                    case DBA.JW_SeniorBooking.SubpathH13:
                                                        _Model.SubpathH13 = aData;
                                                        break;
                                                    case DBA.JW_SeniorBooking.SubpathPrice2:
                                                        _Model.SubpathPrice2 = aData;
                                                        break;
                                                    case DBA.JW_SeniorBooking.SubpathUrl2:
                                                        _Model.SubpathUrl2 = aData;
                                                        break;
                                                    case DBA.JW_SeniorBooking.SubpathPrice3:
                                                        _Model.SubpathPrice3 = aData;
                                                        break;
                                                    case DBA.JW_SeniorBooking.SubpathUrl3:
                                                        _Model.SubpathUrl3 = aData;
                                                        break;
                                                    default:
                                                        break;
                                                }
                                                #endregion

                                                // Stamped on each row, because LastUpdateTime is one
                                                // of the update columns.
                                                _Model.LastUpdateTime = _UpdateTime;

                                                // Binds the row's UUID first, then the model values
                                                // for each of the update columns.
                                                _Dal.SetParameter(UpdateCommand, DBA.JW_SeniorBooking.UUID,_Model.UUID);

                                                _Dal.SetParameter(UpdateCommand, _Model,_UpdateColumns.ToArray());


                                                _Dal.ExecuteNonQuery(UpdateCommand);

                                                // When IgnoreTagCheck is 0, the GetDefaultTagCommand
                                                // statement also runs for this UUID after the
                                                // update; any other value skips it.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    _Dal.SetParameter(TagCommand, DBA.JW_SeniorBooking.UUID, _Model.UUID);
                                                    _Dal.ExecuteNonQuery(TagCommand);
                                                }


                                                // Records the row's group for TreeEditStatusFactory.
                                                // A group can be added once for each of its rows.
                                                _TreeStatus.Add(EDataType.SeniorBooking, _Model.GroupUUID);

                                                // Progress counts rows written, not UUIDs requested.
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {

                        // Any exception in the batch is logged and sets _TaskResult to false. It
                        // is not rethrown, so the caller sees only the false return.
                        Log.GetLog().Print.Error(ex);
                        _TaskResult = false;
                    }
                }
            });

            // Commit runs whether or not a batch failed or the task was cancelled, so rows written
            // before the stop are kept; Submit follows the commit.
            _DBHelper.Commit();
            _TreeStatus.Submit();
            // True unless some batch threw; a cancelled run can still return true.
            return _TaskResult;
        }

        /// <summary>
        /// 校验指定字段，只对不通过的数据进行标记
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aValidColumns">参与验证的列属性名</param>
        /// <param name="aParam">验证条件设置，避免条件内容太多，先设置条件为通过，然后在通过后判断是否条件成立，成立则继续原有验证过程。
        /// 可设定条件见<see cref="ValidParamConst"/></param>
        /// <returns></returns>
        public bool ValidDataFieldAsync(TaskCommand aCommand, DBKey aKey,
            List<string> aValidColumns, string aParam)
        {
            // An empty column list counts as success without reading any row. The list is also
            // what decides which stored entries get replaced below.
            if (aValidColumns.Count == 0)
            {
                return true;
            }

            // Collects GroupUUIDs of written rows, submitted after the commit at the end.
            var _TreeStatus = new TreeEditStatusFactory(this._DBHelper);
            SqlColumn[] _SelectColumn = GetSelectColumnArray(new[]
            {
                new SqlColumn(DBA.JW_SeniorBooking.UUID),
                new SqlColumn(DBA.JW_SeniorBooking.GroupUUID),
                new SqlColumn(DBA.JW_SeniorBooking.Tag),
                new SqlColumn(DBA.JW_SeniorBooking.LocalStatus, 3),
            });



            // Only Tag, LocalStatus and LastUpdateTime are written, so the URL fallbacks set below
            // affect validation only and never reach the table.
            string[] _UpdateColumn = new string[]
            {
                DBA.JW_SeniorBooking.Tag ,
                DBA.JW_SeniorBooking.LocalStatus,
                DBA.JW_SeniorBooking.LastUpdateTime
            };

            // Fallback value for empty URL fields, so that ToValid sees a value for each of them.
            string _DefaultUrl = "https://jump.example/jump.html";


            bool _TaskResult = true;

            int _TaskCurrentCount = 0;
            // The total comes from GetCountDataTagModify while the rows come from
            // ForEachModifiedBatch. Rows skipped by the parameter check are still counted, so
            // progress can reach this total.
            int _TaskTotalCount = this.GetCountDataTagModify();

            DateTime _UpdateTime = MyTools.GetNowTime();

            // Unlike UpdateFieldStatus, the UUID batches come from TaskSplitHelper rather than
            // from the caller.
            TaskSplitHelper.ForEachModifiedBatch((taskUuid) =>
            {
                try
                {
                    // Cancel and failure are checked once per batch here, not per row, so a batch
                    // that has started runs to its end.
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    List<SqlWhere> _Wheres = new List<SqlWhere>();

                    SqlWhere _Where = _Dal.GetWhereContain(ESqlConnectionSign.And, DBA.JW_SeniorBooking.UUID, taskUuid);
                    _Wheres.Add(_Where);
                    using (DbCommand SelectCommand = _Dal.GetSelectCommand(this._DBHelper.Conn, _Wheres, null, null, _SelectColumn))
                    {
                        using (DbCommand UpdateCommand = _Dal.GetUpdateCommand(this._DBHelper.Conn, 0, _UpdateColumn))
                        {
                            //预处理UpdateTag
                            using (DbCommand TagCommand = _Dal.GetDefaultTagCommand(this._DBHelper.Conn, 0))
                            {
                                using (DbDataReader reader = _Dal.ExecuteReader(SelectCommand))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // A fresh model per row keeps earlier rows' values out
                                            // of this row's validation and update.
                                            MSeniorBooking _Model = new MSeniorBooking();
                                            ReaderToModel(reader, _Model, _SelectColumn);
                                            // Empty TargetUrl and the three subpath URLs get the
                                            // fallback before both the parameter check and ToValid
                                            // run.
                                            if (String.IsNullOrEmpty(_Model.TargetUrl))
                                            {
                                                _Model.TargetUrl = _DefaultUrl;
                                            }
                                            if (String.IsNullOrEmpty(_Model.SubpathUrl1))
                                            {
                                                _Model.SubpathUrl1 = _DefaultUrl;
                                            }
                                            if (String.IsNullOrEmpty(_Model.SubpathUrl2))
                                            {
                                                _Model.SubpathUrl2 = _DefaultUrl;
                                            }
                                            if (String.IsNullOrEmpty(_Model.SubpathUrl3))
                                            {
                                                _Model.SubpathUrl3 = _DefaultUrl;
                                            }
                                            // A row for which ValidValidParamConst returns false
                                            // is counted as progress but left untouched: its
                                            // LocalStatus, tag and LastUpdateTime are not changed
                                            // and nothing is written.
                                            if (!ValidValidParamConst(_Model, aValidColumns, aParam))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }
                                            // The results are copied into LocalStatusModel
                                            // entries; a null or empty result leaves _ErrorStatus
                                            // null.
                                            var _ValidResult = BSeniorBooking.ToValid(
                                                aKey, _Model, aValidColumns, true);
                                            List<LocalStatusModel> _ErrorStatus = null;

                                            if (_ValidResult != null && _ValidResult.Count > 0)
                                            {
                                                _ErrorStatus = new List<LocalStatusModel>();

                                                foreach (var errorResult in _ValidResult)
                                                {
                                                    var _One = new LocalStatusModel();
                                                    _One.ColumnName = errorResult.ColumnName;
                                                    _One.ErrorCode = errorResult.ErrorCode;
                                                    _ErrorStatus.Add(_One);
                                                }
                                            }

                                            var _ErrorInfo = JsonHelper.Deserialize
                                                <List<LocalStatusModel>>(_Model.LocalStatus);
                                            // Merge rule: entries for validated columns are
                                            // replaced by the new failures, or simply removed when
                                            // none failed. Example: stored [A:E1, C:E2],
                                            // validating A and B with only B failing as E3 gives
                                            // [C:E2, B:E3]; if nothing fails, the result is
                                            // [C:E2].
                                            if (_ErrorStatus != null && _ErrorStatus.Count > 0)
                                            {
                                                if (_ErrorInfo == null)
                                                {
                                                    _ErrorInfo = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    // Entries are dropped only when their ColumnName
                                                    // matches one of the validated columns, so
                                                    // stored errors for other columns are kept and the
                                                    // new results are appended after them.
                                                    _ErrorInfo.RemoveAll(
                                                        e => { return aValidColumns.Contains(e.ColumnName); });
                                                }

                                                _ErrorInfo.AddRange(_ErrorStatus);
                                            }
                                            else if (_ErrorInfo != null)
                                            {
                                                _ErrorInfo.RemoveAll(e =>
                                                {
                                                    return aValidColumns.Contains(e.ColumnName);
                                                });
                                            }

                                            // A row whose list ends up empty is stored with an
                                            // empty LocalStatus.
                                            if (_ErrorInfo == null || _ErrorInfo.Count == 0)
                                            {
                                                _Model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _Model.LocalStatus = JsonHelper.SerializeObject(_ErrorInfo);
                                            }

                                            // Every row that reaches this point is written, even
                                            // when its error list did not change, and a Default
                                            // tag becomes Update.
                                            if (_Model.Tag == ETagType.Default)
                                            {
                                                _Model.Tag = ETagType.Update;
                                            }

                                            // Same timestamp for all rows of this run, taken once
                                            // before the batches.
                                            _Model.LastUpdateTime = _UpdateTime;

                                            _Dal.SetParameter(UpdateCommand, DBA.JW_SeniorBooking.UUID, _Model.UUID);

                                            // _UpdateColumn is already an array; ToArray passes a
                                            // copy holding the same three columns.
                                            _Dal.SetParameter(UpdateCommand, _Model, _UpdateColumn.ToArray());

                                            _Dal.ExecuteNonQuery(UpdateCommand);

                                            // When IgnoreTagCheck is 0, the GetDefaultTagCommand
                                            // statement also runs for this UUID.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                _Dal.SetParameter(TagCommand, DBA.JW_SeniorBooking.UUID, _Model.UUID);
                                                _Dal.ExecuteNonQuery(TagCommand);
                                            }


                                            // Records the row's group for the submit after the
                                            // commit.
                                            _TreeStatus.Add(EDataType.SeniorBooking, _Model.GroupUUID);

                                            // Written rows and skipped rows both advance the same
                                            // counter.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {

                    // Logs the exception and marks the run as failed; later batches then return at
                    // their first check.
                    Log.GetLog().Print.Error("[Error]GridData.ValidDataFieldAsync", e);
                    _TaskResult = false;
                }
            });
            // Commit is unconditional, so rows from batches before a failure or a cancel are kept;
            // Submit follows the commit.
            _DBHelper.Commit();
            _TreeStatus.Submit();
            return _TaskResult;
        }

        /// <summary>
        /// Same scan and merge as ValidDataFieldAsync, but with no URL fallbacks and no parameter
        /// filter, so every row from the modified batches is validated and written.
        /// </summary>
        public bool ValidDataFieldPart(TaskCommand aCommand, DBKey aKey,
        List<string> aValidColumns)
        {
            // An empty column list returns true without reading any row.
            if (aValidColumns.Count == 0)
            {
                return true;
            }

            var _TreeStatus = new TreeEditStatusFactory(this._DBHelper);
            SqlColumn[] _SelectColumn = GetSelectColumnArray(new[]
            {
                new SqlColumn(DBA.JW_SeniorBooking.UUID),
                new SqlColumn(DBA.JW_SeniorBooking.GroupUUID),
                new SqlColumn(DBA.JW_SeniorBooking.Tag),
                new SqlColumn(DBA.JW_SeniorBooking.LocalStatus, 3),
            });



            // Only the tag, the error list and the timestamp are written; validated column values
            // are never changed here.
            string[] _UpdateColumn = new string[]
            {
                DBA.JW_SeniorBooking.Tag ,
                DBA.JW_SeniorBooking.LocalStatus,
                DBA.JW_SeniorBooking.LastUpdateTime
            };



            bool _TaskResult = true;

            int _TaskCurrentCount = 0;
            // The total equals GetCountDataTagModify; no row is skipped here, so progress counts
            // every row read.
            int _TaskTotalCount = this.GetCountDataTagModify();

            DateTime _UpdateTime = MyTools.GetNowTime();

            TaskSplitHelper.ForEachModifiedBatch((taskUuid) =>
            {
                try
                {
                    // Checked once per batch only; a cancel does not interrupt a batch that has
                    // started.
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    List<SqlWhere> _Wheres = new List<SqlWhere>();

                    SqlWhere _Where = _Dal.GetWhereContain(ESqlConnectionSign.And, DBA.JW_SeniorBooking.UUID, taskUuid);
                    _Wheres.Add(_Where);
                    using (DbCommand SelectCommand = _Dal.GetSelectCommand(this._DBHelper.Conn, _Wheres, null, null, _SelectColumn))
                    {
                        using (DbCommand UpdateCommand = _Dal.GetUpdateCommand(this._DBHelper.Conn, 0, _UpdateColumn))
                        {
                            //预处理UpdateTag
                            using (DbCommand TagCommand = _Dal.GetDefaultTagCommand(this._DBHelper.Conn, 0))
                            {
                                using (DbDataReader reader = _Dal.ExecuteReader(SelectCommand))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            MSeniorBooking _Model = new MSeniorBooking();
                                            ReaderToModel(reader, _Model, _SelectColumn);

                                            // Validates the row exactly as loaded, with no
                                            // fallback values for empty URLs.
                                            var _ValidResult = BSeniorBooking.ToValid(
                                                aKey, _Model, aValidColumns, true);
                                            List<LocalStatusModel> _ErrorStatus = null;

                                            if (_ValidResult != null && _ValidResult.Count > 0)
                                            {
                                                _ErrorStatus = new List<LocalStatusModel>();

                                                foreach (var errorResult in _ValidResult)
                                                {
                                                    var _One = new LocalStatusModel();
                                                    _One.ColumnName = errorResult.ColumnName;
                                                    _One.ErrorCode = errorResult.ErrorCode;
                                                    _ErrorStatus.Add(_One);
                                                }
                                            }

                                            var _ErrorInfo = JsonHelper.Deserialize
                                                <List<LocalStatusModel>>(_Model.LocalStatus);
                                            // Same merge as ValidDataFieldAsync: failures replace
                                            // the entries for validated columns, and a clean
                                            // result just removes them.
                                            if (_ErrorStatus != null && _ErrorStatus.Count > 0)
                                            {
                                                if (_ErrorInfo == null)
                                                {
                                                    _ErrorInfo = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    // Stored entries whose ColumnName matches one of the
                                                    // validated columns are replaced. All other
                                                    // entries are kept.
                                                    _ErrorInfo.RemoveAll(
                                                        e => { return aValidColumns.Contains(e.ColumnName); });
                                                }

                                                _ErrorInfo.AddRange(_ErrorStatus);
                                            }
                                            else if (_ErrorInfo != null)
                                            {
                                                _ErrorInfo.RemoveAll(e =>
                                                {
                                                    return aValidColumns.Contains(e.ColumnName);
                                                });
                                            }

                                            // An empty list is stored as an empty string.
                                            if (_ErrorInfo == null || _ErrorInfo.Count == 0)
                                            {
                                                _Model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _Model.LocalStatus = JsonHelper.SerializeObject(_ErrorInfo);
                                            }

                                            // Only a Default tag is changed to Update; other tags
                                            // are written back as read.
                                            if (_Model.Tag == ETagType.Default)
                                            {
                                                _Model.Tag = ETagType.Update;
                                            }

                                            _Model.LastUpdateTime = _UpdateTime;

                                            _Dal.SetParameter(UpdateCommand, DBA.JW_SeniorBooking.UUID, _Model.UUID);

                                            _Dal.SetParameter(UpdateCommand, _Model, _UpdateColumn.ToArray());

                                            _Dal.ExecuteNonQuery(UpdateCommand);

                                            // When IgnoreTagCheck is 0, the GetDefaultTagCommand
                                            // statement also runs for this UUID.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                _Dal.SetParameter(TagCommand, DBA.JW_SeniorBooking.UUID, _Model.UUID);
                                                _Dal.ExecuteNonQuery(TagCommand);
                                            }


                                            _TreeStatus.Add(EDataType.SeniorBooking, _Model.GroupUUID);

                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {

                    // The log label is the same as in ValidDataFieldAsync, so log lines from the
                    // two methods cannot be told apart by label.
                    Log.GetLog().Print.Error("[Error]GridData.ValidDataFieldAsync", e);
                    _TaskResult = false;
                }
            });
            // Returns the shared flag, which is false only when some batch threw.
            return _TaskResult;
        }
    }
}

/*
 * Rewrites batches of keyword rows in the local SQLite store inside one transaction. UpdateDataTag
 * sets a visit address, UpdatePrice recomputes the price from the mobile lowest price and a ratio,
 * and UpdateUrl fills in and checks the PC and mobile search addresses. Each method builds its
 * select and update column lists, then runs an inner delegate once with the whole UUID list. That
 * delegate reads the matching rows, merges the LocalStatus JSON error list for the columns it
 * touches, turns an untagged row into an updated one, and writes the row with a reused
 * parameterized update command. Unless tag checking is switched off in EditorConfig, it also runs
 * the default-tag command for the same UUID. Progress is reported to the TaskCommand after each
 * row, the delegate stops early on cancellation or after an earlier failure, and the finally block
 * ends the transaction.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Editor.Domain.Config;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
	/// 关键词业务：用于操作 JW_Keyword
	/// </summary>
    public partial class BKeyword
    {
        #region 标签 

        /// <summary>
        /// 修改访问地址
        /// </summary>
        /// <param name="aUuid">关键词uuid</param>
        /// <param name="aData">访问地址</param>
        /// <param name="aComm"></param>
        /// <returns></returns>
        public bool UpdateDataTag(List<long> aUuid, string aData, TaskCommand aComm = null)
        {
            // Every command below is created on _DBHelper.Conn, so all reads and writes in this
            // call share the transaction begun next and ended in the finally block.
            var _DBHelper = new Factory.DBHelper(OwnerDB.SQLite);
            _DBHelper.BeginTransaction();
            try
            {
                // The delegate captures _TaskResult; its catch clears it, and both the per-batch
                // and the per-row checks stop work once it is false.
                var _TaskResult = true;
                // Collects the group of each written keyword through the Add call in the row loop.
                var _TreeStatus = new Factory.TreeEditStatusFactory();

                #region SQL

                // The select fetches only these three columns, which is enough to rebuild
                // LocalStatus and Tag before the write.
                var _SelectColumns = new[]
                {
                    ToColumn(AML.JW_Keyword.UUID),
                    ToColumn(AML.JW_Keyword.LocalStatus),
                    ToColumn(AML.JW_Keyword.Tag),
                };
                // The update binds these five columns from the model, so each one must be set on
                // _Model before SetParameter runs; UUID is also bound on its own by name before
                // the column values.
                var _UpdateColumns = new[]
                {
                    AML.JW_Keyword.UUID,
                    AML.JW_Keyword.LocalStatus,
                    AML.JW_Keyword.Tag,
                    AML.JW_Keyword.VisitUrl,
                    AML.JW_Keyword.LastUpdateTime,
                };
                // Errors in LocalStatus are keyed by column name, and this is the column whose
                // entry the loop replaces.
                var ValidColumn = AML.JW_Keyword.VisitUrl;

                //错误的本地验证结果
                var _ErrorModel = new LocalStatusModel
                {
                    ColumnName = ValidColumn,
                    ErrorCode = MCErrorNum.VAL_TAG,
                };

                #endregion

                #region 进度

                // The total is the number of UUIDs requested, while the counter only moves for
                // rows actually read, so with 10 UUIDs of which 2 are missing the report ends at 8
                // of 10.
                int _TaskCurrentCount = 0, _TaskTotalCount = aUuid.Count;
                // One timestamp is taken up front so that every row written by this call gets the
                // same LastUpdateTime.
                var _UpdateTime = DateTime.Now;

                #endregion

                // The delegate takes the UUID list to process, is invoked once with the full list,
                // and logs its own exceptions instead of letting them propagate.
                Action<List<long>> _Task = delegate (List<long> taskUuid)
                {
                    try
                    {
                        // These checks skip the whole batch when the task is cancelled or an
                        // earlier failure occurred; the same pair runs again for each row.
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;

                        var _Where = new List<SqlWhere>();
                        // A single condition: the UUID is contained in taskUuid, joined with And.
                        var _UuidWhere = keywordDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                        _Where.Add(_UuidWhere);

                        // The select, update and default-tag commands are built once and reused
                        // for every row, with only their parameters changing; the using blocks
                        // dispose the reader first, then the commands.
                        using (var _Command = keywordDal.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                        {
                            using (var _CommandUpdate = keywordDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                            {
                                using (var _CommandDefaultTag = keywordDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (var _DataReader = keywordDal.ExecuteReader(_Command))
                                    {
                                        // A null reader is treated as no rows, so nothing is
                                        // written and no progress is reported.
                                        if (_DataReader != null)
                                        {
                                            while (_DataReader.Read())
                                            {
                                                // Returning here stops at the current row; rows
                                                // already written earlier in the loop are not undone
                                                // by this method.
                                                if (!_TaskResult) return;
                                                if (aComm.IsCancel) return;

                                                var _Model = new MKeyword();
                                                // Fills _Model from the current row for the columns
                                                // listed in _SelectColumns.
                                                ReaderToModel(_DataReader, _Model, _SelectColumns);

                                                // LocalStatus holds a JSON list of column and
                                                // error-code pairs; a null result is handled below
                                                // by starting a new list.
                                                var _ErrorList = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                                if (_ErrorModel != null)
                                                {
                                                    // Any previous VisitUrl entry is dropped before the
                                                    // new one is added, so the list ends with exactly
                                                    // one entry for that column; for example, [Price
                                                    // error, old VisitUrl error] becomes [Price error,
                                                    // VAL_TAG for VisitUrl].
                                                    if (_ErrorList == null)
                                                        _ErrorList = new List<LocalStatusModel>();
                                                    else
                                                        _ErrorList.RemoveAll(e => e.ColumnName == ValidColumn);
                                                    _ErrorList.Add(_ErrorModel);
                                                }
                                                else if (_ErrorList != null)
                                                {
                                                    _ErrorList.RemoveAll(e => e.ColumnName == ValidColumn);
                                                }

                                                // An empty list is stored as an empty string rather
                                                // than as an empty JSON array, so a row with no
                                                // errors has a blank LocalStatus.
                                                if (_ErrorList == null || _ErrorList.Count == 0)
                                                    _Model.LocalStatus = "";
                                                else
                                                    _Model.LocalStatus = JsonHelper.SerializeObject(_ErrorList);

                                                // Only ETagType.Not is changed; rows that already
                                                // carry another tag keep it.
                                                if (_Model.Tag == ETagType.Not)
                                                    _Model.Tag = ETagType.Update; //编辑验证完自动打修改标记

                                                // Every row in the batch receives the same aData as
                                                // its VisitUrl.
                                                _Model.VisitUrl = aData;
                                                _Model.LastUpdateTime = _UpdateTime;

                                                // The key is bound by name first, then the update
                                                // columns are bound from the model, and the
                                                // statement runs once per row.
                                                keywordDal.SetParameter(_CommandUpdate, "UUID", _Model.UUID);
                                                keywordDal.SetParameter(_CommandUpdate, _Model, _UpdateColumns);
                                                keywordDal.ExecuteNonQuery(_CommandUpdate);

                                                // A config value of zero enables the extra
                                                // default-tag command for this UUID; any other value
                                                // skips it.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    keywordDal.SetParameter(_CommandDefaultTag, "UUID", _Model.UUID);
                                                    keywordDal.ExecuteNonQuery(_CommandDefaultTag);
                                                }


                                                // Passes the model's GroupUUID to _TreeStatus under
                                                // EDataType.Keyword after each row write.
                                                _TreeStatus.Add(EDataType.Keyword, _Model.GroupUUID);

                                                // CountIncrement takes the counter by reference, and
                                                // the new value is reported against the fixed total,
                                                // e.g. 3 of 10 after the third row.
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
                        // Failures inside the delegate are logged and recorded in _TaskResult
                        // instead of reaching the outer catch.
                        LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                };
                // The whole list is processed as one batch on the calling thread.
                _Task(aUuid);
                // Reaching here means no exception escaped the delegate; its own failures were
                // already logged inside it.
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions thrown outside the delegate land here and make the method return
                // false.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // Runs after either return, so the transaction begun at the top is ended on every
                // path.
                _DBHelper.EndTransaction();
            }
        }

        #endregion

        #region 获取价格

        /// <summary>
        /// 更新价格
        /// </summary>
        /// <param name="aUuid">关键词uuid</param>
        /// <param name="aComm"></param>
        /// <returns></returns>
        public bool UpdatePrice(List<long> aUuid, TaskCommand aComm = null)
        {
            // Uses the same single-transaction pattern as UpdateDataTag, with every command below
            // built on _DBHelper.Conn.
            var _DBHelper = new Factory.DBHelper(OwnerDB.SQLite);
            _DBHelper.BeginTransaction();
            try
            {
                var _TaskResult = true;
                var _TreeStatus = new Factory.TreeEditStatusFactory();

                #region SQL

                // MobileLowestPrice and PPriceRatio are the inputs to the computed Price;
                // PPriceRatio is named through nameof rather than an AML constant.
                var _SelectColumns = new[]
                {
                    ToColumn(AML.JW_Keyword.UUID),
                    ToColumn(AML.JW_Keyword.LocalStatus),
                    ToColumn(AML.JW_Keyword.Tag),
                    ToColumn(AML.JW_Keyword.Value1),
                    ToColumn(AML.JW_Keyword.MobileLowestPrice),
                    ToColumn(nameof(MKeyword.PPriceRatio)),
                };
                // Only Price is written among the price fields; MobileLowestPrice and the ratio
                // stay as they were read.
                var _UpdateColumns = new[]
                {
                    AML.JW_Keyword.UUID,
                    AML.JW_Keyword.LocalStatus,
                    AML.JW_Keyword.Tag,
                    AML.JW_Keyword.Price,
                    AML.JW_Keyword.LastUpdateTime,
                };

                #endregion

                #region 进度

                // Rows skipped for a zero ratio still count toward progress, so the report can
                // reach the total even when few rows were written.
                int _TaskCurrentCount = 0, _TaskTotalCount = aUuid.Count;
                var _UpdateTime = DateTime.Now;

                #endregion

                Action<List<long>> _Task = delegate (List<long> taskUuid)
                {
                    try
                    {
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;

                        var _Where = new List<SqlWhere>();
                        var _UuidWhere = keywordDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                        _Where.Add(_UuidWhere);

                        using (var _Command = keywordDal.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                        {
                            using (var _CommandUpdate = keywordDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                            {
                                using (var _CommandDefaultTag = keywordDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (var _DataReader = keywordDal.ExecuteReader(_Command))
                                    {
                                        if (_DataReader != null)
                                        {
                                            while (_DataReader.Read())
                                            {
                                                if (!_TaskResult) return;
                                                if (aComm.IsCancel) return;

                                                var _Model = new MKeyword();
                                                ReaderToModel(_DataReader, _Model, _SelectColumns);

                                                // PPriceRatio is in _SelectColumns and is also
                                                // read straight from the reader by name; a DBNull
                                                // leaves the model default in place.
                                                var _PPriceRatioObj = _DataReader[nameof(MKeyword.PPriceRatio)];
                                                if (_PPriceRatioObj != DBNull.Value)
                                                    _Model.PPriceRatio = MyConvert.ToDouble(_PPriceRatioObj);

                                                // A zero ratio would divide by zero in the price
                                                // formula below, so such rows are left unchanged and
                                                // only counted.
                                                if (_Model.PPriceRatio != 0)
                                                {
                                                    // Only the Price entry is removed and no new error
                                                    // is added, so a successful recompute clears any
                                                    // earlier price error.
                                                    var _ErrorList = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                                    if (_ErrorList != null)
                                                        _ErrorList.RemoveAll(e => e.ColumnName == AML.JW_Keyword.Price);

                                                    // An emptied list again becomes an empty string.
                                                    if (_ErrorList == null || _ErrorList.Count == 0)
                                                        _Model.LocalStatus = "";
                                                    else
                                                        _Model.LocalStatus = JsonHelper.SerializeObject(_ErrorList);

                                                    if (_Model.Tag == ETagType.Not)
                                                        _Model.Tag = ETagType.Update; //编辑验证完自动打修改标记

                                                    // The ratio acts as a percentage: with
                                                    // MobileLowestPrice 50 and PPriceRatio 80 the price
                                                    // is 50 / (80 / 100) = 62.5, and with a ratio of 200
                                                    // it is 50 / 2 = 25.
                                                    _Model.Price = _Model.MobileLowestPrice / (_Model.PPriceRatio / 100);
                                                    _Model.LastUpdateTime = _UpdateTime;

                                                    keywordDal.SetParameter(_CommandUpdate, "UUID", _Model.UUID);
                                                    keywordDal.SetParameter(_CommandUpdate, _Model, _UpdateColumns);
                                                    keywordDal.ExecuteNonQuery(_CommandUpdate);

                                                    // The default-tag command runs only for rows that
                                                    // were actually written, inside the ratio check.
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        keywordDal.SetParameter(_CommandDefaultTag, "UUID", _Model.UUID);
                                                        keywordDal.ExecuteNonQuery(_CommandDefaultTag);
                                                    }
                                                    _TreeStatus.Add(EDataType.Keyword, _Model.GroupUUID);
                                                }

                                                // Counted for every row read, whether it was written
                                                // or skipped.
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
                        LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                };
                // Invoked once with all UUIDs on the calling thread.
                _Task(aUuid);
            }
            catch (Exception ex)
            {
                // Only exceptions raised outside the delegate reach this catch.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.EndTransaction();
            }
            // Returned after the finally block has ended the transaction.
            return true;
        }

        #endregion

        #region 获取地址

        /// <summary>
        /// 获取URL
        /// </summary>
        /// <param name="aUuid"></param>
        /// <param name="aKey"></param>
        /// <param name="aCommand"></param>
        /// <returns></returns>
        public bool UpdateUrl(List<long> aUuid, DBKey aKey, TaskCommand aCommand = null)
        {
            // Uses the same single-transaction pattern as the two methods above.
            var _DBHelper = new Factory.DBHelper(OwnerDB.SQLite);
            _DBHelper.BeginTransaction();
            try
            {
                var _TaskResult = true;
                var _TreeStatus = new Factory.TreeEditStatusFactory();

                #region SQL

                // Besides the URL columns, the select reads the two virtual query columns from
                // BLLMain.DicVirtual and the trade, nickname and manual fields, so they are on the
                // model when TBSearchUrl and ToValid run.
                var _SelectColumn = new[]
                {
                            ToColumn(AML.JW_Keyword.UUID),
                            ToColumn(AML.JW_Keyword.LocalStatus),
                            ToColumn(AML.JW_Keyword.Tag),
                            ToColumn(AML.JW_Keyword.VisitUrl),
                            ToColumn(AML.JW_Keyword.MobileVisitUrl),
                            ToColumn(BLLMain.DicVirtual[ColVirtual.Real_PCQuery].ColName),
                            ToColumn(BLLMain.DicVirtual[ColVirtual.Real_MQuery].ColName),

                            ToColumn(AML.TradeOne),
                            ToColumn(AML.TradeTwo),
                            ToColumn(AML.TradeThree),
                            ToColumn(AML.MemberNickname),
                            ToColumn(AML.IsManual)
                        };
                // TBCookieModelJson is written from the model but is not in the select, so the
                // value written is whatever the steps below leave on the model.
                var _UpdateColumn = new[]
                {
                            AML.JW_Keyword.UUID,
                            AML.JW_Keyword.LocalStatus,
                            AML.JW_Keyword.Tag,
                            AML.JW_Keyword.VisitUrl,
                            AML.JW_Keyword.MobileVisitUrl,
                            AML.JW_Keyword.LastUpdateTime,
                            AML.JW_Keyword.TBCookieModelJson
                };
                //默认修改地址
                var _DefaultUrl = BLLMain.DicVirtual[ColVirtual.Real_PCQuery].ToDefValue(aKey);
                // Both default addresses come from the virtual column definitions for aKey and are
                // computed once for the batch.
                var _MobileDefaultUrl = BLLMain.DicVirtual[ColVirtual.Real_MQuery].ToDefValue(aKey);
                // These two columns are the ones passed to TBSearchUrl and ToValid.
                var _ValidColumns = new List<string>()
                        {
                             AML.JW_Keyword.VisitUrl,
                             AML.JW_Keyword.MobileVisitUrl,
                        };
                // The column parameters of the PC and mobile query definitions, passed to
                // TBSearchUrl for each row.
                var _PCPara = BLLMain.DicVirtual[ColVirtual.Real_PCQuery].ColParameter;
                var _MPara = BLLMain.DicVirtual[ColVirtual.Real_MQuery].ColParameter;

                #endregion

                #region 进度

                // The total counts requested UUIDs, and rows for which TBSearchUrl fails still
                // advance progress.
                int _TaskCurrentCount = 0, _TaskTotalCount = aUuid.Count;
                var _UpdateTime = DateTime.Now;

                #endregion

                Action<List<long>> _Task = delegate (List<long> taskUuid)
                {
                    try
                    {
                        // Cancellation and an earlier failure are checked once for the batch here;
                        // the row loop below then runs to the end of the reader.
                        if (aCommand.IsCancel) return;
                        if (!_TaskResult) return;

                        var _Where = new List<SqlWhere>();

                        var _UuidWhere = keywordDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                        _Where.Add(_UuidWhere);

                        using (var _Command = keywordDal.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumn))
                        {
                            using (var _CommandUpdate = keywordDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                            {
                                using (var _CommandDefaultTag = keywordDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (var _DataReader = keywordDal.ExecuteReader(_Command))
                                    {
                                        if (_DataReader != null)
                                        {
                                            while (_DataReader.Read())
                                            {
                                                var _Model = new MKeyword();
                                                ReaderToModel(_DataReader, _Model, _SelectColumn);

                                                // A blank stored address is replaced by the default
                                                // before the search step, so a row with no VisitUrl
                                                // is checked and written with _DefaultUrl.
                                                if (String.IsNullOrEmpty(_Model.VisitUrl))
                                                    _Model.VisitUrl = _DefaultUrl;

                                                if (String.IsNullOrEmpty(_Model.MobileVisitUrl))
                                                    _Model.MobileVisitUrl = _MobileDefaultUrl;

                                                // When TBSearchUrl returns false, the row is counted
                                                // but its errors, tag and addresses are not written.
                                                if (!TBSearchUrl(_Model, _ValidColumns, _PCPara, _MPara))
                                                {
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                    continue;
                                                }

                                                // Validation covers only the two URL columns,
                                                // checked against aKey.
                                                var _ValidResult = ToValid(aKey, _Model, _ValidColumns, true);

                                                // Each result is copied into a new LocalStatusModel
                                                // that holds only the column name and error code.
                                                var NewErrorList = new List<LocalStatusModel>();
                                                if (_ValidResult != null && _ValidResult.Count > 0)
                                                {
                                                    foreach (var item in _ValidResult)
                                                    {
                                                        var _NewErrorModel = new LocalStatusModel();
                                                        _NewErrorModel.ColumnName = item.ColumnName;
                                                        _NewErrorModel.ErrorCode = item.ErrorCode;
                                                        NewErrorList.Add(_NewErrorModel);
                                                    }
                                                }
                                                var _ErrorList = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                                // Old entries are removed for every column in
                                                // _UpdateColumn before the new ones are appended, so
                                                // an old Price entry survives while old VisitUrl
                                                // entries are replaced.
                                                if (NewErrorList != null && NewErrorList.Count > 0)
                                                {
                                                    if (_ErrorList == null)
                                                        _ErrorList = new List<LocalStatusModel>();
                                                    else
                                                        _ErrorList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                    _ErrorList.AddRange(NewErrorList);
                                                }
                                                else if (_ErrorList != null)
                                                {
                                                    // With no new errors, old entries for the updated
                                                    // columns are cleared and errors on other columns
                                                    // are kept.
                                                    _ErrorList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                }
                                                if (_ErrorList == null || _ErrorList.Count == 0)
                                                    _Model.LocalStatus = "";
                                                else
                                                    _Model.LocalStatus = JsonHelper.SerializeObject(_ErrorList);

                                                if (_Model.Tag == ETagType.Not)
                                                    _Model.Tag = ETagType.Update; //编辑验证完自动打修改标记


                                                // VisitUrl and MobileVisitUrl keep the values
                                                // settled above, whether the stored value, the
                                                // default or whatever TBSearchUrl left on the model.
                                                _Model.LastUpdateTime = _UpdateTime;

                                                keywordDal.SetParameter(_CommandUpdate, "UUID", _Model.UUID);
                                                // ToArray passes a copy of the column list, so the
                                                // bound columns are the seven in _UpdateColumn.
                                                keywordDal.SetParameter(_CommandUpdate, _Model, _UpdateColumn.ToArray());
                                                keywordDal.ExecuteNonQuery(_CommandUpdate);

                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    //RAW变动需要打修改标记
                                                    keywordDal.SetParameter(_CommandDefaultTag, "UUID", _Model.UUID);
                                                    keywordDal.ExecuteNonQuery(_CommandDefaultTag);
                                                }

                                                _TreeStatus.Add(EDataType.Keyword, _Model.GroupUUID);

                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error is logged with a message for the search-address step, and
                        // _TaskResult is cleared as in the other methods.
                        LogContext.GetLogger().Print.Error("关键词搜索地址错误", ex);
                        _TaskResult = false;
                    }
                };
                // Invoked once with all UUIDs on the calling thread.
                _Task(aUuid);
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions raised outside the delegate make the method return false.
                return false;
            }
            finally
            {
                // Ends the transaction after either return.
                _DBHelper.EndTransaction();
            }
        }

        #endregion
    }
}

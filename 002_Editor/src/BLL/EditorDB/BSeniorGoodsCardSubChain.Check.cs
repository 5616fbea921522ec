/*
 * Two overloads of RunCheckTask re-validate one batch of SeniorGoodsCardSubChain rows, chosen by
 * the UUIDs in taskUuid, and write each row's check outcome back into its LocalStatus JSON. Both
 * build a select, an update and a default-tag command once. For each row they then read it into a
 * model, ask IsValid whether to check it, run ToValid, merge the results into LocalStatus and save
 * the row with the new LastUpdateTime. The first overload also fills empty TargetUrl, ProUrl1 and
 * ProUrl2 with a default URL before validating. The ref flag _TaskResult and the ref counter
 * _TaskCurrentCount hand failure and progress back to the caller.
 */
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSubChain
    {
        // 执行检查任务
        private static void RunCheckTask(TaskCommand aCommand, DBHelper _DBHelper, DBKey aKey, TreeEditStatusFactory _TreeStatus, ref bool _TaskResult, SqlColumn[] _SelectColumn, string[] _UpdateColumn, string _DefaultUrl, List<string> _ValidColumns, string _Para, ref int _TaskCurrentCount, int _TaskTotalCount, DateTime _UpdateTime, List<long> taskUuid)
        {
            try
            {
                // Cancellation and an earlier failure are checked only here, before the query
                // runs; once rows are being read, every matching row is processed to the end of
                // the reader.
                if (aCommand.IsCancel) return;
                if (!_TaskResult) return;

                List<SqlWhere> defaultWhere = new List<SqlWhere>();
                // The WHERE clause limits the select to rows whose UUID is in taskUuid, so each
                // call handles only its own batch.
                SqlWhere defaultUuidWhere = iDal.GetWhereContain(ESqlConnectionSign.None, nameof(MSeniorGoodsCardSubChain.UUID), taskUuid);
                defaultWhere.Add(defaultUuidWhere);
                // The update and default-tag commands are built with a placeholder UUID of 0 and
                // rebound to each row's UUID inside the loop, so one command serves the whole
                // batch.
                using (DbCommand _SelectCommand = iDal.GetSelectCommand(_DBHelper.Conn, defaultWhere, null, null, _SelectColumn))
                using (DbCommand _UpdateCommand = iDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumn))
                using (DbCommand _DefaultTagCommand = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                using (DbDataReader _Reader = iDal.ExecuteReader(_SelectCommand))
                {
                    // A null reader ends the call without touching the progress counter or the
                    // result flag.
                    if (_Reader == null) return;
                    while (_Reader.Read())
                    {
                        // 数据赋值给Model
                        MSeniorGoodsCardSubChain _Model = new MSeniorGoodsCardSubChain();
                        // Only the columns in _SelectColumn are filled, so every model field this
                        // loop reads, such as LocalStatus, Tag, UUID and GroupUUID, has to be
                        // among them.
                        ReaderToModel(_Reader, _Model,_SelectColumn);

                        // 校验 默认网址
                        if(String.IsNullOrEmpty(_Model.TargetUrl))
                        {
                            // Null or empty URLs are replaced before ToValid runs, so the check
                            // sees the default URL, and the default is written back when that
                            // column is in _UpdateColumn.
                            _Model.TargetUrl = _DefaultUrl;
                        }
                        if(String.IsNullOrEmpty(_Model.ProUrl1))
                        {
                            _Model.ProUrl1 = _DefaultUrl;
                        }
                        if(String.IsNullOrEmpty(_Model.ProUrl2))
                        {
                            _Model.ProUrl2 = _DefaultUrl;
                        }

                        // 校验 排除检查
                        if (!IsValid(_Model, _ValidColumns, _Para))
                        {
                            // A row that IsValid rejects still counts toward progress, so the
                            // reported count can reach _TaskTotalCount, but it is neither
                            // validated nor updated.
                            _TaskCurrentCount.CountIncrement();
                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            continue;
                        }


                        // 得到检查结果
                        List<ValidResult> _Valids = BSeniorGoodsCardSubChain.ToValid(aKey, _Model, _ValidColumns, true);

                        // Each ValidResult becomes a LocalStatusModel holding just its column name
                        // and error code; with no results the list stays null.
                        List<LocalStatusModel> _LocalStatusModelsCheck = null;
                        if (_Valids != null && _Valids.Count > 0)
                        {
                            _LocalStatusModelsCheck = new List<LocalStatusModel>();
                            foreach (ValidResult _Valid in _Valids)
                            {
                                LocalStatusModel _LocalStatueTemp = new LocalStatusModel();
                                _LocalStatueTemp.ColumnName = _Valid.ColumnName;
                                _LocalStatueTemp.ErrorCode = _Valid.ErrorCode;
                                _LocalStatusModelsCheck.Add(_LocalStatueTemp);
                            }
                        }

                        // Stored entries for the columns named in _UpdateColumn are dropped and
                        // the new ones appended, while entries for other columns are kept; for
                        // example stored [A:e1, B:e2], _UpdateColumn [A] and new result A:e3 give
                        // [B:e2, A:e3], and with no new result the outcome is [B:e2].
                        List<LocalStatusModel> _LocalStatusModelsOrigin = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                        if ((_LocalStatusModelsCheck != null && _LocalStatusModelsCheck.Count > 0))
                        {
                            if (_LocalStatusModelsOrigin == null)
                                _LocalStatusModelsOrigin = new List<LocalStatusModel>();
                            else
                                _LocalStatusModelsOrigin.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                            _LocalStatusModelsOrigin.AddRange(_LocalStatusModelsCheck);
                        }
                        else
                        {
                            if (_LocalStatusModelsOrigin != null)
                                _LocalStatusModelsOrigin.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                        }
                        // An empty or missing list is saved as an empty string rather than a JSON
                        // array, so a row with no remaining entries has blank LocalStatus.
                        if (_LocalStatusModelsOrigin == null || _LocalStatusModelsOrigin.Count == 0)
                            _Model.LocalStatus = "";
                        else
                            _Model.LocalStatus = JsonHelper.SerializeObject(_LocalStatusModelsOrigin);
                        // Only a row still tagged Default is marked Update; other tags are left as
                        // they are.
                        if (_Model.Tag == ETagType.Default) _Model.Tag = ETagType.Update;

                        _Model.LastUpdateTime = _UpdateTime;
                        // The UUID parameter picks the row to update, and the second call copies
                        // the _UpdateColumn values from the model into the command.
                        iDal.SetParameter(_UpdateCommand, nameof(MSeniorGoodsCardSubChain.UUID), _Model.UUID);
                        iDal.SetParameter(_UpdateCommand, _Model, _UpdateColumn.ToArray());
                        iDal.ExecuteNonQuery(_UpdateCommand);
                        // The default-tag command runs after the update only when
                        // EditorConfig.IgnoreTagCheck is 0.
                        if (EditorConfig.IgnoreTagCheck == 0)
                        {
                            iDal.SetParameter(_DefaultTagCommand, nameof(MSeniorGoodsCardSubChain.UUID), _Model.UUID);
                            iDal.ExecuteNonQuery(_DefaultTagCommand);
                        }
                        // The row's GroupUUID is registered with the tree edit status under the
                        // SeniorGoodsCardSubChain type.
                        _TreeStatus.Add(EDataType.SeniorGoodsCardSubChain, _Model.GroupUUID);

                        _TaskCurrentCount.CountIncrement();
                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                    }
                }
            }
            catch (Exception e)
            {
                // Any exception ends the batch: it is logged and _TaskResult is cleared, so any
                // later call given the same flag returns at its first check.
                App.Logging.LogContext.GetLogger().Print.Error(e);
                _TaskResult = false;
            }
        }

        // 执行检查任务（不设置默认网址）
        private static void RunCheckTask(TaskCommand aCommand, DBHelper _DBHelper, DBKey aKey, TreeEditStatusFactory _TreeStatus, ref bool _TaskResult, SqlColumn[] _SelectColumn, string[] _UpdateColumn, List<string> _ValidColumns, ref int _TaskCurrentCount, int _TaskTotalCount, DateTime _UpdateTime, List<long> taskUuid)
        {
            // Same flow as the overload above, except that no default URLs are filled in and
            // IsValid gets no extra parameter.
            try
            {
                if (aCommand.IsCancel) return;
                if (!_TaskResult) return;

                List<SqlWhere> defaultWhere = new List<SqlWhere>();
                SqlWhere defaultUuidWhere = iDal.GetWhereContain(ESqlConnectionSign.None, nameof(MSeniorGoodsCardSubChain.UUID), taskUuid);
                defaultWhere.Add(defaultUuidWhere);
                using (DbCommand _SelectCommand = iDal.GetSelectCommand(_DBHelper.Conn, defaultWhere, null, null, _SelectColumn))
                using (DbCommand _UpdateCommand = iDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumn))
                using (DbCommand _DefaultTagCommand = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                using (DbDataReader _Reader = iDal.ExecuteReader(_SelectCommand))
                {
                    if (_Reader == null) return;
                    while (_Reader.Read())
                    {
                        // 数据赋值给Model
                        MSeniorGoodsCardSubChain _Model = new MSeniorGoodsCardSubChain();
                        ReaderToModel(_Reader, _Model, _SelectColumn);

                        // 校验 排除检查
                        if (!IsValid(_Model, _ValidColumns))
                        {
                            // Rejected rows only advance the progress counter, as in the first
                            // overload.
                            _TaskCurrentCount.CountIncrement();
                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            continue;
                        }

                        // 得到检查结果
                        List<ValidResult> _Valids = BSeniorGoodsCardSubChain.ToValid(aKey, _Model, _ValidColumns, true);

                        List<LocalStatusModel> _LocalStatusModelsCheck = null;
                        if (_Valids != null && _Valids.Count > 0)
                        {
                            _LocalStatusModelsCheck = new List<LocalStatusModel>();
                            foreach (ValidResult _Valid in _Valids)
                            {
                                LocalStatusModel _LocalStatueTemp = new LocalStatusModel();
                                _LocalStatueTemp.ColumnName = _Valid.ColumnName;
                                _LocalStatueTemp.ErrorCode = _Valid.ErrorCode;
                                _LocalStatusModelsCheck.Add(_LocalStatueTemp);
                            }
                        }

                        // Entries for _UpdateColumn columns are replaced by the new results, or
                        // simply removed when there are none, as in the first overload.
                        List<LocalStatusModel> _LocalStatusModelsOrigin = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                        if (_LocalStatusModelsCheck != null && _LocalStatusModelsCheck.Count > 0)
                        {
                            if (_LocalStatusModelsOrigin == null)
                                _LocalStatusModelsOrigin = new List<LocalStatusModel>();
                            else
                                _LocalStatusModelsOrigin.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                            _LocalStatusModelsOrigin.AddRange(_LocalStatusModelsCheck);
                        }
                        else
                        {
                            if (_LocalStatusModelsOrigin != null)
                                _LocalStatusModelsOrigin.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                        }
                        if (_LocalStatusModelsOrigin == null || _LocalStatusModelsOrigin.Count == 0)
                            _Model.LocalStatus = "";
                        else
                            _Model.LocalStatus = JsonHelper.SerializeObject(_LocalStatusModelsOrigin);
                        if (_Model.Tag == ETagType.Default) _Model.Tag = ETagType.Update;

                        _Model.LastUpdateTime = _UpdateTime;
                        iDal.SetParameter(_UpdateCommand, nameof(MSeniorGoodsCardSubChain.UUID), _Model.UUID);
                        iDal.SetParameter(_UpdateCommand, _Model, _UpdateColumn.ToArray());
                        iDal.ExecuteNonQuery(_UpdateCommand);
                        if (EditorConfig.IgnoreTagCheck == 0)
                        {
                            iDal.SetParameter(_DefaultTagCommand, nameof(MSeniorGoodsCardSubChain.UUID), _Model.UUID);
                            iDal.ExecuteNonQuery(_DefaultTagCommand);
                        }
                        _TreeStatus.Add(EDataType.SeniorGoodsCardSubChain, _Model.GroupUUID);

                        _TaskCurrentCount.CountIncrement();
                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                    }
                }
            }
            catch (Exception e)
            {
                // Logging and clearing _TaskResult stop any later call that shares the flag.
                App.Logging.LogContext.GetLogger().Print.Error(e);
                _TaskResult = false;
            }
        }
    }
}

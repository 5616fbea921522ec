/*
 * Re-applies a condition template's URL edit to the senior sub-chain rows whose UUIDs are passed
 * in, validates each edited row and writes it back. Rows stream from one select reader, while a
 * single update command and a single default-tag command, both opened on the shared _DBHelper
 * connection, are re-parameterised for every row. For each row the URL is rebuilt from the
 * template's TargetURL plus group and plan parameters. Rows that URLEditFun refuses are skipped;
 * the rest get their LocalStatus error list merged, their tag and timestamp refreshed, and are
 * saved. Progress and success counters and _TreeStatus are shared class state, and any exception
 * is logged and clears _TaskResult.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using log4net;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSubChain
    {
        private void AsyncSkipCampaign(List<long> taskUuid)
        {
            try
            {
                // Stop at once if the shared _TaskResult flag is already false, as it is after a
                // caught exception. On cancellation, report completion with empty arguments before
                // returning.
                if (!_TaskResult) return;
                if (aComm.IsCancel)
                {
                    aComm.Complate(null, null, "");
                    return;
                }
                MConditionTemplate _NewTemplate = new MConditionTemplate();
                _NewTemplate.Copy(aTemplate);
                List<SqlWhere> _Where = new List<SqlWhere>();
                // Only rows whose UUID is in taskUuid are selected; the condition is joined with
                // And.
                SqlWhere _CurWhere = mData.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorSubChain.UUID), taskUuid);
                _Where.Add(_CurWhere);
                // These are the columns ReaderToModel copies into the model. PName and GName are
                // not in this list and are read from the reader separately below.
                SqlColumn[] _Columns = {
                new SqlColumn { TableName = JW_SeniorSubChain.TableName, ColumnName = nameof(JW_SeniorSubChain.UUID) },
                new SqlColumn { TableName = JW_SeniorSubChain.TableName, ColumnName = nameof(JW_SeniorSubChain.GroupID) },
                new SqlColumn { TableName = JW_SeniorSubChain.TableName, ColumnName = nameof(JW_SeniorSubChain.PlanID) },
                new SqlColumn { TableName = JW_SeniorSubChain.TableName, ColumnName = nameof(JW_SeniorSubChain.LastUpdateTime)},
                new SqlColumn { TableName = JW_SeniorSubChain.TableName, ColumnName = nameof(JW_SeniorSubChain.GroupUUID)},
                new SqlColumn { TableName = JW_SeniorSubChain.TableName, ColumnName = nameof(JW_SeniorSubChain.PlanUUID)},
                new SqlColumn { TableName = JW_SeniorSubChain.TableName, ColumnName = nameof(JW_SeniorSubChain.LocalStatus)},
                new SqlColumn { TableName = JW_SeniorSubChain.TableName, ColumnName = nameof(JW_SeniorSubChain.Tag)},
                new SqlColumn { TableName = JW_SeniorSubChain.TableName, ColumnName = nameof(JW_SeniorSubChain.TargetUrl)},
                new SqlColumn { TableName = JW_SeniorSubChain.TableName, ColumnName = nameof(JW_SeniorSubChain.Target1)},
                new SqlColumn { TableName = JW_SeniorSubChain.TableName, ColumnName = nameof(JW_SeniorSubChain.Target2)},
                new SqlColumn { TableName = JW_SeniorSubChain.TableName, ColumnName = nameof(JW_SeniorSubChain.Target3)}

            };
            // The three commands and the reader are nested using blocks, so all are disposed on
            // return, on cancellation and on exceptions.
            using (var _SelectComm = mData.GetSelectUnionCommand(_DBHelper.Conn, _Where, null, null))
            {
                    // The update command is prepared once for the _UpdateColumns set and then
                    // filled per row before each execution.
                    using (var _UpdateComm = mData.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    {
                        using (var _DefaultComm = mData.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (var _DataReader = mData.ExecuteReader(_SelectComm))
                            {
                            // A null reader means no row is processed and no error is raised.
                            if (_DataReader != null)
                            {
                                while (_DataReader.Read())
                                {
                                    // These checks repeat for every row, so a cancel takes effect
                                    // mid-stream. Rows already updated stay written.
                                    if (!_TaskResult) return;
                                    if (aComm.IsCancel)
                                    {
                                        aComm.Complate(null, null, "");
                                        return;
                                    }
                                    MSeniorSubChain _ModelSubChain = new MSeniorSubChain();
                                    ReaderToModel(_DataReader, _ModelSubChain, _Columns);

                                    object _Value = new object();
                                    _Value = _DataReader[nameof(MSeniorSubChain.PName)];
                                    // A DBNull value leaves the name at its model default instead
                                    // of writing a string.
                                    if (_Value != DBNull.Value) { _ModelSubChain.PName = _Value.ToString(); }
                                    _Value = _DataReader[nameof(MSeniorSubChain.GName)];
                                    if (_Value != DBNull.Value) { _ModelSubChain.GName = _Value.ToString(); }
                                    StringBuilder sb = new StringBuilder();
                                    // The builder starts from the template's TargetURL.
                                    // ApplyConditionEdit then edits it with the row's group and
                                    // plan names and IDs, and AID comes from aKey.Key.
                                    sb.Append(_NewTemplate.TargetURL.ToString());
                                    //计划组、计划参数
                                    ParameterValue _PValue = new ParameterValue()
                                    {
                                        GName = _ModelSubChain.GName,
                                        PName = _ModelSubChain.PName,
                                        AID = MyConvert.ToLong(aKey.Key),
                                        GID = _ModelSubChain.GroupID,
                                        PID = _ModelSubChain.PlanID
                                    };
                                    UrlParameterEditing.UrlParameterEditor.ApplyConditionEdit(_NewTemplate, _PValue, sb);
                                    // The per-row URL is stored on the template copy's URLModel,
                                    // which is what URLEditFun receives next.
                                    _NewTemplate.URLModel.URLString = sb.ToString();
                                    // A false result leaves the row unsaved and its counters
                                    // unchanged. Progress is still reported, with the current
                                    // count as it stands.
                                    if (!URLEditFun(_ModelSubChain, _NewTemplate))
                                    {
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }
                                    //执行获取校验结果
                                    List<ValidResult> _ValidResult = ToValid(aKey, _ModelSubChain, _NewTemplate.URLModel.Coloums, true);
                                    // Each validation failure becomes a LocalStatusModel holding
                                    // only the column name and error code. With no failures the
                                    // list stays null.
                                    List<LocalStatusModel> _LocalStatusList = null;
                                    if (_ValidResult != null && _ValidResult.Count > 0)
                                    {
                                        _LocalStatusList = new List<LocalStatusModel>();
                                        foreach (var _Result in _ValidResult)
                                        {
                                            LocalStatusModel _Tmp = new LocalStatusModel();
                                            _Tmp.ColumnName = _Result.ColumnName;
                                            _Tmp.ErrorCode = _Result.ErrorCode;
                                            _LocalStatusList.Add(_Tmp);
                                        }
                                    }
                                    // LocalStatus holds the row's earlier error list as JSON. It
                                    // is deserialized here so the new results can be merged into
                                    // it.
                                    List<LocalStatusModel> _OldLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_ModelSubChain.LocalStatus);

                                    // Old entries for the columns this template covers are
                                    // replaced, and others are kept. Example: old [{A,1},{B,2}],
                                    // template columns [A], new [{A,3}] gives [{B,2},{A,3}]. With
                                    // no new errors the result is [{B,2}].
                                    if (_LocalStatusList != null && _LocalStatusList.Count > 0)
                                    {
                                        if (_OldLocalStatus == null)
                                        {
                                            _OldLocalStatus = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            _OldLocalStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                        }
                                        _OldLocalStatus.AddRange(_LocalStatusList);

                                    }
                                    else
                                    {
                                        if (_OldLocalStatus != null)
                                        {
                                            _OldLocalStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                        }
                                    }
                                    // An empty or missing list is stored as an empty string, not
                                    // as a serialized empty array.
                                    if (_OldLocalStatus == null || _OldLocalStatus.Count == 0)
                                    {
                                        _ModelSubChain.LocalStatus = "";
                                    }
                                    else
                                    {
                                        _ModelSubChain.LocalStatus = JsonHelper.SerializeObject(_OldLocalStatus);
                                    }
                                    // Only a Default tag becomes Update. Any other tag is left as
                                    // it is.
                                    if (_ModelSubChain.Tag == ETagType.Default)
                                    {
                                        _ModelSubChain.Tag = ETagType.Update;
                                    }
                                    _ModelSubChain.LastUpdateTime = _UpdateTime;
                                    // The UUID is set separately as the row key, then the model
                                    // values for every column in _UpdateColumns are bound.
                                    mData.SetParameter(_UpdateComm, nameof(JW_SeniorSubChain.UUID), _ModelSubChain.UUID);
                                    mData.SetParameter(_UpdateComm, _ModelSubChain, _UpdateColumns.ToArray());
                                    mData.ExecuteNonQuery(_UpdateComm);
                                    // When IgnoreTagCheck is 0, the default-tag command runs for
                                    // the same UUID right after the update.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        mData.SetParameter(_DefaultComm, nameof(JW_SeniorSubChain.UUID), _ModelSubChain.UUID);
                                        mData.ExecuteNonQuery(_DefaultComm);
                                    }
                                    // The row's group UUID is recorded so sub-chain status can be
                                    // tracked per group.
                                    _TreeStatus.Add(EDataType.SeniorSubChain, _ModelSubChain.GroupUUID);
                                    // CountIncrement takes the counters by ref. Progress is
                                    // reported after the increment, so it counts this row.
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
            catch (Exception _EX)
            {
                // The exception is logged and not rethrown. Clearing _TaskResult is the only
                // failure signal this method leaves behind.
                LogContext.GetLogger().Print.Error(_EX);
                _TaskResult = false;
            }
        }
    }
}

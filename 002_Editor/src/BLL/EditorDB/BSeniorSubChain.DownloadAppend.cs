/*
 * Downloads and completes BSeniorSubChain rows in the editor database at aKey.DBPath. Download and
 * Append follow the same path. Each walks the task UUIDs through ForEachTaskUuid and selects the
 * matching rows. It rewrites each row through a parameterized update command that is reused for
 * every row of that UUID, and merges per-column errors into the LocalStatus JSON. It then promotes
 * a Default tag, marks the group in tree status and reports progress. Download writes status
 * columns plus at most one field taken from aData. Append fills empty target URLs, validates and
 * rewrites every content column. The callbacks share a result flag, a progress counter and one
 * update time.
 */
namespace Editor.BLL.EditorDB
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using Editor.BLL.Factory;
    using Editor.BLL.Find;
    using Editor.Domain.Model;
    using Editor.Domain;
    using Editor.Domain.Editor;
    using Editor.Domain.EditorDB;
    using Editor.Domain.Common;
    using Editor.Domain.Attributes;
    using Editor.Domain.CommEnum;
    using Editor.Domain.Enums;
    using Editor.Domain.Error;
    using Editor.Domain.ExcelDB;
    using Editor.Domain.Interface;
    using Editor.DalInterface.Basic;
    using Editor.Domain.Log;
    using Editor.Domain.Net;
    using Editor.Domain.SQL.Enum;
    using Editor.Domain.SQL.Model;
    using Editor.Domain.Config;
    using Editor.Domain.Method;
    using Editor.Domain.Plugin;
    using Editor.Domain.Plugin.Result;
    using Editor.Domain.Historys;

    public partial class BSeniorSubChain : BEditorDB<JW_SeniorSubChain, MSeniorSubChain>
    {
        /// <summary>
        /// 源数据下载
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <returns></returns>
        public override bool Download(TaskCommand aComm, DBKey aKey, string aColumn = null, string aData = null)
        {
            // The connection and the tree-status tracker are both bound to aKey.DBPath, and the
            // callback below captures them together with the result flag and the progress
            // counters.
            DBHelper _DBHelper = new DBHelper(aKey.DBPath);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey.DBPath);
            // _TaskResult starts true and is cleared only by a caught exception; once it is false,
            // every later callback and row loop returns early and the method returns false.
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            try
            {
                // Returns false before any work when the table is missing; no progress is reported
                // in that case.
                if (!IsExist(_DBHelper.Conn))
                {
                    return false;
                }
                // Columns read for each row. GroupUUID is read only so that the tree status can be
                // marked, and it is never written back.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    Model.C_UUID,
                    Model.C_Tag,
                    Model.C_LocalStatus,
                    Model.C_Title,
                    Model.C_DescText,
                    Model.C_TargetUrl,
                    Model.C_ShowUrl,
                    Model.C_H11,
                    Model.C_Text1,
                    Model.C_Target1,
                    Model.C_H21,
                    Model.C_Text2,
                    Model.C_Target2,
                    Model.C_H31,
                    Model.C_Text3,
                    Model.C_Target3,
                    Model.C_GroupUUID
                };
                // 如果有需要下载的单一字段
                List<string> _UpdateColumns = new List<string>()
                {
                    Model.C_UUID,
                    Model.C_Tag,
                    Model.C_LocalStatus,
                    Model.C_LastUpdateTime
                };
                // Adds at most one content column to the write list. A null or unrecognised
                // aColumn adds nothing, so only UUID, Tag, LocalStatus and LastUpdateTime are
                // written, and the other fields read above keep their stored values.
                switch (aColumn)
                {
                    case null: break;
                    case ConfigHelper.Title: _UpdateColumns.Add(Model.C_Title); break;
                    case ConfigHelper.Desc: _UpdateColumns.Add(Model.C_DescText); break;
                    case ConfigHelper.TargetUrl: _UpdateColumns.Add(Model.C_TargetUrl); break;
                    case ConfigHelper.ShowUrl: _UpdateColumns.Add(Model.C_ShowUrl); break;
                    case ConfigHelper.H1: _UpdateColumns.Add(Model.C_H11); break;
                    case ConfigHelper.HT1: _UpdateColumns.Add(Model.C_Text1); break;
                    case ConfigHelper.TT1: _UpdateColumns.Add(Model.C_Target1); break;
                    case ConfigHelper.H2: _UpdateColumns.Add(Model.C_H21); break;
                    case ConfigHelper.HT2: _UpdateColumns.Add(Model.C_Text2); break;
                    case ConfigHelper.TT2: _UpdateColumns.Add(Model.C_Target2); break;
                    case ConfigHelper.H3: _UpdateColumns.Add(Model.C_H31); break;
                    case ConfigHelper.HT3: _UpdateColumns.Add(Model.C_Text3); break;
                    case ConfigHelper.TT3: _UpdateColumns.Add(Model.C_Target3); break;
                }

                // 检测异常校验参数
                LocalStatusModel _ErrorModel = null;
                // ValidColumn is the key matched against the ColumnName of LocalStatus entries.
                // Most names map to themselves; Desc maps to DescText, and HT1, HT2 and HT3 map to
                // T1, T2 and T3. Example: aColumn = ConfigHelper.HT2 gives ValidColumn =
                // ConfigHelper.T2. A null or unmatched value keeps aColumn as it is.
                string ValidColumn = aColumn;
                switch (ValidColumn)
                {
                    case ConfigHelper.Title: ValidColumn = ConfigHelper.Title; break;
                    case ConfigHelper.Desc: ValidColumn = ConfigHelper.DescText; break;
                    case ConfigHelper.TargetUrl: ValidColumn = ConfigHelper.TargetUrl; break;
                    case ConfigHelper.ShowUrl: ValidColumn = ConfigHelper.ShowUrl; break;
                    case ConfigHelper.H1: ValidColumn = ConfigHelper.H1; break;
                    case ConfigHelper.HT1: ValidColumn = ConfigHelper.T1; break;
                    case ConfigHelper.TT1: ValidColumn = ConfigHelper.TT1; break;
                    case ConfigHelper.H2: ValidColumn = ConfigHelper.H2; break;
                    case ConfigHelper.HT2: ValidColumn = ConfigHelper.T2; break;
                    case ConfigHelper.TT2: ValidColumn = ConfigHelper.TT2; break;
                    case ConfigHelper.H3: ValidColumn = ConfigHelper.H3; break;
                    case ConfigHelper.HT3: ValidColumn = ConfigHelper.T3; break;
                    case ConfigHelper.TT3: ValidColumn = ConfigHelper.TT3; break;
                }
                // Taken once, so every row touched in this run gets the same LastUpdateTime.
                DateTime _UpdateTime = DateTime.Now;
                // Computed once before the loop and used as the denominator of every ReportValue
                // call below.
                _TaskTotalCount = GetTaskUuidCount(_DBHelper.Conn);
                // The callback runs per task UUID. A return inside it ends only that call, so the
                // checks at its top make every later call return at once after a cancel or a
                // failure.
                ForEachTaskUuid(_DBHelper.Conn, (taskUuid) =>
                {
                    try
                    {
                        if (!_TaskResult)
                        {
                            return;
                        }
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> _Wheres = new List<SqlWhere>();
                        // Rows are selected by a contain condition on C_UUID with the task UUID,
                        // built through Dal.
                        SqlWhere _Where = Dal.GetWhereContain(ESqlConnectionSign.And, C_UUID, taskUuid);
                        _Wheres.Add(_Where);
                        // The three commands are created once per task UUID and reused for each of
                        // its rows by resetting parameters. The using blocks dispose the reader
                        // first, then the commands.
                        using (DbCommand _SelectCommand = Dal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                        {
                            // The update statement covers exactly _UpdateColumns, so any field
                            // outside that list keeps its stored value even though the model holds
                            // it.
                            using (DbCommand _UpdateCommand = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            {
                                // Built for each UUID but executed only when
                                // EditorConfig.IgnoreTagCheck is 0.
                                using (DbCommand _UpdateReservedCommand = Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader _SelectReader = Dal.ExecuteReader(_SelectCommand))
                                    {
                                        // A null reader means no rows are processed and no
                                        // progress is reported for this task UUID.
                                        if (_SelectReader != null)
                                        {
                                            while (_SelectReader.Read())
                                            {
                                                // Re-checked for each row, so a cancel or a failure
                                                // stops within the current UUID's rows and not only
                                                // between UUIDs.
                                                if (!_TaskResult)
                                                {
                                                    return;
                                                }
                                                if (aComm.IsCancel)
                                                {
                                                    return;
                                                }

                                                MSeniorSubChain _SSubChain = new MSeniorSubChain();
                                                ReaderToModel(_SelectReader, _SSubChain, _SelectColumns);
                                                // LocalStatus holds a JSON list of per-column error
                                                // entries. The deserialized result is treated as
                                                // possibly null below.
                                                List<LocalStatusModel> _LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_SSubChain.LocalStatus);
                                                // With an error model present, the entry for
                                                // ValidColumn is replaced by it, and a new list is
                                                // started if none was stored. Otherwise the entry
                                                // for ValidColumn is only dropped. Entries for other
                                                // columns are kept in both cases.
                                                if (_ErrorModel != null)
                                                {
                                                    if (_LocalStatus == null)
                                                    {
                                                        _LocalStatus = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        _LocalStatus.RemoveAll((e) => e.ColumnName == ValidColumn);
                                                    }
                                                    _LocalStatus.Add(_ErrorModel);
                                                }
                                                else
                                                {
                                                    // Example: stored entries for T1 and H2 with aColumn
                                                    // = ConfigHelper.HT1 leave only the H2 entry. With
                                                    // aColumn null, only entries whose ColumnName is
                                                    // null match.
                                                    if (_LocalStatus != null)
                                                    {
                                                        _LocalStatus.RemoveAll((e) => e.ColumnName == ValidColumn);
                                                    }
                                                }
                                                // A missing or empty list is written as
                                                // GlobalConstant.g_Empty_String rather than as a
                                                // serialized empty list.
                                                if (_LocalStatus == null || _LocalStatus.Count == 0)
                                                {
                                                    _SSubChain.LocalStatus = GlobalConstant.g_Empty_String;
                                                }
                                                else
                                                {
                                                    _SSubChain.LocalStatus = JsonHelper.SerializeObject(_LocalStatus);
                                                }
                                                // Only the Default tag is promoted; any other tag is
                                                // written back unchanged.
                                                if (_SSubChain.Tag == ETagType.Default)
                                                {
                                                    _SSubChain.Tag = ETagType.eAlreadyDownload;
                                                }
                                                // 如果有需要下载的单一字段 也只能是 UpdateColumns在ReaderToModel函数之后处理
                                                switch (aColumn)
                                                {
                                                    // aData is assigned as given. The cases mirror the
                                                    // switch that chose the write column, so the field
                                                    // set here is the one that gets persisted.
                                                    case null: break;
                                                    case ConfigHelper.Title: _SSubChain.Title = aData; break;
                                                    case ConfigHelper.Desc: _SSubChain.DescText = aData; break;
                                                    case ConfigHelper.TargetUrl: _SSubChain.TargetUrl = aData; break;
                                                    case ConfigHelper.ShowUrl: _SSubChain.ShowUrl = aData; break;
                                                    case ConfigHelper.H1: _SSubChain.H11 = aData; break;
                                                    case ConfigHelper.HT1: _SSubChain.Text1 = aData; break;
                                                    case ConfigHelper.TT1: _SSubChain.Target1 = aData; break;
                                                    case ConfigHelper.H2: _SSubChain.H21 = aData; break;
                                                    case ConfigHelper.HT2: _SSubChain.Text2 = aData; break;
                                                    case ConfigHelper.TT2: _SSubChain.Target2 = aData; break;
                                                    case ConfigHelper.H3: _SSubChain.H31 = aData; break;
                                                    case ConfigHelper.HT3: _SSubChain.Text3 = aData; break;
                                                    case ConfigHelper.TT3: _SSubChain.Target3 = aData; break;
                                                }
                                                // Must be set before the parameters are bound, since
                                                // LastUpdateTime is one of the written columns.
                                                _SSubChain.LastUpdateTime = _UpdateTime;
                                                // The UUID parameter selects the row to update. The
                                                // next call binds the model's values for every name
                                                // in _UpdateColumns.
                                                Dal.SetParameter(_UpdateCommand, C_UUID, _SSubChain.UUID);
                                                Dal.SetParameter(_UpdateCommand, _SSubChain, _UpdateColumns.ToArray());
                                                Dal.ExecuteNonQuery(_UpdateCommand);
                                                // When tag checking is on (value 0), the default-tag
                                                // command also runs for this UUID after the main
                                                // update.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    Dal.SetParameter(_UpdateReservedCommand, C_UUID, _SSubChain.UUID);
                                                    Dal.ExecuteNonQuery(_UpdateReservedCommand);
                                                }
                                                // Records the row's group in the tree status of this
                                                // database.
                                                _TreeStatus.Add(EDataType.SeniorSubChain, _SSubChain.GroupUUID);
                                                // Counted only after the row's writes succeed; an
                                                // exception skips this and clears the result flag
                                                // instead.
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception _Exception)
                    {
                        // A failure on one task UUID is logged and clears _TaskResult.
                        // ForEachTaskUuid may still call back, but every later call returns at
                        // once.
                        GlobalConstant.g_CsvpLogger.Print.Error(_Exception);
                        _TaskResult = false;
                    }
                });
            }
            catch (Exception _Exception)
            {
                // Catches failures outside the callback, such as those raised by GetTaskUuidCount
                // or by ForEachTaskUuid itself.
                GlobalConstant.g_CsvpLogger.Print.Error(_Exception);
                _TaskResult = false;
            }
            // True only if the table existed and no exception was caught; a cancelled run with no
            // failure still returns true.
            return _TaskResult;
        }

        /// <summary>
        /// 补全
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aKey"></param>
        /// <param name="aColumn"></param>
        /// <returns></returns>
        public override bool Append(TaskCommand aCommand, DBKey aKey, string aColumn = null)
        {
            // Same setup as Download: connection, tree status, a shared result flag and progress
            // counters captured by the callback.
            DBHelper _DBHelper = new DBHelper(aKey.DBPath);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey.DBPath);
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            try
            {
                // A missing table returns false with no progress reported.
                if (!IsExist(_DBHelper.Conn))
                {
                    return false;
                }
                // GroupUUID is read only for the tree status. LocalStatus is read so that earlier
                // errors can be merged with new ones.
                SqlColumn[] _SelectColumn = new SqlColumn[]
                {
                    Model.C_UUID,
                    Model.C_Tag,
                    Model.C_Title,
                    Model.C_DescText,
                    Model.C_TargetUrl,
                    Model.C_ShowUrl,
                    Model.C_H11,
                    Model.C_Text1,
                    Model.C_Target1,
                    Model.C_H21,
                    Model.C_Text2,
                    Model.C_Target2,
                    Model.C_H31,
                    Model.C_Text3,
                    Model.C_Target3,
                    Model.C_GroupUUID,
                    Model.C_LocalStatus
                };
                // Every content column plus LocalStatus and LastUpdateTime is rewritten for each
                // row; GroupUUID is not. This array also decides which stored LocalStatus entries
                // are cleared below.
                string [] _UpdateColumn = new string[]
                {
                    Model.C_UUID,
                    Model.C_Tag,
                    Model.C_Title,
                    Model.C_DescText,
                    Model.C_TargetUrl,
                    Model.C_ShowUrl,
                    Model.C_H11,
                    Model.C_Text1,
                    Model.C_Target1,
                    Model.C_H21,
                    Model.C_Text2,
                    Model.C_Target2,
                    Model.C_H31,
                    Model.C_Text3,
                    Model.C_Target3,
                    Model.C_LocalStatus,
                    Model.C_LastUpdateTime
                };
                string _DefaultUrl = null;
                List<string> _ValidColumns = null;
                // Splits aKey.SubPara into the parameter string passed to ValidData, the default
                // URL used to fill empty targets, and the list of columns handed to ValidData and
                // ToValid.
                string _Para = EditorDBUtils.EditorDBSubPara(aKey.SubPara, out _DefaultUrl, out _ValidColumns);
                // One timestamp is shared by every row written in this run.
                DateTime _UpdateTime = DateTime.Now;
                _TaskTotalCount = GetTaskUuidCount(_DBHelper.Conn);
                ForEachTaskUuid(_DBHelper.Conn, (taskUuid) =>
                {
                    try
                    {
                        // Cancel and failure are checked once per task UUID here. The row loop
                        // below has no such check, so once a UUID is started, all of its rows are
                        // processed.
                        if (aCommand.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        List<SqlWhere> _Wheres = new List<SqlWhere>();
                        SqlWhere _Where = Dal.GetWhereContain(ESqlConnectionSign.And, C_UUID, taskUuid);
                        _Wheres.Add(_Where);
                        // Same select-by-task-UUID pattern as Download, with the commands reused
                        // across that UUID's rows.
                        using (DbCommand _SelectCommand = Dal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumn))
                        {
                            using (DbCommand _UpdateCommand = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                            {
                                using (DbCommand _UpdateTagCommand = Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader _SelectReader = Dal.ExecuteReader(_SelectCommand))
                                    {
                                        // A null reader skips the UUID without reporting progress.
                                        if (_SelectReader != null)
                                        {
                                            while (_SelectReader.Read())
                                            {
                                                MSeniorSubChain _Model = new MSeniorSubChain();
                                                ReaderToModel(_SelectReader, _Model, _SelectColumn);
                                                // Null or empty target URLs are filled with the
                                                // SubPara default before validation, so the filled
                                                // value is both validated and written. If
                                                // _DefaultUrl is null, the field stays null.
                                                if (string.IsNullOrEmpty(_Model.TargetUrl))
                                                {
                                                    _Model.TargetUrl = _DefaultUrl;
                                                }
                                                if (string.IsNullOrEmpty(_Model.Target1))
                                                {
                                                    _Model.Target1 = _DefaultUrl;
                                                }
                                                if (string.IsNullOrEmpty(_Model.Target2))
                                                {
                                                    _Model.Target2 = _DefaultUrl;
                                                }
                                                if (string.IsNullOrEmpty(_Model.Target3))
                                                {
                                                    _Model.Target3 = _DefaultUrl;
                                                }
                                                // Rows rejected by ValidData still count toward
                                                // progress but are skipped: no update, no tag change
                                                // and no tree-status entry.
                                                if (!ValidData(_Model, _ValidColumns, _Para))
                                                {
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                    continue;
                                                }
                                                // ToValid checks the listed columns. Each
                                                // ValidResult becomes a LocalStatusModel that
                                                // carries only its ColumnName and ErrorCode.
                                                List<ValidResult> _ErrorModel = ToValid(aKey, _Model, _ValidColumns, true);
                                                List<LocalStatusModel> ErrorModels = null;
                                                if (_ErrorModel != null && _ErrorModel.Count > 0)
                                                {
                                                    ErrorModels = new List<LocalStatusModel>();
                                                    foreach (ValidResult _vr in _ErrorModel)
                                                    {
                                                        LocalStatusModel ls = new LocalStatusModel();
                                                        ls.ColumnName = _vr.ColumnName;
                                                        ls.ErrorCode = _vr.ErrorCode;
                                                        ErrorModels.Add(ls);
                                                    }
                                                }
                                                // Earlier status stored on the row, possibly null
                                                // when the column is empty.
                                                List<LocalStatusModel> _LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                                // Entries for any column named in _UpdateColumn are
                                                // dropped before the fresh errors are added, so only
                                                // entries under other names survive. Example: stored
                                                // entries for C_Title and for a name outside
                                                // _UpdateColumn, with ToValid returning one C_Text1
                                                // error, leave the outside entry plus the new
                                                // C_Text1 entry.
                                                if (ErrorModels != null && ErrorModels.Count > 0)
                                                {
                                                    if (_LocalStatus == null)
                                                    {
                                                        _LocalStatus = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        _LocalStatus.RemoveAll((e) => _UpdateColumn.Contains(e.ColumnName));
                                                    }
                                                    _LocalStatus.AddRange(ErrorModels);
                                                }
                                                else
                                                {
                                                    if (_LocalStatus != null)
                                                    {
                                                        _LocalStatus.RemoveAll((e) => _UpdateColumn.Contains(e.ColumnName));
                                                    }
                                                }
                                                // A missing or empty list is written as
                                                // GlobalConstant.g_Empty_String rather than as a
                                                // serialized empty list.
                                                if (_LocalStatus == null || _LocalStatus.Count == 0)
                                                {
                                                    _Model.LocalStatus = GlobalConstant.g_Empty_String;
                                                }
                                                else
                                                {
                                                    _Model.LocalStatus = JsonHelper.SerializeObject(_LocalStatus);
                                                }
                                                // Only the Default tag is promoted; any other tag is
                                                // kept.
                                                if (_Model.Tag == ETagType.Default)
                                                {
                                                    _Model.Tag = ETagType.eAlreadyDownload;
                                                }
                                                // Set before binding, because LastUpdateTime is in
                                                // _UpdateColumn.
                                                _Model.LastUpdateTime = _UpdateTime;
                                                // Binds the row's UUID, then the model's values for
                                                // every column in _UpdateColumn.
                                                Dal.SetParameter(_UpdateCommand, C_UUID, _Model.UUID);
                                                Dal.SetParameter(_UpdateCommand, _Model, _UpdateColumn.ToArray());
                                                Dal.ExecuteNonQuery(_UpdateCommand);
                                                // When tag checking is on (value 0), the default-tag
                                                // command runs for this UUID after the update.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    Dal.SetParameter(_UpdateTagCommand, C_UUID, _Model.UUID);
                                                    Dal.ExecuteNonQuery(_UpdateTagCommand);
                                                }
                                                // Records the row's group in the tree status of this
                                                // database.
                                                _TreeStatus.Add(EDataType.SeniorSubChain, _Model.GroupUUID);
                                                // Counted after the writes; skipped rows were
                                                // already counted at the ValidData check.
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception _Exception)
                    {
                        // Logged with the EDIT_THROW_ISSUE_19 code. The cleared flag makes every
                        // later callback return at once.
                        GlobalConstant.g_CsvpLogger.Print.Error(EDIT_THROW_ISSUE_19, _Exception);
                        _TaskResult = false;
                    }
                });
            }
            catch (Exception _Exception)
            {
                // Catches failures outside the callback, such as those raised by EditorDBSubPara,
                // GetTaskUuidCount or ForEachTaskUuid.
                GlobalConstant.g_CsvpLogger.Print.Error(_Exception);
                _TaskResult = false;
            }
            // True only if the table existed and no exception was caught; cancelling alone does
            // not make it false.
            return _TaskResult;
        }
    }
}

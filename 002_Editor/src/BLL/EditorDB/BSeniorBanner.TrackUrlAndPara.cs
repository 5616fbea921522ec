/*
 * Rewrites text and URL columns of SeniorBanner rows and writes the changes back, alongside plain
 * insert, replace, delete and update helpers that run on a caller's connection. TrackURL and
 * CheckPara each open a DBHelper transaction and read rows through ddataaccess. They change each
 * row in memory with URLEditFun or _FixedPara and write back only the rows those calls report as
 * changed. Each records the group of every written row in a TreeEditStatusFactory. They commit the
 * database first and the tree status second, roll back on cancel or error, and always release the
 * writer in finally. _WordEditFun and UpdateTrackPara work only on a model in memory and never
 * touch the database themselves.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Prilarix.Common;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorBanner
    {
        /// <summary>
        /// Applies the text edit in aModel.CommonString to each column named in aModel.Coloums and
        /// returns true if at least one column took a new value. For example, with Coloums [Title,
        /// TargetUrl], IsSkipNull set and an empty Title, Title is skipped. TargetUrl then goes
        /// through the Http variant, and the result is true only if that edit reports Result true.
        /// Unknown names fall to default and are ignored, and a name listed twice is edited twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool _WordEditFun(MSeniorBanner aSource, WordCommonEditModel aModel)
        {
            // Stays false unless some column is assigned. Fields already changed stay changed on
            // aSource even if a later column throws.
            bool _Result = false;
            try
            {
                // Inside the switch, continue moves on to the next column and break only leaves
                // the switch, so both paths go on with the next name.
                foreach (string _Column in aModel.Coloums)
                {
                    switch (_Column)
                    {
                        case CSeniorBanner.Title:
                            {
                                // With IsSkipNull, a null or empty field is left as it is and
                                // never passed to the edit helper.
                                if (aModel.IsSkipNull)
                                {
                                    if (string.IsNullOrEmpty(aSource.Title) == true)
                                    {
                                        continue;
                                    }
                                }
                                // Title, DescText, ShowUrl and the three SubpathH columns use
                                // WordEditCommon; only the four URL columns use
                                // WordEditCommonHttp.
                                WordEditResult _Edit = Domain.Common.WordEditHelper.WordEditCommon(aSource.Title, aModel.CommonString);
                                if (_Edit.Result == false)
                                {
                                    // A Result of false leaves the field and _Result untouched.
                                    continue;
                                }
                                aSource.Title = _Edit.NewValue;
                                _Result = true;
                                break;
                            }
                        case CSeniorBanner.DescText:
                            {
                                if (aModel.IsSkipNull)
                                {
                                    if (string.IsNullOrEmpty(aSource.DescText) == true)
                                    {
                                        continue;
                                    }
                                }
                                WordEditResult _Edit = Domain.Common.WordEditHelper.WordEditCommon(aSource.DescText, aModel.CommonString);
                                if (_Edit.Result == false)
                                {
                                    continue;
                                }
                                aSource.DescText = _Edit.NewValue;
                                _Result = true;
                                break;
                            }
                        case CSeniorBanner.ShowUrl:
                            {
                                if (aModel.IsSkipNull)
                                {
                                    if (string.IsNullOrEmpty(aSource.ShowUrl) == true)
                                    {
                                        continue;
                                    }
                                }
                                WordEditResult _Edit = Domain.Common.WordEditHelper.WordEditCommon(aSource.ShowUrl, aModel.CommonString);
                                if (_Edit.Result == false)
                                {
                                    continue;
                                }
                                aSource.ShowUrl = _Edit.NewValue;
                                _Result = true;
                                break;
                            }
                        case CSeniorBanner.TargetUrl:
                            {
                                if (aModel.IsSkipNull)
                                {
                                    if (string.IsNullOrEmpty(aSource.TargetUrl) == true)
                                    {
                                        continue;
                                    }
                                }
                                // URL columns go through the Http variant of the edit helper
                                // rather than the plain one.
                                WordEditResult _Edit = Domain.Common.WordEditHelper.WordEditCommonHttp(aSource.TargetUrl, aModel.CommonString);
                                if (_Edit.Result == false)
                                {
                                    continue;
                                }
                                aSource.TargetUrl = _Edit.NewValue;
                                _Result = true;
                                break;
                            }
                        case CSeniorBanner.SubpathH11:
                            {
                                if (aModel.IsSkipNull)
                                {
                                    if (string.IsNullOrEmpty(aSource.SubpathH11) == true)
                                    {
                                        continue;
                                    }
                                }
                                WordEditResult _Edit = Domain.Common.WordEditHelper.WordEditCommon(aSource.SubpathH11, aModel.CommonString);
                                if (_Edit.Result == false)
                                {
                                    continue;
                                }
                                aSource.SubpathH11 = _Edit.NewValue;
                                _Result = true;
                                break;
                            }
                        case CSeniorBanner.SubpathH12:
                            {
                                if (aModel.IsSkipNull)
                                {
                                    if (string.IsNullOrEmpty(aSource.SubpathH12) == true)
                                    {
                                        continue;
                                    }
                                }
                                WordEditResult _Edit = Domain.Common.WordEditHelper.WordEditCommon(aSource.SubpathH12, aModel.CommonString);
                                if (_Edit.Result == false)
                                {
                                    continue;
                                }
                                aSource.SubpathH12 = _Edit.NewValue;
                                _Result = true;
                                break;
                            }
                        case CSeniorBanner.SubpathH13:
                            {
                                if (aModel.IsSkipNull)
                                {
                                    if (string.IsNullOrEmpty(aSource.SubpathH13) == true)
                                    {
                                        continue;
                                    }
                                }
                                WordEditResult _Edit = Domain.Common.WordEditHelper.WordEditCommon(aSource.SubpathH13, aModel.CommonString);
                                if (_Edit.Result == false)
                                {
                                    continue;
                                }
                                aSource.SubpathH13 = _Edit.NewValue;
                                _Result = true;
                                break;
                            }
                        case CSeniorBanner.SubpathUrl1:
                            {
                                if (aModel.IsSkipNull)
                                {
                                    if (string.IsNullOrEmpty(aSource.SubpathUrl1) == true)
                                    {
                                        continue;
                                    }
                                }
                                WordEditResult _Edit = Domain.Common.WordEditHelper.WordEditCommonHttp(aSource.SubpathUrl1, aModel.CommonString);
                                if (_Edit.Result == false)
                                {
                                    continue;
                                }
                                aSource.SubpathUrl1 = _Edit.NewValue;
                                _Result = true;
                                break;
                            }
                        case CSeniorBanner.SubpathUrl2:
                            {
                                if (aModel.IsSkipNull)
                                {
                                    if (string.IsNullOrEmpty(aSource.SubpathUrl2) == true)
                                    {
                                        continue;
                                    }
                                }
                                WordEditResult _Edit = Domain.Common.WordEditHelper.WordEditCommonHttp(aSource.SubpathUrl2, aModel.CommonString);
                                if (_Edit.Result == false)
                                {
                                    continue;
                                }
                                aSource.SubpathUrl2 = _Edit.NewValue;
                                _Result = true;
                                break;
                            }
                        case CSeniorBanner.SubpathUrl3:
                            {
                                if (aModel.IsSkipNull)
                                {
                                    if (string.IsNullOrEmpty(aSource.SubpathUrl3) == true)
                                    {
                                        continue;
                                    }
                                }
                                WordEditResult _Edit = Domain.Common.WordEditHelper.WordEditCommonHttp(aSource.SubpathUrl3, aModel.CommonString);
                                if (_Edit.Result == false)
                                {
                                    continue;
                                }
                                aSource.SubpathUrl3 = _Edit.NewValue;
                                _Result = true;
                                break;
                            }
                        // Column names with no case here are skipped without error.
                        default:
                            break;
                    }
                }
            }
            catch (Exception _Error)
            {
                // The exception is logged and swallowed, and the method returns whatever _Result
                // reached before the throw.
                App.Logging.LogContext.GetLogger().Print.Error(_Error);
            }
            return _Result;
        }


        /// <summary>
        /// Rewrites the URL columns of the rows whose UUID is in UUIDs, using the URL rules in
        /// aTemplate, in parallel batches that share one connection and one transaction. Result is
        /// true only when every batch finished without cancel and the commit went through.
        /// Otherwise every write is rolled back and Result is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            // The transaction begins before the try, so the finally releases the writer on every
            // path, the early cancel return included.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            // Collects the group of each written row and is committed only after the database
            // commit succeeds.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // A cancel seen before any work returns false at once; the commit below is never
                // reached.
                if (aComm.IsCancel == true)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // GroupUUID, Tag and LastUpdateTime are always written, plus any URL columns the
                // template names. The same list is passed to UpdateTrackPara for every row.
                List<string> _UpdateColumns = new List<string>() { CSeniorBanner.GroupUUID, CSeniorBanner.Tag, CSeniorBanner.LastUpdateTime };
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                // Taken once, so every row written in this run gets the same LastUpdateTime.
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                // Shared by all batches: once a batch sees a cancel and sets it false, the other
                // batches stop at their next check, and the run is rolled back.
                bool _TaskResult = true;
                // UUIDs are split into batches using EditorConfig.TaskCount, and each batch runs
                // its own select and updates on _DBHelper.Conn.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), (_UUIDs) =>
                {
                    // Another batch has already failed or seen a cancel, so this batch does no
                    // work.
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel == true)
                    {
                        _TaskResult = false;
                        return;
                    }
                    // Only the key, group, tag and the four URL columns are read, so these are the
                    // only fields filled on each model.
                    SqlColumn[] _GetListColumns = new SqlColumn[]{
                        new SqlColumn() { ColumnName = CSeniorBanner.UUID, TableName = MSeniorBanner.TableName },
                        new SqlColumn() { ColumnName = CSeniorBanner.GroupUUID, TableName = MSeniorBanner.TableName },
                        new SqlColumn() { ColumnName = CSeniorBanner.Tag, TableName = MSeniorBanner.TableName },
                        new SqlColumn() { ColumnName = CSeniorBanner.TargetUrl, TableName = MSeniorBanner.TableName },
                        new SqlColumn() { ColumnName = CSeniorBanner.SubpathUrl1, TableName = MSeniorBanner.TableName },
                        new SqlColumn() { ColumnName = CSeniorBanner.SubpathUrl2, TableName = MSeniorBanner.TableName },
                        new SqlColumn() { ColumnName = CSeniorBanner.SubpathUrl3, TableName = MSeniorBanner.TableName }
                    };
                    // One IN-style condition on UUID limits the select to this batch's keys.
                    List<SqlWhere> _UUIDsWheres = new List<SqlWhere>() {
                        ddataaccess.GetWhereContain(ESqlConnectionSign.And, CSeniorBanner.UUID, _UUIDs)
                    };

                    // The select command is built once per batch and run again on each pass of the
                    // loop below.
                    using (DbCommand _Command = ddataaccess.GetSelectCommand(_DBHelper.Conn, _UUIDsWheres, null, null, _GetListColumns))
                    {
                        // Each pass re-reads every row of the batch, edits it and writes the
                        // changed ones. Rows written in one pass are read again in the next.
                        while (true)
                        {
                            if (_TaskResult == false)
                            {
                                return;
                            }
                            if (aComm.IsCancel == true)
                            {
                                _TaskResult = false;
                                return;
                            }
                            // Holds only the rows URLEditFun changed in this pass. Rows it leaves
                            // alone are never written.
                            List<MSeniorBanner> _List = new List<MSeniorBanner>();
                            using (DbDataReader _Reader = ddataaccess.ExecuteReader(_Command))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        MSeniorBanner _DestValue = new MSeniorBanner();
                                        ReaderToModel(_Reader, _DestValue, _GetListColumns);
                                        // A changed row gets its tracking columns set by
                                        // UpdateTrackPara and the shared timestamp before it is
                                        // queued for update.
                                        if (URLEditFun(_DestValue, aTemplate))
                                        {
                                            UpdateTrackPara(aKey, _DestValue, _UpdateColumns, aTemplate.URLModel.PCPara);
                                            _DestValue.LastUpdateTime = _UpdateTime;
                                            _List.Add(_DestValue);
                                        }
                                    }
                                }
                            }
                            // The loop ends only on a pass where URLEditFun reports no change for
                            // any row of the batch.
                            if (_List.Count == 0)
                            {
                                break;
                            }
                            // The model was filled only from _GetListColumns, so only the columns
                            // UpdateTrackPara names are written back, by UUID.
                            using (DbCommand _UpdateCommand = ddataaccess.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            {
                                // One update command is reused for each row: the UUID parameter
                                // selects the row and the listed columns carry its new values.
                                foreach (MSeniorBanner _Model in _List)
                                {
                                    ddataaccess.SetParameter(_UpdateCommand, CSeniorBanner.UUID, _Model.UUID);
                                    ddataaccess.SetParameter(_UpdateCommand, _Model, _UpdateColumns.ToArray());
                                    ddataaccess.ExecuteNonQuery(_UpdateCommand);
                                }
                            }
                            // Every written row's group is recorded with the tree status factory,
                            // once per pass in which the row changed.
                            for (int i = 0; i < _List.Count; i++)
                            {
                                _TreeStatus.Add(EDataType.SeniorBanner, _List[i].GroupUUID);
                            }
                        }
                    }
                });
                // Checked after all batches have finished, so a cancel or a failed batch rolls
                // back the writes of every batch, not just its own.
                if (aComm.IsCancel == true || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The database commit comes before the tree status commit, so a throw from the
                // database commit goes to the catch and leaves the tree status uncommitted.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception _Error)
            {
                // Any exception, from a batch included, rolls back the whole transaction and gives
                // Result false.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(_Error);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // Runs on every exit path, the early cancel return included.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Runs URLEditHelper.URLEditHttp with the whole template on each column in
        /// aModel.URLModel.Coloums and returns true if any of the four URL columns took a new
        /// value. Other column names are ignored. A null Coloums throws inside the try, so it is
        /// logged and gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool URLEditFun(MSeniorBanner aSource, MConditionTemplate aModel)
        {
            bool _Existed = false;
            try
            {
                // Each listed column is handled on its own; a failed edit on one does not stop the
                // others.
                foreach (string _Column in aModel.URLModel.Coloums)
                {
                    switch (_Column)
                    {
                        case CSeniorBanner.TargetUrl:
                            {
                                // The whole template goes to the helper, not just a single column
                                // or parameter.
                                URLEditResult _Edit = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                                if (_Edit.Result == false)
                                {
                                    // A failed edit leaves the field unchanged and does not set
                                    // _Existed.
                                    continue;
                                }
                                aSource.TargetUrl = _Edit.NewValue;
                                _Existed = true;
                                break;
                            }
                        case CSeniorBanner.SubpathUrl1:
                            {
                                URLEditResult _Edit = URLEditHelper.URLEditHttp(aSource.SubpathUrl1, aModel);
                                if (_Edit.Result == false)
                                {
                                    continue;
                                }
                                aSource.SubpathUrl1 = _Edit.NewValue;
                                _Existed = true;
                                break;
                            }
                        case CSeniorBanner.SubpathUrl2:
                            {
                                URLEditResult _Edit = URLEditHelper.URLEditHttp(aSource.SubpathUrl2, aModel);
                                if (_Edit.Result == false)
                                {
                                    continue;
                                }
                                aSource.SubpathUrl2 = _Edit.NewValue;
                                _Existed = true;
                                break;
                            }
                        case CSeniorBanner.SubpathUrl3:
                            {
                                URLEditResult _Edit = URLEditHelper.URLEditHttp(aSource.SubpathUrl3, aModel);
                                if (_Edit.Result == false)
                                {
                                    continue;
                                }
                                aSource.SubpathUrl3 = _Edit.NewValue;
                                _Existed = true;
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
            catch (Exception _Error)
            {
                // Exceptions are logged and swallowed; any field already changed stays changed on
                // aSource.
                App.Logging.LogContext.GetLogger().Print.Error(_Error);
            }
            return _Existed;
        }

        /// <summary>
        /// Scans every row of the table and appends the default parameter built from aKey to the
        /// four URL columns. For each row that changed, it updates the row, moves a Default tag to
        /// Update, runs the tag command and records the group. Progress aCurrentCount is reported
        /// in finally on every path, whether the scan succeeds, is cancelled or fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // The transaction begins before the try, so the finally always releases the writer.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel == true)
                {
                    return;
                }
                // The select below passes no where conditions, so every row is read with only
                // these seven columns filled.
                SqlColumn[] _GetListColumns = new SqlColumn[]{
                    new SqlColumn() { ColumnName = CSeniorBanner.UUID, TableName = MSeniorBanner.TableName },
                    new SqlColumn() { ColumnName = CSeniorBanner.GroupUUID, TableName = MSeniorBanner.TableName },
                    new SqlColumn() { ColumnName = CSeniorBanner.TargetUrl, TableName = MSeniorBanner.TableName },
                    new SqlColumn() { ColumnName = CSeniorBanner.SubpathUrl1, TableName = MSeniorBanner.TableName },
                    new SqlColumn() { ColumnName = CSeniorBanner.SubpathUrl2, TableName = MSeniorBanner.TableName },
                    new SqlColumn() { ColumnName = CSeniorBanner.SubpathUrl3, TableName = MSeniorBanner.TableName },
                    new SqlColumn() { ColumnName = CSeniorBanner.Tag, TableName = MSeniorBanner.TableName }
                };
                // Columns written back for a changed row: the four URLs plus group, tag and the
                // new LastUpdateTime.
                string[] _CheckColumns = new string[]{
                    CSeniorBanner.TargetUrl,
                    CSeniorBanner.SubpathUrl1,
                    CSeniorBanner.SubpathUrl2,
                    CSeniorBanner.SubpathUrl3,
                    CSeniorBanner.GroupUUID,
                    CSeniorBanner.Tag,
                    CSeniorBanner.LastUpdateTime
                };
                // The columns _FixedPara works on, in this order.
                List<string> _EditColumns = new List<string>() { CSeniorBanner.TargetUrl, CSeniorBanner.SubpathUrl1, CSeniorBanner.SubpathUrl2, CSeniorBanner.SubpathUrl3 };
                DateTime _CheckTime = DateTime.Now;
                bool _CheckResult = true;
                // The parameter appended to each URL is DafaultValueConfig.DefaultXLPara formatted
                // with aKey.Key.
                string _DefaultPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                if (aComm.IsCancel == true)
                {
                    return;
                }
                // The select, update and tag commands are each built once and reused for every row
                // read.
                using (DbCommand _Command = ddataaccess.GetSelectCommand(_DBHelper.Conn, null, null, null, _GetListColumns))
                {
                    using (DbCommand _UpdateCommand = ddataaccess.GetUpdateCommand(_DBHelper.Conn, 0, _CheckColumns))
                    {
                        // A second per-row command, keyed only by UUID, that runs right after the
                        // update when tag checks are on.
                        using (DbCommand _TagCommand = ddataaccess.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader _Reader = ddataaccess.ExecuteReader(_Command))
                            {
                                if (_Reader != null)
                                {
                                    // Rows are updated while the reader is still open on the same
                                    // connection.
                                    while (_Reader.Read())
                                    {
                                        // A return from inside the read loop leaves through
                                        // finally, which releases the writer and reports progress,
                                        // but the commit below is not reached.
                                        if (_CheckResult == false)
                                        {
                                            return;
                                        }
                                        // Cancel is checked before each row, so a scan can stop
                                        // partway through the table.
                                        if (aComm.IsCancel == true)
                                        {
                                            return;
                                        }
                                        MSeniorBanner _SourceModel = new MSeniorBanner();
                                        ReaderToModel(_Reader, _SourceModel, _GetListColumns);
                                        // Rows where no URL took the parameter are neither
                                        // validated nor written.
                                        if (_FixedPara(_SourceModel, _DefaultPara, _EditColumns))
                                        {
                                            // The changed model is validated, and each error is
                                            // copied into a LocalStatusModel with its column name
                                            // and error code.
                                            List<ValidResult> _VaildResult = ToValid(aKey, _SourceModel);
                                            List<LocalStatusModel> _Statuss = null;
                                            if (_VaildResult != null && _VaildResult.Count > 0)
                                            {
                                                _Statuss = new List<LocalStatusModel>();
                                                foreach (ValidResult _Error in _VaildResult)
                                                {
                                                    LocalStatusModel _Status = new LocalStatusModel();
                                                    _Status.ColumnName = _Error.ColumnName;
                                                    _Status.ErrorCode = _Error.ErrorCode;
                                                    _Statuss.Add(_Status);
                                                }
                                            }
                                            // Only a Default tag is moved to Update. Any other
                                            // tag is kept as it is.
                                            if (_SourceModel.Tag == ETagType.Default)
                                            {
                                                _SourceModel.Tag = ETagType.Update;
                                            }
                                            // Taken once before the scan, so every row fixed in
                                            // one call gets the same LastUpdateTime.
                                            _SourceModel.LastUpdateTime = _CheckTime;
                                            ddataaccess.SetParameter(_UpdateCommand, CSeniorBanner.UUID, _SourceModel.UUID);
                                            ddataaccess.SetParameter(_UpdateCommand, _SourceModel, _CheckColumns);
                                            ddataaccess.ExecuteNonQuery(_UpdateCommand);
                                            // The tag command runs only when
                                            // EditorConfig.IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                ddataaccess.SetParameter(_TagCommand, CSeniorBanner.UUID, _SourceModel.UUID);
                                                ddataaccess.ExecuteNonQuery(_TagCommand);
                                            }
                                            // The group is recorded only for rows that were
                                            // actually written.
                                            _TreeStatus.Add(EDataType.SeniorBanner, _SourceModel.GroupUUID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached only when the scan ran to its end; cancel then rolls back every row
                // written.
                if (aComm.IsCancel == true || _CheckResult == false)
                {
                    _DBHelper.Rollback();
                    return;
                }
                // The database commit comes before the tree status commit, so a throw from the
                // database commit leaves the tree status uncommitted.
                _DBHelper.Commit();
                _TreeStatus.Commit();
            }
            catch (Exception _Error)
            {
                // Any exception rolls back all writes of the scan and is logged with this method's
                // name.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorBanner.CheckPara", _Error);
            }
            finally
            {
                // Progress is reported here, so it is sent on success, cancel and error alike.
                _DBHelper.ReleaseWriter();
                aComm.ReportValue(aCurrentCount, aComm.MaxValue, null);
            }
        }

        /// <summary>
        /// Appends aOnlinePara to each URL column named in _Columns through AddUrlParameter and
        /// returns true if any field took a new value. For example, if only the SubpathUrl2 edit
        /// reports Result true, only that field changes and the result is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool _FixedPara(MSeniorBanner aModel, string aOnlinePara, List<string> _Columns)
        {
            try
            {
                bool _Existed = false;
                foreach (string _Column in _Columns)
                {
                    switch (_Column)
                    {
                        case CSeniorBanner.TargetUrl:
                            {
                                // The helper's Result tells whether it produced a new value; only
                                // then is the field replaced.
                                URLEditResult _Edit = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aModel.TargetUrl, aOnlinePara);
                                if (_Edit.Result == false)
                                {
                                    continue;
                                }
                                aModel.TargetUrl = _Edit.NewValue;
                                _Existed = true;
                                break;
                            }
                        case CSeniorBanner.SubpathUrl1:
                            {
                                URLEditResult _Edit = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aModel.SubpathUrl1, aOnlinePara);
                                if (_Edit.Result == false)
                                {
                                    continue;
                                }
                                aModel.SubpathUrl1 = _Edit.NewValue;
                                _Existed = true;
                                break;
                            }
                        case CSeniorBanner.SubpathUrl2:
                            {
                                URLEditResult _Edit = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aModel.SubpathUrl2, aOnlinePara);
                                if (_Edit.Result == false)
                                {
                                    continue;
                                }
                                aModel.SubpathUrl2 = _Edit.NewValue;
                                _Existed = true;
                                break;
                            }
                        case CSeniorBanner.SubpathUrl3:
                            {
                                URLEditResult _Edit = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aModel.SubpathUrl3, aOnlinePara);
                                if (_Edit.Result == false)
                                {
                                    continue;
                                }
                                aModel.SubpathUrl3 = _Edit.NewValue;
                                _Existed = true;
                                break;
                            }
                        default:
                            break;
                    }
                }
                // Names outside the four URL columns are ignored and leave _Existed as it was.
                return _Existed;
            }
            catch (Exception _Error)
            {
                // On an exception the result is false even if some fields were already changed on
                // aModel, so CheckPara does not write that row.
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorBanner._FixedPara", _Error);
                return false;
            }
        }


        /// <summary>
        /// Sets the tracking columns on a model that is about to be written and, when
        /// EditorConfig.IsConv is true, also the conversion parameter built from aPCPara. A null
        /// model does nothing, and exceptions are logged, not thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateTrackPara(DBKey aKey, MSeniorBanner aModel, List<string> aColumns, string aPCPara)
        {
            try
            {
                // A null model returns before either step.
                if (aModel == null)
                {
                    return;
                }
                // The tracking columns are always set first; the conversion step below depends on
                // the config flag.
                _SetTrackColumns(aModel, aColumns);
                // When IsConv is false, only the tracking columns are set and aPCPara is not used.
                if (EditorConfig.IsConv == false)
                {
                    return;
                }
                _SetConvPara(aModel, aColumns, aPCPara);
            }
            catch (Exception _Error)
            {
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorBanner.UpdateTrackPara", _Error);
            }
        }


        /// <summary>
        /// Inserts each model with one reused insert command and returns the sum of affected rows,
        /// which is 0 for an empty list. It opens no transaction, so on a throw the rows already
        /// inserted stay on aConn and -1 is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MSeniorBanner> aList)
        {
            try
            {
                int _Result = 0;
                // The command is built once, and each model only resets its parameters before it
                // runs.
                DbCommand _Command = ddataaccess.GetInsertCommand(aConn);
                foreach (MSeniorBanner _Model in aList)
                {
                    ddataaccess.SetParameter(_Command, _Model);
                    int _iTmp = ddataaccess.ExecuteNonQuery(_Command);
                    _Result += _iTmp;
                }
                return _Result;
            }
            catch (Exception _Error)
            {
                App.Logging.LogContext.GetLogger().Print.Error(_Error);
                // -1 sets an error apart from a count of 0 rows.
                return -1;
            }
        }

        /// <summary>
        /// Works like Insert but builds a replace command. It returns the sum of affected rows, or
        /// -1 on any exception, and keeps whatever rows ran before the throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MSeniorBanner> aList)
        {
            try
            {
                int _Result = 0;
                DbCommand _Command = ddataaccess.GetReplaceCommand(aConn);
                foreach (MSeniorBanner _Model in aList)
                {
                    ddataaccess.SetParameter(_Command, _Model);
                    int _iTmp = ddataaccess.ExecuteNonQuery(_Command);
                    _Result += _iTmp;
                }
                return _Result;
            }
            catch (Exception _Error)
            {
                App.Logging.LogContext.GetLogger().Print.Error(_Error);
                return -1;
            }
        }

        /// <summary>
        /// Deletes in one statement the rows matching aWheres and returns the affected count, or -1
        /// if building or running the command throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                DbCommand _DelCommand = ddataaccess.GetDeleteCommand(aConn, aWheres);
                return ddataaccess.ExecuteNonQuery(_DelCommand);
            }
            catch (Exception _Error)
            {
                App.Logging.LogContext.GetLogger().Print.Error(_Error);
                return -1;
            }
        }

        /// <summary>
        /// Builds one update command from aWheres and aValueColumns and runs it once for each
        /// model, which fills only the aValueColumns parameters. The result is the sum of affected
        /// rows, or -1 on an exception, with earlier runs left in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorBanner> aValueList, params string[] aValueColumns)
        {
            try
            {
                int _Result = 0;
                // The where conditions go in only when the command is built; inside the loop,
                // SetParameter is given just the value columns.
                DbCommand _Command = ddataaccess.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (MSeniorBanner _Model in aValueList)
                {
                    ddataaccess.SetParameter(_Command, _Model, aValueColumns);
                    int _iTmp = ddataaccess.ExecuteNonQuery(_Command);
                    _Result += _iTmp;
                }
                return _Result;
            }
            catch (Exception _Error)
            {
                App.Logging.LogContext.GetLogger().Print.Error(_Error);
                return -1;
            }
        }

    }
}

/*
 * Writes online-status updates from imported records into five tables: SeniorBooking,
 * SeniorDetail, SeniorIos, SeniorIosMulti and SeniorHunter. Each Update method creates a fresh
 * model and fills it from the record's named fields with its matching Fill method. It returns true
 * without writing when the model's PlanID is not a key of _plans or its GroupID is not a key of
 * _groups. Otherwise it takes that type's UPDATE command from _updateCommands (building it on
 * first use), binds ID, status and reason, executes it and reports progress through
 * _progressCallback. The plan and group maps, the command cache, the status parser and the
 * counters are shared with the rest of the partial class.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Jw.Common;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
namespace SeniorTemplateSync
{
    internal partial class SeniorTemplateStatusImporter
    {
        /// <summary>
        /// 更新大众号预约在线状态
        /// </summary>
        /// <param name="rItem"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool UpdateSeniorBookingStatus(SeniorTemplateSync.RecordSource rItem, DbConnection connection)
        {
            // True means the record was written or deliberately skipped. False is returned only
            // when an exception escapes the steps below.
            try
            {
                // A new model per record means no values carry over from the previous record.
                // Fields the record lacks keep the model's initial values.
                MSeniorBooking mSeniorBooking = new MSeniorBooking();
                // Filling must come before the PlanID and GroupID checks, because both IDs are
                // only known once the record's fields are read.
                this.FillSeniorBooking(mSeniorBooking, rItem);

                //执行ID必须存在
                if (!_plans.ContainsKey(mSeniorBooking.PlanID))
                    return true;

                //组ID必须存在
                if (!_groups.ContainsKey(mSeniorBooking.GroupID))
                    return true;


                #region 更新账号

                // The command is built once per data type and cached under
                // EDataType.SeniorBooking. Every later booking record rebinds parameters on that
                // same command, so the connection passed on the first call is the one it stays
                // bound to.
                DbCommand command = null;
                if (_updateCommands.ContainsKey(EDataType.SeniorBooking))
                    command = _updateCommands[EDataType.SeniorBooking];
                else
                {
                    // The WHERE list holds one equality condition on the field keyed by
                    // oqqFtsfPOW0(117902). The 0L is only the initial parameter value; the real ID
                    // is bound per record before execution.
                    List<SqlWhere> lstWhere = new List<SqlWhere>();
                    SqlWhere where = DalFactory.EditorDB.SeniorBooking.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), 0L);
                    lstWhere.Add(where);
                    // Only these two columns appear in the SET list, so every other column of the
                    // row is left unchanged by this update.
                    string[] columnField = { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948) };
                    command = DalFactory.EditorDB.SeniorBooking.GetUpdateCommand(connection, lstWhere, columnField);
                    _updateCommands[EDataType.SeniorBooking] = command;
                }

                // Parameters are looked up by the same keys used to build the WHERE condition and
                // the column list. Changing a key in one place without the other would bind the
                // wrong or a missing parameter.
                DalFactory.EditorDB.SeniorBooking.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), mSeniorBooking.ID);
                // The enum is stored as its int value. If the record had no status field, or the
                // parser rejected it, whatever value the new model holds is written.
                DalFactory.EditorDB.SeniorBooking.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), (int)mSeniorBooking.OnlineStatus);
                DalFactory.EditorDB.SeniorBooking.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948), mSeniorBooking.Reason);
                // The affected-row count is not checked. A record whose ID matches no row still
                // ends in the progress call and a true result.
                DalFactory.EditorDB.SeniorBooking.ExecuteNonQuery(command);
                // The counters are passed as they stand; nothing in this method changes
                // _processedCount or _totalCount.
                _progressCallback(_processedCount, _totalCount, EDataType.SeniorBooking);
                return true;

                #endregion
            }
            catch (Exception ex)
            {
                // The exception is logged without the record's IDs, and false is returned so the
                // caller can count this record as failed.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 转换对象
        /// </summary>
        /// <param name="mSeniorBooking"></param>
        /// <param name="rItem"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillSeniorBooking(MSeniorBooking mSeniorBooking, SeniorTemplateSync.RecordSource rItem)
        {
            // An exception during filling is logged and swallowed. The caller then continues with
            // a partly filled model, so missing IDs usually fail the _plans or _groups lookup and
            // are skipped.
            try
            {
                // Each field is matched by exact, case-sensitive string equality against its name.
                // Names that match none of the branches are ignored, and a name seen twice keeps
                // the later value.
                foreach (App.Content.ContentItem item in rItem.GetFields())
                {
                    string name = item.GetContent();
                    if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928))
                        mSeniorBooking.PlanID = MyConvert.ToLong(item.Data);
                    else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910))
                        mSeniorBooking.GroupID = MyConvert.ToLong(item.Data);
                    else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
                        mSeniorBooking.ID = MyConvert.ToLong(item.Data);
                    else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
                    {
                        EOnlineStatus eOnlineStatus;
                        // The parser gets the data type as well as the raw text, so the same text
                        // may map differently per table. On failure, continue moves to the next
                        // field and leaves OnlineStatus as it was.
                        if (!_statusParser.TryGetOnlineStatus(EDataType.SeniorBooking, item.Data, out eOnlineStatus))
                            continue;

                        mSeniorBooking.OnlineStatus = eOnlineStatus;
                    }
                    else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948))
                        mSeniorBooking.Reason = item.Data;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 更新大众号详情在线状态
        /// </summary>
        /// <param name="rItem"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool UpdateSeniorDetailStatus(SeniorTemplateSync.RecordSource rItem, DbConnection connection)
        {
            // Same flow as the booking update, but against the SeniorDetail table with its own
            // cached command.
            try
            {
                // A new model per record; it is filled entirely from this record's fields before
                // any check.
                MSeniorDetail mSeniorDetail = new MSeniorDetail();
                this.FillSeniorDetail(mSeniorDetail, rItem);

                //执行ID必须存在
                if (!_plans.ContainsKey(mSeniorDetail.PlanID))
                    return true;

                //组ID必须存在
                if (!_groups.ContainsKey(mSeniorDetail.GroupID))
                    return true;


                #region 更新账号

                // This cache entry is keyed by EDataType.SeniorDetail, so it is independent of the
                // booking command even though the WHERE field and columns are identical.
                DbCommand command = null;
                if (_updateCommands.ContainsKey(EDataType.SeniorDetail))
                    command = _updateCommands[EDataType.SeniorDetail];
                else
                {
                    // One equality condition on the ID field with a 0L placeholder. The record's
                    // ID replaces it when parameters are bound below.
                    List<SqlWhere> lstWhere = new List<SqlWhere>();
                    SqlWhere where = DalFactory.EditorDB.SeniorDetail.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), 0L);
                    lstWhere.Add(where);
                    string[] columnField = { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948) };
                    command = DalFactory.EditorDB.SeniorDetail.GetUpdateCommand(connection, lstWhere, columnField);
                    _updateCommands[EDataType.SeniorDetail] = command;
                }

                // Binding order does not matter here, since each parameter is set by key. All
                // three must be set before execution, because the cached command still holds the
                // previous record's values.
                DalFactory.EditorDB.SeniorDetail.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), mSeniorDetail.ID);
                DalFactory.EditorDB.SeniorDetail.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), (int)mSeniorDetail.OnlineStatus);
                DalFactory.EditorDB.SeniorDetail.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948), mSeniorDetail.Reason);
                // The update runs on the cached command; a missing row is not treated as an error.
                DalFactory.EditorDB.SeniorDetail.ExecuteNonQuery(command);
                // Progress is reported only after a successful write, not for records skipped by
                // the plan or group check.
                _progressCallback(_processedCount, _totalCount, EDataType.SeniorDetail);
                return true;

                #endregion
            }
            catch (Exception ex)
            {
                // Logged and reported as a failure with false; nothing written earlier for other
                // records is undone.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 转换对象
        /// </summary>
        /// <param name="mSeniorDetail"></param>
        /// <param name="rItem"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillSeniorDetail(MSeniorDetail mSeniorDetail, SeniorTemplateSync.RecordSource rItem)
        {
            // Failures while reading fields are logged here, and the partly filled detail model is
            // returned to the caller.
            try
            {
                // Iterates all fields of the record. Their order only matters when a name repeats,
                // in which case the last one wins.
                foreach (App.Content.ContentItem item in rItem.GetFields())
                {
                    string name = item.GetContent();
                    if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928))
                        mSeniorDetail.PlanID = MyConvert.ToLong(item.Data);
                    else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910))
                        mSeniorDetail.GroupID = MyConvert.ToLong(item.Data);
                    else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
                        mSeniorDetail.ID = MyConvert.ToLong(item.Data);
                    else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
                    {
                        EOnlineStatus eOnlineStatus;
                        // The status text is parsed with the SeniorDetail type tag; an
                        // unrecognised value leaves OnlineStatus untouched.
                        if (!_statusParser.TryGetOnlineStatus(EDataType.SeniorDetail, item.Data, out eOnlineStatus))
                            continue;

                        mSeniorDetail.OnlineStatus = eOnlineStatus;
                    }
                    else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948))
                        mSeniorDetail.Reason = item.Data;
                }
            }
            catch (Exception ex)
            {
                // Only logging happens here; the caller cannot tell that filling failed.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// iOS大众号转换
        /// </summary>
        /// <param name="rItem"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool UpdateSeniorIosStatus(SeniorTemplateSync.RecordSource rItem, DbConnection connection)
        {
            // Updates the SeniorIos table in the same way as the other status methods, returning
            // true on write or skip and false on an exception.
            try
            {

                // Fresh iOS model per record; IDs start at the model's defaults until the fields
                // set them.
                MSeniorIos mSeniorIos = new MSeniorIos();
                // Must run first so that PlanID and GroupID are available to the membership
                // checks.
                this.FillSeniorIos(mSeniorIos, rItem);

                //执行ID必须存在
                if (!_plans.ContainsKey(mSeniorIos.PlanID))
                    return true;

                //组ID必须存在
                if (!_groups.ContainsKey(mSeniorIos.GroupID))
                    return true;

                #region 更新账号

                // The first iOS record builds and caches the command under EDataType.SeniorIos;
                // later ones reuse it.
                DbCommand command = null;
                if (_updateCommands.ContainsKey(EDataType.SeniorIos))
                    command = _updateCommands[EDataType.SeniorIos];
                else
                {
                    // WHERE on the ID field only, with 0L as a placeholder, so each execution
                    // targets the single row whose ID is bound below.
                    List<SqlWhere> lstWhere = new List<SqlWhere>();
                    SqlWhere where = DalFactory.EditorDB.SeniorIos.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), 0L);
                    lstWhere.Add(where);
                    string[] columnField = { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948) };
                    command = DalFactory.EditorDB.SeniorIos.GetUpdateCommand(connection, lstWhere, columnField);
                    _updateCommands[EDataType.SeniorIos] = command;
                }

                // ID, status and reason are rebound for every record, replacing the values left on
                // the shared command by the previous call.
                DalFactory.EditorDB.SeniorIos.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), mSeniorIos.ID);
                DalFactory.EditorDB.SeniorIos.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), (int)mSeniorIos.OnlineStatus);
                DalFactory.EditorDB.SeniorIos.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948), mSeniorIos.Reason);
                DalFactory.EditorDB.SeniorIos.ExecuteNonQuery(command);
                // Reports progress under the SeniorIos type after the command has run.
                _progressCallback(_processedCount, _totalCount, EDataType.SeniorIos);
                return true;

                #endregion
            }
            catch (Exception ex)
            {
                // The error is logged, and false signals that this record was not written.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 将任务脚本转换为iOS大众号对象
        /// </summary>
        /// <param name="mSeniorIos"></param>
        /// <param name="rItem"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillSeniorIos(MSeniorIos mSeniorIos, SeniorTemplateSync.RecordSource rItem)
        {
            // Exceptions from field conversion or parsing are logged and do not reach the caller,
            // which then checks the partly filled model.
            try
            {
                // Same field-name matching as the other Fill methods, with unmatched names
                // ignored.
                foreach (App.Content.ContentItem item in rItem.GetFields())
                {
                    string name = item.GetContent();
                    if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928))
                        mSeniorIos.PlanID = MyConvert.ToLong(item.Data);
                    else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910))
                        mSeniorIos.GroupID = MyConvert.ToLong(item.Data);
                    else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
                        mSeniorIos.ID = MyConvert.ToLong(item.Data);
                    else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
                    {
                        EOnlineStatus eOnlineStatus;
                        // A failed parse is skipped with continue, so a bad status value never
                        // aborts reading the remaining fields.
                        if (!_statusParser.TryGetOnlineStatus(EDataType.SeniorIos, item.Data, out eOnlineStatus))
                            continue;

                        mSeniorIos.OnlineStatus = eOnlineStatus;
                    }
                    else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948))
                        mSeniorIos.Reason = item.Data;
                }
            }
            catch (Exception ex)
            {
                // Logged only; the update method goes on to its ID checks.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 更新iOS大众号多图文在线状态
        /// </summary>
        /// <param name="rItem"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool UpdateSeniorIosMultiStatus(SeniorTemplateSync.RecordSource rItem, DbConnection connection)
        {
            // Updates the SeniorIosMulti table using the same check, cache, bind and execute
            // sequence.
            try
            {
                // New model for each record, filled before the plan and group checks use its IDs.
                MSeniorIosMulti mSeniorIosMulti = new MSeniorIosMulti();
                this.FillSeniorIosMulti(mSeniorIosMulti, rItem);

                //执行ID必须存在
                if (!_plans.ContainsKey(mSeniorIosMulti.PlanID))
                    return true;

                //组ID必须存在
                if (!_groups.ContainsKey(mSeniorIosMulti.GroupID))
                    return true;


                #region 更新账号

                // Uses its own cache slot, EDataType.SeniorIosMulti, so this command is built once
                // per importer instance for that type.
                DbCommand command = null;
                if (_updateCommands.ContainsKey(EDataType.SeniorIosMulti))
                    command = _updateCommands[EDataType.SeniorIosMulti];
                else
                {
                    // One ID equality condition with the 0L placeholder, replaced per record by
                    // the bound ID.
                    List<SqlWhere> lstWhere = new List<SqlWhere>();
                    SqlWhere where = DalFactory.EditorDB.SeniorIosMulti.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), 0L);
                    lstWhere.Add(where);
                    string[] columnField = { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948) };
                    command = DalFactory.EditorDB.SeniorIosMulti.GetUpdateCommand(connection, lstWhere, columnField);
                    _updateCommands[EDataType.SeniorIosMulti] = command;
                }

                // The same keys as in the command construction must be used here, or the
                // parameters will not match.
                DalFactory.EditorDB.SeniorIosMulti.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), mSeniorIosMulti.ID);
                DalFactory.EditorDB.SeniorIosMulti.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), (int)mSeniorIosMulti.OnlineStatus);
                DalFactory.EditorDB.SeniorIosMulti.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948), mSeniorIosMulti.Reason);
                DalFactory.EditorDB.SeniorIosMulti.ExecuteNonQuery(command);
                // Progress is reported after execution, using the importer's shared counters as
                // they stand.
                _progressCallback(_processedCount, _totalCount, EDataType.SeniorIosMulti);
                return true;

                #endregion
            }
            catch (Exception ex)
            {
                // Logs the exception and returns false for this record.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 将任务脚本转换为iOS大众号多图文对象
        /// </summary>
        /// <param name="mSeniorIosMulti"></param>
        /// <param name="rItem"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillSeniorIosMulti(MSeniorIosMulti mSeniorIosMulti, SeniorTemplateSync.RecordSource rItem)
        {
            // Field errors are caught and logged here, leaving whatever values were set before the
            // failure.
            try
            {
                // Walks the record's fields, matching each name exactly against the five known
                // keys.
                foreach (App.Content.ContentItem item in rItem.GetFields())
                {
                    string name = item.GetContent();
                    if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928))
                        mSeniorIosMulti.PlanID = MyConvert.ToLong(item.Data);
                    else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910))
                        mSeniorIosMulti.GroupID = MyConvert.ToLong(item.Data);
                    else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
                        mSeniorIosMulti.ID = MyConvert.ToLong(item.Data);
                    else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
                    {
                        EOnlineStatus eOnlineStatus;
                        // Parsed with the SeniorIosMulti type tag; on failure OnlineStatus keeps
                        // its prior value and the loop goes on.
                        if (!_statusParser.TryGetOnlineStatus(EDataType.SeniorIosMulti, item.Data, out eOnlineStatus))
                            continue;

                        mSeniorIosMulti.OnlineStatus = eOnlineStatus;
                    }
                    else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948))
                        mSeniorIosMulti.Reason = item.Data;
                }
            }
            catch (Exception ex)
            {
                // Only logged; the caller proceeds with the model as filled so far.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 更新大号猎人在线状态
        /// </summary>
        /// <param name="rItem"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool UpdateSeniorHunterStatus(SeniorTemplateSync.RecordSource rItem, DbConnection connection)
        {
            // Updates the SeniorHunter table. Unlike the other update methods, it seeds the model
            // with defaults before filling it.
            try
            {
                // A new hunter model is created for each record.
                MSeniorHunter mSeniorHunter = new MSeniorHunter();
                // Defaults are applied from _taskCommand.Key before filling, so any field present
                // in the record overrides the corresponding default.
                BSeniorHunter.SetAddDefaultBase(_taskCommand.Key, mSeniorHunter);
                // Filling happens after the defaults and before the PlanID and GroupID checks.
                this.FillSeniorHunter(mSeniorHunter, rItem);

                //执行ID必须存在
                if (!_plans.ContainsKey(mSeniorHunter.PlanID))
                    return true;

                //组ID必须存在
                if (!_groups.ContainsKey(mSeniorHunter.GroupID))
                    return true;

                #region 更新账号

                // Cached under EDataType.SeniorHunter; it is built on the first hunter record with
                // the connection passed at that time.
                DbCommand command = null;
                if (_updateCommands.ContainsKey(EDataType.SeniorHunter))
                    command = _updateCommands[EDataType.SeniorHunter];
                else
                {
                    // A single equality condition on the ID field, with a 0L placeholder that is
                    // rebound for each record.
                    List<SqlWhere> lstWhere = new List<SqlWhere>();
                    SqlWhere where = DalFactory.EditorDB.SeniorHunter.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), 0L);
                    lstWhere.Add(where);
                    string[] columnField = { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948) };
                    command = DalFactory.EditorDB.SeniorHunter.GetUpdateCommand(connection, lstWhere, columnField);
                    _updateCommands[EDataType.SeniorHunter] = command;
                }

                // All three parameters are rebound for each hunter record before the command runs.
                DalFactory.EditorDB.SeniorHunter.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), mSeniorHunter.ID);
                DalFactory.EditorDB.SeniorHunter.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), (int)mSeniorHunter.OnlineStatus);
                DalFactory.EditorDB.SeniorHunter.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948), mSeniorHunter.Reason);
                DalFactory.EditorDB.SeniorHunter.ExecuteNonQuery(command);
                // Reports progress for the SeniorHunter type after a successful write.
                _progressCallback(_processedCount, _totalCount, EDataType.SeniorHunter);
                return true;

                #endregion
            }
            catch (Exception ex)
            {
                // Unlike the other update methods, the log call adds the text from
                // oqqFtsfPOW0(137826) alongside the exception; the result is still false.
                LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137826), ex);
                return false;
            }
        }
    }
}

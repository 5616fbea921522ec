/*
 * Turns imported rows into status updates on existing senior template records. For each record
 * type, a Fill method copies a row's fields onto a model by key. Most types here also have an
 * Update method. It creates the model, seeds it with SetAddDefaultBase for _taskCommand.Key, and
 * runs the Fill method. It skips rows whose PlanID is not in _plans or whose GroupID is not in
 * _groups. Otherwise it writes OnlineStatus and Reason for the record's ID through an update
 * command built once per EDataType and kept in _updateCommands, then reports progress through
 * _progressCallback. Fill methods log and swallow their own exceptions, while Update methods log
 * theirs and return false.
 */
using App.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using lmZkZvPPHaf9bA5bhir;
using Pro.Common;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace SeniorTemplateSync
{
    internal partial class SeniorTemplateStatusImporter
    {
        /// <summary>
        /// Copies a row's fields onto a hunter model. It compares each field's GetContent() key
        /// against five oqqFtsfPOW0 results and takes the value from the field's Data. Keys that
        /// match none are ignored. A key that appears twice is applied twice, so the later field
        /// wins. Fields absent from the row leave the model's existing values untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillSeniorHunter(MSeniorHunter model, SeniorTemplateSync.RecordSource row)
        {
            try
            {
                foreach (App.Content.ContentItem item in row.GetFields())
                {
                    string key = item.GetContent();
                    // A field with a null key is passed over before any comparison is made.
                    if (key == null)
                    {
                        continue;
                    }

                    // PlanID, GroupID and ID are parsed with MyConvert.ToLong. The Update methods
                    // later test PlanID and GroupID against _plans and _groups and use ID to pick
                    // the record to update.
                    if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928))
                    {
                        ((JW_SeniorHunter)model).PlanID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910))
                    {
                        ((JW_SeniorHunter)model).GroupID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
                    {
                        ((JW_SeniorHunter)model).ID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
                    {
                        // The status is assigned only when _statusParser accepts the text for
                        // EDataType.SeniorHunter. On a false result the model keeps the
                        // OnlineStatus it already had.
                        if (_statusParser.TryGetOnlineStatus(EDataType.SeniorHunter, item.Data, out EOnlineStatus value))
                            ((JW_SeniorHunter)model).OnlineStatus = value;
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948))
                    {
                        ((JW_SeniorHunter)model).Reason = item.Data;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop early: fields already copied stay set, later ones are
                // not, and the caller gets no signal beyond this log entry.
                LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137862), ex);
            }
        }

        /// <summary>
        /// Writes one row's status to a panorama record. Returns true when the row was written or
        /// skipped, and false only when an exception was caught. The model is created fresh on
        /// every call, so no values carry over between rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateSeniorPanorama(SeniorTemplateSync.RecordSource row, DbConnection connection)
        {
            try
            {
                MSeniorPanorama mSeniorPanorama = new MSeniorPanorama();
                // Runs before FillSeniorPanorama, so any value it puts on the model can be
                // overwritten by the row's fields, not the reverse.
                BSeniorPanorama.SetAddDefaultBase(_taskCommand.Key, mSeniorPanorama);
                FillSeniorPanorama(mSeniorPanorama, row);
                // Rows for unknown plans are dropped. For example, a row with PlanID 12 when
                // _plans has no key 12 returns true here without touching the database or calling
                // _progressCallback.
                if (!_plans.ContainsKey(((JW_SeniorPanorama)mSeniorPanorama).PlanID))
                {
                    return true;
                }

                // The group check runs only after the plan check passes. Both must hold for a
                // write, and a skip returns true, the same as a completed write.
                if (!_groups.ContainsKey(((JW_SeniorPanorama)mSeniorPanorama).GroupID))
                {
                    return true;
                }

                DbCommand dbCommand = null;
                // The command is built once per EDataType and reused for every later row of that
                // type. The connection argument is therefore only used by the call that builds it.
                if (_updateCommands.ContainsKey(EDataType.SeniorPanorama))
                {
                    dbCommand = _updateCommands[EDataType.SeniorPanorama];
                }
                else
                {
                    // The two update columns come from the same oqqFtsfPOW0 arguments that
                    // FillSeniorPanorama matches for OnlineStatus and Reason.
                    string[] updateColumnList = new string[2]
                    {
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808),
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948)
                    };
                    // The single WHERE condition uses the same oqqFtsfPOW0 argument the fill
                    // method matches for ID. Each row supplies its own ID through SetParameter
                    // below.
                    dbCommand = DalFactory.EditorDB.SeniorPanorama.GetUpdateCommand(connection, new List<SqlWhere>
                {
                    DalFactory.EditorDB.SeniorPanorama.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902),
                        0L)
                }, updateColumnList);
                    // Cached only after GetUpdateCommand returns. If it throws, nothing is stored
                    // and the next row tries to build the command again.
                    _updateCommands[EDataType.SeniorPanorama] = dbCommand;
                }

                // All three parameters are set on every call because the command object is shared
                // by every row of this type.
                DalFactory.EditorDB.SeniorPanorama.SetParameter(dbCommand,
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), ((JW_SeniorPanorama)mSeniorPanorama).ID);
                // Cast to int, so the enum's underlying number is what gets written.
                DalFactory.EditorDB.SeniorPanorama.SetParameter(dbCommand,
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808),
                    (int)((JW_SeniorPanorama)mSeniorPanorama).OnlineStatus);
                DalFactory.EditorDB.SeniorPanorama.SetParameter(dbCommand,
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948),
                    ((JW_SeniorPanorama)mSeniorPanorama).Reason);
                // The affected-row count is not inspected, so an ID that matches no record still
                // ends in a true return.
                DalFactory.EditorDB.SeniorPanorama.ExecuteNonQuery(dbCommand);
                // Passes _processedCount and _totalCount as they stand, and neither is changed in
                // this method. With 40 processed of 200, the callback receives 40.0 and 200.0.
                _progressCallback((double)_processedCount, (double)_totalCount, EDataType.SeniorPanorama);
                return true;
            }
            catch (Exception ex)
            {
                // A failure in building, binding, executing or reporting progress lands here and
                // turns into a false return.
                LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137912), ex);
                return false;
            }
        }

        /// <summary>
        /// Fills a panorama model by the same key matching as FillSeniorHunter. The five properties
        /// it can set are exactly the ones UpdateSeniorPanorama reads afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillSeniorPanorama(MSeniorPanorama model, SeniorTemplateSync.RecordSource row)
        {
            try
            {
                foreach (App.Content.ContentItem item in row.GetFields())
                {
                    string key = item.GetContent();
                    if (key == null)
                    {
                        continue;
                    }

                    if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928))
                    {
                        ((JW_SeniorPanorama)model).PlanID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910))
                    {
                        ((JW_SeniorPanorama)model).GroupID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
                    {
                        ((JW_SeniorPanorama)model).ID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
                    {
                        // If the parser rejects the text, OnlineStatus keeps its prior value, and
                        // UpdateSeniorPanorama still writes that value.
                        if (_statusParser.TryGetOnlineStatus(EDataType.SeniorPanorama, item.Data, out EOnlineStatus value))
                            ((JW_SeniorPanorama)model).OnlineStatus = value;
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948))
                    {
                        ((JW_SeniorPanorama)model).Reason = item.Data;
                    }
                }
            }
            catch (Exception ex)
            {
                // After this log entry the partly filled model goes back to UpdateSeniorPanorama,
                // which continues with its plan and group checks.
                LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(137952), ex);
            }
        }

        /// <summary>
        /// Holography counterpart of UpdateSeniorPanorama. It keeps its own command slot under
        /// EDataType.SeniorHolography, so the two types never share a cached command.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateSeniorHolography(SeniorTemplateSync.RecordSource row, DbConnection connection)
        {
            try
            {
                MSeniorHolography mSeniorHolography = new MSeniorHolography();
                BSeniorHolography.SetAddDefaultBase(_taskCommand.Key, mSeniorHolography);
                FillSeniorHolography(mSeniorHolography, row);
                // PlanID comes only from the row. If the row lacks that key, the lookup uses
                // whatever value the model held after SetAddDefaultBase.
                if (!_plans.ContainsKey(((JW_SeniorHolography)mSeniorHolography).PlanID))
                {
                    return true;
                }

                if (!_groups.ContainsKey(((JW_SeniorHolography)mSeniorHolography).GroupID))
                {
                    return true;
                }

                DbCommand dbCommand = null;
                if (_updateCommands.ContainsKey(EDataType.SeniorHolography))
                {
                    dbCommand = _updateCommands[EDataType.SeniorHolography];
                }
                else
                {
                    string[] updateColumnList = new string[2]
                    {
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808),
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948)
                    };
                    // Built from the connection of this first call, the single ID condition and
                    // the two-column list.
                    dbCommand = DalFactory.EditorDB.SeniorHolography.GetUpdateCommand(connection, new List<SqlWhere>
                {
                    DalFactory.EditorDB.SeniorHolography.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902),
                        0L)
                }, updateColumnList);
                    _updateCommands[EDataType.SeniorHolography] = dbCommand;
                }

                DalFactory.EditorDB.SeniorHolography.SetParameter(dbCommand,
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), ((JW_SeniorHolography)mSeniorHolography).ID);
                DalFactory.EditorDB.SeniorHolography.SetParameter(dbCommand,
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808),
                    (int)((JW_SeniorHolography)mSeniorHolography).OnlineStatus);
                DalFactory.EditorDB.SeniorHolography.SetParameter(dbCommand,
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948),
                    ((JW_SeniorHolography)mSeniorHolography).Reason);
                // Executes once per accepted row, with no batching across rows.
                DalFactory.EditorDB.SeniorHolography.ExecuteNonQuery(dbCommand);
                // Reported only after a successful execute. Skipped rows and failures never reach
                // the callback.
                _progressCallback((double)_processedCount, (double)_totalCount, EDataType.SeniorHolography);
                return true;
            }
            catch (Exception ex)
            {
                // A false return lets a failed write be told apart from a skipped row, which
                // returns true.
                LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(138006), ex);
                return false;
            }
        }

        /// <summary>
        /// Fills a holography model. It mirrors FillSeniorPanorama except for the model cast and
        /// the EDataType passed to the status parser.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillSeniorHolography(MSeniorHolography model, SeniorTemplateSync.RecordSource row)
        {
            try
            {
                foreach (App.Content.ContentItem item in row.GetFields())
                {
                    string key = item.GetContent();
                    if (key == null)
                    {
                        continue;
                    }

                    if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928))
                    {
                        ((JW_SeniorHolography)model).PlanID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910))
                    {
                        ((JW_SeniorHolography)model).GroupID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
                    {
                        ((JW_SeniorHolography)model).ID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
                    {
                        // This is the only branch that depends on the record type. The other four
                        // keys are matched the same way in every Fill method here.
                        if (_statusParser.TryGetOnlineStatus(EDataType.SeniorHolography, item.Data, out EOnlineStatus value))
                            ((JW_SeniorHolography)model).OnlineStatus = value;
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948))
                    {
                        ((JW_SeniorHolography)model).Reason = item.Data;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors stop the remaining fields from being copied. The exception is not
                // rethrown, so UpdateSeniorHolography cannot tell that filling stopped early.
                LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(138050), ex);
            }
        }

        /// <summary>
        /// Card counterpart of UpdateSeniorPanorama, with the same skip rules, a cached command
        /// under EDataType.SeniorCard, and the same true or false result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateSeniorCard(SeniorTemplateSync.RecordSource row, DbConnection connection)
        {
            try
            {
                MSeniorCard mSeniorCard = new MSeniorCard();
                BSeniorCard.SetAddDefaultBase(_taskCommand.Key, mSeniorCard);
                FillSeniorCard(mSeniorCard, row);
                // The first failed check returns at once, so _groups is never consulted for a row
                // whose plan is unknown.
                if (!_plans.ContainsKey(((JW_SeniorCard)mSeniorCard).PlanID))
                {
                    return true;
                }

                if (!_groups.ContainsKey(((JW_SeniorCard)mSeniorCard).GroupID))
                {
                    return true;
                }

                DbCommand dbCommand = null;
                if (_updateCommands.ContainsKey(EDataType.SeniorCard))
                {
                    dbCommand = _updateCommands[EDataType.SeniorCard];
                }
                else
                {
                    string[] updateColumnList = new string[2]
                    {
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808),
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948)
                    };
                    dbCommand = DalFactory.EditorDB.SeniorCard.GetUpdateCommand(connection, new List<SqlWhere>
                {
                    DalFactory.EditorDB.SeniorCard.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902),
                        0L)
                }, updateColumnList);
                    // From here on, every SeniorCard row reuses this command, whichever connection
                    // later calls pass in.
                    _updateCommands[EDataType.SeniorCard] = dbCommand;
                }

                // ID is the long parsed from the row. If the row had no ID key, the model's prior
                // ID is sent instead.
                DalFactory.EditorDB.SeniorCard.SetParameter(dbCommand,
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), ((JW_SeniorCard)mSeniorCard).ID);
                DalFactory.EditorDB.SeniorCard.SetParameter(dbCommand,
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), (int)((JW_SeniorCard)mSeniorCard).OnlineStatus);
                DalFactory.EditorDB.SeniorCard.SetParameter(dbCommand,
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948),
                    ((JW_SeniorCard)mSeniorCard).Reason);
                DalFactory.EditorDB.SeniorCard.ExecuteNonQuery(dbCommand);
                // Called once per written row, after the update has executed.
                _progressCallback((double)_processedCount, (double)_totalCount, EDataType.SeniorCard);
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged and the method returns false instead of rethrowing.
                LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(138108), ex);
                return false;
            }
        }

        /// <summary>
        /// Fills a card model by matching field keys. Unmatched and null keys are skipped, and a
        /// repeated key leaves its last value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillSeniorCard(MSeniorCard model, SeniorTemplateSync.RecordSource row)
        {
            try
            {
                foreach (App.Content.ContentItem item in row.GetFields())
                {
                    string key = item.GetContent();
                    if (key == null)
                    {
                        continue;
                    }

                    if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928))
                    {
                        ((JW_SeniorCard)model).PlanID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910))
                    {
                        ((JW_SeniorCard)model).GroupID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
                    {
                        ((JW_SeniorCard)model).ID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
                    {
                        // Status text is parsed for EDataType.SeniorCard. A false result leaves
                        // OnlineStatus unchanged.
                        if (_statusParser.TryGetOnlineStatus(EDataType.SeniorCard, item.Data, out EOnlineStatus value))
                            ((JW_SeniorCard)model).OnlineStatus = value;
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948))
                    {
                        ((JW_SeniorCard)model).Reason = item.Data;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, so UpdateSeniorCard continues with whatever fields were
                // copied before the exception.
                LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(138140), ex);
            }
        }

        /// <summary>
        /// Hotspot guide counterpart of the other Update methods. It gets its command from the
        /// EDataType.SeniorHotspotGuide slot of _updateCommands.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateSeniorHotspotGuide(SeniorTemplateSync.RecordSource row, DbConnection connection)
        {
            try
            {
                MSeniorHotspotGuide mSeniorHotspotGuide = new MSeniorHotspotGuide();
                BSeniorHotspotGuide.SetAddDefaultBase(_taskCommand.Key, mSeniorHotspotGuide);
                FillSeniorHotspotGuide(mSeniorHotspotGuide, row);
                // Rows with a PlanID outside _plans end here with a true return and no database
                // call.
                if (!_plans.ContainsKey(((JW_SeniorHotspotGuide)mSeniorHotspotGuide).PlanID))
                {
                    return true;
                }

                if (!_groups.ContainsKey(((JW_SeniorHotspotGuide)mSeniorHotspotGuide).GroupID))
                {
                    return true;
                }

                DbCommand dbCommand = null;
                if (_updateCommands.ContainsKey(EDataType.SeniorHotspotGuide))
                {
                    dbCommand = _updateCommands[EDataType.SeniorHotspotGuide];
                }
                else
                {
                    string[] updateColumnList = new string[2]
                    {
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808),
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948)
                    };
                    dbCommand = DalFactory.EditorDB.SeniorHotspotGuide.GetUpdateCommand(connection, new List<SqlWhere>
                {
                    DalFactory.EditorDB.SeniorHotspotGuide.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902),
                        0L)
                }, updateColumnList);
                    // Cached so that later hotspot guide rows skip GetUpdateCommand and only
                    // rebind parameters.
                    _updateCommands[EDataType.SeniorHotspotGuide] = dbCommand;
                }

                DalFactory.EditorDB.SeniorHotspotGuide.SetParameter(dbCommand,
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902),
                    ((JW_SeniorHotspotGuide)mSeniorHotspotGuide).ID);
                DalFactory.EditorDB.SeniorHotspotGuide.SetParameter(dbCommand,
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808),
                    (int)((JW_SeniorHotspotGuide)mSeniorHotspotGuide).OnlineStatus);
                DalFactory.EditorDB.SeniorHotspotGuide.SetParameter(dbCommand,
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948),
                    ((JW_SeniorHotspotGuide)mSeniorHotspotGuide).Reason);
                DalFactory.EditorDB.SeniorHotspotGuide.ExecuteNonQuery(dbCommand);
                // Progress is reported with the counts as they stand, after the row's update has
                // run.
                _progressCallback((double)_processedCount, (double)_totalCount, EDataType.SeniorHotspotGuide);
                return true;
            }
            catch (Exception ex)
            {
                // Returning false is the only signal of a failed row. A skipped row returns true.
                LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(138186), ex);
                return false;
            }
        }

        /// <summary>
        /// Fills a hotspot guide model from a row's fields. Its keys, conversions and skip rules
        /// match the other Fill methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillSeniorHotspotGuide(MSeniorHotspotGuide model, SeniorTemplateSync.RecordSource row)
        {
            try
            {
                foreach (App.Content.ContentItem item in row.GetFields())
                {
                    string key = item.GetContent();
                    if (key == null)
                    {
                        continue;
                    }

                    if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928))
                    {
                        ((JW_SeniorHotspotGuide)model).PlanID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910))
                    {
                        ((JW_SeniorHotspotGuide)model).GroupID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
                    {
                        ((JW_SeniorHotspotGuide)model).ID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
                    {
                        // The parser is given EDataType.SeniorHotspotGuide. The model's
                        // OnlineStatus changes only when the parse succeeds.
                        if (_statusParser.TryGetOnlineStatus(EDataType.SeniorHotspotGuide, item.Data, out EOnlineStatus value))
                            ((JW_SeniorHotspotGuide)model).OnlineStatus = value;
                    }
                    else if (key == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948))
                    {
                        ((JW_SeniorHotspotGuide)model).Reason = item.Data;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while reading fields is logged here, and the method returns
                // normally with a partly filled model.
                LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(138234), ex);
            }
        }
    }
}

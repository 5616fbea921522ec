/*
 * Writes online-status and reason values from imported rows back into five editor tables: tag
 * text, tag abstract, sub chain, atlas and navigation supremacy. Each Update method builds a fresh
 * model and fills it from the row's named fields. It skips the row unless both the plan and the
 * group are known, then runs a cached per-type update command keyed by the row ID. The shared
 * class state it relies on is the `_plans` and `_groups` lookups, the `_updateCommands` cache, the
 * status parser, the progress callback and the two counters. The first call for a type must supply
 * a usable connection, because that call's connection is bound into the cached command.
 */
namespace SeniorTemplateSync
{
using App.Logging;
    using Editor.Domain.CommEnum;
    using Editor.Domain.EditorDB;
    using Pro.Common;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Runtime.CompilerServices;

    internal partial class SeniorTemplateStatusImporter
    {
        /// <summary>
        /// Updates one tag-text row and returns true whether it wrote the row or skipped it. It
        /// returns false only when an exception escaped, after logging it. For example, a row whose
        /// plan key is 5 and group key is 7 is written only if `_plans` contains 5 and `_groups`
        /// contains 7; otherwise it returns true with no database write and no progress report.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateSeniorTagTextStatus(SeniorTemplateSync.RecordSource row, DbConnection connection)
        {
            try
            {
                // The defaults are applied before filling, so any field the row lacks or that
                // fails to parse keeps its default value.
                MSeniorTagText item = new MSeniorTagText();
                Editor.BLL.EditorDB.BSeniorTagText.SetAddDefaultBase(this._taskCommand.Key, item);
                // FillSeniorTagText catches and logs its own exceptions, so a partly filled item
                // can reach the checks below.
                this.FillSeniorTagText(item, row);
                // Rows whose plan is not in the loaded plan set are treated as handled, not as
                // failures, so they do not count as errors to the caller.
                if (!this._plans.ContainsKey(item.PlanID))
                {
                    return true;
                }
                if (!this._groups.ContainsKey(item.GroupID))
                {
                    return true;
                }
                // The update command is built once per data type and stored in `_updateCommands`.
                // Later rows only rebind parameters, and the connection argument is ignored after
                // the first build.
                DbCommand command = null;
                if (this._updateCommands.ContainsKey(EDataType.SeniorTagText))
                {
                    command = this._updateCommands[EDataType.SeniorTagText];
                }
                else
                {
                    // The single WHERE clause compares the same name that FillSeniorTagText
                    // matches to set item.ID. The row's real ID is bound below before every
                    // execution.
                    List<Editor.Domain.SQL.Model.SqlWhere> wheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
                    Editor.Domain.SQL.Model.SqlWhere where = Editor.BLL.Factory.DalFactory.EditorDB.SeniorTagText.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), 0L);
                    wheres.Add(where);
                    // Only the two columns whose names FillSeniorTagText maps to OnlineStatus and
                    // Reason are updated; other columns of the stored record are left untouched.
                    string[] columns = new string[] { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948) };
                    command = Editor.BLL.Factory.DalFactory.EditorDB.SeniorTagText.GetUpdateCommand(connection, wheres, columns);
                    this._updateCommands[EDataType.SeniorTagText] = command;
                }
                // Parameters are rebound on the shared command for each row, so the command must
                // not be executed concurrently for two rows.
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorTagText.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), item.ID);
                // The status is cast to its underlying int value, so the column receives the
                // enum's number rather than its name.
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorTagText.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), (int)item.OnlineStatus);
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorTagText.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948), item.Reason);
                // The affected-row count is not checked; an ID that matches no record still
                // returns true.
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorTagText.ExecuteNonQuery(command);
                // The counters are passed as they stand; neither `_processedCount` nor
                // `_totalCount` is changed anywhere in this file.
                this._progressCallback(this._processedCount, this._totalCount, EDataType.SeniorTagText);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure in building, binding or executing the command, or in the callback,
                // ends here and is reported to the caller as false.
                LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(139196), ex);
                return false;
            }
        }

        /// <summary>
        /// Copies the row's fields into the model by matching each field's content string against
        /// five known names; unmatched names are ignored. If a name appears twice, the later field
        /// overwrites the earlier value. Errors are logged and swallowed, leaving the fields
        /// assigned so far in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillSeniorTagText(MSeniorTagText item, SeniorTemplateSync.RecordSource row)
        {
            try
            {
                // Field order does not matter because each branch assigns an independent property.
                foreach (App.Content.ContentItem field in row.GetFields())
                {
                    string name = field.GetContent();
                    // Fields whose content is null are skipped without an error.
                    if (null != name)
                    {
                        if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928))
                        {
                            // PlanID, GroupID and ID are all parsed from the field's Data text
                            // with MyConvert.ToLong.
                            item.PlanID = MyConvert.ToLong(field.Data);
                        }
                        else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910))
                        {
                            item.GroupID = MyConvert.ToLong(field.Data);
                        }
                        else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
                        {
                            item.ID = MyConvert.ToLong(field.Data);
                        }
                        else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
                        {
                            // The parser is told the data type so it can interpret the status text
                            // for this table. When it fails, OnlineStatus keeps the default set
                            // before filling.
                            if (this._statusParser.TryGetOnlineStatus(EDataType.SeniorTagText, field.Data, out EOnlineStatus status))
                            {
                                item.OnlineStatus = status;
                            }
                        }
                        else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948))
                        {
                            // Reason is copied as the raw Data string with no conversion or
                            // trimming.
                            item.Reason = field.Data;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure part-way through the loop leaves earlier fields set and later ones
                // unset; the caller still goes on to its plan and group checks.
                LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(139234), ex);
            }
        }

        /// <summary>
        /// Same flow as UpdateSeniorTagTextStatus, applied to the tag-abstract table. Skipped rows
        /// return true, and only exceptions yield false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateSeniorTagAbstractStatus(SeniorTemplateSync.RecordSource row, DbConnection connection)
        {
            try
            {
                // A new model per row keeps values from a previous row from leaking into this one.
                MSeniorTagAbstract item = new MSeniorTagAbstract();
                Editor.BLL.EditorDB.BSeniorTagAbstract.SetAddDefaultBase(this._taskCommand.Key, item);
                this.FillSeniorTagAbstract(item, row);
                // The plan and group filters run after filling, so they see the parsed PlanID and
                // GroupID, or the defaults if parsing failed.
                if (!this._plans.ContainsKey(item.PlanID))
                {
                    return true;
                }
                if (!this._groups.ContainsKey(item.GroupID))
                {
                    return true;
                }
                // The cache slot for SeniorTagAbstract is separate from the tag-text slot, so each
                // table gets its own command object.
                DbCommand command = null;
                if (this._updateCommands.ContainsKey(EDataType.SeniorTagAbstract))
                {
                    command = this._updateCommands[EDataType.SeniorTagAbstract];
                }
                else
                {
                    List<Editor.Domain.SQL.Model.SqlWhere> wheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
                    Editor.Domain.SQL.Model.SqlWhere where = Editor.BLL.Factory.DalFactory.EditorDB.SeniorTagAbstract.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), 0L);
                    wheres.Add(where);
                    string[] columns = new string[] { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948) };
                    command = Editor.BLL.Factory.DalFactory.EditorDB.SeniorTagAbstract.GetUpdateCommand(connection, wheres, columns);
                    this._updateCommands[EDataType.SeniorTagAbstract] = command;
                }
                // The ID, status and reason parameters use the same names the WHERE clause and
                // column list were built with. A mismatch would leave a parameter unbound.
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorTagAbstract.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), item.ID);
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorTagAbstract.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), (int)item.OnlineStatus);
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorTagAbstract.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948), item.Reason);
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorTagAbstract.ExecuteNonQuery(command);
                // Progress is reported only after a successful execution, never for skipped or
                // failed rows.
                this._progressCallback(this._processedCount, this._totalCount, EDataType.SeniorTagAbstract);
                return true;
            }
            catch (Exception ex)
            {
                // Logged with a message distinct from the tag-text case, so the failing table can
                // be told apart in the log.
                LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(139286), ex);
                return false;
            }
        }

        /// <summary>
        /// Mirrors FillSeniorTagText for the tag-abstract model, passing SeniorTagAbstract to the
        /// status parser. Duplicates overwrite, unknown names are ignored, and exceptions are
        /// logged and swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillSeniorTagAbstract(MSeniorTagAbstract item, SeniorTemplateSync.RecordSource row)
        {
            try
            {
                foreach (App.Content.ContentItem field in row.GetFields())
                {
                    string name = field.GetContent();
                    if (null != name)
                    {
                        if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928))
                        {
                            item.PlanID = MyConvert.ToLong(field.Data);
                        }
                        else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910))
                        {
                            item.GroupID = MyConvert.ToLong(field.Data);
                        }
                        else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
                        {
                            item.ID = MyConvert.ToLong(field.Data);
                        }
                        else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
                        {
                            // An unparsed status leaves the default, which is then written to the
                            // database as its int value.
                            if (this._statusParser.TryGetOnlineStatus(EDataType.SeniorTagAbstract, field.Data, out EOnlineStatus status))
                            {
                                item.OnlineStatus = status;
                            }
                        }
                        else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948))
                        {
                            item.Reason = field.Data;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(139332), ex);
            }
        }

        /// <summary>
        /// Same skip-or-update flow for the sub-chain table, with its own cached command and
        /// progress type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateSeniorSubChainStatus(SeniorTemplateSync.RecordSource row, DbConnection connection)
        {
            try
            {
                MSeniorSubChain item = new MSeniorSubChain();
                // This type receives SetAddDefault rather than the SetAddDefaultBase used for the
                // other four models, so its starting values come from that method.
                Editor.BLL.EditorDB.BSeniorSubChain.SetAddDefault(this._taskCommand.Key, item);
                this.FillSeniorSubChain(item, row);
                // As elsewhere, a missing plan or group means the row is passed over and true is
                // returned.
                if (!this._plans.ContainsKey(item.PlanID))
                {
                    return true;
                }
                if (!this._groups.ContainsKey(item.GroupID))
                {
                    return true;
                }
                DbCommand command = null;
                // The SeniorSubChain command is built on the first call and reused for every later
                // sub-chain row in this importer instance.
                if (this._updateCommands.ContainsKey(EDataType.SeniorSubChain))
                {
                    command = this._updateCommands[EDataType.SeniorSubChain];
                }
                else
                {
                    List<Editor.Domain.SQL.Model.SqlWhere> wheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
                    Editor.Domain.SQL.Model.SqlWhere where = Editor.BLL.Factory.DalFactory.EditorDB.SeniorSubChain.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), 0L);
                    wheres.Add(where);
                    string[] columns = new string[] { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948) };
                    command = Editor.BLL.Factory.DalFactory.EditorDB.SeniorSubChain.GetUpdateCommand(connection, wheres, columns);
                    this._updateCommands[EDataType.SeniorSubChain] = command;
                }
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorSubChain.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), item.ID);
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorSubChain.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), (int)item.OnlineStatus);
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorSubChain.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948), item.Reason);
                // The update runs immediately for each row; nothing here batches or groups the
                // writes.
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorSubChain.ExecuteNonQuery(command);
                this._progressCallback(this._processedCount, this._totalCount, EDataType.SeniorSubChain);
                return true;
            }
            catch (Exception ex)
            {
                // A false return means this row's update did not finish; the cached command stays
                // in place for later rows.
                LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(139392), ex);
                return false;
            }
        }

        /// <summary>
        /// Fills an MSeniorSubChain from the row using the same five field names and rules as the
        /// other Fill methods, with SeniorSubChain passed to the status parser.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillSeniorSubChain(MSeniorSubChain item, SeniorTemplateSync.RecordSource row)
        {
            try
            {
                foreach (App.Content.ContentItem field in row.GetFields())
                {
                    string name = field.GetContent();
                    if (null != name)
                    {
                        if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928))
                        {
                            item.PlanID = MyConvert.ToLong(field.Data);
                        }
                        else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910))
                        {
                            item.GroupID = MyConvert.ToLong(field.Data);
                        }
                        else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
                        {
                            item.ID = MyConvert.ToLong(field.Data);
                        }
                        else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
                        {
                            // The out variable is scoped to this branch, so a failed parse cannot
                            // affect any other field.
                            if (this._statusParser.TryGetOnlineStatus(EDataType.SeniorSubChain, field.Data, out EOnlineStatus status))
                            {
                                item.OnlineStatus = status;
                            }
                        }
                        else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948))
                        {
                            item.Reason = field.Data;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(139432), ex);
            }
        }

        /// <summary>
        /// Atlas version of the status update. The item is defaulted, filled, filtered by plan and
        /// group, then written through the cached SeniorAtlas command keyed by item.ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateSeniorAtlasStatus(SeniorTemplateSync.RecordSource row, DbConnection connection)
        {
            try
            {
                MSeniorAtlas item = new MSeniorAtlas();
                Editor.BLL.EditorDB.BSeniorAtlas.SetAddDefaultBase(this._taskCommand.Key, item);
                this.FillSeniorAtlas(item, row);
                // Both lookups use ContainsKey only; the values stored in `_plans` and `_groups`
                // are not read here.
                if (!this._plans.ContainsKey(item.PlanID))
                {
                    return true;
                }
                if (!this._groups.ContainsKey(item.GroupID))
                {
                    return true;
                }
                DbCommand command = null;
                // The first atlas row decides which connection the cached command uses for the
                // rest of the run.
                if (this._updateCommands.ContainsKey(EDataType.SeniorAtlas))
                {
                    command = this._updateCommands[EDataType.SeniorAtlas];
                }
                else
                {
                    List<Editor.Domain.SQL.Model.SqlWhere> wheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
                    Editor.Domain.SQL.Model.SqlWhere where = Editor.BLL.Factory.DalFactory.EditorDB.SeniorAtlas.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), 0L);
                    wheres.Add(where);
                    string[] columns = new string[] { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948) };
                    command = Editor.BLL.Factory.DalFactory.EditorDB.SeniorAtlas.GetUpdateCommand(connection, wheres, columns);
                    this._updateCommands[EDataType.SeniorAtlas] = command;
                }
                // item.ID is zero or another default if the row had no ID field, and that value is
                // bound as-is.
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorAtlas.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), item.ID);
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorAtlas.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), (int)item.OnlineStatus);
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorAtlas.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948), item.Reason);
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorAtlas.ExecuteNonQuery(command);
                // Reports SeniorAtlas as the current type together with the unchanged shared
                // counters.
                this._progressCallback(this._processedCount, this._totalCount, EDataType.SeniorAtlas);
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are converted to a false return so the caller can continue with other
                // rows.
                LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(139486), ex);
                return false;
            }
        }

        /// <summary>
        /// Populates MSeniorAtlas from the row's fields; status parsing is keyed to SeniorAtlas,
        /// and every other rule matches the other Fill methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillSeniorAtlas(MSeniorAtlas item, SeniorTemplateSync.RecordSource row)
        {
            try
            {
                foreach (App.Content.ContentItem field in row.GetFields())
                {
                    string name = field.GetContent();
                    if (null != name)
                    {
                        if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928))
                        {
                            item.PlanID = MyConvert.ToLong(field.Data);
                        }
                        else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910))
                        {
                            item.GroupID = MyConvert.ToLong(field.Data);
                        }
                        else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
                        {
                            item.ID = MyConvert.ToLong(field.Data);
                        }
                        else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
                        {
                            // Only a successful parse assigns OnlineStatus, so a bad status string
                            // is silent rather than an error.
                            if (this._statusParser.TryGetOnlineStatus(EDataType.SeniorAtlas, field.Data, out EOnlineStatus status))
                            {
                                item.OnlineStatus = status;
                            }
                        }
                        else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948))
                        {
                            item.Reason = field.Data;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logging here does not stop the update; the caller still decides from PlanID and
                // GroupID whether to write.
                LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(139520), ex);
            }
        }

        /// <summary>
        /// Status update for the navigation-supremacy table, with the same plan and group skip
        /// rule, cached command and true or false contract as the other four Update methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateSeniorNavigationSupremacyStatus(SeniorTemplateSync.RecordSource row, DbConnection connection)
        {
            try
            {
                MSeniorNavigationSupremacy item = new MSeniorNavigationSupremacy();
                Editor.BLL.EditorDB.BSeniorNavigationSupremacy.SetAddDefaultBase(this._taskCommand.Key, item);
                // The item is handed to sHHdt9T0RE along with the row before the plan and group
                // checks read item.PlanID and item.GroupID.
                this.sHHdt9T0RE(item, row);
                if (!this._plans.ContainsKey(item.PlanID))
                {
                    return true;
                }
                if (!this._groups.ContainsKey(item.GroupID))
                {
                    return true;
                }
                DbCommand command = null;
                // The cache key is SeniorNavigationSupremacy, so this table never shares a command
                // with the other four types.
                if (this._updateCommands.ContainsKey(EDataType.SeniorNavigationSupremacy))
                {
                    command = this._updateCommands[EDataType.SeniorNavigationSupremacy];
                }
                else
                {
                    List<Editor.Domain.SQL.Model.SqlWhere> wheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
                    Editor.Domain.SQL.Model.SqlWhere where = Editor.BLL.Factory.DalFactory.EditorDB.SeniorNavigationSupremacy.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), 0L);
                    wheres.Add(where);
                    string[] columns = new string[] { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948) };
                    command = Editor.BLL.Factory.DalFactory.EditorDB.SeniorNavigationSupremacy.GetUpdateCommand(connection, wheres, columns);
                    this._updateCommands[EDataType.SeniorNavigationSupremacy] = command;
                }
                // The three bindings must happen before ExecuteNonQuery, because the cached
                // command still holds the previous row's values until they are rebound.
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorNavigationSupremacy.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), item.ID);
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorNavigationSupremacy.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), (int)item.OnlineStatus);
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorNavigationSupremacy.SetParameter(command, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948), item.Reason);
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorNavigationSupremacy.ExecuteNonQuery(command);
                // Callback arguments are the current shared counts and this table's data type,
                // sent only after the write succeeds.
                this._progressCallback(this._processedCount, this._totalCount, EDataType.SeniorNavigationSupremacy);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one raised by sHHdt9T0RE or the callback, is logged and
                // reported as false.
                LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(139568), ex);
                return false;
            }
        }
    }
}

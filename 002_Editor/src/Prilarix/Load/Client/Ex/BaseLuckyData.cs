/*
 * Turns key/value content items into status updates for several record kinds: SeniorGolden,
 * SeniorAndroidMulti, SeniorBooth and SeniorBanner have full save paths, and SeniorImgLink has a
 * field mapper. Each Save method builds a fresh model through its matching Set method. It skips
 * the record unless both its PlanID and GroupID are keys of _plans and _groups. It then takes a
 * parameterized UPDATE from _updateCommands, keyed by EDataType, or builds and caches one on first
 * use. It binds ID, OnlineStatus and Reason, executes the command and calls ReportProgress. Set
 * methods log and swallow their own exceptions, while Save methods turn any exception into a false
 * return.
 */
using App.Logging;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Prilarix.Common.Base;
using Prilarix.Common.Extensions;
using Pro.Common;
using Prilarix.Common.CommEnum;
using Prilarix.Common.ProStore;
using Prilarix.Load.Client.BLL;
using Prilarix.Load.DesignName;
using Prilarix.Load.Plus.Model;
namespace Prilarix.Load.Client.Ex
{
	internal partial class BaseLuckyData
	{
        /// <summary>
        /// Copies fields from dom into mItem by matching each item's Key. Unmatched keys are
        /// ignored, and a repeated key overwrites the earlier value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetSeniorImgLink(MSeniorImgLink mItem, MContentItemCollection dom)
        {
            try
            {
                // Items are handled in order, so an exception partway through leaves earlier
                // fields set and later ones at their defaults.
                foreach (MContentItem item in dom.GetContentItem())
                {
                    var mKey = item.Key;
                    switch (mKey)
                    {
                        case "PlanID":
                            // In the Save methods shown, PlanID and GroupID decide whether a
                            // record is written at all, because both must be found in the loaded
                            // plan and group maps.
                            mItem.PlanID = MyConvert.ToLong(item.Data);
                            break;
                        case "GroupID":
                            mItem.GroupID = MyConvert.ToLong(item.Data);
                            break;
                        case "ID":
                            mItem.ID = MyConvert.ToLong(item.Data);
                            break;
                        case "OnlineStatus":
                            // When the parser rejects the text, continue moves to the next item
                            // and OnlineStatus keeps its current value rather than receiving a
                            // partial result.
                            if (!_statusParser.ConvertType(EDataType.SeniorImgLink, item.Data, out EOnlineStatus mtraOnlineStatus))
                                continue;
                            mItem.OnlineStatus = mtraOnlineStatus;
                            break;
                        case "Reason":
                            // Reason is copied as given, with no conversion.
                            mItem.Reason = item.Data;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the caller goes on with a partly filled
                // model.
                LogContext.GetLogger().Print.Error(ex);
            }

        }
         
        /// <summary>
        /// Returns true both when the row was written and when the record was skipped. Only a
        /// caught exception yields false, so false means a failure and not a filtered record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveSeniorGolden(MContentItemCollection dtoData, DbConnection dbConn)
        {
            try
            {
                MSeniorGolden mItem = new MSeniorGolden();
                // Set swallows its own errors, so a malformed item can leave PlanID or GroupID at
                // the default. That record then fails the lookups below unless that value is a
                // loaded key.
                SetSeniorGolden(mItem, dtoData);
                // A record for an unloaded plan or group is dropped without touching the database
                // or calling ReportProgress.
                if (!_plans.ContainsKey(mItem.PlanID))
                {
                    return true;
                }
                if (!_groups.ContainsKey(mItem.GroupID))
                {
                    return true;
                }
                // The command is built once per EDataType and then reused, with only its parameter
                // values changed per record. It stays tied to the dbConn of the first call, so
                // callers must keep passing the same connection.
                DbCommand mDbCommand = null;
                if (_updateCommands.ContainsKey(EDataType.SeniorGolden))
                {
                    mDbCommand = _updateCommands[EDataType.SeniorGolden];
                }
                else
                {
                    List<SqlWhere> mFilter = new List<SqlWhere>();
                    // The 0L given to the ID filter is replaced for each record by the
                    // SetParameter call on "ID" below, before execution.
                    SqlWhere mSqlWhere = DalFactory.EditorDB.SeniorGolden.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L);
                    mFilter.Add(mSqlWhere);
                    // Only OnlineStatus and Reason are written; all other columns of the matched
                    // row are left as they are.
                    mDbCommand = DalFactory.EditorDB.SeniorGolden.GetUpdateCommand(dbConn, mFilter, new string[] { "OnlineStatus", "Reason" });
                    _updateCommands[EDataType.SeniorGolden] = mDbCommand;
                }
                DalFactory.EditorDB.SeniorGolden.SetParameter(mDbCommand, "ID", mItem.ID);
                // The enum is bound as its int value, so the stored number follows the
                // EOnlineStatus member values.
                DalFactory.EditorDB.SeniorGolden.SetParameter(mDbCommand, "OnlineStatus", (int)mItem.OnlineStatus);
                DalFactory.EditorDB.SeniorGolden.SetParameter(mDbCommand, "Reason", mItem.Reason);
                // The affected-row count is not checked, so an ID that matches no row still ends
                // in true.
                DalFactory.EditorDB.SeniorGolden.ExecuteNonQuery(mDbCommand);
                // _processedCount and _totalCount are passed as they stand; this method never
                // changes either of them.
                ReportProgress(_processedCount, _totalCount, EDataType.SeniorGolden);
                return true;
            }
            catch (Exception ex)
            {
                // This catch covers the lookups, command building, parameter binding and
                // execution, since Set already handles its own exceptions.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }

        }

        /// <summary>
        /// Same key mapping as SetSeniorImgLink, except that status text is converted under
        /// EDataType.SeniorGolden.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetSeniorGolden(MSeniorGolden mItem, MContentItemCollection dom)
        {
            try
            {
                foreach (MContentItem item in dom.GetContentItem())
                {
                    var mKey = item.Key;
                    switch (mKey)
                    {
                        case "PlanID":
                            mItem.PlanID = MyConvert.ToLong(item.Data);
                            break;
                        case "GroupID":
                            mItem.GroupID = MyConvert.ToLong(item.Data);
                            break;
                        case "ID":
                            mItem.ID = MyConvert.ToLong(item.Data);
                            break;
                        case "OnlineStatus":
                            // A rejected status skips only this item; the remaining keys are still
                            // applied.
                            if (!_statusParser.ConvertType(EDataType.SeniorGolden, item.Data, out EOnlineStatus mtraOnlineStatus))
                                continue;
                            mItem.OnlineStatus = mtraOnlineStatus;
                            break;
                        case "Reason":
                            mItem.Reason = item.Data;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }

        }

        /// <summary>
        /// Same flow as SaveSeniorGolden, using the SeniorAndroidMulti DAL and its own cached
        /// command slot in _updateCommands.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveSeniorAndroidMulti(MContentItemCollection dtoData, DbConnection dbConn)
        {
            try
            {
                MSeniorAndroidMulti mItem = new MSeniorAndroidMulti();
                SetSeniorAndroidMulti(mItem, dtoData);
                // Skipped records still return true, so a caller that counts false results counts
                // only exceptions.
                if (!_plans.ContainsKey(mItem.PlanID))
                {
                    return true;
                }
                if (!_groups.ContainsKey(mItem.GroupID))
                {
                    return true;
                }
                DbCommand mDbCommand = null;
                // Each EDataType has its own cache entry, so this command is never shared with
                // other record kinds.
                if (_updateCommands.ContainsKey(EDataType.SeniorAndroidMulti))
                {
                    mDbCommand = _updateCommands[EDataType.SeniorAndroidMulti];
                }
                else
                {
                    List<SqlWhere> mFilter = new List<SqlWhere>();
                    SqlWhere mSqlWhere = DalFactory.EditorDB.SeniorAndroidMulti.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L);
                    mFilter.Add(mSqlWhere);
                    // The column list must stay in step with the SetParameter names below, because
                    // the binding is done by name.
                    mDbCommand = DalFactory.EditorDB.SeniorAndroidMulti.GetUpdateCommand(dbConn, mFilter, new string[] { "OnlineStatus", "Reason" });
                    _updateCommands[EDataType.SeniorAndroidMulti] = mDbCommand;
                }
                DalFactory.EditorDB.SeniorAndroidMulti.SetParameter(mDbCommand, "ID", mItem.ID);
                DalFactory.EditorDB.SeniorAndroidMulti.SetParameter(mDbCommand, "OnlineStatus", (int)mItem.OnlineStatus);
                DalFactory.EditorDB.SeniorAndroidMulti.SetParameter(mDbCommand, "Reason", mItem.Reason);
                DalFactory.EditorDB.SeniorAndroidMulti.ExecuteNonQuery(mDbCommand);
                // Progress is reported only after a successful execute, so rows that throw or are
                // filtered out produce no report here.
                ReportProgress(_processedCount, _totalCount, EDataType.SeniorAndroidMulti);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }

        }

        /// <summary>
        /// Maps PlanID, GroupID, ID, OnlineStatus and Reason. Status conversion is keyed by
        /// EDataType.SeniorAndroidMulti.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetSeniorAndroidMulti(MSeniorAndroidMulti mItem, MContentItemCollection dom)
        {
            try
            {
                foreach (MContentItem item in dom.GetContentItem())
                {
                    var mKey = item.Key;
                    switch (mKey)
                    {
                        case "PlanID":
                            mItem.PlanID = MyConvert.ToLong(item.Data);
                            break;
                        case "GroupID":
                            mItem.GroupID = MyConvert.ToLong(item.Data);
                            break;
                        case "ID":
                            mItem.ID = MyConvert.ToLong(item.Data);
                            break;
                        case "OnlineStatus":
                            // If conversion fails, OnlineStatus keeps the model's default, and
                            // that default value is what the save writes to the row.
                            if (!_statusParser.ConvertType(EDataType.SeniorAndroidMulti, item.Data, out EOnlineStatus mtraOnlineStatus))
                                continue;
                            mItem.OnlineStatus = mtraOnlineStatus;
                            break;
                        case "Reason":
                            mItem.Reason = item.Data;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }

        }

        /// <summary>
        /// Same flow as the other Save methods, for SeniorBooth: build the model, filter by plan
        /// and group, take the cached or new update, bind, execute, report.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveSeniorBooth(MContentItemCollection dtoData, DbConnection dbConn)
        {
            try
            {
                MSeniorBooth mItem = new MSeniorBooth();
                SetSeniorBooth(mItem, dtoData);
                // The plan check runs first; a record must pass both checks before any database
                // work starts.
                if (!_plans.ContainsKey(mItem.PlanID))
                {
                    return true;
                }
                if (!_groups.ContainsKey(mItem.GroupID))
                {
                    return true;
                }
                DbCommand mDbCommand = null;
                if (_updateCommands.ContainsKey(EDataType.SeniorBooth))
                {
                    mDbCommand = _updateCommands[EDataType.SeniorBooth];
                }
                else
                {
                    List<SqlWhere> mFilter = new List<SqlWhere>();
                    SqlWhere mSqlWhere = DalFactory.EditorDB.SeniorBooth.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L);
                    mFilter.Add(mSqlWhere);
                    mDbCommand = DalFactory.EditorDB.SeniorBooth.GetUpdateCommand(dbConn, mFilter, new string[] { "OnlineStatus", "Reason" });
                    // Storing the command here means later SeniorBooth records skip the filter and
                    // command building.
                    _updateCommands[EDataType.SeniorBooth] = mDbCommand;
                }
                DalFactory.EditorDB.SeniorBooth.SetParameter(mDbCommand, "ID", mItem.ID);
                DalFactory.EditorDB.SeniorBooth.SetParameter(mDbCommand, "OnlineStatus", (int)mItem.OnlineStatus);
                DalFactory.EditorDB.SeniorBooth.SetParameter(mDbCommand, "Reason", mItem.Reason);
                // One round trip per record; any database error goes to the catch and gives false.
                DalFactory.EditorDB.SeniorBooth.ExecuteNonQuery(mDbCommand);
                ReportProgress(_processedCount, _totalCount, EDataType.SeniorBooth);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }

        }

        /// <summary>
        /// Field mapper for SeniorBooth. Keys are matched case-sensitively against exact strings,
        /// so "planid" would be ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetSeniorBooth(MSeniorBooth mItem, MContentItemCollection dom)
        {
            try
            {
                foreach (MContentItem item in dom.GetContentItem())
                {
                    var mKey = item.Key;
                    switch (mKey)
                    {
                        case "PlanID":
                            mItem.PlanID = MyConvert.ToLong(item.Data);
                            break;
                        case "GroupID":
                            mItem.GroupID = MyConvert.ToLong(item.Data);
                            break;
                        case "ID":
                            mItem.ID = MyConvert.ToLong(item.Data);
                            break;
                        case "OnlineStatus":
                            // The out value is used only when ConvertType returns true.
                            if (!_statusParser.ConvertType(EDataType.SeniorBooth, item.Data, out EOnlineStatus mtraOnlineStatus))
                                continue;
                            mItem.OnlineStatus = mtraOnlineStatus;
                            break;
                        case "Reason":
                            mItem.Reason = item.Data;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed here, so SaveSeniorBooth still runs its plan and group
                // checks on whatever fields were set.
                LogContext.GetLogger().Print.Error(ex);
            }

        }

        /// <summary>
        /// Same flow as the other Save methods, for SeniorBanner, with its own cached update
        /// command.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveSeniorBanner(MContentItemCollection dtoData, DbConnection dbConn)
        {
            try
            {
                MSeniorBanner mItem = new MSeniorBanner();
                SetSeniorBanner(mItem, dtoData);
                // An unmatched PlanID or GroupID gives true with no write and no progress call.
                if (!_plans.ContainsKey(mItem.PlanID))
                {
                    return true;
                }
                if (!_groups.ContainsKey(mItem.GroupID))
                {
                    return true;
                }
                DbCommand mDbCommand = null;
                if (_updateCommands.ContainsKey(EDataType.SeniorBanner))
                {
                    mDbCommand = _updateCommands[EDataType.SeniorBanner];
                }
                else
                {
                    List<SqlWhere> mFilter = new List<SqlWhere>();
                    SqlWhere mSqlWhere = DalFactory.EditorDB.SeniorBanner.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L);
                    mFilter.Add(mSqlWhere);
                    // Built once per process of this object for SeniorBanner; the WHERE clause
                    // matches on ID alone.
                    mDbCommand = DalFactory.EditorDB.SeniorBanner.GetUpdateCommand(dbConn, mFilter, new string[] { "OnlineStatus", "Reason" });
                    _updateCommands[EDataType.SeniorBanner] = mDbCommand;
                }
                DalFactory.EditorDB.SeniorBanner.SetParameter(mDbCommand, "ID", mItem.ID);
                DalFactory.EditorDB.SeniorBanner.SetParameter(mDbCommand, "OnlineStatus", (int)mItem.OnlineStatus);
                // A null Reason from the model is handed to SetParameter as is; no substitution
                // happens here.
                DalFactory.EditorDB.SeniorBanner.SetParameter(mDbCommand, "Reason", mItem.Reason);
                DalFactory.EditorDB.SeniorBanner.ExecuteNonQuery(mDbCommand);
                ReportProgress(_processedCount, _totalCount, EDataType.SeniorBanner);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }

        }

        /// <summary>
        /// Field mapper for SeniorBanner, matching the other Set methods except for the EDataType
        /// passed to the status parser.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetSeniorBanner(MSeniorBanner mItem, MContentItemCollection dom)
        {
            try
            {
                foreach (MContentItem item in dom.GetContentItem())
                {
                    var mKey = item.Key;
                    switch (mKey)
                    {
                        case "PlanID":
                            mItem.PlanID = MyConvert.ToLong(item.Data);
                            break;
                        case "GroupID":
                            mItem.GroupID = MyConvert.ToLong(item.Data);
                            break;
                        case "ID":
                            mItem.ID = MyConvert.ToLong(item.Data);
                            break;
                        case "OnlineStatus":
                            // A rejected status text leaves OnlineStatus unchanged, and the loop
                            // goes on to the next item.
                            if (!_statusParser.ConvertType(EDataType.SeniorBanner, item.Data, out EOnlineStatus mtraOnlineStatus))
                                continue;
                            mItem.OnlineStatus = mtraOnlineStatus;
                            break;
                        case "Reason":
                            mItem.Reason = item.Data;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the caller cannot tell a partly filled model
                // from a complete one.
                LogContext.GetLogger().Print.Error(ex);
            }

        }
	}
}

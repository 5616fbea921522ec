/*
 * Static data-access helpers for the phone table. Every method goes through the shared phoneAccess
 * object, which builds the SQL command for a connection, binds MPhone values or a single column
 * value, and runs it. Writes build one command per call, rebind its parameters for each model and
 * add up the affected rows. Reads turn each reader row into an MPhone through ReaderToModel,
 * filling either all nineteen fields or only the requested columns. Most methods catch their own
 * exceptions, log them and return a sentinel (-1 for writes, null or 0 for reads), so callers must
 * check results rather than catch. GetListUnion and GetListFull open a connection from a DBKey and
 * share ReadUnionList, which adds plan and group names and, for the full list, report figures.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.DalInterface.Basic;
using App.Logging;

namespace Editor.BLL.EditorDB
{
	/// <summary>
	/// 联系电话表业务处理
	/// </summary>
    public partial class BPhone
    {
        #region Common Operate

        /// <summary>
        /// The single accessor used by every method here. The static initializer runs once when the
        /// class is first used, so all calls share the command-building and execution logic it
        /// supplies.
        /// </summary>
        private static IPhone phoneAccess = Editor.BLL.Factory.DalFactory.EditorDB.Phone;
        /// <summary>
        /// Returns the total rows affected across the list. An empty list gives 0. A null list or
        /// any failed row gives -1, even if earlier rows were already written, so -1 does not say
        /// how many rows succeeded.
        /// </summary>
        public static int Insert(DbConnection aConn, List<MPhone> aList)
        {
            try
            {
                int col = 0;
                // One command is built up front and reused. Each pass only rebinds its parameters
                // from the next model, so rows are written one statement at a time in list order.
                var InsertCommand = phoneAccess.GetInsertCommand(aConn);
                foreach (MPhone Info in aList)
                {
                    phoneAccess.SetParameter(InsertCommand, Info);
                    int lResult = phoneAccess.ExecuteNonQuery(InsertCommand);
                    col += lResult;
                }
                return col;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return -1;
            }
        }
        /// <summary>
        /// Same flow as Insert but with the replace command from phoneAccess. The result is the sum
        /// of the affected-row counts, so 3 models each reporting 1 give 3, and any exception gives
        /// -1.
        /// </summary>
        public static int Replace(DbConnection aConn, List<MPhone> aList)
        {
            try
            {
                int col = 0;
                var ReplaceCommand = phoneAccess.GetReplaceCommand(aConn);
                foreach (MPhone Info in aList)
                {
                    phoneAccess.SetParameter(ReplaceCommand, Info);
                    int lResult = phoneAccess.ExecuteNonQuery(ReplaceCommand);
                    col += lResult;
                }
                return col;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return -1;
            }
        }
        /// <summary>
        /// Removes the rows matching aWheres in a single statement and returns its affected-row
        /// count, or -1 when building or running the command throws.
        /// </summary>
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                var DeleteCommand = phoneAccess.GetDeleteCommand(aConn, aWheres);
                return phoneAccess.ExecuteNonQuery(DeleteCommand);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return -1;
            }
        }
        /// <summary>
        /// Every model is applied under the same aWheres filter, and only the columns named in
        /// aValueColumns are bound from each one. For example, two models against a filter matching
        /// 3 rows run two statements and return 6 if each reports 3. A later model overwrites what
        /// an earlier one set on those rows.
        /// </summary>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MPhone> aValueList, params string[] aValueColumns)
        {
            try
            {
                int col = 0;
                var UpdateCommand = phoneAccess.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (MPhone lValue in aValueList)
                {
                    phoneAccess.SetParameter(UpdateCommand, lValue, aValueColumns);
                    var lResult = phoneAccess.ExecuteNonQuery(UpdateCommand);
                    col += lResult;
                }
                return col;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return -1;
            }
        }
        /// <summary>
        /// Sets one column to aValue on the rows matching aWheres. The same column name is used
        /// both to build the command and to bind the value, so the two always agree.
        /// </summary>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                var UpdateCommand = phoneAccess.GetUpdateCommand(aConn, aWheres, aValueColumn);
                phoneAccess.SetParameter(UpdateCommand, aValueColumn, aValue);
                return phoneAccess.ExecuteNonQuery(UpdateCommand);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return -1;
            }
        }

        /// <summary>
        /// Builds the UUID filter from the given list. One UUID gives an equality test and several
        /// give a contain test. For example, [7] becomes UUID = 7 and [7, 9] becomes a contain test
        /// over both. A null or empty list updates no row and returns 0.
        /// </summary>
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                List<SqlWhere> lSqlWheres = new List<SqlWhere>();
                if(aIndexs != null && aIndexs.Count > 0)
                {
                    if (aIndexs.Count == 1)
                    {
                        // A single UUID is matched with an equality test on the only element of
                        // the list.
                        var FiledWhere = phoneAccess.GetWhereEqual(ESqlConnectionSign.None, MPhone.EqualsField.UUID, aIndexs[0]);
                        lSqlWheres.Add(FiledWhere);
                    }
                    else
                    {
                        // The whole list goes to the contain test as one filter, so every listed
                        // UUID is covered by a single statement.
                        var FiledWhere = phoneAccess.GetWhereContain(ESqlConnectionSign.None, MPhone.EqualsField.UUID, aIndexs);
                        lSqlWheres.Add(FiledWhere);
                    }
                }
                else
                {
                    return 0;
                }
                // The filter is passed in when the command is created, and only the new value is
                // bound afterward.
                var UpdateCommand = phoneAccess.GetUpdateCommand(aConn, lSqlWheres, aValueColumn);
                phoneAccess.SetParameter(UpdateCommand, aValueColumn, aValue);
                return phoneAccess.ExecuteNonQuery(UpdateCommand);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return -1;
            }
        }

        /// <summary>
        /// Single-UUID form: builds an equality filter on UUID and updates aValueColumn on that
        /// row. Returns the count reported by phoneAccess, or -1 on an exception.
        /// </summary>
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> lSqlWheres = new List<SqlWhere>();
                var FiledWhere = phoneAccess.GetWhereEqual(ESqlConnectionSign.None, MPhone.EqualsField.UUID, aIndex);
                lSqlWheres.Add(FiledWhere);
                var UpdateCommand = phoneAccess.GetUpdateCommand(aConn, lSqlWheres, aValueColumn);
                phoneAccess.SetParameter(UpdateCommand, aValueColumn, aValue);
                return phoneAccess.ExecuteNonQuery(UpdateCommand);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return -1;
            }
        }
        /// <summary>
        /// Returns the first row with the given UUID, filled from aColumns, or from all fields when
        /// none are given. Returns null when no row matches, when the reader is null, or when an
        /// exception occurs.
        /// </summary>
        public static MPhone GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> lSqlWheres = new List<SqlWhere>();
                var FiledWhere = phoneAccess.GetWhereEqual(ESqlConnectionSign.None, MPhone.EqualsField.UUID, aUUID);
                lSqlWheres.Add(FiledWhere);

                List<MPhone> lList = new List<MPhone>();
                var SelectCommand = phoneAccess.GetSelectCommand(aConn, lSqlWheres, null, null, aColumns);
                using (var reader = phoneAccess.ExecuteReader(SelectCommand))
                {
                    // A null reader from phoneAccess is treated the same as an empty result.
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MPhone Info = new MPhone();
                            ReaderToModel(reader, Info, aColumns);
                            lList.Add(Info);
                            // Stops after the first row, so any further rows sharing the UUID are
                            // ignored.
                            break;
                        }
                    }
                }
                if(lList.Count > 0)
                { return lList[0]; }
                else { return null; }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // Count(*) is passed in place of a column name so the select yields the row count
                // instead of table columns.
                SqlColumn[] lColumns = new SqlColumn[]
                {
                     new SqlColumn() { ColumnName = "Count(*)"}
                };
                var SelectCommand = phoneAccess.GetSelectCommand(aConn, aWheres, null, null, lColumns);
                return Pro.Common.MyConvert.ToInt(phoneAccess.ExecuteScalar(SelectCommand));
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // Errors return 0, which a caller cannot tell apart from a filter that matched no
                // rows.
                return 0;
            }
        }
        /// <summary>
        /// Reads every matching row into a new MPhone. A null reader or no rows gives an empty
        /// list, while an exception gives null, so callers should check for both.
        /// </summary>
        public static List<MPhone> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MPhone> lList = new List<MPhone>();

                var SelectCommand = phoneAccess.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (var reader = phoneAccess.ExecuteReader(SelectCommand))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MPhone Info = new MPhone();
                            ReaderToModel(reader, Info, aColumns);
                            lList.Add(Info);
                        }
                    }
                }
                return lList;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// Returns whatever phoneAccess.ExecuteScalar yields for the built select, or null on an
        /// exception, so a null result can mean either.
        /// </summary>
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                var SelectCommand = phoneAccess.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                return phoneAccess.ExecuteScalar(SelectCommand);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// Hands the open reader to aCallback once, and the reader is disposed when the callback
        /// returns, so the callback must finish reading inside the call. Exceptions thrown by the
        /// callback are caught and logged here and never reach the caller.
        /// </summary>
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                var SelectCommand = phoneAccess.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);

                using (var reader = phoneAccess.ExecuteReader(SelectCommand))
                {
                    if(reader != null)
                    {
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return;
            }
        }

        /// <summary>
        /// Same as the other overload but runs a command built elsewhere. ReadUnionList uses it for
        /// the union and full selects.
        /// </summary>
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (var reader = phoneAccess.ExecuteReader(_Comm))
                {
                    if (reader != null)
                    {
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return;
            }
        }

        /// <summary>
        /// Copies reader values into aTargetModel through its SqlSet methods. With no columns it
        /// reads all nineteen fields by name, so the result set must contain each of them. With
        /// columns given, it reads only those names.
        /// </summary>
        public static void ReaderToModel(DbDataReader aReader, MPhone aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                if (aTargetModel == null) { return; }
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SqlSetUUID(aReader[MPhone.EqualsField.UUID]);
                    aTargetModel.SqlSetID(aReader[MPhone.EqualsField.ID]);
                    aTargetModel.SqlSetPlanUUID(aReader[MPhone.EqualsField.PlanUUID]);
                    aTargetModel.SqlSetPlanID(aReader[MPhone.EqualsField.PlanID]);
                    aTargetModel.SqlSetGroupUUID(aReader[MPhone.EqualsField.GroupUUID]);
                    aTargetModel.SqlSetGroupID(aReader[MPhone.EqualsField.GroupID]);
                    aTargetModel.SqlSetConflictsStatus(aReader[MPhone.EqualsField.ConflictsStatus]);
                    aTargetModel.SqlSetRepeatStatus(aReader[MPhone.EqualsField.RepeatStatus]);
                    aTargetModel.SqlSetOnlineStatus(aReader[MPhone.EqualsField.OnlineStatus]);
                    aTargetModel.SqlSetLocalStatus(aReader[MPhone.EqualsField.LocalStatus]);
                    aTargetModel.SqlSetTag(aReader[MPhone.EqualsField.Tag]);
                    aTargetModel.SqlSetTagBak(aReader[MPhone.EqualsField.TagBak]);
                    aTargetModel.SqlSetNum(aReader[MPhone.EqualsField.Num]);
                    aTargetModel.SqlSetNumBak(aReader[MPhone.EqualsField.NumBak]);
                    aTargetModel.SqlSetPause(aReader[MPhone.EqualsField.Pause]);
                    aTargetModel.SqlSetPauseBak(aReader[MPhone.EqualsField.PauseBak]);
                    aTargetModel.SqlSetRepeat(aReader[MPhone.EqualsField.Repeat]);
                    aTargetModel.SqlSetRepeatBak(aReader[MPhone.EqualsField.RepeatBak]);
                    aTargetModel.SqlSetLastUpdateTime(aReader[MPhone.EqualsField.LastUpdateTime]);
                }
                else
                {
                    foreach (var lColumn in aColumns)
                    {
                        object lValue = null;
                        // The value is read before the switch, so a listed name missing from the
                        // result set throws, while names with no matching case are read and then
                        // ignored.
                        lValue = aReader[lColumn.ColumnName];
                        switch (lColumn.ColumnName)
                        {
                            case MPhone.EqualsField.UUID:
                                aTargetModel.SqlSetUUID(lValue);
                                break;
                            case MPhone.EqualsField.ID:
                                aTargetModel.SqlSetID(lValue);
                                break;
                            case MPhone.EqualsField.PlanUUID:
                                aTargetModel.SqlSetPlanUUID(lValue);
                                break;
                            case MPhone.EqualsField.PlanID:
                                aTargetModel.SqlSetPlanID(lValue);
                                break;
                            case MPhone.EqualsField.GroupUUID:
                                aTargetModel.SqlSetGroupUUID(lValue);
                                break;
                            case MPhone.EqualsField.GroupID:
                                aTargetModel.SqlSetGroupID(lValue);
                                break;
                            case MPhone.EqualsField.ConflictsStatus:
                                aTargetModel.SqlSetConflictsStatus(lValue);
                                break;
                            case MPhone.EqualsField.RepeatStatus:
                                aTargetModel.SqlSetRepeatStatus(lValue);
                                break;
                            case MPhone.EqualsField.OnlineStatus:
                                aTargetModel.SqlSetOnlineStatus(lValue);
                                break;
                            case MPhone.EqualsField.LocalStatus:
                                aTargetModel.SqlSetLocalStatus(lValue);
                                break;
                            case MPhone.EqualsField.Tag:
                                aTargetModel.SqlSetTag(lValue);
                                break;
                            case MPhone.EqualsField.TagBak:
                                aTargetModel.SqlSetTagBak(lValue);
                                break;
                            case MPhone.EqualsField.Num:
                                aTargetModel.SqlSetNum(lValue);
                                break;
                            case MPhone.EqualsField.NumBak:
                                aTargetModel.SqlSetNumBak(lValue);
                                break;
                            case MPhone.EqualsField.Pause:
                                aTargetModel.SqlSetPause(lValue);
                                break;
                            case MPhone.EqualsField.PauseBak:
                                aTargetModel.SqlSetPauseBak(lValue);
                                break;
                            case MPhone.EqualsField.Repeat:
                                aTargetModel.SqlSetRepeat(lValue);
                                break;
                            case MPhone.EqualsField.RepeatBak:
                                aTargetModel.SqlSetRepeatBak(lValue);
                                break;
                            case MPhone.EqualsField.LastUpdateTime:
                                aTargetModel.SqlSetLastUpdateTime(lValue);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so the model keeps whatever fields were set
                // before the failure and the caller is not told.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion Common Operate

        #region Logic Customer
        /// <summary>
        /// Prepares a new MPhone for insertion: a fresh UUID from the GUID factory for the key, ID
        /// and both status counters at 0, no online status, an empty local status, default tags and
        /// the local current time. The number, pause, repeat, plan and group fields are left as the
        /// caller set them. A null source is ignored.
        /// </summary>
        public static void SetAddDefaultBase(Editor.Domain.Common.DBKey aKey, MPhone aSource)
        {
            try
            {
                if (aSource != null)
                {
                    aSource.UUID = Editor.BLL.Factory.GuidFactory.GetGuid(aKey);
                    aSource.ID = 0;
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    aSource.OnlineStatus = Domain.CommEnum.EOnlineStatus.None;
                    aSource.LocalStatus = System.String.Empty;
                    aSource.Tag = Domain.CommEnum.ETagType.Default;
                    aSource.TagBak = Domain.CommEnum.ETagType.Default;
                    aSource.LastUpdateTime = System.DateTime.Now;
                }
            }
            catch (System.Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }
        #endregion Logic Customer

        /// <summary>
        /// 联合列表: the phones with their plan and group names (PName, GName); null on an error.
        /// </summary>
        public static List<MPhone> GetListUnion(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            DbConnection lConn = Editor.BLL.Factory.DalFactory.DBManager.DBConn.GetConn(aKey);
            // The command is built as an argument before the try block in ReadUnionList runs, so
            // an exception from GetConn or from command creation reaches the caller instead of
            // being turned into null.
            return ReadUnionList(phoneAccess.GetSelectUnionCommand(lConn, aWheres, aSorts, aGroups, aColumns), false, aColumns);
        }

        /// <summary>
        /// 全部列表: the union list with each phone's report figures over the filter's dates and
        /// device type; null on an error.
        /// </summary>
        public static List<MPhone> GetListFull(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, Editor.Domain.Common.Report.GridReportFilter aFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            DbConnection lConn = Editor.BLL.Factory.DalFactory.DBManager.DBConn.GetConn(aKey);
            // aFilter is dereferenced here, outside any try, so a null filter throws to the
            // caller. Its start date, end date and device type feed the full command.
            return ReadUnionList(phoneAccess.GetSelectFullCommand(lConn, aFilter.StartDate, aFilter.EndDate, aFilter.DeviceType, aWheres, aSorts, aGroups, aColumns), true, aColumns);
        }

        /// <summary>
        /// Runs a union or full select and maps each row to an MPhone with plan and group names.
        /// When aWithReport is true it also copies the five report figures.
        /// </summary>
        private static List<MPhone> ReadUnionList(DbCommand aCommand, bool aWithReport, SqlColumn[] aColumns)
        {
            try
            {
                List<MPhone> lList = new List<MPhone>();
                // PName and GName are dropped from the column list before ReaderToModel because
                // they are set separately below. If nothing is left, ReaderToModel reads all
                // nineteen fields. For example, [UUID, PName] becomes [UUID], while [PName] alone
                // or a null list becomes empty.
                SqlColumn[] lColumns = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(aColumns ?? new SqlColumn[0], c => c.ColumnName != JW_Phone.PName && c.ColumnName != JW_Phone.GName));
                // Row errors are caught inside GetDataReader, not here, so a failure partway
                // through is logged and the rows read so far are returned rather than null.
                GetDataReader(aCommand, aReader =>
                {
                    while (aReader.Read())
                    {
                        MPhone lModel = new MPhone();
                        ReaderToModel(aReader, lModel, lColumns);
                        // ToString turns a database null into an empty string, so a null plan or
                        // group name becomes an empty name instead of failing.
                        lModel.PName = aReader[JW_Phone.PName].ToString();
                        lModel.GName = aReader[JW_Phone.GName].ToString();
                        if (aWithReport)
                        {
                            // Read only when aWithReport is true, as GetListFull requests.
                            // GetListUnion passes false, so these columns are never looked up in
                            // its result.
                            lModel.RImpression = Pro.Common.MyConvert.ToLong(aReader[JW_ReportPhone.RImpression]);
                            lModel.RClick = Pro.Common.MyConvert.ToLong(aReader[JW_ReportPhone.RClick]);
                            lModel.RCost = Pro.Common.MyConvert.ToDouble(aReader[JW_ReportPhone.RCost]);
                            lModel.RCpc = Pro.Common.MyConvert.ToDouble(aReader[JW_ReportPhone.RCpc]);
                            lModel.RCtr = Pro.Common.MyConvert.ToDouble(aReader[JW_ReportPhone.RCtr]);
                        }
                        lList.Add(lModel);
                    }
                });
                return lList;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }
    }

}

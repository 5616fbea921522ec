/*
 * Builds SQLite commands and query objects for the table named by JW_Tag.TableName, inheriting
 * helpers from DBasic. Each command builder assembles its text in a StringBuilder from numbered
 * StringTable entries and the table name, gathers SQLiteParameter objects in a list, and returns
 * an unexecuted SQLiteCommand bound to the given connection. Execution and disposal are left to
 * the caller. The only exception to this pattern is the early return in GetUpdateCommand.
 * Condition, sort, group and column objects come from the GetWhere*, GetSort, GetGroup and
 * GetColumns methods, and are handed to Sql.SqlClauseBuilder by GetSelectCommand, GetUpdateCommand
 * and the list-taking delete and restore builders. GetInsertCommand, GetReplaceCommand and the
 * assignment lists of GetUpdateCommand carry no values of their own, so values are bound
 * afterwards through the SetParameter overloads, which use the same string ids as parameter names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using System.Runtime.CompilerServices;
using Pro.Common;
using Editor.DalInterface.Basic;
using Editor.DalSQLite.Basic;
using Editor.Domain;
using Editor.DalInterface;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Implements ITag and IBasic on top of DBasic. Apart from the readonly table name it keeps no
    /// state between calls, so each builder works only on its own locals.
    /// </summary>
    public class DTag : DBasic, ITag, IBasic
    {
        /// <summary>
        /// Copy of JW_Tag.TableName, set once in the constructor. The where, sort, group, column
        /// and max helpers read this field, while the command builders read JW_Tag.TableName
        /// directly, so both use the same table name.
        /// </summary>
        private readonly string _tableName;

        /// <summary>
        /// Deletes by conditions. The text is entry 2154, the table name and entry 18, then
        /// whatever AppendWhere writes for aWhere, then closing entry 2182. AppendWhere receives
        /// the parameter list, and whatever it adds is attached to the command after the text is
        /// fixed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(StringTable.StringTable.GetString(2154) + JW_Tag.TableName + StringTable.StringTable.GetString(18));
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            // AppendWhere runs before closing entry 2182 is appended, so that entry stays last, as
            // in every other builder here.
            Sql.SqlClauseBuilder.AppendWhere(stringBuilder, aWhere, list);
            stringBuilder.Append(StringTable.StringTable.GetString(2182));
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = stringBuilder.ToString();
            dbCommand.Parameters.AddRange(list.ToArray());
            return dbCommand;
        }

        /// <summary>
        /// Single-id variant with the same leading text as the condition overload. Entry 5696 takes
        /// the place of the AppendWhere output, and one parameter named by entry 5738 carries
        /// aUuid. For aUuid 17 the command holds exactly one parameter, with value 17.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(StringTable.StringTable.GetString(2154) + JW_Tag.TableName + StringTable.StringTable.GetString(18));
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            stringBuilder.Append(StringTable.StringTable.GetString(5696));
            stringBuilder.Append(StringTable.StringTable.GetString(2182));
            // Id 5738 is the same name SetParameter uses for SqlGetUUID(), so this value sits
            // under the name the model overloads fill.
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(5738),
                Value         = aUuid
            });
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = stringBuilder.ToString();
            dbCommand.Parameters.AddRange(list.ToArray());
            return dbCommand;
        }

        /// <summary>
        /// Builds text only: entry 2260, the table name and entry 474, then seven ids (5738, 56462,
        /// 5846, 9480, 9424, 9368, 9348) separated by entry 390, then entry 2320. A second list of
        /// seven ids (5936, 56482, 6054, 12048, 11988, 11928, 11906) follows, also separated by
        /// 390, then entry 2398 and closing entry 2182. No parameters are attached;
        /// SetParameter(aComm, aData) binds values under exactly the seven ids of the first list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(StringTable.StringTable.GetString(2260) + JW_Tag.TableName + StringTable.StringTable.GetString(474));
            // Both lists hold seven entries. SetParameter binds exactly the seven ids of the first
            // list, so a new entry there needs a matching binding in both SetParameter overloads.
            stringBuilder.Append(StringTable.StringTable.GetString(5738));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(56462));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(5846));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(9480));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(9424));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(9368));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(9348));
            stringBuilder.Append(StringTable.StringTable.GetString(2320));
            stringBuilder.Append(StringTable.StringTable.GetString(5936));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(56482));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(6054));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(12048));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(11988));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(11928));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(11906));
            stringBuilder.Append(StringTable.StringTable.GetString(2398));
            stringBuilder.Append(StringTable.StringTable.GetString(2182));
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = stringBuilder.ToString();
            return dbCommand;
        }

        /// <summary>
        /// Identical to GetInsertCommand except that the opening entry is 2404 instead of 2260. The
        /// two lists, separators and closing entries are the same, and again no parameters are
        /// attached. A change to the column lists has to be made in both builders to keep them
        /// aligned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(StringTable.StringTable.GetString(2404) + JW_Tag.TableName + StringTable.StringTable.GetString(474));
            stringBuilder.Append(StringTable.StringTable.GetString(5738));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(56462));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(5846));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(9480));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(9424));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(9368));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(9348));
            stringBuilder.Append(StringTable.StringTable.GetString(2320));
            stringBuilder.Append(StringTable.StringTable.GetString(5936));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(56482));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(6054));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(12048));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(11988));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(11928));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(11906));
            stringBuilder.Append(StringTable.StringTable.GetString(2398));
            stringBuilder.Append(StringTable.StringTable.GetString(2182));
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = stringBuilder.ToString();
            return dbCommand;
        }

        /// <summary>
        /// Writes entry 2434, then one of two column forms. When aColumns is null or empty it
        /// writes the all-columns form: the table name plus entry 2452. Otherwise it writes each
        /// requested column followed by separator 390. Next come entry 2462, the table name and
        /// entry 18, then where, group-by and order-by output, and closing entry 2182. Only
        /// parameters produced by AppendWhere are attached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder stringBuilder = new StringBuilder();
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            stringBuilder.Append(StringTable.StringTable.GetString(2434));
            if (aColumns == null || aColumns.Length == 0)
            {
                stringBuilder.Append(JW_Tag.TableName + StringTable.StringTable.GetString(2452));
            }
            else
            {
                foreach (SqlColumn sqlColumn in aColumns)
                {
                    // A column without a TableName is written bare; otherwise its table name,
                    // entry 30 and the column name are joined. For TableName "T" and ColumnName
                    // "C" the text is "T", entry 30, "C", then separator 390.
                    if (string.IsNullOrEmpty(sqlColumn.TableName))
                    {
                        stringBuilder.Append(sqlColumn.ColumnName + StringTable.StringTable.GetString(390));
                    }
                    else
                    {
                        stringBuilder.Append(sqlColumn.TableName + StringTable.StringTable.GetString(30) + sqlColumn.ColumnName + StringTable.StringTable.GetString(390));
                    }
                }

                // Removes the last character written, which is the tail of separator 390 after the
                // final column. This branch only runs when aColumns has at least one element, so
                // something was written.
                stringBuilder.Remove(stringBuilder.Length - 1, 1);
            }

            stringBuilder.Append(StringTable.StringTable.GetString(2462) + JW_Tag.TableName + StringTable.StringTable.GetString(18));
            // These three calls always run in the same order: conditions, then grouping, then
            // sorting. Only AppendWhere receives the parameter list, so only conditions can add
            // parameters.
            Sql.SqlClauseBuilder.AppendWhere(stringBuilder, aWhere, list);
            Sql.SqlClauseBuilder.AppendGroupBy(stringBuilder, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(stringBuilder, aSorts);
            stringBuilder.Append(StringTable.StringTable.GetString(2182));
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = stringBuilder.ToString();
            dbCommand.Parameters.AddRange(list.ToArray());
            return dbCommand;
        }

        /// <summary>
        /// Writes opening entry 2478, the table name and entry 2496. Then, for each name in
        /// aColumns, it writes the name, entry 2510, the name again and separator 390. Values for
        /// these names are not bound here; only the parameters added by AppendWhere are attached.
        /// For columns "x" and "y" the list reads "x", 2510, "x", 390, "y", 2510, "y", 390, and
        /// then its last character is trimmed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns there is nothing to assign, so a command holding only closing entry
            // 2182 and no parameters is returned. Here aConn is cast to SQLiteConnection
            // explicitly, so any other DbConnection type throws InvalidCastException at this
            // point.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand
                {
                    Connection  = (SQLiteConnection)aConn,
                    CommandText = StringTable.StringTable.GetString(2182)
                };
            }

            StringBuilder stringBuilder = new StringBuilder();
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            stringBuilder.Append(StringTable.StringTable.GetString(2478) + JW_Tag.TableName + StringTable.StringTable.GetString(2496));
            foreach (string text in aColumns)
            {
                // Each name appears twice, before and after entry 2510. The model overload of
                // SetParameter binds values only for names equal to one of its seven ids, so any
                // other name stays unbound.
                stringBuilder.Append(text + StringTable.StringTable.GetString(2510) + text + StringTable.StringTable.GetString(390));
            }

            // Drops the last character, the tail of separator 390 after the final column. aColumns
            // is non-empty here because of the early return above.
            stringBuilder.Remove(stringBuilder.Length - 1, 1);
            Sql.SqlClauseBuilder.AppendWhere(stringBuilder, aWhere, list);
            stringBuilder.Append(StringTable.StringTable.GetString(2182));
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = stringBuilder.ToString();
            dbCommand.Parameters.AddRange(list.ToArray());
            return dbCommand;
        }

        /// <summary>
        /// Single-id update using the same assignment list as the condition overload. Entry 5696
        /// stands in place of AppendWhere, and one parameter named by id 5738 carries aUuid. Id
        /// 5738 is also the name SetParameter uses for SqlGetUUID().
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Same early return as the condition overload, including the explicit SQLiteConnection
            // cast.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand
                {
                    Connection  = (SQLiteConnection)aConn,
                    CommandText = StringTable.StringTable.GetString(2182)
                };
            }

            StringBuilder stringBuilder = new StringBuilder();
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            stringBuilder.Append(StringTable.StringTable.GetString(2478) + JW_Tag.TableName + StringTable.StringTable.GetString(2496));
            foreach (string text in aColumns)
            {
                stringBuilder.Append(text + StringTable.StringTable.GetString(2510) + text + StringTable.StringTable.GetString(390));
            }

            // Trims the last separator character before id condition entry 5696 is appended.
            stringBuilder.Remove(stringBuilder.Length - 1, 1);
            stringBuilder.Append(StringTable.StringTable.GetString(5696));
            stringBuilder.Append(StringTable.StringTable.GetString(2182));
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(5738),
                Value         = aUuid
            });
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = stringBuilder.ToString();
            dbCommand.Parameters.AddRange(list.ToArray());
            return dbCommand;
        }

        /// <summary>
        /// Writes opening entry 2478, the table name and entry 2496, then entries 17268 and 17208
        /// with the last character of 17208 trimmed. The AppendWhere output and closing entry 2182
        /// follow. Two fixed parameters come after any condition parameters: id 9480 set to an
        /// empty string and id 9424 set to 0. These are the same ids SetParameter fills from
        /// SqlGetLocalStatus and SqlGetRepeatStatus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder stringBuilder = new StringBuilder();
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            stringBuilder.Append(StringTable.StringTable.GetString(2478) + JW_Tag.TableName + StringTable.StringTable.GetString(2496));
            stringBuilder.Append(StringTable.StringTable.GetString(17268));
            stringBuilder.Append(StringTable.StringTable.GetString(17208));
            // Trims the last character of entry 17208 so that the AppendWhere output follows
            // straight after it.
            stringBuilder.Remove(stringBuilder.Length - 1, 1);
            Sql.SqlClauseBuilder.AppendWhere(stringBuilder, aWhere, list);
            stringBuilder.Append(StringTable.StringTable.GetString(2182));
            // These are added after AppendWhere has filled the list, so they follow any condition
            // parameters in the command's collection.
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(9480),
                Value         = string.Empty
            });
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(9424),
                Value         = 0
            });
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = stringBuilder.ToString();
            dbCommand.Parameters.AddRange(list.ToArray());
            return dbCommand;
        }

        /// <summary>
        /// Single-id restore with the same assignment text; entry 5696 replaces AppendWhere. Three
        /// parameters are added: 9480 as an empty string, 9424 as zero and 5738 as aUuid. For aUuid
        /// 42 the collection holds exactly those three, in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder stringBuilder = new StringBuilder();
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            stringBuilder.Append(StringTable.StringTable.GetString(2478) + JW_Tag.TableName + StringTable.StringTable.GetString(2496));
            stringBuilder.Append(StringTable.StringTable.GetString(17268));
            stringBuilder.Append(StringTable.StringTable.GetString(17208));
            stringBuilder.Remove(stringBuilder.Length - 1, 1);
            stringBuilder.Append(StringTable.StringTable.GetString(5696));
            stringBuilder.Append(StringTable.StringTable.GetString(2182));
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(9480),
                Value         = string.Empty
            });
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(9424),
                Value         = 0
            });
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(5738),
                Value         = aUuid
            });
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = stringBuilder.ToString();
            dbCommand.Parameters.AddRange(list.ToArray());
            return dbCommand;
        }

        /// <summary>
        /// The first list holds the same seven ids as GetInsertCommand. It is followed by entry
        /// 2956 and a second list (5936, 56462, 6054, 9480, 11988, 11928, 11906). After that come
        /// entry 2978, the table name, entry 2998, the table name again, entry 6154, aSUUID as
        /// decimal text, and closing entry 2182. Five parameters are bound: 5738 = aUUID, 5846 = 1,
        /// 9424 = 0, 9368 = aGroupUUID, 9348 = aPlanUUID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aGroupUUID, long aPlanUUID, long aUUID)
        {
            StringBuilder stringBuilder = new StringBuilder();
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            stringBuilder.Append(StringTable.StringTable.GetString(2260) + JW_Tag.TableName + StringTable.StringTable.GetString(474));
            stringBuilder.Append(StringTable.StringTable.GetString(5738));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(56462));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(5846));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(9480));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(9424));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(9368));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(9348));
            stringBuilder.Append(StringTable.StringTable.GetString(2956));
            stringBuilder.Append(StringTable.StringTable.GetString(5936));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(56462));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(6054));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(9480));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(11988));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(11928));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(11906));
            // aSUUID is a long, so ToString yields only digits and an optional leading negative
            // sign. For aSUUID 1005 this segment ends with entry 6154 followed by "1005". The
            // table name appears twice in this segment.
            stringBuilder.Append(StringTable.StringTable.GetString(2978) + JW_Tag.TableName + StringTable.StringTable.GetString(2998) + JW_Tag.TableName + StringTable.StringTable.GetString(6154) + aSUUID.ToString());
            stringBuilder.Append(StringTable.StringTable.GetString(2182));
            // These values are fixed constants or method arguments and are not read from a JW_Tag
            // model.
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(5738),
                Value         = aUUID
            });
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(5846),
                Value         = 1
            });
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(9424),
                Value         = 0
            });
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(9368),
                Value         = aGroupUUID
            });
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(9348),
                Value         = aPlanUUID
            });
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = stringBuilder.ToString();
            dbCommand.Parameters.AddRange(list.ToArray());
            return dbCommand;
        }

        /// <summary>
        /// Same shape as GetCopyCommand, but the second list (5936, 56462, 6054, 9480, 9424, 11928,
        /// 11906) has 9424 as its fifth entry instead of 11988. Four parameters are bound: 5738 =
        /// aUUID, 5846 = 1, 9368 = aGroupUUID, 9348 = aPlanUUID. Unlike GetCopyCommand, no value is
        /// bound for 9424 here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aGroupUUID, long aPlanUUID, long aUUID)
        {
            StringBuilder stringBuilder = new StringBuilder();
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            stringBuilder.Append(StringTable.StringTable.GetString(2260) + JW_Tag.TableName + StringTable.StringTable.GetString(474));
            stringBuilder.Append(StringTable.StringTable.GetString(5738));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(56462));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(5846));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(9480));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(9424));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(9368));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(9348));
            stringBuilder.Append(StringTable.StringTable.GetString(2956));
            stringBuilder.Append(StringTable.StringTable.GetString(5936));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(56462));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(6054));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(9480));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(9424));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(11928));
            stringBuilder.Append(StringTable.StringTable.GetString(390));
            stringBuilder.Append(StringTable.StringTable.GetString(11906));
            // Same segment as in GetCopyCommand; aSUUID is appended as decimal text after entry
            // 6154.
            stringBuilder.Append(StringTable.StringTable.GetString(2978) + JW_Tag.TableName + StringTable.StringTable.GetString(2998) + JW_Tag.TableName + StringTable.StringTable.GetString(6154) + aSUUID.ToString());
            stringBuilder.Append(StringTable.StringTable.GetString(2182));
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(5738),
                Value         = aUUID
            });
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(5846),
                Value         = 1
            });
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(9368),
                Value         = aGroupUUID
            });
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(9348),
                Value         = aPlanUUID
            });
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = stringBuilder.ToString();
            dbCommand.Parameters.AddRange(list.ToArray());
            return dbCommand;
        }

        /// <summary>
        /// Writes opening entry 2478, the table name and entry 6176, then the literal "0" and entry
        /// 0. Next come entry 6204, the literal "2" and entry 6220, then entry 6234 and closing
        /// entry 2182. The single parameter 5738 holds every id joined into one string with
        /// separator 390, so the whole list travels as one text value rather than one parameter per
        /// id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs)
        {
            StringBuilder stringBuilder = new StringBuilder();
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            // 0.ToString() and 2.ToString() put the digit characters "0" and "2" into the text
            // itself, not into parameters.
            stringBuilder.Append(StringTable.StringTable.GetString(2478) + JW_Tag.TableName + StringTable.StringTable.GetString(6176) + 0.ToString() + StringTable.StringTable.GetString(0));
            stringBuilder.Append(StringTable.StringTable.GetString(6204) + 2.ToString() + StringTable.StringTable.GetString(6220));
            stringBuilder.Append(StringTable.StringTable.GetString(6234));
            stringBuilder.Append(StringTable.StringTable.GetString(2182));
            // For aIndexs [3, 5, 8] the value is "3", entry 390, "5", entry 390, "8". An empty
            // list gives an empty string, and a null list makes string.Join throw
            // ArgumentNullException.
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(5738),
                Value         = string.Join(StringTable.StringTable.GetString(390), aIndexs)
            });
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = stringBuilder.ToString();
            dbCommand.Parameters.AddRange(list.ToArray());
            return dbCommand;
        }

        /// <summary>
        /// Single-id variant with the same text, except that entry 6272 replaces 6234. Parameter
        /// 5738 holds aIndex as a long instead of a joined string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aIndex)
        {
            StringBuilder stringBuilder = new StringBuilder();
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            stringBuilder.Append(StringTable.StringTable.GetString(2478) + JW_Tag.TableName + StringTable.StringTable.GetString(6176) + 0.ToString() + StringTable.StringTable.GetString(0));
            stringBuilder.Append(StringTable.StringTable.GetString(6204) + 2.ToString() + StringTable.StringTable.GetString(6220));
            stringBuilder.Append(StringTable.StringTable.GetString(6272));
            stringBuilder.Append(StringTable.StringTable.GetString(2182));
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(5738),
                Value         = aIndex
            });
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = stringBuilder.ToString();
            dbCommand.Parameters.AddRange(list.ToArray());
            return dbCommand;
        }

        /// <summary>
        /// Writes opening entry 2478, the table name and entry 2496, then entry 6308 with its last
        /// character trimmed, entry 5696 and closing entry 2182. Parameter 5846 is set to 0 and
        /// 5738 to aUuid. The command text and parameters match GetUploadUpdateCommand exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUploadAddCommand(DbConnection aConn, long aUuid, long aID)
        {
            StringBuilder stringBuilder = new StringBuilder();
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            stringBuilder.Append(StringTable.StringTable.GetString(2478) + JW_Tag.TableName + StringTable.StringTable.GetString(2496));
            stringBuilder.Append(StringTable.StringTable.GetString(6308));
            stringBuilder.Remove(stringBuilder.Length - 1, 1);
            stringBuilder.Append(StringTable.StringTable.GetString(5696));
            stringBuilder.Append(StringTable.StringTable.GetString(2182));
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(5846),
                Value         = 0
            });
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(5738),
                Value         = aUuid
            });
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = stringBuilder.ToString();
            dbCommand.Parameters.AddRange(list.ToArray());
            return dbCommand;
        }

        /// <summary>
        /// Same text and parameters as GetUploadAddCommand. For aUuid 9 the command holds two
        /// parameters, 0 under 5846 and 9 under 5738, in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUploadUpdateCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder stringBuilder = new StringBuilder();
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            stringBuilder.Append(StringTable.StringTable.GetString(2478) + JW_Tag.TableName + StringTable.StringTable.GetString(2496));
            stringBuilder.Append(StringTable.StringTable.GetString(6308));
            stringBuilder.Remove(stringBuilder.Length - 1, 1);
            stringBuilder.Append(StringTable.StringTable.GetString(5696));
            stringBuilder.Append(StringTable.StringTable.GetString(2182));
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(5846),
                Value         = 0
            });
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(5738),
                Value         = aUuid
            });
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = stringBuilder.ToString();
            dbCommand.Parameters.AddRange(list.ToArray());
            return dbCommand;
        }

        /// <summary>
        /// Formats entry 2518 with aColumn as argument 0 and _tableName as argument 1. It runs the
        /// result through the inherited ExecuteScalar on aConn and converts the returned object
        /// with MyConvert.ToLong. aColumn goes into the text exactly as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetMax(DbConnection aConn, string aColumn)
        {
            string text = string.Format(StringTable.StringTable.GetString(2518), aColumn, _tableName);
            return Pro.Common.MyConvert.ToLong(ExecuteScalar(aConn, text));
        }

        /// <summary>
        /// Forwards to the inherited GetWhere with _tableName, the column, the connection sign
        /// unchanged, ESqlSearchSign.Equal, the value as given, false and an empty final string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        /// <summary>
        /// Same call as GetWhereEqual, but with ESqlSearchSign.UnEqual.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue, false, "");
        }

        /// <summary>
        /// Packs both bounds into a two-element array, left first, and passes it as the value with
        /// ESqlSearchSign.BetweenAnd. For 10 and 20 the value is long[] {10, 20}.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            long[] array = new long[]
            {
                aLeft,
                aRight
            };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, array, false, "");
        }

        /// <summary>
        /// String bounds, packed the same way into a string array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            string[] array = new string[]
            {
                aLeft,
                aRight
            };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, array, false, "");
        }

        /// <summary>
        /// Int bounds, packed the same way into an int array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            int[] array = new int[]
            {
                aLeft,
                aRight
            };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, array, false, "");
        }

        /// <summary>
        /// Double bounds, packed the same way into a double array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            double[] array = new double[]
            {
                aLeft,
                aRight
            };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, array, false, "");
        }

        /// <summary>
        /// The bounds become strings: aLeft goes through FormatDate and aRight through
        /// FormatDateTime, so the two ends are formatted by different helpers before packing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            string[] array = new string[]
            {
                Sql.SqlClauseBuilder.FormatDate(aLeft),
                Sql.SqlClauseBuilder.FormatDateTime(aRight)
            };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, array, false, "");
        }

        /// <summary>
        /// Copies the list into an array and uses ESqlSearchSign.Contain. A null list throws
        /// NullReferenceException at ToArray, and an empty list becomes an empty array passed on as
        /// is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// The NotContain list overloads mirror the Contain ones, using ESqlSearchSign.NotContain;
        /// the same null and empty behaviour applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// This form passes a null value and puts aTag in the final argument, which the list forms
        /// leave empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }

        /// <summary>
        /// The column name is empty and the value null; ESqlSearchSign.Custom is used and aTag is
        /// carried in the final argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            return GetWhere(_tableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }

        /// <summary>
        /// Trims aValue and wraps it on both sides with entry 2572 before passing it as the Like
        /// value. "  ab " becomes entry 2572, "ab", entry 2572. A null aValue throws
        /// NullReferenceException at Trim.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            string text = StringTable.StringTable.GetString(2572) + aValue.Trim() + StringTable.StringTable.GetString(2572);
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, text, false, "");
        }

        /// <summary>
        /// Passes a null value and carries aTag in the final argument, the same arrangement as the
        /// string form of GetWhereNotContain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

        /// <summary>
        /// Applies the same trimming and wrapping as GetWhereLike, then uses
        /// ESqlSearchSign.NotLike.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            string text = StringTable.StringTable.GetString(2572) + aValue.Trim() + StringTable.StringTable.GetString(2572);
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, text, false, "");
        }

        /// <summary>
        /// Ties the sort to _tableName through the inherited three-argument GetSort.
        /// GetSelectCommand passes such sorts to AppendOrderBy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            return GetSort(_tableName, aColumnName, aOrder);
        }

        /// <summary>
        /// Ties the group to _tableName through the inherited GetGroup. GetSelectCommand passes
        /// such groups to AppendGroupBy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlGroup GetGroup(string aColumnName)
        {
            return GetGroup(_tableName, aColumnName);
        }

        /// <summary>
        /// Returns null, not an empty array, when no names are given; GetSelectCommand treats null
        /// like empty and writes its all-columns form. Otherwise each name becomes one SqlColumn
        /// from GetColumn on _tableName, in the given order, with duplicates kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            if (aColumnName == null || aColumnName.Length == 0)
            {
                return null;
            }

            List<SqlColumn> list = new List<SqlColumn>();
            foreach (string text in aColumnName)
            {
                SqlColumn column = GetColumn(_tableName, text);
                list.Add(column);
            }

            return list.ToArray();
        }

        /// <summary>
        /// Binds all seven model values under ids 5738, 56462, 5846, 9480, 9424, 9368 and 9348,
        /// which match the first column list of GetInsertCommand and GetReplaceCommand. The
        /// unqualified calls resolve to the inherited three-argument SetParameter, since this class
        /// declares no overload with that signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_Tag aData)
        {
            SetParameter(aComm, StringTable.StringTable.GetString(5738), aData.SqlGetUUID());
            SetParameter(aComm, StringTable.StringTable.GetString(56462), aData.SqlGetDataType());
            SetParameter(aComm, StringTable.StringTable.GetString(5846), aData.SqlGetTag());
            SetParameter(aComm, StringTable.StringTable.GetString(9480), aData.SqlGetLocalStatus());
            SetParameter(aComm, StringTable.StringTable.GetString(9424), aData.SqlGetRepeatStatus());
            SetParameter(aComm, StringTable.StringTable.GetString(9368), aData.SqlGetGroupUUID());
            SetParameter(aComm, StringTable.StringTable.GetString(9348), aData.SqlGetPlanUUID());
        }

        /// <summary>
        /// Binds only the listed columns: each entry is compared with the seven ids, and on a match
        /// the corresponding SqlGet value goes to the base SetParameter. Names that match no id are
        /// skipped silently, a name listed twice is bound twice, and a null aColumns throws
        /// NullReferenceException in the foreach. Passing the same names given to GetUpdateCommand
        /// binds the values that builder leaves open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_Tag aModel, params string[] aColumns)
        {
            foreach (string text in aColumns)
            {
                if (text == StringTable.StringTable.GetString(5738))
                {
                    base.SetParameter(aComm, StringTable.StringTable.GetString(5738), aModel.SqlGetUUID());
                }
                else if (text == StringTable.StringTable.GetString(56462))
                {
                    base.SetParameter(aComm, StringTable.StringTable.GetString(56462), aModel.SqlGetDataType());
                }
                else if (text == StringTable.StringTable.GetString(5846))
                {
                    base.SetParameter(aComm, StringTable.StringTable.GetString(5846), aModel.SqlGetTag());
                }
                else if (text == StringTable.StringTable.GetString(9480))
                {
                    base.SetParameter(aComm, StringTable.StringTable.GetString(9480), aModel.SqlGetLocalStatus());
                }
                else if (text == StringTable.StringTable.GetString(9424))
                {
                    base.SetParameter(aComm, StringTable.StringTable.GetString(9424), aModel.SqlGetRepeatStatus());
                }
                else if (text == StringTable.StringTable.GetString(9368))
                {
                    base.SetParameter(aComm, StringTable.StringTable.GetString(9368), aModel.SqlGetGroupUUID());
                }
                else if (text == StringTable.StringTable.GetString(9348))
                {
                    base.SetParameter(aComm, StringTable.StringTable.GetString(9348), aModel.SqlGetPlanUUID());
                }
            }
        }

        /// <summary>
        /// Copies JW_Tag.TableName into the readonly field. Every helper that reads _tableName
        /// relies on this assignment, and the constructor always performs it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DTag()
        {
            _tableName = JW_Tag.TableName;
        }
    }
}

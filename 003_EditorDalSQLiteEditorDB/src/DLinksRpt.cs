/*
 * Builds SQLite commands and condition objects for the JW_LinksRpt table, and assembles every SQL
 * text from fragments fetched by index from StringTable around the table name. Command builders
 * return an SQLiteCommand bound to the caller's connection without running it. Where, group and
 * order parts are delegated to SqlClauseBuilder, and only the where part adds parameters. Insert
 * and Replace attach no parameters, so callers fill them through SetParameter with a JW_LinksRpt,
 * whose parameter names reuse the fragment indices of the column list; the column-specific Update
 * is likewise paired with the column-filtered SetParameter. GetSelectFullCommand nests an
 * aggregated query over JW_LinksRpt inside a query over JW_Links and picks its date filter by
 * whether today is the range's start or end.
 */
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Manager;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    using StringTable;
    using Sql;
    using Editor.DalSQLite.Basic;

    /// <summary>
    /// Derives from DBasic, which supplies GetWhere, GetSort, GetGroup, GetColumn, ExecuteScalar
    /// and the base SetParameter used below, and implements ILinksRpt; beyond the readonly table
    /// name it keeps no state between calls.
    /// </summary>
    public class DLinksRpt : DBasic, ILinksRpt
    {
        /// <summary>
        /// Set once in the constructor and read by GetMax and every where, sort, group and column
        /// helper; the command builders read JW_LinksRpt.TableName directly instead.
        /// </summary>
        private readonly string _tableName;

        #region 特殊方法
        #region Delete
        /// <summary>
        /// Delete命令
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            // 命令行信息
            StringBuilder sbComm = new StringBuilder();
            // The text opens with fragment 2154, the table name and fragment 18; the condition
            // text and its parameters both come from SqlClauseBuilder.AppendWhere, which writes
            // into sbComm and fills aParas in one pass.
            sbComm.Append(StringTable.Get(2154) + JW_LinksRpt.TableName + StringTable.Get(18));

            // 列表参数
            List<SQLiteParameter> aParas = new List<SQLiteParameter>();

            // 添加Where
            SqlClauseBuilder.AppendWhere(sbComm, aWhere, aParas);

            // Fragment 2182 closes every command text built in this class, including the bare text
            // the Update overloads return when no columns are given.
            sbComm.Append(StringTable.Get(2182));

            // 获取通用命令
            DbCommand iReCommand = new SQLiteCommand();
            // The command is created unattached and then bound to the caller's connection; it is
            // neither opened nor executed here, so running and disposing it is left to the caller.
            iReCommand.Connection = aConn;
            iReCommand.CommandText = sbComm.ToString();
            // Parameters gathered by AppendWhere are attached only once the text is finished, in
            // the order they were added to aParas.
            iReCommand.Parameters.AddRange(aParas.ToArray());
            return iReCommand;
        }
        /// <summary>
        /// Delete命令
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            // 命令行信息
            StringBuilder sbComm = new StringBuilder();
            // Same opening as the where-list overload, but the condition is fixed to the id
            // instead of built from a list.
            sbComm.Append(StringTable.Get(2154) + JW_LinksRpt.TableName + StringTable.Get(18));

            // 列表参数
            List<SQLiteParameter> aParas = new List<SQLiteParameter>();

            // Fragment 2578 supplies the key condition, paired with one parameter named by
            // fragment 2612, the same name SetParameter uses for the ID value, so the target is
            // chosen by aUuid.
            sbComm.Append(StringTable.Get(2578)); sbComm.Append(StringTable.Get(2182));
            // aUuid is passed as a long with no range check; zero or a negative id is sent as is.
            aParas.Add(new SQLiteParameter() { ParameterName = StringTable.Get(2612), Value = aUuid, });

            // 获取通用命令
            DbCommand iReCommand = new SQLiteCommand();
            iReCommand.Connection = aConn;
            iReCommand.CommandText = sbComm.ToString();
            iReCommand.Parameters.AddRange(aParas.ToArray());
            return iReCommand;
        }
        #endregion

        #region Insert
        /// <summary>
        /// Insert命令
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            // 命令行信息
            StringBuilder sbComm = new StringBuilder();
            // Fragment 2260, the table name and fragment 474 start the text; no parameters are
            // attached, so SetParameter(aComm, aData) must be called on the returned command
            // before it is executed.
            sbComm.Append(StringTable.Get(2260) + JW_LinksRpt.TableName + StringTable.Get(474));

            // The first nine fragments, 2612 through 2288, are the indices SetParameter uses as
            // parameter names, in the same order, each followed by separator fragment 390 except
            // the last.
            sbComm.Append(StringTable.Get(2612));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3148));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3162));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3174));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3198));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3208));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3124));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3218));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(2288));
            // Fragment 2320 divides the first run from a second run, 2744 through 3348, whose
            // entries are each followed by fragment 390 before 2364 and 2398 close the list.
            sbComm.Append(StringTable.Get(2320));
            sbComm.Append(StringTable.Get(2744));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3242));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3258));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3272));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3298));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3310));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3322));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3348));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(2364));
            sbComm.Append(StringTable.Get(2398));
            sbComm.Append(StringTable.Get(2182));

            // 获取通用命令
            DbCommand iReCommand = new SQLiteCommand();
            // Unlike the Delete and Select builders, nothing is attached here; every value must
            // come from SetParameter.
            iReCommand.Connection = aConn;
            iReCommand.CommandText = sbComm.ToString();
            return iReCommand;
        }
        #endregion

        #region Replace
        /// <summary>
        /// Replace命令
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            // 命令行信息
            StringBuilder sbComm = new StringBuilder();
            // The text matches GetInsertCommand except for opening fragment 2404 instead of 2260,
            // so a column added to one must be added to the other and to both SetParameter
            // methods.
            sbComm.Append(StringTable.Get(2404) + JW_LinksRpt.TableName + StringTable.Get(474));

            // Same column and separator sequence as GetInsertCommand, with the same fragment
            // indices that SetParameter uses as parameter names.
            sbComm.Append(StringTable.Get(2612));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3148));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3162));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3174));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3198));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3208));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3124));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3218));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(2288));
            sbComm.Append(StringTable.Get(2320));
            sbComm.Append(StringTable.Get(2744));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3242));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3258));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3272));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3298));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3310));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3322));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(3348));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(2364));
            sbComm.Append(StringTable.Get(2398));
            sbComm.Append(StringTable.Get(2182));

            // 获取通用命令
            DbCommand iReCommand = new SQLiteCommand();
            iReCommand.Connection = aConn;
            // As with insert, the returned command has an empty parameter collection until
            // SetParameter runs.
            iReCommand.CommandText = sbComm.ToString();
            return iReCommand;
        }
        #endregion

        #region Select
        /// <summary>
        /// Select命令
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // 命令行信息
            StringBuilder sbComm = new StringBuilder();

            // 列表参数
            List<SQLiteParameter> aParas = new List<SQLiteParameter>();

            // Fragment 2434 opens the text; the column list follows, then the part built around
            // fragment 2462.
            sbComm.Append(StringTable.Get(2434));

            // A null or empty array, which is what GetColumns returns when given no names, writes
            // the table name plus fragment 2452 instead of a column list.
            if (aColumns == null || aColumns.Length == 0)
            {
                sbComm.Append(JW_LinksRpt.TableName + StringTable.Get(2452));
            }
            else
            {
                foreach (SqlColumn iCol in aColumns)
                {
                    // Columns without a table name are written bare; those with one are qualified
                    // as table name, fragment 30, column name, so both forms can be mixed in one
                    // call.
                    if (string.IsNullOrEmpty(iCol.TableName))
                    {
                        sbComm.Append(iCol.ColumnName + StringTable.Get(390));
                    }
                    else
                    {
                        sbComm.Append(iCol.TableName + StringTable.Get(30) + iCol.ColumnName + StringTable.Get(390));
                    }
                }
                // Each column was followed by fragment 390, and this strips one character, which
                // assumes that fragment is one character long; it runs only on the non-empty
                // branch, so there is always something to remove.
                sbComm.Remove(sbComm.Length - 1, 1);
            }

            // Where, group by and order by are appended in that order after this part, each
            // through SqlClauseBuilder; the lists are passed on without being checked here.
            sbComm.Append(StringTable.Get(2462) + JW_LinksRpt.TableName + StringTable.Get(18));
            // 添加Where
            SqlClauseBuilder.AppendWhere(sbComm, aWhere, aParas);
            // 添加分组条件
            SqlClauseBuilder.AppendGroupBy(sbComm, aGroups);
            // 添加排序条件
            SqlClauseBuilder.AppendOrderBy(sbComm, aSorts);

            sbComm.Append(StringTable.Get(2182));

            // 获取通用命令
            DbCommand iReCommand = new SQLiteCommand();
            iReCommand.Connection = aConn;
            iReCommand.CommandText = sbComm.ToString();
            // Only the where conditions can add parameters, since AppendGroupBy and AppendOrderBy
            // are not given aParas.
            iReCommand.Parameters.AddRange(aParas.ToArray());
            return iReCommand;
        }
        #endregion 

        #region Update
        /// <summary>
        /// Update命令
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns the method returns a command whose text is only fragment 2182 and
            // which has no parameters; the explicit cast throws InvalidCastException when aConn is
            // not a SQLiteConnection.
            if (aColumns == null || aColumns.Length == 0)
            {
                // 获取通用命令
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = StringTable.Get(2182)
                };
            }

            // 命令行信息
            StringBuilder sbComm = new StringBuilder();

            // 列表参数
            List<SQLiteParameter> aParas = new List<SQLiteParameter>();

            // Fragments 2478 and 2496 surround the table name to open the set list.
            sbComm.Append(StringTable.Get(2478) + JW_LinksRpt.TableName + StringTable.Get(2496));
            foreach (string icol in aColumns)
            {
                // Each name is written twice around fragment 2510, so it also forms the parameter
                // name; SetParameter(aComm, model, aColumns) fills only names equal to its
                // fragment strings, so the same names should go to both. Example: columns A and B
                // give A 2510 A 390 B 2510 B 390 before trimming.
                sbComm.Append(icol + StringTable.Get(2510) + icol + StringTable.Get(390));
            }
            // Drops the trailing separator, again assuming fragment 390 is a single character.
            sbComm.Remove(sbComm.Length - 1, 1);
            SqlClauseBuilder.AppendWhere(sbComm, aWhere, aParas);
            sbComm.Append(StringTable.Get(2182));

            // 获取通用命令
            DbCommand iReCommand = new SQLiteCommand();
            iReCommand.Connection = aConn;
            iReCommand.CommandText = sbComm.ToString();
            // Only the where parameters are attached; the column values still have to be supplied
            // through SetParameter.
            iReCommand.Parameters.AddRange(aParas.ToArray());
            return iReCommand;
        }
        /// <summary>
        /// Update命令
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Same empty-column early return as the where-list overload, including the
            // SQLiteConnection cast.
            if (aColumns == null || aColumns.Length == 0)
            {
                // 获取通用命令
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = StringTable.Get(2182)
                };
            }

            // 命令行信息
            StringBuilder sbComm = new StringBuilder();

            // 列表参数
            List<SQLiteParameter> aParas = new List<SQLiteParameter>();

            // Builds the same set list as the where-list overload.
            sbComm.Append(StringTable.Get(2478) + JW_LinksRpt.TableName + StringTable.Get(2496));
            foreach (string icol in aColumns)
            {
                sbComm.Append(icol + StringTable.Get(2510) + icol + StringTable.Get(390));
            }
            // The trailing separator is removed before the key condition is appended.
            sbComm.Remove(sbComm.Length - 1, 1);
            // Fragment 2578 and the parameter named by fragment 2612 limit the update to the id in
            // aUuid, just as in the id-based delete.
            sbComm.Append(StringTable.Get(2578));
            sbComm.Append(StringTable.Get(2182));
            // This id parameter is attached now; the listed columns' values are missing until
            // SetParameter(aComm, model, aColumns) runs.
            aParas.Add(new SQLiteParameter() { ParameterName = StringTable.Get(2612), Value = aUuid, });

            // 获取通用命令
            DbCommand iReCommand = new SQLiteCommand();
            iReCommand.Connection = aConn;
            iReCommand.CommandText = sbComm.ToString();
            iReCommand.Parameters.AddRange(aParas.ToArray());
            return iReCommand;
        }
        #endregion
        #endregion

        #region 统计函数
        /// <summary>
        /// 获取最大值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetMax(DbConnection aConn, string aColumn)
        {
            // Fragment 2518 is used as a format string with aColumn and the table name as its
            // arguments, in that order; aColumn goes into the text as given, so it must be a real
            // column name.
            string sel = string.Format(StringTable.Get(2518), aColumn, _tableName);
            // Unlike the command builders, this runs at once through the base ExecuteScalar on
            // aConn, with no parameters.
            object result = ExecuteScalar(aConn, sel, Array.Empty<DbParameter>());
            // The raw scalar is converted by MyConvert.ToLong; its database type is not checked
            // here.
            return MyConvert.ToLong(result);
        }
        #endregion

        #region 构造where条件
        /// <summary>
        /// 条件相等
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Every where helper passes _tableName, false and an empty tag to the base GetWhere
            // and differs only in search sign and value; aConnectionSign is passed through
            // unchanged.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }
        /// <summary>
        /// 条件不相等
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Same as GetWhereEqual but with the UnEqual search sign.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue, false, "");
        }
        /// <summary>
        /// 条件在...和...之间
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            // Both bounds travel as one two-element array, left first; nothing checks that aLeft
            // is not greater than aRight.
            long[] vs = new long[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vs, false, "");
        }
        /// <summary>
        /// 条件在...和...之间
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            // String bounds are passed as given, without trimming or formatting.
            string[] vs = new string[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vs, false, "");
        }
        /// <summary>
        /// 条件在...和...之间
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            // The array type follows the argument type, so GetWhere receives int[] here rather
            // than long[].
            int[] vs = new int[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vs, false, "");
        }
        /// <summary>
        /// 条件在...和...之间
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            // Double bounds are passed unchanged in a double array.
            double[] vs = new double[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vs, false, "");
        }
        /// <summary>
        /// 条件在...和...之间
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            // The dates become strings before reaching GetWhere: the left bound goes through
            // FormatDate and the right through FormatDateTime, so the two bounds are formatted
            // differently; GetSelectFullCommand uses this overload for its date range.
            string[] vs = new string[] { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vs, false, "");
        }
        /// <summary>
        /// 包含
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // ToArray copies the list, so later changes to it do not affect the condition, and a
            // null list throws NullReferenceException here.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }
        /// <summary>
        /// 包含
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            // Same as the long overload, with an int array.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }
        /// <summary>
        /// 包含
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            // String values are passed as given; an empty list yields an empty array, not null.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }
        /// <summary>
        /// 不包含
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            // Copies the list with ToArray, so a null list throws here.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }
        /// <summary>
        /// 不包含
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // Same as the int overload, with a long array.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }
        /// <summary>
        /// 不包含
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            // String values are passed untrimmed in a copied array.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }
        /// <summary>
        /// 不包含
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // No value array is sent; the condition comes from aTag, with aColumnName still
            // recorded.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }
        /// <summary>
        /// 自定义
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // A custom condition carries no column name and no value; aTag alone describes it.
            return GetWhere(_tableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }
        /// <summary>
        /// 相同
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // The trimmed value is wrapped on both sides with fragment 2572, so an input of "  ab
            // " becomes 2572 + "ab" + 2572; a null aValue throws NullReferenceException at Trim.
            string value = StringTable.Get(2572) + aValue.Trim() + StringTable.Get(2572);
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, value, false, "");
        }
        /// <summary>
        /// 不存在
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // Like the tag-based NotContain, the condition is given by aTag with a null value.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }
        /// <summary>
        /// 不相同
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Same trimming and wrapping as GetWhereLike, with the NotLike sign.
            string value = StringTable.Get(2572) + aValue.Trim() + StringTable.Get(2572);
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, value, false, "");
        }
        #endregion 

        #region 构造Sort条件
        /// <summary>
        /// 得到Sort
        /// </summary>
        /// <param name="aColumnName">列名</param>
        /// <param name="aOrder">大小</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // Forwards to the base GetSort with this table's name, so sort entries built here
            // always name JW_LinksRpt.
            return GetSort(_tableName, aColumnName, aOrder);
        }
        #endregion 

        #region 构造Group条件
        /// <summary>
        /// Group
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlGroup GetGroup(string aColumnName)
        {
            // Same forwarding for group entries.
            return GetGroup(_tableName, aColumnName);
        }
        #endregion

        #region 查询列信息
        /// <summary>
        /// 查询列信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // Null or no names return null rather than an empty array; GetSelectCommand treats
            // null the same as empty.
            if (aColumnName == null || aColumnName.Length == 0) return null;
            List<SqlColumn> cols = new List<SqlColumn>();
            foreach (string icol in aColumnName)
            {
                // One SqlColumn per name, in the order given; duplicates are kept.
                SqlColumn col = GetColumn(_tableName, icol);
                cols.Add(col);
            }
            return cols.ToArray();
        }
        #endregion 

        #region SetParameter
        /// <summary>
        /// 带有自动判断数据库类型的SetParameter
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public new void SetParameter(DbCommand aComm, JW_LinksRpt aData)
        {
            // ID
            base.SetParameter(aComm, StringTable.Get(2612), aData.SqlGetID());
            // 点击数
            base.SetParameter(aComm, StringTable.Get(3148), aData.SqlGetClick());
            // 花费
            base.SetParameter(aComm, StringTable.Get(3162), aData.SqlGetCost());
            // 曝光数
            base.SetParameter(aComm, StringTable.Get(3174), aData.SqlGetImpression());
            // 平均点击花费
            base.SetParameter(aComm, StringTable.Get(3198), aData.SqlGetCpc());
            // 点击率
            base.SetParameter(aComm, StringTable.Get(3208), aData.SqlGetCtr());
            // 日期
            base.SetParameter(aComm, StringTable.Get(3124), aData.SqlGetReportDate());
            // 设备
            base.SetParameter(aComm, StringTable.Get(3218), aData.SqlGetDeviceType());
            // 最后更新时间
            base.SetParameter(aComm, StringTable.Get(2288), aData.SqlGetLastUpdateTime());
        }
        /// <summary>
        /// 带有自动判断数据库类型的SetParameter
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public new void SetParameter(DbCommand aComm, JW_LinksRpt aModel, params string[] aColumns)
        {
            // Only names equal to one of the nine fragment strings, compared ordinally and
            // case-sensitively, produce a parameter; other names are skipped silently, a repeated
            // name calls the base SetParameter again, and a null aColumns throws at the foreach.
            foreach (string icol in aColumns)
            {
                // ID
                if (icol == StringTable.Get(2612))
                {
                    // Each branch reads the value through the matching SqlGet accessor and uses
                    // the same fragment as both match key and parameter name.
                    base.SetParameter(aComm, StringTable.Get(2612), aModel.SqlGetID());
                }
                // 点击数
                else if (icol == StringTable.Get(3148))
                {
                    base.SetParameter(aComm, StringTable.Get(3148), aModel.SqlGetClick());
                }
                // 花费
                else if (icol == StringTable.Get(3162))
                {
                    base.SetParameter(aComm, StringTable.Get(3162), aModel.SqlGetCost());
                }
                // 曝光数
                else if (icol == StringTable.Get(3174))
                {
                    base.SetParameter(aComm, StringTable.Get(3174), aModel.SqlGetImpression());
                }
                // 平均点击花费
                else if (icol == StringTable.Get(3198))
                {
                    base.SetParameter(aComm, StringTable.Get(3198), aModel.SqlGetCpc());
                }
                // 点击率
                else if (icol == StringTable.Get(3208))
                {
                    base.SetParameter(aComm, StringTable.Get(3208), aModel.SqlGetCtr());
                }
                // 日期
                else if (icol == StringTable.Get(3124))
                {
                    base.SetParameter(aComm, StringTable.Get(3124), aModel.SqlGetReportDate());
                }
                // 设备
                else if (icol == StringTable.Get(3218))
                {
                    base.SetParameter(aComm, StringTable.Get(3218), aModel.SqlGetDeviceType());
                }
                // 最后更新时间
                else if (icol == StringTable.Get(2288))
                {
                    base.SetParameter(aComm, StringTable.Get(2288), aModel.SqlGetLastUpdateTime());
                }
            }
        }
        #endregion
        /// <summary>
        /// Select命令
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // 列表参数
            List<SQLiteParameter> aParas = new List<SQLiteParameter>();

            // sbComm holds an inner aggregate query over JW_LinksRpt, and finalCommand later wraps
            // it in a query over JW_Links; both share aParas, so the inner date parameters come
            // before the outer where parameters.
            StringBuilder sbComm = new StringBuilder();
            sbComm.Append(StringTable.Get(2434));

            // factor, multi and basic are prefixes made of fragment 6374, the report table name
            // and a suffix, reused in the computed select items below.
            string factor = StringTable.Get(6374) + JW_LinksRpt.TableName + StringTable.Get(7036);
            string multi = StringTable.Get(6374) + JW_LinksRpt.TableName + StringTable.Get(6388);
            string basic = StringTable.Get(6374) + JW_LinksRpt.TableName + StringTable.Get(23346);

            sbComm.Append(factor + StringTable.Get(7056));
            sbComm.Append(StringTable.Get(390));

            sbComm.Append(multi + StringTable.Get(6406));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(basic + StringTable.Get(23376));
            sbComm.Append(StringTable.Get(390));

            // The current value of Pro.Common.MyTools.CtrMultiples is written into the text
            // through ToString, not passed as a parameter.
            sbComm.Append(factor + StringTable.Get(23408) + Pro.Common.MyTools.CtrMultiples.ToString() + StringTable.Get(23418) + basic + StringTable.Get(23426));
            sbComm.Append(StringTable.Get(390));

            // The last computed item combines multi and factor; the id fragment 2612 follows as
            // the final selected item.
            sbComm.Append(multi + StringTable.Get(23444) + factor + StringTable.Get(23454));
            sbComm.Append(StringTable.Get(390));
            sbComm.Append(StringTable.Get(2612));
            sbComm.Append(StringTable.Get(18));
            // Fragments 6426 and 6444 around the table name finish the inner text, which gets no
            // closing fragment because it is embedded later.
            sbComm.Append(StringTable.Get(6426) + JW_LinksRpt.TableName + StringTable.Get(6444));
            // A new DLinksRpt builds the date conditions; it carries the same table name as this
            // instance.
            ILinksRpt iRpt = new DLinksRpt();
            // 当天 特殊处理
            List<SqlWhere> wheres = new List<SqlWhere>();
            // Dates are compared as current-culture short date strings against the local
            // DateTime.Now, so time of day is ignored; when aStartDate is today, only an equality
            // on date column 3124 against fragment 6452 is used and aEndDate is ignored.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere isNow = iRpt.GetWhereEqual(ESqlConnectionSign.And, StringTable.Get(3124), StringTable.Get(6452));
                wheres.Add(isNow);
            }
            // 昨天
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // When only aEndDate is today, the equality against fragment 6452 is kept and a
                // range is added.
                SqlWhere isNow = iRpt.GetWhereEqual(ESqlConnectionSign.And, StringTable.Get(3124), StringTable.Get(6452));
                wheres.Add(isNow);
                // The range ends one day earlier so today is left to the equality; AddDays keeps
                // the time of day. Example: start three days ago and end today give the equality
                // plus a range from three days ago to yesterday.
                aEndDate = aEndDate.AddDays(-1);
                // The range is joined with ESqlConnectionSign.OR rather than And.
                SqlWhere where2 = iRpt.GetWhereBetweenAnd(ESqlConnectionSign.OR, StringTable.Get(3124), aStartDate, aEndDate);
                wheres.Add(where2);
            }
            else
            {
                // When neither date is today, a single range from aStartDate to aEndDate is used.
                SqlWhere where = iRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, StringTable.Get(3124), aStartDate, aEndDate);
                wheres.Add(where);
            }
            // The inner query is grouped by id, fragment 2612, on JW_LinksRpt, built by hand
            // rather than through GetGroup.
            List<SqlGroup> groups = new List<SqlGroup>();
            SqlGroup group = new SqlGroup();
            group.ColumnName = StringTable.Get(2612);
            group.TableName = JW_LinksRpt.TableName;
            groups.Add(group);
            // The inner date parameters enter aParas first.
            SqlClauseBuilder.AppendWhere(sbComm, wheres, aParas);
            SqlClauseBuilder.AppendGroupBy(sbComm, groups);
            StringBuilder finalCommand = new StringBuilder();
            // The outer text starts with fragment 6530, names JW_Links, and lists five computed
            // fragments, 23474 through 23738.
            finalCommand.Append(StringTable.Get(6530));
            finalCommand.Append(StringTable.Get(6550) + JW_Links.TableName + StringTable.Get(6558));
            finalCommand.Append(StringTable.Get(390));

            finalCommand.Append(StringTable.Get(23474));
            finalCommand.Append(StringTable.Get(390));
            finalCommand.Append(StringTable.Get(23538));
            finalCommand.Append(StringTable.Get(390));
            finalCommand.Append(StringTable.Get(23598));
            finalCommand.Append(StringTable.Get(390));
            finalCommand.Append(StringTable.Get(23682));
            finalCommand.Append(StringTable.Get(390));
            finalCommand.Append(StringTable.Get(23738));
            finalCommand.Append(StringTable.Get(18));
            finalCommand.Append(StringTable.Get(6426) + JW_Links.TableName + StringTable.Get(6444));
            // The whole inner text is embedded between fragments 6728 and 6766.
            finalCommand.Append(StringTable.Get(6728) + sbComm.ToString() + StringTable.Get(6766));
            // Fragments 6790 and 23794 around the JW_Links table name follow the embedded inner
            // query.
            finalCommand.Append(StringTable.Get(6790) + JW_Links.TableName + StringTable.Get(23794));
            // The caller's aWhere applies to the outer query only, and its parameters are appended
            // to the same aParas after the inner ones.
            SqlClauseBuilder.AppendWhere(finalCommand, aWhere, aParas);
            // 添加分组条件
            List<SqlGroup> groups2 = new List<SqlGroup>();
            SqlGroup group2 = new SqlGroup();
            group2.ColumnName = StringTable.Get(2612);
            group2.TableName = JW_Links.TableName;
            groups2.Add(group2);
            // The outer query is grouped by id on JW_Links and then ordered by aSorts; only the
            // outer text receives the closing fragment 2182.
            SqlClauseBuilder.AppendGroupBy(finalCommand, groups2);
            // 添加排序条件
            SqlClauseBuilder.AppendOrderBy(finalCommand, aSorts);
            finalCommand.Append(StringTable.Get(2182));
            // 修改参数


            DataReaderManager.ChangedParameter(aParas);
            // 获取通用命令
            DbCommand iReCommand = new SQLiteCommand();
            iReCommand.Connection = aConn;
            iReCommand.CommandText = finalCommand.ToString();
            // aParas is attached after DataReaderManager.ChangedParameter has been called on it,
            // so the command gets the list in that later state.
            iReCommand.Parameters.AddRange(aParas.ToArray());
            return iReCommand;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DLinksRpt()
        {
            // The only assignment of the readonly _tableName, so every helper on an instance works
            // against the report table.
            _tableName = JW_LinksRpt.TableName;
        }
    }
}

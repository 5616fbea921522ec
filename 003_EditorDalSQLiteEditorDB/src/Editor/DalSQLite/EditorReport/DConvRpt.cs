/*
 * Builds SQLite commands and condition objects for the table named by JW_ConvRpt.TableName, but
 * does not run them. The one exception is GetMax, which runs a scalar query through the inherited
 * ExecuteScalar. Each command builder joins string-table fragments, the table name and clauses
 * appended by SqlClauseBuilder, then puts the collected condition parameters on a new
 * SQLiteCommand. Insert and replace commands get no parameters, so callers bind row values
 * afterwards with SetParameter, whose names are the same keys used for the insert column list. The
 * GetWhere*, GetSort, GetGroup and GetColumns helpers wrap inherited factories fixed to this
 * table, and their results feed back into GetSelectCommand, GetUpdateCommand and GetDeleteCommand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorReport;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorReport;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorReport
{
    /// <summary>
    /// Implements IConvRpt on top of DBasic, whose inherited GetWhere, GetSort, GetGroup,
    /// GetColumn, ExecuteScalar and name/value SetParameter do the shared work for every method
    /// below.
    /// </summary>
    public class DConvRpt : DBasic
        , IConvRpt, IBasic
    {
        /// <summary>
        /// 表名
        /// </summary>
        private readonly string CTableName = JW_ConvRpt.TableName;

        /// <summary>
        /// Builds a command whose conditions come from the caller's SqlWhere list, typically made
        /// by the GetWhere* helpers of this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbSql = new StringBuilder();
            // The table name sits between the fragments from keys 2154 and 18, and the condition
            // text is appended right after it.
            sbSql.Append(StringTable.StringTable.Get(2154) + JW_ConvRpt.TableName + StringTable.StringTable.Get(18));

            // AppendWhere fills this list with the values its condition text refers to, and the
            // list is later copied onto the command.
            List<SQLiteParameter> listParams = new List<SQLiteParameter>();
            //拼接条件
            SqlClauseBuilder.AppendWhere(sbSql, aWhere, listParams);
            // The fragment from key 2182 ends the text of every command built in this class,
            // including the empty update command.
            sbSql.Append(StringTable.StringTable.Get(2182));

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sbSql.ToString();
            // Only the parameters that AppendWhere collected are attached, so the returned command
            // needs no further binding before it runs.
            cmd.Parameters.AddRange(listParams.ToArray());
            return cmd;

        }


        /// <summary>
        /// Variant keyed by a single uuid instead of a SqlWhere list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(StringTable.StringTable.Get(2154) + JW_ConvRpt.TableName + StringTable.StringTable.Get(18));
            // Its condition is the fixed fragment from key 3374, appended below, and aUuid is its
            // only bound value.
            List<SQLiteParameter> listParams = new List<SQLiteParameter>();
            //拼接条件

            sbSql.Append(StringTable.StringTable.Get(3374));

            sbSql.Append(StringTable.StringTable.Get(2182));
            // aUuid is bound under the name from key 3436. SetParameter uses that same name for
            // the SqlGetKeywordID value.
            listParams.Add(new SQLiteParameter { ParameterName = StringTable.StringTable.Get(3436), Value = aUuid });
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sbSql.ToString();
            cmd.Parameters.AddRange(listParams.ToArray());
            return cmd;

        }


        /// <summary>
        /// The returned command has no parameters yet. Before it runs, the caller binds values, for
        /// example with SetParameter(aComm, aData), which adds one for each column key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(StringTable.StringTable.Get(2260) + JW_ConvRpt.TableName + StringTable.StringTable.Get(474));
            AppendColumnsAndValues(sbSql);

            sbSql.Append(StringTable.StringTable.Get(2182));
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sbSql.ToString();
            return cmd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder sbSql = new StringBuilder();
            // Same as GetInsertCommand except for the leading fragment, key 2404 instead of 2260.
            // The column list, the value list and the need to bind values afterwards are
            // unchanged.
            sbSql.Append(StringTable.StringTable.Get(2404) + JW_ConvRpt.TableName + StringTable.StringTable.Get(474));
            AppendColumnsAndValues(sbSql);

            sbSql.Append(StringTable.StringTable.Get(2182));
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sbSql.ToString();
            return cmd;
        }

        /// <summary>
        /// 拼接列名与参数名
        /// </summary>
        private static void AppendColumnsAndValues(StringBuilder sbSql)
        {
            // columnKeys and valueKeys pair up by position and hold 15 keys each. Adding, removing
            // or reordering an entry in one array without the other moves every later value onto
            // the wrong column. The column keys are also, in the same order, the parameter names
            // that both SetParameter overloads bind, so a column change touches all four places.
            int[] columnKeys = { 3436, 3458, 3474, 3492, 3508, 3124, 3218, 4270, 2288, 3704, 3726, 3748, 3770, 3792, 3814 };
            int[] valueKeys = { 3836, 3860, 3878, 3898, 3916, 3322, 3348, 4282, 2364, 4126, 4150, 4174, 4198, 4222, 4246 };

            // Each key array is looked up and joined with the key 390 fragment, the same separator
            // used between select and update columns. The key 2320 fragment goes between the two
            // lists and the key 2398 fragment after the second.
            sbSql.Append(string.Join(StringTable.StringTable.Get(390), columnKeys.Select(k => StringTable.StringTable.Get(k))));
            sbSql.Append(StringTable.StringTable.Get(2320));
            sbSql.Append(string.Join(StringTable.StringTable.Get(390), valueKeys.Select(k => StringTable.StringTable.Get(k))));
            sbSql.Append(StringTable.StringTable.Get(2398));
        }

        /// <summary>
        /// Writes the leading fragment, the column list and the table, then the conditions,
        /// grouping and sorting from SqlClauseBuilder in that order. Only the condition parameters
        /// are attached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere
            , List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {

            StringBuilder sbSql = new StringBuilder();
            List<SQLiteParameter> listParams = new List<SQLiteParameter>();

            sbSql.Append(StringTable.StringTable.Get(2434));
            //拼接读取
            if (aColumns == null || aColumns.Length == 0)
            {
                // With null or empty aColumns, the table name and the key 2452 fragment take the
                // place of an explicit column list. GetColumns returns null for an empty request,
                // so it lands here.
                sbSql.Append(JW_ConvRpt.TableName + StringTable.StringTable.Get(2452));
            }
            else
            {
                foreach (var item in aColumns)
                {
                    // A column without a table name is written bare. One with a table name is
                    // qualified, with the key 30 fragment between table and column.
                    if (string.IsNullOrEmpty(item.TableName))
                    {
                        sbSql.Append(item.ColumnName + StringTable.StringTable.Get(390));
                    }
                    else
                    {
                        sbSql.Append(item.TableName + StringTable.StringTable.Get(30) + item.ColumnName + StringTable.StringTable.Get(390));
                    }
                }
                // Drops the last character to strip the separator written after the final column.
                // This removes the whole separator only while the key 390 fragment is one
                // character long.
                sbSql.Remove(sbSql.Length - 1, 1);
            }


            // The table name is written again after the key 2462 fragment, so in the no-column
            // branch it appears twice in the text.
            sbSql.Append(StringTable.StringTable.Get(2462) + JW_ConvRpt.TableName + StringTable.StringTable.Get(18));



            //拼接条件
            SqlClauseBuilder.AppendWhere(sbSql, aWhere, listParams);
            //拼接分组
            SqlClauseBuilder.AppendGroupBy(sbSql, aGroups);
            //拼接排序
            SqlClauseBuilder.AppendOrderBy(sbSql, aSorts);

            sbSql.Append(StringTable.StringTable.Get(2182));
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sbSql.ToString();
            cmd.Parameters.AddRange(listParams.ToArray());
            return cmd;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns there is nothing to set, so a command holding only the closing
            // fragment is returned and aWhere is ignored.
            if (aColumns == null || aColumns.Length == 0)
            {
                // The explicit cast throws InvalidCastException for any DbConnection other than
                // SQLiteConnection. The main path instead assigns aConn through
                // DbCommand.Connection.
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = StringTable.StringTable.Get(2182) };
            }

            StringBuilder sbSql = new StringBuilder();
            List<SQLiteParameter> listParams = new List<SQLiteParameter>();

            sbSql.Append(StringTable.StringTable.Get(2478) + JW_ConvRpt.TableName + StringTable.StringTable.Get(2496));

            foreach (var item in aColumns)
            {
                // Each column name is written into the text as is, on both sides of the key 2510
                // fragment. Only condition parameters are bound here, so values for these columns
                // still have to be bound afterwards, for example with SetParameter(aComm, aModel,
                // aColumns) using the same names.
                sbSql.Append(item + StringTable.StringTable.Get(2510) + item + StringTable.StringTable.Get(390));
            }
            // Same one-character trim of the trailing separator as in GetSelectCommand.
            sbSql.Remove(sbSql.Length - 1, 1);

            //拼接条件
            SqlClauseBuilder.AppendWhere(sbSql, aWhere, listParams);

            sbSql.Append(StringTable.StringTable.Get(2182));
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sbSql.ToString();
            cmd.Parameters.AddRange(listParams.ToArray());
            return cmd;

        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Same empty-column shortcut and SQLiteConnection cast as the list-based overload.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = StringTable.StringTable.Get(2182) };
            }

            StringBuilder sbSql = new StringBuilder();
            List<SQLiteParameter> listParams = new List<SQLiteParameter>();

            sbSql.Append(StringTable.StringTable.Get(2478) + JW_ConvRpt.TableName + StringTable.StringTable.Get(2496));

            // The set list is built exactly as in the list-based overload, so values for these
            // columns are bound later in the same way.
            foreach (var item in aColumns)
            {
                sbSql.Append(item + StringTable.StringTable.Get(2510) + item + StringTable.StringTable.Get(390));
            }
            sbSql.Remove(sbSql.Length - 1, 1);

            // Instead of SqlWhere conditions, the fixed key 3374 fragment follows the set list,
            // and aUuid is bound under the key 3436 name as in the uuid delete command.
            sbSql.Append(StringTable.StringTable.Get(3374));

            sbSql.Append(StringTable.StringTable.Get(2182));
            listParams.Add(new SQLiteParameter { ParameterName = StringTable.StringTable.Get(3436), Value = aUuid });
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sbSql.ToString();
            cmd.Parameters.AddRange(listParams.ToArray());
            return cmd;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetMax(DbConnection aConn, string aColumn)
        {

            // The key 2518 fragment is formatted with aColumn as argument 0 and the table name as
            // argument 1. aColumn goes into the text directly, not as a parameter.
            string sql = string.Format(StringTable.StringTable.Get(2518), aColumn, CTableName);
            // Runs the text on aConn through the inherited ExecuteScalar and converts the result
            // with MyConvert.ToLong.
            return MyConvert.ToLong(ExecuteScalar(aConn, sql));

        }

        /// <summary>
        /// Every condition helper fixes the table to CTableName and passes false for the same flag.
        /// Only the overloads that take aTag pass a non-empty tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(CTableName, aColumnName
                , aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(CTableName
                , aColumnName
                , aConnectionSign
                , ESqlSearchSign.UnEqual
                , aValue
                , false
                , "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            // The bounds are packed into a two-element array in the order given. Nothing here
            // checks that aLeft is not greater than aRight.
            long[] aValue = new long[] { aLeft, aRight };

            return GetWhere(CTableName, aColumnName
                , aConnectionSign, ESqlSearchSign.BetweenAnd, aValue, false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            string[] aValue = new string[] { aLeft, aRight };

            return GetWhere(CTableName, aColumnName
                , aConnectionSign, ESqlSearchSign.BetweenAnd, aValue, false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            int[] aValue = new int[] { aLeft, aRight };

            return GetWhere(CTableName, aColumnName
                , aConnectionSign, ESqlSearchSign.BetweenAnd, aValue, false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            double[] aValue = new double[] { aLeft, aRight };

            return GetWhere(CTableName, aColumnName
                , aConnectionSign, ESqlSearchSign.BetweenAnd, aValue, false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            // DateTime bounds become strings before the condition is built: the lower bound
            // through FormatDate and the upper through FormatDateTime. The result therefore goes
            // through the same string-array path as the string overload.
            string[] aValue = new string[] { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };

            return GetWhere(CTableName, aColumnName
                , aConnectionSign, ESqlSearchSign.BetweenAnd, aValue, false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // List<T>.ToArray is an instance call, so a null aValue throws NullReferenceException.
            // An empty list gives an empty array to GetWhere.
            return GetWhere(CTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(CTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(CTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            // The NotContain list overloads match the Contain ones except for the search sign,
            // with the same null and empty-list behaviour.
            return GetWhere(CTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(CTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(CTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // This overload passes no values, only aTag. What the tag means for a NotContain
            // condition is left to the inherited GetWhere.
            return GetWhere(CTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // A custom condition has an empty column name and a null value, so aTag is the only
            // content it carries.
            return GetWhere(CTableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // The trimmed value is wrapped on both sides with the key 2572 fragment. For example,
            // "  abc " becomes that fragment, then abc, then that fragment again. A null aValue
            // throws on Trim.
            var sValue = StringTable.StringTable.Get(2572) + aValue.Trim() + StringTable.StringTable.Get(2572);
            return GetWhere(CTableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, sValue, false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // Like the tag-only NotContain overload, this passes null values and leaves the use of
            // aTag to GetWhere.
            return GetWhere(CTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Same trimming and key 2572 wrapping as GetWhereLike, with the NotLike sign.
            var sValue = StringTable.StringTable.Get(2572) + aValue.Trim() + StringTable.StringTable.Get(2572);
            return GetWhere(CTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, sValue, false, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // Delegates to the inherited three-argument GetSort with the table fixed to
            // CTableName. The result is meant for the aSorts list of GetSelectCommand.
            return GetSort(CTableName, aColumnName, aOrder);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlGroup GetGroup(string aColumnName)
        {
            // Delegates to the inherited GetGroup with the table fixed to CTableName. The result
            // is meant for the aGroups list.
            return GetGroup(CTableName, aColumnName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // Returns null rather than an empty array, so GetSelectCommand takes its no-column
            // branch for the result.
            if (aColumnName == null || aColumnName.Length == 0)
            {
                return null;
            }

            List<SqlColumn> list = new List<SqlColumn>();
            foreach (var item in aColumnName)
            {
                // Each name is qualified with CTableName through the inherited GetColumn. Order
                // and duplicates are kept as given.
                SqlColumn cInfo = GetColumn(CTableName, item);
                list.Add(cInfo);
            }

            return list.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_ConvRpt aData)
        {
            this.SetParameter(aComm, StringTable.StringTable.Get(3436), aData.SqlGetKeywordID());
            this.SetParameter(aComm, StringTable.StringTable.Get(3458), aData.SqlGetPlanID());
            this.SetParameter(aComm, StringTable.StringTable.Get(3474), aData.SqlGetGroupID());
            this.SetParameter(aComm, StringTable.StringTable.Get(3492), aData.SqlGetIdeaID());
            this.SetParameter(aComm, StringTable.StringTable.Get(3508), aData.SqlGetQueryWord());
            this.SetParameter(aComm, StringTable.StringTable.Get(3124), aData.SqlGetReportDate());
            this.SetParameter(aComm, StringTable.StringTable.Get(3218), aData.SqlGetDeviceType());
            this.SetParameter(aComm, StringTable.StringTable.Get(4270), aData.SqlGetConv());
            this.SetParameter(aComm, StringTable.StringTable.Get(2288), aData.SqlGetLastUpdateTime());
            this.SetParameter(aComm, StringTable.StringTable.Get(3704), aData.SqlGetReserved1());
            this.SetParameter(aComm, StringTable.StringTable.Get(3726), aData.SqlGetReserved2());
            this.SetParameter(aComm, StringTable.StringTable.Get(3748), aData.SqlGetReserved3());
            this.SetParameter(aComm, StringTable.StringTable.Get(3770), aData.SqlGetReserved4());
            this.SetParameter(aComm, StringTable.StringTable.Get(3792), aData.SqlGetReserved5());
            this.SetParameter(aComm, StringTable.StringTable.Get(3814), aData.SqlGetReserved6());

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_ConvRpt aModel, params string[] aColumns)
        {
            // Each name is compared with == against every key, which is ordinal and
            // case-sensitive. A name matching no key is skipped without error, and a null aColumns
            // throws when enumerated. A matched name binds the same accessor as the full overload.
            foreach (var item in aColumns)
            {
                if (item == StringTable.StringTable.Get(3436))
                {
                    this.SetParameter(aComm, StringTable.StringTable.Get(3436), aModel.SqlGetKeywordID());
                }
                else if (item == StringTable.StringTable.Get(3458))
                {
                    this.SetParameter(aComm, StringTable.StringTable.Get(3458), aModel.SqlGetPlanID());
                }
                else if (item == StringTable.StringTable.Get(3474))
                {
                    this.SetParameter(aComm, StringTable.StringTable.Get(3474), aModel.SqlGetGroupID());
                }
                else if (item == StringTable.StringTable.Get(3492))
                {
                    this.SetParameter(aComm, StringTable.StringTable.Get(3492), aModel.SqlGetIdeaID());
                }
                else if (item == StringTable.StringTable.Get(3508))
                {
                    this.SetParameter(aComm, StringTable.StringTable.Get(3508), aModel.SqlGetQueryWord());
                }
                else if (item == StringTable.StringTable.Get(3124))
                {
                    this.SetParameter(aComm, StringTable.StringTable.Get(3124), aModel.SqlGetReportDate());
                }
                else if (item == StringTable.StringTable.Get(3218))
                {
                    this.SetParameter(aComm, StringTable.StringTable.Get(3218), aModel.SqlGetDeviceType());
                }
                else if (item == StringTable.StringTable.Get(4270))
                {
                    this.SetParameter(aComm, StringTable.StringTable.Get(4270), aModel.SqlGetConv());
                }
                else if (item == StringTable.StringTable.Get(2288))
                {
                    this.SetParameter(aComm, StringTable.StringTable.Get(2288), aModel.SqlGetLastUpdateTime());
                }
                else if (item == StringTable.StringTable.Get(3704))
                {
                    this.SetParameter(aComm, StringTable.StringTable.Get(3704), aModel.SqlGetReserved1());
                }
                else if (item == StringTable.StringTable.Get(3726))
                {
                    this.SetParameter(aComm, StringTable.StringTable.Get(3726), aModel.SqlGetReserved2());
                }
                else if (item == StringTable.StringTable.Get(3748))
                {
                    this.SetParameter(aComm, StringTable.StringTable.Get(3748), aModel.SqlGetReserved3());
                }
                else if (item == StringTable.StringTable.Get(3770))
                {
                    this.SetParameter(aComm, StringTable.StringTable.Get(3770), aModel.SqlGetReserved4());
                }
                else if (item == StringTable.StringTable.Get(3792))
                {
                    this.SetParameter(aComm, StringTable.StringTable.Get(3792), aModel.SqlGetReserved5());
                }
                else if (item == StringTable.StringTable.Get(3814))
                {
                    this.SetParameter(aComm, StringTable.StringTable.Get(3814), aModel.SqlGetReserved6());
                }
            }
        }

        /// <summary>
        /// 按计划、单元、关键词、创意读取一段日期内的转化报告：本表的读取，加上 ReportDate 在开始与结束日期之间的条件
        /// </summary>
        public DbCommand GetPlanSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            return GetSelectFullCommand(aConn, aStartDate, aEndDate, aWhere, aSorts, aGroups, aColumns);
        }

        /// <summary>
        /// Identical to GetPlanSelectFullCommand. All four *SelectFullCommand methods differ only
        /// in name and build the same command from this one table.
        /// </summary>
        public DbCommand GetGroupSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            return GetSelectFullCommand(aConn, aStartDate, aEndDate, aWhere, aSorts, aGroups, aColumns);
        }

        /// <summary>
        /// Same delegation as GetPlanSelectFullCommand, with no keyword-specific condition added.
        /// </summary>
        public DbCommand GetKeywordSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            return GetSelectFullCommand(aConn, aStartDate, aEndDate, aWhere, aSorts, aGroups, aColumns);
        }

        /// <summary>
        /// Same delegation as GetPlanSelectFullCommand, with no idea-specific condition added.
        /// </summary>
        public DbCommand GetIdeaSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            return GetSelectFullCommand(aConn, aStartDate, aEndDate, aWhere, aSorts, aGroups, aColumns);
        }

        private DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, SqlColumn[] aColumns)
        {
            // Copies the caller's list, so adding the date condition never changes it. A null
            // aWhere becomes an empty list.
            var lWheres = aWhere == null ? new List<SqlWhere>() : new List<SqlWhere>(aWhere);
            // The date range goes last, joined with And, on the literal column name ReportDate.
            // The DateTime GetWhereBetweenAnd overload formats the start as a date and the end as
            // a date-time.
            lWheres.Add(GetWhereBetweenAnd(ESqlConnectionSign.And, "ReportDate", aStartDate, aEndDate));
            // Sorts, groups and columns pass unchanged to GetSelectCommand, so a null or empty
            // aColumns still takes its default column branch.
            return GetSelectCommand(aConn, lWheres, aSorts, aGroups, aColumns);
        }
    }
}

/*
 * Builds SQLite commands and query descriptors for the single table named by JW_DBInfo.TableName,
 * whose written columns are Version and LastUpdateTime. Callers first create SqlWhere, SqlSort,
 * SqlGroup and SqlColumn objects with the GetWhere*, GetSort, GetGroup and GetColumns methods,
 * which bind each descriptor to this table through the inherited factory methods. They then pass
 * those objects to GetSelectCommand, GetUpdateCommand or GetDeleteCommand, where SqlClauseBuilder
 * writes the clauses and collects their SQLiteParameters. Insert, replace and column-list updates
 * contain only named placeholders, so SetParameter must fill them from a JW_DBInfo before the
 * command runs.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.DalInterface.EditorReport;
using Editor.Domain.EditorReport;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorReport
{
    /// <summary>
    /// 数据库备用表SQLite
    /// </summary>
    public class DDBInfo : Basic.DBasic, IDBInfo
    {
        /// <summary>
        /// Cached table name used by GetMax and by every descriptor factory; the command builders
        /// read JW_DBInfo.TableName directly, which holds the same value.
        /// </summary>
        private readonly string _sTableName = JW_DBInfo.TableName;

        #region  公共接口

        /// <summary>
        /// Deletes the rows matched by aWhere; AppendWhere writes the condition text and adds the
        /// matching parameters to lParams in one pass, so placeholder names and values stay paired.
        /// </summary>
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder lComm = new StringBuilder();
            lComm.Append("DELETE FROM  " + JW_DBInfo.TableName + " ");
            List<SQLiteParameter> lParams = new List<SQLiteParameter>();
            SqlClauseBuilder.AppendWhere(lComm, aWhere, lParams);
            lComm.Append(";"); //削除結果を取得するために末尾に;追加
            // The as-cast gives a null Connection when aConn is not a SQLiteConnection, so such a
            // command cannot run until a connection is assigned.
            DbCommand rRtnComm = new SQLiteCommand() { Connection = aConn as SQLiteConnection, CommandText = lComm.ToString() };
            rRtnComm.Parameters.AddRange(lParams.ToArray());
            return rRtnComm;
        }
        /// <summary>
        /// Although the parameter is called aUuid, its value is compared with the Version column,
        /// so this deletes every row whose Version equals it.
        /// </summary>
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder lComm = new StringBuilder();
            lComm.Append("DELETE FROM  " + JW_DBInfo.TableName + " ");
            List<SQLiteParameter> lParams = new List<SQLiteParameter>();
            lComm.Append("WHERE Version = @Version ");
            lComm.Append(";"); //削除結果を取得するために末尾に;追加
            // Binds the @Version placeholder written above to aUuid; this is the command's only
            // parameter.
            lParams.Add(new SQLiteParameter() { ParameterName = "Version", Value = aUuid });
            DbCommand rRtnComm = new SQLiteCommand() { Connection = aConn as SQLiteConnection, CommandText = lComm.ToString() };
            rRtnComm.Parameters.AddRange(lParams.ToArray());
            return rRtnComm;
        }
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder lComm = new StringBuilder();
            lComm.Append("INSERT INTO  " + JW_DBInfo.TableName + " ( ");
            lComm.Append("Version");
            lComm.Append(",");
            lComm.Append("LastUpdateTime");
            lComm.Append(") VALUES ( ");
            lComm.Append("@Version");
            lComm.Append(",");
            lComm.Append("@LastUpdateTime");
            lComm.Append(")");
            lComm.Append(";"); //挿入結果を取得するために末尾に;追加
            return new SQLiteCommand() { Connection = aConn as SQLiteConnection, CommandText = lComm.ToString() };
        }
        /// <summary>
        /// Same column list as the insert, but REPLACE INTO makes SQLite delete an existing row
        /// that conflicts on a unique or primary key and insert the new one; with no conflict it is
        /// a plain insert. Values come from SetParameter as well.
        /// </summary>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder lComm = new StringBuilder();
            lComm.Append("REPLACE INTO  " + JW_DBInfo.TableName + " ( ");
            lComm.Append("Version");
            lComm.Append(",");
            lComm.Append("LastUpdateTime");
            lComm.Append(") VALUES ( ");
            lComm.Append("@Version");
            lComm.Append(",");
            lComm.Append("@LastUpdateTime");
            lComm.Append(")");
            lComm.Append(";"); //挿入結果を取得するために末尾に;追加
            return new SQLiteCommand() { Connection = aConn as SQLiteConnection, CommandText = lComm.ToString() };
        }
        /// <summary>
        /// Assembles SELECT, FROM, WHERE, GROUP BY and ORDER BY in the order SQL grammar requires;
        /// only the WHERE step contributes parameters.
        /// </summary>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder lComm = new StringBuilder();
            List<SQLiteParameter> lParams = new List<SQLiteParameter>();
            lComm.Append("SELECT ");
            // A null or empty column list, including the null that GetColumns returns for no
            // names, selects every column of this table.
            if (aColumns == null || aColumns.Length == 0)
            {
                lComm.Append(JW_DBInfo.TableName + ".* ");
            }
            else
            {
                // Each column is qualified by its table name when one is set, and it is followed
                // by a comma.
                foreach (SqlColumn lColumn in aColumns)
                {
                    if (string.IsNullOrEmpty(lColumn.TableName))
                        lComm.Append(lColumn.ColumnName + ",");
                    else
                        lComm.Append(lColumn.TableName + "." + lColumn.ColumnName + ",");
                }
                // Drops the trailing comma; for columns A and B the text "A,B," becomes "A,B".
                lComm.Remove(lComm.Length - 1, 1);
            }
            lComm.Append(" FROM  " + JW_DBInfo.TableName + " ");
            // Passing lParams here is what attaches the WHERE values to the command further down;
            // the group and sort builders only add text.
            SqlClauseBuilder.AppendWhere(lComm, aWhere, lParams);
            SqlClauseBuilder.AppendGroupBy(lComm, aGroups);
            SqlClauseBuilder.AppendOrderBy(lComm, aSorts);
            lComm.Append(";"); //结尾
            DbCommand rRtnComm = new SQLiteCommand() { Connection = aConn as SQLiteConnection, CommandText = lComm.ToString() };
            rRtnComm.Parameters.AddRange(lParams.ToArray());
            return rRtnComm;
        }
        /// <summary>
        /// Updates only the listed columns of the rows matched by aWhere; the SET values are not
        /// bound here and must be supplied through SetParameter(aComm, aModel, aColumns) with the
        /// same column list.
        /// </summary>
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                // With no columns there is nothing to set, so the command text is just ";" and no
                // row changes. This direct cast throws when aConn is not a SQLiteConnection,
                // unlike the as-casts used on the other paths.
                return new SQLiteCommand() { Connection = (SQLiteConnection)(object)aConn, CommandText = ";" };
            }
            StringBuilder lComm = new StringBuilder();
            List<SQLiteParameter> lParams = new List<SQLiteParameter>();
            lComm.Append("UPDATE " + JW_DBInfo.TableName + " SET ");
            foreach (string lCol in aColumns)
            {
                // Each column name becomes "name = @name,", so its placeholder carries the
                // column's own name; for ["LastUpdateTime"] the text reads "UPDATE table SET
                // LastUpdateTime = @LastUpdateTime".
                lComm.Append(lCol + " = " + "@" + lCol + ",");
            }
            // Removes the comma left after the last assignment.
            lComm.Remove(lComm.Length - 1, 1);
            SqlClauseBuilder.AppendWhere(lComm, aWhere, lParams);
            lComm.Append(";"); //挿入結果を取得するために末尾に;追加
            DbCommand rRtnComm = new SQLiteCommand() { Connection = aConn as SQLiteConnection, CommandText = lComm.ToString() };
            rRtnComm.Parameters.AddRange(lParams.ToArray());
            return rRtnComm;
        }
        /// <summary>
        /// Updates the listed columns of the rows whose Version equals aUuid; as in the overload
        /// above, the SET values come from SetParameter.
        /// </summary>
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                // Same no-op command as the other overload when no columns are given, with the
                // same throwing cast.
                return new SQLiteCommand() { Connection = (SQLiteConnection)(object)aConn, CommandText = ";" };
            }
            StringBuilder lComm = new StringBuilder();
            List<SQLiteParameter> lParams = new List<SQLiteParameter>();
            lComm.Append("UPDATE " + JW_DBInfo.TableName + " SET ");
            foreach (string lCol in aColumns)
            {
                lComm.Append(lCol + " = " + "@" + lCol + ",");
            }
            lComm.Remove(lComm.Length - 1, 1);
            // The leading space matters because the text ends in "@column" once the comma is
            // removed. If aColumns contains Version, SET and WHERE both use the @Version
            // placeholder and so share one value.
            lComm.Append(" WHERE Version = @Version ");
            lComm.Append(";"); //挿入結果を取得するために末尾に;追加
            lParams.Add(new SQLiteParameter() { ParameterName = "Version", Value = aUuid });
            DbCommand rRtnComm = new SQLiteCommand() { Connection = aConn as SQLiteConnection, CommandText = lComm.ToString() };
            rRtnComm.Parameters.AddRange(lParams.ToArray());
            return rRtnComm;
        }
        /// <summary>
        /// Reads the largest value in aColumn through the inherited ExecuteScalar. aColumn is put
        /// into the SQL text as is, so it must be a column name or expression, never a user value.
        /// </summary>
        public long GetMax(DbConnection aConn, string aColumn)
        {
            string lCmd = string.Format("SELECT Max({0}) FROM {1}", aColumn, _sTableName);
            // On an empty table SQLite's MAX yields NULL, and the returned number then depends on
            // how MyConvert.ToLong converts it.
            return MyConvert.ToLong(ExecuteScalar(aConn, lCmd));
        }
        #endregion 公共接口

        #region 创建查询的SQL语句
        /// <summary>
        /// 给查询条件赋值
        /// </summary>
        /// <param name="aConnectionSign">连接符号</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">列值</param>
        /// <returns>创建的实例</returns>
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Wraps the inherited GetWhere with this table and the Equal sign; aValue is passed
            // unchanged.
            return GetWhere(_sTableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
        }
        /// <summary>
        /// 給查詢條件創建不等于字段
        /// </summary>
        /// <param name="aConnectionSign">連接符號</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">列值</param>
        /// <returns>創建的实例</returns>
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Same as GetWhereEqual except that it uses the UnEqual search sign.
            return GetWhere(_sTableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
        }
        /// <summary>
        /// 創建介于與之間查詢條件
        /// </summary>
        /// <param name="aConnectionSign">連接符號</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">左边值</param>
        /// <param name="aRight">右边值</param>
        /// <returns>“值1” &lt;= 字段名 &lt; “值2” 的查询条件</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            // The two bounds travel as a two-element array, left first; the long, string, int and
            // double overloads differ only in the array's element type.
            long[] lLeftRight = { aLeft, aRight };
            return GetWhere(_sTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lLeftRight);
        }
        /// <summary>
        /// 創建介于與之間查詢條件
        /// </summary>
        /// <param name="aConnectionSign">連接符號</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">左边值</param>
        /// <param name="aRight">右边值</param>
        /// <returns>“值1” &lt;= 字段名 &lt; “值2” 的查询条件</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            string[] lLeftRight = { aLeft, aRight };
            return GetWhere(_sTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lLeftRight);
        }
        /// <summary>
        /// 創建介于與之間查詢條件
        /// </summary>
        /// <param name="aConnectionSign">連接符號</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">左边值</param>
        /// <param name="aRight">右边值</param>
        /// <returns>“值1” &lt;= 字段名 &lt; “值2” 的查询条件</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            int[] lLeftRight = { aLeft, aRight };
            return GetWhere(_sTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lLeftRight);
        }
        /// <summary>
        /// 創建介于與之間查詢條件
        /// </summary>
        /// <param name="aConnectionSign">連接符號</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">左边值</param>
        /// <param name="aRight">右边值</param>
        /// <returns>“值1” &lt;= 字段名 &lt; “值2” 的查询条件</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            double[] lLeftRight = { aLeft, aRight };
            return GetWhere(_sTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lLeftRight);
        }
        /// <summary>
        /// 創建介于與之間查詢條件
        /// </summary>
        /// <param name="aConnectionSign">連接符號</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">左边值</param>
        /// <param name="aRight">右边值</param>
        /// <returns>“值1” &lt;= 字段名 &lt; “值2” 的查询条件</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, System.DateTime aLeft, System.DateTime aRight)
        {
            // DateTime bounds are converted to strings before being stored, the left through
            // FormatDate and the right through FormatDateTime, so the two bounds can be written in
            // different formats.
            string[] lLeftRight = { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
            return GetWhere(_sTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lLeftRight);
        }
        /// <summary>
        /// 給查詢條件創建後綴字段
        /// </summary>
        /// <param name="aConnectionSign">連接符號</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">列值</param>
        /// <returns>創建的实例</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // The list is copied to an array, so a null list throws NullReferenceException here,
            // and an empty list becomes an empty array.
            return GetWhere(_sTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }
        /// <summary>
        /// 給查詢條件創建後綴字段
        /// </summary>
        /// <param name="aConnectionSign">連接符號</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">列值</param>
        /// <returns>創建的实例</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(_sTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }
        /// <summary>
        /// 給查詢條件創建後綴字段
        /// </summary>
        /// <param name="aConnectionSign">連接符號</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">列值</param>
        /// <returns>創建的实例</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(_sTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }
        /// <summary>
        /// 給查詢條件創建不包含的字段
        /// </summary>
        /// <param name="aConnectionSign">連接符號</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">列值</param>
        /// <returns>創建的实例</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            // NotContain counterpart of GetWhereContain; the int, long and string overloads differ
            // only in element type.
            return GetWhere(_sTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }
        /// <summary>
        /// 給查詢條件創建不包含的字段
        /// </summary>
        /// <param name="aConnectionSign">連接符號</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">列值</param>
        /// <returns>創建的实例</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(_sTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }
        /// <summary>
        /// 給查詢條件創建不包含的字段
        /// </summary>
        /// <param name="aConnectionSign">連接符號</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">列值</param>
        /// <returns>創建的实例</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(_sTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }
        /// <summary>
        /// 給查詢條件創建不包含的字紂
        /// </summary>
        /// <param name="aConnectionSign">連接符號</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aTag">子查詢的Select語句</param>
        /// <returns>創建的实例</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // This overload has no value list; the value is null and aTag carries the subquery
            // text that the condition is built from.
            return GetWhere(_sTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }
        /// <summary>
        /// 创建自定义查询条件
        /// </summary>
        /// <param name="aConnectionSign">連接符號</param>
        /// <param name="aTag">自定义查询条件</param>
        /// <returns>创建的实例</returns>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // The column name is empty because aTag holds the whole condition text, with the
            // Custom search sign.
            return GetWhere(_sTableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }
        /// <summary>
        /// 給查詢條件創建模糊查詢的字段
        /// </summary>
        /// <param name="aConnectionSign">連接符號</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">列值</param>
        /// <returns>創建的实例</returns>
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // The trimmed value is wrapped in % on both sides, so "abc " becomes "%abc%" and
            // matches any text containing abc. Any % or _ already inside aValue keeps its LIKE
            // wildcard meaning, and a null aValue throws on Trim.
            string lValue = "%" + aValue.Trim() + "%";
            return GetWhere(_sTableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, lValue);
        }
        /// <summary>
        /// 給查詢條件創建子查詢
        /// </summary>
        /// <param name="aConnectionSign">連接符號</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aTag">子查詢的Select語句</param>
        /// <returns>創建的实例</returns>
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // Like the subquery form of GetWhereNotContain, the value is null and aTag supplies
            // the text for the NotExists condition.
            return GetWhere(_sTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }
        /// <summary>
        /// 給查詢條件創建不模糊查詢的字段
        /// </summary>
        /// <param name="aConnectionSign">連接符號</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">列值</param>
        /// <returns>創建的实例</returns>
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Wraps the value in % the same way as GetWhereLike, but uses the NotLike search sign.
            string lValue = "%" + aValue.Trim() + "%";
            return GetWhere(_sTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, lValue);
        }

        /// <summary>
        /// 创建排序实例
        /// </summary>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aOrder">排序符</param>
        /// <returns>创建的实例</returns>
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // Binds the sort to this table so the ORDER BY written by GetSelectCommand names the
            // right table.
            return GetSort(_sTableName, aColumnName, aOrder);
        }

        /// <summary>
        /// 创建分组实例
        /// </summary>
        /// <param name="aColumnName">字段名</param>
        /// <returns>创建的实例</returns>
        public SqlGroup GetGroup(string aColumnName)
        {
            // Binds the group column to this table for the GROUP BY written by GetSelectCommand.
            return GetGroup(_sTableName, aColumnName);
        }

        /// <summary>
        /// 创建列实例
        /// </summary>
        /// <param name="aColumnName">字段</param>
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // No names gives null rather than an empty array; GetSelectCommand treats that as
            // "select every column".
            if (aColumnName == null || aColumnName.Length == 0)
            {
                return null;
            }
            List<SqlColumn> lRtn = new List<SqlColumn>();
            foreach (string lCol in aColumnName)
            {
                // Each name becomes a column qualified with this table, in the order given.
                SqlColumn lColumns = GetColumn(_sTableName, lCol);
                lRtn.Add(lColumns);
            }
            return lRtn.ToArray();
        }
        #endregion

        #region  参数化

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="aComm">数据库访问对象</param>
        /// <param name="aData">数据实体</param>
        public void SetParameter(DbCommand aComm, JW_DBInfo aData)
        {
            // Supplies both placeholders used by the insert and replace commands, taking the
            // values from the entity's SqlGet* accessors.
            base.SetParameter(aComm, "Version", aData.SqlGetVersion());
            base.SetParameter(aComm, "LastUpdateTime", aData.SqlGetLastUpdateTime());
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="aModel">参数化实体</param>
        /// <param name="aColumns">列名</param>
        /// <param name="aComm">数据库访问对象</param>
        public void SetParameter(DbCommand aComm, JW_DBInfo aModel, params string[] aColumns)
        {
            // Binds only the named columns, matching the placeholders that GetUpdateCommand wrote
            // for the same list. Names other than Version and LastUpdateTime are skipped without
            // error, and a null aColumns throws in the foreach.
            foreach (string lCol in aColumns)
            {
                if (lCol == "Version")
                    base.SetParameter(aComm, "Version", aModel.SqlGetVersion());
                else if (lCol == "LastUpdateTime")
                    base.SetParameter(aComm, "LastUpdateTime", aModel.SqlGetLastUpdateTime());
            }
        }
        #endregion
    }
}

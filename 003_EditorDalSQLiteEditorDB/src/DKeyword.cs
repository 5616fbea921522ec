using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.Basic;
using Editor.DalSQLite.Basic;
using Sql;

namespace Editor.DalSQLite.EditorDB {
    //======================================================================
    //  DKeyword 数据存储类。
    //======================================================================
    public partial class DKeyword : DBasic, IKeyword {
        #region 私有字段
        private readonly string fVersion =
            Assembly.GetAssembly(typeof(DBasic)).GetName().Version.ToString();
        #endregion

        #region 删除
        /// <summary>
        /// NoInlining keeps this method as its own frame in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere) {
            StringBuilder oSql = new StringBuilder();
            oSql.Append("DELETE FROM " + JW_Keyword.TableName + " ");

            List<SQLiteParameter> oSqlParm = new List<SQLiteParameter>();

            // The filter values are collected into oSqlParm while the WHERE text is written, so
            // they are attached only after the clause is complete.
            SqlClauseBuilder.AppendWhere(oSql, aWhere, oSqlParm);
            oSql.Append(";");

            // Nothing is executed or opened here. The caller owns the command, its connection
            // state and its disposal.
            DbCommand oSqlCmd = new SQLiteCommand();
            oSqlCmd.Connection = aConn;
            oSqlCmd.CommandText = oSql.ToString();
            oSqlCmd.Parameters.AddRange(oSqlParm.ToArray());
            return oSqlCmd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid) {
            StringBuilder oSql = new StringBuilder();
            oSql.Append("DELETE FROM " + JW_Keyword.TableName + " ");

            List<SQLiteParameter> oSqlParm = new List<SQLiteParameter>();

            // The id is passed as a parameter rather than written into the SQL text. The doubled
            // space before WHERE is harmless.
            oSql.Append(" WHERE " + nameof(JW_Keyword.UUID) + " = @" + nameof(JW_Keyword.UUID));
            oSqlParm.Add(new SQLiteParameter() {
                ParameterName = nameof(JW_Keyword.UUID), Value = aUuid
            });
            oSql.Append(";");

            DbCommand oSqlCmd = new SQLiteCommand();
            oSqlCmd.Connection = aConn;
            oSqlCmd.CommandText = oSql.ToString();
            oSqlCmd.Parameters.AddRange(oSqlParm.ToArray());
            return oSqlCmd;
        }
        #endregion

        // GetInsertCommand is written for a dictionary's table: Resk, Valid, Deletd, English, Pinyin, Wubi, Memo,
        // Defaul, ClassUuid, Definition, Symbol_Reference, Symbol_Type, Content_Reference (JW_Keyword has none
        // of them); the keyword insert the callers use is DKeyword.Commands'.
#if DKEYWORD_DICTIONARY
        #region 创建
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn) {
            StringBuilder oSql = new StringBuilder();
            // INSERT OR ABORT fails only this statement on a constraint conflict and undoes its
            // changes, leaving any enclosing transaction open. With a duplicate Uuid, the caller
            // gets an exception and no row is written.
            oSql.Append("INSERT OR ABORT INTO " + JW_Keyword.TableName + " (");
            oSql.Append(JW_Keyword.Uuid); oSql.Append(",");
            oSql.Append(JW_Keyword.Resk);   oSql.Append(",");
            oSql.Append(JW_Keyword.Valid);  oSql.Append(",");
            oSql.Append(JW_Keyword.Deletd); oSql.Append(",");

            oSql.Append(JW_Keyword.Name);oSql.Append(",");
            oSql.Append(JW_Keyword.English);oSql.Append(",");
            oSql.Append(JW_Keyword.Pinyin);oSql.Append(",");
            oSql.Append(JW_Keyword.Wubi);oSql.Append(",");
            oSql.Append(JW_Keyword.Memo);oSql.Append(",");
            oSql.Append(JW_Keyword.Defaul);oSql.Append(",");
            oSql.Append(JW_Keyword.ClassUuid);oSql.Append(",");
            oSql.Append(JW_Keyword.Definition);oSql.Append(",");
            oSql.Append(JW_Keyword.Symbol_Reference);oSql.Append(",");
            oSql.Append(JW_Keyword.Symbol_Type);oSql.Append(",");
            oSql.Append(JW_Keyword.Content_Reference);

            // The placeholders must match the 15 columns above in count and order. A column added
            // to one list but not the other breaks the statement.
            oSql.Append(") VALUES (");
            oSql.Append("@" + JW_Keyword.Uuid); oSql.Append(",");
            oSql.Append("@" + JW_Keyword.Resk);   oSql.Append(",");
            oSql.Append("@" + JW_Keyword.Valid);  oSql.Append(",");
            oSql.Append("@" + JW_Keyword.Deletd); oSql.Append(",");

            oSql.Append("@" + JW_Keyword.Name); oSql.Append(",");
            oSql.Append("@" + JW_Keyword.English); oSql.Append(",");
            oSql.Append("@" + JW_Keyword.Pinyin); oSql.Append(",");
            oSql.Append("@" + JW_Keyword.Wubi); oSql.Append(",");
            oSql.Append("@" + JW_Keyword.Memo); oSql.Append(",");
            oSql.Append("@" + JW_Keyword.Defaul); oSql.Append(",");
            oSql.Append("@" + JW_Keyword.ClassUuid); oSql.Append(",");
            oSql.Append("@" + JW_Keyword.Definition); oSql.Append(",");
            oSql.Append("@" + JW_Keyword.Symbol_Reference); oSql.Append(",");
            oSql.Append("@" + JW_Keyword.Symbol_Type); oSql.Append(",");
            oSql.Append("@" + JW_Keyword.Content_Reference);

            oSql.Append(")");
            oSql.Append(";");

            // No parameters are attached here. Before executing, the caller must add one value for
            // each of the 15 JW_Keyword names, or the unbound ones go in as NULL.
            DbCommand oSqlCmd = new SQLiteCommand();
            oSqlCmd.Connection = aConn;
            oSqlCmd.CommandText = oSql.ToString();
            return oSqlCmd;
        }
        #endregion
#endif
    }//class
}//namespace

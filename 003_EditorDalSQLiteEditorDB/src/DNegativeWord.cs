using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// NegativeWord数据操作类: the table commands that the editor's logic calls through IEditorDB.NegativeWord and
    /// that the first commit does not hold. Written in the form of the other D* classes: each
    /// method only builds a command on the given connection; values travel as parameters.
    /// </summary>
    public class DNegativeWord : Basic.DBasic, INegativeWord
    {
        #region Insert
        /// <summary>
        /// 获取新增命令; the values are set afterwards with SetParameter(aComm, aModel).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder sbCmd = new StringBuilder();
            sbCmd.Append("INSERT INTO " + JW_NegativeWord.TableName + "(");
            sbCmd.Append("UUID,Word");
            sbCmd.Append(") VALUES (");
            sbCmd.Append("@UUID,@Word");
            sbCmd.Append(");");

            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            return oRst;
        }

        /// <summary>
        /// 获取覆盖命令（已有的 UUID 被覆盖）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            DbCommand oRst = GetInsertCommand(aConn);
            oRst.CommandText = oRst.CommandText.Replace("INSERT INTO", "REPLACE INTO");
            return oRst;
        }
        #endregion

        #region Delete
        /// <summary>
        /// 获取删除命令; a null or empty filter deletes every row of the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("DELETE FROM " + JW_NegativeWord.TableName + " ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            sbCmd.Append(";");

            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());
            return oRst;
        }

        /// <summary>
        /// 获取删除命令(按UUID); the UUID can also be set later through the parameter "UUID".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "DELETE FROM " + JW_NegativeWord.TableName + " WHERE UUID=@UUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            return oRst;
        }
        #endregion

        #region Update
        /// <summary>
        /// 获取编辑命令; each column gets a parameter of its own name, set with SetParameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("UPDATE " + JW_NegativeWord.TableName + " SET ");
            sbCmd.Append(string.Join(",", aColumns.Select(c => c + "=@" + c)));
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            sbCmd.Append(";");

            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());
            return oRst;
        }

        /// <summary>
        /// 获取编辑命令(按UUID)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "UPDATE " + JW_NegativeWord.TableName + " SET " + string.Join(",", aColumns.Select(c => c + "=@" + c)) + " WHERE UUID=@UUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            return oRst;
        }
        #endregion

        #region Select
        /// <summary>
        /// 获取查询命令; no columns selects every column of the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("SELECT ");
            if (aColumns == null || aColumns.Length == 0)
            {
                sbCmd.Append(JW_NegativeWord.TableName + ".*");
            }
            else
            {
                sbCmd.Append(string.Join(",", aColumns.Select(c => string.IsNullOrEmpty(c.TableName) ? c.ColumnName : c.TableName + "." + c.ColumnName)));
            }
            sbCmd.Append(" FROM " + JW_NegativeWord.TableName + " ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");

            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());
            return oRst;
        }
        #endregion

        #region 辅助实体
        /// <summary>
        /// 列的最大值; 0 on an empty table.
        /// </summary>
        public long GetMax(DbConnection aConn, string aColumn)
        {
            return MyConvert.ToLong(ExecuteScalar(aConn, "SELECT MAX(" + aColumn + ") FROM " + JW_NegativeWord.TableName + ";"));
        }

        public void SetParameter(DbCommand aComm, JW_NegativeWord aModel)
        {
            SetParameter(aComm, @"UUID", aModel.SqlGetUUID());
            SetParameter(aComm, @"Word", aModel.SqlGetWord());
        }

        /// <summary>
        /// Sets only the named columns; unknown names are skipped.
        /// </summary>
        public void SetParameter(DbCommand aComm, JW_NegativeWord aModel, params string[] aColumns)
        {
            foreach (string sColumn in aColumns)
            {
                switch (sColumn)
                {
                    case @"UUID":
                        SetParameter(aComm, @"UUID", aModel.SqlGetUUID());
                        break;
                    case @"Word":
                        SetParameter(aComm, @"Word", aModel.SqlGetWord());
                        break;
                }
            }
        }
        #endregion

        #region 辅助where
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_NegativeWord.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_NegativeWord.TableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue, false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_NegativeWord.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_NegativeWord.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_NegativeWord.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_NegativeWord.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_NegativeWord.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_NegativeWord.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// aTag is written into the statement as given (a condition with no column).
        /// </summary>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            return GetWhere(JW_NegativeWord.TableName, string.Empty, aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }
        #endregion

        #region 辅助sort
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            return GetSort(JW_NegativeWord.TableName, aColumnName, aOrder);
        }
        #endregion
    }
}


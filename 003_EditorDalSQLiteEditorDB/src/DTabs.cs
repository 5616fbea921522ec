// The tag table's data access (JW_Tabs, columns of TableColumn.CTabs): the commands that ITabs names.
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
    public class DTabs : Basic.DBasic, ITabs
    {
        private const string Columns = "UUID,ID,TabsName,KeywordIDs,KeywordUUIDs,TagColor";
        private const string Values = "@UUID,@ID,@TabsName,@KeywordIDs,@KeywordUUIDs,@TagColor";
        private static readonly string[] ColumnNames = Columns.Split(',');

        #region Insert
        /// <summary>
        /// 获取新增命令; the values are set afterwards with SetParameter(aComm, aModel).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder sbCmd = new StringBuilder();
            sbCmd.Append("INSERT INTO " + JW_Tabs.TableName + "(");
            sbCmd.Append(Columns);
            sbCmd.Append(") VALUES (");
            sbCmd.Append(Values);
            sbCmd.Append(");");

            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            return oRst;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "REPLACE INTO " + JW_Tabs.TableName + "(" + Columns + ") VALUES (" + Values + ");";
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
            sbCmd.Append("DELETE FROM " + JW_Tabs.TableName + " ");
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
            oRst.CommandText = "DELETE FROM " + JW_Tabs.TableName + " WHERE UUID=@UUID;";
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
            sbCmd.Append("UPDATE " + JW_Tabs.TableName + " SET ");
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
            oRst.CommandText = "UPDATE " + JW_Tabs.TableName + " SET " + string.Join(",", aColumns.Select(c => c + "=@" + c)) + " WHERE UUID=@UUID;";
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
                sbCmd.Append(JW_Tabs.TableName + ".*");
            }
            else
            {
                sbCmd.Append(string.Join(",", aColumns.Select(c => string.IsNullOrEmpty(c.TableName) ? c.ColumnName : c.TableName + "." + c.ColumnName)));
            }
            sbCmd.Append(" FROM " + JW_Tabs.TableName + " ");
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
            return MyConvert.ToLong(ExecuteScalar(aConn, "SELECT MAX(" + aColumn + ") FROM " + JW_Tabs.TableName + ";"));
        }

        public void SetParameter(DbCommand aComm, JW_Tabs aModel)
        {
            SetParameter(aComm, aModel, ColumnNames);
        }

        /// <summary>
        /// Sets only the named columns; unknown names are skipped.
        /// </summary>
        public void SetParameter(DbCommand aComm, JW_Tabs aModel, params string[] aColumns)
        {
            foreach (string sColumn in aColumns)
            {
                switch (sColumn)
                {
                    case @"UUID":
                        SetParameter(aComm, @"UUID", aModel.SqlGetUUID());
                        break;
                    case @"ID":
                        SetParameter(aComm, @"ID", aModel.SqlGetID());
                        break;
                    case @"TabsName":
                        SetParameter(aComm, @"TabsName", aModel.SqlGetTabsName());
                        break;
                    case @"KeywordIDs":
                        SetParameter(aComm, @"KeywordIDs", aModel.SqlGetKeywordIDs());
                        break;
                    case @"KeywordUUIDs":
                        SetParameter(aComm, @"KeywordUUIDs", aModel.SqlGetKeywordUUIDs());
                        break;
                    case @"TagColor":
                        SetParameter(aComm, @"TagColor", aModel.SqlGetTagColor());
                        break;
                }
            }
        }
        #endregion

        #region 辅助where
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_Tabs.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_Tabs.TableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue, false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_Tabs.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_Tabs.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_Tabs.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_Tabs.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_Tabs.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_Tabs.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// aTag is written into the statement as given (a condition with no column).
        /// </summary>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            return GetWhere(JW_Tabs.TableName, string.Empty, aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }
        #endregion

        #region 辅助sort
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            return GetSort(JW_Tabs.TableName, aColumnName, aOrder);
        }
        #endregion
            #region 恢复、默认标签
        /// <summary>
        /// The tag table keeps no backup columns and no edit tag, so there is nothing to restore or
        /// to reset: the commands are empty statements.
        /// </summary>
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
        }

        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
        }

        public DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs)
        {
            return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
        }

        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aIndex)
        {
            return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
        }
        #endregion

        #region 复制、上传
        /// <summary>
        /// A copy of row aSUUID under the UUID aUUID.
        /// </summary>
        public DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aUUID)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "INSERT INTO " + JW_Tabs.TableName + "(" + Columns + ") SELECT @UUID," + Columns.Substring(Columns.IndexOf(',') + 1) + " FROM " + JW_Tabs.TableName + " WHERE UUID=@SUUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUUID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "SUUID", Value = aSUUID });
            return oRst;
        }

        public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aUUID)
        {
            return GetCopyCommand(aConn, aSUUID, aUUID);
        }

        public DbCommand GetUploadAddCommand(DbConnection aConn, long aUuid, long aID)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "UPDATE " + JW_Tabs.TableName + " SET ID=@ID WHERE UUID=@UUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "ID", Value = aID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            return oRst;
        }

        public DbCommand GetUploadUpdateCommand(DbConnection aConn, long aUuid)
        {
            return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
        }

        public DbCommand GetSelectAllCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups)
        {
            return GetSelectCommand(aConn, aWhere, aSorts, aGroups);
        }
        #endregion

        #region 辅助where
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            return GetWhere(JW_Tabs.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }

        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            return GetWhere(JW_Tabs.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, aValue, false, "");
        }

        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            return GetWhere(JW_Tabs.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, aValue, false, "");
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            return GetWhere(JW_Tabs.TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, new object[] { aLeft, aRight }, false, "");
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            return GetWhere(JW_Tabs.TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, new object[] { aLeft, aRight }, false, "");
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            return GetWhere(JW_Tabs.TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, new object[] { aLeft, aRight }, false, "");
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            return GetWhere(JW_Tabs.TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, new object[] { aLeft, aRight }, false, "");
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            return GetWhere(JW_Tabs.TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, new object[] { aLeft, aRight }, false, "");
        }

        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            return GetWhere(JW_Tabs.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }
        #endregion

        #region 辅助Group、列
        public SqlGroup GetGroup(string aColumnName)
        {
            return GetGroup(JW_Tabs.TableName, aColumnName);
        }

        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            if (aColumnName == null || aColumnName.Length == 0)
            {
                return null;
            }
            return aColumnName.Select(c => GetColumn(JW_Tabs.TableName, c)).ToArray();
        }
        #endregion
    }
}

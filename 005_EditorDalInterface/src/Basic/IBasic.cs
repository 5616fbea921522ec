using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.DalInterface.Basic
{
    /// <summary>
    /// 基础数据库操作接口
    /// Every D* class of the editor's database carries these members through DBasic: they run the
    /// commands that the table interfaces build, on the connection the command carries.
    /// </summary>
    public interface IBasic
    {
        #region Execute
        int ExecuteNonQuery(DbCommand aComm);
        int ExecuteNonQuery(DbConnection aConn, string aSqlText, params DbParameter[] aParameters);
        DbDataReader ExecuteReader(DbCommand aComm);
        DbDataReader ExecuteReader(DbConnection aConn, string aSqlText, params DbParameter[] aParameters);
        Object ExecuteScalar(DbCommand aComm);
        Object ExecuteScalar(DbConnection aConn, string aSqlText, params DbParameter[] aParameters);
        #endregion

        #region DataAdapter
        DataSet GetDataSet(DbCommand aComm);
        DataSet GetDataSet(DbConnection aConn, string aSqlText, params DbParameter[] aParameters);
        DataTable GetDataTable(DbCommand aComm);
        DataTable GetDataTable(DbConnection aConn, string aSqlText, params DbParameter[] aParameters);
        #endregion

        #region 计数
        /// <summary>
        /// Number of rows that the select command returns.
        /// </summary>
        Int64 GetSQLCount(DbCommand aComm);
        #endregion

        #region 连接
        /// <summary>
        /// A new open connection of its own on the given connection string.
        /// </summary>
        DbConnection CreateConnection(string aConnectionString);
        #endregion

        #region 辅助
        void SetParameter(DbCommand aComm, string aName, Object aValue);
        SqlWhere GetWhere(string aTableName, string aColumnName, ESqlConnectionSign aConnectionSign, ESqlSearchSign aSearchSign, Object aValue, bool aValueIsColumn = false, string aTag = "");
        SqlSort GetSort(string aTableName, string aColumnName, ESqlOrder aOrder);
        SqlGroup GetGroup(string aTableName, string aColumnName);
        SqlColumn GetColumn(string aTableName, string aColumnName);
        DbCommand GetCustomCommand(DbConnection aConn, string aSqlText, List<DbParameter> aParameters);
        #endregion

        /// <summary>
        /// Where: the column's value is one of the list's (IN).
        /// </summary>
        SqlWhere GetWhereIn(ESqlConnectionSign aConnectionSign, string aColumnName, System.Collections.IEnumerable aValue);
    }
}

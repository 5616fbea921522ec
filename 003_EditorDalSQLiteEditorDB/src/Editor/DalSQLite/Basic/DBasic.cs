using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using Editor.DalSQLite.Manager;
using Editor.DalInterface.Basic;

namespace Editor.DalSQLite.Basic
{
    /// <summary>
    /// 基础数据库操作类
    /// </summary>
    public class DBasic : IBasic
    {
        #region interface

        #region ExecuteNonQuery

        /// <summary>
        /// 安全自定义
        /// </summary>
        public int ExecuteNonQuery(DbCommand aComm)
        {
            // Returns -1 when the connection is null or not open, so callers cannot distinguish
            // this from a statement that reports -1 affected rows.
            int c = -1;

            if (aComm.Connection != null && aComm.Connection.State == ConnectionState.Open)
            {
                c = aComm.ExecuteNonQuery();
            }
            else
            {
                c = -1;
            }

            return c;
        }

        /// <summary>
        /// 安全自定义
        /// </summary>
        public int ExecuteNonQuery(DbConnection aConn, string aSqlText, params DbParameter[] aParameters)
        {
            int c = -1;

            // aConn must be a SQLiteConnection; any other DbConnection throws
            // InvalidCastException, and a null aConn throws before the open check below is
            // reached.
            using (var zComm = ((System.Data.SQLite.SQLiteConnection)aConn).CreateCommand())
            {
                zComm.CommandText = aSqlText;
                zComm.Connection = (System.Data.SQLite.SQLiteConnection)aConn;

                // A null params array is skipped; an empty array adds nothing either way.
                if (aParameters != null)
                {
                    zComm.Parameters.AddRange(aParameters);
                }

                // The command is created and its parameters attached before this check, so a
                // closed connection still costs the setup but executes nothing.
                if (zComm.Connection != null && zComm.Connection.State == ConnectionState.Open)
                {
                    c = zComm.ExecuteNonQuery();
                }
                else
                {
                    c = -1;
                }
            }

            return c;
        }

        #endregion

        #region ExecuteReader

        /// <summary>
        /// 安全自定义
        /// </summary>
        public DbDataReader ExecuteReader(DbCommand aComm)
        {
            // Returns null rather than throwing when the connection is not open, so callers must
            // null-check before reading.
            DbDataReader c;


            if (aComm.Connection != null && aComm.Connection.State == ConnectionState.Open)
            {
                c = aComm.ExecuteReader();

                // The reader stays open after this method returns, so it is registered by
                // connection string for later tracking; the caller must not assume it is closed
                // here.
                DataReaderManager.Add(aComm.Connection.ConnectionString, c);
            }
            else
            {
                c = null;
            }

            return c;
        }

        /// <summary>
        /// 安全自定义
        /// </summary>
        public DbDataReader ExecuteReader(DbConnection aConn, string aSqlText, params DbParameter[] aParameters)
        {
            DbDataReader c;
            // Same cast rule as above: aConn must be a SQLiteConnection and must not be null.
            using (var zComm = ((System.Data.SQLite.SQLiteConnection)aConn).CreateCommand())
            {
                zComm.CommandText = aSqlText;
                zComm.Connection = (System.Data.SQLite.SQLiteConnection)aConn;

                if (aParameters != null)
                {
                    zComm.Parameters.AddRange(aParameters);
                }


                if (zComm.Connection != null && zComm.Connection.State == ConnectionState.Open)
                {
                    // Disposing zComm at the end of the using block does not close this reader,
                    // which is returned still open and registered below.
                    c = zComm.ExecuteReader();

                    DataReaderManager.Add(zComm.Connection.ConnectionString, c);
                }
                else
                {
                    c = null;
                }
            }

            return c;
        }

        #endregion

        #region ExecuteScalar

        /// <summary>
        /// 安全自定义
        /// </summary>
        public Object ExecuteScalar(DbCommand aComm)
        {
            Object c = null;

            if (aComm.Connection != null && aComm.Connection.State == ConnectionState.Open)
            {
                // A query that yields no rows returns null here, while a closed connection returns
                // -1, so null and -1 mean different things.
                c = aComm.ExecuteScalar();
            }
            else
            {
                // On a closed or missing connection this returns the boxed int -1, not null, so
                // callers cannot tell it apart from a query whose scalar result is -1.
                c = -1;
            }

            return c;
        }

        /// <summary>
        /// 安全自定义
        /// </summary>
        public Object ExecuteScalar(DbConnection aConn, string aSqlText, params DbParameter[] aParameters)
        {
            Object c = null;
            using (var zComm = ((System.Data.SQLite.SQLiteConnection)aConn).CreateCommand())
            {
                zComm.CommandText = aSqlText;
                zComm.Connection = (System.Data.SQLite.SQLiteConnection)aConn;

                if (aParameters != null)
                {
                    zComm.Parameters.AddRange(aParameters);
                }

                if (zComm.Connection != null && zComm.Connection.State == ConnectionState.Open)
                {
                    // Null here means no rows, as distinct from the -1 returned when the
                    // connection is not open.
                    c = zComm.ExecuteScalar();
                }
                else
                {
                    c = -1;
                }
            }

            return c;
        }

        #endregion

        #region DataAdapter

        #region DataSet

        /// <summary>
        /// 使用基本SQL命令 创建数据集
        /// 提示:命令或连接未设置,将返回null
        /// </summary>
        public DataSet GetDataSet(DbCommand aComm)
        {
            // Returns null, not an empty DataSet, when the connection is not open; an open
            // connection with no rows yields a non-null DataSet.
            DataSet c = null;

            if (aComm.Connection != null && aComm.Connection.State == ConnectionState.Open)
            {
                // The adapter is disposed after Fill, but aComm belongs to the caller and is left
                // intact for reuse.
                using (DbDataAdapter z = new System.Data.SQLite.SQLiteDataAdapter())
                {
                    c = new DataSet();
                    // Fill opens and closes the connection itself only when it starts closed; the
                    // open check above means the connection is always left open afterwards.
                    z.SelectCommand = aComm;
                    z.Fill(c);
                }
            }
            else
            {
                c = null;
            }

            return c;
        }

        /// <summary>
        /// 使用SQL语句 创建数据集(可带参)
        /// 提示:命令或连接未设置,将返回null
        /// </summary>
        public DataSet GetDataSet(DbConnection aConn, string aSqlText, params DbParameter[] aParameters)
        {
            DataSet c = null;
            using (var zComm = ((System.Data.SQLite.SQLiteConnection)aConn).CreateCommand())
            {
                zComm.CommandText = aSqlText;
                zComm.Connection = (System.Data.SQLite.SQLiteConnection)aConn;

                if (aParameters != null)
                {
                    zComm.Parameters.AddRange(aParameters);
                }

                if (zComm.Connection != null && zComm.Connection.State == ConnectionState.Open)
                {
                    using (DbDataAdapter z = new System.Data.SQLite.SQLiteDataAdapter())
                    {
                        c = new DataSet();
                        z.SelectCommand = zComm;
                        z.Fill(c);
                    }
                }
                else
                {
                    c = null;
                }
            }

            return c;
        }

        #endregion

        #region DataTable

        /// <summary>
        /// 使用基本SQL命令, 创建数据表,
        /// 提示:命令或连接未设置,将返回null
        /// </summary>
        public DataTable GetDataTable(DbCommand aComm)
        {
            // Returns null when the connection is not open; callers must distinguish this from an
            // empty table.
            DataTable c = null;

            if (aComm.Connection != null && aComm.Connection.State == ConnectionState.Open)
            {
                using (DbDataAdapter z = new System.Data.SQLite.SQLiteDataAdapter())
                {
                    c = new DataTable();
                    z.SelectCommand = aComm;
                    // Fill loads only the first result set into the table; extra result sets from
                    // a multi-statement command are not kept here.
                    z.Fill(c);
                }
            }
            else
            {
                c = null;
            }

            return c;
        }

        /// <summary>
        /// 使用SQL语句,创建数据表(可带参),
        /// 提示:命令或连接未设置,将返回null
        /// </summary>
        public DataTable GetDataTable(DbConnection aConn, string aSqlText, params DbParameter[] aParameters)
        {
            DataTable c = null;
            using (var zComm = ((System.Data.SQLite.SQLiteConnection)aConn).CreateCommand())
            {
                zComm.CommandText = aSqlText;
                zComm.Connection = (System.Data.SQLite.SQLiteConnection)aConn;

                if (aParameters != null)
                {
                    zComm.Parameters.AddRange(aParameters);
                }

                if (zComm.Connection != null && zComm.Connection.State == ConnectionState.Open)
                {
                    using (DbDataAdapter z = new System.Data.SQLite.SQLiteDataAdapter())
                    {
                        c = new DataTable();
                        z.SelectCommand = zComm;
                        z.Fill(c);
                    }
                }
                else
                {
                    c = null;
                }
            }

            return c;
        }

        #endregion

        #endregion
        #region SetParameter

        /// <summary>
        /// 安全添加参数,已存在则直接修改参数值, 不存在则添加新的参数
        /// </summary>
        public void SetParameter(DbCommand aComm, string aName, Object aValue)
        {
            // Lookup is by parameter name, so the same name with and without a prefix is treated
            // as two different parameters.
            if (!aComm.Parameters.Contains(aName))
            {
                aComm.Parameters.Add(new System.Data.SQLite.SQLiteParameter()
                {
                    ParameterName = aName,
                    Value = aValue
                });
            }
            else
            {
                // Only the value changes; the existing parameter's type and direction are kept.
                aComm.Parameters[aName].Value = aValue;
            }
        }

        #endregion

        #region GetWhere

        /// <summary>
        /// 创建SQL Where
        /// </summary>
        /// <param name="aTableName">表明</param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aConnectionSign">连接逻辑</param>
        /// <param name="aSearchSign">查询逻辑</param>
        /// <param name="aValue">参数值</param>
        /// <param name="aValueIsColumn">参数值是否为列</param>
        /// <param name="aTag">子查询标识符</param>
        public SqlWhere GetWhere(string aTableName, string aColumnName, ESqlConnectionSign aConnectionSign, ESqlSearchSign aSearchSign, Object aValue, bool aValueIsColumn = false, string aTag = "")
        {
            // The descriptor only stores its inputs; no validation of names or value happens here,
            // and aTag defaults to an empty string.
            return
                new SqlWhere()
                {
                    ColumnName = aColumnName,
                    Connection = aConnectionSign,
                    Search = aSearchSign,
                    TableName = aTableName,
                    Tag = aTag,
                    Value = aValue,
                    ValueIsColumn = aValueIsColumn,
                };
        }

        #endregion

        #region GetSort

        /// <summary>
        /// 创建SQL Sort
        /// </summary>
        /// <param name="aTableName">表明</param>
        /// <param name="aColumnName">列明</param>
        /// <param name="aOrder">排序方式: 升序,降序</param>
        public SqlSort GetSort(string aTableName, string aColumnName, ESqlOrder aOrder)
        {
            return
                new SqlSort()
                {
                    ColumnName = aColumnName,
                    Order = aOrder,
                    TableName = aTableName
                };
        }

        #endregion

        #region GetGroup

        /// <summary>
        /// 创建SQL Group
        /// </summary>
        /// <param name="aTableName">表名</param>
        /// <param name="aColumnName">列名</param>
        public SqlGroup GetGroup(string aTableName, string aColumnName)
        {
            return
                new SqlGroup()
                {
                    ColumnName = aColumnName,
                    TableName = aTableName
                };
        }

        #endregion

        #region GetColumn

        /// <summary>
        /// 创建SQL列名
        /// </summary>
        /// <param name="aTableName">表名</param>
        /// <param name="aColumnName">列名</param>
        public SqlColumn GetColumn(string aTableName, string aColumnName)
        {
            return
                new SqlColumn()
                {
                    ColumnName = aColumnName,
                    TableName = aTableName
                };
        }

        #endregion

        #region GetSQLCount

        /// <summary>
        /// 查询命令的结果行数
        /// The select command is wrapped as a subquery and counted with the same parameters; the
        /// command itself is left as it was.
        /// </summary>
        public Int64 GetSQLCount(DbCommand aComm)
        {
            Int64 c = -1;

            if (aComm.Connection != null && aComm.Connection.State == ConnectionState.Open)
            {
                using (DbCommand zComm = aComm.Connection.CreateCommand())
                {
                    zComm.Transaction = aComm.Transaction;
                    zComm.CommandText = "SELECT COUNT(*) FROM (" + aComm.CommandText.Trim().TrimEnd(';') + ");";
                    foreach (DbParameter zPar in aComm.Parameters)
                    {
                        zComm.Parameters.Add(((ICloneable)zPar).Clone());
                    }
                    c = Convert.ToInt64(zComm.ExecuteScalar());
                }
            }

            return c;
        }

        #endregion

        #region CreateConnection

        /// <summary>
        /// 按连接字符串创建并打开一个新连接
        /// The caller owns the connection and disposes it.
        /// </summary>
        public DbConnection CreateConnection(string aConnectionString)
        {
            DbConnection c = new System.Data.SQLite.SQLiteConnection(aConnectionString);
            c.Open();
            return c;
        }

        #endregion

        #region GetCustomCommand

        /// <summary>
        /// 返回自定义 SQL语句生成的 命令
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aSqlText">SQL语句</param>
        /// <param name="aParameters">SQL语句中的参数</param>
        public DbCommand GetCustomCommand(DbConnection aConn, string aSqlText, List<DbParameter> aParameters)
        {
            // The command is not disposed here; ownership passes to the caller, who must dispose
            // it.
            DbCommand c = new System.Data.SQLite.SQLiteCommand();
            // The connection is attached but not opened or checked, so the execute methods above
            // return their failure values if it is still closed.
            c.Connection = aConn;
            c.CommandText = aSqlText;
            // A null or empty list leaves the command with no parameters rather than throwing.
            if (aParameters != null && aParameters.Count > 0)
            {
                // Parameters are copied into the command's collection; a parameter already
                // attached to another command may throw when added here.
                c.Parameters.AddRange(aParameters.ToArray());
            }
            return c;
        }
        #endregion

        #region ParameterPrefix
        /// <summary>
        /// SQL语句中参数名的前缀
        /// </summary>
        public string ParameterPrefix
        {
            get { return "@"; }
        }

        /// <summary>
        /// 数据库帮助：生成命令的本对象（参数前缀等）
        /// </summary>
        protected DBasic GetDbHelper()
        {
            return this;
        }
        #endregion
        #endregion

        /// <summary>
        /// 创建SQL Where：列值在列表中（IN）
        /// </summary>
        public SqlWhere GetWhereIn(ESqlConnectionSign aConnectionSign, string aColumnName, System.Collections.IEnumerable aValue)
        {
            return GetWhere(string.Empty, aColumnName, aConnectionSign, ESqlSearchSign.In, aValue == null ? null : System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<object>(aValue)));
        }
    }
}

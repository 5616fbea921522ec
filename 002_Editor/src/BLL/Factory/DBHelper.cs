using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Threading;
using Editor.Domain.Common;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 数据库操作助手：一个账户数据库的连接、事务与写锁
    ///
    /// Every helper of one database shares that database's connection (DalFactory.DBManager.DBConn).
    /// BeginTransaction takes the database's writer lock before it starts the transaction, so one
    /// writer at a time changes a database; ReleaseWriter rolls back a transaction the helper began
    /// and did not end, and gives the lock back. A helper that begins while its thread already
    /// holds the transaction of that database joins it: its Commit and Rollback then leave the
    /// transaction to the helper that started it.
    /// </summary>
    public class DBHelper
    {
        /// <summary>
        /// 每个数据库一把写锁（key=数据库名称）
        /// </summary>
        private static readonly ConcurrentDictionary<string, object> WriterLocks = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// 每个连接上正在进行的事务
        /// </summary>
        private static readonly ConcurrentDictionary<DbConnection, DbTransaction> Transactions = new ConcurrentDictionary<DbConnection, DbTransaction>();

        private readonly object mWriterLock;
        private bool mHoldWriter;
        private DbTransaction mTransaction;

        /// <summary>
        /// 数据库Key
        /// </summary>
        public DBKey Key { get; private set; }

        /// <summary>
        /// 数据库连接
        /// </summary>
        public DbConnection Conn { get; private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DBHelper(DBKey aKey)
        {
            Key = aKey;
            Conn = DalFactory.DBManager.DBConn.GetConn(aKey);
            mWriterLock = WriterLocks.GetOrAdd(aKey.ToString(), k => new object());
        }

        /// <summary>
        /// 开始事务（先取得写锁）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginTransaction()
        {
            if (!mHoldWriter)
            {
                Monitor.Enter(mWriterLock);
                mHoldWriter = true;
            }
            if (mTransaction == null && !Transactions.ContainsKey(Conn))
            {
                mTransaction = Conn.BeginTransaction();
                Transactions[Conn] = mTransaction;
            }
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Commit()
        {
            DbTransaction tTransaction = TakeTransaction();
            if (tTransaction != null)
            {
                tTransaction.Commit();
                tTransaction.Dispose();
            }
        }

        /// <summary>
        /// 回滚事务；没有进行中的事务时不做任何事
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Rollback()
        {
            DbTransaction tTransaction = TakeTransaction();
            if (tTransaction != null)
            {
                tTransaction.Rollback();
                tTransaction.Dispose();
            }
        }

        /// <summary>
        /// 结束事务：提交尚未提交的事务并释放写锁
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndTransaction()
        {
            try
            {
                Commit();
            }
            finally
            {
                ReleaseWriter();
            }
        }

        /// <summary>
        /// 释放写锁: first rolls back a transaction that this helper began and neither committed
        /// nor rolled back (a job that returned early), so no later helper joins it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReleaseWriter()
        {
            Rollback();
            if (mHoldWriter)
            {
                mHoldWriter = false;
                Monitor.Exit(mWriterLock);
            }
        }

        /// <summary>
        /// 执行命令（在本数据库的连接与事务上）
        /// </summary>
        public int ExecuteNonQuery(DbCommand aComm)
        {
            return new Editor.DalSQLite.Basic.DBasic().ExecuteNonQuery(aComm);
        }

        /// <summary>
        /// 在本数据库的连接上创建命令
        /// </summary>
        public DbCommand CreateCommand(string aSqlText)
        {
            DbCommand tComm = Conn.CreateCommand();
            tComm.CommandText = aSqlText;
            return tComm;
        }

        /// <summary>
        /// 读取一条记录: runs the given select on this database's connection, the ID bound to its
        /// one parameter by position; the caller reads and closes the reader.
        /// </summary>
        public IDataReader Get(string aSql, long aID)
        {
            DbCommand tComm = Conn.CreateCommand();
            tComm.CommandText = aSql;
            DbParameter tPara = tComm.CreateParameter();
            tPara.Value = aID;
            tComm.Parameters.Add(tPara);
            return tComm.ExecuteReader();
        }

        /// <summary>
        /// 更新一条记录: writes the model's values into the table's columns of the same name, on
        /// the row of the model's UUID.
        /// </summary>
        public int Update(string aTable, object aModel)
        {
            List<string> tColumns = new List<string>();
            using (DbCommand tInfo = Conn.CreateCommand())
            {
                tInfo.CommandText = "PRAGMA table_info(" + aTable + ")";
                using (DbDataReader tReader = tInfo.ExecuteReader())
                {
                    while (tReader.Read())
                    {
                        tColumns.Add(tReader["name"].ToString());
                    }
                }
            }
            using (DbCommand tComm = Conn.CreateCommand())
            {
                List<string> tSets = new List<string>();
                foreach (string tColumn in tColumns)
                {
                    PropertyInfo tProperty = aModel.GetType().GetProperty(tColumn);
                    if (tProperty == null || tProperty.GetIndexParameters().Length > 0)
                    {
                        continue;
                    }
                    object tValue = tProperty.GetValue(aModel);
                    if (tValue is Enum)
                    {
                        tValue = Convert.ToInt64(tValue);
                    }
                    DbParameter tPara = tComm.CreateParameter();
                    tPara.ParameterName = "@" + tColumn;
                    tPara.Value = tValue ?? DBNull.Value;
                    tComm.Parameters.Add(tPara);
                    if (!string.Equals(tColumn, "UUID", StringComparison.OrdinalIgnoreCase))
                    {
                        tSets.Add(tColumn + " = @" + tColumn);
                    }
                }
                tComm.CommandText = "UPDATE " + aTable + " SET " + string.Join(", ", tSets) + " WHERE UUID = @UUID";
                return ExecuteNonQuery(tComm);
            }
        }

        private DbTransaction TakeTransaction()
        {
            DbTransaction tTransaction = mTransaction;
            mTransaction = null;
            if (tTransaction != null)
            {
                DbTransaction tRemoved;
                Transactions.TryRemove(Conn, out tRemoved);
            }
            return tTransaction;
        }
    
        /// <summary>
        /// 准备计划的关键词表: every plan's keywords are kept in the account database's JW_Keyword table,
        /// which the database is made with; true when that table is on this helper's connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CreateTableManyToSQLite(DBKey aKey, long aPlanUUID, IEnumerable<string> aColumns, bool aRebuild)
        {
            using (DbCommand tComm = CreateCommand("SELECT COUNT(1) FROM sqlite_master WHERE type='table' AND name=@name;"))
            {
                DbParameter tPar = tComm.CreateParameter();
                tPar.ParameterName = "name";
                tPar.Value = Editor.Domain.EditorDB.JW_Keyword.TableName;
                tComm.Parameters.Add(tPar);
                return Convert.ToInt64(tComm.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// 连接数据库: the account database's shared connection (DBConn) is there and open.
        /// </summary>
        public Editor.Domain.Com.OpenDBResult Connect()
        {
            return Conn != null && Conn.State == ConnectionState.Open ? Editor.Domain.Com.OpenDBResult.Success : Editor.Domain.Com.OpenDBResult.Failure;
        }

        /// <summary>
        /// 关闭: gives back the writer lock this helper holds; the shared connection stays open until DBConn.CloseConn.
        /// </summary>
        public void Close()
        {
            ReleaseWriter();
        }

        /// <summary>
        /// 按条件读取列值 (BGuides.PauseDefaultTrack): the columns, from the table that they name, of the rows that
        /// meet every condition (column = value, as parameters).
        /// </summary>
        public DataTable SelectValueByKeyWhere(Editor.Domain.SQL.Model.SqlColumn[] aColumns, Editor.Domain.SQL.Model.SqlWhere[] aWheres)
        {
            string tTable = null;
            List<string> tColumns = new List<string>();
            foreach (Editor.Domain.SQL.Model.SqlColumn tColumn in aColumns)
            {
                tColumns.Add(tColumn.ColumnName);
                if (string.IsNullOrEmpty(tTable))
                {
                    tTable = tColumn.TableName;
                }
            }
            using (DbCommand tComm = Conn.CreateCommand())
            {
                List<string> tConditions = new List<string>();
                for (int i = 0; i < aWheres.Length; i++)
                {
                    if (aWheres[i].Search != Editor.Domain.SQL.Enum.ESqlSearchSign.Equal)
                    {
                        throw new NotSupportedException(aWheres[i].Search.ToString());
                    }
                    DbParameter tPara = tComm.CreateParameter();
                    tPara.ParameterName = "@w" + i;
                    tPara.Value = aWheres[i].Value ?? DBNull.Value;
                    tComm.Parameters.Add(tPara);
                    tConditions.Add(aWheres[i].ColumnName + " = @w" + i);
                }
                tComm.CommandText = "SELECT " + string.Join(", ", tColumns) + " FROM " + tTable
                    + (tConditions.Count > 0 ? " WHERE " + string.Join(" AND ", tConditions) : string.Empty);
                DataTable tResult = new DataTable();
                using (DbDataReader tReader = tComm.ExecuteReader())
                {
                    tResult.Load(tReader);
                }
                return tResult;
            }
        }

        /// <summary>
        /// 读取数据表 (BGuides.WordDelete): runs the select on this database's connection.
        /// </summary>
        public DataTable GetDataTable(string aSql)
        {
            using (DbCommand tComm = CreateCommand(aSql))
            using (DbDataReader tReader = tComm.ExecuteReader())
            {
                DataTable tResult = new DataTable();
                tResult.Load(tReader);
                return tResult;
            }
        }

        /// <summary>
        /// 合并语句 (BGuides.WordDelete): adds one statement (its text ends in ";") and its parameters to the
        /// batch; when the batch holds aMaxCount statements it runs at once (aCombinedSql: the text run).
        /// </summary>
        public void AddCombinedSql(System.Text.StringBuilder aSql, ref string aCombinedSql, List<DbParameter> aParams, KeyValuePair<string, DbParameter[]> aStatement, int aMaxCount)
        {
            aSql.Append(aStatement.Key);
            aParams.AddRange(aStatement.Value);
            int tCount = 0;
            for (int i = 0; i < aSql.Length; i++)
            {
                if (aSql[i] == ';')
                {
                    tCount++;
                }
            }
            if (tCount >= aMaxCount)
            {
                CheckCombindSql(aSql, ref aCombinedSql, aParams);
            }
        }

        /// <summary>
        /// 执行合并语句 (BGuides.WordDelete): runs the statements still held in the batch and empties it.
        /// </summary>
        public bool CheckCombindSql(System.Text.StringBuilder aSql, ref string aCombinedSql, List<DbParameter> aParams)
        {
            if (aSql.Length == 0)
            {
                return true;
            }
            aCombinedSql = aSql.ToString();
            using (DbCommand tComm = CreateCommand(aCombinedSql))
            {
                tComm.Parameters.AddRange(aParams.ToArray());
                ExecuteNonQuery(tComm);
            }
            aSql.Clear();
            aParams.Clear();
            return true;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.BLL.UpdateDB.Command;
using Editor.Domain.Common;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.EditorDB.TableName;

namespace Editor.BLL.UpdateDB
{
    /// <summary>
    /// 升级数据库结构：a database keeps the date version of the last command applied in
    /// JW_DBInfo.Version; the commands of later versions run in one transaction, and the version is
    /// moved to the newest of them.
    /// </summary>
    public class UpdateDBHelper
    {
        /// <summary>
        /// 升级数据库。An empty or null list counts as success; one failing database makes the
        /// result false without rolling back the others.
        /// </summary>
        public static bool ToUpdateDB(List<DBKey> aKeyList)
        {
            try
            {
                bool updateResult = true;
                if (aKeyList == null || aKeyList.Count == 0)
                {
                    return true;
                }
                Parallel.ForEach(aKeyList, taskKey =>
                {
                    try
                    {
                        if (!UpdateDBVersion(taskKey))
                        {
                            updateResult = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                    }
                });
                return updateResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        private static bool UpdateDBVersion(DBKey aKey)
        {
            try
            {
                DbConnection conn = DalFactory.DBManager.DBConn.GetConn(aKey);
                // A database whose file does not exist is skipped: it is never created here.
                if (conn == null)
                {
                    return true;
                }
                long dbVersion = GetDatabaseVersion(conn);
                var commandList = new List<IUpdateCommand>();
                long newVersion = dbVersion;
                foreach (var item in GetCommandsForType(aKey))
                {
                    if (item.Key > dbVersion)
                    {
                        commandList.Add(item.Value);
                        newVersion = item.Key;
                    }
                }
                if (commandList.Count == 0)
                {
                    return true;
                }
                return _UpdateDB(aKey, conn, commandList, newVersion);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 执行账户的升级命令：all in one transaction, so the schema moves to the newest version or
        /// stays where it was.
        /// </summary>
        private static bool _UpdateDB(DBKey aKey, DbConnection aConn, List<IUpdateCommand> aUpdateCommand, long aNewVersion)
        {
            DbTransaction trans = aConn.BeginTransaction();
            try
            {
                DbCommand command = aConn.CreateCommand();
                command.Connection = aConn;
                command.Transaction = trans;
                foreach (var item in aUpdateCommand)
                {
                    List<string> sqlList = item.GetCommand(aKey);
                    if (sqlList != null && sqlList.Count != 0)
                    {
                        foreach (var sql in sqlList)
                        {
                            // A command's {0} stands for the account's own tables (its key).
                            command.CommandText = sql.Replace("{0}", aKey.Key);
                            command.ExecuteNonQuery();
                        }
                    }
                }
                SetDatabaseVersion(aConn, trans, aNewVersion);
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取当前数据库版本号；no JW_DBInfo row or no number reads as 0, so every command runs.
        /// </summary>
        private static long GetDatabaseVersion(DbConnection aConn)
        {
            try
            {
                DbCommand command = aConn.CreateCommand();
                command.CommandText = "SELECT " + CDBInfo.Version + " FROM " + EditorDBTable.JW_DBInfo + " LIMIT 1;";
                object result = command.ExecuteScalar();
                long version;
                if (result == null || !long.TryParse(result.ToString(), out version))
                {
                    return 0;
                }
                return version;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return 0;
            }
        }

        private static void SetDatabaseVersion(DbConnection aConn, DbTransaction aTrans, long aVersion)
        {
            DbCommand command = aConn.CreateCommand();
            command.Transaction = aTrans;
            command.CommandText = "CREATE TABLE IF NOT EXISTS " + EditorDBTable.JW_DBInfo + " (" + CDBInfo.Version + " VARCHAR(50), " + CDBInfo.LastUpdateTime + " DATETIME);";
            command.ExecuteNonQuery();
            command.CommandText = "DELETE FROM " + EditorDBTable.JW_DBInfo + ";";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO " + EditorDBTable.JW_DBInfo + " (" + CDBInfo.Version + ", " + CDBInfo.LastUpdateTime + ") VALUES (@version, @time);";
            DbParameter version = command.CreateParameter();
            version.ParameterName = "@version";
            version.Value = aVersion.ToString();
            command.Parameters.Add(version);
            DbParameter time = command.CreateParameter();
            time.ParameterName = "@time";
            time.Value = DateTime.Now;
            command.Parameters.Add(time);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// The commands of a database by its kind (EditorDB, EditorReport, EditorLog); other kinds
        /// have none.
        /// </summary>
        internal static SortedDictionary<long, IUpdateCommand> GetCommandsForType(DBKey aKey)
        {
            if (aKey == null)
            {
                throw new Exception("key不可能为空");
            }
            switch (aKey.GetDBTypeString())
            {
                case "EditorDB":
                    return UpdateVersion.Version_EditorDB;
                case "EditorReport":
                    return UpdateVersion.Version_EditorReport;
                case "EditorLog":
                    return UpdateVersion.Version_EditorLog;
                default:
                    return new SortedDictionary<long, IUpdateCommand>();
            }
        }
    }
}

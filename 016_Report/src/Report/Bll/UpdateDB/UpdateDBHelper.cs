/*
 * Upgrades per-account report databases by running the pending steps registered in UpdateVersion.
 * Each account becomes one DBKey per report database kind, and the keys are processed in parallel.
 * For each key whose database file exists, the code reads the stored version from TableVersion,
 * collects every step whose version key is higher, and runs their statements in one transaction.
 * The overall result is false once any key reports failure. Absent files, empty lists and keys
 * with nothing pending count as success.
 */
using Report.Bll.BLLManager;
using Report.Bll.Log;
using Report.DataSqlite.Manager;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.CommEnum;
using Editor.Domain.CommEnum;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Threading.Tasks;
using Privonex.MainSDK.V2.MyModels.User;
using System.Linq;

namespace Report.Bll.UpdateDB
{
    public class UpdateDBHelper
    {        
        /// <summary>
        /// Builds eleven DBKeys per account, each keyed by the account's Aid as a string, so two
        /// accounts yield 22 keys. A null or empty list returns true without touching any database,
        /// and an exception while building keys returns false.
        /// </summary>
        public static bool ToUpdateDB(List<ResAccList> aAccountList)
        {
            try
            {
                if(aAccountList==null || aAccountList.Count()==0)
                {
                    return true;
                }
                List<DBKey> keyList = new List<DBKey>();
                foreach(var item in aAccountList)
                {                    
                    var accountDBKey = new DBKey { DBType = EDBType.AccountRpt, Key = item.Aid.ToString()};
                    keyList.Add(accountDBKey);
                    var plandbKey = new DBKey { DBType = EDBType.PlanRpt, Key = item.Aid.ToString()};
                    keyList.Add(plandbKey);
                    var grounpdbKey = new DBKey { DBType = EDBType.GroupRpt, Key = item.Aid.ToString()};
                    keyList.Add(grounpdbKey);
                    var keydbKey = new DBKey { DBType = EDBType.KeywordRpt, Key = item.Aid.ToString()};
                    keyList.Add(keydbKey);
                    var creativedbKey = new DBKey { DBType = EDBType.IdeaRpt, Key = item.Aid.ToString()};
                    keyList.Add(creativedbKey);
                    var regionReportdbKey = new DBKey { DBType = EDBType.RegionRpt, Key = item.Aid.ToString()};
                    keyList.Add(regionReportdbKey);
                    var invalidatedbKey = new DBKey { DBType = EDBType.InvalidClickRpt, Key = item.Aid.ToString()};
                    keyList.Add(invalidatedbKey);
                    var querywordReportdbKey = new DBKey { DBType = EDBType.QuerywordRpt, Key = item.Aid.ToString()};
                    keyList.Add(querywordReportdbKey);
                    // GetCommandsForType has no case for EDBType.FengwuRpt, so this key gets an
                    // empty table and succeeds without running any statement.
                    var appReportdbKey = new DBKey { DBType = EDBType.FengwuRpt, Key = item.Aid.ToString()};
                    keyList.Add(appReportdbKey);
                    var sublinkReportdbKey = new DBKey { DBType = EDBType.SublinkRpt, Key = item.Aid.ToString()};
                    keyList.Add(sublinkReportdbKey);
                    var reportClientdbKey = new DBKey { DBType = EDBType.ReportClient, Key = item.Aid.ToString()};
                    keyList.Add(reportClientdbKey);
                }
                return ToUpdateDB(keyList);
            }
            catch(Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 升级数据库
        /// </summary>
        /// <returns></returns>
        public static bool ToUpdateDB(List<DBKey> aKeyList)
        {
            // Each key is upgraded concurrently and independently, so separate databases never
            // share a transaction, and one failure does not stop the others.
            try
            {
                // The loop only ever assigns false, so concurrent writes cannot turn a failure
                // back into true. An exception escaping UpdateDBVersion is logged but leaves the
                // flag unchanged.
                bool updateResult = true;
                if (aKeyList == null || aKeyList.Count==0)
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
                        BllLog.Bll.Print.Error(ex);
                    }
                });
                return updateResult;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return false;
            }
        }
        private static bool UpdateDBVersion(DBKey aKey)
        {
            try
            {
                String path = DBFileManager.GetDatabasePath(aKey);
                if(String.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    return true;
                }
                string dbVersion = GetDatabaseVersion(aKey);
                List<IUpdateCommand> commandList = new List<IUpdateCommand>();
                foreach (var item in GetCommandsForType(aKey))
                {
                    if (_CompareVersion(item.Key, dbVersion) > 0)
                    {
                        commandList.Add(item.Value);
                    }
                }
                if (commandList.Count == 0)
                {
                    return true;
                }
                return _UpdateDB(aKey, commandList);

            }
            catch(Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 执行账户的升级命令
        /// </summary>
        /// <returns></returns>
        private static bool _UpdateDB(DBKey aKey,List<IUpdateCommand> aUpdateCommand)
        {
            // Every statement from every selected step runs on one connection inside one
            // transaction, which is committed once at the end. Any exception rolls back and
            // returns false.
            DbConnection conn = BLLFactory.DBManager.DbCon.GetConn(aKey);
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                DbCommand command = conn.CreateCommand();
                command.Connection = conn;
                foreach (var item in aUpdateCommand)
                {
                    List<string> sqlList = item.GetCommand(aKey);
                    // A step that returned null or an empty list adds nothing, and the remaining
                    // steps still run and commit.
                    if(sqlList!=null && sqlList.Count!=0)
                    {
                        foreach(var sql in sqlList)
                        {
                            command.CommandText = sql;
                            command.ExecuteNonQuery();
                        }
                    }                    
                }
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                BllLog.Bll.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取当前数据库版本号
        /// </summary>
        /// <returns></returns>
        private static string GetDatabaseVersion(DBKey aKey)
        {
            try
            {
                DbConnection conn = BLLFactory.DBManager.DbCon.GetConn(aKey);
                DbCommand command = conn.CreateCommand();
                command.CommandText = "SELECT Version FROM TableVersion LIMIT 1;";
                Object result = command.ExecuteScalar();
                if(result == null || String.IsNullOrEmpty(result.ToString()))
                {
                    BllLog.Bll.Print.Error(aKey.ToString() + "取数据库版本为空");
                    return "0.0.0.0";
                }
                return result.ToString();
            }
            catch(Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return "0.0.0.0";
            }
        }
        private static int _CompareVersion(String aVersion1,String aVersion2)
        {
            if(String.IsNullOrEmpty(aVersion1) ||String.IsNullOrEmpty(aVersion2))
            {
                return 0;
            }
            Version v1 = new Version(aVersion1);
            Version v2 = new Version(aVersion2);
            return v1.CompareTo(v2);
        }
        /// <summary>
        /// Returns the shared static tables from UpdateVersion, not copies. Any database kind
        /// without a case gets a fresh empty dictionary. A null key throws here.
        /// </summary>
        internal static Dictionary<String, IUpdateCommand> GetCommandsForType(DBKey aKey)
        {
            if (aKey == null )
            {
                throw new Exception("key不可能为空");
            }
            switch (aKey.GetDBType())
            {
                case EDBType.AccountRpt:
                    return UpdateVersion.Version_AccountReport;
                case EDBType.PlanRpt:
                    return UpdateVersion.Version_PlanReport;
                case EDBType.KeywordRpt:
                    return UpdateVersion.Version_KeywordReport;
                case EDBType.QuerywordRpt:
                    return UpdateVersion.Version_QuerywordReport;
                case EDBType.GroupRpt:
                    return UpdateVersion.Version_GroupReport;
                case EDBType.IdeaRpt:
                    return UpdateVersion.Version_CreativeReport;
                case EDBType.SublinkRpt:
                    return UpdateVersion.Version_SublinkReport;
                case EDBType.InvalidClickRpt:
                    return UpdateVersion.Version_InvalidateReport;
                case EDBType.RegionRpt:
                    return UpdateVersion.Version_RegionReport;
                case EDBType.ReportClient:
                    return UpdateVersion.Version_ReportClient;
                default:
                    return new Dictionary<String, IUpdateCommand>();
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Report.Model;
using Report.Model.Config;
using Report.Model.ReportDB;

namespace Report.DataSqlite.Manager
{
    /// <summary>
    /// 报告数据库文件管理: one SQLite file per account and report type, under the folder that
    /// ReportConfig.SaveDBPath names.
    /// </summary>
    public class DBFileManager
    {
        /// <summary>
        /// 新建数据库的版本: the newest update script's version, so a new file needs none of them.
        /// </summary>
        public const string DatabaseVersion = "0.0.0.54";

        private static readonly object mLock = new object();

        /// <summary>
        /// 数据库文件路径: {SaveDBPath}/{account}/{DBType}.db
        /// </summary>
        public static string GetDatabasePath(DBKey aKey)
        {
            return Path.Combine(ReportConfig.SaveDBPath, aKey.Key ?? string.Empty, aKey.GetDBTypeString() + ".db");
        }

        /// <summary>
        /// 创建数据库: makes the file with the tables of its report type when it does not exist
        /// yet; an existing file is left as it is. Returns false when the file cannot be made.
        /// </summary>
        public static bool InitDatabase(DBKey aKey)
        {
            string path = GetDatabasePath(aKey);
            lock (mLock)
            {
                if (File.Exists(path))
                    return true;
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    using (var conn = new SQLiteConnection("Data Source=" + path))
                    {
                        conn.Open();
                        using (var trans = conn.BeginTransaction())
                        using (var comm = conn.CreateCommand())
                        {
                            comm.Transaction = trans;
                            foreach (string sql in GetCreateCommands(aKey.GetDBType()))
                            {
                                comm.CommandText = sql;
                                comm.ExecuteNonQuery();
                            }
                            comm.CommandText = "INSERT INTO TableVersion (Version) VALUES (@Version);";
                            comm.Parameters.Add(new SQLiteParameter("@Version", DatabaseVersion));
                            comm.ExecuteNonQuery();
                            trans.Commit();
                        }
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    Report.Model.Log.MyLog.Log.Print.Error(ex);
                    SQLiteConnection.ClearAllPools();
                    if (File.Exists(path))
                        File.Delete(path);
                    return false;
                }
            }
        }

        /// <summary>
        /// 建表语句: the tables every report database has, then those of its type.
        /// </summary>
        private static List<string> GetCreateCommands(EDBType aType)
        {
            var list = new List<string>();
            list.Add("CREATE TABLE IF NOT EXISTS TableVersion (Version TEXT);");
            list.Add("CREATE TABLE IF NOT EXISTS [" + MReportDay.TableName + "] (RType INTEGER, RDateTime DATETIME, DeviceType INTEGER, UNIQUE (RType, RDateTime));");
            switch (aType)
            {
                case EDBType.PlanRpt:
                    list.Add("CREATE TABLE IF NOT EXISTS [" + MPlan.TableName + "] (ID INTEGER PRIMARY KEY AUTOINCREMENT, PlanID INTEGER, PlanName TEXT, RDate DATETIME, RType SMALLINT, RCost REAL, RImpression INTEGER, RClick INTEGER, RCtr INTEGER, RCpc REAL, UNIQUE (PlanID, RDate, RType));");
                    break;
                case EDBType.AccountRpt:
                    list.Add("CREATE TABLE IF NOT EXISTS [" + MAccountRpt.TableName + "] (ID INTEGER PRIMARY KEY AUTOINCREMENT, AccountID INTEGER, AccountName TEXT, RType SMALLINT, RDate DATETIME, RCost REAL, RImpression INTEGER, RClick INTEGER, RCpc REAL, RCtr INTEGER, UNIQUE (AccountID, RDate, RType));");
                    break;
                case EDBType.GroupRpt:
                    list.Add("CREATE TABLE IF NOT EXISTS [" + MGroup.TableName + "] (ID INTEGER PRIMARY KEY AUTOINCREMENT, PlanID INTEGER, PlanName TEXT, GroupID INTEGER, GroupName TEXT, RDate DATETIME, RType SMALLINT, RCost REAL, RImpression INTEGER, RClick INTEGER, RCtr INTEGER, RCpc REAL, UNIQUE (GroupID, RDate, RType));");
                    break;
                case EDBType.IdeaRpt:
                    list.Add("CREATE TABLE IF NOT EXISTS [" + MIdeaRpt.TableName + "] (ID INTEGER PRIMARY KEY AUTOINCREMENT, IdeaID INTEGER, IdeaTitle TEXT, IdeaDes1 TEXT, IdeaDes2 TEXT, PlanID INTEGER, PlanName TEXT, GroupID INTEGER, GroupName TEXT, RDate DATETIME, RType SMALLINT, RCost REAL, RImpression INTEGER, RClick INTEGER, RCpc REAL, RCtr INTEGER, UNIQUE (IdeaID, RDate, RType));");
                    break;
                case EDBType.RegionRpt:
                    list.Add("CREATE TABLE IF NOT EXISTS [" + MAccountRegion.TableName + "] (ID INTEGER PRIMARY KEY AUTOINCREMENT, RegionID INTEGER, RegionName TEXT, PlanID INTEGER, PlanName TEXT, GroupID INTEGER, GroupName TEXT, RDate DATETIME, RType SMALLINT, RCost REAL, RImpression INTEGER, RClick INTEGER, RCtr INTEGER, RCpc REAL, UNIQUE (RegionID, PlanID, GroupID, RDate, RType));");
                    list.Add("CREATE TABLE IF NOT EXISTS [" + MCityReport.TableName + "] (ID INTEGER PRIMARY KEY AUTOINCREMENT, CityID INTEGER, CityName TEXT, ProvinceName TEXT, PlanID INTEGER, PlanName TEXT, GroupID INTEGER, GroupName TEXT, RDate DATETIME, RType SMALLINT, RCost REAL, RImpression INTEGER, RClick INTEGER, RCtr INTEGER, RCpc REAL, UNIQUE (CityID, PlanID, GroupID, RDate, RType));");
                    break;
                case EDBType.InvalidClickRpt:
                    list.Add("CREATE TABLE IF NOT EXISTS [" + MInvalidClick.TableName + "] (ID INTEGER PRIMARY KEY AUTOINCREMENT, PlanID INTEGER, PlanName TEXT, GroupID INTEGER, GroupName TEXT, RDate DATETIME, RType SMALLINT, Clicks INTEGER, InvalidClicks INTEGER, InvalidCost REAL, InvalidCtr INTEGER, UNIQUE (PlanID, GroupID, RDate, RType));");
                    break;
                case EDBType.SublinkRpt:
                    list.Add("CREATE TABLE IF NOT EXISTS [" + MSublinkRpt.TableName + "] (ID INTEGER PRIMARY KEY AUTOINCREMENT, SublinkID INTEGER, Description TEXT, PlanID INTEGER, PlanName TEXT, GroupID INTEGER, GroupName TEXT, RDate DATETIME, RType SMALLINT, RCost REAL, RImpression INTEGER, RClick INTEGER, RCpc REAL, RCtr INTEGER, UNIQUE (SublinkID, RDate, RType));");
                    break;
                case EDBType.FengwuRpt:
                    list.Add("CREATE TABLE IF NOT EXISTS [" + MFengwuRpt.TableName + "] (ID INTEGER PRIMARY KEY AUTOINCREMENT, FengwuId INTEGER, FengwuType INTEGER, PlanID INTEGER, PlanName TEXT, GroupID INTEGER, GroupName TEXT, RDate DATETIME, RType SMALLINT, RCost REAL, RImpression INTEGER, RClick INTEGER, RCpc REAL, RCtr INTEGER, UNIQUE (FengwuId, FengwuType, RDate, RType));");
                    break;
                case EDBType.QuerywordRpt:
                    list.Add("CREATE TABLE IF NOT EXISTS [" + MQueryword.TableName + "] (ID INTEGER PRIMARY KEY AUTOINCREMENT, ReportUuid TEXT, RStartDate DATETIME, REndDate DATETIME, Queryword TEXT, Keyword TEXT, TriggerType TEXT, AccountID INTEGER, AccountName TEXT, PlanID INTEGER, PlanName TEXT, GroupID INTEGER, GroupName TEXT, IdeaID INTEGER, IdeaName TEXT, RType SMALLINT, RCost REAL, RImpression INTEGER, RClick INTEGER, RCtr INTEGER, RCpc REAL, UNIQUE (ReportUuid));");
                    list.Add("CREATE TABLE IF NOT EXISTS [" + MSingleQueryword.TableName + "] (ID INTEGER PRIMARY KEY AUTOINCREMENT, ReportUuid TEXT, RDate DATETIME, Queryword TEXT, Keyword TEXT, TriggerType TEXT, AccountID INTEGER, AccountName TEXT, PlanID INTEGER, PlanName TEXT, GroupID INTEGER, GroupName TEXT, IdeaID INTEGER, IdeaName TEXT, RType SMALLINT, RCost REAL, RImpression INTEGER, RClick INTEGER, RCtr INTEGER, RCpc REAL, UNIQUE (ReportUuid));");
                    break;
                case EDBType.KeywordRpt:
                    list.Add("CREATE TABLE IF NOT EXISTS [" + MKeyword.TableName + "] (ID INTEGER PRIMARY KEY AUTOINCREMENT, PlanID INTEGER, PlanName TEXT, GroupID INTEGER, GroupName TEXT, KeywordID INTEGER, KeywordName TEXT, RDate DATETIME, RType SMALLINT, RCost REAL, RImpression INTEGER, RClick INTEGER, RCtr INTEGER, RCpc REAL, RAvgPosition REAL, RmAvgPosition REAL, UNIQUE (KeywordID, RDate, RType));");
                    break;
            }
            return list;
        }
    }
}

using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Threading;
using Editor.Domain.Common;
using Report.DataInterface.ReportDB.Basic;
using Report.DataInterface.ReportDB.Common;
using Report.DataInterface.ReportDB.Local;
using Report.DataSqlite.Manager;

namespace Report.Bll.BLLManager
{
    /// <summary>
    /// 业务工厂：报告数据库的连接、写锁与各表的数据访问对象（part 017的D*类）
    /// </summary>
    public static class BLLFactory
    {
        /// <summary>
        /// 数据库管理
        /// </summary>
        public static class DBManager
        {
            /// <summary>
            /// 数据库连接：每个报告数据库文件一个打开的连接，由所有调用者共用
            /// </summary>
            public static class DbCon
            {
                private static readonly ConcurrentDictionary<string, DbConnection> Connections = new ConcurrentDictionary<string, DbConnection>();
                private static readonly object SyncRoot = new object();

                /// <summary>
                /// 获取报告数据库的连接（DBFileManager给出文件路径，文件不存在时先建库）
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                public static DbConnection GetConn(DBKey aKey)
                {
                    DBFileManager.InitDatabase(aKey);
                    string tPath = DBFileManager.GetDatabasePath(aKey);
                    lock (SyncRoot)
                    {
                        DbConnection tConn;
                        if (Connections.TryGetValue(tPath, out tConn) && tConn.State == ConnectionState.Open)
                        {
                            return tConn;
                        }
                        tConn = new SQLiteConnection("Data Source=" + tPath);
                        tConn.Open();
                        Connections[tPath] = tConn;
                        return tConn;
                    }
                }

                /// <summary>
                /// 关闭报告数据库的连接
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                public static void CloseConn(DBKey aKey)
                {
                    lock (SyncRoot)
                    {
                        DbConnection tConn;
                        if (Connections.TryRemove(DBFileManager.GetDatabasePath(aKey), out tConn))
                        {
                            tConn.Close();
                            tConn.Dispose();
                        }
                    }
                }
            }

            /// <summary>
            /// 写锁：同一个报告数据库同时只有一个写入者
            /// </summary>
            public static class DBLock
            {
                private static readonly ConcurrentDictionary<string, SemaphoreSlim> Locks = new ConcurrentDictionary<string, SemaphoreSlim>();

                private static SemaphoreSlim LockOf(DBKey aKey)
                {
                    return Locks.GetOrAdd(aKey.GetDBTypeString() + "_" + aKey.Key, k => new SemaphoreSlim(1, 1));
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                public static void AcquireWriter(DBKey aKey)
                {
                    LockOf(aKey).Wait();
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                public static void ReleaseWriter(DBKey aKey)
                {
                    LockOf(aKey).Release();
                }
            }
        }

        /// <summary>报告日志（已下载的日期）</summary>
        public static readonly IReportDay ReportDay = new Report.DataSqlite.ReportDB.Common.DReportDay();

        /// <summary>账户报告</summary>
        public static readonly IAccountRpt AccountRpt = new Report.DataSqlite.ReportDB.Base.DAccountRpt();

        /// <summary>计划报告</summary>
        public static readonly IPlan Plan = new Report.DataSqlite.ReportDB.Base.DPlan();

        /// <summary>组报告</summary>
        public static readonly IGroup Group = new Report.DataSqlite.ReportDB.Base.DGroup();

        /// <summary>关键词报告</summary>
        public static readonly IKeyword Keyword = new Report.DataSqlite.ReportDB.Base.DKeyword();

        /// <summary>创意报告</summary>
        public static readonly IIdeaRpt IdeaRpt = new Report.DataSqlite.ReportDB.Base.DIdeaRpt();

        /// <summary>搜索词报告</summary>
        public static readonly IQueryword Queryword = new Report.DataSqlite.ReportDB.Base.DQueryword();

        /// <summary>单个搜索词报告</summary>
        public static readonly ISingleQueryword SingleQueryword = new Report.DataSqlite.ReportDB.Base.DSingleQueryword();

        /// <summary>子链报告</summary>
        public static readonly ISublinkRpt SublinkRpt = new Report.DataSqlite.ReportDB.Base.DSublink();

        /// <summary>地域报告（省）</summary>
        public static readonly IAccountRegion AccountRegion = new Report.DataSqlite.ReportDB.Base.DAccountRegion();

        /// <summary>地域报告（市）</summary>
        public static readonly ICityReport CityReport = new Report.DataSqlite.ReportDB.Base.DCityReport();

        /// <summary>无效点击报告</summary>
        public static readonly IInvalidClick InvalidClick = new Report.DataSqlite.ReportDB.Base.DInvalidClick();

        /// <summary>账户撞线</summary>
        public static readonly IAccountHitline AccountHitline = new Report.DataSqlite.ReportDB.Base.DAccountHitline();

        /// <summary>平台撞线</summary>
        public static readonly IPlatformHitline PlatformHitline = new Report.DataSqlite.ReportDB.Base.DPlatformHitline();

        /// <summary>模板创意报告</summary>
        public static readonly ITemplate Template = new Report.DataSqlite.ReportDB.Base.DTemplate();

        /// <summary>关键词质量度</summary>
        public static readonly IQuality Quality = new Report.DataSqlite.ReportDB.Base.DQuality();

        /// <summary>计划撞线</summary>
        public static readonly IPlanHitline PlanHitline = new Report.DataSqlite.ReportDB.Base.DPlanHitline();

        /// <summary>报告任务</summary>
        public static readonly IReportTask ReportTask = new Report.DataSqlite.ReportDB.Local.DReportTask();

        /// <summary>报告文件</summary>
        public static readonly IReportFile ReportFile = new Report.DataSqlite.ReportDB.Local.DReportFile();

        /// <summary>报告客户端的账户</summary>
        public static readonly IReportAccount ReportAccount = new Report.DataSqlite.ReportDB.Local.DReportAccount();
    }
}

using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.DalSQLite.Manager;
using Editor.Domain.Common;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 数据访问工厂：编辑器数据库的连接与各表的数据访问对象（part 003的D*类）
    /// </summary>
    public static partial class DalFactory
    {
        /// <summary>
        /// 编辑器数据库（EditorDB）各表的数据访问对象，每个表一个共用实例
        /// </summary>
        public static partial class EditorDB
        {
        }

        /// <summary>
        /// 数据库管理
        /// </summary>
        public static class DBManager
        {
            /// <summary>
            /// 数据库连接：每个数据库文件一个打开的连接，由所有调用者共用，直到CloseConn
            /// </summary>
            public static class DBConn
            {
                private static readonly ConcurrentDictionary<string, DbConnection> Connections = new ConcurrentDictionary<string, DbConnection>();
                private static readonly object SyncRoot = new object();

                /// <summary>
                /// 获取账户数据库的连接；数据库文件不存在时返回null
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                public static DbConnection GetConn(DBKey aKey)
                {
                    return GetConnByPath(DBFileManager.GetDatabasePath(aKey));
                }

                /// <summary>
                /// 获取某个数据库文件的连接；文件不存在时返回null
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                public static DbConnection GetConnByPath(string aPath)
                {
                    lock (SyncRoot)
                    {
                        DbConnection tConn;
                        if (Connections.TryGetValue(aPath, out tConn) && tConn.State == ConnectionState.Open)
                        {
                            return tConn;
                        }
                        tConn = MiredorSqliteManager.GetSQLiteConnection(string.Empty, aPath);
                        if (tConn != null)
                        {
                            Connections[aPath] = tConn;
                        }
                        return tConn;
                    }
                }

                /// <summary>
                /// 关闭账户数据库的连接（例如在文件被替换或删除之前）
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
        }
    }
}

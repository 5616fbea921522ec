/*
 * Opens SQLite connections to database files on disk and holds static state shared for connection
 * handling. The static constructor sets up two lock objects, two connection-string templates and
 * an empty dictionary keyed by file path before any member is used. GetSQLiteConnection then fills
 * the plain template with the given path and returns an opened connection.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;

namespace Editor.DalSQLite.Manager
{
	/// <summary>
	/// Sqlite数据库连接管理类
	/// </summary>
	public class MiredorSqliteManager
	{
		/// <summary>
		/// 添加键值对时的同步锁对象
		/// </summary>
		public static object diclock;

		/// <summary>
		/// 用某个键值操作时的同步锁对象
		/// </summary>
		public static object dicOperatelock;

		/// <summary>
		/// 连接sqlite加密数据源时的字符串
		/// </summary>
		private static string EncryptedConnectionFormat;

		/// <summary>
		/// 连接sqlite非加密数据源时的字符串
		/// </summary>
		private static string PlainConnectionFormat;

		/// <summary>
		/// 存储当前的数据库连接对象的字典【key=sqlite文件位置，value=sqlite数据连接对象】
		/// </summary>
		public static Dictionary<string, SQLiteConnection> ConnectionDictionary;

		/// <summary>
		/// 获取SqliteConnection对象
		/// </summary>
		/// <param name="UserIndex">当前一体机用户对应的本地数据库编号【研讨平台上用户成员所对应的主用户成员id】</param>
		/// <returns></returns> 
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SQLiteConnection GetSQLiteConnection(string UserIndex, string aPath)
		{
			string filePath = aPath;

			// A path with no file yields null instead of an opened connection, so callers must
			// check for null.
			if (File.Exists(filePath) == !true)
			{
				return null;
			}
			// The path replaces {0}, e.g. C:\a.db gives "Data Source =C:\a.db;version=3".
			SQLiteConnection connection = new SQLiteConnection(string.Format(PlainConnectionFormat, filePath));

			// The connection comes back already open and is not stored in ConnectionDictionary
			// here; the caller must close or dispose it.
			connection.Open();
			return connection;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static MiredorSqliteManager()
		{
			diclock = new object();
			dicOperatelock = new object();
			EncryptedConnectionFormat = "Data Source={0};Pooling=True;version=3;Password=P~l" + 16384.ToString() + "7OiI";
			PlainConnectionFormat = "Data Source ={0};version=3";
			ConnectionDictionary = new Dictionary<string, SQLiteConnection>();
		}
	}
}

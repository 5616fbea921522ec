using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Editor.Domain.Common;

namespace Editor.DalSQLite.Manager
{
	/// <summary>
	/// 编辑器数据库文件管理: one SQLite file per account (DBKey), under the folder DBFolder names.
	/// </summary>
	public class DBFileManager
	{
		/// <summary>
		/// 数据库文件夹; the program or a test points it at the account data folder.
		/// </summary>
		public static string DBFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "EditorDB");

		/// <summary>
		/// 新建数据库的版本: the newest update command's version (Editor.BLL.UpdateDB.UpdateVersion),
		/// so a new file, which has the newest tables, needs none of them.
		/// </summary>
		public const string DatabaseVersion = "20201217";

		private static readonly object mLock = new object();

		/// <summary>
		/// 数据库文件路径: {DBFolder}/{account}/{DBType}.db
		/// </summary>
		public static string GetDatabasePath(DBKey aKey)
		{
			return Path.Combine(DBFolder, aKey.Key ?? string.Empty, aKey.GetDBTypeString() + ".db");
		}

		/// <summary>
		/// 创建数据库: makes the file with the editor's tables, at DatabaseVersion, when it does not exist yet; with
		/// aCover an existing file is replaced by a new empty one. False when it cannot be made.
		/// </summary>
		public static bool InitDatabase(DBKey aKey, bool aCover)
		{
			string path = GetDatabasePath(aKey);
			lock (mLock)
			{
				if (File.Exists(path) && !aCover)
				{
					return true;
				}
				try
				{
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					if (File.Exists(path))
					{
						SQLiteConnection.ClearAllPools();
						File.Delete(path);
					}
					using (var conn = new SQLiteConnection("Data Source=" + path))
					{
						conn.Open();
						using (var trans = conn.BeginTransaction())
						using (var comm = conn.CreateCommand())
						{
							comm.Transaction = trans;
							foreach (string sql in GetCreateCommands())
							{
								comm.CommandText = sql;
								comm.ExecuteNonQuery();
							}
							comm.CommandText = "INSERT INTO " + Editor.Domain.EditorDB.JW_DBInfo.TableName + " (" + Editor.Domain.EditorDB.TableColumn.CDBInfo.Version + ", " + Editor.Domain.EditorDB.TableColumn.CDBInfo.LastUpdateTime + ") VALUES (@Version, @Time);";
							comm.Parameters.Add(new SQLiteParameter("@Version", DatabaseVersion));
							comm.Parameters.Add(new SQLiteParameter("@Time", DateTime.Now));
							comm.ExecuteNonQuery();
							trans.Commit();
						}
					}
					return true;
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.WriteLine(ex);
					SQLiteConnection.ClearAllPools();
					if (File.Exists(path))
					{
						File.Delete(path);
					}
					return false;
				}
			}
		}

		/// <summary>
		/// 建表语句: one table for each model of Editor.Domain.EditorDB that names its table
		/// (static TableName); its columns are the values the model hands to SQL (SqlGetX), its
		/// key the model's Primarykey list.
		/// </summary>
		private static List<string> GetCreateCommands()
		{
			var list = new List<string>();
			var tables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			Type[] types;
			try
			{
				types = typeof(DBKey).Assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException ex)
			{
				// types that need an assembly absent here (screens) are skipped; models need none
				types = ex.Types.Where(t => t != null).ToArray();
			}
			foreach (Type type in types.Where(t => t.IsClass && t.Namespace == "Editor.Domain.EditorDB").OrderBy(t => t.Name))
			{
				FieldInfo nameField = type.GetField("TableName", BindingFlags.Public | BindingFlags.Static);
				string table = nameField == null ? null : nameField.GetValue(null) as string;
				if (string.IsNullOrEmpty(table) || !tables.Add(table))
				{
					continue;
				}
				var getters = type.GetMethods(BindingFlags.Public | BindingFlags.Instance)
					.Where(m => m.Name.StartsWith("SqlGet") && m.GetParameters().Length == 0).ToList();
				var names = new HashSet<string>(getters.Select(m => m.Name.Substring(6)), StringComparer.OrdinalIgnoreCase);
				var columns = getters.Select(m => "\"" + m.Name.Substring(6) + "\" " + ColumnType(m.ReturnType)).Distinct().ToList();
				if (columns.Count == 0)
				{
					continue;
				}
				FieldInfo keyField = type.GetField("Primarykey", BindingFlags.Public | BindingFlags.Static);
				var keys = keyField == null ? null : keyField.GetValue(null) as List<string>;
				var sb = new StringBuilder();
				sb.Append("CREATE TABLE IF NOT EXISTS \"" + table.Replace("\"", "\"\"") + "\" (");
				sb.Append(string.Join(", ", columns));
				// a key whose name the model does not hand to SQL (a hidden name) is left out
				if (keys != null && keys.Count > 0 && keys.All(k => names.Contains(k)))
				{
					sb.Append(", PRIMARY KEY (" + string.Join(", ", keys.Select(k => "\"" + k + "\"")) + ")");
				}
				sb.Append(");");
				list.Add(sb.ToString());
			}
			return list;
		}

		private static string ColumnType(Type aType)
		{
			if (aType == typeof(string)) return "TEXT";
			if (aType == typeof(double) || aType == typeof(float) || aType == typeof(decimal)) return "REAL";
			if (aType == typeof(DateTime)) return "DATETIME";
			if (aType == typeof(byte[])) return "BLOB";
			if (aType == typeof(short)) return "SMALLINT";
			return "INTEGER";
		}
	}
}

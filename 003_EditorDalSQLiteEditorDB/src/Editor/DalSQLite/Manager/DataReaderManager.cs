using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;

namespace Editor.DalSQLite.Manager
{
	/// <summary>
	/// 数据读取器管理类
	/// Keeps the readers that DBasic hands out, by connection string, so that a connection is
	/// closed only after its readers are; and brings parameter values into the types SQLite binds.
	/// </summary>
	public class DataReaderManager
	{
		/// <summary>
		/// 同步锁对象
		/// </summary>
		private static readonly object readerlock = new object();

		/// <summary>
		/// 打开的读取器【key=连接字符串，value=读取器集合】
		/// </summary>
		private static readonly Dictionary<string, List<DbDataReader>> ReaderDictionary = new Dictionary<string, List<DbDataReader>>();

		/// <summary>
		/// 登记一个打开的读取器
		/// </summary>
		public static void Add(string aConnectionString, DbDataReader aReader)
		{
			if (aReader == null)
			{
				return;
			}
			lock (readerlock)
			{
				List<DbDataReader> list;
				if (!ReaderDictionary.TryGetValue(aConnectionString, out list))
				{
					list = new List<DbDataReader>();
					ReaderDictionary[aConnectionString] = list;
				}
				// Readers closed meanwhile are dropped here, so the list holds only open ones.
				list.RemoveAll(r => r.IsClosed);
				list.Add(aReader);
			}
		}

		/// <summary>
		/// 关闭某连接上仍打开的读取器
		/// </summary>
		public static void Close(string aConnectionString)
		{
			lock (readerlock)
			{
				List<DbDataReader> list;
				if (ReaderDictionary.TryGetValue(aConnectionString, out list))
				{
					foreach (DbDataReader reader in list)
					{
						if (!reader.IsClosed)
						{
							reader.Close();
						}
					}
					ReaderDictionary.Remove(aConnectionString);
				}
			}
		}

		/// <summary>
		/// 转换参数值
		/// Enum values are bound as their numbers, the way the tables store them.
		/// </summary>
		public static void ChangedParameter(List<SQLiteParameter> aParameters)
		{
			if (aParameters == null)
			{
				return;
			}
			foreach (SQLiteParameter parameter in aParameters)
			{
				if (parameter.Value is Enum)
				{
					parameter.Value = Convert.ToInt64(parameter.Value);
				}
			}
		}
	}
}

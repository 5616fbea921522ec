/*
 * Static helpers that read and write slogan records through the data-access object held in _Basic.
 * Each method asks _Basic for a DbCommand bound to the caller's open connection, fills its
 * parameters, executes it, and turns any exception into a logged sentinel value: -1 for writes, 0
 * for counts, null for reads, nothing for the callback readers. No method opens, closes or wraps
 * the connection in a transaction, so the caller owns the connection and its lifetime. Row readers
 * use ReaderToModel to copy the requested columns into new models.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Model;
using System.Data.Common;
using Pro.Common;
using Editor.Domain.SQL.Enum;
using App.Logging;

namespace Editor.BLL.EditorDB

{
	/// <summary>
	/// 高级版商品卡片文案
	/// 	业务逻辑
	/// </summary>
	public partial class BSeniorGoodsCardSlogan {

		//高级版商品卡片文案的访问接口对象
		private static ISeniorGoodsCardSlogan _Basic = Editor.BLL.Factory.DalFactory.EditorDB.SeniorGoodsCardSlogan;

		/// <summary>
		/// 插入指定的高级版商品卡片文案记录集合(无事务)
		/// </summary>
		/// <param name="aList">要插入的记录集合</param>
		/// <returns>成功条数,-1为失败</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Insert(DbConnection aConn, List<MSeniorGoodsCardSlogan> aList) {
			// On an empty list this returns 0. A null list throws inside the try and becomes -1.
			try {
				int sRet = 0;

				// One insert command is built and reused, and only its parameter values change per
				// item. With three items that each insert one row, sRet ends at 3. There is no
				// transaction, so if the second item fails the first row stays written and the
				// method still returns -1.
				DbCommand Comm = _Basic.GetInsertCommand(aConn);
				foreach (MSeniorGoodsCardSlogan aM in aList) {
					_Basic.SetParameter(Comm, (JW_SeniorGoodsCardSlogan)aM);
					int Ret = _Basic.ExecuteNonQuery(Comm);
					sRet = sRet + Ret;
				}
				return sRet;
			}
			catch (Exception err) {
				LogContext.GetLogger().Print.Error(err);
				return -1;
			}
		}

		/// <summary>
		/// 替换指定的高级版商品卡片文案记录集合(无事务)
		/// </summary>
		/// <param name="aList">要替换的记录集合</param>
		/// <returns>成功条数,-1为失败</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Replace(DbConnection aConn, List<MSeniorGoodsCardSlogan> aList) {
			// Works like Insert, but the command comes from GetReplaceCommand. The count is summed
			// the same way, and -1 on failure can follow earlier rows that were already replaced.
			try {
				int sRet = 0;

				DbCommand Comm = _Basic.GetReplaceCommand(aConn);
				foreach (MSeniorGoodsCardSlogan aM in aList) {
					_Basic.SetParameter(Comm, (JW_SeniorGoodsCardSlogan)aM);
					int Ret = _Basic.ExecuteNonQuery(Comm);
					sRet = sRet + Ret;
				}
				return sRet;
			}
			catch (Exception err) {
				LogContext.GetLogger().Print.Error(err);
				return -1;
			}
		}

		/// <summary>
		/// 根据指定的条件,删除高级版商品卡片文案记录
		/// </summary>
		/// <param name="aConn">连接</param>
		/// <param name="aWheres">条件</param>
		/// <returns>删除的记录数-1代表长生异常</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Delete(DbConnection aConn, List<SqlWhere> aWheres) {
			try {
				// The conditions go straight into the command. The result is whatever row count
				// the execution returns.
				DbCommand Comm = _Basic.GetDeleteCommand(aConn, aWheres);
				return _Basic.ExecuteNonQuery(Comm);
			}
			catch (Exception err) {
				LogContext.GetLogger().Print.Error(err);
				return -1;
			}
		}

		/// <summary>
		/// 根据指定的条件,修改高级版商品卡片文案记录
		///		注意,没有修改过的列会被跳过
		/// </summary>
		/// <param name="aConn">连接</param>
		/// <param name="aWheres">条件</param>
		/// <param name="aValueList">修改的值</param>
		/// <param name="aValueColumns">修改的列</param>
		/// <returns>影响的记录数-1代表长生异常</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorGoodsCardSlogan> aValueList, params string[] aValueColumns) {
			try {
				int sRet = 0;

				// The command is built once from aWheres and aValueColumns. Only the parameter
				// values change per item. Each item's row count is added to the total, so a row
				// matched by two executions counts twice.
				DbCommand Comm = _Basic.GetUpdateCommand(aConn, aWheres, aValueColumns);
				foreach (MSeniorGoodsCardSlogan aM in aValueList) {
					// Only the columns named in aValueColumns are taken from the model and set as
					// parameters.
					_Basic.SetParameter(Comm, (JW_SeniorGoodsCardSlogan)aM, aValueColumns);
					int Ret = _Basic.ExecuteNonQuery(Comm);
					sRet = sRet + Ret;
				}
				return sRet;
			}
			catch (Exception err) {
				LogContext.GetLogger().Print.Error(err);
				return -1;
			}
		}

		/// <summary>
		/// 根据指定的条件,修改高级版商品卡片文案记录
		/// </summary>
		/// <param name="aConn">连接</param>
		/// <param name="aWheres">条件</param>
		/// <param name="aValue">修改的值</param>
		/// <param name="aValueColumn">修改的列</param>
		/// <returns>影响的记录数-1代表长生异常</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn) {
			try {
				// Builds an update of a single column under the given conditions and binds aValue
				// to that column.
				DbCommand Comm = _Basic.GetUpdateCommand(aConn, aWheres, aValueColumn);
				_Basic.SetParameter(Comm, aValueColumn, aValue);
				return _Basic.ExecuteNonQuery(Comm);
			}
			catch (Exception err) {
				LogContext.GetLogger().Print.Error(err);
				return -1;
			}
		}

		/// <summary>
		/// 根据指定的主键
		///		修改高级版商品卡片文案记录
		/// </summary>
		/// <param name="aConn">连接</param>
		/// <param name="aIndexs">主键列表</param>
		/// <param name="aValue">修改的值</param>
		/// <param name="aValueColumn">修改的列</param>
		/// <returns>影响的记录数-1代表长生异常</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn) {
			try {
				// When aIndexs is null or empty, no row is updated.
				List<SqlWhere> sWheres = new List<SqlWhere>();
				if (aIndexs != null && aIndexs.Count > 0) {
					// A single key uses an equality condition on UUID. Two or more keys go into
					// one containment condition, so the update runs as one statement, not one per
					// key.
					if (aIndexs.Count == 1) {
						SqlWhere aWhere = _Basic.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, aIndexs[0]);
						sWheres.Add(aWhere);
					}
					else {
						SqlWhere aWhere = _Basic.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, aIndexs);
						sWheres.Add(aWhere);
					}
				} else {
					return 0;
				}

				DbCommand Comm = _Basic.GetUpdateCommand(aConn, sWheres, aValueColumn);
				_Basic.SetParameter(Comm, aValueColumn, aValue);
				return _Basic.ExecuteNonQuery(Comm);
			}
			catch (Exception err) {
				LogContext.GetLogger().Print.Error(err);
				return -1;
			}
		}

		/// <summary>
		/// 根据指定的主键
		///		修改高级版商品卡片文案记录
		/// </summary>
		/// <param name="aConn">连接</param>
		/// <param name="aIndex">主键</param>
		/// <param name="aValue">修改的值</param>
		/// <param name="aValueColumn">修改的列</param>
		/// <returns>影响的记录数-1代表长生异常</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn) {
			try {
				List<SqlWhere> sWheres = new List<SqlWhere>();
				// Same as the list form with one key. The key is always used, and a key that
				// matches no row returns 0.
				SqlWhere aWhere = _Basic.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, aIndex);
				sWheres.Add(aWhere);

				DbCommand Comm = _Basic.GetUpdateCommand(aConn, sWheres, aValueColumn);
				_Basic.SetParameter(Comm, aValueColumn, aValue);
				return _Basic.ExecuteNonQuery(Comm);
			}
			catch (Exception err) {
				LogContext.GetLogger().Print.Error(err);
				return -1;
			}
		}

		/// <summary>
		/// 根据指定的索引返回一个高级版商品卡片文案记录记录
		/// </summary>
		/// <param name="aConn">连接</param>
		/// <param name="aUUID">主键</param>
		/// <param name="aColumns">显示哪些列</param>
		/// <returns>高级版商品卡片文案记录实体类</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MSeniorGoodsCardSlogan GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns) {
			// Returns null both when no row matches and when an exception occurs, so a caller
			// cannot tell the two apart.
			try {
				//构建条件
				List<SqlWhere> sWheres = new List<SqlWhere>();
				SqlWhere aWhere = _Basic.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, aUUID);
				sWheres.Add(aWhere);

				List<MSeniorGoodsCardSlogan> aLstM = new List<MSeniorGoodsCardSlogan>();
				// No sort or grouping is passed. aColumns limits which columns are selected and
				// then copied into the model.
				DbCommand Comm = _Basic.GetSelectCommand(aConn, sWheres, null, null, aColumns);
				using (DbDataReader Reader = _Basic.ExecuteReader(Comm)) {
					if (Reader != null) {
						while (Reader.Read()) {
							//读取数据源,设置属性
							MSeniorGoodsCardSlogan aM = new MSeniorGoodsCardSlogan();
							ReaderToModel(Reader, aM, aColumns);

							aLstM.Add(aM);
							// Stops after the first row, so if UUID ever matched several rows only
							// the first one returned is used.
							break;
						}
					}
				}

				if (aLstM.Count == 0) {
					return null;
				}
				else {
					return aLstM[0];
				}
			}
			catch (Exception err) {
				LogContext.GetLogger().Print.Error(err);
				return null;
			}
		}

		/// <summary>
		/// 根据指定的条件,返回总条数
		/// </summary>
		/// <param name="aConn">连接</param>
		/// <param name="aWheres">条件</param>
		/// <returns>总条数</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres) {
			try {
				// The column is a raw expression with an alias. It yields one scalar that
				// MyConvert.ToInt turns into the count.
				DbCommand Comm = _Basic.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn() { ColumnName = "count(UUID) count" });
				return MyConvert.ToInt(_Basic.ExecuteScalar(Comm));
			}
			catch (Exception err) {
				LogContext.GetLogger().Print.Error(err);
				// A failure returns 0, which looks the same as a count with no matching rows.
				return 0;
			}
		}

		/// <summary>
		/// 分页查询高级版商品卡片文案记录,返回全部
		/// </summary>
		/// <param name="aConn">连接</param>
		/// <param name="aWheres">查询的条件</param>
		/// <param name="aSorts">排序的方法</param>
		/// <param name="aGroups">分组的方法</param>
		/// <param name="aColumns">显示哪些列</param>
		/// <returns>记录列表实体类</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<MSeniorGoodsCardSlogan> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) {
			try {
				// The list is created before the query, so no matches give an empty list, while an
				// error gives null.
				List<MSeniorGoodsCardSlogan> aLstM = new List<MSeniorGoodsCardSlogan>();

				DbCommand Comm = _Basic.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				using (DbDataReader Reader = _Basic.ExecuteReader(Comm)) {
					if (Reader != null) {
						while (Reader.Read()) {
							//读取数据源,设置属性
							MSeniorGoodsCardSlogan aM = new MSeniorGoodsCardSlogan();
							// The same aColumns array drives both the SELECT and the copy, so
							// model fields outside it are left unset.
							ReaderToModel(Reader, aM, aColumns);

							aLstM.Add(aM);
						}
					}
				}
				return aLstM;
			}
			catch (Exception err) {
				LogContext.GetLogger().Print.Error(err);
				return null;
			}
		}

		/// <summary>
		/// 根据条件返回一个标量
		/// </summary>
		/// <param name="aConn">连接</param>
		/// <param name="aWheres">查询的条件</param>
		/// <param name="aColumns">显示的字段(多个字段就拼接函数)</param>
		/// <returns>单个数值</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) {
			try {
				DbCommand Comm = _Basic.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				// The value comes from whatever column expression aColumns holds, so the caller
				// writes that expression. On failure the result is null.
				return _Basic.ExecuteScalar(Comm);
			}
			catch (Exception err) {
				LogContext.GetLogger().Print.Error(err);
				return null;
			}
		}

		/// <summary>
		/// 使用回调进行循环整条指令
		/// </summary>
		/// <param name="aConn">连接</param>
		/// <param name="aWheres">条件</param>
		/// <param name="aSorts">排序</param>
		/// <param name="aGroups">分组</param>
		/// <param name="aCallback">回调</param>
		/// <param name="aColumns">要取出的字段</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns) {
			try {
				// The command is built from the same condition, sort, group and column parts as
				// GetList.
				DbCommand Comm = _Basic.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				using (DbDataReader Reader = _Basic.ExecuteReader(Comm)) {
					if (Reader != null) {
						// The callback is called once and must loop through the reader itself. The
						// using block disposes the reader when the callback returns, so the
						// callback must not keep it. An exception thrown inside the callback is
						// also caught and only logged.
						aCallback(Reader);
					}
				}
			}
			catch (Exception err) {
				LogContext.GetLogger().Print.Error(err);
			}
		}

		/// <summary>
		/// 使用回调进行循环整条指令
		/// </summary>
		/// <param name="_Comm">SQL命令对象</param>
		/// <param name="aCallback">回调</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback) {
			try {
				// Runs a command the caller has already built and filled. It follows the same
				// once-called callback and disposal rules as the overload above.
				using (DbDataReader Reader = _Basic.ExecuteReader(_Comm)) {
					if (Reader != null) {
						aCallback(Reader);
					}
				}
			}
			catch (Exception err) {
				LogContext.GetLogger().Print.Error(err);
			}
		}
	}
}

/*
 * Reads and writes plan hit-line rows (plan ID, plat type, quota, time) through one shared command
 * builder taken from a factory, and fills or edits MPlanHitline models in memory. Each method that
 * takes a DBKey gets its connection through GetConn, asks the builder for a command, then executes
 * it. Write methods build one command and rebind it for each list item, adding up the affected
 * rows. Read methods map each reader row into a model through ReaderToModel. Every public method
 * catches its own exceptions, logs them and returns a sentinel: -1 for writes, null for reads, or
 * nothing for void methods.
 */
using Prilarix.Common;
using Report.Bll.BLLManager;
using Report.Bll.Log;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.MHitline;
using Report.Model.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Report.Model.SQL.SpecificModel;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Timers;

namespace Report.Bll.HitlineReport
{
    /// <summary>
    /// Holds no instance state; every member is static and shares the one builder field, so all
    /// callers in the process use the same builder.
    /// </summary>
    public class BPlanHitline
    {
        /// <summary>
        /// 数据库操作对象
        /// </summary>
        private static Report.DataInterface.ReportDB.Basic.IPlanHitline _IPlanHitline = BLLFactory.PlanHitline;

        /// <summary>
        /// 取得目标数据库的连接对象
        /// </summary>
        /// <param name="aKey"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DbConnection GetConn(DBKey aKey)
        {
            // Each DBKey-based method calls this exactly once per invocation and builds all of its
            // commands on the connection it returns.
            return BLLManager.BLLFactory.DBManager.DbCon.GetConn(aKey);
        }

        #region 表基础操作

        #region 插入操作

        /// <summary>
        /// 执行插入命令
        /// </summary>
        /// <param name="aList">集合</param>
        /// <returns>影响行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DBKey aKey, List<MPlanHitline> aList)
        {
            // An empty list runs no command and returns 0. If an item fails partway through, the
            // rows already written stay written and the result is -1, so the count of rows that
            // succeeded is lost.
            try
            {
                int l_RowAffected = 0;

                var conn = GetConn(aKey);

                // The command is built once outside the loop, and SetParameter overwrites its
                // values for each item, so one statement serves the whole list.
                var comm = _IPlanHitline.GetInsertCommand(conn);

                foreach (var item in aList)
                {
                    _IPlanHitline.SetParameter(comm, item);
                    int ret = _IPlanHitline.ExecuteNonQuery(comm);
                    // For example, three items that each affect one row add up to a return value
                    // of 3.
                    l_RowAffected += ret;
                }

                return l_RowAffected;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                // Returning -1 lets a caller tell failure apart from a valid result of 0 rows.
                return -1;
            }

        }

        #endregion

        #region 替换操作

        /// <summary>
        /// 执行替换
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DBKey aKey, List<MPlanHitline> aList)
        {
            try
            {
                int l_RowAffected = 0;

                var conn = GetConn(aKey);

                // Same per-item loop as Insert, but it uses the replace statement from the builder
                // instead of the insert statement.
                var comm = _IPlanHitline.GetReplaceCommand(conn);

                foreach (var item in aList)
                {
                    _IPlanHitline.SetParameter(comm, item);
                    int ret = _IPlanHitline.ExecuteNonQuery(comm);
                    l_RowAffected += ret;
                }

                return l_RowAffected;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        #endregion

        #region 删除操作

        /// <summary>
        /// 根据条件删除
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DBKey aKey, List<SqlWhere> aWheres)
        {
            try
            {
                var conn = GetConn(aKey);
                // The whole condition list goes into one command that runs once, so every matching
                // row is removed in a single execution rather than per item.
                var del = _IPlanHitline.GetDeleteCommand(conn, aWheres);

                int row = _IPlanHitline.ExecuteNonQuery(del);

                return row;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        #endregion

        #region 更新操作

        /// <summary>
        /// 更新操作
        /// </summary>
        /// <param name="aWheres">条件</param>
        /// <param name="aValueList">要更新的数据</param>
        /// <param name="aValueColumns">要更新的属性</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, List<MPlanHitline> aValueList, params string[] aValueColumns)
        {
            try
            {
                int l_RowAffected = 0;

                var conn = GetConn(aKey);

                // The SET part covers only aValueColumns, and the where conditions are fixed for
                // the whole call. Each item therefore rewrites the same matched rows with its own
                // values, so with several items the last one decides the final values.
                var comm = _IPlanHitline.GetUpdateCommand(conn, aWheres, aValueColumns);

                foreach (var item in aValueList)
                {
                    // The same column list is passed here so that only the parameters present in
                    // the command get bound from the item.
                    _IPlanHitline.SetParameter(comm, item, aValueColumns);
                    int ret = _IPlanHitline.ExecuteNonQuery(comm);
                    l_RowAffected += ret;
                }

                // Adds up the rows affected by each item. For two items that each match four rows,
                // the result is 8.
                return l_RowAffected;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 更新操作
        /// </summary>
        /// <param name="aWheres">条件</param>
        /// <param name="aValue">要更新的数据</param>
        /// <param name="aValueColumn">要更新的属性</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                var conn = GetConn(aKey);
                // The single column is wrapped in an array so that the same builder used by the
                // list overload can produce the command.
                var comm = _IPlanHitline.GetUpdateCommand(conn, aWheres, new string[] { aValueColumn });
                // Binds the raw value by column name instead of reading it from a model, so aValue
                // must already suit that column's type.
                _IPlanHitline.SetParameter(comm, aValueColumn, aValue);
                return _IPlanHitline.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        #endregion

        #region 查询操作

        /// <summary>
        /// 获取对象
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MPlanHitline GetByIndex(DbConnection aConn, long aPlanID, DateTime aTime, params SqlColumn[] aColumns)
        {
            // Unlike most methods here, this one takes a connection from the caller instead of a
            // DBKey, so the caller picks the target database.
            try
            {
                var wheres = new List<SqlWhere>();

                //计划ID
                var planIDWhere = _IPlanHitline.GetWhereEqual(ESqlConnectionSign.And, ModelPara.PlanID, aPlanID);
                wheres.Add(planIDWhere);
                // Both conditions use And, so a row matches only when its plan ID and its time are
                // both equal to the arguments.
                var timeWhere = _IPlanHitline.GetWhereEqual(ESqlConnectionSign.And, ModelPara.Time, aTime);
                wheres.Add(timeWhere);

                List<MPlanHitline> l_List = new List<MPlanHitline>();

                //存在的定义，根据主键取数据，不存在的定义。查询所有数据
                var com = _IPlanHitline.GetSelectCommand(aConn, wheres, null, null, aColumns);
                using (DbDataReader reader = _IPlanHitline.ExecuteReader(com))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MPlanHitline aTargetModel = new MPlanHitline();
                            ReaderToModel(reader, aTargetModel, aColumns);
                            l_List.Add(aTargetModel);
                            // Leaves the loop after the first row, so the list never holds more
                            // than one model.
                            break;
                        }
                    }
                }
                // Returns null for no matching row, which is also what the catch block returns on
                // an error, so a caller cannot tell the two apart.
                if (l_List.Count == 0) return null;
                return l_List[0];
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 执行查询的第一步，获取具体对象
        /// </summary>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MPlanHitline> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MPlanHitline> l_List = new List<MPlanHitline>();

                //存在的定义，根据主键取数据，不存在的定义。查询所有数据
                var conn = GetConn(aKey);
                // The same aColumns are passed to the select and to ReaderToModel, so the mapping
                // reads only the columns the query returned.
                var comm = _IPlanHitline.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);

                using (DbDataReader reader = _IPlanHitline.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            var item = new MPlanHitline();
                            ReaderToModel(reader, item, aColumns);
                            l_List.Add(item);
                        }
                    }
                }

                // When nothing matches, the result is an empty list and not null; null means an
                // exception was logged.
                return l_List;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 得到一个值
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                var conn = GetConn(aKey);
                var comm = _IPlanHitline.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
                // Returns whatever the builder's scalar execution yields, with no conversion, so
                // the caller must cast it.
                return _IPlanHitline.ExecuteScalar(comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 读数据集
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                var conn = GetConn(aKey);
                var comm = _IPlanHitline.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);

                using (DbDataReader reader = _IPlanHitline.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        // The callback runs once with the whole reader, not once per row, and must
                        // consume the rows before returning because the using block disposes the
                        // reader afterwards. Exceptions thrown inside the callback are caught and
                        // logged here as well.
                        aCallback(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // The caller supplies the command, so its connection and SQL text do not come from
                // GetConn or the builder.
                using (DbDataReader reader = _IPlanHitline.ExecuteReader(_Comm))
                {
                    if (reader != null)
                    {
                        aCallback(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        #endregion

        #region ReaderToModel

        /// <summary>
        /// 读取賦值
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MPlanHitline aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // A null target returns at once without reading from the reader.
                if (aTargetModel == null) return;

                //为空取全部
                if (aColumns == null || aColumns.Length == 0)
                {
                    // With no column list, all four columns are read by name. If the select
                    // returned fewer columns, the reader's indexer throws, the error is logged,
                    // and the model keeps only the fields set before that point.
                    aTargetModel.SetPlanID(aReader[ModelPara.PlanID]);
                    aTargetModel.SetPlatType(aReader[ModelPara.PlatType]);
                    aTargetModel.SetQuota(aReader[ModelPara.Quota]);
                    aTargetModel.SetTime(aReader[ModelPara.Time]);
                }
                else
                {
                    //不为空按列取
                    foreach (var item in aColumns)
                    {
                        object m_Value = null;
                        // The value is read before the switch, so a requested column that is not
                        // one of the four known names is still read from the reader but assigned
                        // nowhere.
                        m_Value = aReader[item.ColumnName];

                        switch (item.ColumnName)
                        {
                            case ModelPara.PlanID: aTargetModel.SetPlanID(m_Value); break;
                            case ModelPara.PlatType: aTargetModel.SetPlatType(m_Value); break;
                            case ModelPara.Quota: aTargetModel.SetQuota(m_Value); break;
                            case ModelPara.Time: aTargetModel.SetTime(m_Value); break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }


        #endregion

        #endregion

        #region 添加

        /// <summary>
        /// 在添加的时候是否自动生成Id等其它属性
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MPlanHitline aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // Overwrites plat type and quota with 0 and time with the local DateTime.Now.
                    // PlanID is left as the caller set it.
                    aSource.PlatType = 0;
                    aSource.Quota = 0;
                    aSource.Time = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        #endregion

        #region 修改回退

        #region 编辑

        /// <summary>
        /// 模型编辑
        /// </summary>
        /// <param name="aSource">目标模型</param>
        /// <param name="aValue">源模型</param>
        /// <param name="aValueColumns">进行编辑的属性列表</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MPlanHitline aSource, MPlanHitline aValue, params string[] aValueColumns)
        {
            try
            {
                if (aSource != null && aValue != null)
                {
                    // Copies only the named properties from aValue to aSource, and names outside
                    // the four known ones are skipped. For example, Edit(a, b, ModelPara.Quota)
                    // changes only a.Quota. A null column array makes the loop throw, and that
                    // exception is logged.
                    foreach (var item in aValueColumns)
                    {
                        switch (item)
                        {
                            case ModelPara.PlanID: aSource.PlanID = aValue.PlanID; break;
                            case ModelPara.PlatType: aSource.PlatType = aValue.PlatType; break;
                            case ModelPara.Quota: aSource.Quota = aValue.Quota; break;
                            case ModelPara.Time: aSource.Time = aValue.Time; break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        #endregion

        #region 更新备份

        /// <summary>
        /// 更新备份，用于失败回復
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MPlanHitline aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        #endregion

        #region 恢复备份

        /// <summary>
        /// 恢复备份，用于失败回復
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MPlanHitline aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        #endregion

        #endregion

    }
}

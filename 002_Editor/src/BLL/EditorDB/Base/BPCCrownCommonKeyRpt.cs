/*
 * Static wrapper over a data-access object, obtained once from a factory, that maps rows to and
 * from MPCCrownCommonKeyRpt models. Write methods build one command, set its parameters and
 * execute it, once per item or once in total, and report affected-row counts. Read methods build a
 * select command, open a reader and turn each row into a model through ReaderToModel. Edit and
 * SetAddDefaultBase only change models in memory. Every public method catches its own exceptions,
 * logs them and returns a sentinel (-1, 0 or null) instead of throwing.
 */
using Editor.Domain.EditorDB;
using Editor.Domain.SQL;
using Pro.Common;
using static Pro.Custom.Log.MyLog;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB.Base
{
    /// <summary>
    /// 皇冠通用词日消耗报表 - PlC皇冠通用词日消耗报表
    /// </summary>	
	public class BPCCrownCommonKeyRpt
	{
		#region 变量定义
		
		/// <summary>
        /// 接口类型
        /// </summary>
        private static Editor.DalInterface.EditorDB.IPCCrownCommonKeyRpt mDal = Editor.BLL.Factory.DalFactory.EditorDB.PCCrownCommonKeyRpt;
		
		#endregion
		
		#region 构造函数		
		/// <summary>
		/// 构造函数
		/// </summary>
		public BPCCrownCommonKeyRpt()
		{		 
		}
		#endregion
		
		#region 基本操作

        #region Insert
        /// <summary>
        /// 数据写入 - 单条插入
        /// </summary>
        public static int Insert(DbConnection aConn, List<MPCCrownCommonKeyRpt> aList)
        {
            try
            {
                int vCount = 0;           
                // The command is built once and reused for the whole list; SetParameter overwrites
                // its parameter values before each execution, so items are written one at a time
                // in list order.
                var vComm = mDal.GetInsertCommand(aConn);
                foreach (var vInfo in aList)
                {
                    mDal.SetParameter(vComm, vInfo);
                    // Affected-row counts are summed, so three items that each write one row
                    // return 3; an empty list executes nothing and returns 0.
                    vCount += mDal.ExecuteNonQuery(vComm);
                }
                return vCount;
            }
            catch (Exception ex)
            {
                // Any failure, including a null list, returns -1 and drops the running count; this
                // method opens no transaction, so rows already written before the failure stay
                // written.
                Log.Print.Error(ex);
                return -1;
            }
        }
        #endregion

        #region ReplaceInto
        /// <summary>
        /// 替换插入 - 单条插入
        /// </summary>
        public static int Replace(DbConnection aConn, List<MPCCrownCommonKeyRpt> aList)
        {
            try
            {
                int vCount = 0;            
                // Same loop as Insert, but over the command from GetReplaceCommand; the returned
                // sum is whatever each execution reports as affected.
                var vComm = mDal.GetReplaceCommand(aConn);
                foreach (var vInfo in aList)
                {
                    mDal.SetParameter(vComm, vInfo);
                    vCount += mDal.ExecuteNonQuery(vComm);
                }
                return vCount;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return -1;
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// 删除 - 单条删除
        /// </summary>
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // All conditions in aWheres are handed to the command builder at once, and a
                // single execution reports the total rows deleted.
                var vComm = mDal.GetDeleteCommand(aConn, aWheres);               
                return mDal.ExecuteNonQuery(vComm);
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return -1;
            }
        }
        #endregion

        #region Update
        /// <summary>
        /// 更新以列为基础的内容 - 支持批量
        /// </summary>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MPCCrownCommonKeyRpt> aValueList, params string[] aValueColumns)
        {
            try
            {
                int vCount = 0;
                // Only the columns named in aValueColumns go into the update, and the where list
                // is passed only here, when the command is built; each item then supplies fresh
                // values for those columns through SetParameter before its own execution.
                var vComm = mDal.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (var vInfo in aValueList)
                {
                    mDal.SetParameter(vComm, vInfo, aValueColumns);
                    // The result is the sum over all items; for example, two items that each match
                    // four rows give 8.
                    vCount += mDal.ExecuteNonQuery(vComm);
                }
                return vCount;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return -1;
            }
        }
        #endregion

        #region Update

        /// <summary>
        /// 更新以列为基础的内容 - 支持批量
        /// </summary>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // Single-column form: the one column name becomes a one-element array, so exactly
                // one value parameter is set from aValue.
                var vComm = mDal.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                mDal.SetParameter(vComm, aValueColumn, aValue);
                return mDal.ExecuteNonQuery(vComm);
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 更新以列为基础的内容 - 支持批量
        /// </summary>
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                var vWheres = new List<SqlWhere>();

                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // One ID uses an equality condition; several use a containment condition. For
                    // example, [5] matches ID = 5, while [5, 7] matches either ID in a single
                    // statement.
                    if (aIndexs.Count == 1)//单个处理
                    {
                        var vWhere = mDal.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, "ID", aIndexs[0]);
                        vWheres.Add(vWhere);
                    }
                    else//多个
                    {
                        var vWhere = mDal.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "ID", aIndexs);
                        vWheres.Add(vWhere);
                    }
                }
                else
                {
                    // Returning 0 here, before any command is built, keeps an empty request apart
                    // from the -1 reported on failure.
                    return 0;
                }

                var vComm = mDal.GetUpdateCommand(aConn, vWheres, new string[] { aValueColumn });
                mDal.SetParameter(vComm, aValueColumn, aValue);
                return mDal.ExecuteNonQuery(vComm);
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return -1;
            }
        }

        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                var vWheres = new List<SqlWhere>();
                // Same as the list overload with one ID, but with no empty check, so the update
                // always executes against that single ID.
                var vWhere = mDal.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, "ID", aIndex);
                vWheres.Add(vWhere);
                var vComm = mDal.GetUpdateCommand(aConn, vWheres, new string[] { aValueColumn });
                mDal.SetParameter(vComm, aValueColumn, aValue);
                return mDal.ExecuteNonQuery(vComm);
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return -1;
            }
        }
        #endregion

        #region Select

        #region  根据主键获得信息类
        /// <summary>
        /// 获得
        /// </summary>
        public static MPCCrownCommonKeyRpt GetByIndex(DbConnection aConn, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                //条件
                var vWheres = new List<SqlWhere>();
                var vWhere = mDal.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, "ID", aID);
                vWheres.Add(vWhere);

                var vResList = new List<MPCCrownCommonKeyRpt>();
                // No sorting or grouping is passed; aColumns limits the selected columns, and the
                // same array is later handed to ReaderToModel so only those fields are filled.
                var vComm = mDal.GetSelectCommand(aConn, vWheres, null, null, aColumns);
                using (var vReader = mDal.ExecuteReader(vComm))
                {
                    if (vReader != null)
                    {
                        while (vReader.Read())
                        {
                            var vModel = new MPCCrownCommonKeyRpt();
                            ReaderToModel(vReader, vModel, aColumns);
                            vResList.Add(vModel); 
                            // The break stops after the first row, so at most one model is built
                            // even if several rows share the ID.
                            break;
                        }
                    }
                }
                if (vResList.Count > 0)
                {
                    return vResList[0];
                }
                // Null is returned both when no row matches and, from the catch below, when an
                // exception occurs, so callers cannot tell the two apart.
                return null;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return null;
            }
        }
        #endregion

        #region 数目
        /// <summary>
        /// 获得合适的项 - 数目
        /// </summary>
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The only selected column is the literal expression Count(1), so the scalar
                // result is the number of rows matching aWheres.
                var vComm = mDal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn() { ColumnName = "Count(1)" });
                return mDal.ExecuteScalar(vComm).ToInt();
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                // Failure also yields 0, the same value as a query that matches no rows.
                return 0;
            }
        }
        #endregion

        #region 获取实例类标
        /// <summary>
        /// 获得列表
        /// </summary>
        public static List<MPCCrownCommonKeyRpt> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                var vResList = new List<MPCCrownCommonKeyRpt>();
                var vComm = mDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (var vReader = mDal.ExecuteReader(vComm))
                {
                    if (vReader != null)
                    {
                        while (vReader.Read())
                        {
                            var vModel = new MPCCrownCommonKeyRpt();
                            // ReaderToModel catches and logs its own exceptions, so a row that
                            // fails to map is still added to the list with only some fields set.
                            ReaderToModel(vReader, vModel, aColumns);
                            vResList.Add(vModel);
                        }
                    }
                }
                // No matching rows give an empty list; null is returned only from the catch below.
                return vResList;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return null;
            }
        }
        #endregion

        #region 获取个别值

        /// <summary>
        /// 获得
        /// </summary>
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                var vComm = mDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The raw scalar object is returned without conversion; null is also returned from
                // the catch on failure.
                return mDal.ExecuteScalar(vComm);
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return null;
            }
        }
        #endregion

        #region 获取数据回调办法
        /// <summary>
        /// 获得数据回调
        /// </summary>
        public static void GetDataReader(DbConnection aConn,List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, Domain.SQL.Model.IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                var vComm = mDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (var vReader = mDal.ExecuteReader(vComm))
                {
                    if (vReader != null)
                    {
                        // The reader is disposed as soon as the callback returns, so the callback
                        // must consume every row it needs before returning and must not keep the
                        // reader.
                        aCallback(vReader);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside the callback are caught and logged here too, so the
                // caller is not told that processing stopped early.
                Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 获得数据回调
        /// </summary>
        public static void GetDataReader(DbCommand _Comm, Domain.SQL.Model.IDbDataReaderCallBack aCallback)
        {
            try
            {
                // The command is supplied and owned by the caller; only the reader it produces is
                // disposed here.
                using (var vReader = mDal.ExecuteReader(_Comm))
                {
                    if (vReader != null)
                    {
                        aCallback(vReader);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }

         

        #endregion

        #region 读取为模型
        /// <summary>
        ///  读取为模型
        /// </summary>
        public static void ReaderToModel(DbDataReader aReader, MPCCrownCommonKeyRpt aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // A null target returns before anything is read, so the reader's position is not
                // changed.
                if (aTargetModel == null)
                {
                    return;
                }
                // With no column list, all eight columns are read by name, so the row must contain
                // every one of them or the indexer throws and mapping stops partway.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SqlSetID(aReader["ID"]);
                    aTargetModel.SqlSetClick(aReader["Click"]);
                    aTargetModel.SqlSetImpression(aReader["Impression"]);
                    aTargetModel.SqlSetCost(aReader["Cost"]);
                    aTargetModel.SqlSetCpc(aReader["Cpc"]);
                    aTargetModel.SqlSetCtr(aReader["Ctr"]);
                    aTargetModel.SqlSetReportDate(aReader["ReportDate"]);
                    aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
                }
                else
                {
                    foreach (var vColumn in aColumns)
                    {
                        object vValue = null;
            
                        // The value is read before the switch, so a requested name that is missing
                        // from the row throws even if it is not one of the eight handled names.
                        vValue = aReader[vColumn.ColumnName];
                        // Matching is exact and case-sensitive; a name such as "id" or "Count(1)"
                        // is read but falls through without setting any field.
                        switch (vColumn.ColumnName)
                        {
                            case "ID": aTargetModel.SqlSetID(vValue); break;
                            case "Click": aTargetModel.SqlSetClick(vValue); break;
                            case "Impression": aTargetModel.SqlSetImpression(vValue); break;
                            case "Cost": aTargetModel.SqlSetCost(vValue); break;
                            case "Cpc": aTargetModel.SqlSetCpc(vValue); break;
                            case "Ctr": aTargetModel.SqlSetCtr(vValue); break;
                            case "ReportDate": aTargetModel.SqlSetReportDate(vValue); break;
                            case "LastUpdateTime": aTargetModel.SqlSetLastUpdateTime(vValue); break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Fields assigned before the exception keep their values, leaving the model partly
                // filled.
                Log.Print.Error(ex);
            }
        }
        #endregion

        #endregion





        #region 数据编辑

        #region 添加模板
        /// <summary>
        /// 添加默认
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aKey"></param>
        public static void SetAddDefaultBase(Domain.Common.DBKey aKey, MPCCrownCommonKeyRpt aSource)
        {
            try
            {
                // A null source is left alone without error.
                if (aSource != null)
                {

                    aSource.ID = 0;
                    aSource.Click = 0;
                    aSource.Impression = 0;
                    aSource.Cost = 0d;
                    aSource.Cpc = 0d;
                    aSource.Ctr = 0d;
                    // Both dates get the current local time from two separate reads, so they may
                    // differ by a few ticks.
                    aSource.ReportDate = System.DateTime.Now;
                    aSource.LastUpdateTime = System.DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }
        #endregion

        #region 编辑
        /// <summary>
        /// 编辑
        /// </summary>
        public static void Edit(MPCCrownCommonKeyRpt aSource, MPCCrownCommonKeyRpt aValue, params string[] aValueColumns)
        {
            try
            {
                // If either model is null nothing is copied; a null column array makes the foreach
                // throw, which the catch below logs.
                if (aSource != null && aValue != null)
                {
                    foreach (var vColumn in aValueColumns)
                    {
                        // Only the listed columns are copied from aValue to aSource, in the order
                        // given; unknown or differently cased names are skipped, and a repeated
                        // name copies the same value again.
                        switch (vColumn)
                        {
                            case "ID": aSource.ID = aValue.ID; break;
                            case "Click": aSource.Click = aValue.Click; break;
                            case "Impression": aSource.Impression = aValue.Impression; break;
                            case "Cost": aSource.Cost = aValue.Cost; break;
                            case "Cpc": aSource.Cpc = aValue.Cpc; break;
                            case "Ctr": aSource.Ctr = aValue.Ctr; break;
                            case "ReportDate": aSource.ReportDate = aValue.ReportDate; break;
                            case "LastUpdateTime": aSource.LastUpdateTime = aValue.LastUpdateTime; break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }
        #endregion

        #endregion


        #region 数据备份恢复

        /// <summary>
        /// 更新备份
        /// </summary>
        public static void UpdateBak(MPCCrownCommonKeyRpt aSource)
        {
            try
            {
                 
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 还原备份
        /// </summary>
        public static void RestoreBak(MPCCrownCommonKeyRpt aSource)
        {
            try
            {
                 
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }
        #endregion

		#endregion
		
	}
}

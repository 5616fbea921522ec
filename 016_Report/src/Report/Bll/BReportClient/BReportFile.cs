/*
 * Reads and writes report-file records for the database chosen by a DBKey. Each method first gets
 * a connection from GetConn, then asks the shared mDal object to build a command, binds values
 * from MReportFile models or plain values, and runs the command. Write methods return a row count,
 * or -1 after logging an exception. Query methods turn each result row into a model through
 * ReaderToModel, and on an exception most of them log it and return null. Edit and SetAddDefault
 * work only on models in memory and never touch the database.
 */
using Report.Bll.BLLManager;
using Report.Bll.Log;
using Report.DataInterface.ReportDB.Local;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.MReportClient;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace Report.Bll.BReportClient
{
    /// <summary>
    /// 报表文件 业务逻辑层
    /// </summary>
    public class BReportFile
    {
        /// <summary>
        /// DAL接口
        /// </summary>
        static IReportFile mDal = BLLFactory.ReportFile;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DbConnection GetConn(DBKey aKey)
        {
            return BLLFactory.DBManager.DbCon.GetConn(aKey);
        }

        #region - 增 插入、曾加 -
        /// <summary>
        /// 增加对象，如果同一个主键的对象存在的时候始终会抛异常
        /// 有一些数据库在比如多个Null时候也会抛异常
        /// 异常异常异常！！！
        /// 慎重使用
        /// </summary>
        /// <param name="aList"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DBKey aKey, List<MReportFile> aList)
        {
            // The insert command is built once before the loop. SetParameter then overwrites its
            // parameters for each model before each run. For example, three models that each
            // insert one row return 3, and an empty list returns 0 without running the command. If
            // any model throws, the exception is logged and -1 is returned, so the count gathered
            // so far is lost.
            try
            {
                int lAffected = 0;
                DbConnection lConn = GetConn(aKey);
                DbCommand lComm = mDal.GetInsertCommand(lConn);
                foreach (MReportFile lTargetModel in aList)
                {
                    mDal.SetParameter(lComm, lTargetModel);
                    int lAff = mDal.ExecuteNonQuery(lComm);
                    lAffected = lAffected + lAff;
                }
                return lAffected;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        #endregion

        #region - 增 替换、覆盖、替代 -
        /// <summary>
        /// 增加对象，如果同一个主键的对象存在的时候会替代掉原来主键的对象
        /// 慎重使用，因为可能会误操作删除信息
        /// </summary>
        /// <param name="aList"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DBKey aKey, List<MReportFile> aList)
        {
            // Works like Insert but uses the command from GetReplaceCommand, so a model whose key
            // already exists takes the place of the stored row. The counting, the empty-list
            // result of 0 and the -1 on failure are the same as in Insert.
            try
            {
                int lAffected = 0;
                DbConnection lConn = GetConn(aKey);
                DbCommand lComm = mDal.GetReplaceCommand(lConn);
                foreach (MReportFile lTargetModel in aList)
                {
                    mDal.SetParameter(lComm, lTargetModel);
                    int lAff = mDal.ExecuteNonQuery(lComm);
                    lAffected = lAffected + lAff;
                }
                return lAffected;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }
        #endregion

        #region - 删 -
        /// <summary>
        /// 删除对象
        /// </summary>
        /// <param name="aWheres"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DBKey aKey, List<SqlWhere> aWheres)
        {
            // The conditions in aWheres are built into the command once, and the command runs a
            // single time. The result is the number of rows the database reports as deleted, or -1
            // if building or running the command throws.
            try
            {
                DbConnection lConn = GetConn(aKey);
                DbCommand lComm = mDal.GetDeleteCommand(lConn, aWheres); ;
                return mDal.ExecuteNonQuery(lComm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        #endregion

        #region - 改 -
        /// <summary>
        /// 修改对象
        /// </summary>
        /// <param name="aValue">修改值</param>
        /// <param name="aWheres">查询条件</param>
        /// <param name="aValueColumns">修改值的列</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, List<MReportFile> aValueList, params string[] aValueColumns)
        {
            // The where conditions and the list of columns are fixed when the command is built.
            // Each model then binds only those columns before its own run, so every model is
            // written to the same matching rows. The counts are added up: two models that each
            // match three rows return 6.
            try
            {
                int lAffected = 0;
                DbConnection lConn = GetConn(aKey);
                // aValueColumns both chooses the SET columns here and limits which model
                // properties SetParameter binds below. The two calls must get the same array.
                DbCommand lComm = mDal.GetUpdateCommand(lConn, aWheres, aValueColumns);
                foreach (MReportFile lTargetModel in aValueList)
                {
                    mDal.SetParameter(lComm, lTargetModel, aValueColumns);
                    int lAff = mDal.ExecuteNonQuery(lComm);
                    lAffected = lAffected + lAff;
                }
                return lAffected;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 修改对象
        /// </summary>
        /// <param name="aValue">修改值</param>
        /// <param name="aWheres">查询条件</param>
        /// <param name="aValueColumn">修改值的列</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            // Updates one column to one raw value. The column name is wrapped in a one-element
            // array so that the general GetUpdateCommand can be used. SetParameter then binds
            // aValue by that column name.
            try
            {
                DbConnection lConn = GetConn(aKey);
                DbCommand lComm = mDal.GetUpdateCommand(lConn, aWheres, new string[] { aValueColumn });
                mDal.SetParameter(lComm, aValueColumn, aValue);
                return mDal.ExecuteNonQuery(lComm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 修改对象
        /// </summary>
        /// <param name="aValue">修改值</param>
        /// <param name="aValueColumn">修改值的列</param>
        /// <param name="aIndexs"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, List<string> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // Builds the FILEUUID condition from the id list. A list of one, such as ["a"],
                // becomes an equality test through GetWhereEqual. A longer list, such as
                // ["a","b"], is passed whole to GetWhereContain.
                List<SqlWhere> lWheres = new List<SqlWhere>();
                // A null or empty index list matches no record, so nothing is updated.
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere lWhere = mDal.GetWhereEqual(ESqlConnectionSign.And, MReportFile.FILEUUID, aIndexs[0]);
                        lWheres.Add(lWhere);
                    }
                    else
                    {
                        SqlWhere lWhere = mDal.GetWhereContain(ESqlConnectionSign.And, MReportFile.FILEUUID, aIndexs);
                        lWheres.Add(lWhere);
                    }
                }
                else
                {
                    return 0;
                }
                // A connection is requested only after the condition list is known to be
                // non-empty, so an early return of 0 never touches the database.
                DbConnection lConn = GetConn(aKey);
                DbCommand lComm = mDal.GetUpdateCommand(lConn, lWheres, new string[] { aValueColumn });
                mDal.SetParameter(lComm, aValueColumn, aValue);
                return mDal.ExecuteNonQuery(lComm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 修改对象
        /// </summary>
        /// <param name="aValue">修改值</param>
        /// <param name="aValueColumn">修改值的列</param>
        /// <param name="aIndex">索引</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, string aIndex, object aValue, string aValueColumn)
        {
            try
            {
                // Unlike the list overload, this one does not check aIndex. Whatever value it
                // holds, null included, goes straight into the FILEUUID equality condition.
                List<SqlWhere> lWheres = new List<SqlWhere>();
                SqlWhere lWhere = mDal.GetWhereEqual(ESqlConnectionSign.And, MReportFile.FILEUUID, aIndex);
                lWheres.Add(lWhere);
                DbConnection lConn = GetConn(aKey);
                DbCommand lComm = mDal.GetUpdateCommand(lConn, lWheres, new string[] { aValueColumn });
                mDal.SetParameter(lComm, aValueColumn, aValue);
                return mDal.ExecuteNonQuery(lComm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        #endregion

        #region - 查 -
        #region 索引查询
        /// <summary>
        /// 索引查询
        /// </summary>
        /// <param name="aFileUuid">文件唯一id</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MReportFile GetByIndex(DBKey aKey, string aFileUuid, params SqlColumn[] aColumns)
        {
            // Looks up one record by FILEUUID. The same aColumns array goes to the select command
            // and to ReaderToModel, so only the requested columns are fetched and mapped. When
            // aColumns is empty, every column is mapped.
            try
            {
                List<SqlWhere> lWheres = new List<SqlWhere>();
                SqlWhere lWhere = mDal.GetWhereEqual(ESqlConnectionSign.And, MReportFile.FILEUUID, aFileUuid);
                lWheres.Add(lWhere);
                List<MReportFile> lList = new List<MReportFile>();
                DbConnection lConn = GetConn(aKey);
                // No sorts or groups are passed, so which row comes first when several share the
                // id depends on the database.
                DbCommand lComm = mDal.GetSelectCommand(lConn, lWheres, null, null, aColumns);
                using (DbDataReader lReader = mDal.ExecuteReader(lComm))
                {
                    // A null reader is treated as no rows, and the method ends up returning null.
                    if (lReader != null)
                    {
                        while (lReader.Read())
                        {
                            MReportFile lTargetModel = new MReportFile();
                            ReaderToModel(lReader, lTargetModel, aColumns);
                            lList.Add(lTargetModel);
                            // The loop stops after the first row, so at most one model is built
                            // however many rows match.
                            break;
                        }
                    }
                }

                // Null is returned both when no row matches and, in the catch below, when an
                // exception occurs. A caller cannot tell these two cases apart from the result.
                if (lList.Count == 0)
                {
                    return null;
                }
                else
                {
                    return lList[0];
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        #endregion
        #region 通用查询


        /// <summary>
        /// 数据列查询，可以查询更多列，之前的索引查询默认查询全部数据列，效率一般
        /// </summary>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns">列名</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MReportFile> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Runs a select with the given conditions, sorts, groups and columns, and maps every
            // row through ReaderToModel. When nothing matches, the result is an empty list. After
            // a logged exception it is null, so callers should check for null before using the
            // list.
            try
            {
                List<MReportFile> lList = new List<MReportFile>();
                DbConnection lConn = GetConn(aKey);
                DbCommand lComm = mDal.GetSelectCommand(lConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader lReader = mDal.ExecuteReader(lComm))
                {
                    if (lReader != null)
                    {
                        while (lReader.Read())
                        {
                            MReportFile lTargetModel = new MReportFile();
                            ReaderToModel(lReader, lTargetModel, aColumns);
                            lList.Add(lTargetModel);
                        }
                    }
                }
                return lList;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        #endregion
        #region 分布式查询
        /// <summary>
        /// 分布式查询
        /// </summary>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Builds the same select as GetList but returns only what mDal.ExecuteScalar gives for
            // it. Useful with an aggregate column. A null result can also mean an exception was
            // logged.
            try
            {
                DbConnection lConn = GetConn(aKey);
                DbCommand lComm = mDal.GetSelectCommand(lConn, aWheres, aSorts, aGroups, aColumns);
                return mDal.ExecuteScalar(lComm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 仅供Bll层部分特殊功能使用
        /// </summary>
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
                // Hands the open reader to aCallback, which must read everything it needs before
                // it returns. The using block disposes the reader as soon as the callback
                // finishes. An exception thrown inside the callback is caught and logged here, and
                // the caller is not told.
                DbConnection lConn = GetConn(aKey);
                DbCommand lComm = mDal.GetSelectCommand(lConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader lReader = mDal.ExecuteReader(lComm))
                {
                    if (lReader != null)
                    {
                        aCallback(lReader);
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 仅供Bll层部分特殊功能使用
        /// </summary>
        /// <param name="_Comm"></param>
        /// <param name="aCallback"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            // The caller builds and owns the command and its connection. This overload only runs
            // the command, passes the reader to aCallback and disposes the reader. Null readers
            // and exceptions are handled as in the other overload.
            try
            {
                using (DbDataReader lReader = mDal.ExecuteReader(_Comm))
                {
                    if (lReader != null)
                    {
                        aCallback(lReader);
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }
        #endregion
        #region 核心方法
        /// <summary>
        /// 将阅读对象解析到目标业务模型，如果目标模型为NULL则宣布失败
        /// 如果没有指定列则使用默认方式
        /// 如果指定列但目标模型不包含该列名则失败
        /// </summary>
        /// <param name="aReader">阅读对象</param>
        /// <param name="aTargetModel">目标业务模型</param>
        /// <param name="aColumns">指定的列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MReportFile aTargetModel, params SqlColumn[] aColumns)
        {
            // Fills aTargetModel from the current row of aReader, which must already be positioned
            // by Read. Each setter receives the raw column value as an object, and any conversion
            // happens inside MReportFile. Any exception is logged and not rethrown, so a model can
            // come back partly filled.
            try
            {
                if (aTargetModel == null)
                {
                    return;
                }

                // With no column list, all fourteen known columns are read by name. If the result
                // set lacks any of them, that read throws, the catch logs it, and the remaining
                // setters are skipped.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SetFileUuid(aReader[MReportFile.FILEUUID]);

                    aTargetModel.SetAccountID(aReader[MReportFile.ACCOUNTID]);

                    aTargetModel.SetAccountName(aReader[MReportFile.ACCOUNTNAME]);

                    aTargetModel.SetReportStartDate(aReader[MReportFile.REPORTSTARTDATE]);

                    aTargetModel.SetReportEndDate(aReader[MReportFile.REPORTENDDATE]);

                    aTargetModel.SetReportType(aReader[MReportFile.REPORTTYPE]);

                    aTargetModel.SetReportDetails(aReader[MReportFile.REPORTDETAILS]);

                    aTargetModel.SetFileName(aReader[MReportFile.FILENAME]);

                    aTargetModel.SetFileExtension(aReader[MReportFile.FILEEXTENSION]);

                    aTargetModel.SetFileCreateTime(aReader[MReportFile.FILECREATETIME]);

                    aTargetModel.SetFileStatus(aReader[MReportFile.FILESTATUS]);

                    aTargetModel.SetFileSendTime(aReader[MReportFile.FILESENDTIME]);

                    aTargetModel.SetFileSendDetails(aReader[MReportFile.FILESENDDETAILS]);

                    aTargetModel.SetRemark(aReader[MReportFile.REMARK]);

                }
                else
                {

                    // Each requested column is read from the reader before the switch. A name that
                    // is not in the result set throws even when no case would use it. A name that
                    // matches no case is read and then ignored.
                    foreach (var item in aColumns)
                    {
                        object lObj = null;
                        lObj = aReader[item.ColumnName];

                        // The case labels are MReportFile constants, so they must be compile-time
                        // constant strings. A matching name chooses the one setter for that
                        // column.
                        switch (item.ColumnName)
                        {
                            //在这里转换数据
                            case MReportFile.FILEUUID:
                                {
                                    aTargetModel.SetFileUuid(lObj);
                                    break;
                                }

                            case MReportFile.ACCOUNTID:
                                {
                                    aTargetModel.SetAccountID(lObj);
                                    break;
                                }

                            case MReportFile.ACCOUNTNAME:
                                {
                                    aTargetModel.SetAccountName(lObj);
                                    break;
                                }

                            case MReportFile.REPORTSTARTDATE:
                                {
                                    aTargetModel.SetReportStartDate(lObj);
                                    break;
                                }

                            case MReportFile.REPORTENDDATE:
                                {
                                    aTargetModel.SetReportEndDate(lObj);
                                    break;
                                }

                            case MReportFile.REPORTTYPE:
                                {
                                    aTargetModel.SetReportType(lObj);
                                    break;
                                }

                            case MReportFile.REPORTDETAILS:
                                {
                                    aTargetModel.SetReportDetails(lObj);
                                    break;
                                }

                            case MReportFile.FILENAME:
                                {
                                    aTargetModel.SetFileName(lObj);
                                    break;
                                }

                            case MReportFile.FILEEXTENSION:
                                {
                                    aTargetModel.SetFileExtension(lObj);
                                    break;
                                }

                            case MReportFile.FILECREATETIME:
                                {
                                    aTargetModel.SetFileCreateTime(lObj);
                                    break;
                                }

                            case MReportFile.FILESTATUS:
                                {
                                    aTargetModel.SetFileStatus(lObj);
                                    break;
                                }

                            case MReportFile.FILESENDTIME:
                                {
                                    aTargetModel.SetFileSendTime(lObj);
                                    break;
                                }

                            case MReportFile.FILESENDDETAILS:
                                {
                                    aTargetModel.SetFileSendDetails(lObj);
                                    break;
                                }

                            case MReportFile.REMARK:
                                {
                                    aTargetModel.SetRemark(lObj);
                                    break;
                                }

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

        #region - 实体类的方法 -
        /// <summary>
        /// 设置业务对象的初始化值
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MReportFile aSource)
        {
            // Resets all fourteen properties to empty strings, zeros or the current time.
            // DateTime.Now is read separately for each of the four date fields, so their values
            // can differ slightly. A null aSource is ignored.
            try
            {
                if (aSource != null)
                {
                    aSource.FileUuid = string.Empty;
                    aSource.AccountID = 0;
                    aSource.AccountName = string.Empty;
                    aSource.ReportStartDate = DateTime.Now;
                    aSource.ReportEndDate = DateTime.Now;
                    aSource.ReportType = 0;
                    aSource.ReportDetails = string.Empty;
                    aSource.FileName = string.Empty;
                    aSource.FileExtension = string.Empty;
                    aSource.FileCreateTime = DateTime.Now;
                    aSource.FileStatus = 0;
                    aSource.FileSendTime = DateTime.Now;
                    aSource.FileSendDetails = string.Empty;
                    aSource.Remark = string.Empty;
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumns"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MReportFile aSource, MReportFile aValue, params string[] aValueColumns)
        {
            // Copies only the properties named in aValueColumns from aValue to aSource, using the
            // same column constants as ReaderToModel. For example, passing FILENAME and FILESTATUS
            // changes just those two properties. Names that match no case are skipped. A null
            // column array makes the foreach throw, and that exception is caught and logged here.
            try
            {
                if (aSource != null && aValue != null)
                {
                    foreach (var item in aValueColumns)
                    {
                        switch (item)
                        {
                            //在这里转换数据
                            case MReportFile.FILEUUID:
                                {
                                    aSource.FileUuid = aValue.FileUuid;
                                    break;
                                }

                            case MReportFile.ACCOUNTID:
                                {
                                    aSource.AccountID = aValue.AccountID;
                                    break;
                                }

                            case MReportFile.ACCOUNTNAME:
                                {
                                    aSource.AccountName = aValue.AccountName;
                                    break;
                                }

                            case MReportFile.REPORTSTARTDATE:
                                {
                                    aSource.ReportStartDate = aValue.ReportStartDate;
                                    break;
                                }

                            case MReportFile.REPORTENDDATE:
                                {
                                    aSource.ReportEndDate = aValue.ReportEndDate;
                                    break;
                                }

                            case MReportFile.REPORTTYPE:
                                {
                                    aSource.ReportType = aValue.ReportType;
                                    break;
                                }

                            case MReportFile.REPORTDETAILS:
                                {
                                    aSource.ReportDetails = aValue.ReportDetails;
                                    break;
                                }

                            case MReportFile.FILENAME:
                                {
                                    aSource.FileName = aValue.FileName;
                                    break;
                                }

                            case MReportFile.FILEEXTENSION:
                                {
                                    aSource.FileExtension = aValue.FileExtension;
                                    break;
                                }

                            case MReportFile.FILECREATETIME:
                                {
                                    aSource.FileCreateTime = aValue.FileCreateTime;
                                    break;
                                }

                            case MReportFile.FILESTATUS:
                                {
                                    aSource.FileStatus = aValue.FileStatus;
                                    break;
                                }

                            case MReportFile.FILESENDTIME:
                                {
                                    aSource.FileSendTime = aValue.FileSendTime;
                                    break;
                                }

                            case MReportFile.FILESENDDETAILS:
                                {
                                    aSource.FileSendDetails = aValue.FileSendDetails;
                                    break;
                                }

                            case MReportFile.REMARK:
                                {
                                    aSource.Remark = aValue.Remark;
                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 更新备份
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MReportFile aSource)
        {
            try
            {

            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 恢复备份
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MReportFile aSource)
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

        /// <summary>
        /// 删除文件数据记录
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="fileUid"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DeleteByUid(DBKey aKey, string fileUid)
        {
            try
            {
                // Builds the FILEUUID equality condition directly as a SqlWhere instead of through
                // mDal.GetWhereEqual, then hands it to Delete.
                List<SqlWhere> lWheres = new List<SqlWhere>();
                SqlWhere fileWhere = new SqlWhere
                {
                    ColumnName = MReportFile.FILEUUID,
                    Connection = ESqlConnectionSign.And,
                    Search = ESqlSearchSign.Equal,
                    Value = fileUid
                };
                lWheres.Add(fileWhere);
                // Only a positive count counts as success. Delete returns 0 when nothing matched
                // and -1 when it failed, and both become false.
                if (BReportFile.Delete(aKey, lWheres) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {
                // An exception here returns false without logging. Delete already logs its own
                // failures before returning -1.
                return false;
            }

        }

        /// <summary>
        /// 根据过滤条件过滤结果
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MReportFile> GetReportFile(DBKey aKey, ReportFileFilter filter)
        {
            try
            {
                // A null key returns null at once, and a null filter falls back to GetList with no
                // conditions, sorts or groups. Otherwise, the filter's device type, report type
                // and date range go into GetSelectFullCommand. Unlike the other queries,
                // exceptions are rethrown to the caller with their stack trace intact, not logged.
                List<MReportFile> lList = new List<MReportFile>();
                if (aKey is null)//认为没有错误，不返回数据
                {
                    return null;
                }

                if (filter is null)//认为不过滤
                {
                    return GetList(aKey, null, null, null);
                }
                // Gets the connection the same way GetConn does, but without going through that
                // helper.
                DbConnection lConn = BLLFactory.DBManager.DbCon.GetConn(aKey);
                DbCommand lComm = mDal.GetSelectFullCommand(lConn,
                                                            filter.DeviceType,
                                                            filter.ReportType,
                                                            filter.StartDate,
                                                            filter.EndDate,
                                                            aWheres: null,
                                                            aSorts: default,
                                                            aGroups: null);
                using (DbDataReader lReader = mDal.ExecuteReader(lComm))
                {
                    if (lReader != null)
                    {
                        while (lReader.Read())
                        {
                            MReportFile lTargetModel = new MReportFile();
                            // Passing null as the params array leaves aColumns null, so
                            // ReaderToModel takes its branch that maps all columns.
                            ReaderToModel(lReader, lTargetModel, null);
                            lList.Add(lTargetModel);
                        }
                    }
                }
                return lList;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}

/*
 * Wraps a data-access object for conversion report rows (MConvRpt) in static business methods that
 * build a DbCommand, bind model values, run it and hand back counts, models or raw values. The
 * static constructor takes the data object from DalFactory once, and every method shares it, so no
 * other setup is needed before a call. Callers supply and own the connection. Read paths turn each
 * row into a model through ReaderToModel, which reads either the full fixed column set or only the
 * columns asked for. Every method catches its own exceptions, logs them, and returns a sentinel:
 * -1 for writes, null for lookups and lists, 0 for counts.
 */
using Editor.DalInterface.EditorDB;
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Editor.Domain.SQL.Enum;
using Editor.BLL.Factory;
using System.Runtime.CompilerServices;
using Editor.Domain.Common;
using System.Windows.Documents;
using System.Drawing.Imaging;
using System.Windows;
using Editor.Domain.EditorDB;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 用表名作为业务逻辑类名
    /// </summary>
    public class BConvRpt
    {
        /// <summary>
        /// 本表的数据接口
        /// </summary>
        static Editor.DalInterface.EditorReport.IConvRpt _Data = null;

        /// <summary>
        /// 静态构造
        /// </summary>
        static BConvRpt()
        {
            // Runs once, before the first use of any static member, so every method below sees the
            // same data object; if this call throws, the type fails to initialize and all later
            // calls to the class fail too.
            _Data = DalFactory.EditorDB.ConvRpt;
        }

        /// <summary>
        /// 插入数据列表
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aList">数据源列表</param>
        /// <returns>返回总共插入的数据条数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MConvRpt> aList)
        {
            // One try covers the whole batch, so a failure on, say, the third model returns -1
            // even though the first two rows were already written; nothing in this method rolls
            // those back.
            try
            {
                int _Sum = 0;

                // The insert command is built once and reused; SetParameter re-binds it for each
                // model before execution. Three models that each insert one row give a sum of 3.
                DbCommand _Comm = _Data.GetInsertCommand(aConn);
                // An empty list skips the loop and returns 0; a null list throws inside the try
                // and comes back as -1.
                foreach (MConvRpt _Model in aList)
                {
                    _Data.SetParameter(_Comm, _Model);
                    int _Result = _Data.ExecuteNonQuery(_Comm);
                    _Sum += _Result;
                }
                return _Sum;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

                return -1;
            }
        }

        /// <summary>
        /// 替代（而不是覆盖）数据列表
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aList">数据源列表</param>
        /// <returns>返回总共插入的数据条数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MConvRpt> aList)
        {
            try
            {
                int _Sum = 0;

                // Same pattern as Insert but with the replace command: built once, re-bound per
                // model, and the per-row results are added into one total.
                DbCommand _Comm = _Data.GetReplaceCommand(aConn);
                foreach (MConvRpt _Model in aList)
                {
                    _Data.SetParameter(_Comm, _Model);
                    int _Result = _Data.ExecuteNonQuery(_Comm);
                    _Sum += _Result;
                }
                return _Sum;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

                return -1;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件设置，发起人确保条件负荷设计规范</param>
        /// <returns>返回操作行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The conditions go to the command builder unchanged, so the delete touches
                // whatever rows they match; the affected row count is returned, or -1 on any
                // exception.
                DbCommand _Comm = _Data.GetDeleteCommand(aConn, aWheres);
                return _Data.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

                return -1;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件设置，发起人确保条件负荷设计规范</param>
        /// <param name="aValueList">列集</param>
        /// <param name="aValueColumns">类本身ModelColumnDescription.ID为0的，返回所有！</param>
        /// <returns>返回操作行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(
            DbConnection aConn,
            List<SqlWhere> aWheres,
            List<MConvRpt> aValueList,
            params string[] aValueColumns)
        {
            try
            {
                int _Sum = 0;
                // The column names shape the command once, and the same names are passed to
                // SetParameter below so the bound values line up with that column set. The where
                // list is fixed into the command, so every model in the loop runs against the same
                // conditions.
                DbCommand _Comm = _Data.GetUpdateCommand(aConn, aWheres, aValueColumns);
                // The result is the sum of rows affected across all models; an empty value list
                // returns 0 without executing anything.
                foreach (MConvRpt _Model in aValueList)
                {
                    _Data.SetParameter(_Comm, _Model, aValueColumns);
                    int _Result = _Data.ExecuteNonQuery(_Comm);
                    _Sum += _Result;
                }
                return _Sum;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

                return -1;
            }
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件设置，发起人确保条件负荷设计规范</param>
        /// <param name="aValue">源对象参数</param>
        /// <param name="aValueColumn">源对象字段名</param>
        /// <returns>返回操作行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(
            DbConnection aConn,
            List<SqlWhere> aWheres,
            object aValue,
            string aValueColumn)
        {
            try
            {
                // The single column name both builds the command and binds the value, so the value
                // must fit that column's type.
                DbCommand _Comm = _Data.GetUpdateCommand(aConn, aWheres, aValueColumn);
                _Data.SetParameter(_Comm, aValueColumn, aValue);
                return _Data.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

                return -1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MConvRpt GetByIndex(
            DbConnection aConn,
            long aKeywordID,
            DateTime aReportDate,
            EDeviceType aDeviceType,
            long aIdeaID,
            string aQueryWord,
            params SqlColumn[] aColumns)
        {
            try
            {
                // Matches on five equality conditions joined by And: KeywordID, ReportDate,
                // DeviceType, IdeaID and QueryWord. Sorting and grouping are passed as null.
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere _Where = _Data.GetWhereEqual(ESqlConnectionSign.And, "KeywordID", aKeywordID);
                _Wheres.Add(_Where);
                _Where = _Data.GetWhereEqual(ESqlConnectionSign.And, "ReportDate", aReportDate);
                _Wheres.Add(_Where);
                _Where = _Data.GetWhereEqual(ESqlConnectionSign.And, "DeviceType", aDeviceType);
                _Wheres.Add(_Where);
                _Where = _Data.GetWhereEqual(ESqlConnectionSign.And, "IdeaID", aIdeaID);
                _Wheres.Add(_Where);
                _Where = _Data.GetWhereEqual(ESqlConnectionSign.And, "QueryWord", aQueryWord);
                _Wheres.Add(_Where);

                List<MConvRpt> _List = new List<MConvRpt>();
                // aColumns also go to ReaderToModel below, so the model gets values only for the
                // columns that were selected.
                DbCommand _Comm = _Data.GetSelectCommand(aConn, _Wheres, null, null, aColumns);
                using (DbDataReader _Reader = _Data.ExecuteReader(_Comm))
                {
                    // A null reader leaves the list empty, which ends in a null return.
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            MConvRpt _Model = new MConvRpt();
                            ReaderToModel(_Reader, _Model, aColumns);
                            _List.Add(_Model);
                            // Stops after the first row, so if the five conditions match several
                            // rows only the first one the reader returns is used.
                            break;
                        }
                    }
                }
                // Null means either no matching row or a logged exception; the return value alone
                // does not tell these apart.
                if (_List.Count != 0)
                {
                    return _List[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

                return null;
            }
        }

        /// <summary>
        /// 获取某个条件的记录的总数
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件设置，发起人确保条件负荷设计规范</param>
        /// <returns>返回记录的总数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // Asks for one column whose name is the literal expression Count(*), so the scalar
                // read below is the row count for the given conditions.
                DbCommand _Comm = _Data.GetSelectCommand(
                    aConn,
                    aWheres,
                    null,
                    null,
                    new SqlColumn { ColumnName = "Count(*)" });

                return _Data.ExecuteScalar(_Comm).ToInt();
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

                // Failure also yields 0, the same value as a count with no matching rows.
                return 0;
            }
        }

        /// <summary>
        /// 返回列集合
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件设置，发起人确保条件负荷设计规范</param>
        /// <param name="aSorts">排序设置，发起人确保排序负荷设计规范</param>
        /// <param name="aGroups">分组设置，发起人确保分组负荷设计规范</param>
        /// <param name="aColumns">为空，返回所有列；与IDEA配置列不匹配则会导致索引越界异常</param>
        /// <returns>返回列集合</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MConvRpt> GetList(
            DbConnection aConn,
            List<SqlWhere> aWheres,
            List<SqlSort> aSorts,
            List<SqlGroup> aGroups,
            params SqlColumn[] aColumns)
        {
            try
            {
                // No rows, or a null reader, gives an empty list. Only an exception gives null, so
                // callers can tell a failed query from an empty result.
                List<MConvRpt> _List = new List<MConvRpt>();
                DbCommand _Comm = _Data.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader _Reader = _Data.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            MConvRpt _Model = new MConvRpt();
                            // Each row is a new model filled only from the requested columns; with
                            // no columns given, all fifteen fixed columns must be present in the
                            // result.
                            ReaderToModel(_Reader, _Model, aColumns);
                            _List.Add(_Model);
                        }
                    }
                }

                return _List;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

                return null;
            }
        }

        /// <summary>
        /// 返回单个值
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件设置，发起人确保条件负荷设计规范</param>
        /// <param name="aSorts">排序设置，发起人确保排序负荷设计规范</param>
        /// <param name="aGroups">分组设置，发起人确保分组负荷设计规范</param>
        /// <param name="aColumns">为空，返回所有列；与IDEA配置列不匹配则会导致索引越界异常</param>
        /// <returns>返回单个值</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(
            DbConnection aConn,
            List<SqlWhere> aWheres,
            List<SqlSort> aSorts,
            List<SqlGroup> aGroups,
            params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = _Data.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // Returns whatever the data object's ExecuteScalar yields for the built select; on
                // error the logged exception becomes null.
                return _Data.ExecuteScalar(_Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

                return null;
            }
        }
        /// <summary>
        /// 获得数据读取器
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn,
            List<SqlWhere> aWheres,
            List<SqlSort> aSorts,
            List<SqlGroup> aGroups,
            IDbDataReaderCallBack aCallback,
           params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = _Data.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed when the using block ends, so the callback must finish
                // reading before it returns and must not keep the reader. Exceptions thrown inside
                // the callback are caught and logged here too.
                using (DbDataReader _Reader = _Data.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        aCallback(_Reader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获得数据读取器
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(
            DbCommand _Comm,
            IDbDataReaderCallBack aCallback)
        {
            try
            {
                // The caller supplies a ready-made command, so no connection or conditions are
                // needed. The reader is disposed after the callback returns.
                using (DbDataReader _Reader = _Data.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        aCallback(_Reader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        //==========================================================

        /// <summary>
        /// 读取器到模型
        /// 极端场景：Column不包含某些字段
        /// </summary>
        /// <param name="aReader">数据读取器</param>
        /// <param name="aTargetModel">目标模型</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MConvRpt aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // A null target returns with nothing read.
                if (aTargetModel == null) return;
                // With no columns given, all fifteen columns are read by name. If the result lacks
                // any of them, the reader's indexer throws. The exception is logged and the model
                // keeps whatever was set before that point.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SqlSetKeywordID(aReader["KeywordID"]);
                    aTargetModel.SqlSetPlanID(aReader["PlanID"]);
                    aTargetModel.SqlSetGroupID(aReader["GroupID"]);
                    aTargetModel.SqlSetIdeaID(aReader["IdeaID"]);
                    aTargetModel.SqlSetQueryWord(aReader["QueryWord"]);
                    aTargetModel.SqlSetReportDate(aReader["ReportDate"]);
                    aTargetModel.SqlSetDeviceType(aReader["DeviceType"]);
                    aTargetModel.SqlSetConv(aReader["Conv"]);
                    aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
                    aTargetModel.SqlSetReserved1(aReader["Reserved1"]);
                    aTargetModel.SqlSetReserved2(aReader["Reserved2"]);
                    aTargetModel.SqlSetReserved3(aReader["Reserved3"]);
                    aTargetModel.SqlSetReserved4(aReader["Reserved4"]);
                    aTargetModel.SqlSetReserved5(aReader["Reserved5"]);
                    aTargetModel.SqlSetReserved6(aReader["Reserved6"]);
                    return;
                }
                // Each requested column is read from the reader before the switch, so a name
                // missing from the result set throws even when no case handles it. A name present
                // in the result but not listed below is read and then ignored. For example,
                // columns {KeywordID, Conv} set only those two properties and leave the rest as
                // the new model had them.
                foreach (SqlColumn _Column in aColumns)
                {
                    object _Value = null;
                    // Values go to the SqlSet methods as raw reader objects, which may be DBNull;
                    // converting them is left to those setters.
                    _Value = aReader[_Column.ColumnName];
                    switch (_Column.ColumnName)
                    {
                        case "KeywordID":
                            aTargetModel.SqlSetKeywordID(_Value);
                            break;
                        case "PlanID":
                            aTargetModel.SqlSetPlanID(_Value);
                            break;
                        case "GroupID":
                            aTargetModel.SqlSetGroupID(_Value);
                            break;
                        case "IdeaID":
                            aTargetModel.SqlSetIdeaID(_Value);
                            break;
                        case "QueryWord":
                            aTargetModel.SqlSetQueryWord(_Value);
                            break;
                        case "ReportDate":
                            aTargetModel.SqlSetReportDate(_Value);
                            break;
                        case "DeviceType":
                            aTargetModel.SqlSetDeviceType(_Value);
                            break;
                        case "Conv":
                            aTargetModel.SqlSetConv(_Value);
                            break;
                        case "LastUpdateTime":
                            aTargetModel.SqlSetLastUpdateTime(_Value);
                            break;
                        case "Reserved1":
                            aTargetModel.SqlSetReserved1(_Value);
                            break;
                        case "Reserved2":
                            aTargetModel.SqlSetReserved2(_Value);
                            break;
                        case "Reserved3":
                            aTargetModel.SqlSetReserved3(_Value);
                            break;
                        case "Reserved4":
                            aTargetModel.SqlSetReserved4(_Value);
                            break;
                        case "Reserved5":
                            aTargetModel.SqlSetReserved5(_Value);
                            break;
                        case "Reserved6":
                            aTargetModel.SqlSetReserved6(_Value);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 为要添加的数据模型，赋予基本默认值或者系统参数值
        /// </summary>
        /// <param name="aKey">数据库关键字对象</param>
        /// <param name="aSource">源对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MConvRpt aSource)
        {
            try
            {
                // A null model is ignored. PlanID and GroupID are not given defaults here and keep
                // their current values.
                if (aSource != null)
                {
                    aSource.KeywordID = 0;
                    aSource.IdeaID = 0;
                    aSource.QueryWord = string.Empty;
                    // DateTime.Now is read separately for ReportDate and LastUpdateTime, so the
                    // two can differ by a few ticks.
                    aSource.ReportDate = DateTime.Now;
                    aSource.DeviceType = EDeviceType.PC;
                    aSource.Conv = 0;
                    aSource.LastUpdateTime = DateTime.Now;
                    aSource.Reserved1 = 0;
                    aSource.Reserved2 = 0;
                    aSource.Reserved3 = 0;
                    aSource.Reserved4 = 0;
                    aSource.Reserved5 = 0;
                    aSource.Reserved6 = 0;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 编辑
        /// 将值的列的属性值赋值给源对象，其他列不修改
        /// </summary>
        /// <param name="aSource">源对象</param>
        /// <param name="aValue">源对象参数</param>
        /// <param name="aValueColumns">源对象参数的列名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MConvRpt aSource, MConvRpt aValue, params string[] aValueColumns)
        {
            try
            {
                if (aSource == null) return;
                if (aValue == null) return;
                // Only the named properties are copied from aValue to aSource; names not listed in
                // the switch are skipped. With params, a call with no names passes an empty array
                // and changes nothing. An explicit null array throws in the foreach and is logged.
                // For example, Edit(a, b, "Conv", "ReportDate") copies just those two values.
                foreach (string _ColumnName in aValueColumns)
                {
                    switch (_ColumnName)
                    {
                        case "KeywordID":
                            aSource.KeywordID = aValue.KeywordID;
                            break;
                        case "PlanID":
                            aSource.PlanID = aValue.PlanID;
                            break;
                        case "GroupID":
                            aSource.GroupID = aValue.GroupID;
                            break;
                        case "IdeaID":
                            aSource.IdeaID = aValue.IdeaID;
                            break;
                        case "QueryWord":
                            aSource.QueryWord = aValue.QueryWord;
                            break;
                        case "ReportDate":
                            aSource.ReportDate = aValue.ReportDate;
                            break;
                        case "DeviceType":
                            aSource.DeviceType = aValue.DeviceType;
                            break;
                        case "Conv":
                            aSource.Conv = aValue.Conv;
                            break;
                        case "LastUpdateTime":
                            aSource.LastUpdateTime = aValue.LastUpdateTime;
                            break;
                        case "Reserved1":
                            aSource.Reserved1 = aValue.Reserved1;
                            break;
                        case "Reserved2":
                            aSource.Reserved2 = aValue.Reserved2;
                            break;
                        case "Reserved3":
                            aSource.Reserved3 = aValue.Reserved3;
                            break;
                        case "Reserved4":
                            aSource.Reserved4 = aValue.Reserved4;
                            break;
                        case "Reserved5":
                            aSource.Reserved5 = aValue.Reserved5;
                            break;
                        case "Reserved6":
                            aSource.Reserved6 = aValue.Reserved6;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 更新备份
        /// 将源对象属性值备份至还原对象
        /// </summary>
        /// <param name="aSource">源对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MConvRpt aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 还原
        /// 将备份属性值赋值给源对象
        /// </summary>
        /// <param name="aSource">源对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MConvRpt aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        //==========================================================

        /// <summary>
        /// 返回列集合
        /// </summary>
        /// <param name="aKey">数据库关键字对象</param>
        /// <param name="aType">查报告类型,1，公开数据报告，2，计划,3，单元，4，创意,5,关键词</param>
        /// <param name="aStartData">开始日期</param>
        /// <param name="aEndDate">结束日期</param>
        /// <param name="aWheres">条件设置，发起人确保条件负荷设计规范</param>
        /// <param name="aSorts">排序设置，发起人确保排序负荷设计规范</param>
        /// <param name="aGroups">分组设置，发起人确保分组负荷设计规范</param>
        /// <param name="aColumns">为空，返回所有列；与IDEA配置列不匹配则会导致索引越界异常</param>
        /// <returns>返回集合</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MConvRpt> GetList(
            DBKey aKey,
            EDataType aType,
            DateTime aStartData,
            DateTime aEndDate,
            List<SqlWhere> aWheres,
            List<SqlSort> aSorts,
            List<SqlGroup> aGroups,
            params SqlColumn[] aColumns)
        {
            try
            {
                var _List = new List<MConvRpt>();
                // The connection comes from a helper built from the database key, not from the
                // caller.
                DBHelper _Helper = new DBHelper(aKey);

                DbCommand _Comm = null;
                // Only Plan, Group, Keyword and Idea choose a command; any other EDataType leaves
                // _Comm null when it reaches ExecuteReader, and any resulting exception is logged
                // and turned into a null return.
                switch (aType)
                {
                    // Each branch passes the same date range, conditions, sorts, groups and
                    // columns to the builder for that report level.
                    case EDataType.Plan: _Comm = _Data.GetPlanSelectFullCommand(_Helper.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns); break;
                    case EDataType.Group: _Comm = _Data.GetGroupSelectFullCommand(_Helper.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns); break;
                    case EDataType.Keyword: _Comm = _Data.GetKeywordSelectFullCommand(_Helper.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns); break;
                    case EDataType.Idea: _Comm = _Data.GetIdeaSelectFullCommand(_Helper.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns); break;
                }

                using (DbDataReader _Reader = _Data.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        // Rows are not mapped through ReaderToModel here; each model gets only its
                        // ID, so the result must include a KeywordID column whatever aColumns
                        // selected.
                        while (_Reader.Read())
                        {
                            MConvRpt _Model = new MConvRpt();
                            object _Value = null;
                            _Value = _Reader["KeywordID"];
                            // A DBNull KeywordID leaves the model's ID at its default, and the
                            // model is still added to the list.
                            if (_Value != DBNull.Value)
                                _Model.ID = MyConvert.ToLong(_Value);
                            _List.Add(_Model);
                        }
                    }
                }

                // An empty list means no rows or a null reader; null means an exception was
                // logged.
                return _List;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}

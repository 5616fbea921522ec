/*
 * Reads and writes keyword report rows through the shared IKeyword model. Each public method gets
 * a connection for a DBKey, has _Model build a command, runs it and maps the rows into MKeyword,
 * VKeyword or KeywordTopViewModel objects. Write methods reuse one command per call and re-bind
 * its parameters for each list item, adding up the affected-row counts. The grid path runs
 * GridLoadData, then GetListData, then GetListSingle or GetListAll, and finally re-sorts the rows
 * into the caller's ID order. The top-ten methods build raw SQL over p_keyword_data_, taking date
 * bounds from BCommon and a row limit from ReportConfig. Most paths log exceptions and return -1,
 * null or an empty list instead of throwing.
 */
using System;
using Report.Model.ReportDB.TableColumn;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Web;
using Pro.Common;
using Report.Bll.BCommons;
using Report.Bll.BLLManager;
using Report.Bll.Log;
using Report.DataInterface.ReportDB.Basic;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.Log;
using Report.Model.ReportDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Report.Bll.KeywordReport
{
    /// <summary>
    /// Has only static members; the one piece of shared state is _Model, so concurrent callers
    /// share the same IKeyword instance.
    /// </summary>
    public class BKeyword
    {
        #region 变量定义

        /// <summary>
        /// The static initializer runs once, on first use of the class, so BLLFactory.Keyword is
        /// read a single time and every later call reuses that instance.
        /// </summary>
        private static IKeyword _Model = BLLFactory.Keyword;

        #endregion

        #region 公用函数

        /// <summary>
        /// Every method that takes a DBKey gets its connection here. No method in the class
        /// disposes the returned connection, so its lifetime stays with DbCon.
        /// </summary>
        private static DbConnection g_GetConn(DBKey aKey)
        {
            return BLLFactory.DBManager.DbCon.GetConn(aKey);
        }

        #endregion

        #region 增删改

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="aList">插入数据</param>
        /// <returns>插入行数,返回 -1 失败</returns>
        public static int Insert(DBKey aKey , List<MKeyword> aList)
        {
            // The insert command is built once. SetParameter then overwrites its parameters for
            // each item, so the items run one after another as separate statements. An empty list
            // returns 0 without touching the database.
            try
            {
                int iRet = 0;
                DbConnection _Conn = g_GetConn(aKey);
                DbCommand _Comm    = _Model.GetInsertCommand(_Conn);
                foreach (MKeyword _Source in aList)
                {
                    _Model.SetParameter(_Comm , _Source);
                    int _Int = _Model.ExecuteNonQuery(_Comm);
                    // Adds the per-row counts; for example, three items that each insert one row
                    // give 3. If an exception occurs after some items have run, the -1 that is
                    // returned does not say how many of them already went through.
                    iRet += _Int;
                }
                return iRet;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 插入替换
        /// </summary>
        /// <param name="aList">插入替换数据</param>
        /// <returns>插入替换行数,返回 -1 失败</returns>
        public static int Replace(DBKey aKey , List<MKeyword> aList)
        {
            // Follows the same pattern as Insert but uses the replace command. A null list makes
            // the foreach throw, and that exception is caught and reported as -1.
            try
            {
                int iRet = 0;
                DbConnection _Conn = g_GetConn(aKey);
                DbCommand _Comm    = _Model.GetReplaceCommand(_Conn);
                foreach (MKeyword _Source in aList)
                {
                    _Model.SetParameter(_Comm , _Source);
                    int _Int = _Model.ExecuteNonQuery(_Comm);
                    iRet += _Int;
                }
                return iRet;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="aWheres">筛选条件</param>
        /// <returns>删除行数,返回 -1 失败</returns>
        public static int Delete(DBKey aKey , List<SqlWhere> aWheres)
        {
            // Runs a single statement built from aWheres and returns the count reported for it, or
            // -1 after logging any exception.
            try
            {
                DbConnection _Conn = g_GetConn(aKey);
                DbCommand _Comm    = _Model.GetDeleteCommand(_Conn , aWheres);
                return _Model.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        #region 先处理单条数据的

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="aWheres">筛选条件</param>
        /// <param name="aValueList">更新值</param>
        /// <param name="aValueColumns">更新列,当列为空是就是更新所有</param>
        /// <returns>更新行数,返回 -1 失败</returns>
        public static int Update(DBKey aKey , List<SqlWhere> aWheres , List<MKeyword> aValueList , params string[] aValueColumns)
        {
            // The where clause and the set of updated columns are fixed when the command is built;
            // only the parameter values change on each pass. aValueColumns must therefore be
            // passed unchanged to both GetUpdateCommand and SetParameter, or the bound parameters
            // would not line up with the SET clause.
            try
            {
                int iRet           = 0;
                DbConnection _Conn = g_GetConn(aKey);
                DbCommand _Comm    = _Model.GetUpdateCommand(_Conn , aWheres , aValueColumns);
                foreach (MKeyword _Source in aValueList)
                {
                    _Model.SetParameter(_Comm , _Source , aValueColumns);
                    int _Int = _Model.ExecuteNonQuery(_Comm);
                    iRet += _Int;
                }
                return iRet;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="aWheres">筛选条件</param>
        /// <param name="aValue">更新值</param>
        /// <param name="aValueColumn">更新列</param>
        /// <returns>更新行数,返回 -1 失败</returns>
        public static int Update(DBKey aKey , List<SqlWhere> aWheres , object aValue , string aValueColumn)
        {
            // Writes one value into one column for every row that matches aWheres. aValueColumn
            // names both the SET target and the parameter to bind, so the two calls have to
            // receive the same string.
            try
            {
                DbConnection _Conn = g_GetConn(aKey);
                DbCommand _Comm    = _Model.GetUpdateCommand(_Conn , aWheres , aValueColumn);
                _Model.SetParameter(_Comm , aValueColumn , aValue);
                return _Model.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 主键查询
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <returns>返回数据</returns>
        public static MKeyword GetByIndex(DbConnection aConn , long aKeywordID , DateTime aRDate , short aRType , params SqlColumn[] aColumns)
        {
            // Takes an open connection rather than a DBKey, so the caller decides which database
            // to use. Three equality conditions on KeywordID, RDate and RType, all joined with
            // And, form the lookup key.
            try
            {
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere _Where        = _Model.GetWhereEqual(ESqlConnectionSign.And , "KeywordID" , aKeywordID);
                _Wheres.Add(_Where);
                _Where = _Model.GetWhereEqual(ESqlConnectionSign.And , "RDate" , aRDate);
                _Wheres.Add(_Where);
                _Where = _Model.GetWhereEqual(ESqlConnectionSign.And , "RType" , aRType);
                _Wheres.Add(_Where);
                List<MKeyword> _Datas = new List<MKeyword>();
                // Null sorts and groups; aColumns limits both the selected columns and, through
                // ReaderToModel, which properties get filled.
                DbCommand _Comm       = _Model.GetSelectCommand(aConn , _Wheres , null , null , aColumns);
                using (DbDataReader _DataReader = _Model.ExecuteReader(_Comm))
                {
                    if (_DataReader != null)
                    {
                        while (_DataReader.Read())
                        {
                            MKeyword _Data = new MKeyword();
                            ReaderToModel(_DataReader , _Data , aColumns);
                            _Datas.Add(_Data);
                            // Only the first row is mapped, even if several rows match the key. A
                            // key with no rows and a failed query both come back as null, so the
                            // caller cannot tell these two cases apart.
                            break;
                        }
                    }
                }
                if (_Datas.Count > 0)
                {
                    return _Datas[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 筛选查询单列求和,求平均等
        /// </summary>
        /// <param name="aWheres">筛选条件,只有列关系</param>
        /// <param name="aSorts">排序,不推荐使用</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">2个位置,一个函数(求和,平均,计数等),一个列名</param>
        /// <returns>聚合结果</returns>
        public static object GetScalar(DBKey aKey , List<SqlWhere> aWheres , List<SqlSort> aSorts , List<SqlGroup> aGroups , params SqlColumn[] aColumns)
        {
            // Returns whatever _Model.ExecuteScalar yields for the built select; per the parameter
            // notes, aColumns is expected to carry an aggregate function and a column. A logged
            // exception gives null, which a caller may confuse with an empty result.
            try
            {
                DbConnection _Conn = g_GetConn(aKey);
                DbCommand _Comm    = _Model.GetSelectCommand(_Conn , aWheres , aSorts , aGroups , aColumns);
                return _Model.ExecuteScalar(_Comm);
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// 获取数据读取
        /// </summary>
        /// <param name="aWheres">筛选条件,只有列关系</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">需要获取的数据列</param>
        public static void GetDataReader(DBKey aKey , List<SqlWhere> aWheres , List<SqlSort> aSorts , List<SqlGroup> aGroups , IDbDataReaderCallBack aCallback , params SqlColumn[] aColumns)
        {
            // The callback runs while the reader is open, and the reader is disposed as soon as
            // the callback returns. The callback must therefore read every row it needs
            // synchronously and must not keep the reader. Exceptions thrown inside the callback
            // are caught and logged here, not passed back to the caller.
            try
            {
                DbConnection _Conn = g_GetConn(aKey);
                DbCommand _Comm    = _Model.GetSelectCommand(_Conn , aWheres , aSorts , aGroups , aColumns);
                using (DbDataReader _DataReader = _Model.ExecuteReader(_Comm))
                {
                    if (_DataReader != null)
                    {
                        aCallback(_DataReader);
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取数据读取
        /// </summary>
        /// <param name="_Comm">获取数据方法</param>
        public static void GetDataReader(DbCommand _Comm , IDbDataReaderCallBack aCallback)
        {
            // Runs a command the caller has already built, for example one from
            // GridSelectIndexCommand, under the same reader lifetime and exception rules as the
            // overload above.
            try
            {
                using (DbDataReader _DataReader = _Model.ExecuteReader(_Comm))
                {
                    if (_DataReader != null)
                    {
                        aCallback(_DataReader);
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 读取器结果转换到目标model
        /// </summary>
        /// <param name="aReader">读取结果</param>
        /// <param name="aTargetModel">目标model对象</param>
        /// <param name="aColumns">目标model需要转换的列</param>
        public static void ReaderToModel(DbDataReader aReader , MKeyword aTargetModel , params SqlColumn[] aColumns)
        {
            // Works in two modes. With no columns it reads all sixteen known columns by name. With
            // a list, it reads only the listed ones. A column that is missing from the reader
            // makes the indexer throw; the exception is logged here, and the model keeps whatever
            // was set before the failure.
            try
            {
                if (aTargetModel == null)
                {
                    return;
                }
                if (aColumns == null || aColumns.Length == 0)
                {
                    //目标列
                    aTargetModel.SetID(aReader[EKeyword.ID]);
                    // The setters take raw objects straight from the reader, so converting values,
                    // including DBNull, is left to MKeyword.
                    aTargetModel.SetPlanID(aReader[EKeyword.PlanID]);
                    aTargetModel.SetPlanName(aReader[EKeyword.PlanName]);
                    aTargetModel.SetGroupID(aReader[EKeyword.GroupID]);
                    aTargetModel.SetGroupName(aReader[EKeyword.GroupName]);
                    aTargetModel.SetKeywordID(aReader[EKeyword.KeywordID]);
                    aTargetModel.SetKeywordName(aReader[EKeyword.KeywordName]);
                    aTargetModel.SetRDate(aReader[EKeyword.RDate]);
                    aTargetModel.SetRType(aReader[EKeyword.RType]);
                    aTargetModel.SetRCost(aReader[EKeyword.RCost]);
                    aTargetModel.SetRImpression(aReader[EKeyword.RImpression]);
                    aTargetModel.SetRClick(aReader[EKeyword.RClick]);
                    aTargetModel.SetRCtr(aReader[EKeyword.RCtr]);
                    aTargetModel.SetRCpc(aReader[EKeyword.RCpc]);
                    aTargetModel.SetRAvgPosition(aReader[EKeyword.RAvgPosition]);
                    aTargetModel.SetRmAvgPosition(aReader[EKeyword.RmAvgPosition]);
                }
                else
                {
                    // Example: columns {KeywordID, RCost} call only SetKeywordID and SetRCost, and
                    // every other property keeps its previous value.
                    foreach (SqlColumn _Column in aColumns)
                    {
                        object _Value = null;
                        // The value is read before the switch, so a requested name that is absent
                        // from the result throws even if no case handles it. A name that is
                        // present but has no case is read and then ignored.
                        _Value        = aReader[_Column.ColumnName];
                        // A string switch compares names exactly, case included, so a column named
                        // "rcost" would match no case.
                        switch (_Column.ColumnName)
                        {
                            case EKeyword.ID:
                                aTargetModel.SetID(_Value);
                                break;
                            case EKeyword.PlanID:
                                aTargetModel.SetPlanID(_Value);
                                break;
                            case EKeyword.PlanName:
                                aTargetModel.SetPlanName(_Value);
                                break;
                            case EKeyword.GroupID:
                                aTargetModel.SetGroupID(_Value);
                                break;
                            case EKeyword.GroupName:
                                aTargetModel.SetGroupName(_Value);
                                break;
                            case EKeyword.KeywordID:
                                aTargetModel.SetKeywordID(_Value);
                                break;
                            case EKeyword.KeywordName:
                                aTargetModel.SetKeywordName(_Value);
                                break;
                            case EKeyword.RDate:
                                aTargetModel.SetRDate(_Value);
                                break;
                            case EKeyword.RType:
                                aTargetModel.SetRType(_Value);
                                break;
                            case EKeyword.RCost:
                                aTargetModel.SetRCost(_Value);
                                break;
                            case EKeyword.RImpression:
                                aTargetModel.SetRImpression(_Value);
                                break;
                            case EKeyword.RClick:
                                aTargetModel.SetRClick(_Value);
                                break;
                            case EKeyword.RCtr:
                                aTargetModel.SetRCtr(_Value);
                                break;
                            case EKeyword.RCpc:
                                aTargetModel.SetRCpc(_Value);
                                break;
                            case EKeyword.RAvgPosition:
                                aTargetModel.SetRAvgPosition(_Value);
                                break;
                            case EKeyword.RmAvgPosition:
                                aTargetModel.SetRmAvgPosition(_Value);
                                break;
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

        #region 暂时用不到

        /// <summary>
        /// 添加默认值
        /// </summary>
        /// <param name="aSource">添加对象</param>
        public static void SetAddDefault(DBKey aKey , MKeyword aSource)
        {
            // Fills text fields with empty strings, numbers with zero and RDate with the local
            // current date and time. ID, PlanID and GroupID are left as they were. Nothing is
            // written to the database.
            try
            {
                if (aSource != null)
                {
                    aSource.PlanName          = string.Empty;
                    aSource.GroupName         = "";
                    aSource.KeywordID         = 0L;
                    aSource.KeywordName       = "";
                    aSource.RDate             = DateTime.Now;
                    aSource.RType             = 0;
                    aSource.RCost             = 0.0;
                    aSource.RImpression       = 0L;
                    aSource.RClick            = 0L;
                    aSource.RCtr              = 0L;
                    aSource.RCpc              = 0.0;
                    aSource.RAvgPosition      = 0.0;
                    aSource.RmAvgPosition     = 0.0;
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// Copies only the named columns from aValue onto aSource. ID has no case, so it is never
        /// copied. Unknown names are skipped. A null aValueColumns makes the foreach throw, and
        /// that exception is logged.
        /// </summary>
        public static void Edit(MKeyword aSource , MKeyword aValue , params string[] aValueColumns)
        {
            try
            {
                if (aSource == null || aValue == null)
                {
                    return;
                }
                foreach (string _ColumnName in aValueColumns)
                {
                    switch (_ColumnName)
                    {
                        //目标列
                        case EKeyword.PlanID:
                            aSource.PlanID = aValue.PlanID;
                            break;
                        case EKeyword.PlanName:
                            aSource.PlanName = aValue.PlanName;
                            break;
                        case EKeyword.GroupID:
                            aSource.GroupID = aValue.GroupID;
                            break;
                        case EKeyword.GroupName:
                            aSource.GroupName = aValue.GroupName;
                            break;
                        case EKeyword.KeywordID:
                            aSource.KeywordID = aValue.KeywordID;
                            break;
                        case EKeyword.KeywordName:
                            aSource.KeywordName = aValue.KeywordName;
                            break;
                        case EKeyword.RDate:
                            aSource.RDate = aValue.RDate;
                            break;
                        case EKeyword.RType:
                            aSource.RType = aValue.RType;
                            break;
                        case EKeyword.RCost:
                            aSource.RCost = aValue.RCost;
                            break;
                        case EKeyword.RImpression:
                            aSource.RImpression = aValue.RImpression;
                            break;
                        case EKeyword.RClick:
                            aSource.RClick = aValue.RClick;
                            break;
                        case EKeyword.RCtr:
                            aSource.RCtr = aValue.RCtr;
                            break;
                        case EKeyword.RCpc:
                            aSource.RCpc = aValue.RCpc;
                            break;
                        case EKeyword.RAvgPosition:
                            aSource.RAvgPosition = aValue.RAvgPosition;
                            break;
                        case EKeyword.RmAvgPosition:
                            aSource.RmAvgPosition = aValue.RmAvgPosition;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        public static void UpdateBak(MKeyword aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        public static void RestoreBak(MKeyword aSource)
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

        #region 关键词分析报告新增历史消费前十,历史展现前十,历史点击前十,历史点击率前十

        /// <summary>
        /// Chooses one of three SQL texts. The first applies when startDate falls on today's local
        /// date, the second when only endDate does, and the third otherwise. Because startDate is
        /// tested first, a range where both dates are today takes the first branch. The row limit
        /// comes from ReportConfig.Report_KeywordTopNum.
        /// </summary>
        public static List<KeywordTopViewModel> GetKeywordTop10Cost(DBKey aKey , DateTime startDate , DateTime endDate , int topNum = 10)
        {
            string checkSql = string.Empty;
            if (startDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                checkSql = "select a.ID,a.KeywordID,a.PlanName,a.GroupName,a.KeywordName,a.RImpression as TotalViews,a.RClick as TotalClick,a.RCost as TotalCost,b.RCost as AllCost from p_keyword_data_" + BCommon.getStartDatetimeToString(startDate) + "' and RType=2) b on a.KeywordID = b.KeywordID and b.RType=2 group by a.KeywordID having max(a.RClick) order by a.RCost desc limit " + Report.Model.Config.ReportConfig.Report_KeywordTopNum;
            }
            else if (endDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // The outer table name gets the formatted endDate appended, and the joined range
                // ends the day before endDate.
                checkSql = "select a.ID,a.KeywordID,a.PlanName,a.GroupName,a.KeywordName,a.RImpression as TotalViews,a.RClick as TotalClick,a.RCost as TotalCost,b.RCost as AllCost from p_keyword_data_" + BCommon.getStartDatetimeToString(endDate) + " a inner join (select KeywordID,RCost from p_keyword_data_ where R_Date between '" + BCommon.getStartDatetimeToString(startDate) + "' and '" + BCommon.getEndDatetimeToString(endDate.AddDays(-1)) + "' and RType=2) b on a.KeywordID = b.KeywordID and b.RType=2 group by a.KeywordID having max(a.RClick) order by a.RCost desc limit " + Report.Model.Config.ReportConfig.Report_KeywordTopNum;
            }
            else
            {
                // Both the outer table and the joined subquery read p_keyword_data_, with R_Date
                // limited to the start of startDate and the end of endDate as BCommon formats
                // them. The result is ordered by a.RCost, highest first.
                checkSql = "select a.ID,a.KeywordID,a.PlanName,a.GroupName,a.KeywordName,a.RImpression as TotalViews,a.RClick as TotalClick,a.RCost as TotalCost, b.RCost as AllCost from p_keyword_data_ a inner join (select KeywordID,RCost from p_keyword_data_ where R_Date between '" + BCommon.getStartDatetimeToString(startDate) + "' and '" + BCommon.getEndDatetimeToString(endDate) + "' and RType=2) b on a.KeywordID = b.KeywordID and b.RType=2 group by a.KeywordID having max(a.RClick) order by a.RCost desc limit " + Report.Model.Config.ReportConfig.Report_KeywordTopNum;
            }

            // There is no try around getting the connection or building and running the command,
            // so failures there reach the caller. Only failures during row mapping are turned into
            // a null result.
            DbConnection _Conn = g_GetConn(aKey);
            DbCommand _Comm = _Model.GetCustomCommand(_Conn, checkSql, null);
            List<KeywordTopViewModel> _Datas = null;
            using (DbDataReader _DataReader = _Model.ExecuteReader(_Comm))
            {
                if (_DataReader != null)
                {
                    try
                    {
                        // The list is created only after a reader comes back. A null reader
                        // therefore gives null, a query with no rows gives an empty list, and a
                        // mapping error gives null, dropping any rows already read.
                        _Datas = new List<KeywordTopViewModel>();
                        while (_DataReader.Read())
                        {
                            KeywordTopViewModel _Data = new KeywordTopViewModel();
                            _Data.SetID(_DataReader[KeywordTopViewModel._ID]);
                            _Data.SetKeywordID(_DataReader[KeywordTopViewModel._KeywordID]);
                            _Data.SetPlanName(_DataReader[KeywordTopViewModel._PlanName]);
                            _Data.SetGroupName(_DataReader[KeywordTopViewModel._GroupName]);
                            _Data.SetKeywordName(_DataReader[KeywordTopViewModel._KeywordName]);
                            _Data.SetTotalViews(_DataReader[KeywordTopViewModel._TotalViews]);
                            // The TotalViews column fills both TotalViews and RImpression; clicks
                            // and cost below are handled the same way, so the model exposes each
                            // value under both names.
                            _Data.SetRImpression(_DataReader[KeywordTopViewModel._TotalViews]);
                            _Data.SetTotalClick(_DataReader[KeywordTopViewModel._TotalClick]);
                            _Data.SetRClick(_DataReader[KeywordTopViewModel._TotalClick]);
                            _Data.SetTotalCost(_DataReader[KeywordTopViewModel._TotalCost]);
                            _Data.SetRCost(_DataReader[KeywordTopViewModel._TotalCost]);
                            _Data.SetAllCost(_DataReader[KeywordTopViewModel._AllCost]);
                            _Datas.Add(_Data);
                        }
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }
            return _Datas;
        }

        /// <summary>
        /// Same query shape as the cost ranking but ordered by a.RImpression. The joined subquery's
        /// impressions come back as AllViews, which is read by that literal name because no
        /// constant exists for it.
        /// </summary>
        public static List<KeywordTopViewModel> GetKeywordTop10Views(DBKey aKey, DateTime startDate, DateTime endDate, int topNum = 10)
        {
            string checkSql = "select a.ID,a.KeywordID,a.PlanName,a.GroupName,a.KeywordName,a.RImpression as TotalViews,a.RClick as TotalClick,a.RCost as TotalCost, b.RImpression as AllViews from p_keyword_data_ a inner join (select KeywordID,RImpression from p_keyword_data_ where R_Date between '" + BCommon.getStartDatetimeToString(startDate) + "' and '" + BCommon.getEndDatetimeToString(endDate) + "' and RType=2) b on a.KeywordID = b.KeywordID and b.RType=2 group by a.KeywordID having max(a.RImpression) order by a.RImpression desc limit " + Report.Model.Config.ReportConfig.Report_KeywordTopNum;

            DbConnection _Conn = g_GetConn(aKey);
            DbCommand _Comm = _Model.GetCustomCommand(_Conn, checkSql, null);
            List<KeywordTopViewModel> _Datas = null;
            using (DbDataReader _DataReader = _Model.ExecuteReader(_Comm))
            {
                if (_DataReader != null)
                {
                    try
                    {
                        _Datas = new List<KeywordTopViewModel>();
                        while (_DataReader.Read())
                        {
                            KeywordTopViewModel _Data = new KeywordTopViewModel();
                            _Data.SetID(_DataReader[KeywordTopViewModel._ID]);
                            _Data.SetKeywordID(_DataReader[KeywordTopViewModel._KeywordID]);
                            _Data.SetPlanName(_DataReader[KeywordTopViewModel._PlanName]);
                            _Data.SetGroupName(_DataReader[KeywordTopViewModel._GroupName]);
                            _Data.SetKeywordName(_DataReader[KeywordTopViewModel._KeywordName]);
                            _Data.SetTotalViews(_DataReader[KeywordTopViewModel._TotalViews]);
                            _Data.SetTotalClick(_DataReader[KeywordTopViewModel._TotalClick]);
                            _Data.SetTotalCost(_DataReader[KeywordTopViewModel._TotalCost]);
                            _Data.SetAllViews(_DataReader["AllViews"]);
                            _Datas.Add(_Data);
                        }
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }
            return _Datas;
        }

        /// <summary>
        /// Same query shape again, ordered by a.RClick, with the subquery's clicks read back as
        /// AllClick. The null and empty rules are the same as for the other rankings.
        /// </summary>
        public static List<KeywordTopViewModel> GetKeywordTop10Click(DBKey aKey, DateTime startDate, DateTime endDate, int topNum = 10)
        {
            string checkSql = "select a.ID,a.KeywordID,a.PlanName,a.GroupName,a.KeywordName,a.RImpression as TotalViews,a.RClick as TotalClick,a.RCost as TotalCost, b.RClick as AllClick from p_keyword_data_ a inner join (select KeywordID,RClick from p_keyword_data_ where R_Date between '" + BCommon.getStartDatetimeToString(startDate) + "' and '" + BCommon.getEndDatetimeToString(endDate) + "' and RType=2) b on a.KeywordID = b.KeywordID and b.RType=2 group by a.KeywordID having max(a.RClick) order by a.RClick desc limit " + Report.Model.Config.ReportConfig.Report_KeywordTopNum;
            DbConnection _Conn = g_GetConn(aKey);
            DbCommand _Comm = _Model.GetCustomCommand(_Conn, checkSql, null);
            List<KeywordTopViewModel> _Datas = null;
            using (DbDataReader _DataReader = _Model.ExecuteReader(_Comm))
            {
                if (_DataReader != null)
                {
                    try
                    {
                        _Datas = new List<KeywordTopViewModel>();
                        while (_DataReader.Read())
                        {
                            KeywordTopViewModel _Data = new KeywordTopViewModel();
                            _Data.SetID(_DataReader[KeywordTopViewModel._ID]);
                            _Data.SetKeywordID(_DataReader[KeywordTopViewModel._KeywordID]);
                            _Data.SetPlanName(_DataReader[KeywordTopViewModel._PlanName]);
                            _Data.SetGroupName(_DataReader[KeywordTopViewModel._GroupName]);
                            _Data.SetKeywordName(_DataReader[KeywordTopViewModel._KeywordName]);
                            _Data.SetTotalViews(_DataReader[KeywordTopViewModel._TotalViews]);
                            _Data.SetTotalClick(_DataReader[KeywordTopViewModel._TotalClick]);
                            _Data.SetTotalCost(_DataReader[KeywordTopViewModel._TotalCost]);
                            _Data.SetAllClick(_DataReader["AllClick"]);
                            _Datas.Add(_Data);
                        }
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }
            return _Datas;
        }

        /// <summary>
        /// TotalCpc is worked out by the database as the subquery's cost divided by its clicks. The
        /// result is ordered by that ratio, highest first, and mapped with the same fields as the
        /// other rankings plus TotalCpc.
        /// </summary>
        public static List<KeywordTopViewModel> GetKeywordTop10Cpc(DBKey aKey, DateTime startDate, DateTime endDate, int topNum = 10)
        {
            string checkSql = "select a.ID,a.KeywordID,a.PlanName,a.GroupName,a.KeywordName,a.RImpression as TotalViews,a.RClick as TotalClick,a.RCost as TotalCost, b.RCost/b.RClick as TotalCpc from p_keyword_data_ a inner join (select KeywordID,RCost,RClick from p_keyword_data_ where R_Date between '" + BCommon.getStartDatetimeToString(startDate) + "' and '" + BCommon.getEndDatetimeToString(endDate) + "' and RType=2) b on a.KeywordID = b.KeywordID and b.RType=2 group by a.KeywordID having max(a.RClick) having max(TotalCpc) order by TotalCpc desc limit " + Report.Model.Config.ReportConfig.Report_KeywordTopNum;

            DbConnection _Conn = g_GetConn(aKey);
            DbCommand _Comm = _Model.GetCustomCommand(_Conn, checkSql, null);
            List<KeywordTopViewModel> _Datas = null;
            using (DbDataReader _DataReader = _Model.ExecuteReader(_Comm))
            {
                if (_DataReader != null)
                {
                    try
                    {
                        _Datas = new List<KeywordTopViewModel>();
                        while (_DataReader.Read())
                        {
                            KeywordTopViewModel _Data = new KeywordTopViewModel();
                            _Data.SetID(_DataReader[KeywordTopViewModel._ID]);
                            _Data.SetKeywordID(_DataReader[KeywordTopViewModel._KeywordID]);
                            _Data.SetPlanName(_DataReader[KeywordTopViewModel._PlanName]);
                            _Data.SetGroupName(_DataReader[KeywordTopViewModel._GroupName]);
                            _Data.SetKeywordName(_DataReader[KeywordTopViewModel._KeywordName]);
                            _Data.SetTotalViews(_DataReader[KeywordTopViewModel._TotalViews]);
                            _Data.SetTotalClick(_DataReader[KeywordTopViewModel._TotalClick]);
                            _Data.SetTotalCost(_DataReader[KeywordTopViewModel._TotalCost]);
                            _Data.SetTotalCpc(_DataReader[KeywordTopViewModel._TotalCpc]);
                            _Datas.Add(_Data);
                        }
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }
            return _Datas;
        }

        #endregion

        #region 关键词分析报告加载数据

        /// <summary>
        /// 关键词分析报告,加载数据,GridLoadData
        /// </summary>
        /// <param name="aKey">关键字</param>
        /// <param name="aUUIDs">当前账户关键字ID</param>
        /// <param name="aRecordReportFilter">搜索条件</param>
        /// <param name="aColumns">查询的列</param>
        public static List<Object> GridLoadData(DBKey aKey , List<long> aUUIDs , BaseReportFileFilter aRecordReportFilter , SqlColumn[] aColumns)
        {
            // Returns VKeyword rows, typed as object, in the same order as aUUIDs. Null or empty
            // IDs return an empty list without a query. Errors are logged through MyLog and leave
            // whatever had been added so far.
            List<Object> _Datas = new List<Object>();
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return _Datas;
                }
                #region 排序用
                // Maps each ID to its position in aUUIDs. For a duplicate ID, the later index
                // overwrites the earlier one. Example: [30, 10, 20] gives 30→0, 10→1 and 20→2.
                ConcurrentDictionary<long , int> dicPost = new ConcurrentDictionary<long , int>();
                for (int i = 0 ; i < aUUIDs.Count ; i++)
                {
                    dicPost[aUUIDs[i]] = i;
                }
                #endregion
                List<VKeyword> _item = new List<VKeyword>();
                // The empty list created above is replaced at once. GetListData can return null
                // after an error, which the next check handles.
                _item                = GetListData(aKey , aRecordReportFilter , aUUIDs , aColumns);
                if (_item != null && _item.Count > 0)
                {
                    _item.Sort(delegate(VKeyword xm , VKeyword ym)
                               {
                                   // A failed TryGetValue sets x to 0, so c and m keep their own
                                   // -1 defaults. A row whose ID is not in the map therefore sorts
                                   // ahead of every mapped row. Continuing the example, rows 10,
                                   // 20 and 30 come out as 30, 10, 20.
                                   int x = -1;
                                   int c = x;
                                   int m = x;
                                   if (dicPost.TryGetValue(xm.ID , out x))
                                   {
                                       c = x;
                                   }
                                   if (dicPost.TryGetValue(ym.ID , out x))
                                   {
                                       m = x;
                                   }
                                   if (c > m)
                                   {
                                       return 1;
                                   }
                                   if (c < m)
                                   {
                                       return -1;
                                   }
                                   // List.Sort is not stable, so rows with equal positions, such
                                   // as two unmapped rows, can come out in either order.
                                   return 0;
                               });
                    foreach (VKeyword _Plan in _item)
                    {
                        _Datas.Add(_Plan);
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
            return _Datas;
        }

        /// <summary>
        /// 关键词分析报告,加载分页数据命令
        /// </summary>
        /// <param name="aKey">key键</param>
        /// <param name="fileFilter">文件过滤器</param>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">分页,分组</param>
        /// <param name="aIndexColumn">选择列</param>
        public static DbCommand GridSelectIndexCommand(DBKey aKey , BaseReportFileFilter fileFilter , List<SqlWhere> aWheres , List<SqlSort> aSorts , SqlColumn aIndexColumn)
        {
            // Builds, but does not run, a select of a single index column under the filter, with
            // no ID list and no grouping. It returns null after a logged error, so callers must
            // check the result before passing it to GetDataReader.
            try
            {
                DbConnection _Conn = g_GetConn(aKey);

                return _Model.GetSelectSingleCommand(_Conn , fileFilter , null , aWheres , aSorts , null , aIndexColumn);
            }
            catch (Exception e)
            {
                MyLog.Log.Print.Error(e);
                return null;
            }
        }

        #endregion

        #region 暂无被使用

        /// <summary>
        /// 筛选查询
        /// </summary>
        /// <param name="aWheres">筛选条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">需要获取的数据列</param>
        /// <returns>返回列表</returns>
        public static List<MKeyword> GetList(DBKey aKey , List<SqlWhere> aWheres , List<SqlSort> aSorts , List<SqlGroup> aGroups , params SqlColumn[] aColumns)
        {
            // A query with no rows gives an empty list, while an error gives null. Each row is
            // mapped with the same aColumns that shaped the select.
            try
            {
                List<MKeyword> _Datas = new List<MKeyword>();
                DbConnection _Conn    = g_GetConn(aKey);
                DbCommand _Comm       = _Model.GetSelectCommand(_Conn , aWheres , aSorts , aGroups , aColumns);
                using (DbDataReader _DataReader = _Model.ExecuteReader(_Comm))
                {
                    if (_DataReader != null)
                    {
                        while (_DataReader.Read())
                        {
                            MKeyword _Data = new MKeyword();
                            ReaderToModel(_DataReader , _Data , aColumns);
                            _Datas.Add(_Data);
                        }
                    }
                }
                return _Datas;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        #endregion

        #region 汇总数据明细相关

        /// <summary>
        /// 获得明细所有数据
        /// </summary>
        public static List<VKeyword> GetListAll(DBKey aKey , BaseReportFileFilter fileFilter , List<long> IDs , List<SqlWhere> aWheres , List<SqlSort> aSorts , List<SqlGroup> aGroups , params SqlColumn[] aColumns)
        {
            // Uses the same GetSelectSingleCommand as GetListSingle. Each row is mapped with all
            // columns, though, so the result must contain all sixteen names whatever aColumns
            // requested.
            try
            {
                List<VKeyword> _Datas = new List<VKeyword>();
                DbConnection _Conn    = g_GetConn(aKey);
                //从关键词列表中,获取 所有关键词 一段查询统计数据
                DbCommand _Comm = _Model.GetSelectSingleCommand(_Conn , fileFilter , IDs , aWheres , aSorts , aGroups , aColumns);
                using (DbDataReader _DataReader = _Model.ExecuteReader(_Comm))
                {
                    if (_DataReader != null)
                    {
                        while (_DataReader.Read())
                        {
                            VKeyword _Data     = new VKeyword();
                            MKeyword _FileData = new MKeyword();
                            // If a column is missing, ReaderToModel catches the error itself, so
                            // the row is still added with only the fields set before the failure.
                            ReaderToModel(_DataReader , _FileData);
                            _Data.CopyNew(_FileData);
                            _Data.VAccountName = fileFilter.AccountName;
                            // Every row gets the same range label: the filter's start and end
                            // short dates joined by a hyphen, rather than the row's own RDate.
                            _Data.VDateRange   = fileFilter.StartDate.ToShortDateString() + "-" + fileFilter.EndDate.ToShortDateString();
                            _Datas.Add(_Data);
                        }
                    }
                }
                return _Datas;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取查询数据
        /// </summary>
        public static List<VKeyword> GetListData(DBKey aKey , BaseReportFileFilter fileFilter , List<long> IDs , params SqlColumn[] aColumns)
        {
            try
            {
                // Null or empty IDs return an empty list without opening a connection. Otherwise
                // IsSingleDay picks the single-period or the whole-range reader, and no extra
                // conditions, sorts or groups are added.
                if (IDs == null || IDs.Count == 0)
                {
                    return new List<VKeyword>();
                }
                if (fileFilter.IsSingleDay)
                {
                    return GetListSingle(aKey , fileFilter , IDs , null , null , null , aColumns);
                }
                else
                {
                    return GetListAll(aKey , fileFilter , IDs , null , null , null , aColumns);
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 取得一段时期,关键词汇总数据
        /// </summary>
        public static List<VKeyword> GetListSingle(DBKey aKey , BaseReportFileFilter fileFilter , List<long> IDs , List<SqlWhere> aWheres , List<SqlSort> aSorts , List<SqlGroup> aGroups , params SqlColumn[] aColumns)
        {
            try
            {
                // After full mapping, five aggregate columns are read again and overwrite the
                // mapped values. Where a column is DBNull, the value from ReaderToModel stays.
                List<VKeyword> _Datas = new List<VKeyword>();
                DbConnection _Conn    = g_GetConn(aKey);
                //从关键词列表中,获取 所有关键词 一段查询统计数据
                DbCommand _Comm = _Model.GetSelectSingleCommand(_Conn , fileFilter , IDs , aWheres , aSorts , aGroups , aColumns);
                using (DbDataReader _DataReader = _Model.ExecuteReader(_Comm))
                {
                    if (_DataReader != null)
                    {
                        while (_DataReader.Read())
                        {
                            VKeyword _Data     = new VKeyword();
                            MKeyword _FileData = new MKeyword();
                            ReaderToModel(_DataReader , _FileData);
                            //计算关键词的数学运算结果
                            object _value = null;
                            //统计ctr平均点击率
                            _value = _DataReader[EKeyword.RCtr];
                            if (_value != DBNull.Value)
                            {
                                _FileData.RCtr = (long)_value;
                            }
                            //统计曝光量平均点击率总和
                            _value = _DataReader[EKeyword.RImpression];
                            if (_value != DBNull.Value)
                            {
                                _FileData.RImpression = (long)_value;
                            }
                            //统计点击量平均点击率总和
                            _value = _DataReader[EKeyword.RClick];
                            if (_value != DBNull.Value)
                            {
                                _FileData.RClick = (long)_value;
                            }
                            //统计cpc平均点击成本
                            _value = _DataReader[EKeyword.RCpc];
                            if (_value != DBNull.Value)
                            {
                                _FileData.RCpc = MyConvert.ToDouble(_value);
                            }
                            //统计消费金额总计
                            _value = _DataReader[EKeyword.RCost];
                            if (_value != DBNull.Value)
                            {
                                _FileData.RCost = MyConvert.ToDouble(_value);
                            }
                            _Data.CopyNew(_FileData);
                            _Data.VAccountName = fileFilter.AccountName;
                            // An RDate still equal to the DateTime default (0001-01-01) means the
                            // row carried no date, so the label falls back to today's local short
                            // date. Otherwise the row's own date is used.
                            if (_Data.RDate.Equals(MyConvert.ToDateTime("0001-01-01 00:00:00" , "")))
                            {
                                _Data.VDateRange = DateTime.Now.ToShortDateString();
                            }
                            else
                            {
                                _Data.VDateRange = _FileData.RDate.ToShortDateString();
                            }

                            _Datas.Add(_Data);
                        }
                    }
                }
                return _Datas;
            }
            catch (Exception ex)
            {
                // Any failure, including a single bad cast in one row, discards every row read so
                // far and returns null.
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }

        #endregion
        #endregion
    }
}

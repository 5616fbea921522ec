using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.Error;
using System.Collections.Concurrent;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Report;
using Editor.Domain.EditorDB;
using Editor.Domain.Config;
using Editor.BLL.Factory;
using Pro.Common;
using System.Linq.Expressions;
using System.Data.SQLite;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级行业(样式词)_BLL
    /// </summary>
    public partial class BSeniorIndustryAdvancedStyle
    {
        /// <summary>
        /// 通过传入的条件和所要的列获得高级行业(样式词)的对象集合
        /// </summary>
        /// <param name="aKey">数据库连接Key</param>
        /// <param name="aUUIDs">主键列表</param>
        /// <param name="aColumns">所要的列数组，含列名、所属表或别名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorIndustryAdvancedStyle> GetList(DBKey aKey, List<Int64> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // A null or empty UUID list returns an empty list without querying. Null is
                // returned only when an exception was logged.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorIndustryAdvancedStyle>();
                }
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                // A single UUID uses an equality condition. Several UUIDs use one contain
                // condition.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere _Where = iBaseXDao.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorIndustryAdvancedStyle.UUID, aUUIDs[0]);
                    _Wheres.Add(_Where);
                }
                else
                {
                    SqlWhere _Where = iBaseXDao.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorIndustryAdvancedStyle.UUID, aUUIDs);
                    _Wheres.Add(_Where);
                }
                return GetList(aKey, _Wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 通过传入的主键ID和所要的列获得高级行业(样式词)的实体对象
        /// </summary>
        /// <param name="aKey">数据库连接Key</param>
        /// <param name="aID">主键ID</param>
        /// <param name="aColumns">所要的列数组，含列名、所属表或别名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorIndustryAdvancedStyle GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                // Id 0 returns null without a query. Note that the lookup uses the Id column, not
                // UUID.
                if (aID == 0)
                {
                    return null;
                }
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere _Where = iBaseXDao.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorIndustryAdvancedStyle.ID, aID);
                _Wheres.Add(_Where);
                List<MSeniorIndustryAdvancedStyle> _Items = GetList(aKey, _Wheres, null, null, aColumns);
                // Only the first matching row is returned. A failed query, which gives null, and
                // no match both give null.
                if (_Items != null && _Items.Count > 0)
                {
                    return _Items[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("正在获取高级行业(样式词)时遇到错误", ex);
                return null;
            }
        }




        /// <summary>
        /// 【所有关联字段】通过传入的条件和所要的列获得高级行业(样式词)的对象集合
        /// </summary>
        /// <param name="aKey">数据库连接Key</param>
        /// <param name="aWheres">检索条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">所要的列数组，含列名、所属表或别名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorIndustryAdvancedStyle> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorIndustryAdvancedStyle> _Items = new List<MSeniorIndustryAdvancedStyle>();
                DBHelper _DbHelper = new DBHelper(aKey);
                using (DbCommand _DbCommand = iBaseXDao.GetSelectUnionCommand(_DbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader _DbDataReader = iBaseXDao.ExecuteReader(_DbCommand))
                    {
                        if (_DbDataReader != null)
                        {
                            while (_DbDataReader.Read())
                            {
                                MSeniorIndustryAdvancedStyle _Item = new MSeniorIndustryAdvancedStyle();
                                ReaderToModel(_DbDataReader, _Item, aColumns);
                                object _ReaderValue = null;

                                // The name indexer throws when a column is missing from the
                                // result, and that makes the whole call return null. The union
                                // command must therefore select all six joined columns.
                                _ReaderValue = _DbDataReader["PName"];
                                // A DBNull joined value, for example a record with no matching
                                // plan or group row, leaves the property at its default.
                                if (_ReaderValue != DBNull.Value)
                                {
                                    _Item.PName = _ReaderValue.ToString();
                                }

                                _ReaderValue = _DbDataReader["PPause"];
                                if (_ReaderValue != DBNull.Value)
                                {
                                    _Item.PPause = (EPause)MyConvert.ToShort(_ReaderValue);
                                }

                                _ReaderValue = _DbDataReader["GName"];
                                if (_ReaderValue != DBNull.Value)
                                {
                                    _Item.GName = _ReaderValue.ToString();
                                }

                                _ReaderValue = _DbDataReader["GPause"];
                                if (_ReaderValue != DBNull.Value)
                                {
                                    _Item.GPause = (EPause)MyConvert.ToShort(_ReaderValue);
                                }

                                _ReaderValue = _DbDataReader["PPlanOnlineStatus"];
                                if (_ReaderValue != DBNull.Value)
                                {
                                    _Item.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(_ReaderValue);
                                }

                                _ReaderValue = _DbDataReader["GGroupOnlineStatus"];
                                if (_ReaderValue != DBNull.Value)
                                {
                                    _Item.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(_ReaderValue);
                                }
                                // Called only after every joined field is assigned, so the saved
                                // original state includes them.
                                _Item.SetViewValue();//保存数据库原始状态
                                _Items.Add(_Item);
                            }
                        }
                    }
                }
                // An empty list means no rows matched. A null result below means the query failed
                // and was logged.
                return _Items;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 【所有关联字段】通过传入的条件和所要的列获得高级行业(样式词)的对象集合
        /// </summary>
        /// <param name="aKey">数据库连接Key</param>
        /// <param name="aUUIDs">主键列表</param>
        /// <param name="aColumns">所要的列数组，含列名、所属表或别名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorIndustryAdvancedStyle> GetListUnion(DBKey aKey, List<Int64> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorIndustryAdvancedStyle>();
                }
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    // Same split as GetList: equality for one UUID, contain for several. An empty
                    // input gives an empty list, not null.
                    SqlWhere _Where = iBaseXDao.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorIndustryAdvancedStyle.UUID, aUUIDs[0]);
                    _Wheres.Add(_Where);
                }
                else
                {
                    SqlWhere _Where = iBaseXDao.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorIndustryAdvancedStyle.UUID, aUUIDs);
                    _Wheres.Add(_Where);
                }
                return GetListUnion(aKey, _Wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 【完整字段】通过传入的条件和所要的列获得高级行业(样式词)的对象集合
        /// </summary>
        /// <param name="aKey">数据库连接Key</param>
        /// <param name="aWheres">检索条件</param>
        /// <param name="aRecordReportFilter">报表过滤器</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">所要的列数组，含列名、所属表或别名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorIndustryAdvancedStyle> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorIndustryAdvancedStyle> _Items = new List<MSeniorIndustryAdvancedStyle>();
                DBHelper _DbHelper = new DBHelper(aKey);
                // aRecordReportFilter must not be null. Its start and end dates bound the report
                // figures joined into each row. A null filter is logged and null is returned.
                using (DbCommand _DbCommand = iBaseXDao.GetSelectFullCommand(_DbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader _DbDataReader = iBaseXDao.ExecuteReader(_DbCommand))
                    {
                        if (_DbDataReader != null)
                        {
                            while (_DbDataReader.Read())
                            {
                                MSeniorIndustryAdvancedStyle _Item = new MSeniorIndustryAdvancedStyle();
                                ReaderToModel(_DbDataReader, _Item, aColumns);
                                object _ReaderValue = null;

                                _ReaderValue = _DbDataReader["PName"];
                                if (_ReaderValue != DBNull.Value)
                                {
                                    _Item.PName = _ReaderValue.ToString();
                                }

                                _ReaderValue = _DbDataReader["PPause"];
                                if (_ReaderValue != DBNull.Value)
                                {
                                    _Item.PPause = (EPause)MyConvert.ToShort(_ReaderValue);
                                }

                                _ReaderValue = _DbDataReader["GName"];
                                if (_ReaderValue != DBNull.Value)
                                {
                                    _Item.GName = _ReaderValue.ToString();
                                }

                                _ReaderValue = _DbDataReader["GPause"];
                                if (_ReaderValue != DBNull.Value)
                                {
                                    _Item.GPause = (EPause)MyConvert.ToShort(_ReaderValue);
                                }

                                _ReaderValue = _DbDataReader["PPlanOnlineStatus"];
                                if (_ReaderValue != DBNull.Value)
                                {
                                    _Item.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(_ReaderValue);
                                }

                                _ReaderValue = _DbDataReader["GGroupOnlineStatus"];
                                if (_ReaderValue != DBNull.Value)
                                {
                                    _Item.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(_ReaderValue);
                                }

                                // Report columns that come back as DBNull leave the model's
                                // default value in place.
                                _ReaderValue = _DbDataReader["RCtr"];
                                if (_ReaderValue != DBNull.Value)
                                {
                                    _Item.RCtr = MyConvert.ToDouble(_ReaderValue);
                                }

                                _ReaderValue = _DbDataReader["RImpression"];
                                if (_ReaderValue != DBNull.Value)
                                {
                                    // A direct unbox succeeds only when the provider returns a
                                    // boxed Int64. Any other type throws, and the whole list call
                                    // then returns null.
                                    _Item.RImpression = (Int64)_ReaderValue;
                                }

                                _ReaderValue = _DbDataReader["RClick"];
                                if (_ReaderValue != DBNull.Value)
                                {
                                    // Same unbox rule as impressions: the value must arrive as
                                    // Int64.
                                    _Item.RClick = (Int64)_ReaderValue;
                                }

                                _ReaderValue = _DbDataReader["RCpc"];
                                if (_ReaderValue != DBNull.Value)
                                {
                                    _Item.RCpc = MyConvert.ToDouble(_ReaderValue);
                                }

                                _ReaderValue = _DbDataReader["RCost"];
                                if (_ReaderValue != DBNull.Value)
                                {
                                    _Item.RCost = MyConvert.ToDouble(_ReaderValue);
                                }
                                // Called after every joined and report field is set, so the saved
                                // original state includes them.
                                _Item.SetViewValue();//保存数据库原始状态
                                _Items.Add(_Item);
                            }
                        }
                    }
                }
                return _Items;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 【完整字段】通过传入的条件和所要的列获得高级行业(样式词)的对象集合
        /// </summary>
        /// <param name="aKey">数据库连接Key</param>
        /// <param name="aUUIDs">主键列表</param>
        /// <param name="aRecordReportFilter">报表过滤器</param>
        /// <param name="aColumns">所要的列数组，含列名、所属表或别名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorIndustryAdvancedStyle> GetListFull(DBKey aKey, List<Int64> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorIndustryAdvancedStyle>();
                }
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    // Same UUID split as the other overloads. The report filter is passed through
                    // unchecked.
                    SqlWhere _Where = iBaseXDao.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorIndustryAdvancedStyle.UUID, aUUIDs[0]);
                    _Wheres.Add(_Where);
                }
                else
                {
                    SqlWhere _Where = iBaseXDao.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorIndustryAdvancedStyle.UUID, aUUIDs);
                    _Wheres.Add(_Where);
                }
                return GetListFull(aKey, _Wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 通过传入的条件和所要的列获得高级行业(样式词)的虚拟表
        /// </summary>
        /// <param name="aKey">数据库连接Key</param>
        /// <param name="aWheres">检索条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aCallback">查询结果回调方法</param>
        /// <param name="aColumns">检索字段名的数组</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DbHelper = new DBHelper(aKey);
                // The command is disposed as soon as GetDataReader returns. A failure is only
                // logged, and the callback gets no error signal.
                using (DbCommand _DbCommand = iBaseXDao.GetSelectCommand(_DbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(_DbCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 通过传入的条件和所要的列获得高级行业(样式词)的虚拟表
        /// </summary>
        /// <param name="aKey">数据库连接Key</param>
        /// <param name="aWheres">检索条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aCallback">查询结果回调方法</param>
        /// <param name="aColumns">检索字段名的数组</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DbHelper = new DBHelper(aKey);
                // Same disposal and error handling as GetDataReader, but with the union select.
                using (DbCommand _DbCommand = iBaseXDao.GetSelectUnionCommand(_DbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(_DbCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 通过传入的条件和所要的列获得高级行业(样式词)的虚拟表
        /// </summary>
        /// <param name="aKey">数据库连接Key</param>
        /// <param name="aWheres">检索条件</param>
        /// <param name="aRecordReportFilter">报表过滤器</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aCallback">查询结果回调方法</param>
        /// <param name="aColumns">检索字段名的数组</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DbHelper = new DBHelper(aKey);
                // aRecordReportFilter must not be null. Its dates bound the report figures.
                using (DbCommand _DbCommand = iBaseXDao.GetSelectFullCommand(_DbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(_DbCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }


        /// <summary>
        /// 通过传入的条件和所要的列获得高级行业(样式词)的实体对象
        /// </summary>
        /// <param name="aKey">数据库连接Key</param>
        /// <param name="aUUID">UUID</param>
        /// <param name="aColumns">需要检索的列名数组，如果为空时则检索实体类的全部字段</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorIndustryAdvancedStyle GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                // The lookup goes by UUID, not Id. Errors are logged and give null.
                DBHelper _DbHelper = new DBHelper(aKey);
                return GetByIndex(_DbHelper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 新增数据时自动填充默认值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSeniorIndustryAdvancedStyle aSource)
        {
            try
            {
                // A null source is ignored. Defaults are filled only on a real record.
                if (aSource != null)
                {
                    SetAddDefaultBase(aKey, aSource);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 只有全匹配指标列表是否需要重复检查
        /// </summary>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            return false;
        }

        /// <summary>
        /// 更新时去重处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorIndustryAdvancedStyle aSource)
        {

        }






        /// <summary>
        /// 让数据合法
        /// </summary>
        /// <param name="aKey">数据库连接Key</param>
        /// <param name="aItem">高级行业(样式词)的实体</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorIndustryAdvancedStyle aItem)
        {
            return ToValid(aKey, aItem, null, true);
        }

#if BSENIORINDUSTRYADVANCEDSTYLE_HNAME
        // Another product's check: HName (MSeniorIndustryAdvancedStyle.AllColumn/StringColumn), a column no
        // industry-style table holds; the written ToValid in BSeniorIndustryAdvancedStyle.Validate.cs checks this
        // table's columns.
        /// <summary>
        /// 让数据合法
        /// </summary>
        /// <param name="aKey">数据库连接Key</param>
        /// <param name="aItem">高级行业(样式词)的实体</param>
        /// <param name="aColumns">需要处理的字段，为null或条数为0表示全部处理</param>
        /// <param name="aValidAll">是否需要进行全面的验证</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorIndustryAdvancedStyle aItem, List<string> aColumns, Boolean aValidAll)
        {
            List<ValidResult> ValidationResultList = new List<ValidResult>();
            try
            {
                // With IgnoreValidate set to 1, every record is reported valid without any check.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ValidationResultList;
                }
                // Records marked for deletion are never validated, so they return no errors.
                if (aItem == null || aItem.Tag == Editor.Domain.CommEnum.ETagType.Delete)
                {
                    //如果该实体为空或其标记为待删除时则跳过验证
                    return ValidationResultList;
                }
                if (aColumns == null || aColumns.Count == 0)
                {
                    //如果为空集合时则默认验证部分字段
                    aColumns = new List<string>() { "", "", "", "", "", "" };
                }
                bool needBreak = false;
                // Columns are validated in parallel, so the order of results in the returned list
                // does not follow aColumns.
                Parallel.ForEach(aColumns, (_EachColumn) =>
                {
                    //======================样式词关联控制========================
                    if (!needBreak)
                    {
                        ValidResult _ValidError = null;
                        switch (_EachColumn)
                        {
                            case MSeniorIndustryAdvancedStyle.StringColumn.HName:
                                //指标名
                                _ValidError = MSeniorIndustryAdvancedStyle.AllColumn.HName.NOTEMPTY_BY_LENGTH_MAXLENGTH_BYTEUTF8(aItem.HName, 120, 3);
                                // The first check measures the name in UTF-8 bytes, 120 at most,
                                // with 3 bytes counted per Chinese character. On failure its
                                // result is replaced by the field-name limit error.
                                if (_ValidError != null)
                                {
                                    //检查指标名长度，数据库中是UTF8共3个字符对应一个汉字
                                    _ValidError = MSeniorIndustryAdvancedStyle.AllColumn.HName.VALIDATE_BY_FIELD_NAME_LIMIT_LENGTH(120, 120 / 3 + (120 % 3 == 0 ? 0 : 1));
                                }
                                if (_ValidError != null)
                                {
                                    ValidationResultList.Add(_ValidError);
                                    // In single-error mode the flag stops columns that have not
                                    // started yet. Columns already being validated on other
                                    // threads still finish.
                                    if (!aValidAll)
                                    {
                                        needBreak = true;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                // An exception is logged, and whatever results were collected before it are still
                // returned.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return ValidationResultList;
        }
#endif

        /// <summary>
        /// 高级行业(样式词)的数据重复性验证
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aParentUuids">父对象的列表</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<Int64> aParentUuids)
        {
        }

        /// <summary>
        /// 高级行业(样式词)的数据冲突性验证
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aParentUuids">父对象的列表</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<Int64> aParentUuids)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return;
                }
                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }
                Parallel.ForEach(aParentUuids, (_ParentUuid) =>
                {
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }


#if BSENIORINDUSTRYADVANCEDSTYLE_PROCESS
        // Another product's default tag: a Process column (StringColumn.Process) that no industry-style table
        // holds, through ExistRowByUuidAndProcess/UpdateColumnByUuid, which no DAL holds; nothing calls it.
        /// <summary>
        /// 高级行业(样式词)默认标记process为1
        /// </summary>
        /// <param name="aConn">数据库连接.</param>
        /// <param name="aIndexs">高级行业(样式词)的UUID列表.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<Int64> aIndexs)
        {
            try
            {
                // A null or empty list does nothing.
                if (aIndexs == null || aIndexs.Count == 0)
                {
                    return;
                }
                // UUIDs are split into chunks of EditorConfig.TaskCount. Chunks and the UUIDs
                // inside them run in parallel against the same connection.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), (item) =>
                {
                    var t_Nums = item;
                    Parallel.ForEach(t_Nums, (_Uuid) =>
                    {
                        // Rows that already have Process = 1 are skipped, so each UUID costs one
                        // existence check and at most one single-column update.
                        if (!iBaseXDao.ExistRowByUuidAndProcess(aConn, _Uuid, 1))
                        {
                            iBaseXDao.UpdateColumnByUuid(aConn, _Uuid, false, new SqlColumn(MSeniorIndustryAdvancedStyle.StringColumn.Process, 1));
                        }
                    });
                });
            }
            catch (Exception ex)
            {
                // An exception stops the loops after logging. Rows already updated keep Process =
                // 1, because no transaction is opened here.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif



#if BSENIORINDUSTRYADVANCEDSTYLE_MODELDATA
        // Another data layer: the model reads and writes itself (MSeniorIndustryAdvancedStyle.GetList with no
        // connection, BatchUpdateByUuid), TreeEditStatusFactory.TouchPlan/TouchGroup hand back threads and
        // TaskCommand.Render counts; nothing calls it.
        /// <summary>
        /// 修改单元状态
        /// </summary>
        /// <param name="aComm">取消标记、进度、错误等等</param>
        /// <param name="aKey">数据库连接Key</param>
        /// <param name="aSelectedUuid">选出的数据</param>
        /// <param name="aData">要赋的值</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditPause(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, EPause aData)
        {
            // The transaction starts before the try block. From here on every path reaches the
            // finally block.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            //控制变量
            SqlColumn[] _SelectColumns = null;
            string[] _UpdateColumns = null;
            DateTime _UpdateTime;
            int _TaskTotalCount = 0;
            int _TaskCurrentCount = 0;
            bool _TaskResult = true;
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                //单元标记修改，所以依赖所有关联表的修改状态
                _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIndustryAdvancedStyle.UUID,TableName=MSeniorIndustryAdvancedStyle.TableName},
                    new SqlColumn(){ ColumnName = MSeniorIndustryAdvancedStyle.StringColumn.GroupUuid,TableName=MSeniorIndustryAdvancedStyle.TableName},
                    new SqlColumn(){ ColumnName = MSeniorIndustryAdvancedStyle.StringColumn.PlanUuid,TableName=MSeniorIndustryAdvancedStyle.TableName},
                    new SqlColumn(){ ColumnName = MSeniorIndustryAdvancedStyle.StringColumn.Pause,TableName=MSeniorIndustryAdvancedStyle.TableName},
                };
                // Only these columns are written back. Plan and group UUIDs are included so the
                // rows keep the parents they were loaded with.
                _UpdateColumns = new string[] { MSeniorIndustryAdvancedStyle.StringColumn.Pause, MSeniorIndustryAdvancedStyle.StringColumn.PlanUuid, MSeniorIndustryAdvancedStyle.StringColumn.GroupUuid };
                _UpdateTime = DateTime.Now;
                // aSelectedUuid must not be null. Otherwise the exception is caught, the
                // transaction is rolled back and false is returned.
                _TaskTotalCount = aSelectedUuid.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                // The selection is processed in chunks of EditorConfig.TaskCount UUIDs running in
                // parallel. Each chunk does one UUID lookup and one batch update, and all chunks
                // share the transaction begun above.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (ls) =>
                {
                    // Once the task is cancelled or any chunk's batch update has failed, later
                    // chunks skip both the lookup and the update, but they still report progress
                    // below.
                    if (!aComm.IsCancel && _TaskResult)
                    {
                        List<MSeniorIndustryAdvancedStyle> t_Items = MSeniorIndustryAdvancedStyle.GetList(_SelectColumns, null, new SqlWhere(Editor.Domain.EditorDB.TableColumn.CSeniorIndustryAdvancedStyle.UUID, ls));
                        if (t_Items != null && t_Items.Count > 0)
                        {
                            foreach (MSeniorIndustryAdvancedStyle item in t_Items)
                            {
                                // Marks whether this row's pause value actually changes. Only
                                // changed rows touch the parent plan and group status.
                                bool t_ByItSelfEffcutRow = false;
                                if (item.Pause != aData)
                                {
                                    item.Pause = aData;
                                    t_ByItSelfEffcutRow = true;
                                }
                                if (t_ByItSelfEffcutRow)
                                {
                                    //检查周期
                                    foreach (Thread thread in _TreeStatus.TouchPlan(item.PlanUuid))
                                    {
                                        thread.Join();
                                    }
                                    //检查单元
                                    foreach (Thread thread in _TreeStatus.TouchGroup(item.GroupUuid))
                                    {
                                        thread.Join();
                                    }
                                }
                            }
                            // Every loaded row in the chunk is written, changed or not. Only
                            // Pause, PlanUuid and GroupUuid are written, matching _UpdateColumns.
                            if (!MSeniorIndustryAdvancedStyle.BatchUpdateByUuid(_DBHelper.Conn, t_Items, false, _UpdateColumns))
                            {
                                _TaskResult = false;
                            }
                        }
                    }
                    aComm.Render(ref _TaskCurrentCount, _TaskTotalCount);
                });
                // Cancellation or any failed chunk rolls back the whole transaction, so no row of
                // the selection keeps a new pause value.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                // Tree status is committed only after the database commit succeeds. A rollback
                // leaves it uncommitted.
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // Runs on every exit, including the early cancel return and the exception path, so
                // the writer held by this helper is always released.
                _DBHelper.ReleaseWriter();
            }
        }
#endif




    }
}

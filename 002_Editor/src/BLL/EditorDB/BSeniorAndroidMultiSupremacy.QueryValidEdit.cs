using Editor.BLL.Factory;
using Editor.BLL.Validate.Template;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级设置BLL类
    /// </summary>
    public partial class BSeniorAndroidMultiSupremacy
    {
        /// <summary>
        /// 查询数据列表（全量）
        /// </summary>
        /// <param name="aKey">数据源Key</param>
        /// <param name="aWheres">查询条件集合</param>
        /// <param name="aRecordReportFilter">指标数据时间段</param>
        /// <param name="aSorts">排序集合</param>
        /// <param name="aGroups">分组集合</param>
        /// <param name="aColumns">需要查询的字段</param>
        /// <returns>数据集合</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorAndroidMultiSupremacy> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Any exception is logged and turns into a null result. Callers must tell null
            // (failure) apart from an empty list (no rows).
            try
            {
                List<MSeniorAndroidMultiSupremacy> Result = new List<MSeniorAndroidMultiSupremacy>();
                DBHelper _DBHelper = new DBHelper(aKey);
                // The report metrics are limited to the StartDate and EndDate of the filter. The
                // filter must not be null, or the catch returns null.
                using (DbCommand _DbCommand = mDal.GetSelectFullCommand(_DBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader _DataReader = mDal.ExecuteReader(_DbCommand))
                    {
                        if (_DataReader != null)
                        {
                            while (_DataReader.Read())
                            {
                                MSeniorAndroidMultiSupremacy _Model = new MSeniorAndroidMultiSupremacy();
                                // First the requested columns are copied onto the model. Then the
                                // joined plan, group and report columns are read by name, so those
                                // columns must exist in every result of the full query.
                                ReaderToModel(_DataReader, _Model, aColumns);
                                Object _Temp = null;
                                _Temp = _DataReader["PName"];
                                // A NULL column leaves the model property at its default.
                                if (_Temp != DBNull.Value)
                                {
                                    _Model.PName = _Temp.ToString();
                                }
                                _Temp = _DataReader["PPause"];
                                if (_Temp != DBNull.Value)
                                {
                                    _Model.PPause = (EPause)MyConvert.ToShort(_Temp);
                                }
                                _Temp = _DataReader["GName"];
                                if (_Temp != DBNull.Value)
                                {
                                    _Model.GName = _Temp.ToString();
                                }
                                _Temp = _DataReader["GPause"];
                                if (_Temp != DBNull.Value)
                                {
                                    _Model.GPause = (EPause)MyConvert.ToShort(_Temp);
                                }
                                _Temp = _DataReader["PPlanOnlineStatus"];
                                if (_Temp != DBNull.Value)
                                {
                                    _Model.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(_Temp);
                                }
                                _Temp = _DataReader["GGroupOnlineStatus"];
                                if (_Temp != DBNull.Value)
                                {
                                    _Model.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(_Temp);
                                }
                                _Temp = _DataReader["RCtr"];
                                if (_Temp != DBNull.Value)
                                {
                                    _Model.RCtr = (MyConvert.ToDouble(_Temp));
                                }
                                _Temp = _DataReader["RImpression"];
                                if (_Temp != DBNull.Value)
                                {
                                    // Impression and click values are unboxed straight to long, so
                                    // the provider must return them as Int64. Any other type
                                    // throws, and the whole method returns null.
                                    _Model.RImpression = (long)_Temp;
                                }
                                _Temp = _DataReader["RClick"];
                                if (_Temp != DBNull.Value)
                                {
                                    _Model.RClick = (long)_Temp;
                                }
                                _Temp = _DataReader["RCpc"];
                                if (_Temp != DBNull.Value)
                                {
                                    _Model.RCpc = (MyConvert.ToDouble(_Temp));
                                }
                                _Temp = _DataReader["RCost"];
                                if (_Temp != DBNull.Value)
                                {
                                    _Model.RCost = (MyConvert.ToDouble(_Temp));
                                }
                                // Derived display values are computed only after every column has
                                // been loaded.
                                _Model.SetViewValue();
                                Result.Add(_Model);
                            }
                        }
                    }
                }
                return Result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 查询数据列表（全量）
        /// </summary>
        /// <param name="aKey">数据源Key</param>
        /// <param name="aUUIDs">UUID集合</param>
        /// <param name="aRecordReportFilter">指标数据时间段</param>
        /// <param name="aColumns">需要查询的字段</param>
        /// <returns>数据集合</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorAndroidMultiSupremacy> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                // A null or empty UUID list returns an empty list without querying, unlike the
                // null returned on an exception.
                if (aUUIDs == null || aUUIDs.Count == 0) { return new List<MSeniorAndroidMultiSupremacy>(); }
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                // A single UUID uses an equality condition, and several UUIDs use a containment
                // condition.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere _Where = mDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorAndroidMultiSupremacy.UUID), aUUIDs[0]);
                    _Wheres.Add(_Where);
                }
                else
                {
                    SqlWhere _Where = mDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAndroidMultiSupremacy.UUID), aUUIDs);
                    _Wheres.Add(_Where);
                }
                // No sorting or grouping is applied, so rows come back in the order the query
                // produces them.
                return GetListFull(aKey, _Wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 查询数据列表，将数据放置到回调函数中
        /// </summary>
        /// <param name="aKey">数据源Key</param>
        /// <param name="aWheres">查询条件集合</param>
        /// <param name="aSorts">排序集合</param>
        /// <param name="aGroups">分组集合</param>
        /// <param name="aCallback">回调</param>
        /// <param name="aColumns">需要查询的字段</param>
        /// <returns>无</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                using (DbCommand _DbCommand = mDal.GetSelectCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    // The command is disposed after the callback has consumed the reader.
                    GetDataReader(_DbCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged only. The callback may have received some rows before the
                // failure.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 查询数据列表，将数据放置到回调函数中
        /// </summary>
        /// <param name="aKey">数据源Key</param>
        /// <param name="aWheres">查询条件集合</param>
        /// <param name="aSorts">排序集合</param>
        /// <param name="aGroups">分组集合</param>
        /// <param name="aCallback">回调</param>
        /// <param name="aColumns">需要查询的字段</param>
        /// <returns>无</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                // This is the same as GetDataReader, but it uses the union select command.
                using (DbCommand _DbCommand = mDal.GetSelectUnionCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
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
        /// 查询数据列表，将数据放置到回调函数中（全量）
        /// </summary>
        /// <param name="aKey">数据源Key</param>
        /// <param name="aWheres">查询条件集合</param>
        /// <param name="aRecordReportFilter">指标数据时间段</param>
        /// <param name="aSorts">排序集合</param>
        /// <param name="aGroups">分组集合</param>
        /// <param name="aCallback">回调</param>
        /// <param name="aColumns">需要查询的字段</param>
        /// <returns>无</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                // The report filter dates bound the metrics, and a null filter is caught and
                // logged.
                using (DbCommand _DbCommand = mDal.GetSelectFullCommand(_DBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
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
        /// 根据主键查询对象
        /// </summary>
        /// <param name="aKey">数据源Key</param>
        /// <param name="aUUID">UUID</param>
        /// <param name="aColumns">需要查询的字段</param>
        /// <returns>对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorAndroidMultiSupremacy GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                return GetByIndex(_DBHelper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Failure is reported as null, the same as a missing row.
                return null;
            }
        }

        /// <summary>
        /// 加载默认属性
        /// </summary>
        /// <param name="aKey">数据源Key</param>
        /// <param name="aSource">来源对象</param>
        /// <returns>无</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSeniorAndroidMultiSupremacy aSource)
        {
            try
            {
                // A null source is ignored.
                if (aSource == null) { return; }
                SetAddDefaultBase(aKey, aSource);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 需要进行Memory搜索的对象
        /// </summary>
        /// <param name="aColumns">All：全量检测</param>
        /// <returns>搜索的条件</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<String> aColumns)
        {
            // This always returns false, so no in-memory repeat search is done for this type.
            return false;
        }

        /// <summary>
        /// 广泛的属性去重
        /// </summary>
        /// <param name="aSource">更新后的对象</param>
        /// <returns>无</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorAndroidMultiSupremacy aSource)
        {
        }
        
        #region 数据校验
                /// <summary>
        /// 数据校验
        /// </summary>
        /// <param name="aKey">数据源Key</param>
        /// <param name="aItem">被验证的数据</param>
        /// <returns>验证结果集</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorAndroidMultiSupremacy aItem)
        {
            return ToValid(aKey, aItem, null, true);
        }

        // Written for another product's columns: this check reads Name, Creative, LandedUrl,
        // Append*Before/After, ClickUrl, GoogleClickID, ClickID and AppendThridMacro* (no Android
        // multi-link model holds them) through validators SeniorAndroidMultiSupremacyValidate lacks; the
        // class's check is in BSeniorAndroidMultiSupremacy.Validate.cs.
#if BSENIORANDROIDMULTISUPREMACY_TOVALID_OTHER
        /// <summary>
        /// 数据校验
        /// </summary>
        /// <param name="aKey">数据源Key</param>
        /// <param name="aItem">被验证的数据</param>
        /// <param name="aColumns">需要校验的字段</param>
        /// <param name="aValidAll">是否遍历校验所有的字段（是的话查询出错误后返回结果集，不是的话找到错误立即中断返回结果集）</param>
        /// <returns>验证结果集</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorAndroidMultiSupremacy aItem, List<String> aColumns, bool aValidAll)
        {
            List<ValidResult> ValidationResultList = new List<ValidResult>();
            try
            {
                // When the global switch is set, no validation runs and the list is always empty.
                if (EditorConfig.IgnoreValidate == 1) { return ValidationResultList; }
                // A null item, or an item tagged for deletion, is never validated.
                if (aItem == null || aItem.Tag == ETagType.Delete) { return ValidationResultList; }

                // When no columns are given, a default field list is checked.
                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new List<string> { 
                                                "UUID",
                                                "Name",
                                                "Creative",
                                                "LandedUrl",
                                                "AppendUrlBefore",
                                                "AppendMacroBefore",
                                                "AppendCustomMacroBefore",
                                                "AppendExpressionBefore",
                                                "AppendUrlAfter",
                                                "AppendMacroAfter",
                                                "AppendCustomMacroAfter",
                                                "AppendExpressionAfter",
                                                "ClickUrl",
                                                "GoogleClickID",
                                                "ClickID",
                                                "AppendThridMacroClickID",
                                                "AppendThridMacroClickTime",
                                                "AppendThridMacroCriteria",
                                                "AppendThridMacroPublisherID",
                                                    };
                }
                Boolean needBreak = false;
                // The columns are validated in parallel, so the order of the results does not
                // follow the column order.
                Parallel.ForEach(aColumns, q =>
                {
                    ValidResult _ValidResult = null;
                    // A name with no matching case produces no result and is ignored.
                    switch (q)
                    {
                        case "UUID":
                            _ValidResult = SeniorAndroidMultiSupremacyValidate.ValidateUUID(aItem.UUID);
                            break;
                        case "Name":
                            // Name is the only check that receives the data source key, so it can
                            // consult stored data.
                            _ValidResult = SeniorAndroidMultiSupremacyValidate.ValidateName(aKey, aItem.UUID,  aItem.Name);
                            break;
                        case "Creative":
                            _ValidResult = SeniorAndroidMultiSupremacyValidate.ValidateCreative(aItem.UUID,  aItem.Creative);
                            break;
                        case "LandedUrl":
                            _ValidResult = SeniorAndroidMultiSupremacyValidate.ValidateLandedUrl(aItem.UUID,  aItem.LandedUrl);
                            break;
                        case "AppendUrlBefore":
                            _ValidResult = SeniorAndroidMultiSupremacyValidate.ValidateAppendUrlBefore(aItem.UUID,  aItem.AppendUrlBefore);
                            break;
                        case "AppendMacroBefore":
                            _ValidResult = SeniorAndroidMultiSupremacyValidate.ValidateAppendMacroBefore(aItem.UUID,  aItem.AppendMacroBefore);
                            break;
                        case "AppendCustomMacroBefore":
                            _ValidResult = SeniorAndroidMultiSupremacyValidate.ValidateAppendCustomMacroBefore(aItem.UUID,  aItem.AppendCustomMacroBefore);
                            break;
                        case "AppendExpressionBefore":
                            _ValidResult = SeniorAndroidMultiSupremacyValidate.ValidateAppendExpressionBefore(aItem.UUID,  aItem.AppendExpressionBefore);
                            break;
                        case "AppendUrlAfter":
                            _ValidResult = SeniorAndroidMultiSupremacyValidate.ValidateAppendUrlAfter(aItem.UUID,  aItem.AppendUrlAfter);
                            break;
                        case "AppendMacroAfter":
                            _ValidResult = SeniorAndroidMultiSupremacyValidate.ValidateAppendMacroAfter(aItem.UUID,  aItem.AppendMacroAfter);
                            break;
                        case "AppendCustomMacroAfter":
                            _ValidResult = SeniorAndroidMultiSupremacyValidate.ValidateAppendCustomMacroAfter(aItem.UUID,  aItem.AppendCustomMacroAfter);
                            break;
                        case "AppendExpressionAfter":
                            _ValidResult = SeniorAndroidMultiSupremacyValidate.ValidateAppendExpressionAfter(aItem.UUID,  aItem.AppendExpressionAfter);
                            break;
                        case "ClickUrl":
                            _ValidResult = SeniorAndroidMultiSupremacyValidate.ValidateClickUrl(aItem.UUID,  aItem.ClickUrl);
                            break;
                        case "GoogleClickID":
                            _ValidResult = SeniorAndroidMultiSupremacyValidate.ValidateGoogleClickID(aItem.UUID,  aItem.GoogleClickID);
                            break;
                        case "ClickID":
                            _ValidResult = SeniorAndroidMultiSupremacyValidate.ValidateClickID(aItem.UUID,  aItem.ClickID);
                            break;
                        case "AppendThridMacroClickID":
                            _ValidResult = SeniorAndroidMultiSupremacyValidate.ValidateAppendThridMacroClickID(aItem.UUID,  aItem.AppendThridMacroClickID);
                            break;
                        case "AppendThridMacroClickTime":
                            _ValidResult = SeniorAndroidMultiSupremacyValidate.ValidateAppendThridMacroClickTime(aItem.UUID,  aItem.AppendThridMacroClickTime);
                            break;
                        case "AppendThridMacroCriteria":
                            _ValidResult = SeniorAndroidMultiSupremacyValidate.ValidateAppendThridMacroCriteria(aItem.UUID,  aItem.AppendThridMacroCriteria);
                            break;
                        case "AppendThridMacroPublisherID":
                            _ValidResult = SeniorAndroidMultiSupremacyValidate.ValidateAppendThridMacroPublisherID(aItem.UUID,  aItem.AppendThridMacroPublisherID);
                            break;
                    }

                    if (_ValidResult != null)
                    {
                        lock (ValidationResultList)
                        {
                            ValidationResultList.Add(_ValidResult);
                        }
                        if (!aValidAll)
                        {
                            needBreak = true;
                        }
                    }
                    // When aValidAll is false, the first error sets the flag. Parallel.ForEach
                    // does not stop other iterations on a return, so more than one result can
                    // still be collected.
                    if (needBreak) { return; }
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return ValidationResultList;
        }
#endif

        /// <summary>
        /// 重复项验证
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aParentUuids">上一层级的UUID</param>
        /// <returns>无</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<Int64> aParentUuids)
        {
        }

        /// <summary>
        /// 冲突项验证
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aParentUuids">上一层级的UUID</param>
        /// <returns>无</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<Int64> aParentUuids)
        {
            try
            {
                // This is skipped when validation is globally disabled, or when there are no
                // parent UUIDs.
                if (EditorConfig.IgnoreValidate == 1) { return; }
                if (aParentUuids == null || aParentUuids.Count == 0) { return; }

                // Each parent UUID is looked up in parallel on the shared connection. A missing
                // row just ends that iteration.
                Parallel.ForEach(aParentUuids, q =>
                {
                    MSeniorAndroidMultiSupremacy _Exist = GetByIndex(aConn, q, null);
                    if (_Exist == null) { return; }
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
        
        #region 数据更新

        // Written for another data layer: EditPause/EditDefault read and write SysStatus, Sync (ESync),
        // UpdateTime and ParentUUID columns that no Android multi-link table holds, and all three update
        // through a dictionary ISeniorAndroidMultiSupremacy.Update and TaskCommand.AddAContent/SetCurrent/
        // SetStatus that no part holds; nothing in the first commit calls them.
#if BSENIORANDROIDMULTISUPREMACY_SYNC
        /// <summary>
        /// 更新对象标记
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aIndexs">任务UUID列表</param>
        /// <returns>无</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<Int64> aIndexs)
        {
            try
            {
                if (aIndexs == null || aIndexs.Count == 0) { return; }
                // The UUIDs are split by EditorConfig.TaskCount so that each update statement uses
                // an IN list of bounded size. Empty chunks are skipped.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), q =>
                {
                    if (q == null || q.Count == 0) { return; }
                    SqlWhere _Where = mDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAndroidMultiSupremacy.UUID), q);
                    Dictionary<String, Object> Values = new Dictionary<String, Object>();
                    // Every listed row is reset to the Normal tag in one statement per chunk,
                    // without reading the rows first.
                    Values[JW_SeniorAndroidMultiSupremacy.FieldTag] = ETagType.Default;
                    mDal.Update(aConn, Values, null, _Where);
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 批量修改暂停状态
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="aKey">数据源key</param>
        /// <param name="aSelectedUuid">需要处理的UUID列表</param>
        /// <param name="aData">切换的暂停状态</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean EditPause(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, EPause aData)
        {
            // The transaction is opened before the try block. Because of this, the catch and
            // finally blocks can always roll back and release the writer, including on the early
            // return when the task is already cancelled.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // If the task is cancelled before any work starts, the method returns false. The
                // finally block still runs and releases the writer, but this path does not call
                // Rollback.
                if (aComm.IsCancel) { return false; }
                // Only the key, status, tag and sync columns are read. The before model therefore holds
                // just these fields, plus whatever the update writes.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.UUID),TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.TableName},
                    new SqlColumn(){ ColumnName = JW_SeniorAndroidMultiSupremacy.FieldSysStatus,TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.TableName},
                    new SqlColumn(){ ColumnName = JW_SeniorAndroidMultiSupremacy.FieldTag,TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.TableName},
                    new SqlColumn(){ ColumnName = JW_SeniorAndroidMultiSupremacy.FieldSync,TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.TableName},
                };

                // Only the pause, tag and sync columns are written. Other fields on the clone,
                // including UpdateTime, are not stored by this update.
                String[] _UpdateColumns = new String[]
                    {
                    JW_SeniorAndroidMultiSupremacy.FieldPause,
                    JW_SeniorAndroidMultiSupremacy.FieldTag,
                    JW_SeniorAndroidMultiSupremacy.FieldSync,
                    };
                // One timestamp is shared by every row in the batch, so all rows edited together
                // carry the same UpdateTime.
                DateTime _UpdateTime = DateTime.Now;
                Int32 _TaskTotalCount = aSelectedUuid.Count;
                Int32 _TaskCurrentCount = 0;
                Boolean _TaskResult = true;
                // The UUIDs are split into chunks sized by EditorConfig.TaskCount. The chunks run
                // one at a time, because all chunks share one connection and one transaction from
                // the same DBHelper.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, q =>
                {
                    foreach (Int64 _UUID in q)
                    {
                        // This checks the shared flag before each row. Once one partition fails or
                        // the task is cancelled, every partition stops at its next row, and the
                        // whole batch is then rolled back.
                        if (aComm.IsCancel || !_TaskResult) { break; }
                        try
                        {
                            MSeniorAndroidMultiSupremacy _BeforeModel = GetByIndex(_DBHelper.Conn, _UUID, _SelectColumns);
                            // A UUID with no matching row is skipped quietly and does not count as
                            // a failure.
                            if (_BeforeModel == null) { continue; }
                            // The before model is kept unchanged so that AddBatch can compare the
                            // old and new states. All edits go to the clone.
                            MSeniorAndroidMultiSupremacy _AfterModel = _BeforeModel.ObjectClone();
                            _AfterModel.Pause = aData;
                            _AfterModel.Tag = ETagType.Default;
                            _AfterModel.UpdateTime = _UpdateTime;
                            Dictionary<String, Object> Values = _AfterModel.ToDBDictionary<MSeniorAndroidMultiSupremacy>(_UpdateColumns);
                            SqlWhere _Where = mDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.nameof(JW_SeniorAndroidMultiSupremacy.UUID), _UUID);
                            Int32 _UpdateRec = mDal.Update(_DBHelper.Conn, Values, null, _Where);
                            if (_UpdateRec > 0)
                            {
                                // The before and after pair is queued for the tree status only
                                // when a row was actually updated. Rows whose ID matched nothing
                                // leave the tree untouched.
                                _TreeStatus.AddBatch(_BeforeModel, _AfterModel);
                                aComm.AddAContent(_AfterModel.AppName + " Update !" + "</br>");
                            }
                            aComm.SetCurrent(_TaskCurrentCount, _TaskTotalCount);
                            aComm.SetOther();
                        }
                        catch (Exception ex)
                        {
                            // A failure in one row is not rethrown. Clearing the flag is the only
                            // signal that reaches the code after the parallel loop, and it causes
                            // a rollback.
                            _TaskResult = false;
                            App.Logging.LogContext.GetLogger().Print.Error(ex);
                        }
                    }
                });
                // Cancellation and row failures both end in a rollback, so the batch is all or
                // nothing. The tree status is committed only after the database commit, so the
                // tree never shows changes that were rolled back.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                // The tree status changes collected by AddBatch are applied only here, after the
                // database commit succeeds.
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
                // The writer is released on every path: success, rollback and exception.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 修改指定字段的值
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="aKey">数据源key</param>
        /// <param name="aSelectedUuid">需要处理的UUID列表</param>
        /// <param name="aData">新值</param>
        /// <param name="aColumn">需要编辑的列</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean EditDefault(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, String aData, String aColumn)
        {
            // The transaction is opened before the try block so that every exit path can roll back
            // and release the writer.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel) { return false; }
                // Update time and sync are read as well as the key columns, so that the before
                // model used for the tree status holds them.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.UUID),TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.TableName},
                    new SqlColumn(){ ColumnName = JW_SeniorAndroidMultiSupremacy.FieldSysStatus,TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.TableName},
                    new SqlColumn(){ ColumnName = JW_SeniorAndroidMultiSupremacy.FieldTag,TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.TableName},
                    new SqlColumn(){ ColumnName = JW_SeniorAndroidMultiSupremacy.FieldUpdateTime,TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.TableName},
                    new SqlColumn(){ ColumnName = JW_SeniorAndroidMultiSupremacy.FieldSync,TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.TableName},
                };

                // The edited column always travels with tag, update time and sync, so any edited
                // row is marked as changed locally.
                List<String> _UpdateColumns = new List<string>
                    {
                    aColumn,
                    JW_SeniorAndroidMultiSupremacy.FieldTag,
                    JW_SeniorAndroidMultiSupremacy.FieldUpdateTime,
                    JW_SeniorAndroidMultiSupremacy.FieldSync,
                    };
                String ValidColumn = aColumn;
                // The new value is checked once for the target column. An error does not stop the
                // edit: it still goes ahead, but records the error code and column in the status
                // model that later marks each row.
                ValidResult _ErrorValid = SeniorAndroidMultiSupremacyValidate.Validate(aKey, aData, aColumn);
                LocalStatusModel _ErrorModel = null;
                if (_ErrorValid.IsError)
                {
                    _ErrorModel = new LocalStatusModel();
                    _ErrorModel.ColumnName = ValidColumn;
                    _ErrorModel.ErrorCode = _ErrorValid.ErrorCode;
                }
                DateTime _UpdateTime = DateTime.Now;
                Int32 _TaskTotalCount = aSelectedUuid.Count;
                Int32 _TaskCurrentCount = 0;
                Boolean _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, q =>
                {
                    foreach (Int64 _UUID in q)
                    {
                        if (aComm.IsCancel || !_TaskResult) { break; }
                        try
                        {
                            MSeniorAndroidMultiSupremacy _BeforeModel = GetByIndex(_DBHelper.Conn, _UUID, _SelectColumns);
                            if (_BeforeModel == null) { continue; }
                            MSeniorAndroidMultiSupremacy _AfterModel = _BeforeModel.ObjectClone();
                            _AfterModel.UpdateTime = _UpdateTime;
                            _AfterModel.Tag = ETagType.Default;
                            // Validation runs once, before the loop, against the single new value.
                            // So either every selected row is written with the error mark, or
                            // every row is written as a normal update.
                            if (_ErrorModel != null)
                            {
                                _AfterModel.SysStatus = _ErrorModel.SysStatus;
                                _AfterModel.Sync = Editor.Domain.CommEnum.ESync.Local;
                                // The dictionary is built from the error model, so the stored
                                // SysStatus and error details come from the validation result and
                                // not from the edited value. Sync is set to Local so the row is
                                // kept as a local edit carrying an error mark. The edited
                                // column still carries the new value.
                                Dictionary<String, Object> dddd = _AfterModel.ToDBDictionary<LocalStatusModel>(_ErrorModel, _UpdateColumns);
                                dddd[aColumn] = aData;
                                SqlWhere _Where = mDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.nameof(JW_SeniorAndroidMultiSupremacy.UUID), _UUID);
                                Int32 _UpdateRec = mDal.Update(_DBHelper.Conn, dddd, null, _Where);
                                if (_UpdateRec > 0)
                                {
                                    aComm.AddAContent(_AfterModel.UUID + " Update !" + _ErrorValid.ErrorCode.ToString() + "</br>");
                                }
                            }
                            else
                            {
                                // A valid edit marks the row for update, and only this branch
                                // queues the change for the tree status.
                                _AfterModel.Sync = Editor.Domain.CommEnum.ESync.Update;
                                Dictionary<String, Object> Values = _AfterModel.ToDBDictionary<MSeniorAndroidMultiSupremacy>(_UpdateColumns);
                                Values[aColumn] = aData;
                                // When the parent UUID equals -130, SysStatus is built from the
                                // plan's online status and pause; otherwise it comes from the
                                // group's. The combined value overwrites whatever SysStatus the
                                // cloned model carried, so a valid edit recomputes the status from
                                // the parent row.
                                Values[JW_SeniorAndroidMultiSupremacy.FieldSysStatus] = MyConvert.Combine(_AfterModel.ParentUUID == -130 ? _AfterModel.PPlanOnlineStatus : _AfterModel.GGroupOnlineStatus, _AfterModel.ParentUUID == -130 ? _AfterModel.PPause : _AfterModel.GPause);
                                SqlWhere _Where = mDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.nameof(JW_SeniorAndroidMultiSupremacy.UUID), _UUID);
                                Int32 _UpdateRec = mDal.Update(_DBHelper.Conn, Values, null, _Where);
                                if (_UpdateRec > 0)
                                {
                                    aComm.AddAContent(_AfterModel.UUID + " Update !" + "</br>");
                                    _TreeStatus.AddBatch(_BeforeModel, _AfterModel);
                                }
                            }
                            aComm.SetCurrent(_TaskCurrentCount, _TaskTotalCount);
                            // The status is reported for every row that was found, whether or not
                            // its update touched a row.
                            aComm.SetStatus(_AfterModel.SysStatus, _AfterModel.PName,  _AfterModel.PPlanOnlineStatus, _AfterModel.PPause, _AfterModel.GName,  _AfterModel.GGroupOnlineStatus, _AfterModel.GPause);
                        }
                        catch (Exception ex)
                        {
                            _TaskResult = false;
                            App.Logging.LogContext.GetLogger().Print.Error(ex);
                        }
                    }
                });
                // This follows the same all or nothing rule as EditPause: a cancel or any row
                // failure rolls back the whole batch.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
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
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        #endregion
    }
}

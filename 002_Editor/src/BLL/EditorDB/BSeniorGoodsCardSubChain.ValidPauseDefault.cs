using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSubChain
    {
        #region Get

        /// <summary>
        /// Reads rows with their parent names, pause and online states, and report figures for the
        /// filter's date range. Any failure is logged and null is returned, so callers must tell
        /// null (failure) apart from an empty list (no rows).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsCardSubChain> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorGoodsCardSubChain> _Result = new List<MSeniorGoodsCardSubChain>();

                DBHelper _DBHelper = new DBHelper(aKey);
                // StartDate and EndDate are read from aRecordReportFilter without a null check, so
                // a null filter ends in the catch and returns null.
                using (DbCommand _Command = BSeniorGoodsCardSubChain.iDal.GetSelectFullCommand(_DBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader _Reader = BSeniorGoodsCardSubChain.iDal.ExecuteReader(_Command))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                MSeniorGoodsCardSubChain _Item = new MSeniorGoodsCardSubChain();
                                BSeniorGoodsCardSubChain.ReaderToModel(_Reader, _Item, aColumns);
                                // The joined parent and report columns are read by their alias
                                // names. A NULL value leaves the model's default in place.
                                object _PName; _PName = _Reader["PName"];
                                if (_PName != System.DBNull.Value)
                                {
                                    _Item.PName = _PName.ToString();
                                }
                                object _PPause; _PPause = _Reader["PPause"];
                                if (_PPause != System.DBNull.Value)
                                {
                                    _Item.PPause = MyConvert.ToEnum<EPause>(_PPause);
                                }
                                object _GName; _GName = _Reader["GName"];
                                if (_GName != System.DBNull.Value)
                                {
                                    _Item.GName = _GName.ToString();
                                }
                                object _GPause; _GPause = _Reader["GPause"];
                                if (_GPause != System.DBNull.Value)
                                {
                                    _Item.GPause = MyConvert.ToEnum<EPause>(_GPause);
                                }
                                object _PPlanOnlineStatus; _PPlanOnlineStatus = _Reader["PPlanOnlineStatus"];
                                if (_PPlanOnlineStatus != System.DBNull.Value)
                                {
                                    _Item.PPlanOnlineStatus = MyConvert.ToEnum<EOnlineStatus>(_PPlanOnlineStatus);
                                }
                                object _GGroupOnlineStatus; _GGroupOnlineStatus = _Reader["GGroupOnlineStatus"];
                                if (_GGroupOnlineStatus != System.DBNull.Value)
                                {
                                    _Item.GGroupOnlineStatus = MyConvert.ToEnum<EOnlineStatus>(_GGroupOnlineStatus);
                                }
                                object _RCtr; _RCtr = _Reader["RCtr"];
                                if (_RCtr != System.DBNull.Value)
                                {
                                    _Item.RCtr = MyConvert.ToDouble(_RCtr);
                                }
                                object _RImpression; _RImpression = _Reader["RImpression"];
                                if (_RImpression != System.DBNull.Value)
                                {
                                    // Impression and click counts are unboxed directly to long, so
                                    // the provider must return them as Int64; any other type
                                    // throws and the whole list becomes null.
                                    _Item.RImpression = (long)_RImpression;
                                }
                                object _RClick; _RClick = _Reader["RClick"];
                                if (_RClick != System.DBNull.Value)
                                {
                                    _Item.RClick = (long)_RClick;
                                }
                                object _RCpc; _RCpc = _Reader["RCpc"];
                                if (_RCpc != System.DBNull.Value)
                                {
                                    _Item.RCpc = MyConvert.ToDouble(_RCpc);
                                }
                                object _RCost; _RCost = _Reader["RCost"];
                                if (_RCost != System.DBNull.Value)
                                {
                                    _Item.RCost = MyConvert.ToDouble(_RCost);
                                }

                                // Display values are computed only after every field, including
                                // the report figures, has been filled.
                                _Item.SetViewValue();
                                _Result.Add(_Item);
                            }
                        }
                    }
                }

                return _Result;
            }
            catch (Exception _Ex)
            {
                BasicMethod.Logger.Error(_Ex);
                return null;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsCardSubChain> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                // An empty or null UUID list returns an empty list without touching the database.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorGoodsCardSubChain>();
                }

                List<SqlWhere> _Wheres = new List<SqlWhere>();
                // A single UUID uses an equality filter; several use a contain filter on UUID.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere _SqlWhere = BSeniorGoodsCardSubChain.iDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    _Wheres.Add(_SqlWhere);
                }
                else
                {
                    SqlWhere _SqlWhere = BSeniorGoodsCardSubChain.iDal.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    _Wheres.Add(_SqlWhere);
                }

                // No sorting or grouping is applied. Returns null if the inner query fails.
                return GetListFull(aKey, _Wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception _Ex)
            {
                BasicMethod.Logger.Error(_Ex);
                return null;
            }
        }


        /// <summary>
        /// Streams rows to aCallback instead of building models. Errors are logged and swallowed,
        /// so the caller gets no signal of failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                using (DbCommand _Command = BSeniorGoodsCardSubChain.iDal.GetSelectCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(_Command, aCallback);
                }
            }
            catch (Exception _Ex)
            {
                BasicMethod.Logger.Error(_Ex);
            }
        }


        /// <summary>
        /// Same as GetDataReader, but uses the union select command.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                using (DbCommand _Command = BSeniorGoodsCardSubChain.iDal.GetSelectUnionCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(_Command, aCallback);
                }
            }
            catch (Exception _Ex)
            {
                BasicMethod.Logger.Error(_Ex);
            }
        }


        /// <summary>
        /// Same streaming path, limited to the report filter's date range; a null filter is logged
        /// and nothing is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                using (DbCommand _Command = BSeniorGoodsCardSubChain.iDal.GetSelectFullCommand(_DBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(_Command, aCallback);
                }
            }
            catch (Exception _Ex)
            {
                BasicMethod.Logger.Error(_Ex);
            }
        }


        /// <summary>
        /// Returns null when the lookup throws; the error is logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorGoodsCardSubChain GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                return GetByIndex(_DBHelper.Conn, aUUID, aColumns);
            }
            catch (Exception _Ex)
            {
                BasicMethod.Logger.Error(_Ex);
                return null;
            }
        }


        #endregion

        #region SetAdd

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSeniorGoodsCardSubChain aSource)
        {
            try
            {
                // A null source is ignored rather than passed to the base defaults.
                if (aSource != null)
                {
                    SetAddDefaultBase(aKey, aSource);
                }
            }
            catch (Exception _Ex)
            {
                BasicMethod.Logger.Error(_Ex);
            }
        }

        #endregion



        #region NeedRepeat

        /// <summary>
        /// Always false: no column of this table triggers a repeat check, whatever aColumns holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            return false;

        }

        #endregion

        #region UpdateRepeat

        /// <summary>
        /// Does nothing for this table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorGoodsCardSubChain aSource)
        {


        }

        #endregion



        #region Validate

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorGoodsCardSubChain aItem)
        {
            // Validates every listed column and collects all errors.
            return BSeniorGoodsCardSubChain.ToValid(aKey, aItem, null, true);
        }

#if GOODSCARDSUBCHAIN_STATUS_CHECKERS // the 4-argument ToValid: a CN_Status column no table or model holds, the grid's joined values (PName, RCtr, ...) checked as columns, through a checker framework (Checker, ColumnNotNullChecker, ColumnNotContainChecker, ColumnMaximumLenghtChecker) that no part holds; the ToValid that stands is BSeniorGoodsCardSubChain.Validate.cs
        /// <summary>
        /// Validates the chosen columns of one item. When aValidAll is false, checking stops after
        /// the first error; exceptions are logged, and whatever was collected so far is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorGoodsCardSubChain aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> _ValidationResultList = new List<ValidResult>();
            try
            {
                // When IgnoreValidate is 1, no checks run and an empty list is returned, so the
                // caller sees the item as valid.
                if (EditorConfig.IgnoreValidate == 1)//忽略验证
                {
                    return _ValidationResultList;
                }

                // Null items and items tagged for deletion always pass with no results.
                if (aItem == null || aItem.Tag == ETagType.Delete)
                {
                    return _ValidationResultList;
                }

                // A null or empty column list means every listed column is validated.
                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new List<string>()
                    {
                         JW_SeniorGoodsCardSubChain.CN_Id,
                         JW_SeniorGoodsCardSubChain.CN_Status,
                         JW_SeniorGoodsCardSubChain.CN_PName,
                         JW_SeniorGoodsCardSubChain.CN_PPause,
                         JW_SeniorGoodsCardSubChain.CN_GName,
                         JW_SeniorGoodsCardSubChain.CN_GPause,
                         JW_SeniorGoodsCardSubChain.CN_PPlanOnlineStatus,
                         JW_SeniorGoodsCardSubChain.CN_GGroupOnlineStatus,
                         JW_SeniorGoodsCardSubChain.CN_RCtr,
                         JW_SeniorGoodsCardSubChain.CN_RImpression,
                         JW_SeniorGoodsCardSubChain.CN_RClick,
                         JW_SeniorGoodsCardSubChain.CN_RCpc,
                         JW_SeniorGoodsCardSubChain.CN_RCost,
                    };
                }

                #region 多线程

                bool _NeedBreak = false;
                object _ResultLock = new object();
                // Columns are checked in parallel, and every checker whose CheckColumnName matches
                // the column adds its results to the one shared list.
                Parallel.ForEach(aColumns, _Column =>
                {
                    // With aValidAll false, the first error sets _NeedBreak, and columns that
                    // start afterwards do no checking. Columns already running may still add
                    // results, so more than one error can come back.
                    if (_NeedBreak)
                    {
                        return;
                    }

                    List<Checker> _CheckerList = new List<Checker>();
                    _CheckerList.Add(new ColumnNotNullChecker(JW_SeniorGoodsCardSubChain.CN_Id_Index, JW_SeniorGoodsCardSubChain.CN_Id));// 编号
                    _CheckerList.Add(new ColumnNotNullChecker(JW_SeniorGoodsCardSubChain.CN_Status_Index, JW_SeniorGoodsCardSubChain.CN_Status));// 状态
                    _CheckerList.Add(new ColumnNotNullChecker(JW_SeniorGoodsCardSubChain.CN_PName_Index, JW_SeniorGoodsCardSubChain.CN_PName));// 推广产品
                    _CheckerList.Add(new ColumnNotNullChecker(JW_SeniorGoodsCardSubChain.CN_PPause_Index, JW_SeniorGoodsCardSubChain.CN_PPause));// 推广产品-暂停状态
                    _CheckerList.Add(new ColumnNotNullChecker(JW_SeniorGoodsCardSubChain.CN_GName_Index, JW_SeniorGoodsCardSubChain.CN_GName));// 推广宝贝名称
                    _CheckerList.Add(new ColumnNotNullChecker(JW_SeniorGoodsCardSubChain.CN_GPause_Index, JW_SeniorGoodsCardSubChain.CN_GPause));// 推广宝贝-暂停状态
                    _CheckerList.Add(new ColumnNotNullChecker(JW_SeniorGoodsCardSubChain.CN_PPlanOnlineStatus_Index, JW_SeniorGoodsCardSubChain.CN_PPlanOnlineStatus));// PPlan在线状态
                    _CheckerList.Add(new ColumnNotNullChecker(JW_SeniorGoodsCardSubChain.CN_GGroupOnlineStatus_Index, JW_SeniorGoodsCardSubChain.CN_GGroupOnlineStatus));// Group在线状态
                    _CheckerList.Add(new ColumnNotNullChecker(JW_SeniorGoodsCardSubChain.CN_RCtr_Index, JW_SeniorGoodsCardSubChain.CN_RCtr));// ctr
                    _CheckerList.Add(new ColumnNotNullChecker(JW_SeniorGoodsCardSubChain.CN_RImpression_Index, JW_SeniorGoodsCardSubChain.CN_RImpression));// 展现量
                    _CheckerList.Add(new ColumnNotNullChecker(JW_SeniorGoodsCardSubChain.CN_RClick_Index, JW_SeniorGoodsCardSubChain.CN_RClick));// 点击量
                    _CheckerList.Add(new ColumnNotNullChecker(JW_SeniorGoodsCardSubChain.CN_RCpc_Index, JW_SeniorGoodsCardSubChain.CN_RCpc));// 平均点击花费
                    _CheckerList.Add(new ColumnNotNullChecker(JW_SeniorGoodsCardSubChain.CN_RCost_Index, JW_SeniorGoodsCardSubChain.CN_RCost));// 花费

                    // Id and the report figures (RCtr, RImpression, RClick, RCpc, RCost) use the
                    // short forbidden set ",%". Text and status columns use the longer punctuation
                    // set.
                    _CheckerList.Add(new ColumnNotContainChecker(JW_SeniorGoodsCardSubChain.CN_Id_Index, JW_SeniorGoodsCardSubChain.CN_Id, "aA0", ",%"));// "编号"列不允许包含某些字符
                    _CheckerList.Add(new ColumnNotContainChecker(JW_SeniorGoodsCardSubChain.CN_Status_Index, JW_SeniorGoodsCardSubChain.CN_Status, "aA0", " -+¥_.@#$%^&*='~\",;?"));// "状态"列不允许包含某些字符
                    _CheckerList.Add(new ColumnNotContainChecker(JW_SeniorGoodsCardSubChain.CN_PName_Index, JW_SeniorGoodsCardSubChain.CN_PName, "aA0", " -+¥_.@#$%^&*='~\",;?"));// "推广产品"列不允许包含某些字符
                    _CheckerList.Add(new ColumnNotContainChecker(JW_SeniorGoodsCardSubChain.CN_PPause_Index, JW_SeniorGoodsCardSubChain.CN_PPause, "aA0", " -+¥_.@#$%^&*='~\",;?"));// "推广产品-暂停状态"列不允许包含某些字符
                    _CheckerList.Add(new ColumnNotContainChecker(JW_SeniorGoodsCardSubChain.CN_GName_Index, JW_SeniorGoodsCardSubChain.CN_GName, "aA0", " -+¥_.@#$%^&*='~\",;?"));// "推广宝贝名称"列不允许包含某些字符
                    _CheckerList.Add(new ColumnNotContainChecker(JW_SeniorGoodsCardSubChain.CN_GPause_Index, JW_SeniorGoodsCardSubChain.CN_GPause, "aA0", " -+¥_.@#$%^&*='~\",;?"));// "推广宝贝-暂停状态"列不允许包含某些字符
                    _CheckerList.Add(new ColumnNotContainChecker(JW_SeniorGoodsCardSubChain.CN_PPlanOnlineStatus_Index, JW_SeniorGoodsCardSubChain.CN_PPlanOnlineStatus, "aA0", " -+¥_.@#$%^&*='~\",;?"));// "PPlan在线状态"列不允许包含某些字符
                    _CheckerList.Add(new ColumnNotContainChecker(JW_SeniorGoodsCardSubChain.CN_GGroupOnlineStatus_Index, JW_SeniorGoodsCardSubChain.CN_GGroupOnlineStatus, "aA0", " -+¥_.@#$%^&*='~\",;?"));// "Group在线状态"列不允许包含某些字符
                    _CheckerList.Add(new ColumnNotContainChecker(JW_SeniorGoodsCardSubChain.CN_RCtr_Index, JW_SeniorGoodsCardSubChain.CN_RCtr, "aA0", ",%"));// "ctr"列不允许包含某些字符
                    _CheckerList.Add(new ColumnNotContainChecker(JW_SeniorGoodsCardSubChain.CN_RImpression_Index, JW_SeniorGoodsCardSubChain.CN_RImpression, "aA0", ",%"));// "展现量"列不允许包含某些字符
                    _CheckerList.Add(new ColumnNotContainChecker(JW_SeniorGoodsCardSubChain.CN_RClick_Index, JW_SeniorGoodsCardSubChain.CN_RClick, "aA0", ",%"));// "点击量"列不允许包含某些字符
                    _CheckerList.Add(new ColumnNotContainChecker(JW_SeniorGoodsCardSubChain.CN_RCpc_Index, JW_SeniorGoodsCardSubChain.CN_RCpc, "aA0", ",%"));// "平均点击花费"列不允许包含某些字符
                    _CheckerList.Add(new ColumnNotContainChecker(JW_SeniorGoodsCardSubChain.CN_RCost_Index, JW_SeniorGoodsCardSubChain.CN_RCost, "aA0", ",%"));// "花费"列不允许包含某些字符

                    // Only the text and status columns have a 256-character limit; the Id-free
                    // numeric report columns have no length checker.
                    _CheckerList.Add(new ColumnMaximumLenghtChecker(JW_SeniorGoodsCardSubChain.CN_Id_Index, JW_SeniorGoodsCardSubChain.CN_Id, 256));//编号
                    _CheckerList.Add(new ColumnMaximumLenghtChecker(JW_SeniorGoodsCardSubChain.CN_Status_Index, JW_SeniorGoodsCardSubChain.CN_Status, 256));//状态
                    _CheckerList.Add(new ColumnMaximumLenghtChecker(JW_SeniorGoodsCardSubChain.CN_PName_Index, JW_SeniorGoodsCardSubChain.CN_PName, 256));//推广产品
                    _CheckerList.Add(new ColumnMaximumLenghtChecker(JW_SeniorGoodsCardSubChain.CN_PPause_Index, JW_SeniorGoodsCardSubChain.CN_PPause, 256));//推广产品-暂停状态
                    _CheckerList.Add(new ColumnMaximumLenghtChecker(JW_SeniorGoodsCardSubChain.CN_GName_Index, JW_SeniorGoodsCardSubChain.CN_GName, 256));//推广宝贝名称
                    _CheckerList.Add(new ColumnMaximumLenghtChecker(JW_SeniorGoodsCardSubChain.CN_GPause_Index, JW_SeniorGoodsCardSubChain.CN_GPause, 256));//推广宝贝-暂停状态
                    _CheckerList.Add(new ColumnMaximumLenghtChecker(JW_SeniorGoodsCardSubChain.CN_PPlanOnlineStatus_Index, JW_SeniorGoodsCardSubChain.CN_PPlanOnlineStatus, 256));//PPlan在线状态
                    _CheckerList.Add(new ColumnMaximumLenghtChecker(JW_SeniorGoodsCardSubChain.CN_GGroupOnlineStatus_Index, JW_SeniorGoodsCardSubChain.CN_GGroupOnlineStatus, 256));//Group在线状态

                    foreach (Checker _Checker in _CheckerList)
                    {
                        // Only the checkers bound to the current column run. The full list is
                        // rebuilt for each column, so adding a checker means adding it here once.
                        if (_NeedBreak || _Checker.CheckColumnName != _Column)
                        {
                            continue;
                        }
                        _Checker.IsCheckAllError = aValidAll;
                        lock (_ResultLock)
                        {
                            _Checker.ToValid(aItem, ref _ValidationResultList);
                            if (!aValidAll && _ValidationResultList.Count > 0)
                            {
                                _NeedBreak = true;
                            }
                        }
                    }
                });

                #endregion
            }
            catch (Exception _Ex)
            {
                BasicMethod.Logger.Error(_Ex);
            }
            return _ValidationResultList;
        }
#endif

        /// <summary>
        /// Does nothing for this table; repeat checks do not apply, which matches NeedRepeat
        /// returning false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        { }

#if GOODSCARDSUBCHAIN_STATUS_CHECKERS // ValidFactory.GetParentConflict over a table handle TableHandle, which no part holds; nothing calls it
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == 1)//忽略验证
                {
                    return;
                }

                // A null or empty list of parents means there is nothing to check.
                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }

                // Each parent UUID gets its own conflict check against this table. Results are
                // handled inside ValidFactory; nothing is returned here.
                Parallel.ForEach(aParentUuids, _ParentUuid =>
                {
                    //父记录验证
                    ValidFactory.GetParentConflict(aConn, BSeniorGoodsCardSubChain.TableHandle.TableName, _ParentUuid);
                });

            }
            catch (Exception _Ex)
            {
                BasicMethod.Logger.Error(_Ex);
            }
        }
#endif

        #endregion


        #region UpdateDefaultTag

#if GOODSCARDSUBCHAIN_STATUS_CHECKERS // ModifiedStatus/ModifiedTags/TagExt/TagLev/ColumnStatus/TemplateType columns and JW_SubComputingAction/JW_SubSeniorGoodsCardProduct tables that no part holds; nothing calls it
        /// <summary>
        /// Resets error and lock tags on the given rows. A null or empty list does nothing, and
        /// errors are logged and not rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                if (aIndexs == null || aIndexs.Count == 0)
                {
                    return;
                }

                // The UUIDs are split into batches by EditorConfig.TaskCount. Each batch reads and
                // updates its rows on the shared connection aConn in parallel.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), aPatchIndexs =>
                {
                    // This builds the same text for every batch. The default tag value goes
                    // through GetSqlValue as a double, so its rendering follows that helper's
                    // formatting of numbers.
                    StringBuilder _ModifiedTags = new StringBuilder("ModifiedTags = " + BSeniorGoodsCardSubChain.TableHandle.DbHelper.GetSqlValue((double)(long)ETagType.Default) + "");
                    using (IDataReader _Reader = BSeniorGoodsCardSubChain.iDal.GetDataReader(aConn, aPatchIndexs))
                    {
                        while (_Reader.Read())
                        {
                            long _UUID = (long)_Reader[JW_SeniorGoodsCardSubChain.CN_Uuid];
                            // A NULL TagExt is read as an empty string and then skipped, so
                            // GetFirstAction is called only for a non-blank value.
                            string _TagExt = _Reader[JW_SeniorGoodsCardSubChain.CN_TagExt] == DBNull.Value ? "" : _Reader[JW_SeniorGoodsCardSubChain.CN_TagExt].ToString();
                            JW_SubComputingAction _FirstAction = null;
                            if (!string.IsNullOrWhiteSpace(_TagExt))
                            {
                                _FirstAction = BComputingAction.GetFirstAction(aConn, _TagExt);
                            }
                            // A NULL Tag is treated like _Error. Both go through the action
                            // lookup, while any other tag is reset only when TagExt yields no
                            // first action.
                            if (_Reader[JW_SeniorGoodsCardSubChain.CN_Tag] == DBNull.Value || (ETagType)((long)_Reader[JW_SeniorGoodsCardSubChain.CN_Tag]) == ETagType._Error)
                            {
                                // When there is no computing action behind an error tag, Tag,
                                // TagExt and TagLev are cleared back to their defaults.
                                if (_FirstAction == null)//** 重置
                                {
                                    Dictionary<string, object> _Values = new Dictionary<string, object>();
                                    _Values.Add(JW_SeniorGoodsCardSubChain.CN_Tag, (long)ETagType.Default);
                                    _Values.Add(JW_SeniorGoodsCardSubChain.CN_TagExt, null);
                                    _Values.Add(JW_SeniorGoodsCardSubChain.CN_TagLev, (long)ETagLevType._Normal);
                                    BSeniorGoodsCardSubChain.TableHandle.SetEdit(aConn, _UUID, _Values);
                                    continue;
                                }
                                // A _FullEmpty action keeps the row locked at the action's MinLev.
                                // ColumnStatus is set to the text "ModifiedTags = <default tag
                                // value>". Any other action type leaves the row untouched.
                                if (_FirstAction.ActionType == EComputingActionType._FullEmpty)//** 锁定
                                {
                                    Dictionary<string, object> _Values = new Dictionary<string, object>();
                                    _Values.Add(JW_SeniorGoodsCardSubChain.CN_Tag, (long)ETagType.Default);
                                    _Values.Add(JW_SeniorGoodsCardSubChain.CN_TagExt, null);
                                    _Values.Add(JW_SeniorGoodsCardSubChain.CN_TagLev, (long)_FirstAction.MinLev);
                                    _Values.Add(JW_SeniorGoodsCardSubChain.CN_ColumnStatus, _ModifiedTags.ToString());
                                    BSeniorGoodsCardSubChain.TableHandle.SetEdit(aConn, _UUID, _Values);
                                }
                            }
                            else
                            {
                                // For rows that are not in error, a pending computing action keeps
                                // the current tags; only rows with no action are reset.
                                if (_FirstAction != null) continue;
                                Dictionary<string, object> _Values = new Dictionary<string, object>();
                                _Values.Add(JW_SeniorGoodsCardSubChain.CN_Tag, (long)ETagType.Default);
                                _Values.Add(JW_SeniorGoodsCardSubChain.CN_TagExt, null);
                                _Values.Add(JW_SeniorGoodsCardSubChain.CN_TagLev, (long)ETagLevType._Normal);
                                BSeniorGoodsCardSubChain.TableHandle.SetEdit(aConn, _UUID, _Values);
                            }
                        }
                    }
                });
            }
            catch (Exception _Ex)
            {
                BasicMethod.Logger.Error(_Ex);
            }
        }
#endif

        #endregion

        #region Edit

        #region EditPause
#if GOODSCARDSUBCHAIN_STATUS_CHECKERS // ModifiedStatus/ModifiedTags/TagExt/TagLev/ColumnStatus/TemplateType columns and JW_SubComputingAction/JW_SubSeniorGoodsCardProduct tables that no part holds; nothing calls it
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static bool EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EPause aData)
        {
            //开启事务
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction opens before the try block, and ReleaseWriter in finally runs on
            // every exit path.
            _DBHelper.BeginTransaction();

            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                //数据初始化
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ ColumnName=JW_SeniorGoodsCardSubChain.CN_Uuid, TableName=JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn(){ ColumnName=JW_SeniorGoodsCardSubChain.CN_ModifiedStatus, TableName=JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn(){ ColumnName=JW_SeniorGoodsCardSubChain.CN_ModifiedTags, TableName=JW_SeniorGoodsCardSubChain.TableName }
                };
                string[] _UpdateColumns = new string[]
                { 
                    JW_SeniorGoodsCardSubChain.CN_PPause,
                    JW_SeniorGoodsCardSubChain.CN_ModifiedTags, 
                    JW_SeniorGoodsCardSubChain.CN_ModifiedStatus 
                };

                // _UpdateTime and _UpdateColumns are prepared but not used by the edit below.
                System.DateTime _UpdateTime = System.DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                #region 多线程

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), aPatchIndexs =>
                {
                    using (IDataReader _Reader = BSeniorGoodsCardSubChain.iDal.GetDataReader(_DBHelper.Conn, aPatchIndexs, _SelectColumns))
                    {
                        while (_Reader.Read())
                        {
                            // Each batch checks for cancel or an earlier failure before each row,
                            // and stops reading as soon as either is set.
                            if (aComm.IsCancel || !_TaskResult)
                            {
                                return;
                            }

                            try
                            {
                                long _UUID = (long)_Reader[JW_SeniorGoodsCardSubChain.CN_Uuid];
                                #region Optimize

                                // ModifiedStatus is looked up through the
                                // JW_SubSeniorGoodsCardProduct column-name constant, not the
                                // JW_SeniorGoodsCardSubChain one. A NULL value is read as
                                // _Default.
                                EModifiedStatus _ModifiedStatus = _Reader[JW_SubSeniorGoodsCardProduct.CN_ModifiedStatus] == DBNull.Value ? EModifiedStatus._Default : (EModifiedStatus)_Reader[JW_SubSeniorGoodsCardProduct.CN_ModifiedStatus];

                                string _ModifiedTags = _Reader[JW_SeniorGoodsCardSubChain.CN_ModifiedTags] == DBNull.Value ? "" : _Reader[JW_SeniorGoodsCardSubChain.CN_ModifiedTags].ToString();

                                StringBuilder _ModifiedTags2 = new StringBuilder();
                                if (!string.IsNullOrEmpty(_ModifiedTags))
                                {
                                    string[] _ModifiedTags1 = _ModifiedTags.Split(EditorConfig.NormalSplitArray, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (string item in _ModifiedTags1)
                                    {
                                        // A previous PPause entry can appear in the tag list under
                                        // three spellings: the column name, the caption text, or
                                        // "2". All three are dropped so the column is appended
                                        // exactly once below.
                                        if (JW_SeniorGoodsCardSubChain.CN_PPause.Equals(item) || "推广产品-暂停状态".Equals(item) || "2".Equals(item))
                                        {
                                            continue;
                                        }

                                        if (_ModifiedTags2.Length > 0)
                                        {
                                            _ModifiedTags2.Append(EditorConfig.MergeSplitChar);
                                        }
                                        _ModifiedTags2.Append(item);
                                    }
                                }

                                // If other tags remain after removing this column, the row counts
                                // as modified; otherwise it starts from _Default. The stored
                                // status can only raise this value, never lower it.
                                EModifiedStatus _ModifiedStatus2 = EModifiedStatus._Modify;
                                if (_ModifiedTags2.Length == 0)
                                {
                                    _ModifiedStatus2 = EModifiedStatus._Default;
                                }
                                // The edited column is always appended, even when no other tags
                                // survived. The result therefore starts with MergeSplitChar, e.g.
                                // an empty list gives MergeSplitChar + "PPause". Readers split
                                // with RemoveEmptyEntries, so the leading empty entry is
                                // discarded.
                                _ModifiedTags2.Append(EditorConfig.MergeSplitChar + JW_SeniorGoodsCardSubChain.CN_PPause);
                                // This compares the enum's numeric order, so a row already at a
                                // higher status (for example one above _Modify) keeps it. A status
                                // of _Default with no remaining tags stays _Default.
                                if ((int)_ModifiedStatus > (int)_ModifiedStatus2)
                                {
                                    _ModifiedStatus2 = _ModifiedStatus;
                                }
                                string _ModifiedTags3 = _ModifiedTags2.ToString();

                                Dictionary<string, object> _Values = new Dictionary<string, object>();
                                _Values.Add(JW_SeniorGoodsCardSubChain.CN_PPause, (long)aData);
                                _Values.Add(JW_SeniorGoodsCardSubChain.CN_ModifiedTags, _ModifiedTags3);
                                _Values.Add(JW_SeniorGoodsCardSubChain.CN_ModifiedStatus, (long)_ModifiedStatus2);

                                #endregion
                                BSeniorGoodsCardSubChain.TableHandle.SetEdit(_DBHelper.Conn, _UUID, _Values);

                                _TaskCurrentCount++;
                                // Progress is reported against the number of selected UUIDs,
                                // counted once per row written.
                                aComm.DoProcess(_TaskTotalCount, _TaskCurrentCount);
                            }
                            catch
                            {
                                // The failure flag is set first so other batches stop. The
                                // exception is then rethrown to Parallel.ForEach, which surfaces
                                // it as an AggregateException in the outer catch.
                                _TaskResult = false;
                                throw;
                            }
                        }
                    }
                });

                #endregion

                // A cancel during the loop still rolls back every row already written in this
                // transaction.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    _DBHelper.Commit();
                    // The tree edit status is committed only after the database commit succeeds.
                    _TreeStatus.Commit();//提交编辑状态到基础表
                    return true;
                }
            }
            catch (Exception _Ex)
            {
                _DBHelper.Rollback();
                BasicMethod.Logger.Error(_Ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        #endregion

        #region EditDefault
#if GOODSCARDSUBCHAIN_STATUS_CHECKERS // ModifiedStatus/ModifiedTags/TagExt/TagLev/ColumnStatus/TemplateType columns and JW_SubComputingAction/JW_SubSeniorGoodsCardProduct tables that no part holds; nothing calls it
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn)
        {
            //开启事务
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                //数据初始化
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ ColumnName=JW_SeniorGoodsCardSubChain.CN_Uuid, TableName=JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn(){ ColumnName=JW_SeniorGoodsCardSubChain.CN_ModifiedStatus, TableName=JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn(){ ColumnName=JW_SeniorGoodsCardSubChain.CN_ModifiedTags, TableName=JW_SeniorGoodsCardSubChain.TableName },
                    new SqlColumn(){ ColumnName=JW_SeniorGoodsCardSubChain.CN_TemplateType, TableName=JW_SeniorGoodsCardSubChain.TableName }//模板类型
                };
                List<string> _UpdateColumns = new List<string>()
                {
                    aColumn,
                    JW_SeniorGoodsCardSubChain.CN_ModifiedTags,
                    JW_SeniorGoodsCardSubChain.CN_TemplateType,
                    JW_SeniorGoodsCardSubChain.CN_ModifiedStatus
                };
                string ValidColumn = aColumn;
                // The template validation runs once for the single value shared by all selected
                // rows, not once per row.
                ValidResult _Result = Editor.BLL.Validate.Template.SeniorGoodsCardSubChainValidate.Validate(aKey, aData, aColumn);
                LocalStatusModel _ErrorModel = null;
                if (_Result.IsError)
                {
                    _ErrorModel = new LocalStatusModel();
                    _ErrorModel.ColumnName = ValidColumn;
                    _ErrorModel.ErrorCode = _Result.ErrorCode;
                }

                System.DateTime _UpdateTime = System.DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                #region 多线程

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), aPatchIndexs =>
                {
                    using (IDataReader _Reader = BSeniorGoodsCardSubChain.iDal.GetDataReader(_DBHelper.Conn, aPatchIndexs, _SelectColumns))
                    {
                        while (_Reader.Read())
                        {
                            if (aComm.IsCancel || !_TaskResult)
                            {
                                return;
                            }

                            try
                            {
                                long _UUID = (long)_Reader[JW_SeniorGoodsCardSubChain.CN_Uuid];
                                #region Optimize

                                EModifiedStatus _ModifiedStatus = _Reader[JW_SubSeniorGoodsCardProduct.CN_ModifiedStatus] == DBNull.Value ? EModifiedStatus._Default : (EModifiedStatus)_Reader[JW_SubSeniorGoodsCardProduct.CN_ModifiedStatus];

                                string _ModifiedTags = _Reader[JW_SeniorGoodsCardSubChain.CN_ModifiedTags] == DBNull.Value ? "" : _Reader[JW_SeniorGoodsCardSubChain.CN_ModifiedTags].ToString();

                                StringBuilder _ModifiedTags2 = new StringBuilder();
                                if (!string.IsNullOrEmpty(_ModifiedTags))
                                {
                                    string[] _ModifiedTags1 = _ModifiedTags.Split(EditorConfig.NormalSplitArray, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (string item in _ModifiedTags1)
                                    {
                                        // A previous tag for the edited column may be stored
                                        // either as its column name or as its display caption from
                                        // GetCaption. Both forms are removed so the column is
                                        // appended only once.
                                        if (aColumn.Equals(item) || BasicMethod.GetCaption<JW_SeniorGoodsCardSubChain>(aColumn).Equals(item))
                                        {
                                            continue;
                                        }
                                        if (_ModifiedTags2.Length > 0)
                                        {
                                            _ModifiedTags2.Append(EditorConfig.MergeSplitChar);
                                        }
                                        _ModifiedTags2.Append(item);
                                    }
                                }

                                EModifiedStatus _ModifiedStatus2 = EModifiedStatus._Modify;
                                if (_ModifiedTags2.Length == 0)
                                {
                                    _ModifiedStatus2 = EModifiedStatus._Default;
                                }
                                // As in EditPause, the edited column is always appended with a
                                // leading MergeSplitChar, so an otherwise empty tag list becomes
                                // MergeSplitChar + aColumn.
                                _ModifiedTags2.Append(EditorConfig.MergeSplitChar + aColumn);
                                // The stored status wins whenever it is numerically higher than
                                // the one derived from the tags, so a bulk edit never downgrades a
                                // row.
                                if ((int)_ModifiedStatus > (int)_ModifiedStatus2)
                                {
                                    _ModifiedStatus2 = _ModifiedStatus;
                                }
                                string _ModifiedTags3 = _ModifiedTags2.ToString();

                                Dictionary<string, object> _Values = new Dictionary<string, object>();
                                // aData is written as the raw string into whatever column aColumn
                                // names. The validation result computed above only fills
                                // _ErrorModel and does not stop the write.
                                _Values.Add(aColumn, aData);
                                _Values.Add(JW_SeniorGoodsCardSubChain.CN_ModifiedTags, _ModifiedTags3);
                                _Values.Add(JW_SeniorGoodsCardSubChain.CN_ModifiedStatus, (long)_ModifiedStatus2);

                                #endregion
                                BSeniorGoodsCardSubChain.TableHandle.SetEdit(_DBHelper.Conn, _UUID, _Values);

                                _TaskCurrentCount++;
                                aComm.DoProcess(_TaskTotalCount, _TaskCurrentCount);
                            }
                            catch
                            {
                                _TaskResult = false;
                                throw;
                            }
                        }
                    }
                });

                #endregion

                // On cancel or failure, every row written in this transaction is rolled back and
                // false is returned.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    _DBHelper.Commit();
                    _TreeStatus.Commit();//提交编辑状态到基础表
                    return true;
                }
            }
            catch (Exception _Ex)
            {
                _DBHelper.Rollback();
                BasicMethod.Logger.Error(_Ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        #endregion


        #endregion
    }
}

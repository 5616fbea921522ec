using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosMultiSupremacy
    {

        #region Method



        /// <summary>
        /// 1 获取列表全表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorIosMultiSupremacy> GetListFull(DBKey aKey, List<Int64> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                // A null or empty id list returns an empty list without touching the database.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorIosMultiSupremacy>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                // A single id gets an equality filter; several ids get a containment filter.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = _Dal.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, nameof(Domain.EditorDB.JW_SeniorIosMultiSupremacy.UUID), aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = _Dal.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, nameof(Domain.EditorDB.JW_SeniorIosMultiSupremacy.UUID), aUUIDs);
                    wheres.Add(where);
                }


                // No sorts or groups are passed. The report filter supplies the date range for the
                // full query.
                return GetListFull(aKey, wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                // Errors are logged and reported as null, which is different from the empty list
                // returned for no ids.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }

        }

        /// <summary>
        /// 获取游标
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {

                var vDBHelp = new DBHelper(aKey);
                // The command is disposed once the callback has consumed the reader. Errors are
                // logged and not rethrown, so the caller receives no rows.
                using (DbCommand vCmd = _Dal.GetSelectCommand(vDBHelp.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(vCmd, aCallback);
                    return;
                }

            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }




        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {

                var vDBHelp = new DBHelper(aKey);
                using (DbCommand vCmd = _Dal.GetSelectUnionCommand(vDBHelp.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(vCmd, aCallback);
                    return;
                }

            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {

                var vDBHelp = new DBHelper(aKey);
                // The start and end dates of the report filter bound the full query, so the filter
                // must not be null.
                using (DbCommand vCmd = _Dal.GetSelectFullCommand(vDBHelp.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(vCmd, aCallback);
                    return;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 2、获取单条数据，主键查询
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUID"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorIosMultiSupremacy GetByIndex(DBKey aKey, Int64 aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                var vDBHelp = new DBHelper(aKey);
                // A missing row and a failed lookup both come back as null here, because the catch
                // below returns null.
                return GetByIndex(vDBHelp.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);

                return null;
            }
        }


        /// <summary>
        /// 3、新增数据
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSource"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSeniorIosMultiSupremacy aSource)
        {
            try
            {
                // A null source is ignored silently.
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
        /// 是否重复判断
        /// </summary>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<String> aColumns)
        {
            // This type never requires a duplicate check.
            return false;         
        }

        /// <summary>
        /// 更新重复判断列
        /// </summary>
        /// <param name="aSource"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorIosMultiSupremacy aSource)
        {

        }

        #endregion

        #region ValidMethod


        /// <summary>
        /// 单条数据验证
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aItem"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorIosMultiSupremacy aItem)
        {

            return ToValid(aKey,aItem, null ,true);

          
        }   


#if IOSMULTISUPREMACY_SUPPLIER_COLUMNS // the 4-argument ToValid: over another product's supplier/budget and edit-run columns (JW_SeniorIosMultiSupremacy.EI64Supp*/EFi64Supp*/ETag/ET_Update*/EEdit*/ESpreadCreative* …) and ISeniorIosMultiSupremacy.GetListByIndexs/BatchUpdateColumns, TreeEditStatusFactory.SetTreeStatus, which no part holds; the written ToValid (BSeniorIosMultiSupremacy.Defaults) checks the table's own columns
        /// <summary>
        /// 单条数据验证
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aItem"></param>
        /// <param name="aColumns"></param>
        /// <param name="aValidAll"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorIosMultiSupremacy aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> ValidationResultList = new List<ValidResult>();//返回值
            try
            {
                #region 销毁验证
                // When IgnoreValidate is 1, every validation is skipped and an empty list is
                // returned, which callers read as valid.
                if (EditorConfig.IgnoreValidate== 1)
                {
                    return ValidationResultList;
                }
                #endregion
                #region 只有修改和新增才会走这个验证
                // A null item and an item tagged for deletion both return no errors, since only
                // inserts and updates are validated.
                if (aItem == null)
                {
                   return ValidationResultList;
                }
                if (aItem.Tag == Domain.CommEnum.ETagType.Delete)
                {
                    return ValidationResultList;
                }
                #endregion
                #region 设置验证列
                // When no columns are given, a default set is validated. That set contains several
                // key columns more than once and includes some names that no case below handles;
                // those names produce no result.
                if ((aColumns == null) || (aColumns.Count == 0))
                {
                   aColumns = new List<String>() { Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64Uuid
                   ,Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64Parentuuid
                   ,Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SuppID
                   ,Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SuppEngID
                   ,Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SpreadCreativeKeys1
                    ,Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SpreadCreativeNormalProductKey
                    ,Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SpreadCreativeRetryProductKey
                   ,Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppDayBudget
                     ,Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppDayBudgetUnit
                    ,Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SpreadCreativeKeys1
                    ,Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SpreadCreativeNormalProductKey
                    ,Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SpreadCreativeRetryProductKey
                     ,Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadCreative
                     ,Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadCreativeNormal
                     ,Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadCreativeRetry
                     ,Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SpreadCreativeProductKey
                     ,Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SpreadCreativeNormalKeys1
                     ,Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SpreadCreativeRetryKeys1
                    };
                }
                #endregion

                //验证
                bool needBreak = false;
                // Columns are validated one at a time, as every failing column adds one result to
                // the shared list, which HasError reads.
                Parallel.ForEach(aColumns, new ParallelOptions { MaxDegreeOfParallelism = 1 }, (aColumn) =>
                {
                    if (!needBreak)
                    {
                        switch (aColumn)
                        {
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64Uuid:
                                #region 主键
                                // When aValidAll is false, a column that already has a recorded
                                // error is not checked again.
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                // The primary check uses only the uuid.
                                var vPrimary=Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.ValidatePrimary(aKey, aItem.Fi64Uuid);
                                if (vPrimary.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64Uuid,
                                        Message = "",
                                        ErrorCode = vPrimary.ErrorCode
                                    });
                                }
                                break;
                                #endregion
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64Parentuuid:
                                #region 外键
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                // The foreign key check validates the parent uuid against the
                                // column name.
                                var vForiegn=Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.ValidateForiegn(aKey, aColumn
                                    , aItem.Fi64Parentuuid
                                    );
                                if (vForiegn.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64Parentuuid,
                                        Message = "",
                                        ErrorCode = vForiegn.ErrorCode
                                    });
                                }
                                break;
                                #endregion
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SuppID:
                                #region supp_id
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                // The supplier id is validated against its parent uuid.
                                var vSuppID=Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.ValidateSuppID(aKey
                                    , aItem.Fi64SuppID
                                      , aItem.Fi64Parentuuid
                                    );
                                if (vSuppID.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SuppID,
                                        Message = "",
                                        ErrorCode = vSuppID.ErrorCode
                                    });
                                }
                                break;
                                #endregion
                                case Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SuppEngID:
                                #region fp_id
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                // The supplier special id is validated against its supplier id.
                                var vSuppEngID=Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.ValidateSuppEngID(aKey
                                    , aItem.Fi64SuppEngID
                                      , aItem.Fi64SuppID
                                    );
                                if (vSuppEngID.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SuppEngID,
                                        Message = "",
                                        ErrorCode = vSuppEngID.ErrorCode
                                    });
                                }
                                break;
                                #endregion
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppInitBudget:
                                #region 初始预算
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                Editor.Domain.Error.ValidResult vBudget = Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.Validate(aKey, aItem.Fi64SuppInitBudget, aColumn);
                                if (vBudget.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppInitBudget,
                                        Message = "",
                                        ErrorCode = vBudget.ErrorCode
                                    });
                                }
                                break;
                            #endregion
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppInitBudgetUnit:
                                #region 初始预算单位
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                Editor.Domain.Error.ValidResult vBudgetUnitl = Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.Validate(aKey, aItem.Fi64SuppInitBudgetUnit, aColumn);
                                if (vBudgetUnitl.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppInitBudgetUnit,
                                        Message = "",
                                        ErrorCode = vBudgetUnitl.ErrorCode
                                    });
                                }
                                break;
                            #endregion
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppForcedPause:
                                #region 强制暂停
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                Editor.Domain.Error.ValidResult vPause = Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.Validate(aKey, aItem.Fi64SuppForcedPause, aColumn);
                                if (vPause.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppForcedPause,
                                        Message = "",
                                        ErrorCode = vPause.ErrorCode
                                    });
                                }
                                break;
                            #endregion
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppDayBudget:
                                #region 日预算
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                Editor.Domain.Error.ValidResult vDayBudget = Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.Validate(aKey, aItem.Fi64SuppDayBudget, aColumn);
                                if (vDayBudget.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppDayBudget,
                                        Message = "",
                                        ErrorCode = vDayBudget.ErrorCode
                                    });
                                }
                                break;
                            #endregion
                               
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppDayBudgetUnit:
                                #region 日预算单位
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                Editor.Domain.Error.ValidResult vDayUnit = Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.Validate(aKey, aItem.Fi64SuppDayBudgetUnit, aColumn);
                                if (vDayUnit.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppDayBudgetUnit,
                                        Message = "",
                                        ErrorCode = vDayUnit.ErrorCode
                                    });
                                }
                                break;
                                #endregion
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppTotalBudget:
                                #region 总预算
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                Editor.Domain.Error.ValidResult vSuppTotalBudget = Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.Validate(aKey, aItem.Fi64SuppTotalBudget, aColumn);
                                if (vSuppTotalBudget.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppTotalBudget,
                                        Message = "",
                                        ErrorCode = vSuppTotalBudget.ErrorCode
                                    });
                                }
                                break;
                                #endregion
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppTaDayBudgetUnit:
                                #region 总预算单位
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                Editor.Domain.Error.ValidResult vSuppTaDayBudgetUnit = Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.Validate(aKey, aItem.Fi64SuppTaDayBudgetUnit, aColumn);
                                if (vSuppTaDayBudgetUnit.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppTaDayBudgetUnit,
                                        Message = "",
                                        ErrorCode = vSuppTaDayBudgetUnit.ErrorCode
                                    });
                                }
                                break;
                                #endregion
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppTotalBudgetUnit:
                                #region 总预算单位
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                Editor.Domain.Error.ValidResult vSuppTotalBudgetUnit = Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.Validate(aKey, aItem.Fi64SuppTotalBudgetUnit, aColumn);
                                if (vSuppTotalBudgetUnit.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppTotalBudgetUnit,
                                        Message = "",
                                        ErrorCode = vSuppTotalBudgetUnit.ErrorCode
                                    });
                                }
                                break;
                                #endregion
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppBudgetSpeedUp:
                                #region 预算加速
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                Editor.Domain.Error.ValidResult vBatchSpeed = Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.Validate(aKey, aItem.Fi64SuppBudgetSpeedUp, aColumn);
                                if (vBatchSpeed.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppBudgetSpeedUp,
                                        Message = "",
                                        ErrorCode = vBatchSpeed.ErrorCode
                                    });
                                }
                                break;
                            #endregion
                               

                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadAppDownload:
                                #region 广告下载地址
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                Editor.Domain.Error.ValidResult vApp = Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.Validate(aKey, aItem.Fi64SpreadAppDownload, aColumn);
                                if (vApp.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadAppDownload,
                                        Message = "",
                                        ErrorCode = vApp.ErrorCode
                                    });
                                }
                                break;
                            #endregion
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadJumpDaisoUrl:
                                #region 直跳地址
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                Editor.Domain.Error.ValidResult vDaiso = Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.Validate(aKey, aItem.Fi64SpreadJumpDaisoUrl, aColumn);
                                if (vDaiso.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadJumpDaisoUrl,
                                        Message = "",
                                        ErrorCode = vDaiso.ErrorCode
                                    });
                                }
                                break;
                            #endregion

                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadReportKeys:
                                #region 应用备注
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                Editor.Domain.Error.ValidResult vReportKeys = Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.Validate(aKey, aItem.Fi64SpreadReportKeys, aColumn);
                                if (vReportKeys.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadReportKeys,
                                        Message = "",
                                        ErrorCode = vReportKeys.ErrorCode
                                    });
                                }
                                break;
                            #endregion
                               
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadAddCopy:
                                #region 文案
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                Editor.Domain.Error.ValidResult vTitle = Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.Validate(aKey, aItem.Fi64SpreadAddCopy, aColumn);
                                if (vTitle.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadAddCopy,
                                        Message = "",
                                        ErrorCode = vTitle.ErrorCode
                                    });
                                }
                                break;
                            #endregion
                               
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadAppIcon:
                                #region 图标
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                // The icon value has its own validator, separate from the generic
                                // one.
                                var vBeanCiXML= Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.ValidateBeanCiXML(aKey, aItem.Fi64SpreadAppIcon, aColumn);
                                if (vBeanCiXML.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadAppIcon,
                                        Message = "",
                                        ErrorCode = vBeanCiXML.ErrorCode
                                    });
                                }
                                break;
                            #endregion
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadSmallPreference:
                                #region 圈定社区
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                Editor.Domain.Error.ValidResult vSmall = Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.Validate(aKey, aItem.Fi64SpreadSmallPreference, aColumn);
                                if (vSmall.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadSmallPreference,
                                        Message = "",
                                        ErrorCode = vSmall.ErrorCode
                                    });
                                }
                                break;
                            #endregion
                               
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadCreative:
                                #region 创意
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                // Each creative slot is validated together with the parent uuid,
                                // using the same validator for all three slots.
                                var vIos= Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.ValidateSpreadIos(aKey, aItem.Fi64SpreadCreative, aColumn, aItem.Fi64Parentuuid);
                                if (vIos.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadCreative,
                                        Message = "",
                                        ErrorCode = vIos.ErrorCode
                                    });
                                }
                                break;
                            #endregion
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadCreativeNormal:
                                #region 创意
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                               var vIosNormal= Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.ValidateSpreadIos(aKey, aItem.Fi64SpreadCreativeNormal, aColumn, aItem.Fi64Parentuuid);
                                if (vIosNormal.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadCreativeNormal,
                                        Message = "",
                                        ErrorCode = vIosNormal.ErrorCode
                                    });
                                }
                                break;
                            #endregion

                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadCreativeRetry:
                                #region 创意
                                if ((!aValidAll) && (HasError(ValidationResultList, aColumn)))
                                {
                                    break;
                                }
                                var vIosRetry = Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.ValidateSpreadIos(aKey, aItem.Fi64SpreadCreativeRetry, aColumn, aItem.Fi64Parentuuid);
                                if (vIosRetry.IsError)
                                {
                                    ValidationResultList.Add(new ValidResult()
                                    {
                                        Data = aItem,
                                        ClassName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ClassCName,
                                        PropertyName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadCreativeRetry,
                                        Message = "",
                                        ErrorCode = vIosRetry.ErrorCode
                                    });
                                }
                                break;
                                #endregion
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            // When an exception is thrown, the results gathered before it are still returned,
            // after the exception is logged.
            return ValidationResultList;
        }

#endif

        /// <summary>
        /// 重复验证
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUuids"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<Int64> aParentUuids)
        {

        }

#if IOSMULTISUPREMACY_SUPPLIER_COLUMNS // ConflictValid, UpdateDefaultTag, EditPause, EditDefault, EditAutoApp: over another product's supplier/budget and edit-run columns (JW_SeniorIosMultiSupremacy.EI64Supp*/EFi64Supp*/ETag/ET_Update*/EEdit*/ESpreadCreative* …) and ISeniorIosMultiSupremacy.GetListByIndexs/BatchUpdateColumns, TreeEditStatusFactory.SetTreeStatus, which no part holds; nothing calls them
        /// <summary>
        /// 冲突验证
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aParentUuids"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<Int64> aParentUuids)
        {
            try
            {
                // When IgnoreValidate is 1, the conflict checks are skipped, just as field
                // validation is skipped in ToValid.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return;
                }
                #region 方案列表冲突属性列表
                // A null or empty parent list makes no checks.
                if ((aParentUuids == null) || (aParentUuids.Count == 0))
                {
                    return;
                }
                // For each parent uuid, conflicts are checked on supplier id and on supplier
                // special id, and the parents are processed in parallel. The per-column overload
                // does the actual check.
                Parallel.ForEach(aParentUuids, (aParentUuid) =>
                {
                    //供应商ID
                    ConflictValid(aConn, aParentUuid, Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SuppID);
                    //供应商专项ID
                    ConflictValid(aConn, aParentUuid, Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SuppEngID);
                });
                #endregion
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif
        #endregion


#if IOSMULTISUPREMACY_SUPPLIER_COLUMNS // (see ConflictValid above)
        #region 修改默认值

        /// <summary>
        /// 更新默认Tag
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aIndexs"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<Int64> aIndexs)
        {
            try
            {

                // A null or empty id list makes no database call.
                if (aIndexs == null || aIndexs.Count == 0)
                {
                    return;
                }
                // Each chunk of ids is read, reset and written back in parallel on the caller's
                // connection. No transaction is opened here, so the caller controls commit.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), (aTaskIndexs) =>
                {
                    var vSource = _Dal.GetListByIndexs(aConn, aTaskIndexs
                     , Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64Uuid
                      , Domain.EditorDB.JW_SeniorIosMultiSupremacy.ETag
                      , Domain.EditorDB.JW_SeniorIosMultiSupremacy.ETagTime
                      , Domain.EditorDB.JW_SeniorIosMultiSupremacy.ETagUpdateTime
                      , Domain.EditorDB.JW_SeniorIosMultiSupremacy.EEditRunStatus
                      , Domain.EditorDB.JW_SeniorIosMultiSupremacy.EEditAdmin
                       , Domain.EditorDB.JW_SeniorIosMultiSupremacy.EEditMessage
                        , Domain.EditorDB.JW_SeniorIosMultiSupremacy.EEditInit
                         , Domain.EditorDB.JW_SeniorIosMultiSupremacy.EEditStart
                          , Domain.EditorDB.JW_SeniorIosMultiSupremacy.EEditLastStart
                           , Domain.EditorDB.JW_SeniorIosMultiSupremacy.EEditLast
                    );
                    // An empty chunk is skipped without failing the call. This differs from the
                    // batch edit methods, where an empty chunk forces a rollback.
                    if (vSource == null || vSource.Count == 0)
                    {
                        return;
                    }
                    vSource.ForEach((aSource) =>
                    {

                        // Only rows tagged Update or Insert can be reset. Rows with any other tag
                        // keep their current state but are still written back below.
                        switch (aSource.Fi32Tag)
                        {
                            case (Int32)Domain.CommEnum.ETagType.Update:
                                #region 更新
                                //成功
                                if ((aSource.Fi32EditRunStatus & (Int32)Domain.CommEnum.EEditRunStatusType.IsEdit) == 0)
                                {
                                    if ((aSource.Fi32EditRunStatus & (Int32)Domain.CommEnum.EEditRunStatusType.IsInit) == 0)
                                    {
                                        if ((aSource.Fi32EditRunStatus & (Int32)Domain.CommEnum.EEditRunStatusType.IsStart) == 0)
                                        {
                                            if ((aSource.Fi32EditRunStatus & (Int32)Domain.CommEnum.EEditRunStatusType.IsLast) == 0)
                                            {
                                                // Resetting the tag to Default also clears all edit
                                                // state and the edit admin name, so the row stops
                                                // showing as pending.
                                                aSource.Fi32Tag = (Int32)Domain.CommEnum.ETagType.Default;
                                                aSource.Ft_TagUpdateTime = System.DateTime.Now;
                                                aSource.Fi32EditRunStatus = 0;
                                                aSource.Fs_EditAdmin = "";
                                                aSource.Fi32EditMessage = 0;
                                                aSource.Fi32EditInit = 0;
                                                aSource.Fi32EditStart = 0;
                                                aSource.Fi32EditLastStart = 0;
                                                aSource.Fi32EditLast = 0;
                                            }
                                        }
                                    }
                                }
                                //就是失败
                                #endregion
                                break;
                            case (Int32)Domain.CommEnum.ETagType.Add:
                                #region 新增
                                //成功
                                if ((aSource.Fi32EditRunStatus & (Int32)Domain.CommEnum.EEditRunStatusType.IsEdit) == 0)
                                {
                                    if ((aSource.Fi32EditRunStatus & (Int32)Domain.CommEnum.EEditRunStatusType.IsInit) == 0)
                                    {
                                        if ((aSource.Fi32EditRunStatus & (Int32)Domain.CommEnum.EEditRunStatusType.IsStart) == 0)
                                        {
                                            if ((aSource.Fi32EditRunStatus & (Int32)Domain.CommEnum.EEditRunStatusType.IsLast) == 0)
                                            {

                                                aSource.Fi32Tag = (Int32)Domain.CommEnum.ETagType.Default;
                                                aSource.Ft_TagUpdateTime = System.DateTime.Now;
                                                aSource.Fi32EditRunStatus = 0;
                                                aSource.Fs_EditAdmin = "";
                                                aSource.Fi32EditMessage = 0;
                                                aSource.Fi32EditInit = 0;
                                                aSource.Fi32EditStart = 0;
                                                aSource.Fi32EditLastStart = 0;
                                                aSource.Fi32EditLast = 0;
                                            }
                                        }
                                    }
                                }
                                #endregion
                                break;
                            //就是失败
                        }
                    });
                    //更新
                    _Dal.BatchUpdateColumns(aConn, vSource
                         , Domain.EditorDB.JW_SeniorIosMultiSupremacy.ETag
                      , Domain.EditorDB.JW_SeniorIosMultiSupremacy.ETagTime
                      , Domain.EditorDB.JW_SeniorIosMultiSupremacy.ETagUpdateTime
                      , Domain.EditorDB.JW_SeniorIosMultiSupremacy.EEditRunStatus
                      , Domain.EditorDB.JW_SeniorIosMultiSupremacy.EEditAdmin
                       , Domain.EditorDB.JW_SeniorIosMultiSupremacy.EEditMessage
                        , Domain.EditorDB.JW_SeniorIosMultiSupremacy.EEditInit
                         , Domain.EditorDB.JW_SeniorIosMultiSupremacy.EEditStart
                          , Domain.EditorDB.JW_SeniorIosMultiSupremacy.EEditLastStart
                           , Domain.EditorDB.JW_SeniorIosMultiSupremacy.EEditLast
                        );
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion
        #region 批量操作
        /// <summary>
        /// 修改暂停
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool EditPause(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, Domain.CommEnum.EPause aData)
        {
            // The transaction begins before the try block, so the catch and finally blocks can
            // always rely on it being open. The early cancel return below comes after
            // BeginTransaction; only the finally block runs on that path.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // This first cancel check happens before any rows are read, so a batch that was
                // cancelled early touches no data.
                if (aComm.IsCancel)
                {
                    return false;
                }
                var _SelectColumns = new[]{new  SqlColumn()
              {
                   ColumnName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64Uuid,
                   TableName= Domain.EditorDB.JW_SeniorIosMultiSupremacy.TableName
              }
                 , new  SqlColumn() { ColumnName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ETag, TableName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.TableName }
                  , new  SqlColumn() { ColumnName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ET_UpdateAdminId, TableName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.TableName }

              

               };
                var _UpdateColumns = new string[]{
                Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppForcedPause, Domain.EditorDB.JW_SeniorIosMultiSupremacy.ET_UpdateAdminId
                , Domain.EditorDB.JW_SeniorIosMultiSupremacy.ET_UpdateBatch
                };
                var _UpdateTime = System.DateTime.Now;
                //总数
                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                // The selection is split into chunks of EditorConfig.TaskCount ids, and each chunk
                // is read and written on its own thread. All threads share the one connection and
                // transaction. For example, 250 ids with a TaskCount of 100 give chunks of 100,
                // 100 and 50.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (aTaskSelectIds) =>
                {
                    // Only the key, tag and update admin columns are read. The row objects
                    // returned are then written back through _UpdateColumns.
                    var vSource = _Dal.GetListByIndexs(_DBHelper.Conn, aTaskSelectIds, _SelectColumns);
                    if (vSource == null || vSource.Count == 0)
                    {
                        // An empty chunk means some selected ids no longer exist. Clearing this
                        // flag forces a rollback of the whole batch after the loop ends.
                        _TaskResult = false;
                        return;
                    }
                    var vUpdateIds = new List<Int64>();
                    #region  设置Status
                    // Tree edit status is derived from the pause value before the rows themselves
                    // are changed. It is committed separately, and only after the database commit
                    // succeeds.
                    vUpdateIds = _TreeStatus.SetTreeStatus(vSource, vUpdateIds, aData);

                    #endregion
                    vSource.ForEach((aSource) =>
                     {
                         // The pause value is stored as its integer enum value.
                         aSource.Fi32SuppForcedPause = (Int32)aData;
                         aSource.Fs_UpdateAdminId = aComm.AdminName;
                         aSource.Ft_UpdateTime = System.DateTime.Now;
                         aSource.Fi64UpdateBatch = aComm.Uuid;
                     });

                    // Only the pause, update admin and update batch columns are written. The
                    // update time set above is not in _UpdateColumns, so it is not written by this
                    // call.
                    _Dal.BatchUpdateColumns(_DBHelper.Conn, vSource, _UpdateColumns);
                });
                // Cancel is checked here a second time because the parallel loop itself never
                // looks at it. A cancel raised during the run is only honoured once all chunks are
                // done, and it then rolls back the whole batch.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                // Commit runs only after every parallel chunk has finished, so the pause change
                // lands for the whole selection or for none of it. The local database transaction
                // is committed before the tree status factory, which keeps tree status tied to
                // rows that were really written.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;

            }
            catch (Exception ex)
            {
                // Any exception raised inside a chunk reaches this point after Parallel.ForEach
                // has finished. The whole transaction is rolled back and the method reports
                // failure instead of rethrowing.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // ReleaseWriter runs on every exit path, including the early cancel return and the
                // rollback paths. The writer taken together with the transaction is therefore
                // always given back.
                _DBHelper.ReleaseWriter();
            }

        }


        /// <summary>
        /// 修改带验证的默认值
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <param name="aColumn"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, string aData, string aColumn)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                var _SelectColumns = new[]{new  SqlColumn()
              {
                   ColumnName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64Uuid,
                   TableName= Domain.EditorDB.JW_SeniorIosMultiSupremacy.TableName
              }
              ,  new  SqlColumn() { ColumnName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ETag, TableName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.TableName }
                  , new  SqlColumn() { ColumnName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ET_UpdateAdminId, TableName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.TableName }
                    , new  SqlColumn() { ColumnName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ET_UpdateTime, TableName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.TableName }
                    , new  SqlColumn() { ColumnName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.EEditRunStatus, TableName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.TableName }
                   
                     
               };
                // The edited column is written together with the audit columns, all in a single
                // batch update for each chunk.
                var _UpdateColumns = new List<string>() { 
                    aColumn
                    , Domain.EditorDB.JW_SeniorIosMultiSupremacy.ET_UpdateAdminId
                  , Domain.EditorDB.JW_SeniorIosMultiSupremacy.ET_UpdateTime, Domain.EditorDB.JW_SeniorIosMultiSupremacy.ET_UpdateBatch
                  
                };
                var ValidColumn = aColumn;
                // The value is validated once for the whole batch, not per row. A failing value is
                // still written to every row; the failure only changes which tree status is
                // recorded for those rows.
                Editor.Domain.Error.ValidResult vValid = Editor.BLL.Validate.Template.SeniorIosMultiSupremacyValidate.Validate(aKey, aData, aColumn);
                Editor.Domain.Common.LocalStatusModel _ErrorModel = null;
                if (vValid.IsError)
                {

                    _ErrorModel = new Editor.Domain.Common.LocalStatusModel();
                    // The validated column name is recorded so that the error points at the column
                    // being edited.
                    _ErrorModel.ColumnName = ValidColumn;//用验证列名列名替换草错误异常情况
                    _ErrorModel.ErrorCode = vValid.ErrorCode;
                }
                var _UpdateTime = System.DateTime.Now;
                //总数
                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (aTaskSelectIds) =>
                {
                    var vSource = _Dal.GetListByIndexs(_DBHelper.Conn, aTaskSelectIds, _SelectColumns);
                    if (vSource == null || vSource.Count == 0)
                    {
                        // An empty chunk marks the whole batch as failed and causes a rollback
                        // after the loop.
                        _TaskResult = false;
                        return;
                    }
                    var vUpdateIds = new List<Int64>();
                    #region  设置Status
                    // The error model is created once before the loop and only read inside it, so
                    // every chunk gets the same valid or invalid status.
                    if (_ErrorModel == null)
                    {
                        vUpdateIds = _TreeStatus.SetTreeStatus(vSource, vUpdateIds, true);
                    }
                    else
                    {
                        vUpdateIds = _TreeStatus.SetTreeStatus(vSource, vUpdateIds, false);
                    }
                    #endregion
                    vSource.ForEach((aSource) =>
                    {
                        // A column name that is not listed here leaves the row's value unchanged.
                        // The row is still written, with the update admin, update time and batch
                        // fields.
                        switch (aColumn)
                        {
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppInitBudget:
                                aSource.Fi64SuppInitBudget = aData;
                                break;
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppInitBudgetUnit:
                                aSource.Fi64SuppInitBudgetUnit = aData;
                                break;
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppDayBudget:
                                aSource.Fi64SuppDayBudget = aData;
                                break;
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppDayBudgetUnit:
                                aSource.Fi64SuppDayBudgetUnit = aData;
                                break;
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppTotalBudget:
                                aSource.Fi64SuppTotalBudget = aData;
                                break;
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppTotalBudgetUnit:
                                aSource.Fi64SuppTotalBudgetUnit = aData;
                                break;
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppTaDayBudgetUnit:
                                aSource.Fi64SuppTaDayBudgetUnit = aData;
                                break;
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESuppBudgetSpeedUp:
                                aSource.Fi64SuppBudgetSpeedUp = aData;
                                break;
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadAppDownload:
                                aSource.Fi64SpreadAppDownload =aData;
                                break;
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadJumpDaisoUrl:
                                aSource.Fi64SpreadJumpDaisoUrl = aData;
                                break;
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadReportKeys:
                                aSource.Fi64SpreadReportKeys = aData;
                                break;
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadAddCopy:
                                aSource.Fi64SpreadAddCopy = aData;
                                break;
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadAppIcon:
                                aSource.Fi64SpreadAppIcon = aData;
                                break;
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadSmallPreference:
                                aSource.Fi64SpreadSmallPreference = aData;
                                break;
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadCreative:
                                aSource.Fi64SpreadCreative = aData;
                                break;
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadCreativeNormal:
                                aSource.Fi64SpreadCreativeNormal =aData;
                                break;
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadCreativeRetry:
                                aSource.Fi64SpreadCreativeRetry = aData;
                                break;


                        }


                        aSource.Fs_UpdateAdminId = aComm.AdminName;
                        aSource.Ft_UpdateTime = System.DateTime.Now;
                        aSource.Fi64UpdateBatch = aComm.Uuid;
                    });


                    _Dal.BatchUpdateColumns(_DBHelper.Conn, vSource, _UpdateColumns);

                });
                // Both a cancel raised while the chunks were running and any chunk that came back
                // empty roll back the whole batch. A single missing chunk therefore undoes every
                // other chunk's update, even when those chunks succeeded.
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





        #region 设置uuid


        /// <summary>
        /// 带联动锁的批量修改
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <param name="aColumn"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool EditAutoApp(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, MIosAuto aData, string aColumn)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                var _SelectColumns = new[]{new  SqlColumn()
              {
                   ColumnName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64Uuid,
                   TableName= Domain.EditorDB.JW_SeniorIosMultiSupremacy.TableName
              }
              ,  new  SqlColumn() { ColumnName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ETag, TableName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.TableName }
                  , new  SqlColumn() { ColumnName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ET_UpdateAdminId, TableName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.TableName }
                    , new  SqlColumn() { ColumnName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.ET_UpdateTime, TableName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.TableName }
                    , new  SqlColumn() { ColumnName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.EEditRunStatus, TableName = Domain.EditorDB.JW_SeniorIosMultiSupremacy.TableName }
                   
                     
               };
                // EditRunStatus is also included in the written columns, so any change made by
                // SetTreeStatus is saved.
                var _UpdateColumns = new List<string>() {
                 aColumn
               , Domain.EditorDB.JW_SeniorIosMultiSupremacy.EEditRunStatus
               , Domain.EditorDB.JW_SeniorIosMultiSupremacy.ET_UpdateAdminId
                  , Domain.EditorDB.JW_SeniorIosMultiSupremacy.ET_UpdateTime, Domain.EditorDB.JW_SeniorIosMultiSupremacy.ET_UpdateBatch
                   
                };
                // _Index chooses which pair of app creative key fields is filled in: 1 for the
                // main creative, 2 for the normal creative, 3 for the retry creative.
                var _Index = 1;
                switch (aColumn)
                {
                    case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadCreative://创意
                        _UpdateColumns.Add(Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SpreadCreativeProductKey);
                        _UpdateColumns.Add(Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SpreadCreativeKeys1);
                        _Index = 1;
                        break;
                    case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadCreativeNormal://创意
                        _UpdateColumns.Add(Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SpreadCreativeNormalKeys1);
                        _UpdateColumns.Add(Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SpreadCreativeNormalProductKey);
                        _Index = 2;
                        break;
                    case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadCreativeRetry://创意
                        _UpdateColumns.Add(Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SpreadCreativeRetryKeys1);
                        _UpdateColumns.Add(Domain.EditorDB.JW_SeniorIosMultiSupremacy.EI64SpreadCreativeRetryProductKey);
                        _Index = 3;
                        break;
                    // Any other column name keeps _Index at 1. The main creative key fields are
                    // then set on the row objects, but those fields are not in _UpdateColumns, so
                    // they are not written.
                    default:
                        break;
                }
                var _UpdateTime = System.DateTime.Now;
                //总数
                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                var vTasks = TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);

                // The app library relation records the source id and slot index. It is built here
                // but not used anywhere below in this method.
                var _NewApplib = new AppLibRelation();
                _NewApplib.iosSourceId = aData.AppSourceID;
                _NewApplib.index = _Index;
                Parallel.ForEach(vTasks, (aTaskSelectIds) =>
                {
                    var vSource = _Dal.GetListByIndexs(_DBHelper.Conn, aTaskSelectIds, _SelectColumns);
                    if (vSource == null || vSource.Count == 0)
                    {
                        // An empty chunk causes the whole batch to be rolled back.
                        _TaskResult = false;
                        return;
                    }
                    var vUpdateIds = new List<Int64>();
                    #region  设置Status
                    // Rows are always marked valid here. The linked app record is not validated in
                    // this method.
                    vUpdateIds = _TreeStatus.SetTreeStatus(vSource, vUpdateIds, true);
                    #endregion
                    vSource.ForEach((aSource) =>
                    {
                        switch (_Index)
                        {
                            // Each slot sets its own product key and Keys1 fields, and these match
                            // the two columns added to _UpdateColumns above.
                            case 1://创意
                                aSource.Fi64SpreadCreativeProductKey = aData.ProductKey;
                                aSource.Fi64SpreadCreativeKeys1 = aData.Keys1;

                                break;
                            case 2://创意
                                aSource.Fi64SpreadCreativeNormalKeys1 = aData.Keys1;
                                aSource.Fi64SpreadCreativeNormalProductKey = aData.ProductKey;
                                break;
                            case 3://创意
                                aSource.Fi64SpreadCreativeRetryKeys1 = aData.Keys1;
                                aSource.Fi64SpreadCreativeRetryProductKey = aData.ProductKey;
                                break;
                            default:
                                break;
                        }

                        //基础设置
                        switch (aColumn)
                        {
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadCreative://创意
                                // The tracked ad id taken from the app record becomes the creative
                                // value stored for the chosen slot.
                                aSource.Fi64SpreadCreative = aData.TrackadID;
                                break;
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadCreativeNormal://创意
                                aSource.Fi64SpreadCreativeNormal = aData.TrackadID;
                                break;
                            case Domain.EditorDB.JW_SeniorIosMultiSupremacy.ESpreadCreativeRetry://创意
                                aSource.Fi64SpreadCreativeRetry = aData.TrackadID;
                                break;
                            default:
                                break;
                        }






                        aSource.Fs_UpdateAdminId = aComm.AdminName;
                        aSource.Ft_UpdateTime = System.DateTime.Now;
                        aSource.Fi64UpdateBatch = aComm.Uuid;
                    });


                    _Dal.BatchUpdateColumns(_DBHelper.Conn, vSource, _UpdateColumns);

                });
                // A cancel or an empty chunk discards all creative key changes made by every
                // chunk, not only the chunk that failed.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                // Commit order matters here: first the database transaction, then the tree status
                // factory. If the database commit throws, control goes to the catch block and the
                // tree status is never committed.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;

            }
            catch (Exception ex)
            {
                // Exceptions are logged and turned into a false return after a rollback.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }

        }



        #endregion
        #endregion
#endif
    }
}

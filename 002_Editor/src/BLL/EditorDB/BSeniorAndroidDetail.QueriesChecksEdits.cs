using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Editor.BLL.Validate.Template;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级安卓细节明细表
    /// </summary>
    public partial class BSeniorAndroidDetail
    {
        #region 获取
        /// <summary>
        /// 获取数据列表
        /// </summary>
        /// <param name="aKey">库标识</param>
        /// <param name="aUUIDs">UUID 集合</param>
        /// <param name="aRecordReportFilter">录入记录查询类</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorAndroidDetail> GetListFull(DBKey aKey, List<Int64> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                // Null or empty input returns an empty list without touching the database. A
                // failure returns null instead, so callers must handle both.
                if (aUUIDs == null || aUUIDs.Count == 0)
                    return new List<MSeniorAndroidDetail>();

                #region 生成Where语句

                List<SqlWhere> wheres = new List<SqlWhere>();
                // A single UUID uses an equality condition, while several use a contains condition
                // built from the whole list.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere uuidWhere = fDal.GetWhereEqual(ESqlConnectionSign.And, nameof(MSeniorAndroidDetail.UUID), aUUIDs[0]);
                    wheres.Add(uuidWhere);
                }
                else
                {
                    SqlWhere uuidWhere = fDal.GetWhereContain(ESqlConnectionSign.And, nameof(MSeniorAndroidDetail.UUID), aUUIDs);
                    wheres.Add(uuidWhere);
                }

                #endregion

                #region 查询库

                // This forwards to the overload with no sort and no grouping. The filter supplies
                // the reporting date range.
                return GetListFull(aKey, wheres, aRecordReportFilter, null, null, aColumns);

                #endregion
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取数据集
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                Editor.BLL.Factory.DBHelper dbHelper = new Editor.BLL.Factory.DBHelper(aKey);

                // The command is disposed once the callback has read it. The callback must not
                // keep the reader past this call.
                using (DbCommand cmd = fDal.GetSelectCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取数据集
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                Editor.BLL.Factory.DBHelper dbHelper = new Editor.BLL.Factory.DBHelper(aKey);

                using (DbCommand cmd = fDal.GetSelectUnionCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取数据集
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                Editor.BLL.Factory.DBHelper dbHelper = new Editor.BLL.Factory.DBHelper(aKey);

                // aRecordReportFilter must be non-null. Its start and end dates bound the full
                // select, and a null filter is caught and logged with no callback.
                using (DbCommand cmd = fDal.GetSelectFullCommand(dbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }


        /// <summary>
        /// 通过 Index 获取实体（若 aColumns 为空，则默认为 ModelConvertHelper_EditorDB<MSeniorAndroidDetail>.ColumnList）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorAndroidDetail GetByIndex(DBKey aKey, Int64 aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                Editor.BLL.Factory.DBHelper dbHelper = new Editor.BLL.Factory.DBHelper(aKey);

                // Columns pass through unchanged. An empty set falls back to the model's full
                // column list, as the summary states.
                return GetByIndex(dbHelper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion

        #region 数据库修改操作方法

        /// <summary>
        /// 修改、新增（数据校验前默认操作）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSeniorAndroidDetail aSource)
        {
            try
            {
                // A null source is ignored, so callers may pass unchecked values.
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

        #endregion

        #region 修改时需要联动修改其他列的验证
        /// <summary>
        /// 判断是否需要唯一性验证
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            // This table has no unique columns, so no edit ever triggers a duplicate check.
            return false;
        }

        /// <summary>
        /// 唯一性验证完成后更新需要联动的列（例如查重：数据不重复时查重码为 0，数据重复时查重码为 重复数据的 uuid 、生成别名：数据更新时，别名跟随更新）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorAndroidDetail aSource)
        {

        }
        #endregion

        #region 数据校验方法

        /// <summary>
        /// 实体验证方法
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorAndroidDetail aItem)
        {
            // A null column list means that all default columns are validated.
            return ToValid(aKey, aItem, null, true);
        }

        // Written for another Android detail model: this check reads InEthod_1, CheckScreen_1,
        // NoduleCaption_1, PicDisplayOnly_1, UseUi_1, FunError_2/3, Comment_1, CIcon_1, ButtonStyle_4..6
        // columns that no table holds; the class's check is in BSeniorAndroidDetail.Defaults.cs.
#if BSENIORANDROIDDETAIL_OTHER_MODEL
        /// <summary>
        /// 实体验证方法
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorAndroidDetail aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> ValidationResultList = new List<ValidResult>();
            try
            {
                #region 验证文件是否可以执行

                // With the global ignore setting on, validation is skipped for every item and an
                // empty list is returned, the same as for a valid item.
                if (EditorConfig.IgnoreValidate == 1)
                    return ValidationResultList;

                // Items tagged for deletion are not validated, because their values will not be
                // kept.
                if (aItem == null || aItem.Tag == ETagType.Delete)
                    return ValidationResultList;

                #endregion

                #region 执行验证

                //如果没有传入要验证的列名，则全验证
                if (aColumns == null || aColumns.Count == 0)
                {
                    // When no columns are given, this default set is validated. SepeClassify is in
                    // the set but has no case below, so it yields no result.
                    aColumns = new List<string> { MSeniorAndroidDetail.CN_FunError_3, MSeniorAndroidDetail.CN_UseUi_1, MSeniorAndroidDetail.CN_DownloadAddress_1, MSeniorAndroidDetail.CN_InEthod_1, MSeniorAndroidDetail.CN_FunError_2, MSeniorAndroidDetail.CN_NoduleCaption_1, MSeniorAndroidDetail.CN_PicDisplayOnly_1, MSeniorAndroidDetail.CN_InRestore_1, MSeniorAndroidDetail.CN_CheckScreen_1, MSeniorAndroidDetail.CN_ButtonStyle_4, MSeniorAndroidDetail.CN_ButtonStyle_5, MSeniorAndroidDetail.CN_ButtonStyle_6, MSeniorAndroidDetail.CN_Comment_1, MSeniorAndroidDetail.CN_CIcon_1, MSeniorAndroidDetail.CN_PicNoduleCaption_1, MSeniorAndroidDetail.CN_SepeClassify };
                }

                #region 验证其他列
                bool needBreak = false;

                Parallel.ForEach(aColumns, new ParallelOptions { MaxDegreeOfParallelism = 1 }, (validCol) =>
                {
                    // Once the task-intensity setting reads Yes, the shared flag is set and every
                    // column not yet started is skipped. The caller then gets a partial result
                    // list with no marker that it is partial.
                    if (needBreak || EditorConfig.MultipleTaskIntensity == EEditorConfigTaskStatus.Yes)
                    {
                        needBreak = true;
                        return;
                    }

                    // Each column name adds at most one result. Names with no case here are
                    // ignored rather than reported.
                    string column = validCol;

                    ValidResult itemResult;
                    switch (column)
                    {
                        case MSeniorAndroidDetail.CN_FunError_3:
                            itemResult = SeniorAndroidDetailValidate.FunError_3(aKey, aItem.FunError_3);
                            ValidationResultList.Add(itemResult);
                            break;
                        case MSeniorAndroidDetail.CN_UseUi_1:
                            itemResult = SeniorAndroidDetailValidate.UseUi_1(aKey, aItem.UseUi_1);
                            ValidationResultList.Add(itemResult);
                            break;
                        case MSeniorAndroidDetail.CN_PicDisplayOnly_1:
                            itemResult = SeniorAndroidDetailValidate.PicDisplayOnly_1(aKey, aItem.PicDisplayOnly_1);
                            ValidationResultList.Add(itemResult);
                            break;
                        case MSeniorAndroidDetail.CN_FunError_2:
                            itemResult = SeniorAndroidDetailValidate.FunError_2(aKey, aItem.FunError_2);
                            ValidationResultList.Add(itemResult);
                            break;
                        case MSeniorAndroidDetail.CN_NoduleCaption_1:
                            itemResult = SeniorAndroidDetailValidate.NoduleCaption_1(aKey, aItem.NoduleCaption_1);
                            ValidationResultList.Add(itemResult);
                            break;
                        case MSeniorAndroidDetail.CN_CheckScreen_1:
                            itemResult = SeniorAndroidDetailValidate.CheckScreen_1(aKey, aItem.CheckScreen_1);
                            ValidationResultList.Add(itemResult);
                            break;
                        case MSeniorAndroidDetail.CN_InEthod_1:
                            itemResult = SeniorAndroidDetailValidate.InEthod_1(aKey, aItem.InEthod_1);
                            ValidationResultList.Add(itemResult);
                            break;
                        case MSeniorAndroidDetail.CN_InRestore_1:
                            itemResult = SeniorAndroidDetailValidate.InRestore_1(aKey, aItem.InRestore_1);
                            ValidationResultList.Add(itemResult);
                            break;
                        case MSeniorAndroidDetail.CN_ButtonStyle_4:
                            itemResult = SeniorAndroidDetailValidate.ButtonStyle_4(aKey, aItem.ButtonStyle_4);
                            ValidationResultList.Add(itemResult);
                            break;
                        case MSeniorAndroidDetail.CN_ButtonStyle_5:
                            itemResult = SeniorAndroidDetailValidate.ButtonStyle_5(aKey, aItem.ButtonStyle_5);
                            ValidationResultList.Add(itemResult);
                            break;
                        case MSeniorAndroidDetail.CN_ButtonStyle_6:
                            itemResult = SeniorAndroidDetailValidate.ButtonStyle_6(aKey, aItem.ButtonStyle_6);
                            ValidationResultList.Add(itemResult);
                            break;
                        case MSeniorAndroidDetail.CN_Comment_1:
                            itemResult = SeniorAndroidDetailValidate.Comment_1(aKey, aItem.Comment_1);
                            ValidationResultList.Add(itemResult);
                            break;
                        case MSeniorAndroidDetail.CN_CIcon_1:
                            itemResult = SeniorAndroidDetailValidate.CIcon_1(aKey, aItem.CIcon_1);
                            ValidationResultList.Add(itemResult);
                            break;
                        case MSeniorAndroidDetail.CN_PicNoduleCaption_1:
                            itemResult = SeniorAndroidDetailValidate.PicNoduleCaption_1(aKey, aItem.PicNoduleCaption_1);
                            ValidationResultList.Add(itemResult);
                            break;
                        case MSeniorAndroidDetail.CN_DownloadAddress_1:
                            itemResult = SeniorAndroidDetailValidate.DownloadAddress_1(aKey, aItem.DownloadAddress_1);
                            ValidationResultList.Add(itemResult);
                            break;
                        default:
                            break;
                    }
                });
                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return ValidationResultList;
        }
#endif

        /// <summary>
        /// 唯一性验证方法
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<Int64> aParentUuids)
        {
            //当前验证没有需要进行唯一性验证的字段
        }

        /// <summary>
        /// 冲突验证方法
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<Int64> aParentUuids)
        {
            try
            {
                #region 验证文件是否可以执行

                if (EditorConfig.IgnoreValidate == 1)
                    return;

                // Nothing is checked without parent UUIDs. The loop currently applies no rule per
                // parent.
                if (aParentUuids == null || aParentUuids.Count == 0)
                    return;

                #endregion

                #region 执行校验

                Parallel.ForEach(aParentUuids, (parentUuid) =>
                {

                });

                #endregion
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        // Written for another Android detail model: the default-tag update and the pause, default,
        // auto-app and tracking-parameter edits below read and write TagAlt, UpdateDatetime, ParentUUID,
        // AppRelation, DownloadAddress_1, SepeClassify, InEthod_1, CheckScreen_1 and ParentType columns
        // (MSeniorAndroidDetail.CN_*) that no table holds, through SqlSet/GetSet/LogicFactory; of them only
        // AddTrackPara is called (001's BatchTrackPara), and this kind's is in BSeniorAndroidDetail.TrackPara.cs.
#if BSENIORANDROIDDETAIL_OTHER_MODEL
        /// <summary>
        /// 根据默认标识及指定父级更新子级默认标识
        /// （注：调用方法前需要判断标识的范围，只处理两边都会生成的情况，否则造成数据未知异常）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                #region 判断是否为空

                // Null or empty input returns before any statement runs, so no unfiltered UPDATE
                // is issued.
                if (aIndexs == null || aIndexs.Count == 0)
                    return;

                #endregion

                #region 根据父索引集合更新子级是否默认项
                // Indexes are cut into chunks of EditorConfig.TaskCount, and each chunk becomes
                // one UPDATE on aConn. With 2,500 indexes and a TaskCount of 1,000, that gives
                // three statements of 1,000, 1,000 and 500.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), (tempUuids) =>
                {
                    //算法说明：获取不在这个 Group 中的其他所有 Uuid，同时子级 DefaultTag 等于 EOptionNoYes.Yes，则更新子级默认项为 EOptionNoYes.No

                    List<SqlSet> sets = new List<SqlSet>();
                    SqlSet tempSet = fDal.GetSet(MSeniorAndroidDetail.CN_DefaultTag, EOptionNoYes.No);
                    sets.Add(tempSet);

                    List<SqlWhere> wheres = new List<SqlWhere>();
                    // Despite the variable name, this matches the table's own UUID column against
                    // the chunk of indexes. Only rows still flagged Yes are touched, so a row
                    // already at No is not rewritten.
                    SqlWhere whereProjectUUID = fDal.GetWhereContain(ESqlConnectionSign.And, MSeniorAndroidDetail.CN_UUID, tempUuids);
                    wheres.Add(whereProjectUUID);
                    SqlWhere whereIsDefault = fDal.GetWhereEqual(ESqlConnectionSign.And, MSeniorAndroidDetail.CN_DefaultTag, EOptionNoYes.Yes);
                    wheres.Add(whereIsDefault);

                    // The statement runs on the caller's connection, so it joins whatever
                    // transaction the caller has open.
                    fDal.Update(aConn, sets, wheres);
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

        #region 批量选择编辑
#if BSENIORANDROIDDETAIL_OTHER_MODEL

        /// <summary>
        /// 编辑暂停
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool EditPause(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, EPause aData)
        {
            #region 初始化变量及返回值

            Editor.BLL.Factory.DBHelper _DBHelper = new Editor.BLL.Factory.DBHelper(aKey);

            // The transaction begins before the try block, so every exit path below, including the
            // early cancel return, reaches ReleaseWriter in the finally block.
            _DBHelper.BeginTransaction();

            Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus = new Editor.BLL.Factory.TreeEditStatusFactory(aKey);

            try
            {
                // On cancel before any work, false is returned without a Rollback or Commit call.
                // Only the writer release in the finally block runs, and it rolls back.
                if (aComm.IsCancel)
                    return false;

                SqlColumn[] _SelectColumns = new SqlColumn[] {

                    new SqlColumn() { ColumnName = MSeniorAndroidDetail.CN_UUID, TableName = MSeniorAndroidDetail.TableName },

                    new SqlColumn() { ColumnName = MSeniorAndroidDetail.CN_Tag, TableName = MSeniorAndroidDetail.TableName },

                    new SqlColumn() { ColumnName= MSeniorAndroidDetail.CN_TagAlt, TableName = MSeniorAndroidDetail.TableName },
                };

                // These are the columns the edit log records. They match the three columns set
                // inside the loop.
                string[] _UpdateColumns = new string[] { MSeniorAndroidDetail.CN_Pause, MSeniorAndroidDetail.CN_TagAlt, MSeniorAndroidDetail.CN_UpdateDatetime };

                // One timestamp is taken for the whole batch, so every row and log entry from this
                // call shares the same update time. The log lookup relies on that.
                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                #endregion

                #region 执行批量操作
                // Selected UUIDs are processed in chunks of EditorConfig.TaskCount. Each chunk is
                // one UPDATE plus one log write on the shared transaction.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (temp) =>
                {
                    #region 循环中，先判断是否有取消

                    // A cancel or a failure in any chunk stops chunks that have not started.
                    // Chunks already running finish their statement, and the final check rolls
                    // everything back.
                    if (aComm.IsCancel || !_TaskResult)
                        return;

                    #endregion

                    #region Edit 逻辑代码段

                    #region 定义 Sql 语句执行条件

                    List<SqlSet> sets = new List<SqlSet>();
                    SqlSet tempSet = fDal.GetSet(MSeniorAndroidDetail.CN_Pause, aData);
                    sets.Add(tempSet);
                    // Marking TagAlt records that the row was changed locally. The edit log then
                    // reads rows by this tag together with the update time.
                    var tempSetAlt = fDal.GetSet(MSeniorAndroidDetail.CN_TagAlt, ETagType.TagAlt);
                    sets.Add(tempSetAlt);
                    SqlSet tempSetUpdateTime = fDal.GetSet(MSeniorAndroidDetail.CN_UpdateDatetime, _UpdateTime);
                    sets.Add(tempSetUpdateTime);

                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere whereProjectUUID = fDal.GetWhereContain(ESqlConnectionSign.And, MSeniorAndroidDetail.CN_UUID, temp);
                    wheres.Add(whereProjectUUID);

                    #endregion

                    #region 批量更新

                    int tempResult = fDal.Update(_DBHelper.Conn, sets, wheres);
                    // Only a negative return counts as failure. Zero matched rows is not an error,
                    // and the count check below then skips the log.
                    if (tempResult < 0)
                        _TaskResult = false;
                    #endregion

                    #region 记录修改日志

                    if (_TaskResult)
                    {
                        int tempCount = fDal.GetCount(_DBHelper.Conn, wheres);
                        // The log is written only when the chunk still matches rows, so UUIDs that
                        // no longer exist produce no empty log batch.
                        if (tempCount > 0)
                        {
                            bool tempSuccess = LogicFactory.EditLog.UpdateToBatch(_DBHelper, MSeniorAndroidDetail.TableName, wheres, _UpdateColumns, _UpdateTime, ETagType.TagAlt, _SelectColumns);
                            if (!tempSuccess)
                                _TaskResult = false;
                        }
                    }
                    #endregion

                    #endregion

                    #region 操作完成一个完成数+

                    // Progress is reported per chunk, not per row, against the total number of
                    // rows. The reported count therefore stays far below the total. With 2,500
                    // rows in chunks of 1,000, it ends at 3 of 2,500.
                    aComm.CurrentProgress(_TaskTotalCount, ++_TaskCurrentCount);

                    #endregion
                });

                // The whole batch is all-or-nothing. Any failed chunk or a cancel during the loop
                // rolls back every chunk, including ones that succeeded.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                // The tree status is committed only after the database commit, so a rolled-back
                // batch never publishes a tree status change.
                _TreeStatus.Commit();
                return true;
                #endregion
            }
            catch (Exception ex)
            {
                // Exceptions from any chunk surface here as an AggregateException from
                // Parallel.ForEach, and the whole transaction is rolled back.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // The writer is released on every path, including an early return and an
                // exception, so later edits on this library are not blocked.
                _DBHelper.ReleaseWriter();
            }

        }


        /// <summary>
        /// 默认项编辑
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, String aData, string aColumn)
        {

            #region 初始化变量及返回值

            Editor.BLL.Factory.DBHelper _DBHelper = new Editor.BLL.Factory.DBHelper(aKey);

            _DBHelper.BeginTransaction();

            Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus = new Editor.BLL.Factory.TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                    return false;

                SqlColumn[] _SelectColumns = new SqlColumn[] {

                    new SqlColumn() { ColumnName = MSeniorAndroidDetail.CN_UUID, TableName = MSeniorAndroidDetail.TableName },

                    new SqlColumn() { ColumnName = MSeniorAndroidDetail.CN_Tag, TableName = MSeniorAndroidDetail.TableName },

                    new SqlColumn() { ColumnName= MSeniorAndroidDetail.CN_TagAlt, TableName = MSeniorAndroidDetail.TableName },

                    new SqlColumn() { ColumnName= MSeniorAndroidDetail.CN_ParentUUID, TableName = MSeniorAndroidDetail.TableName },

                    new SqlColumn() { ColumnName= MSeniorAndroidDetail.CN_AppRelation, TableName = MSeniorAndroidDetail.TableName },
                };

                // ParentUUID is listed among the updated columns even though only aColumn, TagAlt
                // and UpdateDatetime are set. The edit log therefore records the parent link
                // alongside the edited value.
                List<string> _UpdateColumns = new List<string> { aColumn, MSeniorAndroidDetail.CN_TagAlt, MSeniorAndroidDetail.CN_ParentUUID, MSeniorAndroidDetail.CN_UpdateDatetime };
                string ValidColumn = aColumn;

                //定义本地验证错误模型
                ValidResult validResult = SeniorAndroidDetailValidate.Validate(aKey, aData, aColumn);
                LocalStatusModel _ErrorModel = null;
                // The value is validated once, before the loop, because every selected row gets
                // the same aData. The resulting error model, or null when the value is valid, is
                // shared by all chunks.
                if (validResult.IsError)
                {
                    _ErrorModel = new LocalStatusModel();
                    _ErrorModel.ColumnName = ValidColumn;
                    _ErrorModel.ErrorCode = validResult.ErrorCode;
                }

                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                #endregion

                #region 执行批量操作

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (temp) =>
                {
                    #region 循环中，先判断是否有取消

                    // Chunks check the shared cancel flag and result flag before doing any work.
                    if (aComm.IsCancel || !_TaskResult)
                        return;

                    #endregion

                    #region Edit 逻辑代码段

                    #region 定义 Sql 语句执行条件

                    List<SqlSet> sets = new List<SqlSet>();
                    // aColumn names the target column directly, so the same method serves any
                    // column this table's validator accepts. aData is written as given, with no
                    // conversion to the column's type.
                    SqlSet tempSet = fDal.GetSet(aColumn, aData);
                    sets.Add(tempSet);
                    var tempSetAlt = fDal.GetSet(MSeniorAndroidDetail.CN_TagAlt, ETagType.TagAlt);
                    sets.Add(tempSetAlt);
                    SqlSet tempSetUpdateTime = fDal.GetSet(MSeniorAndroidDetail.CN_UpdateDatetime, _UpdateTime);
                    sets.Add(tempSetUpdateTime);

                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere whereProjectUUID = fDal.GetWhereContain(ESqlConnectionSign.And, MSeniorAndroidDetail.CN_UUID, temp);
                    wheres.Add(whereProjectUUID);
                    #endregion

                    #region 批量更新
                    int tempResult = fDal.Update(_DBHelper.Conn, sets, wheres);
                    if (tempResult < 0)
                        _TaskResult = false;
                    #endregion

                    #region 记录修改日志
                    if (_TaskResult)
                    {
                        int tempCount = fDal.GetCount(_DBHelper.Conn, wheres);
                        if (tempCount > 0)
                        {
                            bool tempSuccess = LogicFactory.EditLog.UpdateToBatch(_DBHelper, MSeniorAndroidDetail.TableName, wheres, _UpdateColumns, _UpdateTime, ETagType.TagAlt, _SelectColumns);
                            if (!tempSuccess)
                                _TaskResult = false;
                        }
                    }
                    #endregion

                    #region 编辑完成，验证状态判断
                    // The validation status is updated only for chunks whose update and log both
                    // succeeded.
                    if (_TaskResult)
                    {
                        //获取编辑的组的Uuid
                        List<SqlColumn> groupByColumn = new List<SqlColumn>(_SelectColumns);

                        System.Data.DataView groupData = fDal.GetDataView(_DBHelper.Conn, wheres, null, null, groupByColumn.ToArray());
                        // The parent UUIDs are read after the update but before commit. Every row
                        // in this chunk reports the parent it belongs to now, and Distinct then
                        // collapses rows that share a parent to one entry for the status check.
                        List<long> editOldParentUUids = DALUtil.DataColunmToArray<long>(groupData, MSeniorAndroidDetail.CN_ParentUUID);
                        editOldParentUUids = editOldParentUUids.Distinct().ToList<long>();
                        // A null aData passes null as the new parent list rather than a list
                        // holding 0. Otherwise the text is converted to Int64, and text that does
                        // not convert becomes 0, so a non-numeric value reports parent 0 as the
                        // new group.
                        List<long> editNewParentUUids = aData == null ? null : new List<long>() { ConvertUtil.ConvertToInt64(aData, 0) };
                        bool tempSuccess = LogicFactory.ValidStatus.EditValidStatus(_DBHelper, MSeniorAndroidDetail.TableName, editOldParentUUids, editNewParentUUids, _TreeStatus, _ErrorModel);
                        if (!tempSuccess)
                            _TaskResult = false;
                    }
                    #endregion

                    #endregion

                    #region 操作完成一个完成数+

                    aComm.CurrentProgress(_TaskTotalCount, ++_TaskCurrentCount);

                    #endregion
                });

                // Any failure or cancel discards every chunk's update, log and status change
                // together.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
                #endregion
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


        /// <summary>
        ///自动字典批量编辑
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool EditAutoApp(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, MAndroidAuto aData)
        {

            #region 初始化变量及返回值

            Editor.BLL.Factory.DBHelper _DBHelper = new Editor.BLL.Factory.DBHelper(aKey);

            _DBHelper.BeginTransaction();

            Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus = new Editor.BLL.Factory.TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                    return false;

                SqlColumn[] _SelectColumns = new SqlColumn[] {

                    new SqlColumn() { ColumnName = MSeniorAndroidDetail.CN_UUID, TableName = MSeniorAndroidDetail.TableName },

                    new SqlColumn() { ColumnName = MSeniorAndroidDetail.CN_AppRelation, TableName = MSeniorAndroidDetail.TableName },

                    new SqlColumn() { ColumnName = MSeniorAndroidDetail.CN_Tag, TableName = MSeniorAndroidDetail.TableName },

                    new SqlColumn() { ColumnName = MSeniorAndroidDetail.CN_TagAlt, TableName = MSeniorAndroidDetail.TableName },
                };

                // This list must name every column set inside the loop below. The edit log
                // snapshots only these columns.
                string[] _UpdateColumns = new string[] { MSeniorAndroidDetail.CN_AppRelation, MSeniorAndroidDetail.CN_CheckScreen_1, MSeniorAndroidDetail.CN_SepeClassify, MSeniorAndroidDetail.CN_InEthod_1, MSeniorAndroidDetail.CN_TagAlt, MSeniorAndroidDetail.CN_UpdateDatetime };

                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                #endregion

                #region 执行批量操作

                // The relation JSON is built once, outside the loop, because every selected row
                // gets the same single entry at index 1. aData.Package must be non-null here, or
                // the whole call fails before any row is touched.
                var appRelation = new List<AppLibRelation>()
                {
                    new AppLibRelation()
                    {
                        appSourceId = aData.Package.channelId,
                        index = 1
                    }
                };
                // Properties that are null are left out of the JSON, so only the entries set above
                // appear in the stored text.
                var relationStr = MyJson.SerializeObjectIgnoreNull(appRelation);

                // All chunks reuse the one relation string and run on the same transaction.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (temp) =>
                {
                    #region 循环中，先判断是否有取消

                    // Chunks stop starting once the batch is cancelled or any chunk has failed.
                    if (aComm.IsCancel || !_TaskResult)
                        return;

                    #endregion

                    #region Edit 逻辑代码段

                    #region 定义 Sql 语句执行条件

                    List<SqlSet> sets = new List<SqlSet>();
                    SqlSet tempSet = fDal.GetSet(MSeniorAndroidDetail.CN_AppRelation, relationStr);
                    sets.Add(tempSet);
                    // Linking an app also resets three dependent columns to fixed values in the
                    // same statement: this text value, SepeClassify to Zero and InEthod_1 to
                    // ForcedUpdate. They must stay in step with _UpdateColumns so the log captures
                    // them.
                    var tempSetCheckScreen_1 = fDal.GetSet(MSeniorAndroidDetail.CN_CheckScreen_1,"[\"0\"]");
                    sets.Add(tempSetCheckScreen_1);
                    var tempSepeClassify = fDal.GetSet(MSeniorAndroidDetail.CN_SepeClassify, EOptionZeroOne.Zero);
                    sets.Add(tempSepeClassify);
                    var tempInEthod_1 = fDal.GetSet(MSeniorAndroidDetail.CN_InEthod_1, EOptionInstallation.ForcedUpdate);
                    sets.Add(tempInEthod_1);
                    var tempSetAlt = fDal.GetSet(MSeniorAndroidDetail.CN_TagAlt, ETagType.TagAlt);
                    sets.Add(tempSetAlt);
                    SqlSet tempSetUpdateTime = fDal.GetSet(MSeniorAndroidDetail.CN_UpdateDatetime, _UpdateTime);
                    sets.Add(tempSetUpdateTime);

                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere whereProjectUUID = fDal.GetWhereContain(ESqlConnectionSign.And, MSeniorAndroidDetail.CN_UUID, temp);
                    wheres.Add(whereProjectUUID);

                    #endregion

                    #region 批量更新

                    int tempResult = fDal.Update(_DBHelper.Conn, sets, wheres);
                    if (tempResult < 0)
                        _TaskResult = false;
                    #endregion

                    #region 记录修改日志

                    if (_TaskResult)
                    {
                        int tempCount = fDal.GetCount(_DBHelper.Conn, wheres);
                        if (tempCount > 0)
                        {
                            bool tempSuccess = LogicFactory.EditLog.UpdateToBatch(_DBHelper, MSeniorAndroidDetail.TableName, wheres, _UpdateColumns, _UpdateTime, ETagType.TagAlt, _SelectColumns);
                            if (!tempSuccess)
                                _TaskResult = false;
                        }
                    }
                    #endregion

                    #endregion

                    #region 操作完成一个完成数+

                    aComm.CurrentProgress(_TaskTotalCount, ++_TaskCurrentCount);

                    #endregion
                });

                // All chunks commit or roll back as one unit.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
                #endregion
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

        /// <summary>
        /// 追踪参数批量编辑
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<Int64> aUUIDs)
        {

            #region 初始化变量及返回值

            Editor.BLL.Factory.DBHelper _DBHelper = new Editor.BLL.Factory.DBHelper(aKey);

            _DBHelper.BeginTransaction();

            Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus = new Editor.BLL.Factory.TreeEditStatusFactory(aKey);

            try
            {
                if (aCommand.IsCancel)
                    return false;

                SqlColumn[] _SelectColumn = new SqlColumn[] {

                    new SqlColumn() { ColumnName = MSeniorAndroidDetail.CN_DownloadAddress_1, TableName = MSeniorAndroidDetail.TableName },

                    new SqlColumn() { ColumnName = MSeniorAndroidDetail.CN_UUID, TableName = MSeniorAndroidDetail.TableName },

                    new SqlColumn() { ColumnName = MSeniorAndroidDetail.CN_ParentType, TableName = MSeniorAndroidDetail.TableName },

                    new SqlColumn() { ColumnName = MSeniorAndroidDetail.CN_Tag, TableName = MSeniorAndroidDetail.TableName },

                    new SqlColumn() { ColumnName = MSeniorAndroidDetail.CN_TagAlt, TableName = MSeniorAndroidDetail.TableName },

                    new SqlColumn() { ColumnName= MSeniorAndroidDetail.CN_ParentUUID, TableName = MSeniorAndroidDetail.TableName },
                };

                string[] _UpdateColumn = new string[] { MSeniorAndroidDetail.CN_DownloadAddress_1, MSeniorAndroidDetail.CN_TagAlt, MSeniorAndroidDetail.CN_ParentUUID, MSeniorAndroidDetail.CN_UpdateDatetime };

                List<string> _ValidColumns = new List<string> { MSeniorAndroidDetail.CN_DownloadAddress_1 };

                // The first allowed domain is taken. An empty domain list throws here, and the
                // catch rolls back the transaction that is already open.
                string _DefaultUrl = Editor.BLL.Factory.AllowDomainFactory.GetPCAllowDomain(aKey)[0];
                // The tracking parameter text is built from the configured format with the library
                // key substituted, once for the whole batch.
                string _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);

                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                #endregion

                #region 执行批量操作

                // Parallelism is capped at 8 chunks at a time for this edit only. All chunks share
                // the one connection and transaction of _DBHelper.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, (item) =>
                {
                    #region 循环中，先判断是否有取消

                    // Remaining chunks are skipped after a cancel or a failure.
                    if (aCommand.IsCancel || !_TaskResult)
                        return;

                    #endregion

                    #region Edit 逻辑代码段

                    #region 定义 Sql 语句执行条件

                    // This condition uses NULL as its connector because it is handed on as a
                    // single base condition. The helper then splits it into its own lists of
                    // conditions.
                    SqlWhere tempWhere = fDal.GetWhereContain(ESqlConnectionSign.And, MSeniorAndroidDetail.CN_UUID, item);

                    // The helper returns several where-lists for one chunk, so a chunk's rows can
                    // be updated in more than one group. The same lists drive the update, the log
                    // and the parent lookup, which keeps all three on the same rows.
                    List<List<SqlWhere>> wheresList = LogicFactory.AddTrackPara.GetUpdateWheres(_DBHelper.Conn, Qg7EIPf5PR, tempWhere, _SelectColumn);
                    #endregion

                    #region 批量更新
                    if (!LogicFactory.AddTrackPara.AddTrackParaBatchUpdate(_DBHelper, Qg7EIPf5PR, wheresList, _Para, _DefaultUrl))
                        _TaskResult = false;
                    #endregion

                    #region 记录修改日志
                    // The current result is passed in, so the log helper can see a failed update.
                    // Its return value can still clear _TaskResult.
                    if (!LogicFactory.AddTrackPara.UpdateLog(_TaskResult, _DBHelper, Qg7EIPf5PR, wheresList, _UpdateColumn, _UpdateTime, aKey, _ValidColumns, MSeniorAndroidDetail.CN_ParentUUID)) 
                        _TaskResult = false;

                    #region 编辑完成，验证状态判断
                    if (_TaskResult)
                    {
                        // Parents are derived from the same where-lists used for the update. The
                        // new-parent list is null because this edit does not move rows.
                        List<List<long>> parentUUIDsList = LogicFactory.AddTrackPara.GetOldParentUUIDsList(wheresList);

                        if (!LogicFactory.ValidStatus.EditValidStatus(_DBHelper, aKey, MSeniorAndroidDetail.TableName, parentUUIDsList, null, _TreeStatus))
                            _TaskResult = false;
                    }
                    #endregion

                    #endregion

                    #endregion

                    #region 操作完成一个完成数+

                    aCommand.CurrentProgress(_TaskTotalCount, ++_TaskCurrentCount);

                    #endregion
                });

                // One failed chunk rolls back the track parameters added to every row.
                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;

                #endregion
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                // This path logs a fixed message with the exception, unlike the other batch edits.
                App.Logging.LogContext.GetLogger().Print.Error("追踪参数批量编辑失败", ex);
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

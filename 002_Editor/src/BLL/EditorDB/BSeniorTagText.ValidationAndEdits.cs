using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// BSeniorTagText
    /// </summary>
    public partial class BSeniorTagText
    {
        #region 查询

        /// <summary>
        /// 根据SQL获取符合语法的数据集合
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            // Any failure, including a bad connection key or a failing command build, is only
            // logged; the callback is then never invoked, so callers cannot tell "no rows" from
            // "error".
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                using (DbCommand _SqlCommand = seniorTagTextDal.GetSelectUnionCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    // The command is disposed when the using block ends, so the reader must be
                    // fully consumed inside GetDataReader.
                    GetDataReader(_SqlCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 根据SQL获取符合语法的数据集合
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            // A null aRecordReportFilter throws here and lands in the catch below, so the callback
            // is not invoked at all.
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                // The report date range comes from the filter, so the same wheres can return
                // different rows for different StartDate/EndDate.
                using (DbCommand _SqlCommand = seniorTagTextDal.GetSelectFullCommand(_DBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(_SqlCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 通过index得到
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUID">主键</param>
        /// <param name="aColumns">需要的列</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorTagText GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            // Returns null both when the row is missing and when the lookup throws; callers must
            // treat null as "not usable" either way.
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                return GetByIndex(_DBHelper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        #endregion

        #region 添加

        /// <summary>
        /// 设置添加默认值
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSource"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSeniorTagText aSource)
        {
            try
            {
                // A null source is ignored silently rather than raising.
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

        #region 验证

        /// <summary>
        /// 是否需要重复验证
        /// </summary>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            // Always false for this table, whatever columns are passed.
            return false;
        }

        /// <summary>
        /// 更新重复列
        /// </summary>
        /// <param name="aSource"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorTagText aSource)
        {
        }

        #endregion

        #region 数据验证

        /// <summary>
        /// 获取数据验证结果
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aItem"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorTagText aItem)
        {
            // Passing null columns with aValidAll true makes the overload below fall back to its
            // full default column list.
            return ToValid(aKey, aItem, null, true);
        }

#if TAGTEXT_OTHER_COLUMNS // written for ProName1-3/Weight/CreativeText/IndexValue/RepeatFlag/ParentUUID columns (MSeniorTagText.NAME_*) the tag-text table lacks; the ToValid that stands is BSeniorTagText.Defaults.cs
        /// <summary>
        /// 获取数据验证结果
        /// </summary>
        /// <param name="aItem"></param>
        /// <param name="aColumns"></param>
        /// <param name="aValidAll"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorTagText aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> ValidationResultList = new List<ValidResult>();
            try
            {
                // With IgnoreValidate set to 1, every item passes with an empty result list.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ValidationResultList;
                }
                //删除不验证  
                if (aItem == null || aItem.Tag == ETagType.Delete)
                {
                    // Deleted rows and null items are never validated, so they always return an
                    // empty list.
                    return ValidationResultList;
                }

                // An empty or null column list means "validate everything" using the fixed list
                // below, not "validate nothing".
                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new List<string>()
                    {
                        MSeniorTagText.NAME_TrackTrackingPara ,
                        MSeniorTagText.NAME_TrackProductPath ,
                        MSeniorTagText.NAME_TrackSearchPath ,
                        MSeniorTagText.NAME_TargetUrl,
                        MSeniorTagText.NAME_ProName1 ,
                        MSeniorTagText.NAME_ProRate1 ,
                        MSeniorTagText.NAME_ProUrl1 ,
                        MSeniorTagText.NAME_ProName2 ,
                        MSeniorTagText.NAME_ProRate2 ,
                        MSeniorTagText.NAME_ProUrl2 ,
                        MSeniorTagText.NAME_ProName3 ,
                        MSeniorTagText.NAME_ProRate3 ,
                        MSeniorTagText.NAME_ProUrl3 ,
                        MSeniorTagText.NAME_Weight ,
                    };
                }
                // Shared across the parallel workers so that, once one column reports an error,
                // columns not yet started are skipped.
                bool needBreak = false;
                Parallel.ForEach(aColumns, (column) =>
                {
                    try
                    {
                        // Columns that started before the flag was set still finish, so the result
                        // list can hold more than one error.
                        if (needBreak)
                        {
                            return;
                        }
                        //是否验证当前列 
                        ValidResult result = Editor.BLL.Validate.Template.SeniorTagTextValidate.Validate(aKey, Editor.Domain.Common.Report.ModelHelper.GetPropertyByName(aItem, column)?.ToString(), column);
                        if (result != null && result.IsError)
                        {//存在错误，直接返回

                            // List<T> is not thread-safe; the lock keeps concurrent Add calls from
                            // corrupting it.
                            lock (ValidationResultList)
                            {
                                ValidationResultList.Add(result);
                            }
                            needBreak = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A throwing validator is only logged and counts as no error for that
                        // column.
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                        return;
                    }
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
        /// 重复验证
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUuids"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }

#if TAGTEXT_OTHER_COLUMNS // ParentUUID/IndexValue/CreativeText columns (NAME_*), RecordFactory/TransactionFactory, EDataTableName, URLRules, ModelHelper, SqlWhere.Column, SetSeniorTagChange: no part holds them; the AddTrackPara/DelTrackPara that BatchTrackPara calls are BSeniorTagText.TrackPara.cs
        /// <summary>
        /// 冲突验证
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUuids"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                // The same IgnoreValidate switch as ToValid; when set, the conflict index is not
                // refreshed at all.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return;
                }

                // Null or empty parent list is a no-op.
                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }

                // Each parent is handled independently; a failure for one parent is logged below
                // and does not stop the others.
                Parallel.ForEach(aParentUuids, (id) =>
                {
                    try
                    {
                        //查询父ID下所有的组ID
                        DbCommand _SqlCommand = seniorTagTextDal.GetSelectCommand(aConn, null, new List<SqlWhere>()
                    {
                        new SqlWhere(){ Column = new SqlColumn{ColumnName =MSeniorTagText.NAME_ParentUUID ,TableName = MSeniorTagText.TableName },Value = id }
                    }, null, null, new SqlColumn()
                        {
                            ColumnName = Editor.Domain.EditorDB.MSeniorTagText.NAME_IndexValue,
                            TableName = Editor.Domain.EditorDB.MSeniorTagText.TableName
                        });
                        // Convert.ToInt32 throws OverflowException for ids outside the int range,
                        // for example 3000000000; that parent is then skipped through the catch
                        // below.
                        List<long> uuids = Editor.Domain.Helper.DbCommandHelper.GetInstance(_SqlCommand.GetType())
                            .ToListT<long>(Convert.ToInt32(id), _SqlCommand);
                        // One index refresh per group id, each fed by a fresh query over every row
                        // sharing that IndexValue, so rows are compared within their group.
                        foreach(var item in uuids)
                        {
                            _SqlCommand = seniorTagTextDal.GetSelectCommand(aConn, null, new List<SqlWhere>()
                            {
                                new SqlWhere(){ Column = new SqlColumn{ColumnName =MSeniorTagText.NAME_IndexValue  ,TableName = MSeniorTagText.TableName },Value = item }
                            }, null, null,
                              SqlColumn.ToSqlColumns(MSeniorTagText.NAME_UUID,
                               MSeniorTagText.NAME_IndexValue ,
                               MSeniorTagText.NAME_ParentUUID,
                               MSeniorTagText.NAME_CreativeText,
                               MSeniorTagText.NAME_TargetUrl,
                               MSeniorTagText.NAME_ProName1,
                               MSeniorTagText.NAME_ProUrl1,
                               MSeniorTagText.NAME_ProName2,
                               MSeniorTagText.NAME_ProUrl2,
                               MSeniorTagText.NAME_ProName3,
                               MSeniorTagText.NAME_ProUrl3
                               )
                               );
                            // Only the columns selected above reach the refresh, so a column that
                            // should count for conflicts has to be added to that list too.
                            BHost.GInstance().LinkInterface
                                .SearchRefreshIndex<MSeniorTagText, MSeniorTagText>(_SqlCommand, false);
                        }
                    }
                    catch(Exception ex)
                    {
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                    }
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif
        #endregion

#if TAGTEXT_OTHER_COLUMNS // ParentUUID/IndexValue/CreativeText columns (NAME_*), RecordFactory/TransactionFactory, EDataTableName, URLRules, ModelHelper, SqlWhere.Column, SetSeniorTagChange: no part holds them; the AddTrackPara/DelTrackPara that BatchTrackPara calls are BSeniorTagText.TrackPara.cs
        #region 行为
        /// <summary>
        /// 更新默认标签
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                // Null or empty index list is a no-op.
                if (aIndexs == null || aIndexs.Count == 0)
                {
                    return;
                }
                // Indexes are cut into chunks of EditorConfig.TaskCount, for example 250 ids with
                // TaskCount 100 gives chunks of 100, 100 and 50, and the chunks run in parallel.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), list =>
                {
                    if (list == null)
                    {
                        return;
                    }
                    // The chunk is inlined as a constant IN list, for example ids 7, 9, 12 become
                    // the value "7,9,12".
                    string whereitem = seniorTagTextDal.GetSelectByWhereItemsSql(null, new List<SqlWhere>()
                    {
                        new SqlWhere(){ Column = new SqlColumn{ColumnName =MSeniorTagText.NAME_IndexValue ,TableName = MSeniorTagText.TableName },ValueType = EWhereValueType.Constant,WhereOperator = EWhereOperator.In,Value = string.Join(",",list) }
                    });
                    //默认标签
                    DbCommand _SqlCmd = seniorTagTextDal.GetSelectCommand(aConn, null,
                      SqlColumn.ToSqlColumns(
                          MSeniorTagText.NAME_UUID, 
                          MSeniorTagText.NAME_CreativeText,
                          MSeniorTagText.NAME_TargetUrl,
                          MSeniorTagText.NAME_ProName1,
                          MSeniorTagText.NAME_ProUrl1,
                          MSeniorTagText.NAME_ProName2,
                          MSeniorTagText.NAME_ProUrl2,
                          MSeniorTagText.NAME_ProName3,
                          MSeniorTagText.NAME_ProUrl3,
                           MSeniorTagText.NAME_Weight,
                          MSeniorTagText.NAME_ParentUUID
                      ), new List<SqlWhere>(){
                           new SqlWhere(){
                                // Joins on CreativeText against the default creative table, so
                                // only rows whose text matches a default entry are picked up.
                                Column = new SqlColumn(){ColumnName =MSeniorTagText.NAME_CreativeText,TableName = MSeniorTagText.TableName },
                                ValueType = EWhereValueType.SqlColumn,
                                WhereOperator = EWhereOperator.Equal,
                                Value = new SqlColumn(){ColumnName =MSeniorTagText.NAME_CreativeText,TableName=MDefaultCreativeText.TableName }}},
                       null,
                       null,
                        $"exists(select 1 from {MSeniorTagText.TableName} st where st.{MSeniorTagText.NAME_IndexValue} in {(whereitem.StartsWith("(") ? whereitem : $"({whereitem})")} and st.{MSeniorTagText.NAME_UUID} = {MSeniorTagText.TableName}.{MSeniorTagText.NAME_UUID})"
                      );
                    List<MSeniorTagText> itemList = LinkInterface.GetDataListT<MSeniorTagText>(_SqlCmd, typeof(MSeniorTagText).GetFullName());
                    // No matching default rows in this chunk means nothing to copy; other chunks
                    // carry on.
                    if (itemList == null || itemList.Count == 0)
                    {
                        return;
                    }
                    Parallel.ForEach(itemList, (item) =>
                    {
                        // Rows without a parent plan are skipped and left unchanged.
                        if (item == null || item.ParentUUID == null)
                        {
                            return;
                        }
                        try
                        {
                            // Single quotes are doubled before being placed in the literal, so
                            // O'Neil is written as 'O''Neil'; a null value becomes an empty string
                            // between the quotes.
                            string updateSql = $"{MSeniorTagText.NAME_CreativeText}='{item.CreativeText?.Replace("'", "''") }'," +
                            $"{MSeniorTagText.NAME_TargetUrl}='{item.TargetUrl?.Replace("'", "''")}'," +
                            $"{MSeniorTagText.NAME_ProName1}='{item.ProName1?.Replace("'", "''") }'," +
                            $"{MSeniorTagText.NAME_ProUrl1}='{item.ProUrl1?.Replace("'", "''") }'," +
                            $"{MSeniorTagText.NAME_ProName2}='{item.ProName2?.Replace("'", "''") }'," +
                            $"{MSeniorTagText.NAME_ProUrl2}='{item.ProUrl2?.Replace("'", "''") }'," +
                            $"{MSeniorTagText.NAME_ProName3}='{item.ProName3?.Replace("'", "''") }'," +
                            $"{MSeniorTagText.NAME_ProUrl3}='{item.ProUrl3?.Replace("'", "''") }'," +
                            $"{MSeniorTagText.NAME_Weight}='{item.Weight }'";
                            // The update runs on the same connection as the select, one command
                            // per row; a failing row is logged and the remaining rows still run.
                            DbCommand cmd = _SqlCmd.Connection.CreateCommand();
                            // The update is keyed by the row's own UUID, so each copy touches
                            // exactly one row.
                            cmd.CommandText = seniorTagTextDal.GetUpdateBySql(updateSql, true, item.UUID);
                            BDbTask.Execute(cmd);
                        }
                        catch (Exception ex)
                        {
                            App.Logging.LogContext.GetLogger().Print.Error(ex);
                        }
                    });
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region 批量修改

        /// <summary>
        /// 停顿修改
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EPause aData)
        {
            #region 变量

            // The transaction opens before the try, so the ReleaseWriter in finally runs on every
            // exit path, including the early cancel return.
            DBHelper _DBHelper = new DBHelper(aKey);
            ///开启事务
            _DBHelper.BeginTransaction();
            ///获取 树状主菜单 状态
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            #endregion

            try
            {
                // Cancelled before any work: returns false without touching rows.
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new[] { new SqlColumn() { ColumnName = MSeniorTagText.NAME_UUID, TableName = MSeniorTagText.TableName },
                new SqlColumn() { ColumnName = MSeniorTagText.NAME_IndexValue, TableName = MSeniorTagText.TableName },
                new SqlColumn() { ColumnName = MSeniorTagText.NAME_ParentUUID, TableName = MSeniorTagText.TableName },
                new SqlColumn() { ColumnName = MSeniorTagText.NAME_SeniorPause, TableName = MSeniorTagText.TableName }, };
                // ParentUUID and LocalUpdateTime are written along with the pause so the plan link
                // and the change time travel with the row.
                string[] _UpdateColumns = new[] { MSeniorTagText.NAME_SeniorPause, MSeniorTagText.NAME_ParentUUID, MSeniorTagText.NAME_LocalUpdateTime };
                // One timestamp for the whole job, so every row changed here carries the same
                // LocalUpdateTime.
                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // Chunks of TaskCount ids run one at a time on the shared connection inside one
                // transaction; every chunk checks the shared flags so one failure stops the rest.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, (aList) =>
                {
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    foreach (long aUUID in aList)
                    {
                        // Checked per row as well as per chunk, so a cancel or failure stops a
                        // chunk partway through.
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        //获取UUID
                        MSeniorTagText _Temp = Editor.BLL.LinkInterface.GetDataItemT<MSeniorTagText>(_DBHelper.Conn.CreateCommand(), _SelectColumns, new List<SqlWhere>()
                    {
                        new SqlWhere() { Column = new SqlColumn(MSeniorTagText.TableName, MSeniorTagText.NAME_UUID), Value = aUUID }
                    });
                        // A selected id that no longer exists fails the whole job, and everything
                        // is rolled back below.
                        if (_Temp == null)
                        {
                            ///操作失败
                            _TaskResult = false;
                            break;
                        }
                        // Rows already at the requested pause state are skipped: no update, no
                        // edit record, no tree change.
                        if (_Temp.SeniorPause == (int)aData)
                        {
                            continue;
                        }
                        _Temp.SeniorPause = (int)aData;
                        _Temp.LocalUpdateTime = _UpdateTime;
                        DbCommand _SqlUpdate = seniorTagTextDal.GetUpdateCommand(_DBHelper.Conn, _Temp, _UpdateColumns, true);
                        #region 编辑记录
                        /// 编辑记录
                        Editor.BLL.Factory.RecordFactory.AddEditRecord(aKey, EDataTableName.JwSeniorTagText, _Temp.UUID, MSeniorTagText.NAME_SeniorPause, _Temp.SeniorPause.ToString());
                        #endregion
                        ///异常验证
                        if (!Editor.BLL.Factory.TransactionFactory.Execute(_DBHelper.Conn, aSelectedUuid.Count, ref _TaskCurrentCount, _SqlUpdate, aLogModel: null))
                        {
                            ///操作失败
                            _TaskResult = false;
                            break;
                        }

                        // Tree flags are only marked here; they take effect through
                        // _TreeStatus.Commit after the database commit.
                        _TreeStatus.SetSeniorTagChange();
                        _TreeStatus.SetPlanChange(_Temp.ParentUUID);
                    }
                });


                // Any failed row or a cancel rolls back every row in the job; there is no partial
                // save.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                // Tree status is committed only after the database commit succeeds, so the tree
                // never shows changes that were rolled back.
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions escaping the parallel loop, wrapped in an AggregateException, also
                // end here and roll back.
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
        /// 编辑
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <param name="aColumn">修改指定列使用</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn)
        {
            #region 变量

            DBHelper _DBHelper = new DBHelper(aKey);
            ///开启事务
            _DBHelper.BeginTransaction();
            ///获取 树状主菜单 状态
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            #endregion

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                // RepeatFlag is selected because it is reset and written back below.
                SqlColumn[] _SelectColumns = new[] { new SqlColumn() { ColumnName = MSeniorTagText.NAME_UUID, TableName = MSeniorTagText.TableName },
                new SqlColumn() { ColumnName = MSeniorTagText.NAME_IndexValue, TableName = MSeniorTagText.TableName },
                new SqlColumn() { ColumnName = MSeniorTagText.NAME_ParentUUID, TableName = MSeniorTagText.TableName },
                new SqlColumn() { ColumnName = MSeniorTagText.NAME_RepeatFlag, TableName = MSeniorTagText.TableName }
                };
                // aColumn is the only content column written; the rest are bookkeeping columns
                // that always go along.
                List<string> _UpdateColumns = new List<string>() { aColumn, MSeniorTagText.NAME_ParentUUID, MSeniorTagText.NAME_RepeatFlag, MSeniorTagText.NAME_LocalUpdateTime };
                string ValidColumn = aColumn;
                // aData is validated once for the whole job, not per row.
                ValidResult _ValidResult = Editor.BLL.Validate.Template.SeniorTagTextValidate.Validate(aKey, aData, aColumn);
                ///错误信息对象
                Editor.Domain.Common.LocalStatusModel _ErrorModel = null;
                if (_ValidResult.IsError)
                {
                    _ErrorModel = new Editor.Domain.Common.LocalStatusModel();
                    _ErrorModel.ColumnName = ValidColumn;
                    _ErrorModel.ErrorCode = _ValidResult.ErrorCode;
                }

                // One timestamp shared by all rows changed in this job.
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (aList) =>
                {
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    foreach (long aUUID in aList)
                    {
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        //获取UUID
                        MSeniorTagText _Temp = Editor.BLL.LinkInterface.GetDataItemT<MSeniorTagText>(_DBHelper.Conn.CreateCommand(), _SelectColumns, new List<SqlWhere>()
                    {
                        new SqlWhere() { Column = new SqlColumn(MSeniorTagText.TableName, MSeniorTagText.NAME_UUID), Value = aUUID }
                    });
                        if (_Temp == null)
                        {
                            ///操作失败
                            _TaskResult = false;
                            break;
                        }

                        // Only string columns are compared; when the stored text already equals
                        // aData the row is skipped, while non-string columns are always rewritten.
                        if (aData != null && typeof(string) == Domain.Common.Report.ModelHelper.GetPropertyTypeByName(_Temp.GetType(), aColumn) && aData.Equals(Domain.Common.Report.ModelHelper.GetPropertyByName(_Temp, aColumn)))
                        {//文本内容相等时 不修改
                            continue;
                        }
                        // Tree flags are marked before the update runs; if it later fails, the
                        // rollback path skips _TreeStatus.Commit.
                        _TreeStatus.SetSeniorTagChange();
                        _TreeStatus.SetPlanChange(_Temp.ParentUUID);
                        ///修改指定数据
                        Domain.Common.Report.ModelHelper.SetValueByName(_Temp, aColumn, aData);
                        _Temp.LocalUpdateTime = _UpdateTime;
                        // Any edit resets the row to the normal repeat state.
                        _Temp.RepeatFlag = EFieldRepeatFlag.Normal.ToString();

                        DbCommand _SqlUpdate = seniorTagTextDal.GetUpdateCommand(_DBHelper.Conn, _Temp, _UpdateColumns.ToArray(), true);
                        #region 编辑记录
                        /// 编辑记录
                        Editor.BLL.Factory.RecordFactory.AddEditRecord(aKey, EDataTableName.JwSeniorTagText, _Temp.UUID, aColumn, aData);
                        #endregion
                        ///异常验证
                        if (!Editor.BLL.Factory.TransactionFactory.Execute(_DBHelper.Conn, aSelectedUuid.Count, ref _TaskCurrentCount, _SqlUpdate, aLogModel: _ErrorModel))
                        {
                            ///操作失败
                            _TaskResult = false;
                            break;
                        }
                    }
                });


                // Same all-or-nothing rule as EditPause: a cancel or any failed row rolls back the
                // whole batch.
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

        /// <summary>
        /// 设置默认跟踪参数
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            ///开启事务
            _DBHelper.BeginTransaction();
            ///获取 树状主菜单 状态
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }
                #region 变量声明
                SqlColumn[] _SelectColumn = new SqlColumn[]{
                new SqlColumn() { ColumnName = MSeniorTagText.NAME_TargetUrl, TableName = MSeniorTagText.TableName },
                new SqlColumn() { ColumnName = MSeniorTagText.NAME_ProUrl1, TableName = MSeniorTagText.TableName },
                new SqlColumn() { ColumnName = MSeniorTagText.NAME_ProUrl2, TableName = MSeniorTagText.TableName },
                new SqlColumn() { ColumnName = MSeniorTagText.NAME_ProUrl3, TableName = MSeniorTagText.TableName },
                new SqlColumn() { ColumnName = MSeniorTagText.NAME_UUID, TableName = MSeniorTagText.TableName },
                new SqlColumn() { ColumnName = MSeniorTagText.NAME_TrackTrackingPara, TableName = MSeniorTagText.TableName },
                new SqlColumn() { ColumnName = MSeniorTagText.NAME_IndexValue, TableName = MSeniorTagText.TableName },
                new SqlColumn() { ColumnName = MSeniorTagText.NAME_ParentUUID, TableName = MSeniorTagText.TableName },
                new SqlColumn() { ColumnName = MSeniorTagText.NAME_RepeatFlag, TableName = MSeniorTagText.TableName }};
                string[] _UpdateColumn = new[] { MSeniorTagText.NAME_TargetUrl
                    ,MSeniorTagText.NAME_ProUrl1,
                    MSeniorTagText.NAME_ProUrl2,MSeniorTagText.NAME_ProUrl3,
                    MSeniorTagText.NAME_ParentUUID, MSeniorTagText.NAME_RepeatFlag, MSeniorTagText.NAME_LocalUpdateTime, MSeniorTagText.NAME_TrackTrackingPara };
                var _ValidColumns = new List<string>() { MSeniorTagText.NAME_TargetUrl,
                    MSeniorTagText.NAME_ProUrl1,
                    MSeniorTagText.NAME_ProUrl2,MSeniorTagText.NAME_ProUrl3
                };
                // Takes the first allowed PC domain; an empty list throws here, which rolls the
                // job back and returns false.
                string _DefaultUrl = Editor.BLL.Factory.AllowDomainFactory.GetPCAllowDomain(aKey)[0];
                // The tracking parameter is built from the DefaultXLPara pattern with the account
                // key, so it differs per account.
                string _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                #endregion

                // MaxDegreeOfParallelism caps this job at 8 chunks running at once on the shared
                // connection.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, (aList) =>
                {
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    foreach (long aUUID in aList)
                    {
                        if (aCommand.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        //获取UUID

                        MSeniorTagText _Temp = Editor.BLL.LinkInterface.GetDataItemT<MSeniorTagText>(_DBHelper.Conn.CreateCommand(), _SelectColumn, new List<SqlWhere>()
                    {
                        new SqlWhere() { Column = new SqlColumn(MSeniorTagText.TableName, MSeniorTagText.NAME_UUID), Value = aUUID }
                    });
                        // A missing row fails the whole job, as in the other bulk edits.
                        if (_Temp == null)
                        {
                            ///操作失败
                            _TaskResult = false;
                            break;
                        }
                        // Becomes true when any URL or the tracking parameter changes; rows with
                        // no change are skipped entirely.
                        bool needUpdate = false;
                        #region URL级别跟踪
                        foreach (string _Column in _ValidColumns)
                        {
                            if (_Column == null)
                            {
                                continue;
                            }
                            object _Value = Editor.Domain.Common.Report.ModelHelper.GetPropertyByName(_Temp, _Column);
                            // Empty or whitespace URLs are left as they are; no tracking is added
                            // to them.
                            if (_Value == null || string.IsNullOrWhiteSpace(_Value.ToString()))
                            {
                                continue;
                            }
                            //判断是否添加跟踪参数
                            URLEditResult _URLResult = URLRules.AddTracking(_Value.ToString(), _DefaultUrl);
                            // A null or unsuccessful result leaves that URL unchanged.
                            if (_URLResult == null || !_URLResult.Result)
                            {
                                continue;
                            }
                            Editor.Domain.Common.Report.ModelHelper.SetValueByName(_Temp, _Column, _URLResult.NewValue);
                            needUpdate = true;
                        }
                        #endregion

                        string _OldTrackTrackingPara = _Temp.TrackTrackingPara;
                        // The comparison ignores case, so a stored value that differs from _Para
                        // only in letter case counts as already set.
                        if (_Temp.TrackTrackingPara == null || !_Temp.TrackTrackingPara.Equals(_Para, StringComparison.OrdinalIgnoreCase))
                        {
                            _Temp.TrackTrackingPara = _Para;
                            ///判断是否替换跟踪参数
                            ///判断是否含有跟踪参数
                            ///  存在则替换成默认跟踪参数 
                            var ReplaceResult = URLRules.ReplaceTracking(_Temp.TrackProductPath, _Temp.TrackSearchPath, _Temp.TargetUrl, _Para);
                            if (ReplaceResult.Result)
                            {
                                // Replaces tracking only in the four URL columns of _ValidColumns,
                                // in order TargetUrl, ProUrl1, ProUrl2, ProUrl3.
                                Editor.BLL.EditorDB.BSeniorTagText.ReplaceUrlTracking (_Temp, _ValidColumns, _Para);
                                Editor.BLL.EditorDB.BSeniorTagText.FlrFOBLPiK (_Temp, _ValidColumns, _Para);
                            }

                            // An old value other than the empty string, null included, forces a
                            // save; for example old null gives true here, while old "" saves only
                            // when a replacement happened or a URL changed above.
                            if (!string.Empty.Equals(_OldTrackTrackingPara) ||
                                    ReplaceResult.Result)
                            {
                                needUpdate = true;
                            }
                        }

                        if (!needUpdate)
                        {
                            continue;
                        }

                        _TreeStatus.SetSeniorTagChange();
                        _TreeStatus.SetPlanChange(_Temp.ParentUUID);

                        //修改时间
                        _Temp.LocalUpdateTime = _UpdateTime;
                        // The update writes all four URL columns even if only one changed, so
                        // every URL must hold its final value by this point.
                        DbCommand _SqlUpdate = seniorTagTextDal.GetUpdateCommand(_DBHelper.Conn, _Temp, _UpdateColumn, true);
                        #region 编辑记录
                        /// 编辑记录
                        Editor.BLL.Factory.RecordFactory.AddEditRecord(aKey, EDataTableName.JwSeniorTagText, _Temp.UUID, MSeniorTagText.NAME_TrackTrackingPara, _Temp.TrackTrackingPara);
                        // Edit records are written for all four URLs and the parameter, changed or
                        // not.
                        Editor.BLL.Factory.RecordFactory.AddEditRecord(aKey, EDataTableName.JwSeniorTagText, _Temp.UUID, MSeniorTagText.NAME_TargetUrl, _Temp.TargetUrl);
                        Editor.BLL.Factory.RecordFactory.AddEditRecord(aKey, EDataTableName.JwSeniorTagText, _Temp.UUID, MSeniorTagText.NAME_ProUrl1, _Temp.ProUrl1);
                        Editor.BLL.Factory.RecordFactory.AddEditRecord(aKey, EDataTableName.JwSeniorTagText, _Temp.UUID, MSeniorTagText.NAME_ProUrl2, _Temp.ProUrl2);
                        Editor.BLL.Factory.RecordFactory.AddEditRecord(aKey, EDataTableName.JwSeniorTagText, _Temp.UUID, MSeniorTagText.NAME_ProUrl3, _Temp.ProUrl3);
                        #endregion
                        ///异常验证
                        if (!Editor.BLL.Factory.TransactionFactory.Execute(_DBHelper.Conn, aUUIDs.Count, ref _TaskCurrentCount, _SqlUpdate, aLogModel: null))
                        {
                            ///操作失败
                            _TaskResult = false;
                            break;
                        }
                    }
                });

                // A cancel or any failed row rolls back the whole batch.
                if (aCommand.IsCancel || !_TaskResult)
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
                // Exceptions, including the empty allowed-domain case, are logged with this
                // message and the job returns false after rollback.
                App.Logging.LogContext.GetLogger().Print.Error("设置默认跟踪参数报错", ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
        #endregion



        #region 转换工具
        /// <summary>
        /// URL编辑
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aColumns"></param>
        /// <param name="aDefaultPara"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ReplaceUrlTracking(MSeniorTagText aSource, List<string> aColumns, string aDefaultPara)
        {
            // Returns true if at least one URL was rewritten; columns outside the four URL names
            // are ignored.
            try
            {
                bool Change = false;
                if (aSource == null)
                {
                    // A null source changes nothing and returns false.
                    return false;
                }
                foreach (string _Column in aColumns)
                {
                    if (_Column == null)
                    {
                        continue;
                    }
                    if (_Column == MSeniorTagText.NAME_TargetUrl)
                    {
                        URLEditResult _RURLResult = URLRules.ReplaceTracking(aSource.TargetUrl, aDefaultPara);
                        // An unsuccessful replacement keeps the old URL and moves on to the next
                        // column.
                        if (!_RURLResult.Result)
                        {
                            continue;
                        }
                        aSource.TargetUrl = _RURLResult.NewValue;
                        Change = true;
                        continue;

                    }
                    else if (_Column == MSeniorTagText.NAME_ProUrl1)
                    {
                        URLEditResult _RURLResult = URLRules.ReplaceTracking(aSource.ProUrl1, aDefaultPara);
                        if (!_RURLResult.Result)
                        {
                            continue;
                        }
                        aSource.ProUrl1 = _RURLResult.NewValue;
                        Change = true;
                        continue;

                    }
                    else if (_Column == MSeniorTagText.NAME_ProUrl2)
                    {
                        URLEditResult _RURLResult = URLRules.ReplaceTracking(aSource.ProUrl2, aDefaultPara);
                        if (!_RURLResult.Result)
                        {
                            continue;
                        }
                        aSource.ProUrl2 = _RURLResult.NewValue;
                        Change = true;
                        continue;

                    }
                    else if (_Column == MSeniorTagText.NAME_ProUrl3)
                    {
                        URLEditResult _RURLResult = URLRules.ReplaceTracking(aSource.ProUrl3, aDefaultPara);
                        if (_RURLResult.Result)
                        {
                            aSource.ProUrl3 = _RURLResult.NewValue;
                            Change = true;
                        }
                    }
                }
                // Changes already applied to aSource stay in place even when a later column throws
                // and the method returns false.
                return Change;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("先转换是跟踪参数 URL编辑 报错", ex);
                return false;
            }
        }
        #endregion
#endif
    }
}

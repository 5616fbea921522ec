/*
 * Batch-edits the TargetUrl of senior header atlas rows and writes the changes back inside one
 * database transaction. TrackURL reads the chosen UUIDs in batches and rewrites TargetUrl through
 * a condition template. CheckPara scans the whole table, appends a tracking-parameter string to
 * each TargetUrl and validates the changed rows. Both methods follow the same path: each read row
 * becomes a model, the model is changed in memory, and the row is written back through a reused
 * update command. A tag-reset command may then run, and the row's GroupUUID is recorded for the
 * tree status. The database is committed before the tree status, and the writer is released in
 * finally. UpdateTrackPara only edits one model in memory: it removes tracking parameters, then
 * re-adds them when conversion is enabled.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Threading.Tasks;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 列表管理：管理列表广告位表
    /// </summary>
    public partial class BSeniorHeaderAtlas
    {
        #region 实例化

        /// <summary>
        /// The static constructor runs once, before any static member of the class is used, and
        /// sets the shared dal. Every method here builds its commands and readers through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]      
	static BSeniorHeaderAtlas()
        {
            dal = Editor.BLL.Factory.DalFactory.EditorDB.SeniorHeaderAtlas;

        }

        #endregion 实例化


        #region 批量URL转换

        /// <summary>
        /// 批量URL转换
        /// </summary>
        /// <param name="aComm">中断命令</param>
        /// <param name="aKey">目标操作数据库</param>
        /// <param name="UUIDs">需要操作的记录UUID列表</param>
        /// <param name="aTemplate">URL替换模板</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
	public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            // The transaction begins before any command is created, and every command below is
            // built on _DBHelper.Conn, so all reads and writes in this run share the transaction.
            var _DBHelper = new DBHelper(aKey);

            _DBHelper.BeginTransaction();

            // Collects the GroupUUID of each changed row. It is committed only after the database
            // commit succeeds, so a rollback leaves it uncommitted.
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();

            // A timestamp is taken once, so every row changed in this run gets the same
            // LastUpdateTime.
            try
            {
                // Returning here still goes through finally, which releases the writer and rolls
                // back the transaction begun above.
                if (aComm.IsCancel)
                {
                    //需要中断
                    _EditResult.Result = false;
                    return _EditResult;
                }

                //要更新的字段
                var _UpdateColumns = new List<string>()
                {                   

                     Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.LastUpdateTime,
                     Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag,
                };
                // The template's columns are updated along with the fixed ones, so the update
                // writes back whatever fields the template may have changed; with no template
                // columns only update time and tag are written.
                if (aTemplate.URLModel.Coloums != null)
                {
                    // The template's columns are added after LastUpdateTime and Tag. The same list
                    // drives both the select and the update, so every written column was first
                    // read into the model.
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                // One timestamp is taken before the batches start, so all rows changed by this
                // call share a single LastUpdateTime.
                var _UpdateTime = DateTime.Now;

                //线程池处理
                var _TaskTotalCount = UUIDs.Count;
                // The lambda captures this counter and the flag below, and every batch sees the
                // same variables. If any batch fails, it sets the flag to false and the remaining
                // batches stop.
                var _TaskCurrentCount = 0;
                var _TaskResult = true;

                //多线程重新执行(主)
                Action<List<long>> _Action_Excute = (taskUuid) =>
                {
                    try
                    {
                        // After an earlier batch has failed, each later batch returns at once. The
                        // check after ForEach then rolls everything back.
                        if (!_TaskResult)
                        {
                            return;
                        }

                        if (aComm.IsCancel)
                        {
                            return;
                        }                       

                        //Where查询条件
                        var _Wheres = new List<SqlWhere>();
                        // Builds a UUID-contains condition from this batch's list, so each batch
                        // costs one select. A batch of, for example, 3 UUIDs yields at most 3
                        // rows.
                        var _Where0 = BSeniorHeaderAtlas.dal.GetWhereContain(
                             Editor.Domain.SQL.Enum.ESqlConnectionSign.And,
                             Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID,                             
                             taskUuid);                        
                        _Wheres.Add(_Where0);

                        //查询字段
                        var _SelectColumns = new List<string>() { Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.GroupUUID }
                            .Concat(_UpdateColumns)
                            .Select(_Column => new SqlColumn()
                            {
                                ColumnName = _Column,
                                TableName = Editor.Domain.EditorDB.JW_SeniorHeaderAtlas.TableName
                            })
                            .ToArray();

                        // The select, update and tag-reset commands are created once per batch and
                        // reused for every row. Before each execute, only their parameters are set
                        // again.
                        using (var _Cmd = BSeniorHeaderAtlas.dal.GetSelectCommand(
                            _DBHelper.Conn,
                            _Wheres,
                            null,
                            null,
                            _SelectColumns))
                        using (var _UpdateCmd = BSeniorHeaderAtlas.dal.GetUpdateCommand(
                            _DBHelper.Conn,
                            0,
                            _UpdateColumns.ToArray()))
                        using (var _DefaultCmd = BSeniorHeaderAtlas.dal.GetDefaultTagCommand(
                            _DBHelper.Conn,
                            0))
                        using (var _Reader = BSeniorHeaderAtlas.dal.ExecuteReader(_Cmd))
                        {
                            // A null reader means the batch processes no rows, and those UUIDs are
                            // not counted toward progress.
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    // Checked per row as well as per batch, so a failure or cancel
                                    // stops the loop between rows. Leaving the using block
                                    // disposes the reader and the commands.
                                    if (!_TaskResult)
                                    {
                                        return;
                                    }

                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }

                                    //读取数据
                                    var _Model = new MSeniorHeaderAtlas();
                                    // Only the selected columns are filled: UUID, GroupUUID and
                                    // the update columns. The update therefore writes back the
                                    // values just read, plus whatever URLEditFun changed.
                                    BSeniorHeaderAtlas.ReaderToModel(_Reader, _Model, _SelectColumns);

                                    //批量URL转换函数
                                    if (URLEditFun(_Model,aTemplate))
                                    {
                                        //修改标记
                                        if (_Model.Tag == ETagType.Default)
                                        {
                                            //如果没有标记，就更改为修改待验证
                                            _Model.Tag = ETagType.Update;
                                        }
                                        // The shared run timestamp is used here, not the current
                                        // time, so rows written in different batches still match.
                                        _Model.LastUpdateTime = _UpdateTime;
                                        // The UUID is set as the key first, then the values of
                                        // every update column are copied from the model. Tag and
                                        // LastUpdateTime therefore carry the values just assigned.
                                        BSeniorHeaderAtlas.dal.SetParameter(_UpdateCmd, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, _Model.UUID);
                                        BSeniorHeaderAtlas.dal.SetParameter(_UpdateCmd, _Model, _UpdateColumns.ToArray());

                                        BSeniorHeaderAtlas.dal.ExecuteNonQuery(_UpdateCmd);

                                        //无视标记时，自动去掉错误标记
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {                                            
                                            // Runs after the update for the same UUID, only when
                                            // IgnoreTagCheck is 0, reusing the tag-reset command
                                            // built for this batch.
                                            BSeniorHeaderAtlas.dal.SetParameter(_DefaultCmd, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, _Model.UUID);
                                            BSeniorHeaderAtlas.dal.ExecuteNonQuery(_DefaultCmd);
                                         }

                                         // The group is recorded only for rows that were actually
                                         // rewritten. Unchanged rows leave the tree status
                                         // untouched.
                                         _TreeStatus.Add(EDataType.SeniorHeaderAtlas, _Model.GroupUUID);

                    
                                     }
                                    // The counter is shared across the batches, so it goes
                                    // through CountIncrement by reference; it counts every row
                                    // read, changed or not, so progress reaches the UUID count
                                    // even when nothing is converted.
                                    Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);

                                    // The count is reported as processed rows against the number
                                    // of UUIDs requested. For example, 250 UUIDs reaches 250/250
                                    // only if every UUID was found.
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }

                                 }

                            }
                            }
                            catch (Exception ex)
                            {
                        // The exception is logged and the shared flag is cleared. The batch loop
                        // does not rethrow, so the failure reaches the caller only through the
                        // flag.
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                                _TaskResult = false;
                            }


                 };

                // UUIDs are split into batches of EditorConfig.TaskCount and the batches run one
                // at a time, all on the one connection and transaction opened above, so every write
                // lands in a single commit or rollback.
                System.Threading.Tasks.Parallel.ForEach(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, Editor.Domain.Config.EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, _Action_Excute);

                // The lambda catches its own exceptions, so ForEach returns normally. The cancel
                // state and the failure flag decide between rollback and commit.
                if (aComm.IsCancel || !_TaskResult)
                {
                    //需要中断或执行失败
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                 }

                // If Commit throws, the catch below rolls back, and the tree status commit on the
                // next line never runs.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
             }
            catch (Exception ex)
            {
                // Covers exceptions outside the batch lambda, for example a null template
                // URLModel, and always returns a failed result.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // Runs on every exit path, including the cancel return near the top of the try
                // block.
                _DBHelper.ReleaseWriter();
             }

         }

        /// <summary>
        /// 批量URL转换函数
        /// </summary>
        /// <param name="aSource">文章数据对象</param>
        /// <param name="aModel">URL替换模板</param>
        /// <returns>是否有更改</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
	public static bool URLEditFun(MSeniorHeaderAtlas aSource, MConditionTemplate aModel)
        {
            // Returns true as soon as any TargetUrl rewrite reports a change. Other column names
            // in the template are ignored here, but TrackURL still writes them back.
            var _Result = false;

            try
            {
                #region TargetUrl

                // If the same TargetUrl name appears twice, the rewrite runs twice, the second
                // time on the already-rewritten value. A null column list throws inside the try
                // and yields false.
                foreach (var _Column in aModel.URLModel.Coloums)
                {
                    if (_Column != null && _Column == Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl)
                    {
                        // The template is passed whole, so URLEditHttp decides the new value from
                        // the template's own settings. The model is changed only when it reports
                        // success.
                        var _Result0 = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                        if (_Result0.Result)
                        {
                            aSource.TargetUrl = _Result0.NewValue;
                            _Result = true;
                        }
                    }
                }
                #endregion TargetUrl
                           
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller sees false and leaves the
                // row unchanged in the database.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
             }

            // If an exception hit after an earlier assignment, this still returns false, even
            // though the model may hold a changed TargetUrl.
            return _Result;
         }

        #endregion 批量URL转换




	#region 检测参数

        [MethodImpl(MethodImplOptions.NoInlining)]
	public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // CheckPara uses the same transaction pattern as TrackURL, but reads the whole table
            // in one pass on one thread, with no UUID filter.
            var _DBHelper = new DBHelper(aKey);

            _DBHelper.BeginTransaction();

            var _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {

                // Returning here, or at the second cancel check, leaves through finally. That
                // releases the writer and reports progress, but neither Commit nor Rollback is
                // called in this method.
                if (aComm.IsCancel)
                {
                    return;
                }

                // Tag and LastUpdateTime are read along with TargetUrl, so the update below writes
                // back the stored tag unless it is changed from Default.
                var _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn()
                    {
                        ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID,
                        TableName =Editor.Domain.EditorDB.JW_SeniorHeaderAtlas.TableName
                     },
                    new SqlColumn()
                    {
                        ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl,
                        TableName =Editor.Domain.EditorDB.JW_SeniorHeaderAtlas.TableName
                     },
                    new SqlColumn()
                    {
                        ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.GroupUUID,
                        TableName =Editor.Domain.EditorDB.JW_SeniorHeaderAtlas.TableName
                     },
                    new SqlColumn()
                    {
                        ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag,
                        TableName =Editor.Domain.EditorDB.JW_SeniorHeaderAtlas.TableName
                     },
                  
                    new SqlColumn()
                    {
                        ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.LastUpdateTime,
                        TableName =Editor.Domain.EditorDB.JW_SeniorHeaderAtlas.TableName
                     }
                 };

                var _UpdateColumns = new string[] 
                {
                    Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.LastUpdateTime,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag
                 };

                //需要检测的字段
                var _Check = new List<string>() { Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl };

                var _UpdateTime = DateTime.Now;

                //执行参数
                var _Valid = true;
                // The parameter text is built once per call from the configured format and this
                // database's key, and it is appended to every row's TargetUrl.
                var _Content = string.Format(Editor.Domain.Config.DafaultValueConfig.DefaultXLPara, aKey.Key);


                //数据对比
                if (aComm.IsCancel)
                {
                    return;
                }

                // The null where list selects every row of the table. The update and tag-reset
                // commands are reused for each changed row.
                using (var _Cmd = BSeniorHeaderAtlas.dal.GetSelectCommand(
                    _DBHelper.Conn,
                    null,
                    null,
                    null,
                    _SelectColumns))
                using (var _UpdateCmd = BSeniorHeaderAtlas.dal.GetUpdateCommand(
                    _DBHelper.Conn,
                    0,
                    _UpdateColumns))
                using (var _DefaultCmd = BSeniorHeaderAtlas.dal.GetDefaultTagCommand(
                    _DBHelper.Conn,
                    0))
                using (var _Reader = BSeniorHeaderAtlas.dal.ExecuteReader(_Cmd))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            if (!_Valid)
                            {
                                return;
                            }
                            if (aComm.IsCancel)
                            {
                                return;
                            }

                            var model = new MSeniorHeaderAtlas();
                            ReaderToModel(_Reader, model, _SelectColumns);

                            // Rows are written only when AddUrlParameter reports a change. Rows
                            // whose TargetUrl needs no parameter are read and skipped.
                            if(FindAndReplace(model,_Content, _Check))
                            {
                                // Validation runs on the model after the parameter was appended.
                                // Each result's ColumnName and ErrorCode is copied into a status
                                // entry.
                                var _ValidResults= ToValid(aKey, model);

                                List<LocalStatusModel> errorList = null;
                                if (_ValidResults != null && _ValidResults.Count > 0)
                                {
                                    errorList = new List<LocalStatusModel>();
                                    foreach (var _ValidResult in _ValidResults)
                                    {
                                        LocalStatusModel _statusModel = new LocalStatusModel();
                                        _statusModel.ColumnName = _ValidResult.ColumnName;
                                        _statusModel.ErrorCode = _ValidResult.ErrorCode;
                                        errorList.Add(_statusModel);
                                     }
                                 }

                                //修改标记
                                if (model.Tag == ETagType.Default)
                                {
                                    //如果没有标记，就更改为修改待验证
                                    model.Tag = ETagType.Update;
                                }
                                                                    
                                model.LastUpdateTime = _UpdateTime;                                
                                BSeniorHeaderAtlas.dal.SetParameter(_UpdateCmd, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, model.UUID);
                                BSeniorHeaderAtlas.dal.SetParameter(_UpdateCmd, model, _UpdateColumns);
                                // The update writes only TargetUrl, LastUpdateTime and Tag, keyed
                                // by the row's UUID.
                                BSeniorHeaderAtlas.dal.ExecuteNonQuery(_UpdateCmd);

                                //无视标记时，自动去掉错误标记
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    BSeniorHeaderAtlas.dal.SetParameter(_DefaultCmd, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, model.UUID);
                                    BSeniorHeaderAtlas.dal.ExecuteNonQuery(_DefaultCmd);
                                }

                               // The group is recorded only for changed rows. It is committed
                               // after the database commit below.
                               _TreeStatus.Add(EDataType.SeniorHeaderAtlas, model.GroupUUID);
                                
                                
                            }                            
                            
                        }
                    }
                }


                // Reached only after the reader loop ends normally. Cancellation during the scan
                // rolls back all rows updated so far.
                if (aComm.IsCancel || !_Valid)
                {
                    //需要中断
                    _DBHelper.Rollback();
                    return;
                }

                _DBHelper.Commit();
                _TreeStatus.Commit();
                return;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                // Any exception rolls back every row updated in this call, then is logged.
                App.Logging.LogContext.GetLogger().Print.Error("代码执行异常", ex);
                return;
            }
            finally
            {
                _DBHelper.ReleaseWriter();

                // Progress is reported on every exit, using the caller's running count against the
                // command's maximum, whether this call committed, rolled back or returned early.
                aComm.ReportValue(aCurrentCount, aComm.MaxValue);
             }
         }

        [MethodImpl(MethodImplOptions.NoInlining)]
	private static bool FindAndReplace(MSeniorHeaderAtlas aModel,string aContent,List<string> aColumns)
        {
            // Uses the same pattern as URLEditFun, but appends aContent through AddUrlParameter
            // instead of applying a template. It returns true only when a TargetUrl value changed.
            try
            {
                var _Result = false;

                foreach (var _Column in aColumns)
                {
                    if (_Column != null && _Column == Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl)
                    {
                        var _Result0 = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aModel.TargetUrl, aContent);
                        if (_Result0.Result)
                        {
                            aModel.TargetUrl = _Result0.NewValue;
                            _Result = true;
                        }
                    }
                }
                return _Result;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and turned into false, so CheckPara skips the row.
                App.Logging.LogContext.GetLogger().Print.Error("编辑时替换追踪参数异常", ex);
                return false;
            }
        }
        #endregion
        
        
        #region 更新参数
        [MethodImpl(MethodImplOptions.NoInlining)]
	public static void UpdateTrackPara(DBKey aKey,MSeniorHeaderAtlas aModel,List<string> aColumns,string aPCPara)
        {
            // Edits aModel in place and writes nothing to the database. A null model returns
            // without doing anything, and exceptions are logged with their message.
            try
            {
                if (aModel == null)
                {
                    return;
                }

                //通用参数
                RemoveTrackParaFromColumns(aModel,aColumns);

                //转移参数
                if (!EditorConfig.IsConv)
                {
                    return;
                }

                // Reached only when EditorConfig.IsConv is set. Otherwise the columns keep the
                // result of the removal step alone.
                AddTrackParaToColumns(aModel, aColumns, aPCPara);
            }
            catch(Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex.Message,ex);
             }
         }               
        #endregion

    }
}

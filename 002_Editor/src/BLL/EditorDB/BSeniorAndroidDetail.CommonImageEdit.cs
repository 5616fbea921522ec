using System;
using System.Collections.Generic;
using Editor.BLL.EditorDB;
using Editor.DalInterface;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.BLL.Factory;
using System.Data.SQLite;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CsvHelper;
using CsvHelper.Configuration;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 业务类
    /// </summary>
    public partial class BSeniorAndroidDetail
    {
        #region 针对Excel导入模板的批处理

        // Written for another data layer: JW_SeniorAndroidDetail.Update/ColumnContainer/GetDynamicBySql,
        // CreateTime/ModifyTime/TreeStatus columns no table holds, JW_GridIndex, EditorSchema,
        // TaskCommand.ProcessValue; nothing in the first commit calls it (EditColumns below is its row step).
#if BSENIORANDROIDDETAIL_SCHEMA_EDIT
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
        {
            //初始化批量替换类
            var _DBHelper = new DBHelper(aKey);
            // The transaction opens before the try block, so every return path, including the
            // early cancel, reaches the finally that releases the writer.
            _DBHelper.BeginTransaction();
            // These factories are only committed after the main transaction commits, so a rollback
            // leaves them untouched.
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            //声明一个返回类
            AdvEditResult _EditResult = new AdvEditResult();
            // Any exception, including one from a worker thread that Parallel.ForEach rethrows as
            // an AggregateException, lands in the catch below and rolls back the whole batch.
            try
            {
                //执行过程中取消的话，终止任务，直接返回
                if (aComm.IsCancel)
                {
                    // A cancel before any work starts returns false without an explicit rollback,
                    // because nothing has been written yet.
                    _EditResult.Result = false;
                    return _EditResult;
                }

                //组织需要更新数据的Colunm
                List<string> _UpdateColumns = new List<string>() { EditorSchema.TreeStatus, EditorSchema.CreateTime, EditorSchema.ModifyTime };
                _UpdateColumns.AddRange(aData.Coloums);
                //批量替换的时间取当前时间保证数据一致性
                DateTime _UpdateTime = DateTime.Now;
                //全部个数，上一次断点恢复后的绝对数值
                int _TaskTotalCount = aSelectedUuid.Count;

                // Updated with Interlocked because several chunks increment it at once.
                int _TaskCurrentCount = 0;
                // Shared by all workers; once any worker sets it to false, the others stop at
                // their next lock and the batch is rolled back.
                bool _TaskResult = true;

                ////按照任务拆分数据，循环处理
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _PerSelectedUuid =>
                {
                    // Cancelling stops only the chunk that sees it; the other chunks stop when
                    // they reach their own check.
                    foreach (long _Uuid in _PerSelectedUuid)
                    {

                        //执行过程中取消的话，终止任务
                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            break;
                        }
                        //每个id是不相同的，而且准备进入线程里修改同一数据  
                        string sql = "Select * From Editor_SeniorAndroid_Detail  Where Uuid = '" + _Uuid + "'";
                        // Indexing [0] throws when the Uuid no longer exists, which fails and
                        // rolls back the whole batch.
                        dynamic _XX = JW_SeniorAndroidDetail.GetDynamicBySql(sql);
                        JW_SeniorAndroidDetail _Obj = _XX[0];
                        _Obj.ModifyTime = _UpdateTime;
                        //执行多字段批量修改类
                        if (EditColumns(_Obj, aData))
                        {
                            // Writes go through one shared helper and transaction, so saves are
                            // serialised while loading and editing rows stay parallel.
                            lock (_DBHelper)
                            {
                                // This break leaves the foreach for this chunk, so a failure in
                                // another chunk stops this one before it writes more rows.
                                if (_TaskResult == false)
                                {
                                    break;
                                }
                                var _SaveCount = _Obj.Update(" Uuid = '" + _Obj.Uuid + "'"); 
                                // Zero affected rows counts as a failure of the whole batch, not
                                // as a skipped row.
                                if (_SaveCount == 0)
                                {
                                    _TaskResult = false;
                                    break;
                                }
                                // NeedBackup marks the row in JW_GridIndex, keyed by Uuid and
                                // ColumnContainer, so it is picked up for later sync.
                                if (aData.NeedBackup)
                                {
                                    string sql1 = "Select * From JW_GridIndex  Where Uuid = '" + _Obj.Uuid + "' and TableName = '" + _Obj.ColumnContainer + "'";
                                    dynamic _XX1 = JW_GridIndex.GetDynamicBySql(sql1);
                                    // An existing index row is revived and flagged as modified; if
                                    // there is none, a new one is created below.
                                    if (_XX1.Count > 0)
                                    {
                                        JW_GridIndex _GRID = _XX1[0];
                                        _GRID.ModifyTime = _UpdateTime;
                                        _GRID.IsDeleted = false;
                                        _GRID.IsModified = true;
                                        _GRID.Update(" Uuid = '" + _GRID.Uuid + "' and TableName = '" + _Obj.ColumnContainer + "'");

                                    }
                                    else
                                    {
                                        JW_GridIndex _GRID = new JW_GridIndex();
                                        _GRID.Uuid = _Obj.Uuid;
                                        _GRID.TableName = _Obj.ColumnContainer;
                                        _GRID.TreeStatus = _Obj.TreeStatus;
                                        _GRID.ModifyTime = _UpdateTime;
                                        _GRID.IsDeleted = false;
                                        _GRID.IsModified = true;
                                        // Falls back to the current time when the record has no
                                        // CreateTime.
                                        _GRID.CreateTime = _Obj.CreateTime == null ? DateTime.Now : _Obj.CreateTime;
                                        _GRID.Insert();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Rows with nothing to change still count toward progress, so the bar
                            // reaches 100 even when few rows are edited.
                            Interlocked.Increment(ref _TaskCurrentCount);
                            // Progress as a percentage. With 1000 ids and 250 processed, (250 +
                            // 1000 - 1000) / 1000 * 100 = 25.
                            aComm.ProcessValue = ((float)(_TaskCurrentCount + _TaskTotalCount - aSelectedUuid.Count) / (float)_TaskTotalCount) * 100;
                            continue;
                        }

                        Interlocked.Increment(ref _TaskCurrentCount);
                        aComm.ProcessValue = ((float)(_TaskCurrentCount + _TaskTotalCount - aSelectedUuid.Count) / (float)_TaskTotalCount) * 100;
                    }
                });

                //判断提前结束任务的条件
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The main transaction commits first; the grid index and tree status are committed
                // only after it succeeds.
                _DBHelper.Commit();
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // Runs on every path, including the early returns inside the try block.
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// 更新一个实体
        /// 修改中，可选跳过空值
        /// </summary>
        /// <param name="aMObj"></param>
        /// <param name="aData"></param>
        /// <returns>为真：成功，为假：失败</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool EditColumns(MSeniorAndroidDetail aMObj,WordCommonEditModel aData)
        {
            // Becomes true when at least one chosen column was changed. The caller writes the row
            // only in that case.
            bool _Result = false;
            try
            {
                // Column names that match no case are ignored.
                foreach (string _Coloum in aData.Coloums)
                {
                    switch (_Coloum)
                    {
                        case "Title":
                        {
                            // With IsSkipNull, empty fields are left as they are instead of being
                            // passed to the replace helper.
                            if (aData.IsSkipNull && string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).Title))
                                break;

                            WordEditResult _EditResult = WordEditHelper.WordEditCommon(((JW_SeniorAndroidDetail)aMObj).Title, aData.CommonString);
                            if (_EditResult.Result)
                            {
                                ((JW_SeniorAndroidDetail)aMObj).Title = _EditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        }
                        case "ShowUrl":
                        {
                            if (aData.IsSkipNull && string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).ShowUrl))
                                break;

                            WordEditResult _EditResult = WordEditHelper.WordEditCommon(((JW_SeniorAndroidDetail)aMObj).ShowUrl, aData.CommonString);
                            if (_EditResult.Result)
                            {
                                ((JW_SeniorAndroidDetail)aMObj).ShowUrl = _EditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        }
                        case "TargetUrl":
                        {
                            if (aData.IsSkipNull && string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).TargetUrl))
                                break;

                            // URL fields go through WordEditCommonHttp rather than WordEditCommon.
                            WordEditResult _EditResult = WordEditHelper.WordEditCommonHttp(((JW_SeniorAndroidDetail)aMObj).TargetUrl, aData.CommonString);
                            if (_EditResult.Result)
                            {
                                ((JW_SeniorAndroidDetail)aMObj).TargetUrl = _EditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        }
                        case "AppnameH1":
                        {
                            if (aData.IsSkipNull && string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).AppnameH1))
                                break;

                            WordEditResult _EditResult = WordEditHelper.WordEditCommon(((JW_SeniorAndroidDetail)aMObj).AppnameH1, aData.CommonString);
                            if (_EditResult.Result)
                            {
                                ((JW_SeniorAndroidDetail)aMObj).AppnameH1 = _EditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        }
                        case "AppdescText":
                        {
                            if (aData.IsSkipNull && string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).AppdescText))
                                break;

                            WordEditResult _EditResult = WordEditHelper.WordEditCommon(((JW_SeniorAndroidDetail)aMObj).AppdescText, aData.CommonString);
                            if (_EditResult.Result)
                            {
                                ((JW_SeniorAndroidDetail)aMObj).AppdescText = _EditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        }
                        case "AppTag1":
                        {
                            if (aData.IsSkipNull && string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).AppTag1))
                                break;

                            WordEditResult _EditResult = WordEditHelper.WordEditCommon(((JW_SeniorAndroidDetail)aMObj).AppTag1, aData.CommonString);
                            if (_EditResult.Result)
                            {
                                ((JW_SeniorAndroidDetail)aMObj).AppTag1 = _EditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        }
                        case "AppTag2":
                        {
                            if (aData.IsSkipNull && string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).AppTag2))
                                break;

                            WordEditResult _EditResult = WordEditHelper.WordEditCommon(((JW_SeniorAndroidDetail)aMObj).AppTag2, aData.CommonString);
                            if (_EditResult.Result)
                            {
                                ((JW_SeniorAndroidDetail)aMObj).AppTag2 = _EditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        }
                        case "AppLongDescText":
                        {
                            if (aData.IsSkipNull && string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).AppLongDescText))
                                break;

                            WordEditResult _EditResult = WordEditHelper.WordEditCommon(((JW_SeniorAndroidDetail)aMObj).AppLongDescText, aData.CommonString);
                            if (_EditResult.Result)
                            {
                                ((JW_SeniorAndroidDetail)aMObj).AppLongDescText = _EditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        }
                        
                        case "AndroiddownloadUrl":

                            // The download URL is edited only when AppLibRelations is empty or
                            // "空"; otherwise the field is left unchanged.
                            if (!(aData.IsSkipNull && string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).AndroiddownloadUrl)))
                            {
                                if (string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).AppLibRelations) || ((JW_SeniorAndroidDetail)aMObj).AppLibRelations.Equals("空"))
                                {
                                    WordEditResult _EditResult = WordEditHelper.WordEditCommonHttp(((JW_SeniorAndroidDetail)aMObj).AndroiddownloadUrl, aData.CommonString);
                                    if (_EditResult.Result)
                                    {
                                        ((JW_SeniorAndroidDetail)aMObj).AndroiddownloadUrl = _EditResult.NewValue;
                                        _Result = true;
                                    }

                                }
                            }
                            break;


                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop; changes made to earlier columns stay on the object,
                // and the result so far is returned.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return _Result;
        }
        #endregion

    

        #region 批量清空指定字段的值

        /// <summary>
        /// 执行批量删除字段的值
        /// 指定删除内容，跳过空值
        /// </summary>
        /// <param name="aMObj"></param>
        /// <param name="aData"></param>
        /// <returns>为真：成功，为假：失败</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool EditColumns(MSeniorAndroidDetail aMObj, WordDeleteEditModel aData)
        {
            // Becomes true only when a non-empty field is cleared, so rows that are already empty
            // are not saved again.
            bool _Result = false;
            try
            {
                foreach (string _Coloum in aData.Coloums)
                {
                    switch (_Coloum)
                    {
                        case "Title":
                            {
                                // Empty fields are always skipped here, whatever the IsSkipNull
                                // setting.
                                if (string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).Title))
                                    break;

                                ((JW_SeniorAndroidDetail)aMObj).Title = "";
                                _Result = true;
                                break;
                            }
                        case "ShowUrl":
                            {
                                if (string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).ShowUrl))
                                    break;

                                ((JW_SeniorAndroidDetail)aMObj).ShowUrl = "";
                                _Result = true;
                                break;
                            }
                        case "TargetUrl":
                            {
                                if (string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).TargetUrl))
                                    break;

                                ((JW_SeniorAndroidDetail)aMObj).TargetUrl = "";
                                _Result = true;
                                break;
                            }
                        case "AppnameH1":
                            {
                                if (string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).AppnameH1))
                                    break;

                                ((JW_SeniorAndroidDetail)aMObj).AppnameH1 = "";
                                _Result = true;
                                break;
                            }
                        case "AppdescText":
                            {
                                if (string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).AppdescText))
                                    break;

                                ((JW_SeniorAndroidDetail)aMObj).AppdescText = "";
                                _Result = true;
                                break;
                            }
                        case "AppTag1":
                            {
                                if (string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).AppTag1))
                                    break;

                                ((JW_SeniorAndroidDetail)aMObj).AppTag1 = "";
                                _Result = true;
                                break;
                            }

                        case "AppTag2":
                            {
                                if (string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).AppTag2))
                                    break;

                                ((JW_SeniorAndroidDetail)aMObj).AppTag2 = "";
                                _Result = true;
                                break;
                            }

                        case "AppLongDescText":
                            {
                                if (string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).AppLongDescText))
                                    break;

                                ((JW_SeniorAndroidDetail)aMObj).AppLongDescText = "";
                                _Result = true;
                                break;
                            }

                        case "PicImg":
                            {
                                // PicImg is cleared only when AppLibRelations is empty or "空"; the
                                // other picture fields have no such condition.
                                if (!string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).AppLibRelations) && !((JW_SeniorAndroidDetail)aMObj).AppLibRelations.Equals("空"))
                                    break;

                                if (string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).PicImg))
                                    break;

                                ((JW_SeniorAndroidDetail)aMObj).PicImg = "";
                                _Result = true;
                                break;
                            }
                        case "Pic1Img":
                            {
                                if (string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).Pic1Img))
                                    break;

                                ((JW_SeniorAndroidDetail)aMObj).Pic1Img = "";
                                _Result = true;
                                break;
                            }
                        case "Pic2Img":
                            {
                                if (string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).Pic2Img))
                                    break;

                                ((JW_SeniorAndroidDetail)aMObj).Pic2Img = "";
                                _Result = true;
                                break;
                            }
                        case "Pic3Img":
                            {
                                if (string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).Pic3Img))
                                    break;

                                ((JW_SeniorAndroidDetail)aMObj).Pic3Img = "";
                                _Result = true;
                                break;
                            }
                        case "Pic4Img":
                            {
                                if (string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).Pic4Img))
                                    break;

                                ((JW_SeniorAndroidDetail)aMObj).Pic4Img = "";
                                _Result = true;
                                break;
                            }
                        case "Pic5Img":
                            {
                                if (string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).Pic5Img))
                                    break;

                                ((JW_SeniorAndroidDetail)aMObj).Pic5Img = "";
                                _Result = true;
                                break;
                            }
                        case "Pic6Img":
                            {
                                if (string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).Pic6Img))
                                    break;

                                ((JW_SeniorAndroidDetail)aMObj).Pic6Img = "";
                                _Result = true;
                                break;
                            }
                        case "AndroiddownloadUrl":
                            {
                                // Same AppLibRelations condition as PicImg.
                                if (!string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).AppLibRelations) && !((JW_SeniorAndroidDetail)aMObj).AppLibRelations.Equals("空"))
                                    break;

                                if (string.IsNullOrEmpty(((JW_SeniorAndroidDetail)aMObj).AndroiddownloadUrl))
                                    break;

                                ((JW_SeniorAndroidDetail)aMObj).AndroiddownloadUrl = "";
                                _Result = true;
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only; columns cleared before the exception stay cleared on the object.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return _Result;
        }

        #endregion

        #region 针对特定字段的批量处理

        // Written for another data layer, as WordCommon above: JW_SeniorAndroidDetail.Update/ColumnContainer/
        // GetDynamicBySql, CreateTime/ModifyTime columns, JW_GridIndex, EditorSchema; nothing in the first
        // commit calls it.
#if BSENIORANDROIDDETAIL_SCHEMA_EDIT
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult ImageEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ImageEditModel aData)
        {
            //初始化批量替换类
            var _DBHelper = new DBHelper(aKey);
            // As in WordCommon, the transaction opens before the try block so the finally always
            // releases the writer.
            _DBHelper.BeginTransaction();
            // ImageEdit never writes JW_GridIndex, so only tree status is committed after the main
            // transaction.
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            //声明一个返回类
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                //执行过程中取消的话，终止任务，直接返回
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                //组织需要更新数据的Colunm
                List<string> _UpdateColumns = new List<string>() { EditorSchema.TreeStatus, EditorSchema.CreateTime, EditorSchema.ModifyTime };
                _UpdateColumns.AddRange(aData.Coloums);
                //批量替换的时间取当前时间保证数据一致性
                DateTime _UpdateTime = DateTime.Now;
                //全部个数，上一次断点恢复后的绝对数值
                int _TaskTotalCount = aSelectedUuid.Count;

                int _TaskCurrentCount = 0;
                // Shared failure flag; any worker setting it to false makes the batch roll back.
                bool _TaskResult = true;

                ////按照任务拆分数据，循环处理
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _PerSelectedUuid =>
                {
                    foreach (long _Uuid in _PerSelectedUuid)
                    {

                        //执行过程中取消的话，终止任务
                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            break;
                        }
                        string sql = "Select * From Editor_SeniorAndroid_Detail  Where Uuid = '" + _Uuid + "'";
                        dynamic _XX = JW_SeniorAndroidDetail.GetDynamicBySql(sql);
                        JW_SeniorAndroidDetail _Obj = _XX[0];
                        _Obj.ModifyTime = _UpdateTime;
                        // Only rows whose AppLibRelations is exactly "空" are edited. Other rows
                        // are skipped and do not add to the progress count.
                        if (_Obj.AppLibRelations == "空")
                        {
                            //执行多字段批量修改类
                            if (EditColumns(_Obj, aData))
                            {
                                // Saves are serialised on the shared helper while loading and
                                // editing rows run in parallel.
                                lock (_DBHelper)
                                {
                                    if (_TaskResult == false)
                                    {
                                        // Leaves this chunk's loop once another chunk has failed.
                                        break;
                                    }
                                    var _SaveCount = _Obj.Update(" Uuid = '" + _Obj.Uuid + "'");
                                    // Zero affected rows fails the whole batch.
                                    if (_SaveCount == 0)
                                    {
                                        _TaskResult = false;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Rows that qualify but have nothing to change still count toward
                                // progress.
                                Interlocked.Increment(ref _TaskCurrentCount);
                                aComm.ProcessValue = ((float)(_TaskCurrentCount + _TaskTotalCount - aSelectedUuid.Count) / (float)_TaskTotalCount) * 100;
                                continue;
                            }
                        }
                        else
                        {
                            continue;
                        }

                        Interlocked.Increment(ref _TaskCurrentCount);
                        aComm.ProcessValue = ((float)(_TaskCurrentCount + _TaskTotalCount - aSelectedUuid.Count) / (float)_TaskTotalCount) * 100;
                    }
                });

                //判断提前结束任务的条件
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The main transaction commits before tree status, so a failed commit leaves tree
                // status uncommitted.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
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

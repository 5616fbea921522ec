/*
 * Runs bulk edits on goods-card slogan rows, each call inside one database transaction. The edits
 * are: writing one image path into chosen image columns, rewriting the target, PC and mobile URLs
 * through a condition template, and adding a default tracking parameter to the URL columns.
 * ImageEdit and TrackURL share one shape: open a DBHelper transaction, split the selected UUIDs
 * into batches, read each row by UUID, let a per-row function (ImageEditFun or URLEditFun) change
 * the model in memory, then write the update, optionally run the tag command, and record the row's
 * group. The database commit comes before the tree-status commit, and only when no batch failed
 * and the task was not cancelled; ReleaseWriter runs in finally on every path through the try.
 * CheckPara applies the same pattern to rows read with no where list, and UpdateTrackPara adjusts
 * tracking parameters on a single in-memory model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using System.Data.Common;
using System.Runtime.CompilerServices;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSlogan
    {
        #region 静态构造函数
        /// <summary>
        /// Has an empty body; each method below is static and needs no instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BSeniorGoodsCardSlogan()
        {


        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        static BSeniorGoodsCardSlogan()
        {

            // _Basic is the data-access object that every static method below uses to build and
            // run commands. The static constructor sets it once, before any static member of the
            // class is first used.
            _Basic = Editor.BLL.Factory.DalFactory.EditorDB.SeniorGoodsCardSlogan;
        }
        #endregion
        #region 图片路径设置

        /// <summary>
        /// 设置大图图片路径
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult ImageEdit(TaskCommand aComm,DBKey aKey, List<long> aSelectedUuid, ImageEditModel aData)
        {
            // This one DBHelper holds the connection and transaction that every batch, select and
            // update below shares, so all rows in the call commit or roll back together.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            // Collects the group UUIDs of changed rows; its Commit is called only after the
            // database commit.
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {
                // An early cancel returns false without a Rollback call; ReleaseWriter in the
                // finally block rolls the transaction back and releases the write lock.
                if (aComm.IsCancel == true)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The update command and the parameter binding both take this same list as an
                // array, so the SET columns and the bound values always line up.
                var _UpdateColumns = new List<String> { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.LastUpdateTime, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID };//需要更新标签类型为编辑、更新更新时间、因为需要参与TAB统计刷新树形，需要增加组UUID
                // For example, if aData.Coloums is [ProPicImg1], each row update writes Tag,
                // LastUpdateTime, GroupUUID and ProPicImg1. A null Coloums makes AddRange throw,
                // and the outer catch then rolls back and returns false.
                _UpdateColumns.AddRange(aData.Coloums);
                // Taken once so every row updated by this call gets the same LastUpdateTime.
                var _UpdateTime = DateTime.Now;
                // Progress counts UUIDs, not rows read, so it reaches the total even for UUIDs
                // that match no row.
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                // Shared by all batches; any batch's catch sets it to false, which stops later row
                // writes and forces the rollback below.
                var _TaskResult = true;
                // UUIDs are split into batches of EditorConfig.TaskCount and the batches run one
                // at a time, all on the single connection and transaction opened above. For
                // example, 250 UUIDs with a TaskCount of 100 give three batches of 100, 100 and
                // 50.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, aSelectedUUids =>
                {
                    try
                    {
                        // The update and tag commands are built once per batch and reused for
                        // every row by rebinding their parameters.
                        using (DbCommand subComm = _Basic.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand fTagCommand = _Basic.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                var _Condition = new MSeniorGoodsCardSlogan();
                                List<SqlSort> setFilter = new List<SqlSort>();
                                // Rows for a UUID come back sorted by UUID ascending.
                                setFilter.Add(new SqlSort() { TableName = JW_SeniorGoodsCardSlogan.TableName, ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, Order = Editor.Domain.SQL.Enum.ESqlOrder.Asc });
                                List<SqlSort> filter = setFilter;
                                for (int i = 0; i < aSelectedUUids.Count; i++)
                                {
                                    // Each UUID gets its own select with a single equality
                                    // condition on UUID.
                                    List<SqlWhere> setWhere = new List<SqlWhere>() { _Basic.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, aSelectedUUids[i]) };
                                    using (DbCommand _Command = _Basic.GetSelectCommand(_DBHelper.Conn, setWhere, filter, null))
                                    {
                                        using (DbDataReader _Reader = _Basic.ExecuteReader(_Command))
                                        {
                                            // A null reader means no rows are handled for this
                                            // UUID, but progress still advances below.
                                            if (_Reader != null)
                                            {
                                                while (_Reader.Read())
                                                {
                                                    // Once any batch has failed, or the task has been
                                                    // cancelled, reading stops. The check after the loop
                                                    // then rolls everything back.
                                                    if (_TaskResult == false)
                                                    {
                                                        break;
                                                    }
                                                    if (aComm.IsCancel == true)
                                                    {
                                                        break;
                                                    }

                                                    var _Item = new MSeniorGoodsCardSlogan();
                                                    // ReaderToModel fills a fresh model from the current
                                                    // row. ImageEditFun then copies aData.ImagePath into
                                                    // whichever image columns are listed.
                                                    ReaderToModel(_Reader, _Item);
                                                    ImageEditFun(_Item, aData);

                                                    // Only the Default tag turns into Update; any other
                                                    // tag value is kept as read.
                                                    if (_Item.Tag == ETagType.Default)
                                                    {
                                                        _Item.Tag = ETagType.Update;
                                                    }
                                                    _Item.LastUpdateTime = _UpdateTime;
                                                    // Clearing drops the previous row's values. The UUID
                                                    // is then bound for the where clause, followed by
                                                    // every update column from the edited model.
                                                    subComm.Parameters.Clear();
                                                    //更新where条件
                                                    _Basic.SetParameter(subComm, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, _Item.UUID);
                                                    _Basic.SetParameter(subComm, _Item, _UpdateColumns.ToArray());
                                                    _Basic.ExecuteNonQuery(subComm);
                                                    // The tag command runs only when IgnoreTagCheck is
                                                    // 0; any other value skips it.
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        //增加TAG人工标识
                                                        _Basic.SetParameter(fTagCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, _Item.UUID);
                                                        _Basic.ExecuteNonQuery(fTagCommand);
                                                    }

                                                    // The row's group is recorded so the tree refresh
                                                    // covers it once _TreeStatus.Commit runs.
                                                    _TreeStatus.Add(EDataType.SeniorGoodsCardSlogan, _Item.GroupUUID);//树形发生变化
                                                }
                                            }
                                        }
                                    }
                                    // One tick per UUID. With 250 UUIDs the reports go 1/250,
                                    // 2/250 and so on up to 250/250, because batches run one at a
                                    // time.
                                    System.Threading.Interlocked.Increment(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The rest of the failing batch is skipped. Later batches still run their
                        // selects, stop at the first row read and still report progress, so the
                        // count can reach the total even after a failure.
                        _TaskResult = false;
                        LogContext.GetLogger().Print.Error(ex);
                    }
                });
                // On cancel or on any batch failure nothing is kept: the transaction is rolled
                // back and the result is false.
                if (aComm.IsCancel == true || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }


                // The database commit comes first, so tree statuses are only committed for changes
                // that are already stored.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
                
            }
            catch (Exception ex)
            {
                // Exceptions outside the batch lambda are logged and turned into a false result
                // instead of being rethrown.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                //解锁写锁
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 设置样式主图图片路径
        /// 注意必须返回true，不然不会被修改
        /// 此方法在App中高并发执行，不能调用有锁方法、设置值的方法
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean ImageEditFun(MSeniorGoodsCardSlogan aSource, ImageEditModel aModel)
        {
            // Returns true only if at least one listed column actually changed. For example, with
            // ImagePath "a.jpg", ProPicImg1 "a.jpg", ProPicImg2 "b.jpg" and both columns listed,
            // only ProPicImg2 is set and the result is true. If every listed column already equals
            // ImagePath, the result is false.
            var _Result = false;
            try
            {
                // Column names other than ProPicImg1 and ProPicImg2 fall to default and are
                // ignored. A null Coloums throws here, is logged below and gives false.
                foreach (var _Column in aModel.Coloums)
                {
                    switch (_Column)
                    {
                        //前插图
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProPicImg1:
                            {
                                // String != compares values, so equal paths leave the field
                                // untouched and two nulls count as equal.
                                if (aSource.ProPicImg1 != aModel.ImagePath)
                                {
                                    aSource.ProPicImg1 = aModel.ImagePath;
                                    _Result = true;
                                }
                                continue;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProPicImg2:
                            {
                                if (aSource.ProPicImg2 != aModel.ImagePath)
                                {
                                    aSource.ProPicImg2 = aModel.ImagePath;
                                    _Result = true;
                                }
                                continue;
                            }
                        default:
                            continue;
                    }
                }
            }
            catch (Exception ex)
            {
                // Changes made to aSource before an exception stay on the model, and the returned
                // value still reflects them.
                LogContext.GetLogger().Print.Error(ex);//写入错误日志
            }
            return _Result;
        }
        #endregion

        #region 方法批量替换目标链接、PC地址、手机地址
        /// <summary>
        /// 商品卡片slogan替换目标链接、PC地址、手机地址批量处理
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="UUIDs"></param>
        /// <param name="aTemplate"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm,DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            // Follows the same transaction, batch, cancel and commit flow as ImageEdit; only the
            // per-row edit and the column list differ.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel == true)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                var _UpdateColumns = new List<String> { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.LastUpdateTime, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID };//需要更新标签类型为编辑、更新更新时间、因为需要参与TAB统计刷新树形，需要增加组UUID
                // With a null Coloums only Tag, LastUpdateTime and GroupUUID are written.
                // URLEditFun then throws inside its own try and returns false, so the row's URLs
                // are written back unchanged.
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                var _UpdateTime = DateTime.Now;
                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                var _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, aSelectedUUids =>
                {
                    try
                    {
                        using (DbCommand subComm = _Basic.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand fTagCommand = _Basic.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                var _Condition = new MSeniorGoodsCardSlogan();
                                List<SqlSort> setFilter = new List<SqlSort>();
                                setFilter.Add(new SqlSort() { TableName = JW_SeniorGoodsCardSlogan.TableName, ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, Order = Editor.Domain.SQL.Enum.ESqlOrder.Asc });
                                List<SqlSort> filter = setFilter;
                                for (int i = 0; i < aSelectedUUids.Count; i++)
                                {
                                    var setWhere = new List<SqlWhere>
                                        {
                                            _Basic.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, aSelectedUUids[i]),//需要修改的UUID
                                        };
                                    using (DbCommand _Command = _Basic.GetSelectCommand(_DBHelper.Conn, setWhere, filter, null))
                                    {
                                        using (DbDataReader _Reader = _Basic.ExecuteReader(_Command))
                                        {
                                            if (_Reader != null)
                                            {
                                                while (_Reader.Read())
                                                {
                                                    if (_TaskResult == false)
                                                    {
                                                        break;
                                                    }
                                                    if (aComm.IsCancel == true)
                                                    {
                                                        break;
                                                    }

                                                    var _Item = new MSeniorGoodsCardSlogan();
                                                    ReaderToModel(_Reader, _Item);
                                                    // URLEditFun changes TargetUrl, ProUrl1 and ProUrl2
                                                    // on the model according to the template's listed
                                                    // columns.
                                                    URLEditFun(_Item, aTemplate);

                                                    if (_Item.Tag == ETagType.Default)
                                                    {
                                                        _Item.Tag = ETagType.Update;
                                                    }
                                                    _Item.LastUpdateTime = _UpdateTime;

                                                    subComm.Parameters.Clear();
                                                    //更新where条件
                                                    subComm.Parameters.Clear();
                                                    // The UUID is bound first as the where value, then
                                                    // the model's values for every update column.
                                                    _Basic.SetParameter(subComm, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, _Item.UUID);
                                                    _Basic.SetParameter(subComm, _Item, _UpdateColumns.ToArray());
                                                    _Basic.ExecuteNonQuery(subComm);

                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        //增加TAG人工标识
                                                        _Basic.SetParameter(fTagCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, _Item.UUID);
                                                        _Basic.ExecuteNonQuery(fTagCommand);
                                                    }


                                                    // Every row written in this call adds its group,
                                                    // whether or not its URLs changed.
                                                    _TreeStatus.Add(EDataType.SeniorGoodsCardSlogan, _Item.GroupUUID);//树形发生变化
                                                }
                                            }
                                        }
                                    }
                                    System.Threading.Interlocked.Increment(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Same failure handling as ImageEdit: later batches stop at their first
                        // row read, and the method rolls back.
                        _TaskResult = false;
                        LogContext.GetLogger().Print.Error(ex);
                    }
                    
                });
                // Rolls back on cancel or on any batch failure, so a partly processed list is
                // never kept.
                if (aComm.IsCancel == true || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
                
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                //解锁写锁
                _DBHelper.ReleaseWriter();
            }
        }
        /// <summary>
        /// 方法替换目标链接、PC地址、手机地址批量处理业务逻辑
        /// 注意必须返回true，不然不会被修改
        /// 此方法在App中高并发执行，不能调用有锁方法、设置值的方法
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean URLEditFun(MSeniorGoodsCardSlogan aSource, MConditionTemplate aModel)
        {
            // Each listed URL column is passed with the whole template to
            // URLEditHelper.URLEditHttp. The field takes NewValue only when Result is true, and
            // the method returns true if any field was replaced. Names other than TargetUrl,
            // ProUrl1 and ProUrl2 are skipped.
            var _Result = false;
            try
            {
                foreach (var _Column in aModel.URLModel.Coloums)
                {
                    switch (_Column)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl:
                            {
                                URLEditResult _URLEditResult = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                                if (_URLEditResult.Result == true)
                                {
                                    aSource.TargetUrl = _URLEditResult.NewValue;
                                    _Result = true;
                                }
                                continue;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1:
                            {
                                URLEditResult _URLEditResult = URLEditHelper.URLEditHttp(aSource.ProUrl1, aModel);
                                if (_URLEditResult.Result == true)
                                {
                                    aSource.ProUrl1 = _URLEditResult.NewValue;
                                    _Result = true;
                                }
                                continue;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2:
                            {
                                URLEditResult _URLEditResult = URLEditHelper.URLEditHttp(aSource.ProUrl2, aModel);
                                if (_URLEditResult.Result == true)
                                {
                                    aSource.ProUrl2 = _URLEditResult.NewValue;
                                    _Result = true;
                                }
                                continue;
                            }
                        default:
                            continue;
                    }
                }
            }
            catch (Exception ex)
            {
                // Fields replaced before an exception stay replaced, and a true result set by them
                // is still returned.
                LogContext.GetLogger().Print.Error(ex);//写入错误日志
            }
            return _Result;
        }
        #endregion

        #region 参数核对
        /// <summary>
        /// 参数核对
        /// </summary>
        /// <param name="aKey"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // Uses the same transaction and write-lock pattern but returns nothing. The outcome
            // shows only in the log and in whether the transaction committed, and progress is
            // reported in finally on every path through the try.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel == true)
                {
                    return;
                }
                // Only these seven columns are selected and mapped into the model, so all other
                // fields stay at their defaults. That is why the update list below must contain
                // only columns that were read; UUID is read for the where value.
                var _Columns = new Editor.Domain.SQL.Model.SqlColumn[]
                {
                    new Editor.Domain.SQL.Model.SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID,TableName = MSeniorGoodsCardSlogan.TableName}
                    ,new Editor.Domain.SQL.Model.SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag,TableName = MSeniorGoodsCardSlogan.TableName}
                    ,new Editor.Domain.SQL.Model.SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl,TableName = MSeniorGoodsCardSlogan.TableName}
                    ,new Editor.Domain.SQL.Model.SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1,TableName = MSeniorGoodsCardSlogan.TableName}
                    ,new Editor.Domain.SQL.Model.SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2,TableName = MSeniorGoodsCardSlogan.TableName}
                    ,new Editor.Domain.SQL.Model.SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.LastUpdateTime,TableName = MSeniorGoodsCardSlogan.TableName}
                    ,new Editor.Domain.SQL.Model.SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID,TableName = MSeniorGoodsCardSlogan.TableName}
                };//需要取出的列
                // Covers the three URL columns plus Tag, LastUpdateTime and GroupUUID, each of
                // which is in _Columns.
                var _UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.LastUpdateTime, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID };//需要更新的列
                List<String> _DefaultCheckCloumns = new List<string>() { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2 };//需要检查是否转换链接的列
                DateTime _HandleTime = DateTime.Now;//统一时间
                var _Result = true;
                //检查是否存在需要判断的链接列
                var _DefXL = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                // A second cancel check before the scan; returning here skips both commit and
                // rollback, and the finally block still runs.
                if (aComm.IsCancel == true)
                {
                    return;
                }
                // Passing null for the where and sort lists means the select has no UUID filter,
                // unlike ImageEdit and TrackURL.
                using (DbCommand _Command = _Basic.GetSelectCommand(_DBHelper.Conn, null, null, null, _Columns))
                {
                    using (DbCommand subComm = _Basic.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    {
                        using (DbCommand fTagCommand = _Basic.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader _Reader = _Basic.ExecuteReader(_Command))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        if (_Result == false)
                                        {
                                            // Leaving the loop here lets the check below roll the
                                            // transaction back. The finally block still releases the
                                            // lock and reports progress.
                                            break;
                                        }
                                        if (aComm.IsCancel == true)
                                        {
                                            break;
                                        }

                                        var _Item = new MSeniorGoodsCardSlogan();
                                        ReaderToModel(_Reader, _Item, _Columns);
                                        // A row is written only when at least one of its three
                                        // URLs accepted the parameter. Rows where all three calls
                                        // report false are read but left untouched.
                                        if (CheckAndConvertXLUrl(_Item, _DefXL, _DefaultCheckCloumns))
                                        {//替换成功，则生成修改语句
                                            // ToValid's results are copied into LocalStatusModel
                                            // entries, each holding a column name and an error
                                            // code.
                                            var _ValidList = ToValid(aKey, _Item);
                                            List<LocalStatusModel> _StatusList = null;
                                            if (_ValidList != null && _ValidList.Count > 0)
                                            {
                                                _StatusList = new List<LocalStatusModel>();
                                                foreach (var _Valid in _ValidList)
                                                {
                                                    var _Status = new LocalStatusModel();
                                                    _Status.ColumnName = _Valid.ColumnName;
                                                    _Status.ErrorCode = _Valid.ErrorCode;
                                                    _StatusList.Add(_Status);
                                                }
                                            }
                                            if (_Item.Tag == ETagType.Default)
                                            {
                                                _Item.Tag = ETagType.Update;
                                            }
                                            _Item.LastUpdateTime = _HandleTime;

                                            //更新where条件
                                            _Basic.SetParameter(subComm, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, _Item.UUID);
                                            _Basic.SetParameter(subComm, _Item, _UpdateColumns);
                                            _Basic.ExecuteNonQuery(subComm);
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                //增加TAG人工标识
                                                _Basic.SetParameter(fTagCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, _Item.UUID);
                                                _Basic.ExecuteNonQuery(fTagCommand);
                                            }
                                            // Only rows that were actually written add their
                                            // group.
                                            _TreeStatus.Add(EDataType.SeniorGoodsCardSlogan, _Item.GroupUUID);//树形发生变化
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Cancellation during the scan discards every change already written in this
                // transaction.
                if (aComm.IsCancel == true || _Result == false)
                {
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
                LogContext.GetLogger().Print.Error(ex);//写入错误日志
                return;
            }
            finally
            {
                //解锁写锁
                _DBHelper.ReleaseWriter();
                // Progress is reported here so that success, cancel, rollback and exception all
                // advance the caller's count to aCurrentCount out of aComm.MaxValue.
                aComm.ReportValue(aCurrentCount, aComm.MaxValue, null);
            }
        }
        /// <summary>
        /// 检查链接
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aDefXL"></param>
        /// <param name="aDefaultColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Boolean CheckAndConvertXLUrl(MSeniorGoodsCardSlogan aSource, string aDefXL, List<string> aDefaultColumns)
        {
            // Tries each listed URL column in turn, and a failure on one column does not stop the
            // others. For example, if TargetUrl accepts the parameter but ProUrl1 and ProUrl2
            // report Result false, only TargetUrl is replaced and the method returns true.
            try
            {
                var _Result = false;
                foreach (var _Column in aDefaultColumns)
                {
                    // Names other than TargetUrl, ProUrl1 and ProUrl2 are ignored.
                    switch (_Column)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl:
                            {
                                URLEditResult _URLEditResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aSource.TargetUrl, aDefXL);
                                // A false Result leaves the field as it was; only a true Result
                                // replaces it with NewValue.
                                if (_URLEditResult.Result == false)
                                {
                                    continue;
                                }
                                aSource.TargetUrl = _URLEditResult.NewValue;
                                _Result = true;
                                continue;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1:
                            {
                                URLEditResult _URLEditResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aSource.ProUrl1, aDefXL);
                                if (_URLEditResult.Result == false)
                                {
                                    continue;
                                }
                                aSource.ProUrl1 = _URLEditResult.NewValue;
                                _Result = true;
                                continue;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2:
                            {
                                URLEditResult _URLEditResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aSource.ProUrl2, aDefXL);
                                if (_URLEditResult.Result == false)
                                {
                                    continue;
                                }
                                aSource.ProUrl2 = _URLEditResult.NewValue;
                                _Result = true;
                                continue;
                            }
                        default:
                            continue;
                    }
                }
                return _Result;
            }
            catch (Exception ex)
            {
                // An exception returns false even if earlier fields were already replaced on
                // aSource. CheckPara then skips the update, so those in-memory changes are never
                // written.
                LogContext.GetLogger().Print.Error(ex);//写入错误日志
                return false;
            }
        }

        #endregion

        #region 更新跟踪参数
        /// <summary>
        /// 更新跟踪参数
        /// </summary>
        /// <param name="aKey"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateTrackPara(DBKey aKey, MSeniorGoodsCardSlogan aModel, List<String> aColumns, string aPCPara)
        {
            // Works only on the given in-memory model; no command is built or run here. Exceptions
            // are logged and swallowed.
            try
            {
                // A null model is ignored without logging.
                if (aModel == null)
                {
                    return;
                }
                // RemoveTrackParaFromColumns runs on every non-null model. AddTrackParaToColumns
                // with aPCPara follows only when EditorConfig.IsConv is true, so with IsConv false
                // the call ends after this step.
                RemoveTrackParaFromColumns(aModel, aColumns);
                if (EditorConfig.IsConv == false)
                {
                    return;
                }
                //更新跟踪方法
                AddTrackParaToColumns(aModel, aColumns, aPCPara);
                return;
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return;
            }
        }
        #endregion
    }
}

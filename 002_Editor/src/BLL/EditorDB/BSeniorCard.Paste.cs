using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Editor.Domain;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.Data.Common;
using log4net;
using Editor.Domain.Common;
using Editor.Domain.Config;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorCard
    {
        #region 粘贴时，已存在的对象，强制清空后重新插入在处理


        /// <summary>
        /// 粘贴时，已存在的对象，强制清空后重新插入在处理，此方法需要先获取列表，因为已手工控制事务，因此必须使用同一个DbConnection
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aKey">设备唯一识别码</param>
        /// <param name="aGridAgent">网格索引工厂</param>
        /// <param name="aTreeStatus">模型树对象状态工厂</param>
        /// <param name="aOldGroupUUID">原父对象UUID</param>
        /// <param name="aNewPlanUUID">新规划对象UUID</param>
        /// <param name="aNewGroupUUID">新施作层UUID</param>
        /// <returns>执行结果 true:执行完成；false:执行不成功</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            // This runs inside a transaction the caller already opened on aConn. It never commits
            // or rolls back. When it returns false, the rows changed so far stay pending and the
            // caller must decide whether to roll back. Grid and tree changes only go into the
            // given factories, and the caller commits them.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                #region 参数
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName=nameof(JW_SeniorCard.UUID), TableName=JW_SeniorCard.TableName },
                    new SqlColumn() { ColumnName=nameof(JW_SeniorCard.GroupUUID), TableName=JW_SeniorCard.TableName },
                    new SqlColumn() { ColumnName=nameof(JW_SeniorCard.Tag), TableName=JW_SeniorCard.TableName }
                };
                string[] _UpdateColumns = new string[]
                {
                    nameof(JW_SeniorCard.Tag),
                    nameof(JW_SeniorCard.LastUpdateTime)
                };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                #endregion
                #region 获取数据列表
                List<SqlWhere> _Where = new List<SqlWhere>();
                // This selects every card under the old group. If the group is empty, the loop
                // body never runs, the repeat check is skipped, and the result is true.
                SqlWhere _Where1 = _SeniorCard.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorCard.GroupUUID), aOldGroupUUID);
                _Where.Add(_Where1);
                using (DbCommand _Comm = _SeniorCard.GetSelectCommand(aConn, _Where, null, null, _SelectColumns))
                {
                    // The update and delete commands are built once with 0 as the UUID
                    // placeholder. Each row then rebinds the real UUID before executing.
                    using (DbCommand _CommUpdate = _SeniorCard.GetUpdateCommand(aConn, 0, _UpdateColumns))
                    {
                        using (DbCommand _CommDelete = _SeniorCard.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader _Reader = _SeniorCard.ExecuteReader(_Comm))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            // A cancel in the middle of the loop returns at once.
                                            // Rows already re-added, deleted or retagged on aConn
                                            // remain for the caller's transaction to handle.
                                            return false;
                                        }
                                        //设置对象，会自动把标签筛选也做了设置
                                        MSeniorCard _Model = new MSeniorCard();
                                        ReaderToModel(_Reader, _Model, _SelectColumns);
                                        //获取新的UUID
                                        long _NewUUID = GuidFactory.GetGuid(aKey);
                                        //插入时，设置新的UUID
                                        DbCommand _Add = _SeniorCard.GetDeleteReAddCommand(aConn, _Model.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, _NewUUID);
                                        // The re-added row takes a freshly generated UUID. The old
                                        // UUID therefore still names only the source row, which
                                        // the next step deletes or retags.
                                        _SeniorCard.ExecuteNonQuery(_Add);
                                        //网格索引
                                        aGridAgent.Add(EDataType.SeniorCard, aNewGroupUUID, _NewUUID);
                                        //处理插入、删除、修改
                                        if (_Model.Tag == ETagType.Add)
                                        {
                                            //网格索引
                                            aGridAgent.Delete(EDataType.SeniorCard, _Model.UUID);
                                            //如果标签是 新增完成清空
                                            _SeniorCard.SetParameter(_CommDelete, nameof(JW_SeniorCard.UUID), _Model.UUID);
                                            // A row still tagged Add is removed outright, and its
                                            // grid entry is dropped with it. Any other tag keeps
                                            // the row but marks it Delete with a fresh
                                            // LastUpdateTime.
                                            _SeniorCard.ExecuteNonQuery(_CommDelete);
                                        }
                                        else
                                        {
                                            _Model.Tag = ETagType.Delete;
                                            _Model.LastUpdateTime = DateTime.Now;
                                            _SeniorCard.SetParameter(_CommUpdate, nameof(JW_SeniorCard.UUID), _Model.UUID);
                                            // The UUID is bound first and then the Tag and
                                            // LastUpdateTime values are taken from the model,
                                            // matching the column list in _UpdateColumns.
                                            _SeniorCard.SetParameter(_CommUpdate, _Model, _UpdateColumns);
                                            _SeniorCard.ExecuteNonQuery(_CommUpdate);
                                        }
                                        // The dictionary serves as a set of distinct parent group
                                        // UUIDs, with each value equal to its key. All rows here
                                        // share aOldGroupUUID, so it ends with at most one entry.
                                        _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                        //规划树状态更新
                                        aTreeStatus.Add(EDataType.SeniorCard, _Model.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
                //错误检查
                if (EditorConfig.IgnoreRepeatCheck == 0)
                {
                    if (_ParentDic.Count > 0)
                    {
                        // The repeat check runs only when IgnoreRepeatCheck is 0, and only over
                        // groups this call touched.
                        RepeatValid(aConn, _ParentDic.Keys.ToList());
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into false. No rollback happens here, because
                // the transaction belongs to the caller.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion

#if SENIORCARD_BLOCK_LOC // the cut workers read Block/Loc columns the card table lacks, the copy ones CreateTime, ISeniorCard.Error/DbRecord/GetSourceSelectCommand/GetTargetInsertCommand, MCrack/BGEDItem: no part holds them; Paste and ParentPaste dispatch to them (ParentPaste's copy form stands as BSeniorCard.UrlAndImageEdit's SenCard_Copy_SameKey); nothing calls them
        #region 粘贴

        /// <summary>
        /// 粘贴 复制权限
        /// </summary>
        /// <param name="aKey">设备唯一识别码</param>
        /// <param name="aNewGroupUUIDList">新施作层UUID</param>
        /// <param name="aData">当前用户拷贝的设备唯一识别码、拷贝或剪切类型(Key为拷贝或剪切的设备唯一识别码)、拷贝或剪切的索引(block|loc|line没使用)</param>
        /// <returns>执行结果 true:执行完成；false:执行不成功</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Paste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                // Copy within the same database key takes PasteCopyForSelf. Copy from another key
                // reads from that source database. Any other edit type changes nothing and reports
                // success.
                switch (aData.EditType)
                {
                    case CopyCutPasteType.Copy:
                        if (aData.Key.Key == aKey.Key)
                        {
                            return PasteCopyForSelf(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                        return PasteCopy(aComm, aKey, aNewGroupUUIDList, aData);
                    case CopyCutPasteType.Cut:
                        return PasteCut(aComm, aKey, aNewGroupUUIDList, aData);
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool PasteCut(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            // PasteCut owns its transaction. It is opened before the try, so the catch rollback
            // and the ReleaseWriter in finally always have a transaction to act on.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                #region 参数
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName=nameof(JW_SeniorCard.UUID), TableName=JW_SeniorCard.TableName },
                    new SqlColumn() { ColumnName=nameof(JW_SeniorCard.PlanUUID), TableName=JW_SeniorCard.TableName },
                    new SqlColumn() { ColumnName=JW_SeniorCard._Block, TableName=JW_SeniorCard.TableName },
                    new SqlColumn() { ColumnName=nameof(JW_SeniorCard.GroupUUID), TableName=JW_SeniorCard.TableName },
                    new SqlColumn() { ColumnName=JW_SeniorCard._Loc, TableName=JW_SeniorCard.TableName },
                    new SqlColumn() { ColumnName=nameof(JW_SeniorCard.Tag), TableName=JW_SeniorCard.TableName }
                };
                string[] _UpdateColumns = new string[]
                {
                    nameof(JW_SeniorCard.Tag),
                    nameof(JW_SeniorCard.LastUpdateTime)
                };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                #endregion
                #region 规划树状态记录
                // This is the work total: cards times target groups. For example, 5 cards pasted
                // into 3 groups gives 15.
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                #endregion
                #region 获取数据列表
                // Every target group goes through the whole card list again. The flag and cancel
                // are checked before each group starts.
                foreach (long _Index in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    MGroup _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, _Index);
                    // The card UUIDs are split into batches of EditorConfig.TaskCount. For
                    // example, 100 UUIDs with TaskCount 30 gives four batches of 30, 30, 30 and
                    // 10. Up to 8 batches run at once, and all of them use _DBHelper.Conn.
                    var _TaskDatas = TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount);
                    Parallel.ForEach(_TaskDatas, new ParallelOptions() { MaxDegreeOfParallelism = 8 }, (_ProItems) =>
                    {
                        List<SqlWhere> _Where = new List<SqlWhere>();
                        SqlWhere _Where2 = _SeniorCard.GetWhereIn(ESqlConnectionSign.And, nameof(JW_SeniorCard.UUID), _ProItems);
                        _Where.Add(_Where2);
                        using (DbCommand _Comm = _SeniorCard.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                        {
                            using (DbCommand _CommUpdate = _SeniorCard.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                            {
                                using (DbCommand _CommDelete = _SeniorCard.GetDeleteCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader _Reader = _SeniorCard.ExecuteReader(_Comm))
                                    {
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                // This break only leaves the current batch's reader.
                                                // Other batches stop at their next row, and the
                                                // outer loop stops before the next group.
                                                if (!_TaskResult || aComm.IsCancel)
                                                {
                                                    break;
                                                }
                                                // A non-blank Error on _SeniorCard clears
                                                // _TaskResult. That stops every batch and makes the
                                                // whole paste roll back below.
                                                if (!string.IsNullOrWhiteSpace(_SeniorCard.Error))
                                                {
                                                    _TaskResult = false;
                                                    break;
                                                }
                                                //设置对象，会自动把标签筛选也做了设置
                                                MSeniorCard _Model = new MSeniorCard();
                                                ReaderToModel(_Reader, _Model, _SelectColumns);
                                                //如果标签是 新增完成清空
                                                if (_Model.Tag == ETagType.Add)
                                                {
                                                    //网格索引
                                                    _GridAgent.Delete(EDataType.SeniorCard, _Model.UUID);
                                                    _SeniorCard.SetParameter(_CommDelete, nameof(JW_SeniorCard.UUID), _Model.UUID);
                                                    // A card still tagged Add is deleted together with
                                                    // its grid entry. Any other card stays and is tagged
                                                    // Delete.
                                                    _SeniorCard.ExecuteNonQuery(_CommDelete);
                                                }
                                                else
                                                {
                                                    _Model.Tag = ETagType.Delete;
                                                    _Model.LastUpdateTime = DateTime.Now;
                                                    _SeniorCard.SetParameter(_CommUpdate, nameof(JW_SeniorCard.UUID), _Model.UUID);
                                                    _SeniorCard.SetParameter(_CommUpdate, _Model, _UpdateColumns);
                                                    _SeniorCard.ExecuteNonQuery(_CommUpdate);
                                                }
                                                // The source parent is recorded for the repeat
                                                // check. The dictionary keeps each group once even
                                                // when several batches add it.
                                                _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                                //规划树状态更新
                                                _TreeStatus.Add(EDataType.SeniorCard, _Model.GroupUUID);

                                                //报告进度
                                                _TaskCurrentCount++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    });
                }
                #endregion
                //错误检查
                if (EditorConfig.IgnoreRepeatCheck == 0)
                {
                    if (_ParentDic.Count > 0)
                    {
                        RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                    }
                }
                //结果处理
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    // The database commits first, then the grid index, then the tree state. Grid
                    // and tree commit only after the data they describe is committed.
                    _DBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception rolls the transaction back and the method reports false.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // The writer is released on every exit path, including the early cancel return.
                _DBHelper.ReleaseWriter();
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool PasteCopyForSelf(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                #region 参数
                // Only UUID and Tag are selected.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName=nameof(JW_SeniorCard.UUID), TableName=JW_SeniorCard.TableName },
                    new SqlColumn() { ColumnName=nameof(JW_SeniorCard.Tag), TableName=JW_SeniorCard.TableName }
                };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                #endregion
                #region 规划树状态记录
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                #endregion
                #region 获取数据列表
                foreach (long _Index in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    MGroup _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, _Index);
                    var _TaskDatas = TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount);
                    Parallel.ForEach(_TaskDatas, new ParallelOptions() { MaxDegreeOfParallelism = 8 }, (_ProItems) =>
                    {
                        List<SqlWhere> _Where = new List<SqlWhere>();
                        SqlWhere _Where2 = _SeniorCard.GetWhereIn(ESqlConnectionSign.And, nameof(JW_SeniorCard.UUID), _ProItems);
                        _Where.Add(_Where2);
                        using (DbCommand _Comm = _SeniorCard.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                        {
                            using (DbDataReader _Reader = _SeniorCard.ExecuteReader(_Comm))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        if (!_TaskResult || aComm.IsCancel)
                                        {
                                            break;
                                        }
                                        // An error on _SeniorCard ends the scan and causes a
                                        // rollback, just as in PasteCut.
                                        if (!string.IsNullOrWhiteSpace(_SeniorCard.Error))
                                        {
                                            _TaskResult = false;
                                            break;
                                        }
                                        //设置对象，会自动把标签筛选也做了设置
                                        MSeniorCard _Model = new MSeniorCard();
                                        ReaderToModel(_Reader, _Model, _SelectColumns);
                                        // Duplicate parents across batches collapse into one
                                        // dictionary key.
                                        _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                        //报告进度
                                        _TaskCurrentCount++;
                                    }
                                }
                            }
                        }
                    });
                }
                #endregion

                //错误检查
                if (EditorConfig.IgnoreRepeatCheck == 0)
                {
                    if (_ParentDic.Count > 0)
                    {
                        RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                    }
                }
                //结果处理
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    _DBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool PasteCopy(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            // Rows are read through the source database's connection for aData.Key. Only the
            // target database, aKey, is put in a transaction, so nothing is written to the source.
            DBHelper _SourceDBHelper = new DBHelper(aData.Key);
            DBHelper _TargetDBHelper = new DBHelper(aKey);
            _TargetDBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                #region 参数
                // These columns are left out of the copied row. UUID must not carry over, and the
                // two times are to take current values rather than the source's.
                List<string> _ValidColumns = new List<string>()
                {
                    nameof(JW_SeniorCard.UUID), //UUID需要清空
                    JW_SeniorCard._CreateTime,//需要换成最新时间
                    nameof(JW_SeniorCard.LastUpdateTime)//需要换成最新时间
                };
                // The format takes the target database key as its only argument.
                string _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                //给页面使用
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                #endregion
                #region 获取数据列表
                foreach (long _Index in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    MGroup _ParentGroup = BGroup.GetByIndex(_TargetDBHelper.Conn, _Index);
                    var _TaskDatas = TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount);
                    Parallel.ForEach(_TaskDatas, new ParallelOptions() { MaxDegreeOfParallelism = 8 }, (_ProItems) =>
                    {
                        List<SqlWhere> _Where = new List<SqlWhere>();
                        SqlWhere _Where2 = _SeniorCard.GetWhereIn(ESqlConnectionSign.And, nameof(JW_SeniorCard.UUID), _ProItems);
                        _Where.Add(_Where2);
                        // The selected columns are every MSeniorCard column except the three in
                        // _ValidColumns. The list is rebuilt for each batch.
                        var _SelectColumns = ValidSqlColumnMethod.ExceptSqlColumn(USqlColumnConverter.ConvertDbRecord(_SeniorCard.DbRecord, typeof(MSeniorCard)), _ValidColumns);
                        using (DbCommand _Comm = _SeniorCard.GetSourceSelectCommand(_SourceDBHelper.Conn, _Where, null, null, _SelectColumns))
                        {
                            // The insert on the target connection is derived from the source
                            // select command, so both share the same column set.
                            using (DbCommand _Add = _SeniorCard.GetTargetInsertCommand(_TargetDBHelper.Conn, _Comm))
                            {
                                // When no select command is produced, this batch is skipped
                                // without touching _TaskResult.
                                if (_Comm != null)
                                {
                                    using (DbDataReader _Reader = _SeniorCard.ExecuteReader(_Comm))
                                    {
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                if (!_TaskResult || aComm.IsCancel)
                                                {
                                                    break;
                                                }
                                                if (!string.IsNullOrWhiteSpace(_SeniorCard.Error))
                                                {
                                                    _TaskResult = false;
                                                    break;
                                                }
                                                //设置对象，会自动把标签筛选也做了设置
                                                MSeniorCard _Model = new MSeniorCard();
                                                // The model is filled from the same reduced column
                                                // list that drives the insert.
                                                ReaderToModel(_Reader, _Model, _SelectColumns);
                                                #region 获取默认值
                                                MCrack _DefaulICrack = BGEDItem.GetDefaultAndSetSnapShot(_Model) as MCrack;
                                                #endregion
                                                // The copy goes under the target group and its plan
                                                // and is written through the target's insert, with
                                                // the columns that were read.
                                                _Model.PlanUUID = _ParentGroup.PlanUUID;
                                                _Model.PlanID = _ParentGroup.PlanID;
                                                _Model.GroupUUID = _ParentGroup.UUID;
                                                _Model.GroupID = _ParentGroup.ID;
                                                _SeniorCard.SetParameter(_Add, _Model, _SelectColumns.Select(c => c.ColumnName).ToArray());
                                                _SeniorCard.ExecuteNonQuery(_Add);
                                                #region 网格索引
                                                //判断网格索引 直接覆盖 原有的了
                                                _GridAgent.Add(EDataType.SeniorCard, _Model.GroupUUID, _Model.UUID);
                                                #endregion
                                                //报告进度
                                                _TaskCurrentCount++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    });
                    //规划树状态更新
                    _TreeStatus.Add(EDataType.SeniorCard, _ParentGroup.UUID);
                    // Tree state and the repeat-check set are updated once per target group, after
                    // all of its batches finish, using the group's own UUID.
                    _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                }
                #endregion

                //错误检查
                if (EditorConfig.IgnoreRepeatCheck == 0)
                {
                    if (_ParentDic.Count > 0)
                    {
                        RepeatValid(_TargetDBHelper.Conn, _ParentDic.Keys.ToList());
                    }
                }
                //结果处理
                if (aComm.IsCancel || !_TaskResult)
                {
                    // Cancel or a batch error rolls back only the target transaction, and the grid
                    // and tree commits are skipped.
                    _TargetDBHelper.Rollback();
                    return false;
                }
                else
                {
                    // The order is the same as in the other paste paths: database, then grid, then
                    // tree.
                    _TargetDBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                _TargetDBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // Only the target helper opened a transaction, so only its writer is released.
                _TargetDBHelper.ReleaseWriter();
            }
        }


        #endregion
#endif

#if SENIORCARD_BLOCK_LOC // the cut workers read Block/Loc columns the card table lacks, the copy ones CreateTime, ISeniorCard.Error/DbRecord/GetSourceSelectCommand/GetTargetInsertCommand, MCrack/BGEDItem: no part holds them; Paste and ParentPaste dispatch to them (ParentPaste's copy form stands as BSeniorCard.UrlAndImageEdit's SenCard_Copy_SameKey); nothing calls them
        #region 粘贴时，已存在的对象，再次插入（都没有三个对象，未测试）
        /// <summary>
        /// 粘贴时，已存在的对象，再次插入
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aEditType">操作类型</param>
        /// <param name="aOldGroupUUID">旧施作层UUID</param>
        /// <param name="aNewPlanUUID">施作层环境UUID</param>
        /// <param name="aNewPlanID">材料ID FK</param>
        /// <param name="aNewGroupUUID">施作层环境XMLID FK</param>
        /// <param name="aNewGroupID">搅拌设备号</param>
        /// <returns>执行结果 true:执行完成；false:执行不成功</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                // This is the per-group entry used when a parent group is pasted. It runs on the
                // caller's connection and transaction, and unknown edit types report success
                // without changes.
                switch (aEditType)
                {
                    case CopyCutPasteType.Copy:
                        return PasteCopy(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    case CopyCutPasteType.Cut:
                        return PasteCut(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // The exception is logged only. Rollback is left to the caller that owns aConn.
                return false;
            }
        }

        /// <summary>
        /// 移动环境
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aOldGroupUUID">施作层索引 主键</param>
        /// <param name="aNewPlanUUID">施作层环境UUID</param>
        /// <param name="aNewPlanID">材料ID FK</param>
        /// <param name="aNewGroupUUID">施作层环境XMLID FK</param>
        /// <param name="aNewGroupID">搅拌设备号</param>
        /// <returns>执行结果 true:执行完成；false:执行不成功</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool PasteCut(TaskCommand aComm, System.Data.Common.DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // Cut of a whole group's cards into a new parent. It runs on the caller's connection
            // and never commits or rolls back.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                #region 参数
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName=nameof(JW_SeniorCard.UUID), TableName=JW_SeniorCard.TableName },
                    new SqlColumn() { ColumnName=nameof(JW_SeniorCard.PlanUUID), TableName=JW_SeniorCard.TableName },
                    new SqlColumn() { ColumnName=JW_SeniorCard._Block, TableName=JW_SeniorCard.TableName },
                    new SqlColumn() { ColumnName=nameof(JW_SeniorCard.GroupUUID), TableName=JW_SeniorCard.TableName },
                    new SqlColumn() { ColumnName=JW_SeniorCard._Loc, TableName=JW_SeniorCard.TableName },
                    new SqlColumn() { ColumnName=nameof(JW_SeniorCard.Tag), TableName=JW_SeniorCard.TableName }
                };
                string[] _UpdateColumns = new string[]
                {
                    nameof(JW_SeniorCard.Tag),
                    nameof(JW_SeniorCard.LastUpdateTime)
                };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                #endregion
                #region 获取数据列表
                List<SqlWhere> _Where = new List<SqlWhere>();
                // Every card under aOldGroupUUID is moved. An empty group yields true and no
                // repeat check.
                SqlWhere _Where1 = _SeniorCard.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorCard.GroupUUID), aOldGroupUUID);
                _Where.Add(_Where1);
                using (DbCommand _Comm = _SeniorCard.GetSelectCommand(aConn, _Where, null, null, _SelectColumns))
                {
                    using (DbCommand _CommUpdate = _SeniorCard.GetUpdateCommand(aConn, 0, _UpdateColumns))
                    {
                        using (DbCommand _CommDelete = _SeniorCard.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader _Reader = _SeniorCard.ExecuteReader(_Comm))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            // Returning on cancel leaves rows already processed
                                            // pending in the caller's transaction.
                                            return false;
                                        }
                                        //设置对象，会自动把标签筛选也做了设置
                                        MSeniorCard _Model = new MSeniorCard();
                                        ReaderToModel(_Reader, _Model, _SelectColumns);
                                        //获取新的UUID
                                        long _NewUUID = GuidFactory.GetGuid(aKey);
                                        //插入时，设置新的UUID
                                        DbCommand _Add = _SeniorCard.GetCopyCommand(aConn, _Model.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, _NewUUID);
                                        _SeniorCard.ExecuteNonQuery(_Add);
                                        //网格索引
                                        aGridAgent.Add(EDataType.SeniorCard, aNewGroupUUID, _NewUUID);
                                        //规划树状态更新
                                        aTreeStatus.Add(EDataType.SeniorCard, aNewGroupUUID);
                                        // The new group always joins the repeat-check set, because
                                        // it receives every moved card.
                                        _ParentDic[aNewGroupUUID] = aNewGroupUUID;
                                        //处理插入、删除、修改
                                        if (_Model.Tag == ETagType.Add)
                                        {
                                            //如果标签是 新增完成清空
                                            aGridAgent.Delete(EDataType.SeniorCard, _Model.UUID);
                                            _SeniorCard.SetParameter(_CommDelete, nameof(JW_SeniorCard.UUID), _Model.UUID);
                                            // A source row still tagged Add is removed with its
                                            // grid entry. Any other tag keeps the row, marked
                                            // Delete with a fresh LastUpdateTime.
                                            _SeniorCard.ExecuteNonQuery(_CommDelete);
                                        }
                                        else
                                        {
                                            _Model.Tag = ETagType.Delete;
                                            _Model.LastUpdateTime = DateTime.Now;
                                            _SeniorCard.SetParameter(_CommUpdate, nameof(JW_SeniorCard.UUID), _Model.UUID);
                                            _SeniorCard.SetParameter(_CommUpdate, _Model, _UpdateColumns);
                                            _SeniorCard.ExecuteNonQuery(_CommUpdate);
                                        }
                                        //规划树状态更新
                                        aTreeStatus.Add(EDataType.SeniorCard, _Model.GroupUUID);
                                        //环境树与规划树的父UUID不一样 单独添加
                                        if (aNewGroupUUID != _Model.GroupUUID)
                                        {
                                            // The old group is checked too, but only when it
                                            // differs from the new group. When they are the same,
                                            // the key is already present.
                                            _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // A cancel after the scan returns false before the repeat check runs.
                if (aComm.IsCancel)
                {
                    return false;
                }
                #endregion
                //错误检查
                if (EditorConfig.IgnoreRepeatCheck == 0)
                {
                    if (_ParentDic.Count > 0)
                    {
                        // The repeat check covers the new group and, when it differs, the old one.
                        RepeatValid(aConn, _ParentDic.Keys.ToList());
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Failure is logged and reported as false. The caller's transaction is left open
                // for it to roll back.
                return false;
            }
        }
        #endregion
#endif
    }
}

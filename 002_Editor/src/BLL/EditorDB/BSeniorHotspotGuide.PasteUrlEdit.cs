using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common;
using System.Runtime.CompilerServices;
using Editor.Domain.Error;
using Editor.Domain.Config;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 集团指南业务逻 辑
    /// </summary>
    public partial class BSeniorHotspotGuide
    {
        #region 粘贴-目标为父集团内所有要素

        /// <summary>
        /// Pastes the selected source groups into every target parent group inside one transaction
        /// on the target database. It returns true only when all groups pasted and the user did not
        /// cancel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentPaste(TaskCommand aComm, DBKey aKey, List<long> aTargetParentGroupUUIDs,
            CopyCutPasteModel aCopy)
        {
            DBHelper _SourceDBHelper = new DBHelper(aCopy.Key);
            DBHelper _TargetDBHelper = new DBHelper(aKey);
            _TargetDBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeAgent = new TreeEditStatusFactory(aKey);
            try
            {
                //粘贴
                if (aComm.IsCancel)//判断用户是否点击取消
                {
                    // Returning here skips both Commit and Rollback; the finally block still
                    // releases the writer.
                    return false;
                }
                List<string> _ValidColumns = new List<string>
                { nameof(JW_Group.UUID), nameof(JW_SeniorHotspotGuide.PlanUUID), nameof(JW_SeniorHotspotGuide.GroupUUID) };//验证哪些字段

                var _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                ConcurrentDictionary<long, long> _RepeatValidIndex = new ConcurrentDictionary<long, long>();//重复性检查
                // The total is items times target groups; for example 4 source UUIDs pasted into 3
                // target groups make 12 paste operations.
                int _TaskTotalCount = aCopy.Indexs.Count * aTargetParentGroupUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                foreach (long iParentGroupUUID in aTargetParentGroupUUIDs)
                {
                    // The check runs once per target group, so a failure or cancel seen during one
                    // group's parallel pass stops the groups after it but not the rest of that
                    // pass.
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }

                    MGroup _ParentGroup = null;//获取粘贴到哪个集团下面2023-06-20  
                    _ParentGroup = BGroup.GetByIndex(_TargetDBHelper.Conn, iParentGroupUUID);

                    //目标要素集团下的所拥有的要素      
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aCopy.Indexs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, (aUUIDs) =>
                    {
                        foreach (long iUUID in aUUIDs)
                        {
                            //生成新的 指针 和 UUID 主键 遍历旧的索引 粘贴到新的目标地点 2023-0620
                            switch (aCopy.EditType)
                            {
                                case CopyCutPasteType.Copy: //复制
                                    if (!ParentPaste(aComm, _TargetDBHelper.Conn, aKey,
                                        _GridAgent, _TreeAgent, CopyCutPasteType.Copy,
                                        iUUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID,
                                        ((JW_Group)_ParentGroup).UUID, ((JW_Group)_ParentGroup).ID))
                                    {
                                        // Clearing _TaskResult stops the outer loop before the
                                        // next target group and makes the method roll back instead
                                        // of committing.
                                        _TaskResult = false;
                                        return;
                                    }
                                    break;
                                case CopyCutPasteType.Cut://剪切
                                    if (!ParentPaste(aComm, _TargetDBHelper.Conn, aKey,
                                         _GridAgent, _TreeAgent, CopyCutPasteType.Cut,
                                         iUUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID,
                                        ((JW_Group)_ParentGroup).UUID, ((JW_Group)_ParentGroup).ID))
                                    {
                                        _TaskResult = false;
                                        return;
                                    }
                                    break;
                            }
                        }
                    }
                    );

                    // The target group is recorded once per group, even when the source list is
                    // empty and nothing is pasted into it.
                    _TreeAgent.Add(EDataType.SeniorHotspotGuide, ((JW_Group)_ParentGroup).UUID);
                    //重复性检查
                    _RepeatValidIndex[((JW_Group)_ParentGroup).UUID] = ((JW_Group)_ParentGroup).UUID;
                }
                //重复检查
                if (EditorConfig.IgnoreRepeatCheck == 0 && _RepeatValidIndex.Count > 0)
                {
                    // The repeat check runs over every target group touched in this call, not per
                    // item, so each group is checked once.
                    RepeatValid(_TargetDBHelper.Conn, _RepeatValidIndex.Keys.ToList());
                }

                // The rollback is taken here, after the repeat check, so a cancel or a failed item
                // discards all writes from every target group together.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _TargetDBHelper.Rollback();
                    return false;
                }

                // The database is committed before the grid and tree agents, so index and tree
                // state are only saved once the rows they describe are stored. On rollback neither
                // agent is committed.
                _TargetDBHelper.Commit();
                _GridAgent.Commit();
                _TreeAgent.Commit();
                return true;

            }
            catch (Exception ex)
            {
                _TargetDBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // ReleaseWriter runs on every path, including the early return on cancel before
                // any write.
                _TargetDBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 父集团赋值
        /// </summary> 
        /// <param name="aConn">数据库链接</param>
        /// <param name="aGridAgent">格子索引类</param>
        /// <param name="aTreeAgent">树状索引类</param>
        /// <param name="aEditType">编辑状态</param>
        /// <param name="aOldUUID">源主键</param>
        /// <param name="aNewPlanUUID">目标方案主键</param>
        /// <param name="aNewPlanID">目标方案id</param>
        /// <param name="aNewGroupUUID">目标集团UUID</param>
        /// <param name="aNewGroupID">目标集团ID</param>
        /// <returns>true 成功，false 失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // Dispatches one group paste by edit type. Any exception is logged and reported as
            // false so the caller can roll back; an unknown edit type counts as success and writes
            // nothing.
            try
            {
                //粘贴
                if (aComm.IsCancel)//判断用户是否点击取消
                {
                    return false;
                }
                switch (aEditType)
                {
                    case CopyCutPasteType.Copy://复制
                        {
                            return ParentPaste_Copy(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                        }
                    case CopyCutPasteType.Cut://剪切
                        {
                            return ParentPaste_Cut(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                        }
                    default:
                        return true;
                }

            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 父集团赋值-剪切
        /// </summary>
        /// <param name="aComm">指令</param>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aKey">Key</param>
        /// <param name="aGridAgent">格子索引类</param>
        /// <param name="aTreeAgent">树状索引类</param>
        /// <param name="aOldGroupUUID">源主键</param>
        /// <param name="aNewPlanUUID">目标方案主键</param>
        /// <param name="aNewPlanID">目标方案id</param>
        /// <param name="aNewGroupUUID">目标集团UUID</param>
        /// <param name="aNewGroupID">目标集团ID</param>
        /// <returns>true 成功，false 失败</returns> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentPaste_Cut(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {


            try
            {
                if (aComm.IsCancel)//判断用户是否点击取消
                {
                    return false;
                }

                #region 复制
                //复制
                SqlColumn[] _ResultColumns = new SqlColumn[]
                    {
                            new SqlColumn(){ ColumnName=nameof(JW_SeniorHotspotGuide.UUID),TableName =JW_SeniorHotspotGuide.TableName},
                            new SqlColumn(){ ColumnName=nameof(JW_SeniorHotspotGuide.ID),TableName =JW_SeniorHotspotGuide.TableName},
                            new SqlColumn(){ ColumnName=nameof(JW_SeniorHotspotGuide.GroupUUID),TableName =JW_SeniorHotspotGuide.TableName},
                            new SqlColumn(){ ColumnName=nameof(JW_SeniorHotspotGuide.GroupID),TableName =JW_SeniorHotspotGuide.TableName},
                            new SqlColumn(){ ColumnName=nameof(JW_SeniorHotspotGuide.Tag),TableName =JW_SeniorHotspotGuide.TableName},
                    };
                //更新
                var _UpColumns = new string[] { nameof(JW_SeniorHotspotGuide.Tag), nameof(JW_SeniorHotspotGuide.LastUpdateTime) };
                // Keys and values are the same group UUID; the dictionary is used only as a set of
                // groups to check.
                ConcurrentDictionary<long, long> _RepeatValidIndex = new ConcurrentDictionary<long, long>();//重复性检查
                var _Wheres = new List<SqlWhere>();
                _Wheres.Add(IDB.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, nameof(JW_SeniorHotspotGuide.GroupUUID), aOldGroupUUID));//更新
                using (var _SelectCmd = IDB.GetSelectCommand(aConn, _Wheres, null, null, _ResultColumns))
                {
                    using (var _UpCmd = IDB.GetUpdateCommand(aConn, 0, _UpColumns))
                    {
                        using (var _DeleteCmd = IDB.GetDeleteCommand(aConn, 0))
                        {

                            using (var _Reader = IDB.ExecuteReader(_SelectCmd))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // Cancelling mid-read leaves earlier copies in place;
                                        // undoing them is left to the caller's rollback.
                                        if (aComm.IsCancel)//判断用户是否点击取消
                                        {
                                            return false;
                                        }

                                        #region 复制

                                        var _Model = new MSeniorHotspotGuide();
                                        ReaderToModel(_Reader, _Model, _ResultColumns);


                                        // A new UUID is drawn for every copied row, so the copy
                                        // never shares a key with its source, even when both live
                                        // in the same database.
                                        var _Guid = GuidFactory.GetGuid(aKey);
                                        var _CpCmd = IDB.GetCopyCommand(aConn, _Model.UUID,
                                            aNewPlanUUID, aNewPlanID,
                                            aNewGroupUUID, aNewGroupID, _Guid
                                           );

                                        IDB.ExecuteNonQuery(_CpCmd);

                                        #region 日志
                                        // Grid and tree entries are recorded for the new row under
                                        // the target group, so the index reflects the paste once
                                        // the agents are committed.
                                        aGridAgent.Add(EDataType.SeniorHotspotGuide, aNewGroupUUID, _Guid);
                                        aTreeStatus.Add(EDataType.SeniorHotspotGuide, aNewGroupUUID);
                                        #endregion

                                        #region 重复性检查
                                        _RepeatValidIndex[aNewGroupUUID] = aNewGroupUUID;
                                        #endregion

                                        #endregion

                                        #region 剪切

                                        // An item still tagged Add has never been stored beyond
                                        // this editor, so it is removed outright along with its
                                        // grid index entry. Any other item is kept and marked
                                        // Delete, so the removal can still be carried to the
                                        // stored data.
                                        if (_Model.Tag == ETagType.Add)
                                        {

                                            #region 日志
                                            aGridAgent.Delete(EDataType.SeniorHotspotGuide, _Model.UUID);
                                            #endregion

                                            //真删除
                                            IDB.SetParameter(_DeleteCmd, nameof(JW_SeniorHotspotGuide.UUID), _Model.UUID);
                                            IDB.ExecuteNonQuery(_DeleteCmd);
                                        }
                                        else
                                        {
                                            _Model.Tag = ETagType.Delete;
                                            _Model.LastUpdateTime = DateTime.Now;
                                            IDB.SetParameter(_UpCmd, nameof(JW_SeniorHotspotGuide.UUID), _Model.UUID);
                                            IDB.SetParameter(_UpCmd, _Model, _UpColumns);
                                            IDB.ExecuteNonQuery(_UpCmd);
                                        }
                                        #endregion

                                        #region 日志
                                        // The source group is also marked as edited, because it
                                        // has lost an item.
                                        aTreeStatus.Add(EDataType.SeniorHotspotGuide, _Model.GroupUUID);
                                        #endregion

                                        #region 重复性检查
                                        // Both the source and the target groups go into the repeat
                                        // check, since cutting changes the contents of each.
                                        _RepeatValidIndex[_Model.GroupUUID] = _Model.GroupUUID;
                                        #endregion
                                    }
                                }
                            }

                        }
                    }

                }

                #endregion


                if (aComm.IsCancel)//判断用户是否点击取消
                {
                    return false;
                }

                #region 重复她检查
                //重复性检查
                if (EditorConfig.IgnoreRepeatCheck == 0 && _RepeatValidIndex.Count > 0)
                {
                    RepeatValid(aConn, _RepeatValidIndex.Keys.ToList());
                }
                #endregion

                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }

        }
        /// <summary>
        /// 父集团赋值-复制
        /// </summary>
        /// <param name="aComm">指令</param>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aKey">Key</param>
        /// <param name="aGridAgent">格子索引类</param>
        /// <param name="aTreeAgent">树状索引类</param>
        /// <param name="aOldGroupUUID">源主键</param>
        /// <param name="aNewPlanUUID">目标方案主键</param>
        /// <param name="aNewPlanID">目标方案id</param>
        /// <param name="aNewGroupUUID">目标集团UUID</param>
        /// <param name="aNewGroupID">目标集团ID</param>
        /// <returns>true 成功，false 失败</returns> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentPaste_Copy(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
           long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {

            try
            {
                if (aComm.IsCancel)//判断用户是否点击取消
                {
                    return false;
                }

                #region 复制
                //复制
                SqlColumn[] _ResultColumns = new SqlColumn[]
                    {
                            new SqlColumn(){ ColumnName=nameof(JW_SeniorHotspotGuide.UUID),TableName =JW_SeniorHotspotGuide.TableName},
                    };

                ConcurrentDictionary<long, long> _RepeatValidIndex = new ConcurrentDictionary<long, long>();//重复性检查
                var _Wheres = new List<SqlWhere>();
                _Wheres.Add(IDB.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, nameof(JW_SeniorHotspotGuide.GroupUUID), aOldGroupUUID));//更新
                using (var _SelectCmd = IDB.GetSelectCommand(aConn, _Wheres, null, null, _ResultColumns))
                {
                    using (var _Reader = IDB.ExecuteReader(_SelectCmd))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                if (aComm.IsCancel)//判断用户是否点击取消
                                {
                                    return false;
                                }

                                #region 复制

                                var _Model = new MSeniorHotspotGuide();
                                ReaderToModel(_Reader, _Model, _ResultColumns);

                                var _Guid = GuidFactory.GetGuid(aKey);
                                var _CpCmd = IDB.GetCopyCommand(aConn, _Model.UUID,
                                    aNewPlanUUID, aNewPlanID,
                                    aNewGroupUUID, aNewGroupID, _Guid
                                   );

                                IDB.ExecuteNonQuery(_CpCmd);

                                #region 日志
                                aGridAgent.Add(EDataType.SeniorHotspotGuide, aNewGroupUUID, _Guid);
                                aTreeStatus.Add(EDataType.SeniorHotspotGuide, aNewGroupUUID);
                                #endregion

                                #endregion

                                #region 重复性检查
                                // Only the target group needs checking, because copying leaves the
                                // source group unchanged.
                                _RepeatValidIndex[aNewGroupUUID] = aNewGroupUUID;
                                #endregion



                            }
                        }
                    }
                }

                #endregion


                if (aComm.IsCancel)//判断用户是否点击取消
                {
                    return false;
                }

                #region 重复她检查
                //重复性检查
                if (EditorConfig.IgnoreRepeatCheck == 0 && _RepeatValidIndex.Count > 0)
                {
                    RepeatValid(aConn, _RepeatValidIndex.Keys.ToList());
                }
                #endregion

                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }

        }

        /// <summary>
        /// 父集团赋值- Copy -不同库
        /// </summary> 
        /// <param name="aTargetKey"></param>
        /// <param name="aSourceKey"></param>
        /// <param name="aGridAgent">格子索引类</param>
        /// <param name="aTreeAgent">树状索引类</param>
        /// <param name="aOldGroupUUID">源主键</param>
        /// <param name="aNewPlanUUID">目标方案主键</param>
        /// <param name="aNewPlanID">目标方案id</param>
        /// <param name="aNewGroupUUID">目标集团UUID</param>
        /// <param name="aNewGroupID">目标集团ID</param>
        /// <returns>true 成功，false 失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey,
            GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            long aOldGroupUUID,
            long aNewPlanUUID, long aNewPlanID,
            long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                //粘贴
                if (aComm.IsCancel)//判断用户是否点击取消
                {
                    return false;
                }
 

                DBHelper _SourceDBHelper = new DBHelper(aSourceKey);
                DBHelper _TargetDBHelper = new DBHelper(aTargetKey);
                List<string> _ValidColumns = new List<string> {
                    nameof(JW_Group.UUID),
                    nameof(JW_SeniorHotspotGuide.PlanUUID),
                    nameof(JW_SeniorHotspotGuide.GroupUUID)
                };

                var _Para = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key);
                ConcurrentDictionary<long, long> _RepeatValidIndex = new ConcurrentDictionary<long, long>();//重复性检查

                var _InsertCmd = IDB.GetInsertCommand(_TargetDBHelper.Conn);
                var _Wheres = new List<SqlWhere>();
                _Wheres.Add(IDB.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, nameof(JW_SeniorHotspotGuide.GroupUUID), aOldGroupUUID));
                using (var _SelectCmd = IDB.GetSelectCommand(_SourceDBHelper.Conn, _Wheres, null, null))
                {
                    using (var _Reader = IDB.ExecuteReader(_SelectCmd))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                if (aComm.IsCancel)//判断用户是否点击取消
                                {
                                    return false;
                                }
                                var _TrackModel = new MSeniorHotspotGuide();
                                ReaderToModel(_Reader, _TrackModel);

                                // Plan and group are overwritten before validation, so the checks
                                // run against the target location rather than the source one.
                                _TrackModel.GroupID = aNewGroupID;
                                _TrackModel.GroupUUID = aNewGroupUUID;
                                _TrackModel.PlanID = aNewPlanID;
                                _TrackModel.PlanUUID = aNewPlanUUID;

                                //更新 2023-0305
                                var _OldLocalStatus = _TrackModel.LocalStatus;
                                SetAddDefault(aTargetKey, _TrackModel);

                                #region 数据校验
                                var _ValidationColumns = new List<string> {
                                    nameof(JW_Group.UUID), nameof(JW_SeniorHotspotGuide.ID),
                                    nameof(JW_SeniorHotspotGuide.PlanUUID), nameof(JW_SeniorHotspotGuide.GroupUUID) };
                                // Validation runs against the target key, because ID, plan, group
                                // and page rules are checked in the database the row is inserted
                                // into.
                                var _ValidResults = ToValid(aTargetKey, _TrackModel, _ValidationColumns, true);

                                List<LocalStatusModel> listStatus = new List<LocalStatusModel>();
                                if (_ValidResults != null && _ValidResults.Count > 0)
                                {
                                    foreach (ValidResult item in _ValidResults)
                                    {
                                        LocalStatusModel _Add = new LocalStatusModel();
                                        _Add.ColumnName = item.ColumnName;
                                        _Add.ErrorCode = item.ErrorCode;
                                        listStatus.Add(_Add);
                                    }
                                }
                                var _OldListStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_TrackModel.LocalStatus);
                                //如果新要素检查有问题则需要先剔除旧状态信息
                                if (listStatus != null && listStatus.Count > 0)
                                {
                                    if (_OldListStatus == null)
                                    {
                                        _OldListStatus = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        // Old entries for the validated columns are dropped before
                                        // the new errors are added, so each column carries only
                                        // its current result. For example an old PageID error is
                                        // replaced by the new PageID error, or removed if PageID
                                        // now passes; entries for other columns are kept.
                                        _OldListStatus.RemoveAll(c => _ValidationColumns.Contains(c.ColumnName));//相同字段全部都会删除掉之前的旧信息，替换为现在的状态信息
                                    }
                                    //添加进去 
                                    _OldListStatus.AddRange(listStatus);
                                }
                                else
                                {
                                    //如果字段校验是没有问题的则需要剔除旧状态信息
                                    if (_OldListStatus != null)
                                    {
                                        _OldListStatus.RemoveAll(c => _ValidationColumns.Contains(c.ColumnName));
                                    }
                                }
                                // An empty status list is stored as an empty string, not as a
                                // serialized empty array.
                                if (_OldListStatus == null || _OldListStatus.Count == 0)
                                {
                                    _TrackModel.LocalStatus = "";
                                }
                                else
                                {
                                    _TrackModel.LocalStatus = JsonHelper.SerializeObject(_OldListStatus);
                                }
                                #endregion
 
                                //更新追踪点编号
                                UpdateTrackPara(aTargetKey, _TrackModel, _ValidColumns, _Para);

                                IDB.SetParameter(_InsertCmd, _TrackModel);
                                IDB.ExecuteNonQuery(_InsertCmd);

                                // The UUID recorded here is the one set by SetAddDefault, not the
                                // source UUID.
                                aGridAgent.Add(EDataType.SeniorHotspotGuide, aNewGroupUUID, _TrackModel.UUID);
                                aTreeStatus.Add(EDataType.SeniorHotspotGuide, aNewGroupUUID);

                                //重复性检查
                                _RepeatValidIndex[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }

                }


                //重复检查
                if (aComm.IsCancel)//判断用户是否点击取消
                {
                    return false;
                }
                // The repeat check runs against the target connection, where the new rows were
                // inserted.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _RepeatValidIndex.Count > 0)
                { RepeatValid(_TargetDBHelper.Conn, _RepeatValidIndex.Keys.ToList()); }


                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }


        #endregion

        #region 地址批改

#if BSENIORHOTSPOTGUIDE_URLEDIT_URL_NAME
        // Written for another product's columns: it writes a column Url from URLEditModel.Name through
        // IDB.GetOneByUUID / UpdateOneValue and DBHelper.Trans, which no part holds; nothing in the first
        // commit calls it.
        /// <summary>
        /// URL命名编辑_赋值  
        /// </summary>   
        /// <param name="aKey">Key</param>  
        /// <param name="aSelectedUuid">选中的UUID</param>
        /// <param name="aData">要素编辑的实体类</param>
        /// <returns>true 成功，false 失败</returns> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, URLEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)//判断用户是否点击取消
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // Tag, LocalStatus and LastUpdateTime are listed along with the columns chosen by
                // the user, which are appended after them.
                var _UpdateColumns = new List<string> { nameof(JW_SeniorHotspotGuide.Tag), nameof(JW_SeniorHotspotGuide.LocalStatus), nameof(JW_SeniorHotspotGuide.LastUpdateTime) };
                _UpdateColumns.AddRange(aData.Coloums);
                // One timestamp is taken before the loop, so every item updated in this call gets
                // the same update time.
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                //目标要素集团下的所拥有的要素      
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (aUUIDs) =>
                {
                    #region 
                    foreach (long iUUID in aUUIDs)
                    //正常要素编辑
                    {
                        try
                        {
                            //是否退出
                            if (aComm.IsCancel || !_TaskResult)
                            {
                                return;
                            }
                            var _Datamodel = IDB.GetOneByUUID(_DBHelper.Conn, iUUID);
                            // UUIDs that no longer resolve to an item are skipped and do not count
                            // as a failure.
                            if (_Datamodel != null)
                            {
                                IDB.UpdateOneValue(_DBHelper.Conn, _DBHelper.Trans, iUUID, JW_SeniorHotspotGuide.Url, aData.Name, _UpdateTime);


                            }
                            if (aComm.IsCancel)//判断用户是否点击取消
                            {
                                _TaskResult = false;
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception in one item is logged and flags the whole edit as
                            // failed, which leads to a rollback after the parallel pass.
                            _TaskResult = false;
                            App.Logging.LogContext.GetLogger().Print.Error(ex);
                            return;
                        }

                    }
                    #endregion


                });
                // Cancelling or any failed item discards every Url change made in this call,
                // including those from chunks that succeeded.
                if (aComm.IsCancel || !_TaskResult)
                {

                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;

                }


                // The tree status is committed only after the database commit succeeds.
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

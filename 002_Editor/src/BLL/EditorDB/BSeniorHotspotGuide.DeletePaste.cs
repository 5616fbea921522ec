using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHotspotGuide
    {
        /// <summary>
        /// 删除资源数据
        /// </summary>
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // Returns before any row is read. The finally block still releases the writer
                // taken by BeginTransaction.
                if (aComm.IsCancel == true) { return false; }

                SqlColumn[] _SelectColumns = new SqlColumn[]
               {
                    new SqlColumn { ColumnName=  Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID , TableName=JW_SeniorHotspotGuide.TableName},
                    new SqlColumn { ColumnName=  Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.GroupUUID , TableName=JW_SeniorHotspotGuide.TableName},
                    new  SqlColumn{ColumnName=  Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag , TableName=JW_SeniorHotspotGuide.TableName},
               };
                string[] _UpdateColumns = new string[]
                {
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.LastUpdateTime ,
                };

                // Used as a concurrent set, with key and value both the group id, so each parent
                // group is checked once however many batches touch it.
                var _ParentDic = new ConcurrentDictionary<long, long>();
                var _TaskTotalCount = aSelectUuids.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;

                // Each batch of ids runs on the helper's shared connection, inside its transaction.
                // Batches can finish in any order.
                Parallel.ForEach(
                   TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount),
                   new Action<List<long>>((aSelectUuids_pre) =>
                   {
                       var aConn = _DBHelper.Conn;

                       // A batch that starts after cancellation, or after another batch has set
                       // _TaskResult to false, does nothing. The check after the loop then rolls
                       // back.
                       if (aComm.IsCancel == true || _TaskResult == false) { return; }

                       var _WhereList = new List<SqlWhere>();
                       var _Where1 = IDB.GetWhereIn(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aSelectUuids_pre);
                       _WhereList.Add(_Where1);

                       using var _Select = IDB.GetSelectCommand(aConn, _WhereList, null, null, _SelectColumns);
                       using var _Update = IDB.GetUpdateCommand(aConn, 0, _UpdateColumns);
                       using var _UpdateSeniorHotspot = IDB.GetDeleteCommand(aConn, 0);
                       using var _Reader = IDB.ExecuteReader(_Select);

                       // If no reader is returned, the batch changes nothing.
                       if (_Reader != null)
                       {
                           while (_Reader.Read() == true)
                           {
                               // Cancelling here leaves only this batch. The whole transaction is
                               // rolled back by the check after Parallel.ForEach.
                               if (aComm.IsCancel == true) { return; }

                               var _Model = new MSeniorHotspotGuide();
                               ReaderToModel(_Reader, _Model, _SelectColumns);

                               // A row still tagged Add is removed from the grid cache and deleted
                               // outright. Any other row is kept and only marked Delete with a
                               // fresh update time.
                               if (_Model.Tag == ETagType.Add)
                               {
                                   _GridAgent.Delete(EDataType.SeniorHotspotGuide, _Model.UUID);

                                   IDB.SetParameter(_UpdateSeniorHotspot, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, _Model.UUID);
                                   IDB.ExecuteNonQuery(_UpdateSeniorHotspot);
                               }
                               else
                               {
                                   _Model.Tag = ETagType.Delete;
                                   _Model.LastUpdateTime = DateTime.Now;

                                   IDB.SetParameter(_Update, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, _Model.UUID);
                                   IDB.SetParameter(_Update, _Model, _UpdateColumns);
                                   IDB.ExecuteNonQuery(_Update);
                               }

                               // Every touched parent group is recorded for the duplicate-name
                               // check and for the tree status update.
                               _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                               _TreeStatus.Add(EDataType.SeniorHotspotGuide, _Model.GroupUUID);
                           }
                       }
                   })
               );

                //重名校验
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                { RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList()); }


                // RepeatValid runs before this decision, so it sees the uncommitted changes. If it
                // throws, the catch block rolls everything back.
                if (aComm.IsCancel == true || _TaskResult == false)
                {
                    _DBHelper.Rollback();

                    return false;
                }

                // The database is committed first and the grid cache and tree status only
                // afterwards, so the caches change only once the rows are stored. The rollback and
                // exception paths never call either Commit.
                _DBHelper.Commit();

                //更新缓存数据
                _GridAgent.Commit();
                //更新父级状态
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception _Exp)
            {
                _DBHelper.Rollback();

                App.Logging.LogContext.GetLogger().Print.Error(_Exp);

                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        //内部方法：被调用
        internal static bool Delete(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aGroupUUID)
        {
            try
            {
                if (aComm.IsCancel == true) { return false; }

                SqlColumn[] _SelectColumns = new SqlColumn[]
             {
                    new SqlColumn { ColumnName=  Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID , TableName=JW_SeniorHotspotGuide.TableName},
                    new SqlColumn { ColumnName=  Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.GroupUUID , TableName=JW_SeniorHotspotGuide.TableName},
                    new  SqlColumn{ColumnName=  Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag , TableName=JW_SeniorHotspotGuide.TableName},
             };
                string[] _UpdateColumns = new string[]
                {
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.LastUpdateTime ,
                };

                var _ParentDic = new ConcurrentDictionary<long, long>();
                var _WhereList = new List<SqlWhere>();
                var _Where1 = IDB.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.GroupUUID, aGroupUUID);
                _WhereList.Add(_Where1);

                using var _Select = IDB.GetSelectCommand(aConn, _WhereList, null, null, _SelectColumns);
                using var _Update = IDB.GetUpdateCommand(aConn, 0, _UpdateColumns);
                using var _UpdateSeniorHotspot = IDB.GetDeleteCommand(aConn, 0);
                using var _Reader = IDB.ExecuteReader(_Select);

                if (_Reader != null)
                {
                    while (_Reader.Read() == true)
                    {
                        // Rows handled before cancellation stay written on aConn. Whether they are
                        // kept is left to the caller's transaction.
                        if (aComm.IsCancel == true) { return false; }

                        var _Model = new MSeniorHotspotGuide();
                        ReaderToModel(_Reader, _Model, _SelectColumns);

                        if (_Model.Tag == ETagType.Add)
                        {
                            aGridAgent.Delete(EDataType.SeniorHotspotGuide, _Model.UUID);

                            IDB.SetParameter(_UpdateSeniorHotspot, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, _Model.UUID);
                            IDB.ExecuteNonQuery(_UpdateSeniorHotspot);
                        }
                        else
                        {
                            _Model.Tag = ETagType.Delete;
                            _Model.LastUpdateTime = DateTime.Now;

                            IDB.SetParameter(_Update, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, _Model.UUID);
                            IDB.SetParameter(_Update, _Model, _UpdateColumns);
                            IDB.ExecuteNonQuery(_Update);
                        }

                        _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                        aTreeStatus.Add(EDataType.SeniorHotspotGuide, _Model.GroupUUID);
                    }
                }

                //重名校验
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                { RepeatValid(aConn, _ParentDic.Keys.ToList()); }

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                { RepeatValid(aConn, _ParentDic.Keys.ToList()); }

                return true;
            }
            catch (Exception _Exp)
            {
                App.Logging.LogContext.GetLogger().Print.Error(_Exp);

                return false;
            }
        }

        /// <summary>
        /// 删除重新导入
        /// </summary>
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel == true) { return false; }

                SqlColumn[] _SelectColumns = new SqlColumn[]
             {
                    new SqlColumn { ColumnName=  Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID , TableName=JW_SeniorHotspotGuide.TableName},
                    new SqlColumn { ColumnName=  Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.PlanUUID , TableName=JW_SeniorHotspotGuide.TableName},
#if BSENIORHOTSPOTGUIDE_PLANNAME
                    // PlanName and ParentUUID are columns no hotspot-guide table holds; the run reads neither.
                    new SqlColumn { ColumnName=  JW_SeniorHotspotGuide.PLANNAME_NAME , TableName=JW_SeniorHotspotGuide.TableName},
#endif
                    new SqlColumn { ColumnName=  Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.GroupUUID , TableName=JW_SeniorHotspotGuide.TableName},
#if BSENIORHOTSPOTGUIDE_PLANNAME
                    new SqlColumn { ColumnName=  JW_SeniorHotspotGuide.PARENTUUID_NAME , TableName=JW_SeniorHotspotGuide.TableName},
#endif
                    new  SqlColumn{ColumnName=  Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag , TableName=JW_SeniorHotspotGuide.TableName},
             };
                string[] _UpdateColumns = new string[]
                {
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.LastUpdateTime ,
                };

                var _TaskTotalCount = aSelectUuids.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;

                Parallel.ForEach(
                   TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount),
                   new Action<List<long>>((aSelectUuids_pre) =>
                   {
                       var aConn = _DBHelper.Conn;

                       if (aComm.IsCancel == true || _TaskResult == false) { return; }

                       var _WhereList = new List<SqlWhere>();
                       var _Where1 = IDB.GetWhereIn(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aSelectUuids_pre);
                       _WhereList.Add(_Where1);

                       using var _Select = IDB.GetSelectCommand(aConn, _WhereList, null, null, _SelectColumns);
                       using var _Update = IDB.GetUpdateCommand(aConn, 0, _UpdateColumns);
                       using var _UpdateSeniorHotspot = IDB.GetDeleteCommand(aConn, 0);
                       using var _Reader = IDB.ExecuteReader(_Select);

                       if (_Reader != null)
                       {
                           while (_Reader.Read() == true)
                           {
                               if (aComm.IsCancel == true) { return; }

                               var _Model = new MSeniorHotspotGuide();
                               ReaderToModel(_Reader, _Model, _SelectColumns);

                               if (_Model.Tag == ETagType.Add)
                               {
                                   _GridAgent.Delete(EDataType.SeniorHotspotGuide, _Model.UUID);

                                   IDB.SetParameter(_UpdateSeniorHotspot, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, _Model.UUID);
                                   IDB.ExecuteNonQuery(_UpdateSeniorHotspot);
                               }
                               else
                               {
                                   _Model.Tag = ETagType.Delete;
                                   _Model.LastUpdateTime = DateTime.Now;

                                   IDB.SetParameter(_Update, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, _Model.UUID);
                                   IDB.SetParameter(_Update, _Model, _UpdateColumns);
                                   IDB.ExecuteNonQuery(_Update);
                               }
                           }
                       }
                   })
               );

                if (aComm.IsCancel == true || _TaskResult == false)
                {
                    _DBHelper.Rollback();

                    return false;
                }

                _DBHelper.Commit();

                //更新缓存数据
                _GridAgent.Commit();
                //更新父级状态
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception _Exp)
            {
                _DBHelper.Rollback();

                App.Logging.LogContext.GetLogger().Print.Error(_Exp);

                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 删除重新导入
        /// </summary>
        public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            try
            {
                if (aComm.IsCancel == true) { return false; }

                SqlColumn[] _SelectColumns = new SqlColumn[]
               {
                    new SqlColumn { ColumnName=  Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID , TableName=JW_SeniorHotspotGuide.TableName},
                    new SqlColumn { ColumnName=  Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.GroupUUID , TableName=JW_SeniorHotspotGuide.TableName},
                    new  SqlColumn{ColumnName=  Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag , TableName=JW_SeniorHotspotGuide.TableName},
               };
                string[] _UpdateColumns = new string[]
                {
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.LastUpdateTime,
                };

                var _ParentDic = new ConcurrentDictionary<long, long>();
                var _WhereList = new List<SqlWhere>();
                var _Where1 = IDB.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.GroupUUID, aOldGroupUUID);
                _WhereList.Add(_Where1);

                using var _Select = IDB.GetSelectCommand(aConn, _WhereList, null, null, _SelectColumns);
                using var _Update = IDB.GetUpdateCommand(aConn, 0, _UpdateColumns);
                using var _UpdateSeniorHotspot = IDB.GetDeleteCommand(aConn, 0);
                using var _Reader = IDB.ExecuteReader(_Select);

                if (_Reader != null)
                {
                    while (_Reader.Read() == true)
                    {
                        if (aComm.IsCancel == true) { return false; }

                        var _Model = new MSeniorHotspotGuide();
                        ReaderToModel(_Reader, _Model, _SelectColumns);

                        // A fresh UUID per row, so the re-added record never collides with the old
                        // one, which is still present until the branch below runs.
                        var _NewUUID = GuidFactory.GetGuid(aKey);
                        var _DeleteReAdd = IDB.GetDeleteReAddCommand(aConn, _Model.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, _NewUUID);
                        IDB.ExecuteNonQuery(_DeleteReAdd);

                        // The new UUID is registered in the grid cache under the new group before
                        // the old UUID is removed or marked.
                        aGridAgent.Add(EDataType.SeniorHotspotGuide, aNewGroupUUID, _NewUUID);

                        if (_Model.Tag == ETagType.Add)
                        {
                            aGridAgent.Delete(EDataType.SeniorHotspotGuide, _Model.UUID);

                            IDB.SetParameter(_UpdateSeniorHotspot, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, _Model.UUID);
                            IDB.ExecuteNonQuery(_UpdateSeniorHotspot);
                        }
                        else
                        {
                            _Model.Tag = ETagType.Delete;
                            _Model.LastUpdateTime = DateTime.Now;

                            IDB.SetParameter(_Update, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, _Model.UUID);
                            IDB.SetParameter(_Update, _Model, _UpdateColumns);
                            IDB.ExecuteNonQuery(_Update);
                        }

                        // Only the old group is recorded, so the duplicate-name check covers the
                        // group that lost rows.
                        _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                        aTreeStatus.Add(EDataType.SeniorHotspotGuide, _Model.GroupUUID);
                    }
                }

                //重名校验
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                { RepeatValid(aConn, _ParentDic.Keys.ToList()); }

                return true;
            }
            catch (Exception _Exp)
            {
                App.Logging.LogContext.GetLogger().Print.Error(_Exp);

                return false;
            }

        }

#if BSENIORHOTSPOTGUIDE_BUBBLEGUIDE
        // Written for another product's hotspot guide: its cut and copy move the rows of bubble-guide, bubble-guide
        // item and media, 3D-model and round-vision tables (BBubbleGuide, BModel3D, BRoundVision, ...) and read
        // CopyCutPasteModel.Guid, DBKey.EnterpriseUUID and MGroup.RootGroupUUID, which no part holds; OutsideCopyPaste
        // stands nowhere; nothing in the first commit calls Paste.
        /// <summary>
        /// 粘贴
        /// </summary>
        public static bool Paste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            try
            {
                if (aComm.IsCancel == true) { return false; }

                switch (aData.EditType)
                {
                    case CopyCutPasteType.Copy:
                        {
                            if (aData.Key.Key == aKey.Key)
                            {
                                return LocalCopyPaste(aComm, aKey, aNewGroupUUIDList, aData);
                            }
                            else
                            {
                                return OutsideCopyPaste(aComm, aKey, aNewGroupUUIDList, aData);
                            }
                        }
                    case CopyCutPasteType.Cut:
                        {
                            return LocalCutPaste(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                    default: return true;
                }

            }
            catch (Exception _Exp)
            {
                App.Logging.LogContext.GetLogger().Print.Error(_Exp);

                return false;
            }
        }


        //内部方法：用于剪切粘贴
        private static bool LocalCutPaste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel == true) { return false; }

                SqlColumn[] _SelectColumns = new SqlColumn[]
                 {
                    new SqlColumn { ColumnName=  Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID , TableName=JW_SeniorHotspotGuide.TableName},
                    new SqlColumn { ColumnName=  Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.PlanUUID , TableName=JW_SeniorHotspotGuide.TableName},
                    new SqlColumn { ColumnName=  JW_SeniorHotspotGuide.PLANNAME_NAME , TableName=JW_SeniorHotspotGuide.TableName},
                    new SqlColumn { ColumnName=  Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.GroupUUID , TableName=JW_SeniorHotspotGuide.TableName},
                    new SqlColumn { ColumnName=  JW_SeniorHotspotGuide.PARENTUUID_NAME , TableName=JW_SeniorHotspotGuide.TableName},
                    new SqlColumn { ColumnName=  Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag , TableName=JW_SeniorHotspotGuide.TableName},
                 };
                string[] _UpdateColumns = new string[]
                {
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.LastUpdateTime
                };

                var _ParentDic = new ConcurrentDictionary<long, long>();
                // One progress step per item per target group. For example, 5 items pasted into 3
                // groups give 15 steps.
                var _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;

                foreach (long _NewGroupUUID in aNewGroupUUIDList)
                {
                    // A failed or cancelled target group stops the remaining groups from starting.
                    if (_TaskResult == false || aComm.IsCancel == true) { break; }

                    // The target group is looked up once per group, outside the parallel batches.
                    // Every batch checks the result.
                    var _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, _NewGroupUUID);

                    //根据大类
                    Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount),
                    new ParallelOptions() { MaxDegreeOfParallelism = 8 },
                    new Action<List<long>>((aSelectUuids_pre) =>
                    {
                        using var aConn_pre = _DBHelper.Conn;

                        if (aComm.IsCancel == true || _TaskResult == false) { return; }

                        // A missing target group fails the whole paste. _TaskResult set to false
                        // stops the other batches and forces a rollback after the loop.
                        if (_ParentGroup == null)
                        {
                            aComm.Print.Info("粘贴父级信息不存在");
                            _TaskResult = false;
                            return;
                        }

                        var _WhereList = new List<SqlWhere>();
                        var _Where1 = IDB.GetWhereIn(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aSelectUuids_pre);
                        _WhereList.Add(_Where1);

                        using var _Select = IDB.GetSelectCommand(aConn_pre, _WhereList, null, null, _SelectColumns);
                        using var _Update = IDB.GetUpdateCommand(aConn_pre, 0, _UpdateColumns);
                        using var _UpdateMine = BMine.GetUpdateCommand(aConn_pre, 0);
                        using var _UpdateSeniorHotspot = BSeniorHotspotGuide.GetUpdateCommand(aConn_pre, 0);
                        using var _UpdateBubbleGuide = BBubbleGuide.GetUpdateCommand(aConn_pre, 0);
                        using var _UpdateBubbleGuideMedia = GetUpdateBubbleGuideMediaCommand(aConn_pre, 0);
                        using var _UpdateBubbleGuideItem = BBubbleGuideItem.GetUpdateCommand(aConn_pre, 0);
                        using var _UpdateBubbleGuideItemMedia = BBubbleGuideItemMedia.GetUpdateCommand(aConn_pre, 0);
                        using var _UpdateModel3D = BModel3D.GetUpdateCommand(aConn_pre, 0);
                        using var _UpdateRoundVision = BRoundVision.GetUpdateCommand(aConn_pre, 0);
                        using var _UpdateRoundVisionThumbnail = BRoundVisionThumbnail.GetUpdateCommand(aConn_pre, 0);
                        using var _UpdateVideoPlayerGuide = GetUpdateVideoPlayerGuideCommand(aConn_pre, 0);
                        using var _UpdateAState = BAState.GetUpdateCommand(aConn_pre, 0);
                        using var _Reader = IDB.ExecuteReader(_Select);

                        if (_Reader != null)
                        {
                            while (_Reader.Read() == true)
                            {
                                if (aComm.IsCancel == true || _TaskResult == false) { return; }

                                // Batches update the counter concurrently, so it must be
                                // incremented atomically.
                                Interlocked.Increment(ref _TaskCurrentCount);
                                aComm.Print.Info(string.Format("正在执行第{0}项,共{1}项", _TaskCurrentCount, _TaskTotalCount));

                                var _Model = new MSeniorHotspotGuide();
                                ReaderToModel(_Reader, _Model, _SelectColumns);

                                // A row still tagged Add keeps that tag. Any other row becomes
                                // Update, and every row gets a new update time.
                                if (_Model.Tag != ETagType.Add)
                                {
                                    _Model.Tag = ETagType.Update;
                                }
                                _Model.LastUpdateTime = DateTime.Now;

                                IDB.SetParameter(_Update, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, _Model.UUID);
                                IDB.SetParameter(_Update, _Model, _UpdateColumns);
                                IDB.ExecuteNonQuery(_Update);

                                // Both the source and the target group are recorded, so names are
                                // checked on both sides of the move.
                                _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                _ParentDic[_NewGroupUUID] = _NewGroupUUID;
                                _TreeStatus.Add(EDataType.SeniorHotspotGuide, _Model.GroupUUID, _NewGroupUUID);
                                // Moves the item's grid cache entry from its old group to the new
                                // one.
                                _GridAgent.Update(EDataType.SeniorHotspotGuide, _Model.GroupUUID, _NewGroupUUID, _Model.UUID);

                                // With the CUT effect, the related records found through this
                                // item's UUID and aData.Guid are updated in place. These are the
                                // mine entry (moved under the target's root group), bubble guides
                                // and their items and media, 3D models, round visions and
                                // thumbnails, video player guides and states.
                                if (aData.EffectScheme == CopyEffect.CUT)
                                {
                                    BMine.UpdateByEnterprise(
                                        aKey.EnterpriseUUID, EDataType.SeniorHotspotGuide, _Model.UUID, _ParentGroup.RootGroupUUID, _UpdateMine);

                                    BSeniorHotspotGuide.UpdateBySeniorHotspot(
                                        aKey.EnterpriseUUID, _Model.UUID, aData.Guid, _UpdateSeniorHotspot);

                                    BBubbleGuide.UpdateBySeniorHotspot(
                                        aKey.EnterpriseUUID, EDataType.SeniorHotspotGuide, _Model.UUID, aData.Guid, _UpdateBubbleGuide);

                                    UpdateBubbleGuideMediaBySeniorHotspot(
                                        aKey.EnterpriseUUID, EDataType.SeniorHotspotGuide, _Model.UUID, aData.Guid, _UpdateBubbleGuideMedia);

                                    BBubbleGuideItem.UpdateBySeniorHotspot(
                                        aKey.EnterpriseUUID, _Model.UUID, aData.Guid, _UpdateBubbleGuideItem);

                                    BBubbleGuideItemMedia.UpdateBySeniorHotspot(
                                        aKey.EnterpriseUUID, _Model.UUID, aData.Guid, _UpdateBubbleGuideItemMedia);

                                    BModel3D.UpdateBySeniorHotspot(
                                        aKey.EnterpriseUUID, _Model.UUID, aData.Guid, _UpdateModel3D);

                                    BRoundVision.UpdateBySeniorHotspot(
                                        aKey.EnterpriseUUID, _Model.UUID, aData.Guid, _UpdateRoundVision);

                                    BRoundVisionThumbnail.UpdateBySeniorHotspot(
                                        aKey.EnterpriseUUID, _Model.UUID, aData.Guid, _UpdateRoundVisionThumbnail);

                                    UpdateVideoPlayerGuideBySeniorHotspot(
                                        aKey.EnterpriseUUID, _Model.UUID, aData.Guid, _UpdateVideoPlayerGuide);

                                    BAState.UpdateBySeniorHotspot(
                                        aKey.EnterpriseUUID, EDataType.SeniorHotspotGuide, _Model.UUID, aData.Guid, _UpdateAState);
                                }
                                else
                                {
                                    //克隆
                                    long _NewUUID = GuidFactory.GetGuid(aKey);
                                    var _InCopy = GetInCopyCommand(aConn_pre, _Model.UUID, _NewUUID, _ParentGroup.RootGroupUUID, _NewGroupUUID, aData.Guid);
                                    IDB.ExecuteNonQuery(_InCopy);

                                    _GridAgent.Add(EDataType.SeniorHotspotGuide, _NewGroupUUID, _NewUUID);
                                    _TreeStatus.Add(EDataType.SeniorHotspotGuide, _Model.GroupUUID);
                                }
                            }
                        }
                    })
                );
                }


                //重名校验
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                { RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList()); }


                if (aComm.IsCancel == true || _TaskResult == false)
                {
                    _DBHelper.Rollback();

                    return false;
                }

                _DBHelper.Commit();

                //更新缓存数据
                _GridAgent.Commit();
                //更新父级状态
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception _Exp)
            {
                _DBHelper.Rollback();

                App.Logging.LogContext.GetLogger().Print.Error(_Exp);

                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        //内部方法：用于本地复制粘贴
        private static bool LocalCopyPaste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel == true) { return false; }

                // Only UUID and Tag are read, because the copy command works from the source UUID.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName=  Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID , TableName=JW_SeniorHotspotGuide.TableName},
                    new SqlColumn { ColumnName=  Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag , TableName=JW_SeniorHotspotGuide.TableName},
                };

                var _ParentDic = new ConcurrentDictionary<long, long>();
                var _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;

                foreach (long _NewGroupUUID in aNewGroupUUIDList)
                {
                    if (_TaskResult == false || aComm.IsCancel == true) { break; }

                    var _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, _NewGroupUUID);

                    //根据大类
                    Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount),
                    new ParallelOptions() { MaxDegreeOfParallelism = 8 },
                    new Action<List<long>>((aSelectUuids_pre) =>
                    {
                        using var aConn_pre = _DBHelper.Conn;

                        if (aComm.IsCancel == true || _TaskResult == false) { return; }

                        if (_ParentGroup == null)
                        {
                            aComm.Print.Info("粘贴父级信息不存在");
                            _TaskResult = false;
                            return;
                        }

                        var _WhereList = new List<SqlWhere>();
                        var _Where1 = IDB.GetWhereIn(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aSelectUuids_pre);
                        _WhereList.Add(_Where1);

                        using var _Select = IDB.GetSelectCommand(aConn_pre, _WhereList, null, null, _SelectColumns);
                        using var _Reader = IDB.ExecuteReader(_Select);

                        if (_Reader != null)
                        {
                            while (_Reader.Read() == true)
                            {
                                if (aComm.IsCancel == true || _TaskResult == false) { return; }

                                Interlocked.Increment(ref _TaskCurrentCount);
                                aComm.Print.Info(string.Format("正在执行第{0}项,共{1}项", _TaskCurrentCount, _TaskTotalCount));

                                var _Model = new MSeniorHotspotGuide();
                                ReaderToModel(_Reader, _Model, _SelectColumns);

                                // Only target groups are recorded, because the source groups keep
                                // their rows unchanged.
                                _ParentDic[_NewGroupUUID] = _NewGroupUUID;

                                //克隆
                                long _NewUUID = GuidFactory.GetGuid(aKey);
                                // The copy takes the target's root group and the paste's
                                // aData.Guid along with the new UUID.
                                var _InCopy = BSeniorHotspotGuide.GetInCopyCommand(aConn_pre, _Model.UUID, _NewUUID, _ParentGroup.RootGroupUUID, _NewGroupUUID, aData.Guid);
                                IDB.ExecuteNonQuery(_InCopy);

                                // The state records of the source item are copied to the new UUID.
                                var _InCopyStateIndex = BAState.GetInCopyCommand(aConn_pre, EDataType.SeniorHotspotGuide, _Model.UUID, _NewUUID, aData.Guid);
                                IDB.ExecuteNonQuery(_InCopyStateIndex);

                                var _InCopyStateContent = BAState.GetInCopyCommand(aConn_pre, EDataType.SeniorHotspotGuide, _Model.UUID, _NewUUID, aData.Guid);
                                IDB.ExecuteNonQuery(_InCopyStateContent);

                                var _InCopyStateContentMedia = BAState.GetInCopyCommand(aConn_pre, EDataType.SeniorHotspotGuide, _Model.UUID, _NewUUID, aData.Guid);
                                IDB.ExecuteNonQuery(_InCopyStateContentMedia);

                                var _InCopyStateMedia = BAState.GetInCopyCommand(aConn_pre, EDataType.SeniorHotspotGuide, _Model.UUID, _NewUUID, aData.Guid);
                                IDB.ExecuteNonQuery(_InCopyStateMedia);

                                _GridAgent.Add(EDataType.SeniorHotspotGuide, _NewGroupUUID, _NewUUID);
                                _TreeStatus.Add(EDataType.SeniorHotspotGuide, _NewGroupUUID);
                            }
                        }
                    })
                );
                }


                //重名校验
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                { RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList()); }


                // As in the other paths, cancellation or a missing target group rolls back every
                // copy made in all target groups.
                if (aComm.IsCancel == true || _TaskResult == false)
                {
                    _DBHelper.Rollback();

                    return false;
                }

                _DBHelper.Commit();

                //更新缓存数据
                _GridAgent.Commit();
                //更新父级状态
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception _Exp)
            {
                _DBHelper.Rollback();

                App.Logging.LogContext.GetLogger().Print.Error(_Exp);

                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
    }
}

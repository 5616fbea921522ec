using Editor.BLL.Factory;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Pro.Common;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using System.Data;

namespace Editor.BLL.EditorDB
{

    public partial class BHighlight
    {

#if BHIGHLIGHT_ANNOTATION // copy, cut and error-reset over another product's highlight columns (Name, Label, Page, PageNumber, Text, Color, DateCreated) that JW_Highlight does not hold; nothing calls them
        public static void CopyCutSameDb(MGroup _ParentGroup, TaskCommand aComm, List<long> UUIDS, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, System.Collections.Concurrent.ConcurrentDictionary<long, long> _ParentDic, bool isCut, DBHelper _DBHelper)
        {
            // Cut and copy draw new UUIDs from different keys derived from aKey. This key is
            // disposed after the loop on the cancel path and on the success path.
            DBKey tempKey;
            if (isCut)
            {
                tempKey = BTreeEdit.CyoOriginalCopyKey(aKey);
            }
            else
            {
                tempKey = BTreeEdit.CyCopyKey(aKey);
            }
            int _TaskCurrentCount = 0;
            Int64 _TaskUuids = aComm.GetTaskKey();
            bool _TaskResult = true;
            // This is the denominator for progress reports, counted by CopyFilter over the same
            // UUIDs before any row is changed.
            int _TaskTotalCount = (int)MyTools.GetLongCount(highlight.GetCountSameDb(_DBHelper, (long aSubUUID) => CopyFilter.Contains(aSubUUID), UUIDS.ToArray(), aKey));
            // Only the listed columns are passed to ReaderToModel. The cut list and the copy
            // list carry the same columns, with JW_Highlight_UUID first.
            SqlColumn[] _SelectColumns = isCut ? MyTools.CopyItems<SqlColumn>(new SqlColumn[] {
                SqlColumn.JW_Highlight_UUID,SqlColumn.JW_Highlight_LocalStatus,SqlColumn.JW_Highlight_GroupUUID,SqlColumn.JW_Highlight_GroupID,SqlColumn.JW_Highlight_Name,SqlColumn.JW_Highlight_Label
                ,SqlColumn.JW_Highlight_Page,SqlColumn.JW_Highlight_PageNumber,SqlColumn.JW_Highlight_Text,SqlColumn.JW_Highlight_Color,SqlColumn.JW_Highlight_DateCreated,SqlColumn.JW_Highlight_LastUpdateTime
                ,SqlColumn.JW_Highlight_Tag,SqlColumn.JW_Highlight_PlanUUID,SqlColumn.JW_Highlight_PlanID}) 
            : new SqlColumn[] {
                SqlColumn.JW_Highlight_UUID,SqlColumn.JW_Highlight_LocalStatus,SqlColumn.JW_Highlight_GroupUUID,SqlColumn.JW_Highlight_GroupID,SqlColumn.JW_Highlight_Name,SqlColumn.JW_Highlight_Label
                ,SqlColumn.JW_Highlight_Page,SqlColumn.JW_Highlight_PageNumber,SqlColumn.JW_Highlight_Text,SqlColumn.JW_Highlight_Color,SqlColumn.JW_Highlight_DateCreated,SqlColumn.JW_Highlight_LastUpdateTime
                ,SqlColumn.JW_Highlight_Tag,SqlColumn.JW_Highlight_PlanUUID,SqlColumn.JW_Highlight_PlanID};
            // These are the only columns the update writes, so Name, Text, Page and Color are
            // never changed by this method.
            string[] _UpdateColumns = new string[] { "LocalStatus", "GroupUUID", "GroupID", "PlanUUID", "PlanID", "LastUpdateTime", "Tag", "PlanID" };
            // Partitioner.Create splits the index range into chunks of up to 8 positions, so 20
            // UUIDs give [0,8), [8,16) and [16,20), and each chunk is one parallel work item.
            // UUIDS must not be empty, because Partitioner.Create throws
            // ArgumentOutOfRangeException when the end is not greater than the start.
            Parallel.ForEach(Partitioner.Create(0, UUIDS.Count, 8), (aParme, loop) =>
            {
                try
                {
                    // _TaskResult is set false by any worker's catch. This check, repeated per
                    // batch and per row, lets one failure end every other worker within one row.
                    // loop.Stop keeps new chunks from starting.
                    if (!_TaskResult)
                    {
                        loop.Stop();
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        loop.Stop();
                        return;
                    }
                    // Item1 is the inclusive start and Item2 the exclusive end of this chunk's
                    // range within UUIDS.
                    List<long> taskUuid = UUIDS.MySubFrom(aParme.Item1, aParme.Item2);
                    // Each list returned is used as one UUID filter for a single select, so the
                    // commands below are built once per batch.
                    foreach (List<long> items in (highlight.GetMaxUuids(_DBHelper, taskUuid.ToArray())))
                    {
                        if (!_TaskResult)
                        {
                            loop.Stop();
                            return;
                        }
                        if (aComm.IsCancel)
                        {
                            loop.Stop();
                            return;
                        }
                        // The update and delete commands are prepared once per batch on the shared
                        // connection and re-bound for each row.
                        using (DbCommand selectCommand = highlight.GetSelectCommand(_DBHelper.Conn, _Where: new List<SqlWhere>() { highlight.GetWhereContain(ESqlConnectionSign.And, "UUID", items) }, _SelectColumns: _SelectColumns))
                        {
                            using (DbCommand updateCommand = highlight.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                            {
                                using (DbCommand deleteCommand = highlight.GetDeleteCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader aDr = highlight.ExecuteReader(selectCommand))
                                    {
                                        // A null reader skips the batch without counting progress
                                        // or setting a failure.
                                        if (aDr != null)
                                        {
                                            while (aDr.Read())
                                            {
                                                if (!_TaskResult)
                                                {
                                                    loop.Stop();
                                                    return;
                                                }
                                                if (aComm.IsCancel)
                                                {
                                                    loop.Stop();
                                                    return;
                                                }
                                                MHighlight model = new MHighlight();
                                                ReaderToModel(aDr, model, _SelectColumns);
                                                if (isCut)
                                                {
                                                    long UUID = GuidFactory.GetGuid(tempKey);
                                                    //复制/剪切阶段不能更改剪切的文件 ，如果在复制剪切阶段修改了剪切的文件，
                                                    //修改时的 修改，一个会被修正为文件守约 冲突 ，这里都需要标记一个他原始的值，这样才能修改冲突
                                                    highlight.ExecuteNonQuery(highlight.GetDeleteReAddCommand(_DBHelper.Conn, model.UUID, model.PlanUUID, model.PlanID, model.GroupUUID, model.GroupID, UUID));
                                                    //其次修改现有文件的文件夹
                                                    model.GroupUUID = _ParentGroup.UUID;
                                                    // The model is repointed to the target folder before
                                                    // the update so the bound GroupUUID, GroupID,
                                                    // PlanUUID and PlanID move the row. Because of this,
                                                    // _TreeStatus.Add and _ParentDic below record the
                                                    // target folder, not the source.
                                                    model.GroupID = _ParentGroup.ID;
                                                    model.PlanUUID = _ParentGroup.PlanUUID;
                                                    model.PlanID = _ParentGroup.PlanID;
                                                    
                                                    // A row already tagged Deleted is removed from both
                                                    // the grid index and the table instead of being
                                                    // updated.
                                                    if (model.Tag == ETagType.Delete)
                                                    {
                                                        //如果原始文件本来就是删除的，那么就直接彻底删除
                                                        _GridAgent.Delete(EDataType.Highlight, model.UUID);
                                                        highlight.SetParameter(deleteCommand, "UUID", model.UUID);
                                                        highlight.ExecuteNonQuery(deleteCommand);
                                                    }
                                                    else
                                                    {
                                                        // Tag Update marks the row as locally changed, and
                                                        // the local-time stamp is written with it through
                                                        // _UpdateColumns.
                                                        model.Tag = ETagType.Update;
                                                        model.LastUpdateTime = DateTime.Now;
                                                        highlight.SetParameter(updateCommand, "UUID", model.UUID);
                                                        highlight.SetParameter(updateCommand, model, _UpdateColumns);
                                                        highlight.ExecuteNonQuery(updateCommand);
                                                    }

                                                    //添加修改快捷标记，修改树形状态
                                                    _TreeStatus.Add(EDataType.Highlight, model.GroupUUID);
                                                    // Key and value are always equal here, so the
                                                    // dictionary works as a concurrent set. A folder hit
                                                    // by many rows is reconciled only once after the
                                                    // loop.
                                                    _ParentDic[model.GroupUUID] = model.GroupUUID;

                                                }
                                                else
                                                {
                                                    long UUID = GuidFactory.GetGuid(tempKey);
                                                    //复制/剪切阶段不能更改剪切的文件，所以复制一份 所以需要赋值他的来源 如果是剪切，肯定担心原始文件有可能被修改 所以这边需要双重防备，保证粘贴的文件安全
                                                    highlight.ExecuteNonQuery(highlight.GetDeleteReAddCommand(_DBHelper.Conn, model.UUID, model.PlanUUID, model.PlanID, model.GroupUUID, model.GroupID, UUID));
                                                    //复制的粘贴到当前文件夹
                                                    _GridAgent.Add(EDataType.Highlight, model.GroupUUID, UUID);

                                                    if (model.Tag == ETagType.Delete)
                                                    {
                                                        //如果原始文件本来就是删除的，那么就直接彻底删除
                                                        _GridAgent.Delete(EDataType.Highlight, model.UUID);
                                                        highlight.SetParameter(deleteCommand, "UUID", model.UUID);
                                                        highlight.ExecuteNonQuery(deleteCommand);
                                                    }
                                                    else
                                                    {
                                                        model.Tag = ETagType.Update;
                                                        model.LastUpdateTime = DateTime.Now;
                                                        highlight.SetParameter(updateCommand, "UUID", model.UUID);
                                                        highlight.SetParameter(updateCommand, model, _UpdateColumns);
                                                        highlight.ExecuteNonQuery(updateCommand);
                                                    };
                                                    _TreeStatus.Add(EDataType.Highlight, model.GroupUUID);
                                                    _ParentDic[model.GroupUUID] = model.GroupUUID;
                                                };

                                                //进度加1
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            };
                                        };
                                    };
                                };
                            };
                        };

                    };

                }
                catch (Exception ex)
                {

                    //报错直接返回上一层
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    // Only this flag is shared, and the exception itself is only logged. Other
                    // workers stop at their next check, and after the loop the caller gets a
                    // generic "Copy Fail ! " exception rather than the original one.
                    _TaskResult = false;
                };


            });

            //任务被取消，也需要推出
            if (aComm.IsCancel)
            {
                tempKey.Dispose();
                return;
            };
            //复制失败 也需要推出
            if (!_TaskResult) { throw new Exception(string.Concat("Copy Fail ! ")); };


            //复制完成后，协调目标目录所有的子目录编辑状态
            foreach (var item in _ParentDic.Values)
            {
                _TreeStatus.UpdateChildren(EDataType.Highlight, item, aKey);
            };
            tempKey.Dispose();


        }
        /// <summary>
        /// Each new record gets a UUID from aKey and is created in _ParentGroup through
        /// GetCopyCommand. A cut then deletes or re-marks the source row, while a copy leaves it
        /// untouched. Copy reads every column, and cut reads the listed ones.
        /// </summary>
        public static void CopyCutOtherDb(MGroup _ParentGroup, TaskCommand aComm, List<long> UUIDS, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, System.Collections.Concurrent.ConcurrentDictionary<long, long> _ParentDic, bool isCut, DBHelper _DBHelper)
        {

            int _TaskCurrentCount = 0;
            Int64 _TaskUuids = aComm.GetTaskKey();
            bool _TaskResult = true;
            int _TaskTotalCount = (int)MyTools.GetLongCount(highlight.GetCountSameDb(_DBHelper, (long aSubUUID) => CopyFilter.Contains(aSubUUID), UUIDS.ToArray(), aKey));
            SqlColumn[] _SelectColumns = isCut ? MyTools.CopyItems<SqlColumn>(new SqlColumn[] {
                SqlColumn.JW_Highlight_UUID,SqlColumn.JW_Highlight_LocalStatus,SqlColumn.JW_Highlight_GroupUUID,SqlColumn.JW_Highlight_GroupID,SqlColumn.JW_Highlight_Name,SqlColumn.JW_Highlight_Label
                ,SqlColumn.JW_Highlight_Page,SqlColumn.JW_Highlight_PageNumber,SqlColumn.JW_Highlight_Text,SqlColumn.JW_Highlight_Color,SqlColumn.JW_Highlight_DateCreated,SqlColumn.JW_Highlight_LastUpdateTime
                ,SqlColumn.JW_Highlight_Tag,SqlColumn.JW_Highlight_PlanUUID,SqlColumn.JW_Highlight_PlanID})
            : new SqlColumn[] { SqlColumn.All };
            string[] _UpdateColumns = new string[] { "LocalStatus", "GroupUUID", "GroupID", "PlanUUID", "PlanID", "LastUpdateTime", "Tag", "PlanID" };
            //执行事务
            Parallel.ForEach(highlight.GetMaxUuids(_DBHelper, UUIDS.ToArray()), (taskUuid) =>
            {



                #region  核心
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    using (DbCommand selectCommand = highlight.GetSelectCommand(_DBHelper.Conn, _Where: new List<SqlWhere>() { highlight.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid) }, _SelectColumns: _SelectColumns))
                    {
                        using (DbCommand updateCommand = highlight.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand deleteCommand = highlight.GetDeleteCommand(_DBHelper.Conn, 0))
                            {

                                using (DbDataReader aDr = highlight.ExecuteReader(selectCommand))
                                {
                                    if (aDr != null)
                                    {
                                        while (aDr.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MHighlight model = new MHighlight();
                                            ReaderToModel(aDr, model, _SelectColumns);
                                            if (isCut)
                                            {
                                                long UUID = GuidFactory.GetGuid(aKey);
                                                // The copy takes its plan and group from
                                                // _ParentGroup and its identity from the fresh UUID,
                                                // so it never shares the source UUID.
                                                highlight.ExecuteNonQuery(highlight.GetCopyCommand(_DBHelper.Conn, model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, UUID));
                                                _GridAgent.Add(EDataType.Highlight, _ParentGroup.UUID, UUID);


                                                //添加修改快捷标记，修改树形状态
                                                _TreeStatus.Add(EDataType.Highlight, _ParentGroup.UUID);
                                                _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                                // In the cut branch the model keeps its source
                                                // group. The update below therefore re-marks the
                                                // source row in place, and the delete removes it
                                                // outright when it is already tagged Deleted.
                                                if (model.Tag == ETagType.Delete)
                                                {
                                                    //如果原始文件本来就是删除的，那么就直接彻底删除
                                                    _GridAgent.Delete(EDataType.Highlight, model.UUID);
                                                    highlight.SetParameter(deleteCommand, "UUID", model.UUID);
                                                    highlight.ExecuteNonQuery(deleteCommand);
                                                }
                                                else
                                                {
                                                    model.Tag = ETagType.Update;
                                                    model.LastUpdateTime = DateTime.Now;

                                                    highlight.SetParameter(updateCommand, "UUID", model.UUID);
                                                    highlight.SetParameter(updateCommand, model, _UpdateColumns);
                                                    highlight.ExecuteNonQuery(updateCommand);
                                                }
                                                _TreeStatus.Add(EDataType.Highlight, model.GroupUUID);
                                                _ParentDic[model.GroupUUID] = model.GroupUUID;
                                            }
                                            else
                                            {
                                                long UUID = GuidFactory.GetGuid(aKey);
                                                highlight.ExecuteNonQuery(highlight.GetCopyCommand(_DBHelper.Conn, model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, UUID));
                                                _GridAgent.Add(EDataType.Highlight, _ParentGroup.UUID, UUID);

                                                //添加修改快捷标记，修改树形状态
                                                _TreeStatus.Add(EDataType.Highlight, _ParentGroup.UUID);
                                                // A copy only touches the target folder, so only
                                                // that folder is queued for UpdateChildren.
                                                _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                            };
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);


                                        }
                                        ;
                                    }
                                    ;
                                };
                            };
                        };
                    }
                    ;
                }
                catch (Exception ex)
                {

                    //报错直接返回上一层
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
                ;
                #endregion
            });
            //任务被取消，也需要推出
            if (aComm.IsCancel)
            {
                return;
            };
            //复制失败 也需要推出
            if (!_TaskResult) { throw new Exception(string.Concat("Copy Fail ! ")); };

            //复制完成后，协调目标目录所有的子目录编辑状态
            foreach (var item in _ParentDic.Values)
            {
                _TreeStatus.UpdateChildren(EDataType.Highlight, item, aKey);
            };

        }
#endif

        /// <summary>
        /// 剪贴板的复制工作
        /// </summary>
        /// <param name="_ParentGroup"></param>
        /// <param name="aComm"></param>
        /// <param name="UUIDS"></param>
        /// <param name="aKey"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        public static void CopyOtherDb(DBHelper _SourceDBHelper, DBHelper _TargetDBHelper, MGroup _ParentGroup, TaskCommand aComm, List<long> UUIDS, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
        {

            int _TaskCurrentCount = 0;
            Int64 _TaskUuids = aComm.GetTaskKey();
            bool _TaskResult = true;
            int _TaskTotalCount = (int)MyTools.GetLongCount(highlight.GetCountSameDb(_SourceDBHelper, (long aSubUUID) => CopyFilter.Contains(aSubUUID), UUIDS.ToArray(), aKey));
            //执行事务
            Parallel.ForEach(highlight.GetMaxUuids(_SourceDBHelper, UUIDS.ToArray()), (taskUuid) =>
            {

                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    // A null column list makes ReaderToModel fill the model from every selected
                    // column.
                    using (DbCommand selectCommand = highlight.GetSelectCommand(_SourceDBHelper.Conn, new List<SqlWhere>() { highlight.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid) }, null, null, null))
                    {
                        // The select runs on the source connection and the insert on the target
                        // connection. Both commands live for one batch.
                        using (DbCommand AddCommand = highlight.GetInsertCommand(_TargetDBHelper.Conn))
                        {
                            using (DbDataReader aDr = highlight.ExecuteReader(selectCommand))
                            {
                                if (aDr != null)
                                {
                                    while (aDr.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MHighlight model = new MHighlight();
                                        ReaderToModel(aDr, model, null);
                                        model.GroupID = _ParentGroup.ID;
                                        model.GroupUUID = _ParentGroup.UUID;
                                        model.PlanID = _ParentGroup.PlanID;
                                        model.PlanUUID = _ParentGroup.PlanUUID;
                                        // SetAddDefault also appends "|UUID" to LocalStatus.
                                        // Saving the value here and restoring it after the call
                                        // keeps the source LocalStatus, so only the new UUID takes
                                        // effect: "A" would become "A|UUID" and is put back to
                                        // "A".
                                        string temp = model.LocalStatus;
                                        SetAddDefault(aKey, model);
                                        model.LocalStatus = temp;

                                        highlight.SetParameter(AddCommand, model);
                                        highlight.ExecuteNonQuery(AddCommand);
                                        // model.UUID here is the new UUID set by SetAddDefault,
                                        // not the source UUID.
                                        _GridAgent.Add(EDataType.Highlight, model.GroupUUID, model.UUID);
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    }
                                }
                            }
                        }
                    };

                }
                catch (Exception ex)
                {

                    //报错直接返回上一层
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });
            // Failure raises its own message here, and cancellation is not checked first, so a
            // cancelled run that also failed still throws.
            if (!_TaskResult) { throw new Exception(string.Concat("制作副本失败")); };

        }

#if BHIGHLIGHT_ANNOTATION // copy, cut and error-reset over another product's highlight columns (Name, Label, Page, PageNumber, Text, Color, DateCreated) that JW_Highlight does not hold; nothing calls them
        /// <summary>
        /// CS模式重制亮点 采集端使用
        /// </summary>
        /// <param name="errorUUIDS"></param>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_DBHelper"></param>
        public static void ResetErrorData(List<long> errorUUIDS, TaskCommand aComm, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, DBHelper _DBHelper)
        {
            int _TaskCurrentCount = 0;
            Int64 _TaskUuids = aComm.GetTaskKey();
            bool _TaskResult = true;
            int _TaskTotalCount = (int)MyTools.GetLongCount(highlight.GetCountSameDb(_DBHelper, (long aSubUUID) => CopyFilter.Contains(aSubUUID), errorUUIDS.ToArray(), aKey));
            SqlColumn[] _SelectColumns = new SqlColumn[] { SqlColumn.JW_Highlight_UUID,SqlColumn.JW_Highlight_LocalStatus,SqlColumn.JW_Highlight_GroupUUID,SqlColumn.JW_Highlight_GroupID,SqlColumn.JW_Highlight_Name,SqlColumn.JW_Highlight_Label
                ,SqlColumn.JW_Highlight_Page,SqlColumn.JW_Highlight_PageNumber,SqlColumn.JW_Highlight_Text,SqlColumn.JW_Highlight_Color,SqlColumn.JW_Highlight_DateCreated,SqlColumn.JW_Highlight_LastUpdateTime
                ,SqlColumn.JW_Highlight_Tag,SqlColumn.JW_Highlight_PlanUUID,SqlColumn.JW_Highlight_PlanID};
            // Unlike the other methods, this list includes UUID. Because model.UUID is unchanged,
            // that column is rewritten with its current value.
            string[] _UpdateColumns = new string[] { "LocalStatus", "GroupUUID", "GroupID", "PlanUUID", "PlanID", "LastUpdateTime", "Tag", "UUID" };
            //执行事务
            Parallel.ForEach(highlight.GetMaxUuids(_DBHelper, errorUUIDS.ToArray()), (taskUuid) =>
            {

                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    using (DbCommand selectCommand = highlight.GetSelectCommand(_DBHelper.Conn, _Where: new List<SqlWhere>() { highlight.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid) }, _SelectColumns: _SelectColumns))
                    {
                        using (DbCommand updateCommand = highlight.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand deleteCommand = highlight.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader aDr = highlight.ExecuteReader(selectCommand))
                                {
                                    if (aDr != null)
                                    {
                                        while (aDr.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MHighlight model = new MHighlight();
                                            ReaderToModel(aDr, model, _SelectColumns);
                                            //生成新数据,作废原始数据 
                                            long UUID = GuidFactory.GetGuid(aKey);
                                            DbCommand reAddDbCommand = highlight.GetDeleteReAddCommand(_DBHelper.Conn, model.UUID, model.PlanUUID, model.PlanID, model.GroupUUID, model.GroupID, UUID);
                                            highlight.ExecuteNonQuery(reAddDbCommand);
                                            //添加数据快捷标记
                                            _GridAgent.Add(EDataType.Highlight, model.GroupUUID, UUID);
                                            if (model.Tag == ETagType.Delete)
                                            {
                                                //如果原始文件本来就是删除的，那么就直接彻底清除
                                                _GridAgent.Delete(EDataType.Highlight, model.UUID);
                                                highlight.SetParameter(deleteCommand, "UUID", model.UUID);
                                                highlight.ExecuteNonQuery(deleteCommand);
                                            }
                                            else
                                            {
                                                //如果原始文件要提交给服务器，那么须在修改状态下冲突旧数据、
                                                model.Tag = ETagType.Update;
                                                model.LastUpdateTime = DateTime.Now;
                                                highlight.SetParameter(updateCommand, "UUID", model.UUID);
                                                highlight.SetParameter(updateCommand, model, _UpdateColumns);
                                                highlight.ExecuteNonQuery(updateCommand);
                                            }

                                            _TreeStatus.Add(EDataType.Highlight, model.GroupUUID);

                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        }
                                    }
                                }
                            }
                        }
                    };

                }
                catch (Exception ex)
                {

                    //报错直接返回上一层
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });
            //任务被取消，也需要推出
            if (aComm.IsCancel)
            {
                return;
            };
            //复制失败 也需要推出
            if (!_TaskResult) { throw new Exception(string.Concat("Copy Fail ! ")); };


        }

        /// <summary>
        /// 逻辑模式重制亮点
        /// </summary>
        /// <param name="errorUUIDS"></param>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_DBHelper"></param>
        public static void ResetErrorDataLogic(List<long> errorUUIDS, TaskCommand aComm, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, DBHelper _DBHelper, ConcurrentDictionary<long, long> _ParentDic)
        {
            int _TaskCurrentCount = 0;
            Int64 _TaskUuids = aComm.GetTaskKey();
            bool _TaskResult = true;
            int _TaskTotalCount = (int)MyTools.GetLongCount(highlight.GetCountSameDb(_DBHelper, (long aSubUUID) => CopyFilter.Contains(aSubUUID), errorUUIDS.ToArray(), aKey));
            SqlColumn[] _SelectColumns = new SqlColumn[] { SqlColumn.JW_Highlight_UUID,SqlColumn.JW_Highlight_LocalStatus,SqlColumn.JW_Highlight_GroupUUID,SqlColumn.JW_Highlight_GroupID,SqlColumn.JW_Highlight_Name,SqlColumn.JW_Highlight_Label
                ,SqlColumn.JW_Highlight_Page,SqlColumn.JW_Highlight_PageNumber,SqlColumn.JW_Highlight_Text,SqlColumn.JW_Highlight_Color,SqlColumn.JW_Highlight_DateCreated,SqlColumn.JW_Highlight_LastUpdateTime
                ,SqlColumn.JW_Highlight_Tag,SqlColumn.JW_Highlight_PlanUUID,SqlColumn.JW_Highlight_PlanID};
            string[] _UpdateColumns = new string[] { "LocalStatus", "GroupUUID", "GroupID", "PlanUUID", "PlanID", "LastUpdateTime", "Tag", "PlanID" };
            //执行事务
            //开始储存 
            Parallel.ForEach(highlight.GetMaxUuids(_DBHelper, errorUUIDS.ToArray()), (taskUuid) =>
            {

                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    using (DbCommand selectCommand = highlight.GetSelectCommand(_DBHelper.Conn, _Where: new List<SqlWhere>() { highlight.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid) }, _SelectColumns: _SelectColumns))
                    {
                        using (DbCommand updateCommand = highlight.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand deleteCommand = highlight.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader aDr = highlight.ExecuteReader(selectCommand))
                                {
                                    if (aDr != null)
                                    {
                                        while (aDr.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MHighlight model = new MHighlight();
                                            ReaderToModel(aDr, model, _SelectColumns);
                                            if (model.Tag == ETagType.Delete)
                                            {
                                                //如果原始文件本来就是删除的，那么就直接彻底清除
                                                _GridAgent.Delete(EDataType.Highlight, model.UUID);
                                                highlight.SetParameter(deleteCommand, "UUID", model.UUID);
                                                highlight.ExecuteNonQuery(deleteCommand);
                                            }
                                            else
                                            {
                                                //如果原始文件要提交给服务器，那么须在修改状态下冲突旧数据、
                                                model.Tag = ETagType.Update;
                                                model.LastUpdateTime = DateTime.Now;
                                                highlight.SetParameter(updateCommand, "UUID", model.UUID);
                                                highlight.SetParameter(updateCommand, model, _UpdateColumns);
                                                highlight.ExecuteNonQuery(updateCommand);
                                            }

                                            // The folder is recorded whether the row was deleted
                                            // or updated, so the caller reconciles every folder
                                            // that lost or changed a row.
                                            _ParentDic[model.GroupUUID] = model.GroupUUID;
                                            _TreeStatus.Add(EDataType.Highlight, model.GroupUUID);

                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        }
                                    }
                                }
                            }
                        }
                    };

                }
                catch (Exception ex)
                {

                    //报错直接返回上一层
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });
            //任务被取消，也需要推出
            if (aComm.IsCancel)
            {
                return;
            };
            //复制失败 也需要推出
            if (!_TaskResult) { throw new Exception(string.Concat("Copy Fail ! ")); };


        }
#endif


        /// <summary>
        /// Prepares a model for insertion as a new row. It tags LocalStatus and replaces the UUID
        /// with a fresh one drawn from aKey.
        /// </summary>
        public static void SetAddDefault(DBKey aKey, MHighlight model)
        {
            // string.Concat treats null as empty, so a null LocalStatus becomes "|UUID" and "X"
            // becomes "X|UUID".
            model.LocalStatus = string.Concat(model.LocalStatus, "|UUID");
            model.UUID = GuidFactory.GetGuid(aKey);

        }

    }

}

/*
 * Worker objects that each take one batch of guide UUIDs, select those rows and act on them row by
 * row: removing them or tagging them deleted, re-adding them under new keys, copying them into a
 * parent group, or importing them from a source database into a target one. Each worker gets its
 * connection, key generator, grid and tree trackers, column lists and progress counters from a
 * context object, and records its changes in the grid tracker, the tree status and, where it has
 * one, the parent dictionary. The _TaskResult flag in that context is checked before the query and
 * again before each row, and any exception sets it to false, so a failure or a cancel stops the
 * current batch and every later batch that reads the same flag. Progress goes through a counter
 * passed by reference and is reported against the total after each row. EditGuidesScope only
 * declares its fields here.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 外部参照
    /// </summary>
    public partial class BGuides
    {
        #region 业务专用
        #region 【状态管理】
        /// <summary>
        /// 物理删除
        /// </summary>
        private sealed partial class DeleteContext
        {
            /// <summary>
            /// 物理删除
            /// </summary>
            /// <param name="taskUuid">唯一码集合</param>
            internal void ProcessGuides(List<long> taskUuid)
            {
                // Every step below, from building the filter to the last row, is inside this try,
                // so an exception anywhere is logged and turns _TaskResult false instead of
                // leaving the method; rows already removed or tagged before the failure stay that
                // way.
                try
                {
                    //多线程多个任务同时使用数据库会造成 "System.InvalidOperationException 系统找不到指定的路径";所有多个任务必须等一个任务走完才能走另一个任务，因此任务内部需要增加安全逻辑
                    if (_TaskResult == false)
                    {
                        // A false flag means an earlier batch using this state has already failed,
                        // so this batch does no database work at all.
                        return;
                    }
                    // A cancel requested before this batch starts also skips the query entirely,
                    // and the progress counter is not advanced for these UUIDs.
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    // The filter is a single condition: UUID is in the taskUuid list. For example,
                    // taskUuid {11, 12, 13} selects at most those three rows.
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    // The And sign only matters for how this condition joins others; here it is
                    // the only entry in the list.
                    SqlWhere sqlWhere = guideDal.GetWhereContain(ESqlConnectionSign.And, nameof(MGuides.UUID), taskUuid);
                    wheres.Add(sqlWhere);
                    //获取查询指令
                    using (DbCommand selectComm = guideDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns))
                    {
                        //获取更新指令
                        using (DbCommand updateComm = guideDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            // The update and delete commands are built once with 0 as the UUID
                            // placeholder and reused for every row; each row writes its own UUID
                            // into them through SetParameter before they run.
                            using (DbCommand delComm = guideDal.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                // The reader stays open while the update and delete commands run
                                // on the same connection, so each row is changed while the
                                // selection is still being read.
                                using (DbDataReader reader = guideDal.ExecuteReader(selectComm))
                                {
                                    // A null reader means nothing is processed: no row is changed
                                    // and the progress counter stays where it was.
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // These checks repeat before each row, so a failure or
                                            // cancel seen mid-batch stops it there; rows handled
                                            // before that point keep their changes.
                                            if (_TaskResult == false)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            //读取旧数据
                                            MGuides aData = new MGuides();
                                            // The model is filled from the columns in
                                            // _SelectColumns, and the code below reads Tag, UUID
                                            // and GroupUUID from it.
                                            BGuides.ReaderToModel(reader, aData, _SelectColumns);

                                            //确定是否需要删除
                                            if (aData.Tag == ETagType.Add)
                                            {
                                                //删除表格状态
                                                _GridAgent.Delete(EDataType.Guides, aData.UUID);

                                                //执行命令
                                                guideDal.SetParameter(delComm, nameof(MGuides.UUID), aData.UUID);
                                                // Only rows still tagged Add are removed physically,
                                                // together with their grid entry; any other tag
                                                // takes the else branch and the row is kept but
                                                // tagged Delete.
                                                guideDal.ExecuteNonQuery(delComm);
                                            }
                                            else
                                            {
                                                //应用新数据
                                                aData.Tag = ETagType.Delete;
                                                // The update time is local time taken per row, so
                                                // rows in one batch can carry slightly different
                                                // times.
                                                aData.LastUpdateTime = DateTime.Now;

                                                //执行命令
                                                guideDal.SetParameter(updateComm, nameof(MGuides.UUID), aData.UUID);
                                                // The UUID parameter picks the target row and the
                                                // model then supplies the values of _UpdateColumns
                                                // only, which are expected to include Tag and
                                                // LastUpdateTime set just above.
                                                guideDal.SetParameter(updateComm, aData, _UpdateColumns);
                                                guideDal.ExecuteNonQuery(updateComm);
                                            }

                                            //提醒父节点进行外部编辑了
                                            _ParentDic[aData.GroupUUID] = aData.GroupUUID;
                                            //设置树编辑状态
                                            _TreeStatus.Add(EDataType.Guides, aData.GroupUUID);

                                            //进度条推进
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            // The counter is raised before the report, so after
                                            // the third row of a ten-row job the call reports 3 of
                                            // 10.
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        };
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is only logged here; the caller learns of the failure through
                    // _TaskResult, not through a thrown exception.
                    LogContext.GetLogger().Print.Error(ex);
                    // Setting the flag stops the rest of this batch and, through the checks at the
                    // top, every later batch that reads this flag.
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 回收站重新激活
        /// </summary>
        private sealed class DeleteReAddContext
        {
            /// <summary>
            /// 线程逻辑命令
            /// </summary>
            public TaskCommand aComm;
            /// <summary>
            /// 数据库管理者
            /// </summary>
            public DBHelper _DBHelper;
            /// <summary>
            /// 原数据库主键生成-由于同一批使用同样的键生成值一般一样，因此需要另行生成键，因此做出了这样的设置来避免数据重复
            /// </summary>
            public DBKey aKey;
            /// <summary>
            /// 网格管理者
            /// </summary>
            public GridIndexFactory _GridAgent;
            /// <summary>
            /// 树更改状态管理
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// 任务专属结果；每个任务独享一个BOOL，为true才执行任务，为false都不执行
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// 查询的列
            /// </summary>
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// 更新的列
            /// </summary>
            public string[] _UpdateColumns;
            /// <summary>
            /// 任务当前数量
            /// </summary>
            public int _TaskCurrentCount;
            /// <summary>
            /// 任务总量
            /// </summary>
            public int _TaskTotalCount;

            /// <summary>
            /// 回收站重新激活
            /// </summary>
            /// <param name="taskUuid">唯一码集合</param>
            internal void ReAddGuidesTask(List<long> taskUuid)
            {
                // The same try covers building the commands and every row, so any failure is
                // logged and recorded in _TaskResult instead of propagating.
                try
                {
                    //多线程多个任务同时使用数据库会造成 "System.InvalidOperationException 系统找不到指定的路径";所有多个任务必须等一个任务走完才能走另一个任务，因此任务内部需要增加安全逻辑
                    if (_TaskResult == false)
                    {
                        // A false flag from an earlier failed batch makes this batch skip all
                        // database work.
                        return;
                    }
                    // A cancel requested before the batch starts skips the query, and no progress
                    // is reported for these UUIDs.
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    // The rows to revive are selected by one condition, UUID in taskUuid.
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere sqlWhere = guideDal.GetWhereContain(ESqlConnectionSign.And, nameof(MGuides.UUID), taskUuid);
                    wheres.Add(sqlWhere);
                    //获取查询指令
                    using (DbCommand selectComm = guideDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns))
                    {
                        //获取更新指令
                        using (DbCommand updateComm = guideDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            // The delete and update commands are prepared once with UUID 0 and
                            // retargeted per row; the insert command below is instead built anew
                            // for each row.
                            using (DbCommand delComm = guideDal.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                // Rows are read one at a time while insert, update and delete
                                // commands run on the same connection.
                                using (DbDataReader reader = guideDal.ExecuteReader(selectComm))
                                {
                                    if (reader != null)
                                    {
                                        // Each loop pass turns one original row into a new row
                                        // plus a removed or Delete-tagged original.
                                        while (reader.Read())
                                        {
                                            // Checked per row, so a failure or cancel stops the
                                            // batch between rows; rows already revived stay
                                            // revived.
                                            if (_TaskResult == false)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            //读取旧数据
                                            MGuides aData = new MGuides();
                                            // Only the columns in _SelectColumns are read; the
                                            // insert below needs the UUID, plan and group values
                                            // from them.
                                            BGuides.ReaderToModel(reader, aData, _SelectColumns);

                                            //生成新键
                                            long newUUID = GuidFactory.GetGuid(aKey);

                                            //生成新数据-为的是重新激活的应该彻底是一套新数据，因此所有关联物理外键都需要更新-物理主键都需要更新，才能避免重复
                                            DbCommand insertComm = guideDal.GetDeleteReAddCommand(_DBHelper.Conn, aData.UUID, aData.PlanUUID, aData.PlanID, aData.GroupUUID, aData.GroupID, newUUID);
                                            // The new row is built from the original UUID with the
                                            // original plan and group values and the new key, so
                                            // it stays in the same group. For example, row 500 in
                                            // group 7 yields a new row under group 7 with newUUID,
                                            // after which row 500 itself is removed or tagged
                                            // Delete below.
                                            guideDal.ExecuteNonQuery(insertComm);

                                            //表格管理-设置已经添加过了
                                            _GridAgent.Add(EDataType.Guides, aData.GroupUUID, newUUID);

                                            //执行命令-重新激活的回收站数据不再是回收站数据了，因此原来的不需要恢复了，因此直接删除掉原来的回收站对象就行了。
                                            if (aData.Tag == ETagType.Add)
                                            {
                                                //删除表格状态
                                                _GridAgent.Delete(EDataType.Guides, aData.UUID);

                                                //执行命令
                                                guideDal.SetParameter(delComm, nameof(MGuides.UUID), aData.UUID);
                                                // An original still tagged Add is removed outright
                                                // with its grid entry; the revived copy added to the
                                                // grid above keeps its own entry under newUUID.
                                                guideDal.ExecuteNonQuery(delComm);
                                            }
                                            else
                                            {
                                                //应用新数据
                                                aData.Tag = ETagType.Delete;
                                                // Any other original is kept but tagged Delete with
                                                // a fresh local time, while the new row carries the
                                                // data forward.
                                                aData.LastUpdateTime = DateTime.Now;

                                                //执行命令
                                                guideDal.SetParameter(updateComm, nameof(MGuides.UUID), aData.UUID);
                                                guideDal.SetParameter(updateComm, aData, _UpdateColumns);
                                                // The UUID parameter targets the original row and
                                                // only _UpdateColumns are written from the model.
                                                guideDal.ExecuteNonQuery(updateComm);
                                            }

                                            //设置树编辑状态
                                            _TreeStatus.Add(EDataType.Guides, aData.GroupUUID);
                                            //线程进度条显示
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            // One step of progress per revived row, reported as
                                            // current against total.
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        };
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
        #endregion

        #region 【外部引用】
        /// <summary>
        /// 复制指定数据-共用参数
        /// </summary>
        private sealed class PasteContext
        {
            /// <summary>
            /// 线程逻辑命令
            /// </summary>
            public TaskCommand aComm;
            /// <summary>
            /// 数据库管理者
            /// </summary>
            public DBHelper _DBHelper;
            /// <summary>
            /// 原数据库主键生成-由于同一批使用同样的键生成值一般一样，因此需要另行生成键，因此做出了这样的设置来避免数据重复
            /// </summary>
            public DBKey aKey;
            /// <summary>
            /// 网格管理者
            /// </summary>
            public GridIndexFactory _GridAgent;
            /// <summary>
            /// 树更改状态管理
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// 任务专属结果；每个任务独享一个BOOL，为true才执行任务，为false都不执行
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// 查询的列
            /// </summary>
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// 更新的列
            /// </summary>
            public string[] _UpdateColumns;
            /// <summary>
            /// 键为被继承者UUID 值为继承者UUID
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            /// <summary>
            /// 任务当前数量
            /// </summary>
            public int _TaskCurrentCount;
            /// <summary>
            /// 任务总量
            /// </summary>
            public int _TaskTotalCount;
        }

        /// <summary>
        /// 复制指定数据
        /// </summary>
        private sealed class CopyAndTagGuidesScope
        {
            /// <summary>
            /// 父分组
            /// </summary>
            public MGroup _ParentGroup;
            /// <summary>
            /// 共用参数
            /// </summary>
            public PasteContext ReAddContext;

            /// <summary>
            /// 复制指定数据
            /// </summary>
            /// <param name="taskUuid">唯一码集合</param>
            internal void CopyAndTagGuides(List<long> taskUuid)
            {
                // Building the commands and processing every row run inside this try, so a failure
                // is logged and recorded in the shared flag instead of being thrown.
                try
                {
                    //多线程多个任务同时使用数据库会造成 "System.InvalidOperationException 系统找不到指定的路径";所有多个任务必须等一个任务走完才能走另一个任务，因此任务内部需要增加安全逻辑
                    if (ReAddContext._TaskResult == false)
                    {
                        // ReAddContext holds the shared state; a false flag there from an earlier
                        // failure makes this batch skip all work.
                        return;
                    }
                    // A cancel before the batch starts skips the query and leaves progress
                    // unchanged.
                    if (ReAddContext.aComm.IsCancel)
                    {
                        return;
                    }

                    // One condition, UUID in taskUuid, selects the source rows for this batch.
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere sqlWhere = guideDal.GetWhereContain(ESqlConnectionSign.And, nameof(MGuides.UUID), taskUuid);
                    wheres.Add(sqlWhere);
                    //获取查询指令
                    using (DbCommand selectComm = guideDal.GetSelectCommand(ReAddContext._DBHelper.Conn, wheres, null, null, ReAddContext._SelectColumns))
                    {
                        //获取更新指令
                        using (DbCommand updateComm = guideDal.GetUpdateCommand(ReAddContext._DBHelper.Conn, 0, ReAddContext._UpdateColumns))
                        {
                            // The update and delete commands are created once with UUID 0 and
                            // pointed at each row in turn; the copy command is created per row.
                            using (DbCommand delComm = guideDal.GetDeleteCommand(ReAddContext._DBHelper.Conn, 0))
                            {
                                // The reader stays open while copy, update and delete commands run
                                // on the same connection.
                                using (DbDataReader reader = guideDal.ExecuteReader(selectComm))
                                {
                                    if (reader != null)
                                    {
                                        // Each row produces a copy under _ParentGroup and then has
                                        // its original removed or tagged Delete, so the row ends
                                        // up moved into the parent group.
                                        while (reader.Read())
                                        {
                                            // Checked before every row, so a failure or cancel
                                            // stops the batch between rows and earlier moves stay.
                                            if (ReAddContext._TaskResult == false)
                                            {
                                                return;
                                            }
                                            if (ReAddContext.aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            //读取旧数据
                                            MGuides aData = new MGuides();
                                            // Only _SelectColumns are read; the branch below
                                            // relies on the model's Tag, UUID and GroupUUID.
                                            BGuides.ReaderToModel(reader, aData, ReAddContext._SelectColumns);

                                            //生成新键
                                            long newUUID = GuidFactory.GetGuid(ReAddContext.aKey);

                                            //生成新数据
                                            DbCommand copyComm = guideDal.GetCopyCommand(ReAddContext._DBHelper.Conn, aData.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, newUUID);
                                            // The copy takes the source row by its UUID but the
                                            // plan and group values come from _ParentGroup and the
                                            // key is newUUID, so the copy belongs to the parent
                                            // group, not to the row's old group.
                                            guideDal.ExecuteNonQuery(copyComm);

                                            //表格管理
                                            ReAddContext._GridAgent.Add(EDataType.Guides, _ParentGroup.UUID, newUUID);
                                            //树状态管理
                                            ReAddContext._TreeStatus.Add(EDataType.Guides, _ParentGroup.UUID);
                                            // This records the parent group under its own UUID;
                                            // the old group gets its own entry further below.
                                            ReAddContext._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                            //是否删除
                                            if (aData.Tag == ETagType.Add)
                                            {
                                                //删除表格状态
                                                ReAddContext._GridAgent.Delete(EDataType.Guides, aData.UUID);

                                                //执行命令
                                                guideDal.SetParameter(delComm, nameof(MGuides.UUID), aData.UUID);
                                                // An original still tagged Add is removed physically
                                                // along with its grid entry.
                                                guideDal.ExecuteNonQuery(delComm);
                                            }
                                            else
                                            {
                                                //应用新数据
                                                aData.Tag = ETagType.Delete;
                                                // Otherwise the original stays as a Delete-tagged
                                                // row with a fresh local update time.
                                                aData.LastUpdateTime = DateTime.Now;

                                                //执行命令
                                                guideDal.SetParameter(updateComm, nameof(MGuides.UUID), aData.UUID);
                                                guideDal.SetParameter(updateComm, aData, ReAddContext._UpdateColumns);
                                                // The update targets the original UUID and writes
                                                // only _UpdateColumns from the model.
                                                guideDal.ExecuteNonQuery(updateComm);
                                            }

                                            //设置树编辑状态
                                            ReAddContext._TreeStatus.Add(EDataType.Guides, aData.GroupUUID);
                                            //键为被继承者UUID 值为继承者UUID
                                            ReAddContext._ParentDic[aData.GroupUUID] = aData.GroupUUID;
                                            //线程进度条显示
                                            MyTools.CountIncrement(ref ReAddContext._TaskCurrentCount);
                                            // Progress goes up by one per moved row and is
                                            // reported against the total.
                                            ReAddContext.aComm.ReportValue(ReAddContext._TaskCurrentCount, ReAddContext._TaskTotalCount, null);
                                        };
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown; the flag below is how the failure
                    // becomes visible.
                    LogContext.GetLogger().Print.Error(ex);

                    // Because the flag lives in the shared ReAddContext, this failure also stops
                    // any later batch that checks the same context.
                    ReAddContext._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 复制数据到父分组-共用参数
        /// </summary>
        private sealed class CopyGuidesContext
        {
            /// <summary>
            /// 数据库管理者
            /// </summary>
            public DBHelper _DBHelper;
            /// <summary>
            /// 线程逻辑命令
            /// </summary>
            public TaskCommand aComm;
            /// <summary>
            /// 原数据库主键生成-由于同一批使用同样的键生成值一般一样，因此需要另行生成键，因此做出了这样的设置来避免数据重复
            /// </summary>
            public DBKey aKey;
            /// <summary>
            /// 网格管理者
            /// </summary>
            public GridIndexFactory _GridAgent;
            /// <summary>
            /// 树更改状态管理
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// 查询的列
            /// </summary>
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// 任务专属结果；每个任务独享一个BOOL，为true才执行任务，为false都不执行
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// 键为被继承者UUID 值为继承者UUID
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            /// <summary>
            /// 任务当前数量
            /// </summary>
            public int _TaskCurrentCount;
            /// <summary>
            /// 任务总量
            /// </summary>
            public int _TaskTotalCount;
        }

        /// <summary>
        /// 复制数据到父分组
        /// </summary>
        private sealed class CopyGuidesScope
        {
            /// <summary>
            /// 父分组
            /// </summary>
            public MGroup _ParentGroup;
            /// <summary>
            /// 共用参数
            /// </summary>
            public CopyGuidesContext CopyContext;

            /// <summary>
            /// 复制数据到父分组
            /// </summary>
            /// <param name="taskUuid">唯一码集合</param>
            internal void CopyGuides(List<long> taskUuid)
            {
                // Unlike the other workers, this one does not check the flag or the cancel state
                // before querying; the first check happens on the first row read.
                try
                {
                    // One condition, UUID in taskUuid, selects the rows to copy.
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere sqlWhere = guideDal.GetWhereContain(ESqlConnectionSign.And, nameof(MGuides.UUID), taskUuid);
                    wheres.Add(sqlWhere);
                    //获取查询指令
                    using (DbCommand selectComm = guideDal.GetSelectCommand(CopyContext._DBHelper.Conn, wheres, null, null, CopyContext._SelectColumns))
                    {
                        // Only a select is opened here, since this worker adds copies and leaves
                        // the source rows unchanged.
                        using (DbDataReader reader = guideDal.ExecuteReader(selectComm))
                        {
                            // A null reader processes nothing and advances no progress.
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    // The flag and cancel checks run per row, so a stop takes
                                    // effect between rows and copies already made remain.
                                    if (CopyContext._TaskResult == false)
                                    {
                                        return;
                                    }
                                    if (CopyContext.aComm.IsCancel)
                                    {
                                        return;
                                    }

                                    //读取旧数据
                                    MGuides aData = new MGuides();
                                    // The model is filled from _SelectColumns; only its UUID is
                                    // used below.
                                    BGuides.ReaderToModel(reader, aData, CopyContext._SelectColumns);

                                    //生成新键
                                    long newUUID = GuidFactory.GetGuid(CopyContext.aKey);

                                    //生成新数据
                                    DbCommand copyComm = guideDal.GetCopyCommand(CopyContext._DBHelper.Conn, aData.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, newUUID);
                                    // The copy takes the source row by UUID but the plan and group
                                    // values from _ParentGroup, with newUUID as its key; the
                                    // source row is neither removed nor retagged.
                                    guideDal.ExecuteNonQuery(copyComm);

                                    //表格管理
                                    CopyContext._GridAgent.Add(EDataType.Guides, _ParentGroup.UUID, newUUID);
                                    //树状态管理
                                    CopyContext._TreeStatus.Add(EDataType.Guides, _ParentGroup.UUID);
                                    // Only the parent group is marked in the dictionary here,
                                    // since the source rows are unchanged and their group gets no
                                    // entry.
                                    CopyContext._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                    //线程进度条显示
                                    MyTools.CountIncrement(ref CopyContext._TaskCurrentCount);
                                    // One step of progress per copied row, reported against the
                                    // shared total.
                                    CopyContext.aComm.ReportValue(CopyContext._TaskCurrentCount, CopyContext._TaskTotalCount, null);
                                };
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including one while building the query, is logged here and not
                    // rethrown.
                    LogContext.GetLogger().Print.Error(ex);
                    // Setting the shared flag stops the rest of this batch and later batches that
                    // check the same context.
                    CopyContext._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 复制拷贝文件-共用参数
        /// </summary>
        private sealed class CrossKeyPasteContext
        {
            /// <summary>
            /// 线程逻辑命令
            /// </summary>
            public TaskCommand aComm;
            /// <summary>
            /// 原数据库管理者
            /// </summary>
            public DBHelper _SourceDBHelper;
            /// <summary>
            /// 新数据库管理者
            /// </summary>
            public DBHelper _TargetDBHelper;
            /// <summary>
            /// 原数据库主键生成-由于同一批使用同样的键生成值一般一样，因此需要另行生成键，因此做出了这样的设置来避免数据重复
            /// </summary>
            public DBKey aKey;
            /// <summary>
            /// 能复制粘贴的列
            /// </summary>
            public List<string> _ValidColumns;
            /// <summary>
            /// 粘贴处理办法
            /// </summary>
            public string _PCPara;
            /// <summary>
            /// 出现异常处理办法
            /// </summary>
            public string _MPara;
            /// <summary>
            /// 网格管理者
            /// </summary>
            public GridIndexFactory _GridAgent;
            /// <summary>
            /// 任务专属结果；每个任务独享一个BOOL，为true才执行任务，为false都不执行
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// 任务当前数量
            /// </summary>
            public int _TaskCurrentCount;
            /// <summary>
            /// 任务总量
            /// </summary>
            public int _TaskTotalCount;
        }

        /// <summary>
        /// 复制拷贝文件-到本地分组
        /// </summary>
        private sealed class CrossKeyGroupStep
        {
            /// <summary>
            /// 设定父分组
            /// </summary>
            public MGroup _ParentGroup;
            /// <summary>
            /// 共用参数
            /// </summary>
            public CrossKeyPasteContext ImportContext;

            /// <summary>
            /// 复制拷贝文件-到本地分组
            /// </summary>
            /// <param name="taskUuid">唯一码集合</param>
            internal void ImportGuides(List<long> taskUuid)
            {
                // The whole import runs in this try, so a failure is logged and recorded in the
                // flag instead of propagating.
                try
                {
                    //多线程多个任务同时使用数据库会造成 "System.InvalidOperationException 系统找不到指定的路径";所有多个任务必须等一个任务走完才能走另一个任务，因此任务内部需要增加安全逻辑
                    if (ImportContext._TaskResult == false)
                    {
                        // A false flag from an earlier failed batch makes this batch skip both
                        // databases entirely.
                        return;
                    }
                    // A cancel before the batch starts skips the query and leaves progress
                    // unchanged.
                    if (ImportContext.aComm.IsCancel)
                    {
                        return;
                    }
                    // The UUID condition is applied to the source database; the UUIDs refer to
                    // rows there, not in the target.
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere sqlWhere = guideDal.GetWhereContain(ESqlConnectionSign.And, nameof(MGuides.UUID), taskUuid);
                    wheres.Add(sqlWhere);
                    //获取查询指令
                    using (DbCommand selectComm = guideDal.GetSelectCommand(ImportContext._SourceDBHelper.Conn, wheres, null, null))
                    {
                        //获取插入指令
                        using (DbCommand insertComm = guideDal.GetInsertCommand(ImportContext._TargetDBHelper.Conn))
                        {
                            // Rows are read from the source connection while each insert runs on
                            // the target connection.
                            using (DbDataReader reader = guideDal.ExecuteReader(selectComm))
                            {
                                // A null reader inserts nothing and advances no progress.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // Checked per row, so a failure or cancel stops the import
                                        // between rows and rows already inserted into the target
                                        // remain.
                                        if (ImportContext._TaskResult == false)
                                        {
                                            return;
                                        }
                                        if (ImportContext.aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        //读取旧数据
                                        MGuides aData = new MGuides();
                                        // No column list is passed, matching the select above,
                                        // which also has none.
                                        BGuides.ReaderToModel(reader, aData, null);

                                        // The row is moved into the local parent group by
                                        // replacing its group and plan ID and UUID values before
                                        // the defaults below are applied.
                                        aData.GroupID = _ParentGroup.ID;
                                        aData.GroupUUID = _ParentGroup.UUID;
                                        aData.PlanID = _ParentGroup.PlanID;
                                        // LocalStatus is read before SetAddDefault and written
                                        // back after it, so the row keeps the value read from the
                                        // source whatever SetAddDefault sets; UpdateTrackPara then
                                        // applies the column list and both paste settings.
                                        aData.PlanUUID = _ParentGroup.PlanUUID;

                                        //保存联表标志
                                        string LocalStatus = aData.LocalStatus;

                                        //设置新数据
                                        BGuides.SetAddDefault(ImportContext.aKey, aData);

                                        //恢复联表标志
                                        aData.LocalStatus = LocalStatus;

                                        //应用新数据
                                        BGuides.UpdateTrackPara(ImportContext.aKey, aData, ImportContext._ValidColumns, ImportContext._PCPara, ImportContext._MPara);

                                        //执行命令
                                        guideDal.SetParameter(insertComm, aData);
                                        // The one insert command, prepared on the target
                                        // connection, is refilled from the whole model for each
                                        // row before it runs.
                                        guideDal.ExecuteNonQuery(insertComm);

                                        //表格管理
                                        ImportContext._GridAgent.Add(EDataType.Guides, aData.GroupUUID, aData.UUID);

                                        //线程进度条显示
                                        MyTools.CountIncrement(ref ImportContext._TaskCurrentCount);
                                        // The grid entry above uses aData.UUID as it stands after
                                        // the defaults, and progress then advances by one per
                                        // imported row.
                                        ImportContext.aComm.ReportValue(ImportContext._TaskCurrentCount, ImportContext._TaskTotalCount, null);

                                    };
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged here, and the caller sees the failure only through the
                    // flag.
                    LogContext.GetLogger().Print.Error(ex);
                    // Because the flag lives in ImportContext, this failure also stops any later
                    // batch that checks the same context.
                    ImportContext._TaskResult = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// URL属性编辑
        /// </summary>
        private sealed partial class EditGuidesScope
        {
            /// <summary>
            /// 线程逻辑命令
            /// </summary>
            public TaskCommand aComm;
            /// <summary>
            /// 数据库管理者
            /// </summary>
            public DBHelper _DBHelper;
            /// <summary>
            /// URL属性编辑模型
            /// </summary>
            public URLEditModel aData;
            /// <summary>
            /// 原数据库主键生成
            /// </summary>
            public DBKey aKey;
            /// <summary>
            /// 树更改状态管理
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// 编辑结果
            /// </summary>
            public AdvEditResult _EditResult;
            /// <summary>
            /// 任务专属结果；每个任务独享一个BOOL，为true才执行任务，为false都不执行
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// 更新的列
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// 任务当前数量
            /// </summary>
            public int _TaskCurrentCount;
            /// <summary>
            /// 任务总量
            /// </summary>
            public int _TaskTotalCount;
            /// <summary>
            /// 更新时间
            /// </summary>
            public DateTime _UpdateTime;
        }
        #endregion

    }

}

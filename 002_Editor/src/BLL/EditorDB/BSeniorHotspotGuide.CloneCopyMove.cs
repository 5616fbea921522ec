/*
 * Runs batch edit operations over SeniorHotspotGuide rows chosen by a list of UUIDs: clone into
 * existing groups, scatter out of a group, delete, redo, copy and clone into a new group, and
 * move. Each method opens a DBHelper and selects the rows whose UUID is in the list. It then walks
 * the reader one row at a time, checking cancellation before each row and reporting progress
 * through the TaskCommand. Most methods keep the helper's grid index and tree edit status in step
 * with their table writes and collect the affected group ids as they go. After the connection is
 * disposed, they refresh group ranges through BGroup.UpdateInitRange, and several also re-check
 * the collected groups with BGroup.CheckTreeLeaf.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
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
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级热点导览点
    /// </summary>
    public partial class BSeniorHotspotGuide
    {
        /// <summary>
        /// TreeLeaf(400106)
        /// </summary>
        public async Task Clone(List<long> taskUuid, TaskCommand aComm)
        {
            // Caches one MGroup per source GroupUUID, so the group config lookup and AddConfigData
            // run once per distinct group. For example, rows in groups 7, 7 and 9 give two entries
            // and two AddConfigData calls. After the reader closes, each cached group gets its own
            // range refresh.
            Dictionary<long, MGroup> aParentDic = new Dictionary<long, MGroup>();
            //报告数据块开始
            aComm.ReportValue(0, taskUuid.Count, null);
            //定义Sql列
            SqlColumn[] aSelectColumns = new SqlColumn[]
            {
                //用于查询该对象所在组
                SqlColumn.T_SeniorHotspotGuide_GroupUUID,
            };
            //数据库
            using (DBHelper aDBHelper = new DBHelper(EDataType.SeniorHotspotGuide))
            {
                //打开数据连接
                aDBHelper.Open();
                // The total is the number of requested UUIDs, not the number of matched rows. If 5
                // UUIDs are requested and only 3 rows exist, the last progress report is 3 of 5.
                int aTaskTotalCount = taskUuid.Count;
                int aTaskCurrentCount = 0;
                List<SqlWhere> aWheres = new List<SqlWhere>();
                // The OR-joined contain condition turns the UUID list into a single select. Only
                // the columns listed in aSelectColumns are requested, and ReaderToModel receives
                // the same list.
                SqlWhere aWhere = IDB.GetWhereContain(ESqlConnectionSign.OR, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, taskUuid);
                aWheres.Add(aWhere);
                using (DbCommand aDBCommand = IDB.GetSelectCommand(aDBHelper.Conn, aWheres, null, null, aSelectColumns))
                using (DbDataReader aReader = IDB.ExecuteReader(aDBCommand))
                {
                    // A null reader means no rows are processed. The method then reaches the
                    // refresh loop with an empty dictionary and refreshes nothing.
                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            //取消
                            if (aComm.IsCancel)
                            {
                                // Returning here disposes the reader and the helper through the
                                // using blocks. It also skips the range refresh loop after the
                                // connection closes, so groups already written to by this call are
                                // not refreshed.
                                return;
                            }
                            MSeniorHotspotGuide aEditorDBTarget = new MSeniorHotspotGuide();
                            ReaderToModel(aReader, aEditorDBTarget, aSelectColumns);

                            //查看此项目是否在已有的父项中,如果不存在则新增
                            long aParentUUID = aEditorDBTarget.GroupUUID;
                            // Runs only on the first row seen for this group. Later rows of the
                            // same group reuse the cached MGroup.
                            if (!aParentDic.ContainsKey(aParentUUID))
                            {
                                //获取项目设定信息
                                MGroupSetValue aGroupSetValue = BGroup.GetConfigDBSetValue(EDataType.SeniorHotspotGuide);
                                // When no config is found, an error naming the table is reported
                                // and the row is skipped. Nothing is cached for that group, so
                                // every later row of the same group repeats the lookup and the
                                // error. Skipped rows never advance the progress count.
                                if (aGroupSetValue == null)
                                {
                                    string aTableName = EDataType.SeniorHotspotGuide.GetTableName();
                                    string aMessage = string.Format(MessageHelper.GetMessage("M000342"), aTableName);
                                    aComm.ReportInformation(this, ECommState.Error, aMessage);
                                    continue;
                                }
                                //根据项目设定信息获取项目信息,项目结构(数据集名称,数据名称,数据显示名称,数据组名,数据组显示名称)
                                string aGroupDBName = aGroupSetValue.GroupDBName;
                                // The config's group database name and display name are passed
                                // with the source GroupUUID to AddConfigData, which returns the
                                // MGroup cached for this group.
                                string aGroupDisplayDBName = aGroupSetValue.GroupDisplayDBName;
                                MGroup aParentGroup = BGroup.AddConfigData(aEditorDBTarget.GroupUUID, aGroupDBName, aGroupDisplayDBName);
                                aParentDic.Add(aParentUUID, aParentGroup);
                            }
                            // This lookup always hits, because the branch above either added the
                            // key or continued to the next row.
                            MGroup aParentGroup1 = aParentDic[aParentUUID];
                            //新增数据
                            long aGuid = GuidFactory.GetGuid();
                            // The Copy overload taking the row, its cached group and a fresh id
                            // writes the new row. This method calls GuidFactory.GetGuid without a
                            // DBKey, unlike the other methods here.
                            Copy(aEditorDBTarget, aParentGroup1, aGuid);
                            // The counter is passed by ref to MyTools.CountIncrement, so the value
                            // reported on the next line is the updated one.
                            Pro.Common.MyTools.CountIncrement(ref aTaskCurrentCount);
                            aComm.ReportValue(aTaskCurrentCount, aTaskTotalCount, null);
                        }
                    }
                }
            }
            // Runs only after the helper is disposed. Each distinct group is refreshed with its
            // own NodeType and UUID, unlike the other methods, which pass the data type and -1.
            foreach (var item in aParentDic)
            {
                await BGroup.UpdateInitRange(item.Value.NodeType, item.Value.UUID).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// 打散至TreeLeaf不参与组织化(401006)
        /// </summary>
        /// <param name="taskUuid"></param>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        public async Task Decentralized(List<long> taskUuid, DBKey aKey, TaskCommand aComm)
        {
            //报告数据块开始
            aComm.ReportValue(0, taskUuid.Count, null);
            //定义Sql列
            SqlColumn[] aSelectColumns = new SqlColumn[]
            {
                //用于查询该对象所在组
                SqlColumn.T_SeniorHotspotGuide_GroupUUID,
            };
            //定义更新列
            string[] aUpdateColumns = new SqlColumn[]
            {
                //更新时间
                SqlColumn.T_SeniorHotspotGuide_LastUpdateTime,
                //标记
                SqlColumn.T_SeniorHotspotGuide_Tag
            }.ToColumns();
            //数据库
            using (DBHelper aDBHelper = new DBHelper(EDataType.SeniorHotspotGuide))
            {
                //打开数据连接
                aDBHelper.Open();
                // The grid index and tree status objects come from the helper. They are used only
                // inside its using block, alongside the table writes on the same connection.
                GridIndexFactory aGridAgent = aDBHelper.GridIndex;
                TreeEditStatusFactory aTreeStatus = aDBHelper.TreeStatus;
                int aTaskTotalCount = taskUuid.Count;
                int aTaskCurrentCount = 0;
                // Any exception from the select or the per-row steps is logged and swallowed.
                // Execution still reaches UpdateInitRange, so rows already processed stay changed
                // and the caller sees no exception.
                try
                {
                    List<SqlWhere> aWheres = new List<SqlWhere>();
                    SqlWhere aWhere = IDB.GetWhereContain(ESqlConnectionSign.OR, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, taskUuid);
                    aWheres.Add(aWhere);
                    // The update and delete commands are built once, with 0 as the key
                    // placeholder. They are reused for every row by rebinding the UUID parameter
                    // through SetParameter. The delete-re-add command, by contrast, is built per
                    // row.
                    using (DbCommand aDBCommand = IDB.GetSelectCommand(aDBHelper.Conn, aWheres, null, null, aSelectColumns))
                    using (DbCommand aUpdateCommand = IDB.GetUpdateCommand(aDBHelper.Conn, 0, aUpdateColumns))
                    using (DbCommand aDeleteCommand = IDB.GetDeleteCommand(aDBHelper.Conn, 0))
                    using (DbDataReader aReader = IDB.ExecuteReader(aDBCommand))
                    {
                        if (aReader != null)
                        {
                            while (aReader.Read())
                            {
                                //取消
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                MSeniorHotspotGuide aEditorDBTarget = new MSeniorHotspotGuide();
                                ReaderToModel(aReader, aEditorDBTarget, aSelectColumns);
                                //新增数据
                                long aGuid = GuidFactory.GetGuid(aKey);
                                //添加完成修改上层元素的参数
                                DbCommand aUpdateParentCommand = IDB.GetDeleteReAddCommand(aDBHelper.Conn, aEditorDBTarget.UUID, aEditorDBTarget.PlanUUID, aEditorDBTarget.PlanID, aEditorDBTarget.GroupUUID, aEditorDBTarget.GroupID, aGuid);
                                // Writes the new row with the source row's plan and group ids and
                                // the id drawn from the caller's DBKey. The grid index then
                                // registers that id under the same GroupUUID.
                                IDB.ExecuteNonQuery(aUpdateParentCommand);
                                aGridAgent.Add(EDataType.SeniorHotspotGuide, aEditorDBTarget.GroupUUID, aGuid);
                                //如果此数据为新生成的数据,要删除
                                if (aEditorDBTarget.Tag == ETagType.Add)
                                {
                                    // A source row tagged Add is removed from both the grid index
                                    // and the table. Any other tag takes the else branch, so the
                                    // row is kept and only its Tag and LastUpdateTime change.
                                    aGridAgent.Delete(EDataType.SeniorHotspotGuide, aEditorDBTarget.UUID);
                                    //删除数据库
                                    IDB.SetParameter(aDeleteCommand, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aEditorDBTarget.UUID);
                                    IDB.ExecuteNonQuery(aDeleteCommand);
                                }
                                //否则更新TAG状态
                                else
                                {
                                    // Only the two columns in aUpdateColumns are bound from the
                                    // model and written. The UUID parameter chooses the row.
                                    aEditorDBTarget.Tag = ETagType.Delete;
                                    aEditorDBTarget.LastUpdateTime = DateTime.Now;
                                    IDB.SetParameter(aUpdateCommand, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aEditorDBTarget.UUID);
                                    IDB.SetParameter(aUpdateCommand, aEditorDBTarget, aUpdateColumns);
                                    IDB.ExecuteNonQuery(aUpdateCommand);
                                }
                                // The source group is marked as edited in the tree status. No
                                // group ids are collected, and CheckTreeLeaf is not called at the
                                // end of this method.
                                aTreeStatus.Add(EDataType.SeniorHotspotGuide, aEditorDBTarget.GroupUUID);
                                Pro.Common.MyTools.CountIncrement(ref aTaskCurrentCount);
                                aComm.ReportValue(aTaskCurrentCount, aTaskTotalCount, null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                }
            }
            // Runs after the try/catch and the disposal of the helper, so it also runs after an
            // exception was logged. It does not run after a cancel return.
            await BGroup.UpdateInitRange(EDataType.SeniorHotspotGuide, -1).ConfigureAwait(false);
        }

        /// <summary>
        /// 删除(401508)
        /// </summary>
        /// <param name="taskUuid"></param>
        /// <param name="aComm"></param>
        public void Delete(List<long> taskUuid, TaskCommand aComm)
        {
            //报告数据块开始
            aComm.ReportValue(0, taskUuid.Count, null);
            // Tag is selected alongside GroupUUID because the row's tag decides between physical
            // deletion and tag-only deletion below.
            SqlColumn[] aSelectColumns = new SqlColumn[]
            {
                SqlColumn.T_SeniorHotspotGuide_GroupUUID,
                //标记
                SqlColumn.T_SeniorHotspotGuide_Tag
            };
            SqlColumn[] aUpdateColumns = new SqlColumn[]
            {
                //更新时间
                SqlColumn.T_SeniorHotspotGuide_LastUpdateTime,
                 //标记
                SqlColumn.T_SeniorHotspotGuide_Tag
            };
            // The same column name array feeds both GetUpdateCommand and SetParameter, so the
            // command's parameters and the bound values line up.
            string[] aUpdateColumnsString = aUpdateColumns.ToColumns();

            //新建删除的对象字典
            ConcurrentDictionary<long, long> aParentDic = new ConcurrentDictionary<long, long>();
            using (DBHelper aDBHelper = new DBHelper(EDataType.SeniorHotspotGuide))
            {
                //打开数据连接
                aDBHelper.Open();
                // The grid index and tree status are taken from the open helper and kept in step
                // with every delete or update made on its connection.
                GridIndexFactory aGridAgent = aDBHelper.GridIndex;
                TreeEditStatusFactory aTreeStatus = aDBHelper.TreeStatus;
                int aTaskTotalCount = taskUuid.Count;
                int aTaskCurrentCount = 0;
                // Errors are logged and swallowed. The refresh and the tree-leaf check after the
                // using block still run with whatever groups were recorded before the failure.
                try
                {
                    //循环这些执行语句
                    List<SqlWhere> aWheres = new List<SqlWhere>();
                    SqlWhere aWhere = IDB.GetWhereContain(ESqlConnectionSign.OR, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, taskUuid);
                    aWheres.Add(aWhere);
                    using (DbCommand aDBCommand = IDB.GetSelectCommand(aDBHelper.Conn, aWheres, null, null, aSelectColumns))
                    using (DbCommand aUpdateCommand = IDB.GetUpdateCommand(aDBHelper.Conn, 0, aUpdateColumnsString))
                    using (DbCommand aDeleteCommand = IDB.GetDeleteCommand(aDBHelper.Conn, 0))
                    using (DbDataReader aReader = IDB.ExecuteReader(aDBCommand))
                    {
                        if (aReader != null)
                        {
                            while (aReader.Read())
                            {
                                //取消
                                if (aComm.IsCancel)
                                {
                                    // Cancelling returns from the whole method. Groups recorded so
                                    // far get neither UpdateInitRange nor CheckTreeLeaf.
                                    return;
                                }
                                MSeniorHotspotGuide aEditorDB = new MSeniorHotspotGuide();
                                ReaderToModel(aReader, aEditorDB, aSelectColumns);
                                //如果此数据为新生成的数据,要删除
                                if (aEditorDB.Tag == ETagType.Add)
                                {
                                    //标记为已删除
                                    aGridAgent.Delete(EDataType.SeniorHotspotGuide, aEditorDB.UUID);
                                    //删除数据库
                                    IDB.SetParameter(aDeleteCommand, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aEditorDB.UUID);
                                    // A row tagged Add is deleted from the table and the grid
                                    // index, leaving no record of it.
                                    IDB.ExecuteNonQuery(aDeleteCommand);
                                }
                                //否则更新TAG状态
                                else
                                {
                                    // Every row not tagged Add is kept, with Tag set to Delete and
                                    // LastUpdateTime set to now. Only these two columns are
                                    // written through the reused update command.
                                    aEditorDB.Tag = ETagType.Delete;
                                    aEditorDB.LastUpdateTime = DateTime.Now;
                                    IDB.SetParameter(aUpdateCommand, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aEditorDB.UUID);
                                    IDB.SetParameter(aUpdateCommand, aEditorDB, aUpdateColumnsString);
                                    IDB.ExecuteNonQuery(aUpdateCommand);
                                }
                                //记录父ID
                                aParentDic[aEditorDB.GroupUUID] = aEditorDB.GroupUUID;
                                // The line above uses aParentDic as a set: key and value are the
                                // same group id, and the indexer overwrites, so duplicates
                                // collapse. For example, deleting three rows of group 7 leaves one
                                // entry, 7, for CheckTreeLeaf.
                                aTreeStatus.Add(EDataType.SeniorHotspotGuide, aEditorDB.GroupUUID);
                                MyTools.CountIncrement(ref aTaskCurrentCount);
                                aComm.ReportValue(aTaskCurrentCount, aTaskTotalCount, null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                }
            }
            // This synchronous method blocks on the async range refresh. The refresh therefore
            // completes before CheckTreeLeaf runs on the collected group ids.
            BGroup.UpdateInitRange(EDataType.SeniorHotspotGuide, -1).ConfigureAwait(false).GetAwaiter().GetResult();
            //检验TreeLeaf数据
            BGroup.CheckTreeLeaf(aParentDic.Values, true);
        }

        /// <summary>
        /// 重做(401306)
        /// </summary>
        /// <param name="taskUuid"></param>
        /// <param name="aComm"></param>
        public void Redo(List<long> taskUuid, TaskCommand aComm)
        {
            //报告数据块开始
            aComm.ReportValue(0, taskUuid.Count, null);
            //定义Sql列
            SqlColumn[] aSelectColumns = new SqlColumn[]
            {
                //主键
                SqlColumn.T_SeniorHotspotGuide_UUID,
                //组UUID
                SqlColumn.T_SeniorHotspotGuide_GroupUUID,
                //标记
                SqlColumn.T_SeniorHotspotGuide_Tag
            };
            // LastUpdateTime and Tag are the only columns the update command writes, bound by name
            // through aUpdateColumnsString.
            SqlColumn[] aUpdateColumns = new SqlColumn[]
            {
                //更新时间
                SqlColumn.T_SeniorHotspotGuide_LastUpdateTime,
                //删除标识
                SqlColumn.T_SeniorHotspotGuide_Tag
            };
            string[] aUpdateColumnsString = aUpdateColumns.ToColumns();

            //新建重做的对象字典
            ConcurrentDictionary<long, long> aParentDic = new ConcurrentDictionary<long, long>();
            // There is no try/catch here, so an exception leaves the method before the range
            // refresh and the tree-leaf check.
            using (DBHelper aDBHelper = new DBHelper(EDataType.SeniorHotspotGuide))
            {
                //打开数据连接
                aDBHelper.Open();
                GridIndexFactory aGridAgent = aDBHelper.GridIndex;
                TreeEditStatusFactory aTreeStatus = aDBHelper.TreeStatus;
                int aTaskTotalCount = taskUuid.Count;
                int aTaskCurrentCount = 0;
                //循环这些执行语句
                List<SqlWhere> aWheres = new List<SqlWhere>();
                SqlWhere aWhere = IDB.GetWhereContain(ESqlConnectionSign.OR, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, taskUuid);
                aWheres.Add(aWhere);
                using (DbCommand aDBCommand = IDB.GetSelectCommand(aDBHelper.Conn, aWheres, null, null, aSelectColumns))
                using (DbCommand aUpdateCommand = IDB.GetUpdateCommand(aDBHelper.Conn, 0, aUpdateColumnsString))
                using (DbDataReader aReader = IDB.ExecuteReader(aDBCommand))
                {
                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            //取消
                            if (aComm.IsCancel)
                            {
                                return;
                            }
                            MSeniorHotspotGuide aEditorDB = new MSeniorHotspotGuide();
                            ReaderToModel(aReader, aEditorDB, aSelectColumns);
                            //如果这个数据标签为<新生成>,则此时状态为删除,需要重新添加
                            if (aEditorDB.Tag == ETagType.Delete)
                            {
                                // A row tagged Delete is restored through the grid index Redo call
                                // only. Its table row is not rewritten in this branch.
                                aGridAgent.Redo(EDataType.SeniorHotspotGuide, aEditorDB.UUID);
                            }
                            else
                            {
                                // Every row with another tag is rewritten with Tag set to Add and
                                // a new LastUpdateTime.
                                aEditorDB.Tag = ETagType.Add;
                                aEditorDB.LastUpdateTime = DateTime.Now;
                                IDB.SetParameter(aUpdateCommand, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aEditorDB.UUID);
                                IDB.SetParameter(aUpdateCommand, aEditorDB, aUpdateColumnsString);
                                IDB.ExecuteNonQuery(aUpdateCommand);
                            }
                            //记录父ID
                            aParentDic[aEditorDB.GroupUUID] = aEditorDB.GroupUUID;
                            // Both branches record the row's group in aParentDic and in the tree
                            // status, so every processed row's group is re-checked at the end.
                            aTreeStatus.Add(EDataType.SeniorHotspotGuide, aEditorDB.GroupUUID);
                            MyTools.CountIncrement(ref aTaskCurrentCount);
                            aComm.ReportValue(aTaskCurrentCount, aTaskTotalCount, null);
                        }
                    }
                }
            }
            // The refresh is awaited synchronously before CheckTreeLeaf receives the distinct
            // group ids gathered above.
            BGroup.UpdateInitRange(EDataType.SeniorHotspotGuide, -1).ConfigureAwait(false).GetAwaiter().GetResult();
            //检验TreeLeaf数据
            BGroup.CheckTreeLeaf(aParentDic.Values, true);
        }

        /// <summary>
        ///  复制(400306)
        /// </summary>
        /// <param name="taskUuid"></param>
        /// <param name="aComm"></param>
        public async Task Copy(List<long> taskUuid, TaskCommand aComm)
        {
            //报告数据块开始
            aComm.ReportValue(0, taskUuid.Count, null);
            //定义Sql列
            SqlColumn[] aSelectColumns = new SqlColumn[]
            {
                //用于回传
                SqlColumn.T_SeniorHotspotGuide_GroupUUID,
                //用于查询哪些项目被添加到新建集合中
                SqlColumn.T_SeniorHotspotGuide_UUID,
            };
            //新建一个父项,用于复制
            MGroup aParentGroup = CreateCopyGroup(EDataType.SeniorHotspotGuide);
            //之后需要设置父项的初始化区间
            //开始执行
            //如果有需要更新的信息
            //定义更新列
            string[] aUpdateColumns = new SqlColumn[]
            {
                SqlColumn.T_SeniorHotspotGuide_Tag,
                SqlColumn.T_SeniorHotspotGuide_LastUpdateTime
            }.ToColumns();
            //新建父项测试
            ConcurrentDictionary<long, long> aParentDic = new ConcurrentDictionary<long, long>();
            // All copies go into the single group created by CreateCopyGroup before the helper is
            // opened. The source rows are then removed or tag-deleted, so the operation leaves
            // only the new rows live.
            using (DBHelper aDBHelper = new DBHelper(EDataType.SeniorHotspotGuide))
            {
                //打开数据连接
                aDBHelper.Open();
                GridIndexFactory aGridAgent = aDBHelper.GridIndex;
                TreeEditStatusFactory aTreeStatus = aDBHelper.TreeStatus;
                // The DBKey is built from this helper and passed to GuidFactory.GetGuid for each
                // new row id.
                DBKey aKey = new DBKey(aDBHelper);
                int aTaskTotalCount = taskUuid.Count;
                int aTaskCurrentCount = 0;
                try
                {
                    //循环这些执行语句
                    List<SqlWhere> aWheres = new List<SqlWhere>();
                    SqlWhere aWhere = IDB.GetWhereContain(ESqlConnectionSign.OR, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, taskUuid);
                    aWheres.Add(aWhere);
                    using (DbCommand aDBCommand = IDB.GetSelectCommand(aDBHelper.Conn, aWheres, null, null, aSelectColumns))
                    using (DbCommand aUpdateCommand = IDB.GetUpdateCommand(aDBHelper.Conn, 0, aUpdateColumns))
                    using (DbCommand aDeleteCommand = IDB.GetDeleteCommand(aDBHelper.Conn, 0))
                    using (DbDataReader aReader = IDB.ExecuteReader(aDBCommand))
                    {
                        if (aReader != null)
                        {
                            while (aReader.Read())
                            {
                                //取消
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                MSeniorHotspotGuide aEditorDB = new MSeniorHotspotGuide();
                                ReaderToModel(aReader, aEditorDB, aSelectColumns);
                                //新建数据
                                long aGuid = GuidFactory.GetGuid(aKey);
                                // Built per row: copies the source UUID's row into the new group,
                                // using that group's PlanUUID, PlanID, UUID and ID and the fresh
                                // id.
                                DbCommand aCreateCommand = IDB.GetCopyCommand(aDBHelper.Conn, aEditorDB.UUID, aParentGroup.PlanUUID, aParentGroup.PlanID, aParentGroup.UUID, aParentGroup.ID, aGuid);
                                IDB.ExecuteNonQuery(aCreateCommand);
                                // The new id is registered under the new group in the grid index,
                                // and that group is marked as edited.
                                aGridAgent.Add(EDataType.SeniorHotspotGuide, aParentGroup.UUID, aGuid);
                                aTreeStatus.Add(EDataType.SeniorHotspotGuide, aParentGroup.UUID);
                                //记录父ID
                                aParentDic[aParentGroup.UUID] = aParentGroup.UUID;
                                //如果数据也是新生成的数据,直接删除
                                if (aEditorDB.Tag == ETagType.Add)
                                {
                                    // After copying, the source row is handled as in Delete. An
                                    // Add-tagged source is physically deleted; any other source is
                                    // kept with Tag set to Delete.
                                    aGridAgent.Delete(EDataType.SeniorHotspotGuide, aEditorDB.UUID);
                                    //删除数据库
                                    IDB.SetParameter(aDeleteCommand, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aEditorDB.UUID);
                                    IDB.ExecuteNonQuery(aDeleteCommand);
                                }
                                else
                                {
                                    //更改数据状态 
                                    aEditorDB.Tag = ETagType.Delete;
                                    aEditorDB.LastUpdateTime = DateTime.Now;
                                    IDB.SetParameter(aUpdateCommand, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aEditorDB.UUID);
                                    IDB.SetParameter(aUpdateCommand, aEditorDB, aUpdateColumns);
                                    IDB.ExecuteNonQuery(aUpdateCommand);
                                }
                                // The source group is also marked as edited, because it has just
                                // lost a live row.
                                aTreeStatus.Add(EDataType.SeniorHotspotGuide, aEditorDB.GroupUUID);
                                // The source group is recorded as well, so the values later passed
                                // to CheckTreeLeaf include both the new and the source group ids.
                                aParentDic[aEditorDB.GroupUUID] = aEditorDB.GroupUUID;
                                MyTools.CountIncrement(ref aTaskCurrentCount);
                                // Progress advances once per source row, after the copy and the
                                // source removal have both run.
                                aComm.ReportValue(aTaskCurrentCount, aTaskTotalCount, null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                }
            }
            // Awaited before CheckTreeLeaf, which then receives the new group and every source
            // group.
            await BGroup.UpdateInitRange(EDataType.SeniorHotspotGuide, -1).ConfigureAwait(false);
            //检验TreeLeaf数据
            BGroup.CheckTreeLeaf(aParentDic.Values, true);
        }

        /// <summary>
        /// 克隆(401406)
        /// </summary>
        /// <param name="taskUuid"></param>
        /// <param name="aComm"></param>
        public async Task Clone1(List<long> taskUuid, TaskCommand aComm)
        {
            //新建一个父项,用于复制
            MGroup aParentGroup = CreateCopyGroup(EDataType.SeniorHotspotGuide);
            //报告数据块开始
            aComm.ReportValue(0, taskUuid.Count, null);
            //定义Sql列
            SqlColumn[] aSelectColumns = new SqlColumn[]
            {
                //用于回传
                SqlColumn.T_SeniorHotspotGuide_GroupUUID,
            };
            //新建父项测试
            ConcurrentDictionary<long, long> aParentDic = new ConcurrentDictionary<long, long>();
            // Like Copy, but no update or delete command is prepared, so the source rows are left
            // unchanged.
            using (DBHelper aDBHelper = new DBHelper(EDataType.SeniorHotspotGuide))
            {
                //打开数据连接
                aDBHelper.Open();
                GridIndexFactory aGridAgent = aDBHelper.GridIndex;
                TreeEditStatusFactory aTreeStatus = aDBHelper.TreeStatus;
                // The new ids come from GuidFactory.GetGuid with a DBKey built over this helper.
                DBKey aKey = new DBKey(aDBHelper);
                int aTaskTotalCount = taskUuid.Count;
                int aTaskCurrentCount = 0;
                try
                {
                    //循环这些执行语句
                    List<SqlWhere> aWheres = new List<SqlWhere>();
                    SqlWhere aWhere = IDB.GetWhereContain(ESqlConnectionSign.OR, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, taskUuid);
                    aWheres.Add(aWhere);
                    using (DbCommand aDBCommand = IDB.GetSelectCommand(aDBHelper.Conn, aWheres, null, null, aSelectColumns))
                    using (DbDataReader aReader = IDB.ExecuteReader(aDBCommand))
                    {
                        if (aReader != null)
                        {
                            while (aReader.Read())
                            {
                                //取消
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                MSeniorHotspotGuide aEditorDB = new MSeniorHotspotGuide();
                                ReaderToModel(aReader, aEditorDB, aSelectColumns);
                                //新建数据
                                long aGuid = GuidFactory.GetGuid(aKey);
                                // One copy command per source row places a copy in the new group
                                // with a fresh id. The source UUID chooses the row to copy.
                                DbCommand aCreateCommand = IDB.GetCopyCommand(aDBHelper.Conn, aEditorDB.UUID, aParentGroup.PlanUUID, aParentGroup.PlanID, aParentGroup.UUID, aParentGroup.ID, aGuid);
                                IDB.ExecuteNonQuery(aCreateCommand);
                                aGridAgent.Add(EDataType.SeniorHotspotGuide, aParentGroup.UUID, aGuid);
                                aTreeStatus.Add(EDataType.SeniorHotspotGuide, aParentGroup.UUID);                       //记录父ID
                                // Only the new group is collected, so CheckTreeLeaf receives a
                                // single id however many rows were cloned.
                                aParentDic[aParentGroup.UUID] = aParentGroup.UUID;
                                //更新状态
                                MyTools.CountIncrement(ref aTaskCurrentCount);
                                aComm.ReportValue(aTaskCurrentCount, aTaskTotalCount, null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A logged exception stops the loop, but the range refresh and the check still
                    // run for the copies already written.
                    LogContext.GetLogger().Print.Error(ex);
                }
            }
            // Awaited before CheckTreeLeaf runs on the one new group id.
            await BGroup.UpdateInitRange(EDataType.SeniorHotspotGuide, -1).ConfigureAwait(false);
            //检验写入父节点
            BGroup.CheckTreeLeaf(aParentDic.Values, true);
        }

        /// <summary>
        /// 转移(401406)
        /// </summary>
        /// <param name="taskUuid"></param>
        /// <param name="aComm"></param>
        public async Task Move(List<long> taskUuid, TaskCommand aComm)
        {
            //报告数据块开始
            aComm.ReportValue(0, taskUuid.Count, null);
            //定义Sql列,此处仅用作查询所属组
            SqlColumn[] aSelectColumns = new SqlColumn[]
            {
                //用于回传
                SqlColumn.T_SeniorHotspotGuide_GroupUUID,
            };
            //新建一个父项,用于复制
            MGroup aParentGroup = CreateCopyGroup(EDataType.SeniorHotspotGuide);
            //定义更新列
            SqlColumn[] aUpdateColumns = new SqlColumn[]
            {
                SqlColumn.T_SeniorHotspotGuide_GroupUUID,
                SqlColumn.T_SeniorHotspotGuide_GroupID,
                SqlColumn.T_SeniorHotspotGuide_Tag,
                SqlColumn.T_SeniorHotspotGuide_LastUpdateTime
            };
            // GroupUUID and GroupID are in the update list, so a move rewrites the existing row in
            // place and no new id is created.
            string[] aUpDateColumnsString = aUpdateColumns.ToColumns();
            //父ID
            ConcurrentDictionary<long, long> aParentDic = new ConcurrentDictionary<long, long>();
            // There is no try/catch, so an exception propagates and skips both the range refresh
            // and the tree-leaf check.
            using (DBHelper aDBHelper = new DBHelper(EDataType.SeniorHotspotGuide))
            {
                //打开数据连接
                aDBHelper.Open();
                GridIndexFactory aGridAgent = aDBHelper.GridIndex;
                TreeEditStatusFactory aTreeStatus = aDBHelper.TreeStatus;
                int aTaskTotalCount = taskUuid.Count;
                int aTaskCurrentCount = 0;
                //循环这些执行语句
                List<SqlWhere> aWheres = new List<SqlWhere>();
                SqlWhere aWhere = IDB.GetWhereContain(ESqlConnectionSign.OR, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, taskUuid);
                aWheres.Add(aWhere);
                using (DbCommand aDBCommand = IDB.GetSelectCommand(aDBHelper.Conn, aWheres, null, null, aSelectColumns))
                using (DbCommand aUpdateCommand = IDB.GetUpdateCommand(aDBHelper.Conn, 0, aUpDateColumnsString))
                using (DbDataReader aReader = IDB.ExecuteReader(aDBCommand))
                {
                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            //取消
                            if (aComm.IsCancel)
                            {
                                // A cancel return leaves rows already moved in their new group,
                                // with no range refresh or check.
                                return;
                            }
                            MSeniorHotspotGuide aEditorDB = new MSeniorHotspotGuide();
                            ReaderToModel(aReader, aEditorDB, aSelectColumns);
                            //移动数据
                            aGridAgent.Move(aParentGroup.UUID, EDataType.SeniorHotspotGuide, aEditorDB.UUID);
                            //记录父ID
                            aParentDic[aEditorDB.GroupUUID] = aEditorDB.GroupUUID;
                            //更改数据状态
                            aEditorDB.Tag = ETagType.Move;
                            aEditorDB.LastUpdateTime = DateTime.Now;
                            // The old GroupUUID was recorded in aParentDic before these
                            // assignments. Moving that record below them would lose the source
                            // group from the final check.
                            aEditorDB.GroupUUID = aParentGroup.UUID;
                            aEditorDB.GroupID = aParentGroup.ID;
                            IDB.SetParameter(aUpdateCommand, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aEditorDB.UUID);
                            IDB.SetParameter(aUpdateCommand, aEditorDB, aUpDateColumnsString);
                            // Writes the new group ids, Tag set to Move and the timestamp, for the
                            // row chosen by the rebound UUID.
                            IDB.ExecuteNonQuery(aUpdateCommand);
                            //更新数量
                            SqlColumn[] aSelectGroupColumns = new SqlColumn[]
                            {
                                SqlColumn.T_Group_RecordCount,
                            };
                            // The target group's record count is refreshed after every row, so
                            // moving N rows runs N count updates on the same group.
                            DbCheckCenter.UpdateGroupRecordCount(aSelectGroupColumns, EDataType.SeniorHotspotGuide.GetGroupDataType(), aParentGroup.UUID);
                            //记录修改
                            aTreeStatus.Add(EDataType.SeniorHotspotGuide, aParentGroup.UUID);
                            //记录父ID
                            aParentDic[aParentGroup.UUID] = aParentGroup.UUID;
                            //进度
                            MyTools.CountIncrement(ref aTaskCurrentCount);
                            // The final aParentDic holds every source group plus the target group,
                            // each once.
                            aComm.ReportValue(aTaskCurrentCount, aTaskTotalCount, null);
                        }
                    }
                }
            }
            // Awaited before CheckTreeLeaf re-checks both the groups the rows left and the group
            // they joined.
            await BGroup.UpdateInitRange(EDataType.SeniorHotspotGuide, -1).ConfigureAwait(false);
            //检验写入父节点
            BGroup.CheckTreeLeaf(aParentDic.Values, true);
        }
    }
}

/*
 * Copies SeniorHeaderAtlas cell rows, chosen by the task UUIDs in
 * BreakTemplateExtend._AllTaskChilds, into a target group over one database connection opened per
 * call. In both methods each task UUID is read under a single lock, and each matching row is
 * copied with a fresh UUID bound to the target group's plan and group identifiers. The new cell is
 * then registered with the grid index and tree edit status factories. CopyToChildGroup also
 * deletes source rows tagged Delete and stamps the rest Update, while CopyToGroup leaves sources
 * untouched; both report progress and stop early on cancel or error.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using System;
using System.Collections.Generic;
using Editor.DalInterface;
using Pro.Common;
using Editor.Domain.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.SQL.Model;
using System.Data.Common;
using Editor.Domain.SQL.Enum;
using System.Collections.Concurrent;
using Editor.DalInterface.Basic;
using Editor.Domain.Error;
using Editor.Domain.SQL;
using System.Linq;
using System.Xml.Serialization;
using System.Data;
using System.ComponentModel;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    ///  优化设计图
    /// </summary>
    public partial class BSeniorHeaderAtlas
    {
        /// <summary>
        /// 复制子节点数据
        /// 
        /// 为了提高性能，递归执行单个Root复制会造成数据库多次连接，一次性复制全部Root下的单元格
        /// 数据Copy完毕
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="_ParentGroup"></param>
        public void CopyToChildGroup(TaskCommand aComm, DBKey aKey, MGroup _ParentGroup)
        {

            // One connection per call is shared by every loop iteration; the finally block closes
            // it whether the loop completes, returns early or throws.
            DBHelper _DBHelper = new DBHelper(aKey);
            try
            {
                List<SqlColumn> list = new List<SqlColumn>();
                // Every column the DAL exposes is selected, so ReaderToModel fills the whole
                // model, including the Tag, UUID and GroupUUID used below.
                list.AddRange(dal.GetColumns());
                var _SelectColumns = list.ToArray();
                // Only Tag and LastUpdateTime are written back to source rows that survive the
                // copy.
                List<string> _UpdateColumns = new List<string>() { Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.LastUpdateTime };

                int _TaskCurrentCount = 0;
                // The total is the number of task UUIDs, while the counter grows once per copied
                // row; with 3 UUIDs where the first matches 2 rows, progress goes 1/3 then 2/3.
                int _TaskTotalCount = BreakTemplateExtend._AllTaskChilds.Count;
                // Shared failure flag: once any iteration catches an exception it becomes false,
                // and later iterations and rows return without touching the database.
                bool _TaskResult = true;

                var _GridAgent = new GridIndexFactory(aKey);
                var _TreeStatus = new TreeEditStatusFactory(aKey);

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                object _ConnLock = new object();
                // ParallelForEach gets aComm.Num as its last argument, but the whole body runs
                // under _ConnLock, so only one task UUID uses the shared connection and its
                // commands at a time.
                BreakTemplateExtend._AllTaskChilds.ParallelForEach(taskUuid =>
                {
                    lock (_ConnLock)
                    {
                    try
                    {
                        // Checked before any command is built, so an earlier failure or cancel
                        // skips this task UUID entirely; return only ends this lambda call.
                        if (!_TaskResult)
                        {
                            return;
                        }

                        if (aComm.IsCancel)
                        {
                            return;
                        }

                        List<SqlWhere> wheres = new List<SqlWhere>();
                        // Rows are chosen by their UUID column against the current task UUID.
                        var whereParent = dal.GetWhereContain(ESqlConnectionSign.And, DBField.UUID, taskUuid);
                        wheres.Add(whereParent);

                        using (DbCommand command = dal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns))
                        {
                            using (DbCommand updateCommand = dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                            {
                                // The update and delete commands are built once per task UUID on
                                // the same connection and reused for every row by rebinding their
                                // parameters.
                                using (DbCommand cmd_Del = dal.GetDeleteCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader dr = dal.ExecuteReader(command))
                                    {
                                        if (dr != null)
                                        {
                                            while (dr.Read())
                                            {
                                                // Rechecked per row so a long result set stops soon
                                                // after a cancel or a failure elsewhere; rows
                                                // already copied stay copied.
                                                if (!_TaskResult)
                                                {
                                                    return;
                                                }
                                                if (aComm.IsCancel)
                                                {
                                                    return;
                                                }
                                                MSeniorHeaderAtlas model = new MSeniorHeaderAtlas();
                                                ReaderToModel(dr, model, _SelectColumns);
                                                // Each copy gets its own new UUID, used both in the
                                                // copy command and in the grid index entry.
                                                var NewUUID = GuidFactory.GetGuid(aKey);

                                                // The copy command takes the source UUID and rebinds
                                                // the new row to the parent group's plan UUID and ID
                                                // and group UUID and ID.
                                                DbCommand _Cmd = dal.GetCopyCommand(_DBHelper.Conn, model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID,
                                                    _ParentGroup.UUID, _ParentGroup.ID, NewUUID);
                                                dal.ExecuteNonQuery(_Cmd);
                                                // The new cell is indexed under the target group,
                                                // and that group's tree status is marked as edited.
                                                _GridAgent.Add(EDataType.JW_SeniorHeaderAtlas, _ParentGroup.UUID, NewUUID);
                                                _TreeStatus.Add(EDataType.JW_SeniorHeaderAtlas, _ParentGroup.UUID);
                                                _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                                // Tag is the source's value as read before the copy;
                                                // a source tagged Delete is removed from the grid
                                                // index and the table only after its copy has been
                                                // written.
                                                if (model.Tag == ETagType.Delete)
                                                {
                                                    _GridAgent.Delete(EDataType.JW_SeniorHeaderAtlas, model.UUID);
                                                    dal.SetParameter(cmd_Del, DBField.UUID, model.UUID);
                                                    dal.ExecuteNonQuery(cmd_Del);
                                                }
                                                else
                                                {
                                                    // Otherwise the source is kept and stamped Update
                                                    // with the local current time, written through the
                                                    // reused update command keyed by its UUID.
                                                    model.Tag = ETagType.Update;
                                                    model.LastUpdateTime = DateTime.Now;
                                                    dal.SetParameter(updateCommand, DBField.UUID, model.UUID);
                                                    dal.SetParameter(updateCommand, model, _UpdateColumns);
                                                    dal.ExecuteNonQuery(updateCommand);
                                                }

                                                // The source's own group is marked in tree status in
                                                // both branches, since its contents changed by
                                                // either a delete or an update.
                                                _TreeStatus.Add(EDataType.JW_SeniorHeaderAtlas, model.GroupUUID);
                                                _ParentDic[model.GroupUUID] = model.GroupUUID;

                                                // The counter is passed by reference to
                                                // CountIncrement before its value is reported to
                                                // aComm.
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                    catch (Exception aex)
                    {
                        // The error is logged and not rethrown, so the caller is not told; the
                        // cleared flag stops the remaining work.
                        AppBLL.Instance.Print.Error(aex);
                        _TaskResult = false;
                    }
                    }
                }, aComm.Num);
            }
            finally
            {
                _DBHelper.CloseConn();
            }
        }

        /// <summary>
        /// 复制单元格到指定分组
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="_ParentGroup"></param>
        public void CopyToGroup(TaskCommand aComm, DBKey aKey, MGroup _ParentGroup)
        {
            // Same structure as CopyToChildGroup but without update or delete commands: source
            // rows are only read and copied, never changed.
            DBHelper _DBHelper = new DBHelper(aKey);
            try
            {
                List<SqlColumn> list = new List<SqlColumn>();
                list.AddRange(dal.GetColumns());
                var _SelectColumns = list.ToArray();

                int _TaskCurrentCount = 0;
                int _TaskTotalCount = BreakTemplateExtend._AllTaskChilds.Count;
                bool _TaskResult = true;

                var _GridAgent = new GridIndexFactory(aKey);
                var _TreeStatus = new TreeEditStatusFactory(aKey);

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                object _ConnLock = new object();
                // Unlike CopyToChildGroup, there is no cancel or failure check before the select,
                // so each remaining task UUID still runs its query and only the per-row checks
                // stop copying.
                BreakTemplateExtend._AllTaskChilds.ParallelForEach(taskUuid =>
                {
                    lock (_ConnLock)
                    {
                    try
                    {
                        List<SqlWhere> wheres = new List<SqlWhere>();
                        var whereParent = dal.GetWhereContain(ESqlConnectionSign.And, DBField.UUID, taskUuid);
                        wheres.Add(whereParent);

                        using (DbCommand command = dal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns))
                        {
                            using (DbDataReader dr = dal.ExecuteReader(command))
                            {
                                if (dr != null)
                                {
                                    while (dr.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MSeniorHeaderAtlas model = new MSeniorHeaderAtlas();
                                        ReaderToModel(dr, model, _SelectColumns);
                                        var NewUUID = GuidFactory.GetGuid(aKey);

                                        // Each matching row becomes a new row in the parent group
                                        // under a fresh UUID; the source's own group is not marked
                                        // in tree status here.
                                        DbCommand _Cmd = dal.GetCopyCommand(_DBHelper.Conn, model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID,
                                            _ParentGroup.UUID, _ParentGroup.ID, NewUUID);
                                        dal.ExecuteNonQuery(_Cmd);
                                        _GridAgent.Add(EDataType.JW_SeniorHeaderAtlas, _ParentGroup.UUID, NewUUID);
                                        _TreeStatus.Add(EDataType.JW_SeniorHeaderAtlas, _ParentGroup.UUID);
                                        _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception aex)
                    {
                        // Logged and not rethrown; clearing _TaskResult makes later rows return at
                        // their first per-row check.
                        AppBLL.Instance.Print.Error(aex);
                        _TaskResult = false;
                    }
                    }
                }, aComm.Num);
            }
            finally
            {
                // Closes the connection shared by all iterations, including after an error.
                _DBHelper.CloseConn();
            }
        }
    }
}

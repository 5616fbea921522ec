using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Collections.Concurrent;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级-成分检测因子
    /// </summary>
    public partial class BSeniorIosDetail
    {
        #region 删除转粘贴
        /// <summary>
        /// 删除转粘贴
        /// </summary>
        /// <param name="aComm">命令执行状态</param>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aKey">数据Key</param>
        /// <param name="aGridAgent">二维表代理类</param>
        /// <param name="aTreeStatus">树形结构编辑状态</param>
        /// <param name="aOldGroupUUID">原分组UUID</param>
        /// <param name="aNewPlanUUID">新项目UUID</param>
        /// <param name="aNewGroupUUID">新分组UUID</param>
        /// <returns>执行结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
                                                 Int64 aOldGroupUUID, Int64 aNewPlanUUID, Int64 aNewGroupUUID)
        {
            try
            {
                // This method takes the caller's connection, grid agent and tree agent and never
                // commits them. Returning false leaves the rollback to the caller.
                if (aComm.IsCancel) { return false; }//为取消时返回false

                #region 查询列

                //查询列
                SqlColumn[] columns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, TableName = JW_SeniorIosDetail.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.GroupUUID, TableName = JW_SeniorIosDetail.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.Tag, TableName = JW_SeniorIosDetail.TableName },
                };
                //更新列
                string[] updatecolumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.LastUpdateTime, };
                //记录父分组
                ConcurrentDictionary<Int64, Int64> dicParent = new ConcurrentDictionary<Int64, Int64>();
                #endregion

                #region 修改检测项目的项目UUID

                //更新条件
                List<SqlWhere> todos = new List<SqlWhere>();
                //更新条件-分组
                SqlWhere where = s_ISeniorIosDetail.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.GroupUUID, aOldGroupUUID);
                // Selects every row of the old group, so an empty group simply does nothing and
                // returns true.
                todos.Add(where);

                //获取源数据
                using (var command = s_ISeniorIosDetail.GetSelectCommand(aConn, todos, null, null, columns))
                using (var updatecommand = s_ISeniorIosDetail.GetUpdateCommand(aConn, 0, updatecolumns))
                using (var deletecommand = s_ISeniorIosDetail.GetDeleteCommand(aConn, 0))
                using (var reader = s_ISeniorIosDetail.ExecuteReader(command))
                {
                    // A null reader is treated as no rows, not as a failure.
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            // A cancel mid-read returns false right away, and the rows already
                            // processed are left for the caller's transaction to deal with.
                            if (aComm.IsCancel) { return false; }//为取消时返回false
                            //填充数据
                            MSeniorIosDetail temp = new MSeniorIosDetail();
                            BSeniorIosDetail.ReaderToModel(reader, temp, columns);
                            //生成新UUID
                            Int64 newuuid = GuidFactory.GetGuid(aKey);
                            //更新删至备份表
                            var delbak = s_ISeniorIosDetail.GetDeleteReAddCommand(aConn, temp.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, newuuid);
                            // This copies the source row into the target group under newuuid
                            // before the source row is deleted or tagged. The order value passed
                            // is always 0, so moved rows keep no ordering of their own.
                            s_ISeniorIosDetail.ExecuteNonQuery(delbak);
                            aGridAgent.Add(EDataType.SeniorIosDetail, aNewGroupUUID, newuuid);

                            // Rows still tagged Add are physically deleted, along with their grid
                            // entry. All other rows are kept and only tagged Del, so the deletion
                            // can still be tracked. In both cases the copy made under newuuid
                            // stays in place.
                            if (temp.Tag == ETagType.Add)
                            {
                                //Tag为新增直接删除
                                aGridAgent.Delete(EDataType.SeniorIosDetail, temp.UUID);
                                s_ISeniorIosDetail.SetParameter(deletecommand, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, temp.UUID);
                                s_ISeniorIosDetail.ExecuteNonQuery(deletecommand);
                            }
                            else
                            {
                                temp.Tag = ETagType.Delete;
                                temp.LastUpdateTime = DateTime.Now;
                                s_ISeniorIosDetail.SetParameter(updatecommand, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, temp.UUID);
                                s_ISeniorIosDetail.SetParameter(updatecommand, temp, updatecolumns);
                                s_ISeniorIosDetail.ExecuteNonQuery(updatecommand);
                            }

                            // The key and the value are the same group UUID, so the dictionary
                            // only serves as a thread-safe set of groups to check for duplicates.
                            dicParent[temp.GroupUUID] = temp.GroupUUID;
                            //树状图状更新
                            aTreeStatus.Add(EDataType.SeniorIosDetail, temp.GroupUUID);
                        }
                    }
                }
                #endregion

                //检索数据前先保存，否则数据不是实施的
                //重复检查
                if (EditorConfig.IgnoreRepeatCheck == 0 && dicParent.Count > 0)
                {
                    // The check runs on the caller's connection before the caller saves anything,
                    // so uncommitted changes from this move are included. It is skipped when no
                    // row was found.
                    RepeatValid(aConn, dicParent.Keys.ToList());
                }

                // Source rows are now removed or tagged Del, and the copies sit in aNewGroupUUID.
                // Nothing is saved until the caller commits.
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion

        #region 粘贴
#if BSENIORIOSDETAIL_COPYFROMSOURCE
        // Its copy from another account (CopyPasteFormSource) is written for another iOS-detail table; see there.
        /// <summary>
        /// 粘贴入口
        /// </summary>
        /// <param name="aComm">命令执行状态</param>
        /// <param name="aKey">数据Key</param>
        /// <param name="aNewGroupUUIDList">新分组UUID</param>
        /// <param name="aData">粘贴数据</param>
        /// <returns>执行结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean Paste(TaskCommand aComm, DBKey aKey, List<Int64> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            try
            {
                if (aComm.IsCancel) { return false; }//为取消时返回false
                // Any edit type other than Copy or Cut does nothing and counts as success.
                switch (aData.EditType)
                {
                    case CopyCutPasteType.Copy:
                        // The same key means the clipboard rows live in this database and can be
                        // copied with in-database commands. Any other key means they must be read
                        // from another database.
                        if (aData.Key.Key == aKey.Key) // 同源粘贴
                        {
                            return CopyPaste(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                        else
                        {
                            return CopyPasteFormSource(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                    case CopyCutPasteType.Cut:
                        return CutPaste(aComm, aKey, aNewGroupUUIDList, aData);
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
#endif

        #region 剪切粘贴
        /// <summary>
        /// 剪切粘贴
        /// </summary>
        /// <param name="aComm">命令执行状态</param>
        /// <param name="aKey">数据Key</param>
        /// <param name="aNewGroupUUIDList">新分组UUID</param>
        /// <param name="aData">粘贴数据</param>
        /// <returns>执行结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Boolean CutPaste(TaskCommand aComm, DBKey aKey, List<Int64> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            #region 变量定义
            //数据库操作工厂
            DBHelper helper = new DBHelper(aKey);
            // The transaction is opened before try, so the finally block always has a writer to
            // release, even when the method returns early because of a cancel.
            helper.BeginTransaction();

            //二维表编辑代理
            var gridagent = new GridIndexFactory(aKey);
            //树形结构编辑状态代理
            var treeStatus = new TreeEditStatusFactory(aKey);
            #endregion

            try
            {

                // Returning here skips both commit and rollback. The finally block still releases
                // the writer.
                if (aComm.IsCancel) { return false; }//为取消时返回false

                #region 定义
                //查询列
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, TableName = JW_SeniorIosDetail.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.GroupUUID, TableName = JW_SeniorIosDetail.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.Tag, TableName = JW_SeniorIosDetail.TableName },
                };
                //更新列
                String[] _UpdateColumns = new String[] { Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.LastUpdateTime, };
                //记录父分组
                ConcurrentDictionary<Int64, Int64> dicParent = new ConcurrentDictionary<Int64, Int64>();
                //总计数
                Int32 _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                //当前计数
                Int32 _TaskCurrentCount = 0;
                //执行结果
                Boolean _TaskResult = true;
                #endregion

                //过程在读取时进行粘贴，读取部分数据后释放会话，否则大数据量读取时间太长
                foreach (var item in aNewGroupUUIDList)
                {
                    //排除未知错误继续执行
                    if (!_TaskResult || aComm.IsCancel) { break; }

                    //获取新分组
                    var _ParentGroup = BGroup.GetByIndex(helper.Conn, item);

                    //通过任务拆分工具类按照比例将Id， List<Id> 拆分成N个线程执行任务
                    var tasks = Domain.Common.TaskSplitHelper<Int64>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount);

                    var options = new ParallelOptions { MaxDegreeOfParallelism = 8 };
                    // Each chunk from the split runs on its own worker, at most eight at a time,
                    // and all of them share the one connection and transaction held by helper. The
                    // next target group is not started until every chunk for this group has
                    // finished.
                    Parallel.ForEach(tasks, options, CutPasteTaskMethod);

                    #region 粘贴任务

                    //任务内方法
                    //进度
                    void _TaskProgress(TaskCommand c) { c.ReportValue(_TaskCurrentCount, _TaskTotalCount); }

                    void CutPasteTaskMethod(List<Int64> aTaskData)
                    {
                        //拆分后的每组进行for循环
                        foreach (var aItem in aTaskData)
                        {
                            //任务取消则不执行
                            if (_TaskResult == false || aComm.IsCancel) { return; }
                            //设置进度条
                            _TaskProgress(aComm);

                            #region 非事务变量
                            //数据库连接保存，保证_DalHelper释放后还可以使用
                            DbConnection tempconn = helper.Conn;
                            #endregion

                            #region 更新源数据

                            //更新条件
                            List<SqlWhere> todos = new List<SqlWhere>();
                            //更新条件-UUID
                            SqlWhere where = s_ISeniorIosDetail.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, aItem);
                            // Each clipboard index is looked up by UUID, so an index whose row no
                            // longer exists produces no read and is skipped.
                            todos.Add(where);

                            //获取源数据
                            using (var command = s_ISeniorIosDetail.GetSelectCommand(tempconn, todos, null, null, _SelectColumns))
                            using (var updatecommand = s_ISeniorIosDetail.GetUpdateCommand(tempconn, 0, _UpdateColumns))
                            using (var deletecommand = s_ISeniorIosDetail.GetDeleteCommand(tempconn, 0))
                            using (var reader = s_ISeniorIosDetail.ExecuteReader(command))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // Returns only from this chunk. The outer method sees
                                        // IsCancel afterward and rolls back.
                                        if (aComm.IsCancel) { return; }//为取消时返回

                                        //填充数据
                                        MSeniorIosDetail temp = new MSeniorIosDetail();
                                        BSeniorIosDetail.ReaderToModel(reader, temp, _SelectColumns);

                                        //生成新UUID
                                        Int64 newuuid = GuidFactory.GetGuid(aKey);
                                        //更新剪切源，剔除并放入最新分组
                                        var cutcommand = s_ISeniorIosDetail.GetDeleteReAddCommand(tempconn, temp.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, newuuid);
                                        // The copy is written before the source row is removed or
                                        // tagged, under the new group's plan and group keys.
                                        s_ISeniorIosDetail.ExecuteNonQuery(cutcommand);

                                        //在映射添加需要移除的网格数据
                                        gridagent.Add(EDataType.SeniorIosDetail, _ParentGroup.UUID, newuuid);

                                        //判断是否有审核数据
                                        if (temp.Tag == ETagType.Add)
                                        {
                                            //Tag为新增直接删除
                                            gridagent.Delete(EDataType.SeniorIosDetail, temp.UUID);
                                            s_ISeniorIosDetail.SetParameter(deletecommand, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, temp.UUID);
                                            s_ISeniorIosDetail.ExecuteNonQuery(deletecommand);
                                        }
                                        else
                                        {
                                            temp.Tag = ETagType.Delete;
                                            temp.LastUpdateTime = DateTime.Now;
                                            //将源数据标记成删除状态
                                            s_ISeniorIosDetail.SetParameter(updatecommand, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, temp.UUID);
                                            s_ISeniorIosDetail.SetParameter(updatecommand, temp, _UpdateColumns);
                                            s_ISeniorIosDetail.ExecuteNonQuery(updatecommand);
                                        }

                                        //记录父编号
                                        dicParent[temp.GroupUUID] = temp.GroupUUID;
                                        //树状图状更新
                                        treeStatus.Add(EDataType.SeniorIosDetail, temp.GroupUUID);

                                        //记录当前进度
                                        _TaskCurrentCount++;
                                    }
                                }

                            }
                            #endregion
                        }
                    }

                    #endregion
                }

                //检索数据前先保存，否则数据不是实时的
                //重复检查
                if (EditorConfig.IgnoreRepeatCheck == 0 && dicParent.Count > 0)
                {
                    // The duplicate check runs on the transaction's connection before the commit,
                    // so it sees the rows this paste has just written but not yet saved. It covers
                    // only the source groups collected in dicParent.
                    RepeatValid(helper.Conn, dicParent.Keys.ToList());
                }

                #region 状态处理

                // A cancel or a failed result rolls back every write made for all groups. The grid
                // and tree agents are committed only after the database commit succeeds, so they
                // never hold changes that were rolled back.
                if (aComm.IsCancel || !_TaskResult)
                {
                    // A cancel or a failed result rolls back every write made for all groups. The
                    // grid and tree agents are committed only after the database commit succeeds,
                    // so they never hold changes that were rolled back.
                    helper.Rollback();
                    return false;
                }
                //提交事务，保存转储信息
                helper.Commit();

                //保存整理
                gridagent.Commit();

                //更新状态树形结构编辑状态
                treeStatus.Commit();
                #endregion

                return true;

                #region 异常
            }
            catch (Exception ex)
            {
                // Any exception undoes all groups already pasted. The grid and tree agents are not
                // committed on this path.
                helper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                //记录日志
                return false;
            }
            finally
            {
                //释放数据连接
                helper.ReleaseWriter();
            }
            #endregion
        }
        #endregion

        #region 复制粘贴
        /// <summary>
        /// 复制粘贴
        /// </summary>
        /// <param name="aComm">命令执行状态</param>
        /// <param name="aKey">数据Key</param>
        /// <param name="aNewGroupUUIDList">新分组UUID</param>
        /// <param name="aData">粘贴数据</param>
        /// <returns>执行结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Boolean CopyPaste(TaskCommand aComm, DBKey aKey, List<Int64> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            #region 变量定义
            //数据库操作工厂
            DBHelper helper = new DBHelper(aKey);
            // The transaction is opened before try, so the finally block always has a writer to
            // release, even when the method returns early because of a cancel.
            helper.BeginTransaction();

            //二维表编辑代理
            var gridagent = new GridIndexFactory(aKey);
            //树形结构编辑状态代理
            var treeStatus = new TreeEditStatusFactory(aKey);
            #endregion

            try
            {
                if (aComm.IsCancel) { return false; }//为取消时返回false

                #region 定义
                //查询列
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, TableName = JW_SeniorIosDetail.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.Tag, TableName = JW_SeniorIosDetail.TableName },};

                //记录父分组
                ConcurrentDictionary<Int64, Int64> dicParent = new ConcurrentDictionary<Int64, Int64>();
                //总计数
                Int32 _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                //当前计数
                Int32 _TaskCurrentCount = 0;
                //执行结果
                Boolean _TaskResult = true;
                #endregion

                //过程在读取时进行粘贴，读取部分数据后释放会话，否则大数据量读取时间太长
                foreach (var item in aNewGroupUUIDList)
                {
                    //排除未知错误继续执行
                    if (!_TaskResult || aComm.IsCancel) { break; }

                    //获取新分组
                    var _ParentGroup = BGroup.GetByIndex(helper.Conn, item);

                    //通过任务拆分工具类按照比例将Id， List<Id> 拆分成N个线程执行任务
                    var tasks = Domain.Common.TaskSplitHelper<Int64>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount);

                    var options = new ParallelOptions { MaxDegreeOfParallelism = 8 };
                    // Each chunk from the split runs on its own worker, at most eight at a time,
                    // and all of them share the one connection and transaction held by helper. The
                    // next target group is not started until every chunk for this group has
                    // finished.
                    Parallel.ForEach(tasks, options, CopyPasteTaskMethod);

                    #region 任务方法
                    //任务内方法
                    //进度
                    void _TaskProgress(TaskCommand c) { c.ReportValue(_TaskCurrentCount, _TaskTotalCount); }

                    void CopyPasteTaskMethod(List<Int64> aTaskData)
                    {
                        //拆分后的每组进行for循环
                        foreach (var aItem in aTaskData)
                        {
                            //任务取消则不执行
                            if (_TaskResult == false || aComm.IsCancel) { return; }
                            //设置进度条
                            _TaskProgress(aComm);

                            #region 非事务变量
                            //数据库连接保存，保证_DalHelper释放后还可以使用
                            DbConnection tempconn = helper.Conn;
                            #endregion

                            #region 更新源数据

                            //更新条件
                            List<SqlWhere> todos = new List<SqlWhere>();
                            //更新条件-UUID
                            SqlWhere where = s_ISeniorIosDetail.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, aItem);
                            // Each clipboard index is looked up by UUID, so an index whose row no
                            // longer exists produces no read and is skipped.
                            todos.Add(where);

                            //获取源数据
                            using (var command = s_ISeniorIosDetail.GetSelectCommand(tempconn, todos, null, null, _SelectColumns))
                            using (var reader = s_ISeniorIosDetail.ExecuteReader(command))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // Returns only from this chunk. The outer method sees
                                        // IsCancel afterward and rolls back.
                                        if (aComm.IsCancel) { return; }//为取消时返回

                                        //填充数据
                                        MSeniorIosDetail temp = new MSeniorIosDetail();
                                        BSeniorIosDetail.ReaderToModel(reader, temp, _SelectColumns);

                                        //生成新UUID
                                        Int64 newuuid = GuidFactory.GetGuid(aKey);
                                        //复制成新数据，到新位置
                                        var copycommand = s_ISeniorIosDetail.GetCopyCommand(tempconn, temp.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, newuuid);
                                        s_ISeniorIosDetail.ExecuteNonQuery(copycommand);

                                        //在映射添加新的网格数据
                                        gridagent.Add(EDataType.SeniorIosDetail, _ParentGroup.UUID, newuuid);
                                        // Only the target group changes, so it alone is recorded
                                        // for the tree refresh.
                                        treeStatus.Add(EDataType.SeniorIosDetail, _ParentGroup.UUID);
                                        //记录父编号
                                        dicParent[_ParentGroup.UUID] = _ParentGroup.UUID;

                                        //记录当前进度
                                        _TaskCurrentCount++;
                                    }
                                }

                            }
                            #endregion
                        }
                    }
                    #endregion
                }

                //重复检查
                if (EditorConfig.IgnoreRepeatCheck == 0 && dicParent.Count > 0)
                {
                    // The duplicate check runs before the commit, on the same connection, so the
                    // freshly copied rows are included. dicParent holds only target groups here.
                    RepeatValid(helper.Conn, dicParent.Keys.ToList());
                }

                //判断执行结果
                if (aComm.IsCancel || !_TaskResult)
                {
                    // Rolls back every copied row. The grid and tree agents are not committed, so
                    // their pending entries are not saved.
                    helper.Rollback();
                    return false;
                }
                //提交事务，保存转储信息
                helper.Commit();

                //保存整理
                gridagent.Commit();

                //更新状态树形结构编辑状态
                treeStatus.Commit();
                return true;

                #region 异常
            }
            catch (Exception ex)
            {
                // Any exception undoes all groups already pasted. The grid and tree agents are not
                // committed on this path.
                helper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                //记录日志
                return false;
            }
            finally
            {
                //释放数据连接
                helper.ReleaseWriter();
            }
            #endregion
        }
        #endregion

        #region 同源复制粘贴
#if BSENIORIOSDETAIL_COPYFROMSOURCE
        // Written for another iOS-detail table: it reads the source through ISeniorIosDetail.GetSelectDBLinkCommand
        // and writes Prj_UUID, Status (EStatus.Normal), CreateTime, CreateUserID and LastUpdateUserID columns (from
        // EditorConfig.UserID) and AssignedInitValue, which no part holds; nothing in the first commit calls Paste.
        /// <summary>
        /// 同源复制粘贴
        /// </summary>
        /// <param name="aComm">命令执行状态</param>
        /// <param name="aKey">数据Key</param>
        /// <param name="aNewGroupUUIDList">新分组UUID</param>
        /// <param name="aData">粘贴数据</param>
        /// <returns>执行结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Boolean CopyPasteFormSource(TaskCommand aComm, DBKey aKey, List<Int64> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            #region 变量定义
            //数据来源库
            DBHelper sourceHelper = new DBHelper(aData.Key);

            //数据库操作工厂
            DBHelper targetHelper = new DBHelper(aKey);
            // Only the target side gets a transaction and a writer release. sourceHelper is used
            // just for its connection.
            targetHelper.BeginTransaction();

            //二维表编辑代理
            var gridagent = new GridIndexFactory(aKey);
            //树形结构编辑状态代理
            var treeStatus = new TreeEditStatusFactory(aKey);
            #endregion

            try
            {
                if (aComm.IsCancel) { return false; }//为取消时返回false

                #region 定义
                //来源库插入属性
                List<string> _ValidColumns = new List<string>() { Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, };

                //路径+文件名
                string _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                //记录父分组
                ConcurrentDictionary<Int64, Int64> dicParent = new ConcurrentDictionary<Int64, Int64>();
                //总计数
                Int32 _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                //当前计数
                Int32 _TaskCurrentCount = 0;
                //执行结果
                Boolean _TaskResult = true;
                #endregion

                //过程在读取时进行粘贴，读取部分数据后释放会话，否则大数据量读取时间太长
                foreach (var item in aNewGroupUUIDList)
                {
                    //排除未知错误继续执行
                    if (!_TaskResult || aComm.IsCancel) { break; }

                    //获取插入父分组
                    var _ParentGroup = BGroup.GetByIndex(targetHelper.Conn, item);

                    //通过任务拆分工具类按照比例将Id， List<Id> 拆分成N个线程执行任务
                    var tasks = Domain.Common.TaskSplitHelper<Int64>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount);

                    var options = new ParallelOptions { MaxDegreeOfParallelism = 8 };
                    // Each chunk from the split runs on its own worker, at most eight at a time.
                    // Rows are read through sourceHelper's connection and written through the same
                    // connection, not through targetHelper's transaction.
                    Parallel.ForEach(tasks, options, CopyPasteFormSourceTaskMethod);

                    //树状图状更新
                    treeStatus.Add(EDataType.SeniorIosDetail, _ParentGroup.UUID);

                    //记录父编号
                    dicParent[_ParentGroup.UUID] = _ParentGroup.UUID;

                    #region 

                    //任务内方法
                    void CopyPasteFormSourceTaskMethod(List<Int64> aTaskData)
                    {
                        //拆分后的每组进行for循环
                        foreach (var aItem in aTaskData)
                        {
                            //任务取消则不执行
                            if (_TaskResult == false || aComm.IsCancel) { return; }
                            //设置进度条
                            _TaskProgress(aComm);

                            #region 非事务变量
                            //数据库连接保存，保证_DalHelper释放后还可以使用
                            DbConnection tempconn = sourceHelper.Conn;
                            #endregion

                            #region 更新源数据

                            //更新条件
                            List<SqlWhere> todos = new List<SqlWhere>();
                            //更新条件-UUID
                            SqlWhere xlparawhere = s_ISeniorIosDetail.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, aItem);
                            // Each clipboard index is looked up by UUID, so an index whose row no
                            // longer exists produces no read and is skipped.
                            todos.Add(xlparawhere);

                            //获取源数据
                            using (var command = s_ISeniorIosDetail.GetSelectDBLinkCommand(tempconn, _Para, todos))
                            using (var reader = s_ISeniorIosDetail.ExecuteReader(command))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // Returns only from this chunk. The outer method sees
                                        // IsCancel afterward and rolls back.
                                        if (aComm.IsCancel) { return; }//为取消时返回

                                        //填充数据
                                        MSeniorIosDetail temp = new MSeniorIosDetail();
                                        // Only the UUID column is mapped from the source reader.
                                        BSeniorIosDetail.ReaderToModel(reader, temp, _ValidColumns);

                                        // The model is reset to initial values before the target
                                        // fields are filled in. Only the UUID column was read from
                                        // the source, so every other field comes from this reset
                                        // or from the assignments below.
                                        temp.AssignedInitValue();
                                        //复制成新数据
                                        temp.Prj_UUID = _ParentGroup.Prj_UUID;
                                        temp.GroupUUID = _ParentGroup.UUID;
                                        // An inserted row counts as new in the target, so it is
                                        // tagged Add with Normal status and stamped with the
                                        // current user and time.
                                        temp.Tag = ETagType.Add;
                                        temp.Status = EStatus.Normal;
                                        temp.CreateTime = DateTime.Now;
                                        temp.LastUpdateTime = DateTime.Now;
                                        temp.CreateUserID = EditorConfig.UserID;
                                        temp.LastUpdateUserID = EditorConfig.UserID;

                                        //插入新数据
                                        var insertcommand = s_ISeniorIosDetail.GetInsertCommand(tempconn, temp);
                                        s_ISeniorIosDetail.ExecuteNonQuery(insertcommand);

                                        //记录当前进度
                                        _TaskCurrentCount++;
                                    }
                                }

                            }
                            #endregion
                        }
                    }
                    #endregion
                }

                //检索数据前先保存，否则数据不是实时的
                //重复检查
                if (EditorConfig.IgnoreRepeatCheck == 0 && dicParent.Count > 0)
                {
                    // The check runs on the target connection before the commit. dicParent holds
                    // one entry per target group, added after that group's parallel pass.
                    RepeatValid(targetHelper.Conn, dicParent.Keys.ToList());
                }

                //判断执行结果
                if (aComm.IsCancel || !_TaskResult)
                {
                    // Rolls back the target transaction only. The grid and tree agents are not
                    // committed on this path.
                    targetHelper.Rollback();
                    return false;
                }
                //提交事务，保存转储信息
                targetHelper.Commit();

                //保存整理
                gridagent.Commit();

                //更新状态树形结构编辑状态
                treeStatus.Commit();

                return true;

                #region 异常
            }
            catch (Exception ex)
            {
                // Any exception rolls back the target transaction. The finally block still
                // releases the writer.
                targetHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                //记录日志
                return false;
            }
            finally
            {
                //释放数据连接
                targetHelper.ReleaseWriter();
            }
            #endregion
        }
#endif
        #endregion

        #endregion

        #region 复制剪切粘贴

        /// <summary>
        /// 复制剪切粘贴
        /// </summary>
        /// <param name="aComm">命令执行状态</param>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aKey">数据Key</param>
        /// <param name="aGridAgent">二维表代理类</param>
        /// <param name="aTreeStatus">树形结构编辑状态</param>
        /// <param name="aEditType">数据编辑类型</param>
        /// <param name="aOldGroupUUID">原分组UUID</param>
        /// <param name="aNewPlanUUID">新项目UUID</param>
        /// <param name="aNewPlanID">新项目索引</param>
        /// <param name="aNewGroupUUID">新分组UUID</param>
        /// <param name="aNewGroupID">新分组索引</param>
        /// <returns>执行结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, CopyCutPasteType aEditType,
                                                  Int64 aOldGroupUUID, Int64 aNewPlanUUID, Int64 aNewPlanID, Int64 aNewGroupUUID, Int64 aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel) { return false; }//为取消时返回false


                // Any edit type other than Copy or Cut does nothing and counts as success.
                switch (aEditType)
                {
                    case CopyCutPasteType.Copy:
                        return ParentPaste_Copy_Common(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    case CopyCutPasteType.Cut:
                        return ParentCutPaste(aComm, aConn, aKey, aGridAgent,aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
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

        #region 剪切粘贴

        /// <summary>
        /// 剪切粘贴
        /// </summary>
        /// <param name="aComm">命令执行状态</param>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aKey">数据Key</param>
        /// <param name="aGridAgent">二维表代理类</param>
        /// <param name="aTreeStatus">树形结构编辑状态</param>
        /// <param name="aOldGroupUUID">原分组UUID</param>
        /// <param name="aNewPlanUUID">新项目UUID</param>
        /// <param name="aNewPlanID">新项目索引</param>
        /// <param name="aNewGroupUUID">新分组UUID</param>
        /// <param name="aNewGroupID">新分组索引</param>
        /// <returns>执行结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Boolean ParentCutPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
                                                  Int64 aOldGroupUUID, Int64 aNewPlanUUID, Int64 aNewPlanID, Int64 aNewGroupUUID, Int64 aNewGroupID)
        {
            try
            {
                //任务取消直接返回
                if (aComm.IsCancel) { return false; }

                #region 变量

                //查询列
                SqlColumn[] columns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, TableName = JW_SeniorIosDetail.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.GroupUUID, TableName = JW_SeniorIosDetail.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.Tag, TableName = JW_SeniorIosDetail.TableName },
                };
                //更新列
                string[] updatecolumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.LastUpdateTime, };
                //记录父分组
                ConcurrentDictionary<Int64, Int64> dicParent = new ConcurrentDictionary<long, long>();
                #endregion

                #region 修改检测项目的项目UUID

                //更新条件
                List<SqlWhere> todos = new List<SqlWhere>();
                //更新条件-分组
                SqlWhere where = s_ISeniorIosDetail.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.GroupUUID, aOldGroupUUID);
                // Selects every row of the old group, so an empty group does nothing and skips the
                // duplicate check.
                todos.Add(where);

                //获取源数据
                using (var command = s_ISeniorIosDetail.GetSelectCommand(aConn, todos, null, null, columns))
                using (var updatecommand = s_ISeniorIosDetail.GetUpdateCommand(aConn, 0, updatecolumns))
                using (var deletecommand = s_ISeniorIosDetail.GetDeleteCommand(aConn, 0))
                using (var reader = s_ISeniorIosDetail.ExecuteReader(command))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            // A cancel mid-read returns false right away, and the rows already
                            // processed are left for the caller's transaction to deal with.
                            if (aComm.IsCancel) { return false; }//为取消时返回false
                            MSeniorIosDetail temp = new MSeniorIosDetail();
                            BSeniorIosDetail.ReaderToModel(reader, temp, columns);
                            //生成新UUID
                            Int64 newuuid = GuidFactory.GetGuid(aKey);
                            //复制成新数据，放入新分组
                            var copycommand = s_ISeniorIosDetail.GetCopyCommand(aConn, temp.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, newuuid);
                            s_ISeniorIosDetail.ExecuteNonQuery(copycommand);

                            //在映射添加新的网格数据
                            aGridAgent.Add(EDataType.SeniorIosDetail, aNewGroupUUID, newuuid);
                            aTreeStatus.Add(EDataType.SeniorIosDetail, aNewGroupUUID);
                            // The new group is recorded for every row, but since the dictionary is
                            // keyed by UUID it still ends up holding a single entry.
                            dicParent[aNewGroupUUID] = aNewGroupUUID;

                            //判断是否有审核数据
                            if (temp.Tag == ETagType.Add)
                            {
                                //Tag为新增直接删除
                                aGridAgent.Delete(EDataType.SeniorIosDetail, temp.UUID);
                                s_ISeniorIosDetail.SetParameter(deletecommand, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, temp.UUID);
                                s_ISeniorIosDetail.ExecuteNonQuery(deletecommand);
                            }
                            else
                            {
                                temp.Tag = ETagType.Delete;
                                temp.LastUpdateTime = DateTime.Now;
                                //将源数据标记成删除状态
                                s_ISeniorIosDetail.SetParameter(updatecommand, Editor.Domain.EditorDB.TableColumn.CSeniorIosDetail.UUID, temp.UUID);
                                s_ISeniorIosDetail.SetParameter(updatecommand, temp, updatecolumns);
                                s_ISeniorIosDetail.ExecuteNonQuery(updatecommand);
                            }

                            // Records the source group as changed in the tree status, alongside
                            // the new group recorded above.
                            aTreeStatus.Add(EDataType.SeniorIosDetail, temp.GroupUUID);
                            dicParent[temp.GroupUUID] = temp.GroupUUID;
                        }
                    }
                }
                #endregion

                // Checked again after the read so that a late cancel skips the duplicate check.
                if (aComm.IsCancel) { return false; }//为取消时返回false

                //检索数据前先保存，否则数据不是实时的
                //重复检查
                if (EditorConfig.IgnoreRepeatCheck == 0 && dicParent.Count > 0)
                {
                    // dicParent holds both the new group and every source group, so duplicates are
                    // checked on each side of the move. This method never commits or rolls back;
                    // the caller owns the transaction.
                    RepeatValid(aConn, dicParent.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion

        #endregion
    }
}

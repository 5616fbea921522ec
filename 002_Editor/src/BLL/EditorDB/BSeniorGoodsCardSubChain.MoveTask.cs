/*
 * Moves rows of the senior goods card sub-chain table in two variants that share one pattern. Each
 * method runs on a worker thread, removes duplicate ids, and walks them in chunks of 32, one chunk
 * at a time. Each chunk is read back with a UUID contains-filter, and each row is either
 * physically deleted when tagged Delete or rewritten with Tag Update and a new LastUpdateTime.
 * Every processed row also registers its group with the tree edit status helper and reports
 * progress through the TaskCommand. MoveTaskChild also copies each row under a new id from
 * GuidFactory and adds that id to the grid index before the delete or update.
 */
using System;
using System.Collections.Concurrent;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using System.Transactions;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSubChain
    {
        #region 移动数据

        /// <summary>
        /// 注意：该方法针对现有的产品结构进行编辑操作。如果要复制生成新的产品结构请调用Copy方法。
        /// 移动数据至新父节点下
        /// </summary>
        /// <param name="parentkey">数据的父级组Key</param>
        /// <param name="taskUuid">数据Guid集合</param>
        /// <param name="aStr">数据DataGuid异步返回接口</param>
        /// <param name="aComm">命令信息接口</param>
        /// <returns>返回命令状态</returns>
        public async Task<bool> MoveTask(DBKey parentkey, List<long> taskUuid, Action<List<long>> aStr, TaskCommand aComm)
        {
            //根据父节点包含的子节点类型进行分组判断计算
            return await Task.Run(() =>
            {
                //数据数量
                int taskTotalCount = taskUuid.Count;

                //单进程结果
                bool taskResult = true;

                //当前计数
                int taskCurrentCount = 0;

                //SQL语句查询Data表指定字段的数据
                SqlColumn[] selectColumns =
                {
            new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID),
            new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ID),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.Name),
            new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.IndexUUID),
            new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupUUID),
            new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupID),
            new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.PlanUUID),
            new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.PlanID),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.Deleted),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.Invalid),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.Logged),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.Sort ) ,
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.Default ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.ReFlag ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.Deep ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.IsLeaf),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.Path),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.Miner),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.GoodsUUID),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.CardUUID   ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.CardName   ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.ChainUUID  ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.ChainName  ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.Type       ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.DisplayType),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.TextVa1e         ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.SelectUUID       ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.SelectName       ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.SelectValue      ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.defChainPicUUID  ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.defChainPicName  ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.defChainPicValue ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.PicUUID          ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.PicName          ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.PicValue         ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.Number           ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.NumberDesc       ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.DecimalPlace     ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.MinValue         ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.MaxValue         ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.Unit             ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.Flag             ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.CreateTime       ),
            new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LastUpdateTime   ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.ModifyTime       ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.ModifyMan        ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.ModifyManID      ),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.Remark      )
        };
                //SQL语句更新Data表指定字段
                string[] updateColumns =
                {
                    enumSQLName.JW_SeniorGoodsCardSubChain.Name
                    , Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag
                    , enumSQLName.JW_SeniorGoodsCardSubChain.IndexUUID
                    , Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupUUID
                    , Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupID
                    , Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LastUpdateTime
                };

                // Dirty reads are allowed inside the scope; because the scope uses RequiresNew, it
                // never joins an ambient transaction of the caller and gets a transaction of its
                // own.
                TransactionOptions option = new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted };
                // The scope stays open for the whole chunk loop, so every select, delete and
                // update of every chunk is issued while this one scope is ambient; it is disposed
                // when the worker lambda leaves this block.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.RequiresNew, option))
                {
                    // parentkey is used only here: its plan and solve ids choose the database
                    // helper, and every command below runs on that helper's single connection.
                    using (DBHelper _DBHelper = DBFactory.GetDBHelper(parentkey.PlanID, parentkey.SolveID))
                    {
                        // The grid index helper gets the same connection and the command object;
                        // it is disposed before the database helper, in reverse order of creation.
                        using (GridIndexFactory _GridAgent = new GridIndexFactory(_DBHelper, aComm))
                        {
                            // The tree status helper receives one Add call per processed row,
                            // keyed by this object's UUID and that row's GroupUUID, whether the
                            // row was deleted or updated.
                            using (TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(_DBHelper, aComm))
                            {
                                // 保存更改过的父节点
                                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                                // A degree of 1 makes Parallel.ForEach run one chunk at a time, so
                                // the captured taskResult flag, the progress counter and the
                                // single connection are never used by two chunks at once.
                                ParallelOptions po = new ParallelOptions();
                                // Raising this value would let several chunks share one connection
                                // and one unsynchronized result flag at the same time.
                                po.MaxDegreeOfParallelism = 1;
                                //TaskUuid有重复的情况比如 2514366322297012
                                //去掉重复
                                taskUuid = Sub.ConvertUtils.ToList<long>(new HashSet<long>(taskUuid).ToArray());


                                // Chunks come from ChunkList with size 32 over the already
                                // de-duplicated ids; each chunk becomes exactly one select with a
                                // contains-filter on UUID.
                                Parallel.ForEach(Sub.EditorUtils.ChunkList(taskUuid, 32), po, (chunkUuid) =>
                                {
                                    // The try covers the whole chunk body, so an exception in a
                                    // select, delete, update or helper call is caught here and
                                    // does not escape Parallel.ForEach as an AggregateException.
                                    try
                                    {
                                        // Once an earlier chunk has failed, every later chunk
                                        // returns at once without touching the database, and the
                                        // result stays false.
                                        if (!taskResult)
                                        {
                                            // Returning from the lambda only ends this chunk;
                                            // Parallel.ForEach still hands out the remaining
                                            // chunks, which all stop at this same check.
                                            return;
                                        }
                                        //判断是否取消
                                        if (aComm.IsCancel)
                                        {
                                            // Cancellation stops further work but leaves
                                            // taskResult unchanged, so a cancelled move still
                                            // returns true to the caller.
                                            return;
                                        }

                                        // The where list holds one condition only, joined with
                                        // And: the row's UUID must be among the ids of the current
                                        // chunk.
                                        List<SqlWhere> sqlWheres = new List<SqlWhere>();
                                        SqlWhere sqlWhere = iDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, chunkUuid);

                                        sqlWheres.Add(sqlWhere);
                                        // The select returns every column in selectColumns;
                                        // ReaderToModel is given the same array below, so the two
                                        // must stay in step when a column is added or removed.
                                        using (DbCommand sqlSelect = iDal.GetSelectCommand(_DBHelper.Conn, sqlWheres, null, null, selectColumns))
                                        {
                                            // The update command is built once per chunk with the
                                            // six names in updateColumns and reused for every row
                                            // by rebinding its parameters.
                                            using (DbCommand sqlUpdate = iDal.GetUpdateCommand(_DBHelper.Conn, 0, updateColumns))
                                            {
                                                // The delete command is likewise built once per
                                                // chunk and rebound with each row's UUID before it
                                                // runs.
                                                using (DbCommand sqlDelete = iDal.GetDeleteCommand(_DBHelper.Conn, 0))
                                                {
                                                    // The reader stays open while deletes and updates
                                                    // run on the same connection inside the loop.
                                                    using (DbDataReader reader = iDal.ExecuteReader(sqlSelect))
                                                    {
                                                        // A null reader skips the chunk silently: no error
                                                        // is set and no progress is reported for its ids.
                                                        if (reader != null)
                                                        {
                                                            // Rows arrive in whatever order the database returns
                                                            // them, and ids in the chunk with no matching row
                                                            // produce no progress step.
                                                            while (reader.Read())
                                                            {
                                                                //异常判断
                                                                if (!taskResult)
                                                                {
                                                                    // This return leaves the whole chunk lambda, not
                                                                    // only the loop: the rest of the chunk's rows stay
                                                                    // untouched and the usings dispose the reader and
                                                                    // the three commands.
                                                                    return;
                                                                }
                                                                //判断是否取消
                                                                if (aComm.IsCancel)
                                                                {
                                                                    // A cancel seen mid-chunk stops at the current row;
                                                                    // rows already deleted or updated in this chunk stay
                                                                    // changed within the open scope.
                                                                    return;
                                                                }
                                                                //读取并创建Model实体
                                                                MSeniorGoodsCardSubChain model = new MSeniorGoodsCardSubChain();
                                                                // The model is filled only from the columns listed
                                                                // in selectColumns; any other property keeps its
                                                                // default value.
                                                                ReaderToModel(reader, model, selectColumns);

                                                                //###################源数据File描述文件#######################

                                                                //修改是否立即生效？注意到当前操作会导致Guid冲突（覆盖数据问题）。
                                                                if (model.Tag == ETagType.Delete)
                                                                {
                                                                    //原父节点删除该Grid索引
                                                                    _GridAgent.Delete(UUID, model.UUID);
                                                                    //因DELETED状态进行数据的物理删除，
                                                                    iDal.SetParameter(sqlDelete, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, model.UUID);
                                                                    // A row already tagged Delete is removed from this
                                                                    // object's grid index and then deleted from the
                                                                    // table by UUID, so it is not kept as an updated
                                                                    // row.
                                                                    iDal.ExecuteNonQuery(sqlDelete);
                                                                }
                                                                else
                                                                {
                                                                    //修改UPDATED状态的文件
                                                                    model.Tag = ETagType.Update;
                                                                    // Only Tag and LastUpdateTime are changed on the
                                                                    // model, using local time; Name, IndexUUID,
                                                                    // GroupUUID and GroupID are written back exactly as
                                                                    // they were read.
                                                                    model.LastUpdateTime = DateTime.Now;
                                                                    // The key parameter is bound first with the row's
                                                                    // UUID, then the six updateColumns values are bound
                                                                    // from the model, and only then is the command run.
                                                                    iDal.SetParameter(sqlUpdate, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, model.UUID);
                                                                    iDal.SetParameter(sqlUpdate, model, updateColumns);
                                                                    iDal.ExecuteNonQuery(sqlUpdate);
                                                                }

                                                                //########################状态管理控制#########################
                                                                _ParentDic[model.GroupUUID] = model.GroupUUID;

                                                                // Both branches reach this point, so a deleted row
                                                                // also registers its group with the tree status
                                                                // helper and counts toward progress.
                                                                _TreeStatus.Add(UUID, model.GroupUUID);

                                                                //执行进度                                                 
                                                                MyTools.CountIncrement(ref taskCurrentCount);
                                                                // taskTotalCount counts the ids as passed in,
                                                                // duplicates included, while the counter rises once
                                                                // per row actually read.
                                                                aComm.ReportValue(taskCurrentCount, taskTotalCount, null);
                                                            }
                                                        }

                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // Any exception is logged and not rethrown; the caller
                                        // learns of it only through the false result.
                                        App.Logging.LogContext.GetLogger().Print.Error(e);
                                        // Setting the flag here makes every following chunk return
                                        // at its first check, so nothing after the failing chunk
                                        // is processed.
                                        taskResult = false;
                                    }

                                });

                            }
                        }
                    }
                }

                // By this point the scope, both helpers and the database helper have been
                // disposed; the value is true unless some chunk threw.
                return taskResult;
            });
        }


        /// <summary>
        /// 注意：该方法针对现有的产品结构进行编辑操作。如果要复制生成新的产品结构请调用Copy方法。
        /// 移动数据至新父节点下（以新Guid重新生成数据后，再更改原数据的相关字段）
        /// </summary>
        /// <param name="aKey">数据的父级组Key</param>
        /// <param name="taskUuid">数据Guid集合</param>
        /// <param name="aStr">数据DataGuid异步返回接口</param>
        /// <param name="aComm">命令信息接口</param>
        /// <returns>返回命令状态</returns>
        public async Task<bool> MoveTaskChild(DBKey aKey, List<long> taskUuid, Action<List<long>> aStr, TaskCommand aComm)
        {
            //根据父节点包含的子节点类型进行分组判断计算
            return await Task.Run(() =>
            {
                //数据数量
                int taskTotalCount = taskUuid.Count;

                //单进程结果
                bool taskResult = true;

                //当前计数
                int taskCurrentCount = 0;

                //SQL语句查询Data表指定字段的数据
                SqlColumn[] selectColumns =
                {
                     new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID),
            new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ID),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.Name),
            new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag),
            new SqlColumn(enumSQLName.JW_SeniorGoodsCardSubChain.IndexUUID),
            new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupUUID),
            new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupID),
            new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.PlanUUID),
            new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.PlanID)
        };
                //SQL语句更新Data表指定字段
                string[] updateColumns =
                {
                    enumSQLName.JW_SeniorGoodsCardSubChain.Name
                    , Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag
                    , enumSQLName.JW_SeniorGoodsCardSubChain.IndexUUID
                    , Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupUUID
                    , Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupID
                    , Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LastUpdateTime
                };

                // Same scope setup as in MoveTask: dirty reads allowed, and a new transaction
                // separate from any ambient one of the caller.
                TransactionOptions option = new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted };
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.RequiresNew, option))
                {
                    // Here aKey both chooses the connection and is passed to GuidFactory for every
                    // new id created in the loop below.
                    using (DBHelper _DBHelper = DBFactory.GetDBHelper(aKey.PlanID, aKey.SolveID))
                    {
                        using (GridIndexFactory _GridAgent = new GridIndexFactory(_DBHelper, aComm))
                        {
                            using (TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(_DBHelper, aComm))
                            {
                                // A degree of 1 runs the chunks one after another, so the shared
                                // flag, the counter and the connection are used by one chunk at a
                                // time.
                                ParallelOptions po = new ParallelOptions();
                                po.MaxDegreeOfParallelism = 1;
                                //TaskUuid有重复的情况比如 2514366322297012
                                //去掉重复
                                taskUuid = Sub.ConvertUtils.ToList<long>(new HashSet<long>(taskUuid).ToArray());


                                // Chunks of up to 32 de-duplicated ids are handed to the body in
                                // turn, each turned into a single contains-filtered select.
                                Parallel.ForEach(Sub.EditorUtils.ChunkList(taskUuid, 32), po, (chunkUuid) =>
                                {
                                    // The try covers the whole chunk, including the extra insert
                                    // and grid index work, so any failure lands in the catch
                                    // below.
                                    try
                                    {
                                        // After a failure every remaining chunk returns here
                                        // immediately, leaving its rows untouched.
                                        if (!taskResult)
                                        {
                                            return;
                                        }
                                        //判断是否取消
                                        if (aComm.IsCancel)
                                        {
                                            // As in MoveTask, a cancel ends the remaining chunks
                                            // without changing the result, so it stays true.
                                            return;
                                        }

                                        List<SqlWhere> sqlWheres = new List<SqlWhere>();
                                        // One condition only: the row's UUID must be among this
                                        // chunk's ids.
                                        SqlWhere sqlWhere = iDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, chunkUuid);

                                        sqlWheres.Add(sqlWhere);
                                        // Only the nine identity and grouping columns are
                                        // selected; every name in updateColumns except
                                        // LastUpdateTime is among them, and LastUpdateTime is set
                                        // on the model before the update runs.
                                        using (DbCommand sqlSelect = iDal.GetSelectCommand(_DBHelper.Conn, sqlWheres, null, null, selectColumns))
                                        {
                                            using (DbCommand sqlUpdate = iDal.GetUpdateCommand(_DBHelper.Conn, 0, updateColumns))
                                            {
                                                using (DbCommand sqlDelete = iDal.GetDeleteCommand(_DBHelper.Conn, 0))
                                                {
                                                    using (DbDataReader reader = iDal.ExecuteReader(sqlSelect))
                                                    {
                                                        if (reader != null)
                                                        {
                                                            // Each row goes through three writes on this
                                                            // connection while the reader stays open: the copy
                                                            // command, then either the delete or the update.
                                                            while (reader.Read())
                                                            {
                                                                //异常判断
                                                                if (!taskResult)
                                                                {
                                                                    // This return ends the whole chunk lambda; rows
                                                                    // already copied in this chunk keep their copies
                                                                    // within the open scope.
                                                                    return;
                                                                }
                                                                //判断是否取消
                                                                if (aComm.IsCancel)
                                                                {
                                                                    // A cancel mid-chunk stops at the current row; rows
                                                                    // before it have already been copied and deleted or
                                                                    // updated.
                                                                    return;
                                                                }
                                                                //读取并创建Model实体
                                                                MSeniorGoodsCardSubChain model = new MSeniorGoodsCardSubChain();
                                                                // Only the nine selected columns are filled; other
                                                                // model properties keep their defaults and are not
                                                                // used below.
                                                                ReaderToModel(reader, model, selectColumns);

                                                                //###################源数据File描述文件#######################

                                                                //通过模板数据创建新Guid的数据
                                                                long guid = GuidFactory.GetGuid(aKey);
                                                                // The new id comes from GuidFactory for aKey and is
                                                                // handed to this command together with the row's
                                                                // UUID, plan and group ids; it runs while the
                                                                // original row still exists, before the delete or
                                                                // update below changes it.
                                                                using (DbCommand sqlTempAddCommand = iDal.GetDeleteReAddCommand(_DBHelper.Conn, model.UUID, model.PlanUUID, model.PlanID, model.GroupUUID, model.GroupID, guid))
                                                                {
                                                                    // The copy command is disposed right after one
                                                                    // execution, so a new command is built for every
                                                                    // row.
                                                                    iDal.ExecuteNonQuery(sqlTempAddCommand);
                                                                }

                                                                // The new id is added to the grid index under this
                                                                // object's UUID and the row's GroupUUID; the
                                                                // original id leaves the index only in the Delete
                                                                // branch.
                                                                _GridAgent.Add(UUID, model.GroupUUID, guid);

                                                                // From here each row follows the same
                                                                // Delete-or-Update branch as in MoveTask, after its
                                                                // copy has been made.
                                                                if (model.Tag == ETagType.Delete)
                                                                {
                                                                    //原父节点删除该Grid索引
                                                                    _GridAgent.Delete(UUID, model.UUID);
                                                                    //因DELETED状态进行数据的物理删除，
                                                                    iDal.SetParameter(sqlDelete, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, model.UUID);
                                                                    // A row tagged Delete is copied first and then
                                                                    // physically deleted, so its copy and new grid index
                                                                    // entry remain.
                                                                    iDal.ExecuteNonQuery(sqlDelete);
                                                                }
                                                                else
                                                                {
                                                                    //修改UPDATED状态的文件
                                                                    model.Tag = ETagType.Update;
                                                                    // Only Tag and LastUpdateTime change; the other
                                                                    // updated columns are written back with the values
                                                                    // read from the row.
                                                                    model.LastUpdateTime = DateTime.Now;
                                                                    iDal.SetParameter(sqlUpdate, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, model.UUID);
                                                                    iDal.SetParameter(sqlUpdate, model, updateColumns);
                                                                    // The update is keyed by the original UUID bound
                                                                    // just above, so the copy made earlier is not
                                                                    // touched by it.
                                                                    iDal.ExecuteNonQuery(sqlUpdate);

                                                                }

                                                                //########################状态管理控制#########################

                                                                _TreeStatus.Add(UUID, model.GroupUUID);

                                                                //执行进度                                                 
                                                                MyTools.CountIncrement(ref taskCurrentCount);
                                                                // Progress rises once per row read, against a total
                                                                // that includes duplicate ids from the input list.
                                                                aComm.ReportValue(taskCurrentCount, taskTotalCount, null);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // The exception is logged and swallowed; the caller only
                                        // sees it through the false result.
                                        App.Logging.LogContext.GetLogger().Print.Error(e);
                                        // Later chunks check this flag first and return without
                                        // work.
                                        taskResult = false;
                                    }

                                });

                            }
                        }
                    }
                }

                // The scope, both helpers and the database helper are disposed before this line;
                // true unless some chunk threw.
                return taskResult;
            });
        }
        #endregion
    }
}

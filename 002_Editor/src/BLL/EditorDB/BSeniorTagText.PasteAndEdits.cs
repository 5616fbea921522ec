using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using System.Collections.Concurrent;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Config;
using Editor.Domain.SQL.Enum;
using System.Data.Common;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CsvHelper;
using CsvHelper.Configuration;
using Editor.Domain.Error;
using System.Text.RegularExpressions;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagText
    {
        #region 粘贴 - 父子关系 - 粘贴 - 同库 - 逐条查询->逐条复制->外部库

        /// <summary>
        /// 粘贴 - 父子关系 - 粘贴 - 同库 - 逐条查询->逐条复制->外部库
        /// </summary>
        /// <param name="aComm">任务状态</param>
        /// <param name="aTargetConn">目标连接</param>
        /// <param name="aTargetKey">目标目标KEY</param>
        /// <param name="aGridAgent">外部数据接口</param>
        /// <param name="aTreeStatus">外部数据接口</param>
        /// <param name="aOldGroupUUID">原关键词分组UUID</param>
        /// <param name="aNewPlanUUID">词包UUID</param>
        /// <param name="aNewPlanID">词包ID</param>
        /// <param name="aNewGroupUUID">新关键词分组UUID</param>
        /// <param name="aNewGroupID">新关键词分组ID</param>
        /// <returns>操作结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentPaste_Copy_Pro(TaskCommand aComm, DbConnection aTargetConn, DBKey aTargetKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // Same-database copy of every creative in aOldGroupUUID into the new group. Afterwards
            // each source row is deleted if it is tagged Deleted, and otherwise re-tagged Created.
            // Returns false on cancel or on any exception, which is logged. No transaction is
            // opened here, so rows already copied stay in place when it returns false.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                //需要查询的字段
                SqlColumn[] DBCol = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = nameof(JW_SeniorTagText.UUID), TableName = JW_SeniorTagText.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorTagText.PlanUUID), TableName = JW_SeniorTagText.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorTagText.Tag), TableName = JW_SeniorTagText.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorTagText.GroupUUID), TableName = JW_SeniorTagText.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorTagText.GroupID), TableName = JW_SeniorTagText.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorTagText.LastUpdateTime), TableName = JW_SeniorTagText.TableName },
                };

                string[] UpdateColumns = new string[]
                {
                    nameof(JW_SeniorTagText.LastUpdateTime),
                    nameof(JW_SeniorTagText.Tag),
                };

                //存储修改的GroupUUID[KEY, VALUE]
                ConcurrentDictionary<long, long> SetGroup = new ConcurrentDictionary<long, long>();

                //查询条件
                List<SqlWhere> NoAliasWhere = new List<SqlWhere>();
                SqlWhere DBW1 = seniorTagTextDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorTagText.GroupUUID), aOldGroupUUID);
                NoAliasWhere.Add(DBW1);

                //OLD
                using (DbCommand DBCmdSource = seniorTagTextDal.GetSelectCommand(aTargetConn, NoAliasWhere, null, null, DBCol))
                {
                    // The update and delete commands are built once with a UUID parameter and
                    // reused for every row. Only the parameter values change inside the loop.
                    using (DbCommand DBCmdUpdate = seniorTagTextDal.GetUpdateCommand(aTargetConn, 0, UpdateColumns))
                    {
                        using (DbCommand DBCmdDelete = seniorTagTextDal.GetDeleteCommand(aTargetConn, 0))
                        {
                            using (DbDataReader vReader = seniorTagTextDal.ExecuteReader(DBCmdSource))
                            {
                                if (vReader != null)
                                {
                                    while (vReader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }

                                        //获取当前行数据
                                        MSeniorTagText RowData = new MSeniorTagText();
                                        // Only the DBCol columns are read. The copy itself is done
                                        // by GetCopyCommand from the source row's UUID, so other
                                        // columns are not needed here.
                                        ReaderToModel(vReader, RowData, DBCol);

                                        //复制当前行数据
                                        long GUID = GuidFactory.GetGuid(aTargetKey);
                                        // The new row takes a GUID drawn from the target key. That
                                        // same GUID is what goes into the grid index below.
                                        DbCommand DBCmdCopy = seniorTagTextDal.GetCopyCommand(aTargetConn, RowData.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, GUID);
                                        seniorTagTextDal.ExecuteNonQuery(DBCmdCopy);

                                        //网格索引
                                        aGridAgent.Add(EDataType.SeniorTagText, aNewGroupUUID, GUID);
                                        //树状态
                                        aTreeStatus.Add(EDataType.SeniorTagText, aNewGroupUUID);

                                        // The dictionary is used as a set of groups to re-check.
                                        // Repeated keys collapse into one entry, so each group is
                                        // checked only once.
                                        SetGroup[aNewGroupUUID] = aNewGroupUUID;

                                        //删除的直接删除
                                        if (RowData.Tag == ETagType.Delete)
                                        {
                                            //网格索引
                                            aGridAgent.Delete(EDataType.SeniorTagText, RowData.UUID);

                                            seniorTagTextDal.SetParameter(DBCmdDelete, nameof(JW_SeniorTagText.UUID), RowData.UUID);
                                            seniorTagTextDal.ExecuteNonQuery(DBCmdDelete);
                                        }
                                        else //其他的标记为复制
                                        {
                                            // A surviving source row is re-tagged Created and
                                            // stamped with the current time. Its Tag and
                                            // LastUpdateTime are then written through
                                            // UpdateColumns.
                                            RowData.Tag = ETagType.Add;
                                            RowData.LastUpdateTime = DateTime.Now;

                                            seniorTagTextDal.SetParameter(DBCmdUpdate, nameof(JW_SeniorTagText.UUID), RowData.UUID);
                                            seniorTagTextDal.SetParameter(DBCmdUpdate, RowData, UpdateColumns);
                                            seniorTagTextDal.ExecuteNonQuery(DBCmdUpdate);
                                        }

                                        //树状态
                                        aTreeStatus.Add(EDataType.SeniorTagText, RowData.GroupUUID);

                                        // The old group is recorded as well, because its rows were
                                        // deleted or re-tagged. This gives it the same duplicate
                                        // check and tree refresh as the new group.
                                        SetGroup[RowData.GroupUUID] = RowData.GroupUUID;
                                    }
                                }
                            }
                        }
                    }
                }

                if (aComm.IsCancel)
                {
                    return false;
                }

                // The duplicate check runs only when IgnoreRepeatCheck is 0 and at least one row
                // was processed. It runs after all readers and commands are disposed. An empty
                // source group returns true with no check.
                if (EditorConfig.IgnoreRepeatCheck == 0 && SetGroup.Count > 0)
                {
                    //检测重复警告
                    RepeatValid(aTargetConn, SetGroup.Keys.ToList());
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

        #region 粘贴 - 父子关系 - 粘贴 - 同库 - 逐条查询->逐条复制->内部库

        /// <summary>
        /// 粘贴 - 父子关系 - 粘贴 - 同库 - 逐条查询->逐条复制->内部库
        /// </summary>
        /// <param name="aComm">任务状态</param>
        /// <param name="aTargetConn">目标连接</param>
        /// <param name="aTargetKey">目标目标KEY</param>
        /// <param name="aGridAgent">外部数据接口</param>
        /// <param name="aTreeStatus">外部数据接口</param>
        /// <param name="aOldGroupUUID">原关键词分组UUID</param>
        /// <param name="aNewPlanUUID">词包UUID</param>
        /// <param name="aNewPlanID">词包ID</param>
        /// <param name="aNewGroupUUID">新关键词分组UUID</param>
        /// <param name="aNewGroupID">新关键词分组ID</param>
        /// <returns>操作结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentPaste_Copy_In(TaskCommand aComm, DbConnection aTargetConn, DBKey aTargetKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // Same-database copy that leaves the source rows untouched. Each creative in
            // aOldGroupUUID is copied into the new group, and only the new group is re-checked.
            // Returns false on cancel or on a logged exception. Copies already made are not
            // undone.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                //需要查询的字段
                SqlColumn[] DBCol = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = nameof(JW_SeniorTagText.UUID), TableName = JW_SeniorTagText.TableName },
                };

                //存储修改的GroupUUID[KEY, VALUE]
                ConcurrentDictionary<long, long> SetGroup = new ConcurrentDictionary<long, long>();

                //查询条件
                List<SqlWhere> NoAliasWhere = new List<SqlWhere>();
                SqlWhere DBW1 = seniorTagTextDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorTagText.GroupUUID), aOldGroupUUID);
                NoAliasWhere.Add(DBW1);

                //OLD
                using (DbCommand DBCmdSource = seniorTagTextDal.GetSelectCommand(aTargetConn, NoAliasWhere, null, null, DBCol))
                {
                    using (DbDataReader vReader = seniorTagTextDal.ExecuteReader(DBCmdSource))
                    {
                        if (vReader != null)
                        {
                            while (vReader.Read())
                            {
                                if (aComm.IsCancel)
                                {
                                    return false;
                                }

                                //获取当前行数据
                                MSeniorTagText RowData = new MSeniorTagText();
                                // Only UUID is read, since the copy is done in SQL from that key.
                                ReaderToModel(vReader, RowData, DBCol);

                                //复制当前行数据
                                long GUID = GuidFactory.GetGuid(aTargetKey);
                                DbCommand DBCmdCopy = seniorTagTextDal.GetCopyCommand(aTargetConn, RowData.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, GUID);
                                seniorTagTextDal.ExecuteNonQuery(DBCmdCopy);

                                //网格索引
                                aGridAgent.Add(EDataType.SeniorTagText, aNewGroupUUID, GUID);
                                //树状态
                                aTreeStatus.Add(EDataType.SeniorTagText, aNewGroupUUID);

                                // Only the new group is recorded here, because source rows are not
                                // modified in this path.
                                SetGroup[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }

                if (aComm.IsCancel)
                {
                    return false;
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && SetGroup.Count > 0)
                {
                    //检测重复警告
                    RepeatValid(aTargetConn, SetGroup.Keys.ToList());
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

        #region 粘贴 - 父子关系 - 粘贴 - 差异库 - 链接->全量更新

        /// <summary>
        /// 粘贴 - 父子关系 - 粘贴 - 差异库 - 链接->全量更新
        /// </summary>
        /// <param name="aComm">任务状态</param>
        /// <param name="aTargetKey">目标数据库KEY</param>
        /// <param name="aSourceKey">目标数据库KEY</param>
        /// <param name="aGridAgent">外部数据接口</param>
        /// <param name="aTreeStatus">外部数据接口</param>
        /// <param name="aOldGroupUUID">原关键词分组UUID</param>
        /// <param name="aNewPlanUUID">词包UUID</param>
        /// <param name="aNewPlanID">词包ID</param>
        /// <param name="aNewGroupUUID">新关键词分组UUID</param>
        /// <param name="aNewGroupID">新关键词分组ID</param>
        /// <returns>操作结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // Cross-database copy. Full rows are read from the source database, moved to the new
            // plan and group, given target defaults, and revalidated on their URL columns. Their
            // stored local status is merged with the new results, the target tracking parameter is
            // applied, and each row is inserted into the target database. Returns false on cancel
            // or on a logged exception. Inserts already done are not rolled back here.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                DBHelper vSourceDB = new DBHelper(aSourceKey);
                DBHelper vTargetDB = new DBHelper(aTargetKey);
                //需要进行验证的列
                List<string> Columns = new List<string>
                {
                    nameof(JW_SeniorTagText.TargetUrl),
                    nameof(JW_SeniorTagText.ProUrl1),
                    nameof(JW_SeniorTagText.ProUrl2),
                    nameof(JW_SeniorTagText.ProUrl3)
                };

                // The tracking parameter is formatted with the target key, so copied links carry
                // the target database's value rather than the source's.
                string TrackPara = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key);

                //存储修改的GroupUUID[KEY, VALUE]
                ConcurrentDictionary<long, long> SetGroup = new ConcurrentDictionary<long, long>();

                //Insert
                DbCommand DBCmdITarget = seniorTagTextDal.GetInsertCommand(vTargetDB.Conn);

                //查询条件
                List<SqlWhere> NoAliasWhere = new List<SqlWhere>();
                SqlWhere DBW1 = seniorTagTextDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorTagText.GroupUUID), aOldGroupUUID);
                NoAliasWhere.Add(DBW1);

                //OLD
                using (DbCommand DBCmdSource = seniorTagTextDal.GetSelectCommand(vSourceDB.Conn, NoAliasWhere, null, null))
                {
                    using (DbDataReader vReader = seniorTagTextDal.ExecuteReader(DBCmdSource))
                    {
                        if (vReader != null)
                        {
                            while (vReader.Read())
                            {
                                if (aComm.IsCancel)
                                {
                                    return false;
                                }

                                MSeniorTagText RowData = new MSeniorTagText();
                                ReaderToModel(vReader, RowData);

                                // The plan and group fields are overwritten before SetAddDefault
                                // and validation run, so both see the row in its new location.
                                RowData.GroupID = aNewGroupID;
                                RowData.GroupUUID = aNewGroupUUID;
                                RowData.PlanID = aNewPlanID;
                                RowData.PlanUUID = aNewPlanUUID;

                                // This variable is only a holder for the merged status written
                                // back below. The merge itself reads RowData.LocalStatus as it
                                // stands after SetAddDefault.
                                string OldLocalStatus = RowData.LocalStatus;

                                SetAddDefault(aTargetKey, RowData);

                                // These are the columns being validated. ShowURL is validated here
                                // but is not in Columns, so it receives no tracking parameter.
                                var cols = new List<string>
                                {
                                      nameof(JW_SeniorTagText.TargetUrl)
                                    , nameof(JW_SeniorTagText.ShowUrl)
                                    , nameof(JW_SeniorTagText.ProUrl1)
                                    , nameof(JW_SeniorTagText.ProUrl2)
                                    , nameof(JW_SeniorTagText.ProUrl3)
                                };
                                var ValidRet = ToValid(aTargetKey, RowData, cols, true);

                                List<LocalStatusModel> NewLS = new List<LocalStatusModel>();
                                // Each validation failure becomes a local status entry holding
                                // just the column name and error code.
                                if (ValidRet != null && ValidRet.Count > 0)
                                {
                                    foreach (var vi in ValidRet)
                                    {
                                        LocalStatusModel ni = new LocalStatusModel();
                                        ni.ColumnName = vi.ColumnName;
                                        ni.ErrorCode = vi.ErrorCode;

                                        NewLS.Add(ni);
                                    }
                                }

                                // Merge rule: stored entries for the validated columns are always
                                // discarded, and entries for other columns are kept. Example:
                                // stored [TargetUrl err 1, Title err 2] plus new [ProUrl1 err 3]
                                // gives [Title err 2, ProUrl1 err 3].
                                var NMS = JsonHelper.Deserialize<List<LocalStatusModel>>(RowData.LocalStatus);
                                if (NewLS != null && NewLS.Count > 0)
                                {
                                    if (NMS == null)
                                    {
                                        NMS = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        NMS.RemoveAll(x => cols.Contains(x.ColumnName));
                                    }

                                    NMS.AddRange(NewLS);
                                }
                                else
                                {
                                    if (NMS != null)
                                    {
                                        NMS.RemoveAll(x => cols.Contains(x.ColumnName));
                                    }
                                }

                                // An empty or missing merged list is stored as an empty string
                                // rather than as a serialized empty array.
                                if (NMS == null || NMS.Count == 0)
                                {
                                    OldLocalStatus = "";
                                }
                                else
                                {
                                    OldLocalStatus = JsonHelper.SerializeObject(NMS);
                                }

                                RowData.LocalStatus = OldLocalStatus;

                                // The tracking parameter is applied after validation, so the links
                                // were validated without it.
                                UpdateTrackPara(aTargetKey, RowData, Columns, TrackPara);

                                seniorTagTextDal.SetParameter(DBCmdITarget, RowData);
                                seniorTagTextDal.ExecuteNonQuery(DBCmdITarget);

                                //网格索引
                                aGridAgent.Add(EDataType.SeniorTagText, aNewGroupUUID, RowData.UUID);
                                //树状态
                                aTreeStatus.Add(EDataType.SeniorTagText, aNewGroupUUID);

                                SetGroup[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }

                if (aComm.IsCancel)
                {
                    return false;
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && SetGroup.Count > 0)
                {
                    //检测重复警告
                    RepeatValid(vTargetDB.Conn, SetGroup.Keys.ToList());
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

        #region 批量修改链接

#if BSENIORTAGTEXT_EDIT_PACK
        // Written for another data-access framework's types (IEditColumns.GetPack, GetSelectAllCommand with
        // SqlOrder/ESort, ETagType.Synchro) that no part holds, and nothing in the first commit calls it.
        /// <summary>
        /// 批量修改链接
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, URLEditModel aData)
        {
            // The transaction is opened before the try block. The finally block releases the
            // writer on every path, including cancel and exceptions.
            DBHelper vDBHelper = new DBHelper(aKey);
            vDBHelper.BeginTransaction();

            TreeEditStatusFactory vTree = new TreeEditStatusFactory(aKey);

            // Bulk link edit over the selected creatives. Only changed rows are written, and all
            // writes share one transaction that is rolled back on cancel or error. Tree status is
            // committed only after the database commit succeeds.
            AdvEditResult vAER = new AdvEditResult();

            try
            {
                if (aComm.IsCancel)
                {
                    vAER.Result = false;
                    return vAER;
                }

                var UpdateColumns = new List<string>
                {
                    nameof(JW_SeniorTagText.LastUpdateTime),
                    nameof(JW_SeniorTagText.Tag),
                    nameof(JW_SeniorTagText.UUID),
                };
                // The update writes Tag, LastUpdateTime and UUID plus exactly the columns chosen
                // for editing. Other columns keep their stored values.
                UpdateColumns.AddRange(aData.Coloums);

                // One timestamp is shared by every row edited in this run.
                DateTime UpdateTime = DateTime.Now;

                //任务进度
                int TaskTotalCount = aSelectedUuid.Count;
                int TaskCurrentCount = 0;
                bool TaskResult = true;

                // The selection is split into chunks of EditorConfig.TaskCount ids. Each chunk
                // runs in parallel with its own select and update commands on the same connection.
                // For example, 2500 ids with a TaskCount of 1000 give chunks of 1000, 1000 and
                // 500.
                var SeleUuis = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);
                Parallel.ForEach(SeleUuis, (vSU) =>
                {
                    List<string> TabCols = new List<string>();
                    TabCols.Add(nameof(JW_SeniorTagText.UUID));
                    TabCols.Add(nameof(JW_SeniorTagText.Tag));

                    ((IEditColumns)seniorTagTextDal).GetPack(TabCols, aData.Coloums, out string AliasCode);

                    //查询条件
                    List<SqlWhere> NoAliasWhere = new List<SqlWhere>();
                    SqlWhere DBW1 = seniorTagTextDal.GetWhereIn(ESqlConnectionSign.And, nameof(JW_SeniorTagText.UUID), vSU.Cast<object>().ToList());
                    NoAliasWhere.Add(DBW1);

                    List<SqlOrder> SqlOrder = new List<SqlOrder>();
                    SqlOrder Order1 = new SqlOrder();
                    Order1.TabCol = new SqlColumn { TableName = JW_SeniorTagText.TableName, ColumnName = nameof(JW_SeniorTagText.UUID) };
                    Order1.RowSort = ESort.ASC;
                    SqlOrder.Add(Order1);

                    // Rows in a chunk are read in ascending UUID order.
                    using (DbCommand DBCmdCx = seniorTagTextDal.GetSelectAllCommand(vDBHelper.Conn, NoAliasWhere, SqlOrder))
                    {
                        using (DbCommand DBCmdUp = seniorTagTextDal.GetUpdateCommand(vDBHelper.Conn, 0, UpdateColumns))
                        {
                            using (DbDataReader vReader = seniorTagTextDal.ExecuteReader(DBCmdCx))
                            {
                                if (vReader != null)
                                {
                                    while (vReader.Read())
                                    {
                                        ++TaskCurrentCount;

                                        if (aComm.IsCancel)
                                        {
                                            TaskResult = false;
                                            return;
                                        }

                                        // TaskResult is shared across all chunks. Once one chunk
                                        // sees a cancel, the others stop at their next row.
                                        if (!TaskResult)
                                        {
                                            return;
                                        }

                                        MSeniorTagText SeniorTagText = new MSeniorTagText();
                                        ReaderToModel(vReader, SeniorTagText);

                                        // A row is written only when at least one chosen column
                                        // actually changed.
                                        bool IsEdit = URLEditFun(SeniorTagText, aData);
                                        if (IsEdit)
                                        {
                                            SeniorTagText.LastUpdateTime = UpdateTime;
                                            // Only rows that were Synchro become Updated and mark
                                            // their group in the tree. Rows already Created or
                                            // Updated keep their tag, so a not-yet-synced creation
                                            // is not turned into an update.
                                            if (SeniorTagText.Tag == ETagType.Synchro)
                                            {
                                                SeniorTagText.Tag = ETagType.Update;

                                                //树状态
                                                vTree.Add(EDataType.SeniorTagText, SeniorTagText.GroupUUID);
                                            }

                                            //修改按钮
                                            seniorTagTextDal.SetParameter(DBCmdUp, nameof(JW_SeniorTagText.UUID), SeniorTagText.UUID);
                                            seniorTagTextDal.SetParameter(DBCmdUp, SeniorTagText, UpdateColumns);
                                            seniorTagTextDal.ExecuteNonQuery(DBCmdUp);
                                        }
                                    }
                                }
                            }
                        }
                    }
                });

                // A cancel anywhere, including one seen inside a chunk, rolls back every chunk's
                // writes together.
                if (aComm.IsCancel || !TaskResult)
                {
                    vDBHelper.Rollback();
                    vAER.Result = false;
                    return vAER;
                }

                // The database commit comes first, so tree status is never committed for rows that
                // were rolled back.
                vDBHelper.Commit();
                vTree.Commit();

                vAER.Result = true;
                return vAER;
            }
            catch (Exception ex)
            {
                vDBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                vAER.Result = false;
                return vAER;
            }
            finally
            {
                vDBHelper.ReleaseWriter();
            }
        }

#endif
        /// <summary>
        /// 批量修改链接具体规则
        /// </summary>
        /// <param name="aSource">编辑对象</param>
        /// <param name="aModel">操作对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool URLEditFun(MSeniorTagText aSource, URLEditModel aModel)
        {
            // Applies the edit rule to each chosen column and returns true if any column changed.
            // Inside the switch, continue skips to the next chosen column. Columns not named in a
            // case are ignored.
            bool Value = false;

            try
            {
                foreach (var vi in aModel.Coloums)
                {
                    switch (vi)
                    {
                        case nameof(JW_SeniorTagText.ShowUrl):
                            {
                                // With IsSkipNull set, empty or null values are left as they are
                                // and are not passed to the edit helper.
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl))
                                {
                                    continue;
                                }

                                // The display URL goes through URLEdit. The link columns below go
                                // through URLEditHttp.
                                URLEditResult URLEditResult = URLEditHelper.URLEdit(aSource.ShowUrl, aModel);
                                if (!URLEditResult.Result)
                                {
                                    // A false result means that column is left unchanged. It does
                                    // not stop the remaining columns from being edited.
                                    continue;
                                }
                                aSource.ShowUrl = URLEditResult.NewValue;
                                Value = true;
                            }
                            break;
                        case nameof(JW_SeniorTagText.TargetUrl):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl))
                                {
                                    continue;
                                }

                                //检验网址格式
                                URLEditResult URLEditResult = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                                if (!URLEditResult.Result)
                                {
                                    continue;
                                }
                                aSource.TargetUrl = URLEditResult.NewValue;
                                Value = true;
                            }
                            break;
                        case nameof(JW_SeniorTagText.ProUrl1):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ProUrl1))
                                {
                                    continue;
                                }

                                //检验网址格式
                                URLEditResult URLEditResult = URLEditHelper.URLEditHttp(aSource.ProUrl1, aModel);
                                if (!URLEditResult.Result)
                                {
                                    continue;
                                }
                                aSource.ProUrl1 = URLEditResult.NewValue;
                                Value = true;
                            }
                            break;
                        case nameof(JW_SeniorTagText.ProUrl2):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ProUrl2))
                                {
                                    continue;
                                }

                                //检验网址格式
                                URLEditResult URLEditResult = URLEditHelper.URLEditHttp(aSource.ProUrl2, aModel);
                                if (!URLEditResult.Result)
                                {
                                    continue;
                                }
                                aSource.ProUrl2 = URLEditResult.NewValue;
                                Value = true;
                            }
                            break;
                        case nameof(JW_SeniorTagText.ProUrl3):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ProUrl3))
                                {
                                    continue;
                                }

                                //检验网址格式
                                URLEditResult URLEditResult = URLEditHelper.URLEditHttp(aSource.ProUrl3, aModel);
                                if (!URLEditResult.Result)
                                {
                                    continue;
                                }
                                aSource.ProUrl3 = URLEditResult.NewValue;
                                Value = true;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and not rethrown. The return value still reports columns
                // changed before it, and aSource keeps those changes.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

            return Value;
        }

        #endregion

        #region 批量搜索替换

#if BSENIORTAGTEXT_EDIT_PACK
        // Written for another data-access framework's types (IEditColumns.GetPack, GetSelectAllCommand with
        // SqlOrder/ESort, EWordReplaceOpt.Word/WordReg/NormalReg, ETagType.Synchro) that no part holds, and
        // nothing in the first commit calls it.
        /// <summary>
        /// 批量搜索替换
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordReplaceEditModel aData)
        {
            // The transaction is opened before the try block. The writer is released in finally on
            // every path.
            DBHelper vDBHelper = new DBHelper(aKey);
            vDBHelper.BeginTransaction();

            GridIndexFactory vGrid = new GridIndexFactory(aKey);
            TreeEditStatusFactory vTree = new TreeEditStatusFactory(aKey);

            // Bulk find-and-replace over the selected creatives. The structure matches URLEdit:
            // parallel chunks, one transaction, and only changed rows written. When NeedBackup is
            // set, edited rows are also added to the grid index.
            AdvEditResult vAER = new AdvEditResult();

            try
            {
                if (aComm.IsCancel)
                {
                    vAER.Result = false;
                    return vAER;
                }

                var UpdateColumns = new List<string>
                {
                    nameof(JW_SeniorTagText.LastUpdateTime),
                    nameof(JW_SeniorTagText.Tag),
                    nameof(JW_SeniorTagText.UUID),
                };
                // The replaced columns are added to the written columns. Unselected columns keep
                // their stored values.
                UpdateColumns.AddRange(aData.Coloums);

                Regex aReg = null;
                // FindString is escaped in the Normal and Word modes so it matches literally. In
                // the regex modes its metacharacters take effect.
                string aOldValue = aData.FindString;

                // Option table. Normal is case-sensitive with the plain pattern. Word wraps the
                // pattern in word boundaries and ignores case. WordReg wraps it in word boundaries
                // and is case-sensitive. NormalReg and any other value ignore case. Example: Word
                // with "abc" gives the pattern \babc\b, ignoring case.
                var opts = RegexOptions.IgnoreCase;
                switch (aData.ROpt)
                {
                    case EWordReplaceOpt.Normal:
                        {
                            opts = RegexOptions.None;
                            aOldValue = Regex.Escape(aOldValue);
                        }
                        break;
                    case EWordReplaceOpt.Word:
                        {
                            aOldValue = @"\b" + Regex.Escape(aOldValue) + @"\b";
                        }
                        break;
                    case EWordReplaceOpt.WordReg:
                        {
                            opts = RegexOptions.None;
                            aOldValue = @"\b" + aOldValue + @"\b";
                        }
                        break;
                    case EWordReplaceOpt.NormalReg:
                        {
                            opts = RegexOptions.IgnoreCase;
                        }
                        break;
                }
                // A malformed pattern throws here. The catch block then rolls back and returns
                // false before any row is read. The one Regex instance is shared by all parallel
                // chunks.
                aReg = new Regex(aOldValue, opts);

                DateTime UpdateTime = DateTime.Now;

                //任务进度
                int TaskTotalCount = aSelectedUuid.Count;
                int TaskCurrentCount = 0;
                bool TaskResult = true;

                var SeleUuis = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);
                Parallel.ForEach(SeleUuis, (vSU) =>
                {
                    List<string> TabCols = new List<string>();
                    TabCols.Add(nameof(JW_SeniorTagText.UUID));
                    TabCols.Add(nameof(JW_SeniorTagText.Tag));
                    // GroupUUID is read along with the chosen columns because the tree and grid
                    // updates need it.
                    TabCols.Add(nameof(JW_SeniorTagText.GroupUUID));

                    ((IEditColumns)seniorTagTextDal).GetPack(TabCols, aData.Coloums, out string AliasCode);

                    //查询条件
                    List<SqlWhere> NoAliasWhere = new List<SqlWhere>();
                    SqlWhere DBW1 = seniorTagTextDal.GetWhereIn(ESqlConnectionSign.And, nameof(JW_SeniorTagText.UUID), vSU.Cast<object>().ToList());
                    NoAliasWhere.Add(DBW1);

                    List<SqlOrder> SqlOrder = new List<SqlOrder>();
                    SqlOrder Order1 = new SqlOrder();
                    Order1.TabCol = new SqlColumn { TableName = JW_SeniorTagText.TableName, ColumnName = nameof(JW_SeniorTagText.UUID) };
                    Order1.RowSort = ESort.ASC;
                    SqlOrder.Add(Order1);

                    using (DbCommand DBCmdCx = seniorTagTextDal.GetSelectAllCommand(vDBHelper.Conn, NoAliasWhere, SqlOrder))
                    {
                        using (DbCommand DBCmdUp = seniorTagTextDal.GetUpdateCommand(vDBHelper.Conn, 0, UpdateColumns))
                        {
                            using (DbDataReader vReader = seniorTagTextDal.ExecuteReader(DBCmdCx))
                            {
                                if (vReader != null)
                                {
                                    while (vReader.Read())
                                    {
                                        ++TaskCurrentCount;

                                        if (aComm.IsCancel)
                                        {
                                            TaskResult = false;
                                            return;
                                        }

                                        // TaskResult is shared across chunks, so one cancelled
                                        // chunk stops the rest at their next row.
                                        if (!TaskResult)
                                        {
                                            return;
                                        }

                                        MSeniorTagText SeniorTagText = new MSeniorTagText();
                                        ReaderToModel(vReader, SeniorTagText);

                                        bool IsEdit = Editor_WordReplaceFun(SeniorTagText, aData, aReg);
                                        if (IsEdit)
                                        {
                                            SeniorTagText.LastUpdateTime = UpdateTime;
                                            if (SeniorTagText.Tag == ETagType.Synchro)
                                            {
                                                SeniorTagText.Tag = ETagType.Update;

                                                //树状态
                                                vTree.Add(EDataType.SeniorTagText, SeniorTagText.GroupUUID);
                                            }
                                            // With NeedBackup set, edited rows are added to the
                                            // grid index, and that index is committed only in the
                                            // same case.
                                            if (aData.NeedBackup)
                                            {
                                                //网格索引
                                                vGrid.Add(EDataType.SeniorTagText, SeniorTagText.GroupUUID, SeniorTagText.UUID);
                                            }

                                            //修改按钮
                                            seniorTagTextDal.SetParameter(DBCmdUp, nameof(JW_SeniorTagText.UUID), SeniorTagText.UUID);
                                            seniorTagTextDal.SetParameter(DBCmdUp, SeniorTagText, UpdateColumns);
                                            seniorTagTextDal.ExecuteNonQuery(DBCmdUp);
                                        }
                                    }
                                }
                            }
                        }
                    }
                });

                // Any cancel rolls back all chunks together. Neither grid nor tree status is
                // committed in that case.
                if (aComm.IsCancel || !TaskResult)
                {
                    vDBHelper.Rollback();
                    vAER.Result = false;
                    return vAER;
                }

                // The database commit comes before grid and tree commits, so neither records rows
                // that were rolled back.
                vDBHelper.Commit();
                if (aData.NeedBackup)
                {
                    vGrid.Commit();
                }
                vTree.Commit();

                vAER.Result = true;
                return vAER;
            }
            catch (Exception ex)
            {
                vDBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                vAER.Result = false;
                return vAER;
            }
            finally
            {
                vDBHelper.ReleaseWriter();
            }
        }

#endif
        #endregion
    }
}

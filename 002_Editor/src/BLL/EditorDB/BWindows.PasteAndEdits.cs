using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using CWindows = Editor.Domain.EditorDB.TableColumn.CWindows;


namespace Editor.BLL.EditorDB
{
    //✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨
    //方法说明:分组粘贴方法
    //方法名称:可以使用 ctrl + c 来复制
    //输入参数:aComm[客户端传过来的LOG类实例,请使用不要直接给null]
    //        aConn[数据库连接]
    //        aGridAgent[GRID自动序号功能的实例[SELECT时,默认窗体上有序号]]
    //        aTreeStatus[树形结构节点显示图标的实例[SELECT时,默认窗体上有图标]]
    //        aOldGroupUUID[分组UUID] 
    //        aNewPlanUUID[复制后的分组在目的库里的计划UUID]
    //        aNewPlanID[复制后的分组在目的库里的计划ID]
    //        aNewGroupUUID[复制后的分组在目的库里的分组UUID]
    //        aNewGroupID[复制后的分组在目的库里的分组ID] 
    //输出参数:[true:成功 false:失败]
    //更新时间:2020/03/22 11:21:14
    //✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨
    public partial class BWindows
    {
        /// <summary>
        /// Group paste inside one database: every row of the old group is copied into the new
        /// group, and the original is then either deleted or marked deleted. Returns false on
        /// cancel or on any exception, which is logged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ParentPaste_Copy_SameKey(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel) return false;
                SqlColumn[] aCols = {
                                           new SqlColumn(){ ColumnName = CWindows.UUID,TableName = JW_Windows.TableName}
                                           ,new SqlColumn(){ColumnName = CWindows.GroupUUID ,TableName = JW_Windows.TableName}
                                           ,new SqlColumn(){ ColumnName = CWindows.GroupID ,TableName = JW_Windows.TableName}
                                           ,new SqlColumn(){ ColumnName = CWindows.PlanUUID ,TableName = JW_Windows.TableName}
                                           ,new SqlColumn(){ ColumnName = CWindows.PlanID ,TableName = JW_Windows.TableName}
                                           ,new SqlColumn(){ ColumnName = CWindows.LastUpdateTime ,TableName = JW_Windows.TableName}
                                           ,new SqlColumn(){ ColumnName = CWindows.Tag ,TableName = JW_Windows.TableName}
                        };
                string[] isUpdateList1 = { CWindows.LastUpdateTime, CWindows.Tag };
                ConcurrentDictionary<long, long> dicKeyUUID = new ConcurrentDictionary<long, long>();

                List<SqlWhere> wheres = new List<SqlWhere>();
                var where1 = windowsDal.GetWhereEqual(ESqlConnectionSign.And, CWindows.GroupUUID,aOldGroupUUID);
                wheres.Add(where1);

                using (DbCommand cmdSelect = windowsDal.GetSelectCommand(aConn, wheres, null, null, aCols))
                {
                    using (DbCommand cmdUpdateLog = windowsDal.GetUpdateCommand(aConn, 0, isUpdateList1))
                    {
                        using (DbCommand cmdDelete = windowsDal.GetDeleteCommand(aConn, 0))
                        {
                            // No transaction is opened here. A cancel partway through returns
                            // false, and rows already copied or removed stay as written.
                            using (DbDataReader reader = windowsDal.ExecuteReader(cmdSelect))
                            {
                                //如果查询结果是空的时候,下面这个代码块不会被执行到，即不进行任何处理
                                if (reader != null)
                                {
                                    //读取每一行
                                    while (reader.Read())
                                    {
                                        if (aComm.IsCancel) return false;
                                        MWindows aItem = new MWindows();
                                        // Only the columns listed in aCols are loaded into aItem.
                                        // The copy itself is done by the copy command from the
                                        // source UUID, not from this partial model.
                                        ReaderToModel(reader, aItem, aCols);

                                        // Each copy gets a fresh UUID from aKey, so the original
                                        // and its copy can exist side by side in the same table.
                                        long newUUID = GuidFactory.GetGuid(aKey);
                                        DbCommand cmdCopy = windowsDal.GetCopyCommand(aConn, aItem.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, newUUID);

                                        windowsDal.ExecuteNonQuery(cmdCopy);
                                        //----------------------------
                                        aGridAgent.Add(EDataType.Windows, aNewGroupUUID, newUUID);
                                        aTreeStatus.Add(EDataType.Windows, aNewGroupUUID);
                                        // dicKeyUUID is used as a set of touched group UUIDs, with
                                        // key and value the same. Both the new group and the old
                                        // group end up in it, so repeat validation covers both.
                                        dicKeyUUID[aNewGroupUUID] = aNewGroupUUID;

                                        // A row still tagged Add is removed outright and dropped
                                        // from the grid numbering. Any other row is kept but
                                        // tagged Delete with a fresh update time, so the change
                                        // can still be tracked.
                                        if (aItem.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.Windows, aItem.UUID);
                                            windowsDal.SetParameter(cmdDelete, CWindows.UUID, aItem.UUID);
                                            windowsDal.ExecuteNonQuery(cmdDelete);
                                        }
                                        else
                                        {
                                            aItem.Tag = ETagType.Delete;
                                            aItem.LastUpdateTime = DateTime.Now;
                                            windowsDal.SetParameter(cmdUpdateLog, CWindows.UUID, aItem.UUID);
                                            // Only the columns in isUpdateList1 are bound from
                                            // aItem. That list holds the update time and the
                                            // update-status entry, so the rest of the original row
                                            // is left unchanged.
                                            windowsDal.SetParameter(cmdUpdateLog, aItem, isUpdateList1);
                                            windowsDal.ExecuteNonQuery(cmdUpdateLog);
                                        }
                                        // The old group's tree node is flagged as well, because it
                                        // has lost or changed rows.
                                        aTreeStatus.Add(EDataType.Windows, aItem.GroupUUID);
                                        dicKeyUUID[aItem.GroupUUID] = aItem.GroupUUID;
                                    }
                                }
                            }
                        }
                    }
                }
                // Repeat validation runs only after all rows are written, so duplicates are judged
                // against the final contents of each touched group.
                if (aComm.IsCancel) return false;

                //如果重复验证是开启的
                if (EditorConfig.IgnoreRepeatCheck == 0 && dicKeyUUID.Count > 0)
                {
                    RepeatValid(aConn, dicKeyUUID.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Copy-only variant of the same-database paste. The originals stay untouched, so only the
        /// new group is flagged and validated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ParentPaste_Copy_Append(TaskCommand aComm, DbConnection aConn, DBKey aSourceKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel) return false;
                SqlColumn[] aCols = {
                                           new SqlColumn(){ ColumnName = CWindows.UUID,TableName = JW_Windows.TableName}
                             };
                ConcurrentDictionary<long, long> dicKeyUUID = new ConcurrentDictionary<long, long>();

                List<SqlWhere> wheres = new List<SqlWhere>();
                var where1 = windowsDal.GetWhereEqual(ESqlConnectionSign.And, CWindows.GroupUUID,aOldGroupUUID);
                wheres.Add(where1);


                using (DbCommand cmdSelect = windowsDal.GetSelectCommand(aConn, wheres, null, null, aCols))
                {
                    using (DbDataReader reader = windowsDal.ExecuteReader(cmdSelect))
                    {
                        //如果查询结果是空的时候,下面这个代码块不会被执行到，即不进行任何处理
                        if (reader != null)
                        {
                            //读取每一行
                            while (reader.Read())
                            {
                                if (aComm.IsCancel) return false;
                                MWindows aItem = new MWindows();
                                // Only the UUID is loaded, because the copy command reads the rest
                                // of the row from the source table itself.
                                ReaderToModel(reader, aItem, aCols);

                                // The new UUID is drawn from aSourceKey, which is also the
                                // database behind aConn here.
                                long newUUID = GuidFactory.GetGuid(aSourceKey);
                                DbCommand cmdCopy = windowsDal.GetCopyCommand(aConn, aItem.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, newUUID);

                                windowsDal.ExecuteNonQuery(cmdCopy);
                                //----------------------------
                                aGridAgent.Add(EDataType.Windows, aNewGroupUUID, newUUID);
                                aTreeStatus.Add(EDataType.Windows, aNewGroupUUID);
                                dicKeyUUID[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }
                if (aComm.IsCancel) return false;

                //如果重复验证是开启的
                if (EditorConfig.IgnoreRepeatCheck == 0 && dicKeyUUID.Count > 0)
                {
                    RepeatValid(aConn, dicKeyUUID.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        //💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚
        //方法说明:批量粘贴方法
        //方法名称:可以使用<c><C>来复制
        //返回值:[true:成功 false:失败]
        //输入参数:aComm : 客户端传过来的LOG类实例,请使用不要直接给null
        //         aTargetKey: 目标库KEY
        //         aSourceKey: 源库KEY
        //         aGridAgent ：例如为Factory对象，仅用作隔离每个项，防止KEY重复
        //         aTreeStatus： 树形结构的状态标记，仅用作隔离每个项，防止KEY重复
        //更新时间:2019/10/19 19:35:18
        //💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚💚
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel) return false;
                // Two tracking tags are built from the target key with the suffixes 1 and 2. They
                // are passed to UpdateTrackPara together with the URL columns.
                string dbTag = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key, 1);
                string dbTag2 = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key, 2);

                List<string> addCols = new List<string>() { CWindows.Url1, CWindows.Url2, CWindows.Url3, CWindows.Url4 };

                DBHelper sourceDBHelper = new DBHelper(aSourceKey);
                DBHelper targetDBHelper = new DBHelper(aTargetKey);

                //记录变化过的UUID
                ConcurrentDictionary<long, long> dicKeyUUID = new ConcurrentDictionary<long, long>();

                // One insert command is reused for every row. Its parameters are overwritten from
                // sItem before each execution.
                DbCommand cmdTargetInsert = windowsDal.GetInsertCommand(targetDBHelper.Conn);
                List<SqlWhere> wheres = new List<SqlWhere>();
                var where1 = windowsDal.GetWhereEqual(ESqlConnectionSign.And, CWindows.GroupUUID,aOldGroupUUID);
                wheres.Add(where1);
                // An empty column array is passed to select the whole row, and ReaderToModel is
                // then called with null to map every column.
                using (DbCommand cmdSource = windowsDal.GetSelectCommand(sourceDBHelper.Conn, wheres, null, null, new SqlColumn[0]))
                using (DbDataReader sourceReader = windowsDal.ExecuteReader(cmdSource))
                {
                    if (sourceReader != null)
                    {
                        while (sourceReader.Read())
                        {
                            if (aComm.IsCancel) return false;
                            MWindows sItem = new MWindows();
                            ReaderToModel(sourceReader, sItem, null);
                            // Plan and group IDs are replaced before validation, so duplicate
                            // checks and status defaults see the row as a member of its new group.
                            sItem.GroupID = aNewGroupID;
                            sItem.GroupUUID = aNewGroupUUID;
                            sItem.PlanID = aNewPlanID;
                            sItem.PlanUUID = aNewPlanUUID;

                            string oldStatus = sItem.LocalStatus;
                            //==========================================================================
                            //1.设置重复行的状态
                            SetAddDefault(aTargetKey, sItem);

                            //2.验证有没有设置重复
                            List<string> _Cols = new List<string>()
                                                    {
                                                        CWindows.Url1, CWindows.Url2, CWindows.Url3, CWindows.Url4
                                                    };

                            List<ValidResult> results = ToValid(aTargetKey, sItem);
                            List<LocalStatusModel> reList = new List<LocalStatusModel>();
                            List<LocalStatusModel> LocalStatusList;
                            // Each validation result becomes a status entry that carries only a
                            // column name and an error code.
                            if (results != null && results.Count > 0)
                            {
                                foreach (var re in results)
                                {
                                    LocalStatusModel newRe = new LocalStatusModel();
                                    newRe.ColumnName = re.ColumnName;
                                    newRe.ErrorCode = re.ErrorCode;
                                    reList.Add(newRe);
                                }
                            }

                            LocalStatusList = JsonHelper.Deserialize<List<LocalStatusModel>>(sItem.LocalStatus);
                            // Merge rule for LocalStatus: when validation reports errors, the old
                            // entries for the four URL columns are replaced by the new results and
                            // entries for other columns are kept. Example: [{Url1,12},{Name,3}]
                            // plus the new {Url2,11} gives [{Name,3},{Url2,11}].
                            if (reList != null && reList.Count > 0)
                            {
                                if (LocalStatusList == null) LocalStatusList = new List<LocalStatusModel>();
                                else
                                {
                                    LocalStatusList.RemoveAll(it => _Cols.Contains(it.ColumnName));
                                }
                                LocalStatusList.AddRange(reList);
                            }
                            else
                            {
                                // With no validation errors, every entry with an ErrorCode of 10
                                // or more is dropped and lower codes are kept. Example:
                                // [{Url1,12},{Name,3}] becomes [{Name,3}].
                                if (LocalStatusList != null) LocalStatusList.RemoveAll(it => it.ErrorCode >= 10);
                            }

                            // An empty or missing list is stored as an empty string rather than as
                            // serialized "[]".
                            if (LocalStatusList == null || LocalStatusList.Count == 0) sItem.LocalStatus = string.Empty;
                            else
                            {
                                sItem.LocalStatus = JsonHelper.SerializeObject(LocalStatusList);
                            }
                            UpdateTrackPara(aTargetKey, sItem, addCols, dbTag, dbTag2);                        
                            //==========================================================================
                            windowsDal.SetParameter(cmdTargetInsert, sItem);                          
                            windowsDal.ExecuteNonQuery(cmdTargetInsert);
                            // The grid is given sItem.UUID as it stands after SetAddDefault and
                            // tracking, which is the UUID that was just inserted.
                            aGridAgent.Add(EDataType.Windows, aNewGroupUUID, sItem.UUID);
                            aTreeStatus.Add(EDataType.Windows, aNewGroupUUID);

                            dicKeyUUID[aNewGroupUUID] = aNewGroupUUID;
                        }
                    }
                }
                if (aComm.IsCancel) return false;

                //如果重复验证是开启的
                if (EditorConfig.IgnoreRepeatCheck == 0 && dicKeyUUID.Count > 0)
                {
                    // Repeat validation runs on the target connection, since that is where the new
                    // rows now live.
                    RepeatValid(targetDBHelper.Conn, dicKeyUUID.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;

            }
        }
#if WINDOWS_EDIT_TRACK
        // Another product's helpers (IWindows.ToSelectValid/ExecuteEdit, ValidEnum, DataStatus, _IsCommonEditTrackStart, EditBeforeTrack/UpdateAfterTrack/ReplaceAfterTrack): no piece holds them; the edit runs in BWindows.CopyImportStates/.EditContexts (URLEditFun/ImageEditFun kept)
        //✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨
        //方法说明:URL批量编辑
        //方法名称:可以使用 ctrl + c 来复制
        //更新时间:2020/04/20 00:48:09
        //✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨✨
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, URLEditModel aData)
        {
            AdvEditResult _EditResult = null;

            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);


            _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                //获取修改的列
                List<string> _UpdateColumns = new List<string>() { CWindows.LastUpdateTime, CWindows.LocalStatus, DataStatus.R_Update };

                if (aData.Coloums != null)
                {
                    _UpdateColumns.AddRange(aData.Coloums);
                }

                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // The selection is split into chunks of EditorConfig.TaskCount, and the chunks run
                // in parallel on the single shared connection and transaction.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), ItemsDo =>
                {
                    // _TaskResult is a shared stop flag. Once any worker clears it, the other
                    // chunks stop picking up new items, and the whole batch is rolled back below.
                    if (!_TaskResult) return;
                    foreach (var aItem in ItemsDo)
                    {
                        if (!_TaskResult) return;

                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            break;
                        }

                        MWindows aSource = null;
                        //检查编辑前的数据格式是否符合要求
                        var validResult = windowsDal.ToSelectValid(_DBHelper.Conn, aItem, out aSource);
                        // Only Failed aborts the batch. Other results fall through, and the row is
                        // processed only if a source row was returned.
                        switch (validResult)
                        {
                            //修改时主键冲突时失败
                            case ValidEnum.Failed:
                                _TaskResult = false;
                                break;
                            default:
                                break;
                        }
                        //无须修改
                        if (aSource == null) continue;
                        //开启编辑前的跟踪自动记录
                        if (_IsCommonEditTrackStart)
                        {
                            // The before-edit snapshot is taken ahead of the change, because
                            // URLEditFun modifies aSource in place.
                            EditBeforeTrack(aKey, aSource, _TreeStatus);
                        }
                        bool isEdit = URLEditFun(aSource, aData);
                        // Rows where no column actually changed are not written and do not flag
                        // their tree node.
                        if (!isEdit)
                        {
                            continue;
                        }

                        UpdateAfterTrack(aKey, aSource);
                        //设置重复标记时，尽量后置的优先
                        SetAddDefault(aKey, aSource);

                        //执行修改操作
                        windowsDal.ExecuteEdit(_DBHelper.Conn, aSource, _UpdateColumns);
                        //开启编辑前和编辑后，数据替换的功能
                        if (_IsCommonEditTrackStart)
                        {
                            ReplaceAfterTrack(aKey, aItem, null);
                        }

                        _TreeStatus.Add(EDataType.Windows, aSource.GroupUUID);
                    }
                });//外层Task

                // A cancel raised after the loop still rolls back everything, even if every row
                // succeeded.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;

                    return _EditResult;
                }
                else
                {
                    // The database commit happens before the tree status commit, so tree flags are
                    // published only for data that was persisted.
                    _DBHelper.Commit();
                    _TreeStatus.Commit();
                    _EditResult.Result = true;
                    return _EditResult;
                }

            }
            catch (Exception ex)
            {
                // Any exception, including one rethrown from a parallel worker, rolls back the
                // whole batch.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool URLEditFun(MWindows aSource, URLEditModel aModel)
        {
            bool isEdit = false;
            try
            {
                foreach (var URLEditColoum in aModel.Coloums)
                {
                    switch (URLEditColoum)
                    {
                        case CWindows.Url1:
                            if (aModel.IsSkipNull)
                            {
                                // Inside this switch, `continue` moves on to the next column of
                                // the foreach, so a column with an empty URL is skipped when
                                // IsSkipNull is set.
                                if (String.IsNullOrEmpty(aSource.Url1)) continue;
                            }
                            URLEditResult r1 = URLEditHelper.URLEditHttp(aSource.Url1, aModel);
                            // A rewrite that reports no result leaves the field as it was and does
                            // not count as an edit.
                            if (!r1.Result) continue;
                            aSource.Url1 = r1.NewValue;
                            isEdit = true;
                            break;
                        case CWindows.Url2:
                            if (aModel.IsSkipNull)
                            {
                                if (String.IsNullOrEmpty(aSource.Url2)) continue;
                            }
                            URLEditResult r2 = URLEditHelper.URLEditHttp(aSource.Url2, aModel);
                            if (!r2.Result) continue;
                            aSource.Url2 = r2.NewValue;
                            isEdit = true;
                            break;
                        case CWindows.Url3:
                            if (aModel.IsSkipNull)
                            {
                                if (String.IsNullOrEmpty(aSource.Url3)) continue;
                            }
                            URLEditResult r3 = URLEditHelper.URLEditHttp(aSource.Url3, aModel);
                            if (!r3.Result) continue;
                            aSource.Url3 = r3.NewValue;
                            isEdit = true;
                            break;
                        case CWindows.Url4:
                            if (aModel.IsSkipNull)
                            {
                                if (String.IsNullOrEmpty(aSource.Url4)) continue;
                            }
                            URLEditResult r4 = URLEditHelper.URLEditHttp(aSource.Url4, aModel);
                            if (!r4.Result) continue;
                            aSource.Url4 = r4.NewValue;
                            isEdit = true;
                            break;

                        default:
                            break;
                    }//switch
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and not rethrown. Fields changed before it stay changed
                // on aSource, and the flag returned reflects those changes.
                LogContext.GetLogger().Print.Error(ex);
            }
            return isEdit;
        }
#if WINDOWS_EDIT_TRACK
        // Another product's helpers (IWindows.ToSelectValid/ExecuteEdit, ValidEnum, DataStatus, _IsCommonEditTrackStart, EditBeforeTrack/UpdateAfterTrack/ReplaceAfterTrack): no piece holds them; the edit runs in BWindows.CopyImportStates/.EditContexts (URLEditFun/ImageEditFun kept)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult ImageEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ImageEditModel aData)
        {
            AdvEditResult _EditResult = null;

            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                //获取修改的列
                List<string> _UpdateColumns = new List<string>() { CWindows.LastUpdateTime, CWindows.LocalStatus, DataStatus.R_Update };

                // Unlike URLEdit, aData.Coloums is not checked for null before the columns are
                // appended.
                _UpdateColumns.AddRange(aData.Coloums);

                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), ItemsDo =>
                {
                    if (!_TaskResult) return;
                    foreach (var aItem in ItemsDo)
                    {
                        if (!_TaskResult) return;

                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            break;
                        }

                        MWindows aSource = null;
                        //检查编辑前的数据格式是否符合要求
                        var validResult = windowsDal.ToSelectValid(_DBHelper.Conn, aItem, out aSource);
                        switch (validResult)
                        {
                            //修改时主键冲突时失败
                            case ValidEnum.Failed:
                                _TaskResult = false;
                                break;
                            default:
                                break;
                        }
                        //无须修改
                        if (aSource == null) continue;
                        //开启编辑前的跟踪自动记录
                        if (_IsCommonEditTrackStart)
                        {
                            EditBeforeTrack(aKey, aSource, _TreeStatus);
                        }
                        // A row counts as edited only if at least one chosen image column held a
                        // different path.
                        bool isEdit = ImageEditFun(aSource, aData);
                        if (!isEdit)
                        {
                            continue;
                        }

                        UpdateAfterTrack(aKey, aSource);
                        //设置重复标记时，尽量后置的优先
                        SetAddDefault(aKey, aSource);

                        //执行修改操作
                        windowsDal.ExecuteEdit(_DBHelper.Conn, aSource, _UpdateColumns);
                        //开启编辑前和编辑后，数据替换的功能
                        if (_IsCommonEditTrackStart)
                        {
                            ReplaceAfterTrack(aKey, aItem, null);
                        }

                        _TreeStatus.Add(EDataType.Windows, aSource.GroupUUID);
                    }
                });//外层Task

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;

                    return _EditResult;
                }
                else
                {
                    _DBHelper.Commit();
                    _TreeStatus.Commit();
                    _EditResult.Result = true;
                    return _EditResult;
                }

            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ImageEditFun(MWindows aSource, ImageEditModel aModel)
        {
            bool isEdit = false;
            try
            {
                foreach (var ImageEditColoum in aModel.Coloums)
                {
                    switch (ImageEditColoum)
                    {
                        case CWindows.Image1:
                            // This is an ordinal string comparison, so a path that differs only in
                            // letter case is still rewritten. A null ImagePath clears a non-null
                            // column.
                            if (aSource.Image1 == aModel.ImagePath) continue;
                            aSource.Image1 = aModel.ImagePath;
                            isEdit = true;
                            break;
                        case CWindows.Image2:
                            if (aSource.Image2 == aModel.ImagePath) continue;
                            aSource.Image2 = aModel.ImagePath;
                            isEdit = true;
                            break;
                        case CWindows.Image3:
                            if (aSource.Image3 == aModel.ImagePath) continue;
                            aSource.Image3 = aModel.ImagePath;
                            isEdit = true;
                            break;
                        case CWindows.Image4:
                            if (aSource.Image4 == aModel.ImagePath) continue;
                            aSource.Image4 = aModel.ImagePath;
                            isEdit = true;
                            break;


                        default:
                            break;
                    }//switch
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return isEdit;
        }
    }
}

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSubChain
    {
        /// <summary>
        /// 子章节 剪切 同库
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn">DB 连接</param>
        /// <param name="aKey">DB</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentPaste_Cut_SameKey(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID
            , long aNewGroupID)
        {
            try
            {
                // Cut within one database: each source row is copied into the new group, then
                // deleted if it is still new or tagged Delete otherwise, and the touched groups
                // are re-checked for repeats.
                if (aComm.IsCancel) { return false; }
                SqlColumn[] _SelectColumns;
                string[] _UpdateColumns;
                #region 读取源数据
                _SelectColumns = new SqlColumn[]
               {
                   //基础字段
                   new SqlColumn{ ColumnName = nameof(JW_SeniorSubChain.UUID), TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName },
                   //手工赋值字段
                   new SqlColumn{ ColumnName = nameof(JW_SeniorSubChain.GroupID), TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName },
                   new SqlColumn{ ColumnName = nameof(JW_SeniorSubChain.GroupUUID), TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName },
                   new SqlColumn{ ColumnName = nameof(JW_SeniorSubChain.PlanID), TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName },
                   new SqlColumn{ ColumnName = nameof(JW_SeniorSubChain.PlanUUID), TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName },
					new SqlColumn{ ColumnName = nameof(JW_SeniorSubChain.Tag), TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName },
               };
                // Only Tag and LastUpdateTime are written back to the source rows; the copy
                // command carries the other fields.
                _UpdateColumns = new string[] { nameof(JW_SeniorSubChain.Tag), nameof(JW_SeniorSubChain.LastUpdateTime) };
                #endregion
                ConcurrentDictionary<long, long> aGroupUUIDS = new ConcurrentDictionary<long, long>();

                #region 读取旧数据
                List<SqlWhere> aWheres = new List<SqlWhere>();
                SqlWhere aWhere = mData.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorSubChain.GroupUUID), aOldGroupUUID);
                aWheres.Add(aWhere);
                using (DbCommand aSourceDBSelect = mData.GetSelectCommand(aConn, aWheres, null, null, _SelectColumns))
                using (DbCommand aSourceUpdate = mData.GetUpdateCommand(aConn, 0, _UpdateColumns))
                using (DbCommand aSourceDelete = mData.GetDeleteCommand(aConn, 0))
                using (DbDataReader aSourceDBReader = mData.ExecuteReader(aSourceDBSelect))
                {
                    if (aSourceDBReader != null)
                    {

                        while (aSourceDBReader.Read())
                        {
                            // Cancelling mid-loop returns false with the rows copied so far still
                            // written; undoing them is left to whatever transaction the caller
                            // holds on aConn.
                            if (aComm.IsCancel) { return false; }
                            MSeniorSubChain aSource = new MSeniorSubChain();
                            ReaderToModel(aSourceDBReader, aSource, _SelectColumns);
                            // Every copied row gets a fresh id from the target key, so the copy
                            // never collides with its source in the same table.
                            long _NewUUID = GuidFactory.GetGuid(aKey);
                            DbCommand aCopyCommand = mData.GetCopyCommand(aConn,
                                aSource.UUID,
                                aNewPlanUUID,
                                aNewPlanID,
                                aNewGroupUUID,
                                aNewGroupID,
                                _NewUUID
                            );
                            mData.ExecuteNonQuery(aCopyCommand);
                            aGridAgent.Add(EDataType.SeniorSubChain, aNewGroupUUID, _NewUUID);
                            aTreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorSubChain, aNewGroupUUID);
                            // The dictionary acts as a set of group ids; repeated assignments keep
                            // one entry per group, so the repeat check runs once per group.
                            aGroupUUIDS[aNewGroupUUID] = aNewGroupUUID;

                            // Rows still tagged Add never reached the server, so they are removed
                            // outright, and their grid entry goes first because manual grid edits
                            // take precedence. Other rows are kept as Delete tags so the removal
                            // can still be sent.
                            if (aSource.Tag == ETagType.Add)
                            {
                                //新增的原数据 直接删除
                                //网格的手动操作数据优先级最高 需要要清掉网格操作
                                aGridAgent.Delete(EDataType.SeniorSubChain, aSource.UUID);
                                mData.SetParameter(aSourceDelete, nameof(JW_SeniorSubChain.UUID), (aSource.UUID));
                                mData.ExecuteNonQuery(aSourceDelete);
                            }
                            else
                            {
                                //将原数据标记删除
                                //修改 删除状态 和更新日期字段
                                aSource.Tag = ETagType.Delete;
                                aSource.LastUpdateTime = DateTime.Now;

                                mData.SetParameter(aSourceUpdate, nameof(JW_SeniorSubChain.UUID), aSource.UUID);
                                mData.SetParameter(aSourceUpdate, aSource, _UpdateColumns);
                                mData.ExecuteNonQuery(aSourceUpdate);
                            }
                            //状态更新 需要条件 根节点
                            aTreeStatus.Add(EDataType.SeniorSubChain, aSource.GroupUUID);
                            // The source group is also re-checked for repeats, since its remaining
                            // rows changed.
                            aGroupUUIDS[aSource.GroupUUID] = aSource.GroupUUID;
                        }
                    }
                }
                #endregion
                #region 校验
                if (aComm.IsCancel) { return false; }

                // The repeat check only runs when it is not turned off in config and at least one
                // row was pasted; an empty source group skips it.
                if (EditorConfig.IgnoreRepeatCheck == 0 && aGroupUUIDS.Count > 0)
                {
                    RepeatValid(aConn, aGroupUUIDS.Keys.ToList());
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
        /// 子章节 复制粘贴 同库
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn">DB 连接</param>
        /// <param name="aKey">DB</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentPaste_Copy_SameKey(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID
            , long aNewGroupID)
        {
            try
            {
                // Copy within one database: source rows are duplicated into the new group with new
                // ids and left unchanged.
                if (aComm.IsCancel) { return false; }
                SqlColumn[] _SelectColumns;
                #region 读取源数据
                // Only the id is read; the copy command copies the rest of the row inside the
                // database.
                _SelectColumns = new SqlColumn[]
                {
                   //基础字段
                   new SqlColumn{ ColumnName = nameof(JW_SeniorSubChain.UUID), TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName },
               };
                #endregion
                ConcurrentDictionary<long, long> aGroupUUIDS = new ConcurrentDictionary<long, long>();

                #region 读取旧数据
                List<SqlWhere> aWheres = new List<SqlWhere>();
                SqlWhere aWhere = mData.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorSubChain.GroupUUID), aOldGroupUUID);
                aWheres.Add(aWhere);
                using (DbCommand aSourceDBSelect = mData.GetSelectCommand(aConn, aWheres, null, null, _SelectColumns))
                using (DbDataReader aSourceDBReader = mData.ExecuteReader(aSourceDBSelect))
                {
                    if (aSourceDBReader != null)
                    {
                        while (aSourceDBReader.Read())
                        {
                            if (aComm.IsCancel) { return false; }
                            MSeniorSubChain aSource = new MSeniorSubChain();
                            ReaderToModel(aSourceDBReader, aSource, _SelectColumns);
                            long _NewUUID = GuidFactory.GetGuid(aKey);
                            DbCommand aCopyCommand = mData.GetCopyCommand(aConn,
                                aSource.UUID,
                                aNewPlanUUID,
                                aNewPlanID,
                                aNewGroupUUID,
                                aNewGroupID,
                                _NewUUID
                            );
                            mData.ExecuteNonQuery(aCopyCommand);
                            aGridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorSubChain, aNewGroupUUID, _NewUUID);
                            aTreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorSubChain, aNewGroupUUID);
                            aGroupUUIDS[aNewGroupUUID] = aNewGroupUUID;
                        }
                    }
                }
                #endregion
                #region 校验
                if (aComm.IsCancel) { return false; }

                if (EditorConfig.IgnoreRepeatCheck == 0 && aGroupUUIDS.Count > 0)
                {
                    RepeatValid(aConn, aGroupUUIDS.Keys.ToList());
                }
                #endregion

                return true;
            }
            catch (System.Exception xm)
            {
                App.Logging.LogContext.GetLogger().Print.Error(xm);
                return false;
            }
        }

        /// <summary>
        /// 源 子章节 粘贴 到目标 章节 独立模式
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aTargetKey">目标 DB </param>
        /// <param name="aSourceKey">原 DB</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm,
            DBKey aTargetKey, DBKey aSourceKey,
              GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                // Copy across databases: whole rows are read from the source key, re-homed to the
                // new plan and group, given target defaults, re-validated and inserted through the
                // target connection.
                if (aComm.IsCancel) { return false; }
                DBHelper _SouceDBHelper = new DBHelper(aSourceKey);
                DBHelper DBHelper = new DBHelper(aTargetKey);
                List<string> aValidCols = new List<string>() { 
                    nameof(JW_SeniorSubChain.TargetUrl),
                   nameof(JW_SeniorSubChain.Target1),
                   nameof(JW_SeniorSubChain.Target2),
                   nameof(JW_SeniorSubChain.Target3),
                };
                // The target key is put into the default parameter template, so the pasted URLs
                // carry parameters for the target database.
                string _DefaultValueParas = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key);
                ConcurrentDictionary<long, long> aGroupUUIDS = new ConcurrentDictionary<long, long>();
                DbCommand aTargetDBInsert = mData.GetInsertCommand(DBHelper.Conn);
                #region 读取并处理源数据
                //读取原数据
                List<SqlWhere> aWheres = new List<SqlWhere>();
                SqlWhere aWhere = mData.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorSubChain.GroupUUID), aOldGroupUUID);
                aWheres.Add(aWhere);
                using (DbCommand aSourceDBSelect = mData.GetSelectCommand(_SouceDBHelper.Conn, aWheres, null, null))
                using (DbDataReader aSourceDBReader = mData.ExecuteReader(aSourceDBSelect))
                {
                    if (aSourceDBReader != null)
                    {
                        while (aSourceDBReader.Read())
                        {
                            if (aComm.IsCancel) { return false; }
                            MSeniorSubChain aSource = new MSeniorSubChain();


                            // A null column list reads every column, since the full row must be
                            // rebuilt in the other database.
                            ReaderToModel(aSourceDBReader, aSource, null);
                            aSource.GroupID = aNewGroupID;
                            aSource.GroupUUID = aNewGroupUUID;
                            aSource.PlanID = aNewPlanID;
                            aSource.PlanUUID = aNewPlanUUID;
                            //校验前 先设置默认值
                            string ls_Json = aSource.LocalStatus;
                            // Defaults for the target are applied before validation, so validation
                            // sees the values the row will actually be stored with.
                            SetAddDefault(aTargetKey, aSource);
                            #region 旧数据校验
                            {
                                #region 字段校验
                                // Only TargetUrl and ShowUrl are re-validated. Status entries for
                                // other columns are copied from the source unchanged.
                                List<string> LocalStatusCols = new List<string>() { nameof(JW_SeniorSubChain.TargetUrl), nameof(JW_SeniorSubChain.ShowUrl) };
                                List<ValidResult> aValidResults = ToValid(aTargetKey, aSource, LocalStatusCols, true);
                                #endregion
                                #region 校验前手动设置了错误 需要保留
                                List<LocalStatusModel> aResultStatusModes = new List<LocalStatusModel>();
                                if (aValidResults != null && aValidResults.Count > 0)
                                {
                                    foreach (ValidResult aValidRes in aValidResults)
                                    {
                                        LocalStatusModel aModel = new LocalStatusModel();
                                        aModel.ColumnName = aValidRes.ColumnName;
                                        aModel.ErrorCode = aValidRes.ErrorCode;
                                        aResultStatusModes.Add(aModel);
                                    }
                                }
                                // Old entries for the re-validated columns are dropped and
                                // replaced by the new results. Entries for other columns,
                                // including errors set by hand, stay.
                                List<LocalStatusModel> sourceLocalStatus = Editor.Domain.Common.JsonHelper.Deserialize<List<LocalStatusModel>>(aSource.LocalStatus);
                                if (aResultStatusModes != null && aResultStatusModes.Count > 0)
                                {
                                    if (sourceLocalStatus == null)
                                    {
                                        sourceLocalStatus = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        sourceLocalStatus.RemoveAll(it => LocalStatusCols.Contains(it.ColumnName));
                                    }
                                    sourceLocalStatus.AddRange(aResultStatusModes);
                                }
                                else
                                {
                                    if (sourceLocalStatus != null)
                                    {
                                        sourceLocalStatus.RemoveAll(it => LocalStatusCols.Contains(it.ColumnName));
                                    }

                                }
                                // An empty list is stored as an empty string instead of as
                                // serialized JSON for an empty array.
                                if (sourceLocalStatus == null || sourceLocalStatus.Count == 0)
                                {
                                    ls_Json = "";
                                }
                                else
                                {
                                    ls_Json = Editor.Domain.Common.JsonHelper.SerializeObject(sourceLocalStatus);
                                }
                                aSource.LocalStatus = ls_Json;
                                #endregion
                            }

                            #endregion
                            // Tracking parameters for the URL columns are rebuilt with the target
                            // key's default parameters, which are formatted with aTargetKey.Key.
                            UpdateTrackPara(aTargetKey, aSource, aValidCols, _DefaultValueParas);
                            //获取新数据的insert
                            mData.SetParameter(aTargetDBInsert, aSource);

                            //写入
                            mData.ExecuteNonQuery(aTargetDBInsert);
                            aGridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorSubChain, aNewGroupUUID, aSource.UUID);
                            aTreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorSubChain, aNewGroupUUID);
                            aGroupUUIDS[aNewGroupUUID] = aNewGroupUUID;
                        }
                    }
                }
                #endregion


                #region 校验
                if (aComm.IsCancel) { return false; }

                if (EditorConfig.IgnoreRepeatCheck == 0 && aGroupUUIDS.Count > 0)
                {
                    // The repeat check runs on the target connection, because the new rows exist
                    // only there.
                    RepeatValid(DBHelper.Conn, aGroupUUIDS.Keys.ToList());
                }

                #endregion

                return true;
            }
            catch (System.Exception xm)
            {
                App.Logging.LogContext.GetLogger().Print.Error(xm);
                return false;
            }
        }

        #region 高级编辑
#if SUBCHAIN_MATCH1MD5_DESLANG // Match1MD5 and SubChain columns, EditorConfig.StrPrefix/StrEnd, Config.DesLang, TaskCommand.ProgressDisplay, WordReplaceEditHelper, EWordReplaceOpt.DaOn/DaOff/DaAllOn: no part holds them; nothing calls these entries
        /// <summary>
        /// url编辑
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult URLEdit(TaskCommand aComm, Domain.Common.DBKey aKey, List<long> aSelectedUuid, URLEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction opens before anything else. Every exit path below either commits or
            // rolls back, and finally always releases the writer.
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new Editor.Domain.Common.AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                #region 读取参数
                // Tag, Match1MD5 and LastUpdateTime are always written along with the chosen URL
                // columns; the update command and its parameters both use this list.
                List<string> _UpdateColumns = new List<string>() { nameof(JW_SeniorSubChain.Tag), JW_SeniorSubChain.FieldMatch1MD5, nameof(JW_SeniorSubChain.LastUpdateTime) };
                _UpdateColumns.AddRange(aData.Coloums);
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                #endregion
                //按百分比
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), it =>
                {
                    if (aComm.IsCancel || !_TaskResult) { return; }
                    {
                        SqlColumn[] _SelectColumns = new SqlColumn[]
                        {
                        //基础字段
					new SqlColumn{ ColumnName = nameof(JW_SeniorSubChain.UUID), TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName },
					new SqlColumn{ ColumnName = nameof(JW_SeniorSubChain.Tag), TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName },
					new SqlColumn{ ColumnName = JW_SeniorSubChain.FieldMatch1MD5, TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName },
					new SqlColumn{ ColumnName = nameof(JW_SeniorSubChain.ShowUrl), TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName },
					new SqlColumn{ ColumnName = nameof(JW_SeniorSubChain.TargetUrl), TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName },
					new SqlColumn{ ColumnName = nameof(JW_SeniorSubChain.Target1), TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName },
					new SqlColumn{ ColumnName = nameof(JW_SeniorSubChain.Target2), TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName },
					new SqlColumn{ ColumnName = nameof(JW_SeniorSubChain.Target3), TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName },
                        };

                        #region 事务读取
                        using (DbCommand aSourceDBSelect = mData.GetSelectCommand(_DBHelper.Conn, it, _SelectColumns))
                        using (DbCommand aSourceUpdate = mData.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        using (DbDataReader aSourceDBReader = mData.ExecuteReader(aSourceDBSelect))
                        {
                            if (aSourceDBReader != null)
                            {
                                while (aSourceDBReader.Read())
                                {
                                    if (aComm.IsCancel || !_TaskResult) { return; }
                                    {
                                        MSeniorSubChain aSource = new MSeniorSubChain();
                                        ReaderToModel(aSourceDBReader, aSource, _SelectColumns);
                                        // Only rows that actually changed are tagged Modify and
                                        // written; unchanged rows still count toward progress.
                                        bool _IsUpdate = URLEditFun(aSource, aData);
                                        if (_IsUpdate)
                                        {
                                            // Only an untagged row becomes Modify, so a row added
                                            // or deleted here keeps its tag; all rows in one run
                                            // share the same timestamp.
                                            if (aSource.Tag == ETagType.Default) { aSource.Tag = ETagType.Update; }
                                            aSource.LastUpdateTime = _UpdateTime;
                                            mData.SetParameter(aSourceUpdate, nameof(JW_SeniorSubChain.UUID), aSource.UUID);
                                            mData.SetParameter(aSourceUpdate, aSource, _UpdateColumns);
                                            mData.ExecuteNonQuery(aSourceUpdate);
                                        }
                                        //更新进度条
                                        Interlocked.Increment(ref _TaskCurrentCount);
                                        ;
                                        // The percentage uses the shared counter after it is
                                        // incremented, so each report lies between 0 and 100; with
                                        // 400 selected rows, the 100th processed row reports 25.0.
                                        // Several workers report concurrently, so reports can
                                        // arrive out of order.
                                        aComm.ProgressDisplay.Invoke(100.00f * (float)_TaskCurrentCount / (float)_TaskTotalCount
                                            , Editor.Domain.Config.DesLang.LangModel.Status_Running);

                                    }
                                }
                            }
                        }
                        #endregion

                    }
                });
                #region 结果处理
                // Any worker can stop early, so the whole transaction is rolled back here and a
                // partial edit is never committed. The tree status is committed only after the
                // database commit succeeds.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
                #endregion
            }
            catch (Exception @add)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(@add);
                _EditResult.Result = false;
                return _EditResult;

            }
            finally
            {
                // This runs on every path, including early cancel returns made before any commit
                // or rollback.
                _DBHelper.ReleaseWriter();

            }
        }
#endif
        /// <summary>
        /// url编辑 模块
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool URLEditFun(MSeniorSubChain aSource, URLEditModel aModel)
        {
            bool _IsUpdate = false;
            try
            {
                // Columns are applied in the order given. A column that is skipped or fails is
                // left as it was while the others still run, and one change is enough to return
                // true.
                foreach (var aCol in aModel.Coloums)
                {
                    switch (aCol)
                    {
                        case nameof(JW_SeniorSubChain.ShowUrl):
                            {
                                //控制跳过空数据
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl)) { continue; }

                                // ShowUrl goes through URLEdit, while the target URL columns go
                                // through URLEditHttp.
                                Editor.Domain.Common.URLEditResult _ValidResultRes = Editor.Domain.Common.URLEditHelper.URLEdit(aSource.ShowUrl, aModel);
                                if (!_ValidResultRes.Result) { continue; }
                                aSource.ShowUrl = _ValidResultRes.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        case nameof(JW_SeniorSubChain.TargetUrl):
                            {
                                //控制跳过空数据
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl)) { continue; }

                                Editor.Domain.Common.URLEditResult _ValidResultRes = Editor.Domain.Common.URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                                if (!_ValidResultRes.Result) { continue; }
                                aSource.TargetUrl = _ValidResultRes.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        case nameof(JW_SeniorSubChain.Target1):
                            {
                                //控制跳过空数据
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Target1)) { continue; }

                                Editor.Domain.Common.URLEditResult _ValidResultRes = Editor.Domain.Common.URLEditHelper.URLEditHttp(aSource.Target1, aModel);
                                if (!_ValidResultRes.Result) { continue; }
                                aSource.Target1 = _ValidResultRes.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        case nameof(JW_SeniorSubChain.Target2):
                            {
                                //控制跳过空数据
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Target2)) { continue; }

                                Editor.Domain.Common.URLEditResult _ValidResultRes = Editor.Domain.Common.URLEditHelper.URLEditHttp(aSource.Target2, aModel);
                                if (!_ValidResultRes.Result) { continue; }
                                aSource.Target2 = _ValidResultRes.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        case nameof(JW_SeniorSubChain.Target3):
                            {
                                //控制跳过空数据
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Target3)) { continue; }

                                Editor.Domain.Common.URLEditResult _ValidResultRes = Editor.Domain.Common.URLEditHelper.URLEditHttp(aSource.Target3, aModel);
                                if (!_ValidResultRes.Result) { continue; }
                                aSource.Target3 = _ValidResultRes.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception @add)
            {
                // An exception is only logged. Changes already made to aSource are kept and the
                // flag reflects them, so the caller still writes those columns.
                App.Logging.LogContext.GetLogger().Print.Error(@add);
            }
            return _IsUpdate;

        }


#if SUBCHAIN_MATCH1MD5_DESLANG // Match1MD5 and SubChain columns, EditorConfig.StrPrefix/StrEnd, Config.DesLang, TaskCommand.ProgressDisplay, WordReplaceEditHelper, EWordReplaceOpt.DaOn/DaOff/DaAllOn: no part holds them; nothing calls these entries
        /// <summary>
        /// 文字替换
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordReplace(TaskCommand aComm, Domain.Common.DBKey aKey, List<long> aSelectedUuid, WordReplaceEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction opens first. Each return path commits or rolls back, and finally
            // always releases the writer.
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new Editor.Domain.Common.AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                #region 读取参数

                // Tag, Match1MD5 and LastUpdateTime are always written. The user-chosen columns
                // are appended after them, and the update command is built from exactly this list.
                List<string> _UpdateColumns = new List<string>() { nameof(JW_SeniorSubChain.Tag), JW_SeniorSubChain.FieldMatch1MD5, nameof(JW_SeniorSubChain.LastUpdateTime) };
                _UpdateColumns.AddRange(aData.Coloums);
                Regex _Regex = null;
                string _FindStr = Regex.Escape(aData.FindString);
                var _ROpt = RegexOptions.IgnoreCase;
                // DaAllOff and DaOn wrap the search text in EditorConfig.StrPrefix and StrEnd.
                // DaAllOff and DaOff drop IgnoreCase. Any other option keeps the default
                // IgnoreCase set above.
                switch (aData.ROpt)
                {
                    case EWordReplaceOpt.DaAllOff:
                        {
                            _ROpt = RegexOptions.None;
                            _FindStr = EditorConfig.StrPrefix + _FindStr + EditorConfig.StrEnd;
                        }
                        break;
                    case EWordReplaceOpt.DaOn:
                        {
                            _FindStr = EditorConfig.StrPrefix + _FindStr + EditorConfig.StrEnd;
                        }
                        break;
                    case EWordReplaceOpt.DaOff:
                        {
                            _ROpt = RegexOptions.None;
                        }
                        break;
                    case EWordReplaceOpt.DaAllOn:
                        {
                            _ROpt = RegexOptions.IgnoreCase;
                        }
                        break;
                    default:
                        break;
                }
                // FindString is escaped above, so pattern characters in it match literally.
                _Regex = new Regex(_FindStr, _ROpt);

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                #endregion
                //按百分比
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), it =>
                {
                    if (aComm.IsCancel || !_TaskResult) { return; }
                    {
                        SqlColumn[] _SelectColumns = new SqlColumn[]
                        {
                        //基础字段
					new SqlColumn{ ColumnName = nameof(JW_SeniorSubChain.UUID), TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName },
					new SqlColumn{ ColumnName = nameof(JW_SeniorSubChain.Tag), TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName },
					new SqlColumn{ ColumnName = JW_SeniorSubChain.FieldMatch1MD5, TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName },
					new SqlColumn{ ColumnName = nameof(JW_SeniorSubChain.SubChain), TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName },
                        };

                        #region 事务读取
                        using (DbCommand aSourceDBSelect = mData.GetSelectCommand(_DBHelper.Conn, it, _SelectColumns))
                        using (DbCommand aSourceUpdate = mData.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        using (DbDataReader aSourceDBReader = mData.ExecuteReader(aSourceDBSelect))
                        {
                            if (aSourceDBReader != null)
                            {
                                while (aSourceDBReader.Read())
                                {
                                    if (aComm.IsCancel || !_TaskResult) { return; }
                                    {
                                        MSeniorSubChain aSource = new MSeniorSubChain();
                                        ReaderToModel(aSourceDBReader, aSource, _SelectColumns);

                                        //备份数据
                                        if (aData.NeedBackup)
                                        {
                                            ctHtKn5a04.AddUpdate(aSource);
                                        }

                                        bool _IsUpdate = false;
                                        // Only the SubChain column is handled here. Any other
                                        // FindCol falls to default, which leaves the row
                                        // unchanged.
                                        switch (aData.FindCol)
                                        {
                                            case JW_SeniorSubChain.AdvEditCols.高级编辑字段_23:
                                                {
                                                    //控制跳过空数据
                                                    if (aData.IsSkipNull && string.IsNullOrEmpty(aSource.SubChain)) { continue; }

                                                    Editor.Domain.Common.WordReplaceEditResult _ValidResultRes = Editor.Domain.Common.WordReplaceEditHelper.WordReplace(aSource.SubChain, aData, _Regex);
                                                    // A failed or no-op replacement skips the row the
                                                    // same way: no tag change, no write, no progress
                                                    // step.
                                                    if (!_ValidResultRes.Result) { continue; }
                                                    aSource.SubChain = _ValidResultRes.NewValue;
                                                    _IsUpdate = true;
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                        if (_IsUpdate)
                                        {
                                            // Changed untagged rows are tagged Modify (a row added
                                            // or deleted here keeps its tag), all with the run's
                                            // shared timestamp; unchanged rows are not written.
                                            if (aSource.Tag == ETagType.Default) { aSource.Tag = ETagType.Update; }
                                            aSource.LastUpdateTime = _UpdateTime;
                                            mData.SetParameter(aSourceUpdate, nameof(JW_SeniorSubChain.UUID), aSource.UUID);
                                            mData.SetParameter(aSourceUpdate, aSource, _UpdateColumns);
                                            mData.ExecuteNonQuery(aSourceUpdate);
                                        }
                                        //更新进度条
                                        Interlocked.Increment(ref _TaskCurrentCount);
                                        ;
                                        // The progress value is completed rows over selected rows
                                        // times 100; with 200 selected, the 50th finished row
                                        // reports 25.0. Rows in several chunks run at once, so
                                        // reports can arrive out of order.
                                        aComm.ProgressDisplay.Invoke(100.00f * (float)_TaskCurrentCount / (float)_TaskTotalCount
                                            , Editor.Domain.Config.DesLang.LangModel.Status_Running);

                                    }
                                }
                            }
                        }
                        #endregion

                    }
                });
                #region 结果处理
                // Rollback undoes every chunk's updates together. Grid and tree status are left
                // uncommitted, so they stay in line with the database.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                // Backup rows are only gathered when NeedBackup is set, so the grid index is only
                // committed in that case, and always after the database commit.
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();

                }
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
                #endregion
            }
            catch (Exception @add)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(@add);
                _EditResult.Result = false;
                return _EditResult;

            }
            finally
            {
                // This runs on every path, including the early cancel return made before any
                // commit or rollback.
                _DBHelper.ReleaseWriter();

            }
        }
#endif

        #endregion
    }
}

using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosDetail
    {
        #region 操作函数

        /// <summary>
        /// 父列表-粘贴-复制(统一目标key)
        /// </summary>
        /// <param name="aComm">任务信息</param>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aKey">目标DB</param>
        /// <param name="aGridAgent">索引</param>
        /// <param name="aTreeStatus">树状态</param>
        /// <param name="aOldGroupUUID">源组UUID</param>
        /// <param name="aNewPlanUUID">新计划UUID</param>
        /// <param name="aNewPlanID">新计划ID</param>
        /// <param name="aNewGroupUUID">新组UUID</param>
        /// <param name="aNewGroupID">新组ID</param>
        /// <returns>成功-失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentPaste_Copy_Common(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            Int64 aOldGroupUUID, Int64 aNewPlanUUID, Int64 aNewPlanID, Int64 aNewGroupUUID, Int64 aNewGroupID)
        {
            try
            {
                // A cancel before any read returns false with nothing written. A cancel inside the
                // loop leaves the rows copied so far in place, because this method opens no
                // transaction.
                if (aComm.IsCancel) { return false; }

                // Only UUID is read, because the copy command duplicates the row inside the
                // database and needs only the source UUID plus the new parent IDs.
                SqlColumn[] SelColumns = new SqlColumn[]
                {
                    new SqlColumn()
                    {
                        ColumnName = "UUID",
                        TableName = JW_SeniorIosDetail.TableName
                    }
                };

                ConcurrentDictionary<Int64, Int64> NotValidUUID = new ConcurrentDictionary<long, long>();
                List<SqlWhere> WhereData = new List<SqlWhere>();
                SqlWhere TmpWhere = s_ISeniorIosDetail.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIosDetail.GroupUUID), aOldGroupUUID);
                WhereData.Add(TmpWhere);

                using (DbCommand SelCommand = s_ISeniorIosDetail.GetSelectCommand(aConn, WhereData, null, null, SelColumns))
                {
                    using (DbDataReader aReader = s_ISeniorIosDetail.ExecuteReader(SelCommand))
                    {
                        #region 磁盘写入
                        if (aReader != null)
                        {
                            while (aReader.Read())
                            {
                                if (aComm.IsCancel) { return false; }

                                MSeniorIosDetail InData = new MSeniorIosDetail();
                                ReaderToModel(aReader, InData, SelColumns);
                                // Each copy gets a fresh UUID from the target key before it is
                                // written, so it never collides with the source row's UUID in the
                                // same database.
                                Int64 TmpUUID = GuidFactory.GetGuid(aKey);

                                // This command is created for every row and is not wrapped in a
                                // using block, unlike the select command around it.
                                DbCommand CopyCommand = s_ISeniorIosDetail.GetCopyCommand(aConn, InData.UUID,
                                    aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, TmpUUID);
                                s_ISeniorIosDetail.ExecuteNonQuery(CopyCommand);
                                aGridAgent.Add(EDataType.SeniorIosDetail, aNewGroupUUID, TmpUUID);
                                aTreeStatus.Add(EDataType.SeniorIosDetail, aNewGroupUUID);
                                // One entry per target group, so RepeatValid below runs once,
                                // however many detail rows were copied.
                                NotValidUUID[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                        #endregion
                    }
                }

                if (aComm.IsCancel) { return false; }

                // The duplicate check runs only after the reader is closed and every copy exists,
                // so it compares the complete new group.
                if (EditorConfig.IgnoreRepeatCheck == 0 && NotValidUUID.Count > 0)
                {
                    RepeatValid(aConn, NotValidUUID.Keys.ToList());
                }
                return true;
            }
            catch (Exception Er)
            {
                LogContext.GetLogger().Print.Error(Er);
                return false;
            }
        }
        #endregion

        #region 粘贴-复制（不同Key）

        /// <summary>
        /// 父列表-粘贴-复制(不同key)
        /// </summary>
        /// <param name="aComm">任务信息</param>
        /// <param name="aTargetKey">目标DB</param>
        /// <param name="aSourceKey">源DB</param>
        /// <param name="aGridAgent">索引</param>
        /// <param name="aTreeStatus">树状态</param>
        /// <param name="aOldGroupUUID">源组UUID</param>
        /// <param name="aNewPlanUUID">新计划UUID</param>
        /// <param name="aNewPlanID">新计划ID</param>
        /// <param name="aNewGroupUUID">新组UUID</param>
        /// <param name="aNewGroupID">新组ID</param>
        /// <returns>成功-失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm, DBKey aTargetKey,
                 DBKey aSourceKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
                Int64 aOldGroupUUID, // 旧组-UUID 
                Int64 aNewPlanUUID, Int64 aNewPlanID, Int64 aNewGroupUUID, Int64 aNewGroupID // 新参数
            )
        {
            try
            {
                if (aComm.IsCancel) { return false; }
                DBHelper SourceDB = new DBHelper(aSourceKey);
                DBHelper TargetDB = new DBHelper(aTargetKey);

                List<string> NotRepeatCol = new List<string>() { nameof(JW_SeniorIosDetail.TargetUrl) };
                string Para = String.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key);

                ConcurrentDictionary<Int64, Int64> NotValidUUID = new ConcurrentDictionary<long, long>();
                // One insert command is built once and reused for every row; SetParameter
                // overwrites its values on each pass.
                DbCommand InsertCommand = s_ISeniorIosDetail.GetInsertCommand(TargetDB.Conn);

                SqlWhere TmpWhere = s_ISeniorIosDetail.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIosDetail.GroupUUID), aOldGroupUUID);
                List<SqlWhere> WhereData = new List<SqlWhere>();
                WhereData.Add(TmpWhere);

                using (DbCommand SelCommand = s_ISeniorIosDetail.GetSelectCommand(SourceDB.Conn, WhereData, null, null))
                using (DbDataReader aReader = s_ISeniorIosDetail.ExecuteReader(SelCommand))
                {
                    #region 磁盘写入

                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            if (aComm.IsCancel) { return false; }

                            MSeniorIosDetail InData = new MSeniorIosDetail();
                            ReaderToModel(aReader, InData);

                            InData.GroupID = aNewGroupID;
                            InData.GroupUUID = aNewGroupUUID;
                            InData.PlanID = aNewPlanID;
                            InData.PlanUUID = aNewPlanUUID;

                            // This copy is overwritten below before it is read. The status that is
                            // actually merged is read again from InData.LocalStatus.
                            String LocalStatus = InData.LocalStatus;

                            // The group and plan fields are set first, so that SetAddDefault and
                            // the checks that follow see the row's new parent and not the source
                            // one.
                            SetAddDefault(aTargetKey, InData);

                            List<string> _Cols = new List<string> { nameof(JW_SeniorIosDetail.TargetUrl), nameof(JW_SeniorIosDetail.ShowUrl), nameof(JW_SeniorIosDetail.IosdownloadUrl) };
                            // Only the three URL columns are checked again here, against the
                            // target database's settings. Other columns keep whatever flags came
                            // from the source.
                            List<ValidResult> aValidResult = ToValid(aTargetKey, InData, _Cols, true);

                            List<LocalStatusModel> NewStatus = new List<LocalStatusModel>();
                            if (aValidResult != null && aValidResult.Count > 0)
                            {
                                foreach (ValidResult aValid in aValidResult)
                                {
                                    LocalStatusModel NewData = new LocalStatusModel();
                                    NewData.ColumnName = aValid.ColumnName;
                                    NewData.ErrorCode = aValid.ErrorCode;
                                    NewStatus.Add(NewData);
                                }
                            }

                            // A null or empty status string may deserialize to null, so every
                            // branch below has to allow OldStatus to be null.
                            List<LocalStatusModel> OldStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(InData.LocalStatus);
                            if (NewStatus != null && NewStatus.Count > 0)
                            {
                                if (OldStatus == null) { OldStatus = new List<LocalStatusModel>(); }
                                else
                                {
                                    // Only the repeat and duplicate flags are dropped before the
                                    // fresh results are merged, so other error flags copied from
                                    // the source row are kept. Without this, a row copied twice
                                    // would carry stale repeat flags from the source database.
                                    OldStatus.RemoveAll(aData => aData.ErrorCode == EErrorCode.PrimaryRepeat || aData.ErrorCode == EErrorCode.Duplicate);
                                }

                                OldStatus.AddRange(NewStatus);
                            }
                            else if (OldStatus != null)
                            {
                                OldStatus.RemoveAll(aData => aData.ErrorCode == EErrorCode.PrimaryRepeat || aData.ErrorCode == EErrorCode.Duplicate);
                            }


                            // An empty list is stored as an empty string rather than "[]", so a
                            // row with no errors always has the same empty status.
                            if (OldStatus == null || OldStatus.Count == 0)
                            {
                                LocalStatus = "";
                            }
                            else
                            {
                                LocalStatus = JsonHelper.SerializeObject(OldStatus);
                            }

                            InData.LocalStatus = LocalStatus;

                            // Tracking parameters are rebuilt with the target key's format string,
                            // so copied URLs do not keep parameters tied to the source database.
                            // The target URL column is passed in NotRepeatCol.
                            UpdateTrackPara(aTargetKey, InData, NotRepeatCol, Para);

                            // UUID is read back after the insert for the grid index, so it comes
                            // from the model as set by SetAddDefault, not from the source row.
                            s_ISeniorIosDetail.SetParameter(InsertCommand, InData);

                            s_ISeniorIosDetail.ExecuteNonQuery(InsertCommand);
                            aGridAgent.Add(EDataType.SeniorIosDetail, aNewGroupUUID, InData.UUID);
                            aTreeStatus.Add(EDataType.SeniorIosDetail, aNewGroupUUID);
                            // This is keyed by the new group, so however many rows are copied, the
                            // repeat check runs once per group. The dictionary serves as a set.
                            NotValidUUID[aNewGroupUUID] = aNewGroupUUID;
                        }
                    }
                    #endregion
                }

                if (aComm.IsCancel) { return false; }



                // The repeat check runs only after every row is written, so it sees the whole new
                // group. It is skipped when nothing was copied or when the config turns it off.
                if (EditorConfig.IgnoreRepeatCheck == 0 && NotValidUUID.Count > 0)
                {
                    List<Int64> NotValidUUIDList = NotValidUUID.Keys.ToList();
                    RepeatValid(TargetDB.Conn, NotValidUUIDList);
                }

                return true;
            }
            catch (Exception Er)
            {
                LogContext.GetLogger().Print.Error(Er);
                return false;
            }
        }
        #endregion

        #region 批量替换网址


#if BSENIORIOSDETAIL_EXPORTED // over a DbCommand data layer (AddParameter/ClearParameterData/SetParameterValue, GetWhereCommon, GetBackupCommand, ConnLog), URLEditModel.CombKey, TaskCommand.RaiseProgress and an Exported column that no table holds; nothing calls it
        /// <summary>
        /// URL编辑
        /// </summary>
        /// <param name="aComm">任务信息</param>
        /// <param name="aKey">数据源</param>
        /// <param name="aSelectedUuid">父选取数据</param>
        /// <param name="aData">数据</param>
        /// <returns>成功-失败</returns>  
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, URLEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // Every parallel worker writes through this one connection inside a single
            // transaction, so a cancel or any failure in a worker rolls back all rows together.
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);


            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel) { _EditResult.Result = false; return _EditResult; }

                #region 批量编辑数据更新
                List<string> _UpdateColumns = new List<string> { JW_SeniorIosDetail.Col_Exported, JW_SeniorIosDetail.Col_LocalStatus, JW_SeniorIosDetail.Col_UpdateTime };
                // The fixed bookkeeping columns always come first, followed by the URL columns the
                // user picked. The update command is built from this full list.
                _UpdateColumns.AddRange(aData.Coloums);

                DateTime _UpdateTime = DateTime.Now;


                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // The selection is split into chunks of EditorConfig.TaskCount, and each chunk
                // gets its own update command. Commands are not shared across threads.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount),
                    (aDataArr) =>
                    {
                        #region
                        try
                        {
                            SqlWhere _IdWhere = null;

                            Dictionary<string, List<string>> _UpList = new Dictionary<string, List<string>>();

                            using (DbCommand _UpdateCommand = s_ISeniorIosDetail.GetUpdateCommand(_DBHelper.Conn, _UpdateColumns))
                            {
                                foreach (Int64 _UUID in aDataArr)
                                {
                                    if (aComm.IsCancel) { _TaskResult = false; _EditResult.Result = false; return; }

                                    #region 组装

                                    List<string> TmpData = null;
                                    // The ID condition is added to this chunk's command only once,
                                    // on the first row. Later rows only overwrite its value.
                                    if (!_UpList.TryGetValue(aData.CombKey, out TmpData))
                                    {
                                        if (_IdWhere == null) { _IdWhere = s_ISeniorIosDetail.GetWhereCommon(aData.CombKey, EWhereSign.Equal); }
                                        _UpList[aData.CombKey] = TmpData = new List<string>();
                                        _UpList[aData.CombKey].Add(_IdWhere.ColumnName);

                                        _UpdateCommand.AddParameter(_IdWhere);
                                    }

                                    _UpdateCommand.ClearParameterData(_IdWhere);
                                    _UpdateCommand.SetParameterValue(_IdWhere, _UUID);

                                    bool _Refresh = URLEditFun(_UpdateCommand, aData);
                                    // Rows that no edit applied to are skipped without a write.
                                    // They still count toward nothing in the progress, so progress
                                    // can end below 100%.
                                    if (_Refresh == false) { continue; }

                                    _UpdateCommand.SetParameterValue<string>(JW_SeniorIosDetail.Col_Exported, null);
                                    _UpdateCommand.SetParameterValue(JW_SeniorIosDetail.Col_UpdateTime, _UpdateTime);
                                    _UpdateCommand.ExecuteNonQuery();
                                    #endregion


                                    // The counter is shared across workers, so Interlocked keeps
                                    // the count correct. For example, 50 done out of 200 selected
                                    // reports 25.00%.
                                    Interlocked.Increment(ref _TaskCurrentCount);
                                    double _Progress = _TaskCurrentCount / (double)_TaskTotalCount;

                                    aComm.RaiseProgress(_Progress, $"批量URL编辑 {_Progress.ToString("P")}...");

                                    _TreeStatus.Add(EDataType.SeniorIosDetail, _UUID);
                                }
                            }
                        }
                        catch (Exception Er)
                        {
                            _TaskResult = false;
                            _EditResult.Result = false;
                            LogContext.GetLogger().Print.Error(Er);
                            return;
                        }
                        #endregion
                    }
                );
                #endregion

                // A cancel seen by any worker ends only that worker. This check then rolls
                // everything back once all the workers have returned.
                if (aComm.IsCancel || _TaskResult == false) { _DBHelper.Rollback(); _EditResult.Result = false; return _EditResult; }
                _DBHelper.Commit();
                // The tree status is committed only after the database commit succeeds, so the
                // tree never shows edits that were rolled back.
                _TreeStatus.Commit();


                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception Er)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(Er);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every path, including early returns and exceptions.
                _DBHelper.ReleaseWriter();
            }
        }
#endif


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool URLEditFun(MSeniorIosDetail aSource, URLEditModel aModel)
        {
            bool _Refresh = false;
            try
            {
                // Each selected column is edited on its own. The result is true if at least one
                // column changed.
                foreach (string _Column in aModel.Coloums)
                {
                    switch (_Column)
                    {
                        case nameof(JW_SeniorIosDetail.ShowUrl):
                            {
                                string _DBValue = aSource.ShowUrl;
                                // When IsSkipNull is set, empty values are left alone rather than
                                // filled in by the edit.
                                if (aModel.IsSkipNull && String.IsNullOrEmpty(_DBValue)) { continue; }

                                URLEditResult _Can = URLEditHelper.URLEdit(_DBValue, aModel);
                                if (_Can.Result == false) { continue; }

                                aSource.ShowUrl = _Can.NewValue;
                                _Refresh = true;
                            }
                            continue;

                        case nameof(JW_SeniorIosDetail.TargetUrl):
                            {

                                string _DBValue = aSource.TargetUrl;
                                if (aModel.IsSkipNull && String.IsNullOrEmpty(_DBValue)) { continue; }

                                // The target and download URLs go through the HTTP variant, while
                                // the show URL uses the plain edit.
                                URLEditResult _Can = URLEditHelper.URLEditHttp(_DBValue, aModel);
                                if (_Can.Result == false) { continue; }

                                aSource.TargetUrl = _Can.NewValue;
                                _Refresh = true;
                            }
                            continue;

                        case nameof(JW_SeniorIosDetail.IosdownloadUrl):
                            {
                                if (aModel.IsSkipNull)
                                {
                                    string _DBValue1 = aSource.IosdownloadUrl;
                                    if (String.IsNullOrEmpty(_DBValue1)) { continue; }
                                }

                                string _DBLib = aSource.AppLibRelations;
                                // The download URL is edited only for rows that are not tied to an
                                // app library, meaning an empty relation or the _WangType value.
                                if (String.IsNullOrEmpty(_DBLib) || _DBLib.Equals("无")) // 只处理非应用库的
                                {
                                    string _DBValue2 = aSource.IosdownloadUrl;

                                    URLEditResult _Can = URLEditHelper.URLEditHttp(_DBValue2, aModel);
                                    if (_Can.Result == false) { continue; }

                                    aSource.IosdownloadUrl = _Can.NewValue;

                                    _Refresh = true;
                                }
                            }
                            continue;
                    }
                }
            }
            catch (Exception Er)
            {
                LogContext.GetLogger().Print.Error(Er);
            }
            return _Refresh;
        }
        #endregion

        #region 批量替换词


#if BSENIORIOSDETAIL_EXPORTED // over a DbCommand data layer (AddParameter/ClearParameterData/SetParameterValue, GetWhereCommon, GetBackupCommand, ConnLog), URLEditModel.CombKey, TaskCommand.RaiseProgress and an Exported column that no table holds; nothing calls it
        /// <summary>
        /// 词替换
        /// </summary>
        /// <param name="aComm">任务信息</param>
        /// <param name="aKey">数据源</param>
        /// <param name="aSelectedUuid">父选取数据</param>
        /// <param name="aData">数据</param>
        /// <returns>成功-失败</returns>  
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, WordReplaceEditModel aData)
        {

            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel) { _EditResult.Result = false; return _EditResult; }

                #region 批量替换
                List<string> _UpdateColumns = new List<string> { JW_SeniorIosDetail.Col_Exported, JW_SeniorIosDetail.Col_LocalStatus, JW_SeniorIosDetail.Col_UpdateTime };
                _UpdateColumns.AddRange(aData.Coloums);


                #region 正则
                Regex _Regex = null;
                // FindString is escaped, so characters such as "." or "(" match themselves.
                string _RStr = Regex.Escape(aData.FindString);
                RegexOptions _Opt = RegexOptions.IgnoreCase;
                // FullWord keeps the IgnoreCase default, and NVFullWord switches to
                // case-sensitive. Both wrap the text in word boundaries.
                switch (aData.ROpt)
                {
                    case EWordReplaceOpt.Normal: _Opt = RegexOptions.None; break;
                    case EWordReplaceOpt.FullWord: _RStr = @"\b" + _RStr + @"\b"; break;
                    case EWordReplaceOpt.NVFullWord: _Opt = RegexOptions.None; _RStr = @"\b" + _RStr + @"\b"; break;
                    case EWordReplaceOpt.IgnoreCase: _Opt = RegexOptions.IgnoreCase; break;
                }
                // The regex is built once and shared by all workers. A Regex instance can be used
                // from several threads for matching.
                _Regex = new Regex(_RStr, _Opt);
                #endregion

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount),
                    (aDataArr) =>
                    {
                        #region
                        try
                        {
                            SqlWhere _Where = s_ISeniorIosDetail.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorIosDetail.Col_GroupUUID, null);

                            using (DbCommand _UpdateCommand = s_ISeniorIosDetail.GetUpdateCommand(_DBHelper.Conn, _UpdateColumns, _Where))
                            {
                                foreach (Int64 _UUID in aDataArr)
                                {
                                    if (aComm.IsCancel) { _TaskResult = false; _EditResult.Result = false; return; }

                                    #region 组装

                                    _UpdateCommand.ClearParameterData(_Where);
                                    _UpdateCommand.SetParameterValue(_Where, _UUID);

                                    bool _Refresh = WordReplaceFun(_UpdateCommand, _Regex, aData);
                                    if (_Refresh == false) { continue; }

                                    _UpdateCommand.SetParameterValue<string>(JW_SeniorIosDetail.Col_Exported, null);
                                    _UpdateCommand.SetParameterValue(JW_SeniorIosDetail.Col_UpdateTime, _UpdateTime);

                                    _UpdateCommand.ExecuteNonQuery();
                                    #endregion

                                    // The backup goes through the log connection, so it is written
                                    // separately from the main transaction.
                                    if (aData.NeedBackup)
                                    {
                                        #region 备份到Log

                                        DbCommand _BackupCommand = s_ISeniorIosDetail.GetBackupCommand(_DBHelper.ConnLog, AEditLogConstant.NoteCdIpadKeywordAlpha,
                                             aKey, _UpdateTime, EDataType.SeniorIosDetail, _UUID);

                                        s_ISeniorIosDetail.ExecuteNonQuery(_BackupCommand);
                                        #endregion
                                    }
                                    Interlocked.Increment(ref _TaskCurrentCount);
                                    double _Progress = _TaskCurrentCount / (double)_TaskTotalCount;

                                    aComm.RaiseProgress(_Progress, $"批量词替换 {_Progress.ToString("P")}...");

                                    _TreeStatus.Add(EDataType.SeniorIosDetail, _UUID);
                                    if (aData.NeedBackup)
                                    {
                                        // Backed-up rows are indexed under the log group so they
                                        // show up in the grid. That index is committed only when a
                                        // backup was requested.
                                        _GridAgent.Add(EDataType.SeniorIosDetail, EditorParaDefine._GroupUUIDLog, _UUID);
                                    }
                                }
                            }
                        }
                        catch (Exception Er)
                        {
                            _TaskResult = false;
                            _EditResult.Result = false;
                            LogContext.GetLogger().Print.Error(Er);
                            return;
                        }
                        #endregion
                    }
                );
                #endregion

                if (aComm.IsCancel || _TaskResult == false) { _DBHelper.Rollback(); _EditResult.Result = false; return _EditResult; }
                _DBHelper.Commit();
                // The grid index holds entries only when NeedBackup is set, so it is committed
                // only in that case.
                if (aData.NeedBackup) { _GridAgent.Commit(); }
                _TreeStatus.Commit();


                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception Er)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(Er);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        #endregion

    }
}

using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorCard
    {
        #region 复制

        private static bool SenCard_Copy_SameKey(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                    return false;

                // Only UUID is read. The copy itself is built by GetCopyCommand from the source
                // UUID and the new plan, group and row ids, so the full row is never loaded into
                // memory here.
                SqlColumn[] columns = new SqlColumn[]{
                    new SqlColumn() { ColumnName = nameof(JW_SeniorCard.UUID), TableName = JW_SeniorCard.TableName }
                };
                // Keyed by group UUID, so this works as a set. Every row goes into aNewGroupUUID,
                // which means it holds at most one entry, and RepeatValid runs once after all
                // inserts rather than once per row.
                ConcurrentDictionary<long, long> _AddUUid = new ConcurrentDictionary<long, long>();
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere groupwhere = _SeniorCard.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, nameof(JW_SeniorCard.GroupUUID), aOldGroupUUID);
                wheres.Add(groupwhere);
                using (DbCommand selcomm = _SeniorCard.GetSelectCommand(aConn, wheres, null, null, columns))
                {
                    using (DbDataReader reader = _SeniorCard.ExecuteReader(selcomm))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                // Cancellation returns false straight away. Rows already inserted
                                // before this point are not removed here.
                                if (aComm.IsCancel)
                                    return false;

                                MSeniorCard s = new MSeniorCard();
                                ReaderToModel(reader, s, columns);
                                // A fresh id is drawn for every copied row from the same account
                                // key, so copies never reuse the source UUID.
                                long newguid = GuidFactory.GetGuid(aKey);
                                DbCommand inscomm = _SeniorCard.GetCopyCommand(aConn, s.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, newguid);
                                _SeniorCard.ExecuteNonQuery(inscomm);
                                aGridAgent.Add(Domain.CommEnum.EDataType.SeniorCard, aNewGroupUUID, newguid);
                                aTreeStatus.Add(Domain.CommEnum.EDataType.SeniorCard, aNewGroupUUID);
                                _AddUUid[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }

                if (aComm.IsCancel)
                    return false;

                // The duplicate check is skipped when IgnoreRepeatCheck is nonzero. It also runs
                // only if at least one row was inserted, and it runs after cancellation has been
                // ruled out.
                if (EditorConfig.IgnoreRepeatCheck == 0)
                {
                    if (_AddUUid.Count > 0)
                        RepeatValid(aConn, _AddUUid.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 拷贝结果到其他客户
        /// </summary>
        /// <param name="aComm">任务对象</param>
        /// <param name="aTargetKey">目标客户</param>
        /// <param name="aSourceKey">源客户</param>
        /// <param name="aGridAgent">网格数据</param>
        /// <param name="aTreeStatus">树状态</param>
        /// <param name="aOldGroupUUID">源</param>
        /// <param name="aNewPlanUUID">目标计划UUID</param>
        /// <param name="aNewPlanID">目标计划ID</param>
        /// <param name="aNewGroupUUID">目标组UUID</param> 
        /// <param name="aNewGroupID">目标组ID</param> 
        /// <returns></returns>
        public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                    return false;

                // The source rows are read through the source account's connection and written
                // through the target account's connection. Defaults, validation and tracking
                // parameters all use the target key.
                DBHelper _DBHelper = new DBHelper(aSourceKey);
                DBHelper _DBHelper1 = new DBHelper(aTargetKey);
                List<string> _TrackColumns = new List<string>() { nameof(MSeniorCard.TargetUrl), nameof(MSeniorCard.ProUrl1), nameof(MSeniorCard.ProUrl2) };
                // The tracking parameter is formatted with the target account key, so copied URLs
                // carry the target account's value instead of the source's.
                string _TrackPara = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key);
                ConcurrentDictionary<long, long> _AddUUid = new ConcurrentDictionary<long, long>();

                // One insert command is built once and reused for every row. SetParameter rebinds
                // its values from each card before execution.
                DbCommand _InsComm = _SeniorCard.GetInsertCommand(_DBHelper1.Conn);
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere groupwhere = _SeniorCard.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, nameof(JW_SeniorCard.GroupUUID), aOldGroupUUID);
                wheres.Add(groupwhere);
                using (DbCommand selcomm = _SeniorCard.GetSelectCommand(_DBHelper.Conn, wheres, null, null))
                {
                    using (DbDataReader reader = _SeniorCard.ExecuteReader(selcomm))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                if (aComm.IsCancel)
                                    return false;

                                MSeniorCard pair = new MSeniorCard();
                                ReaderToModel(reader, pair, null);
                                // The plan and group ids are overwritten before defaults and
                                // validation run, so the rules for the target group apply.
                                pair.GroupID = aNewGroupID;
                                pair.GroupUUID = aNewGroupUUID;
                                pair.PlanID = aNewPlanID;
                                pair.PlanUUID = aNewPlanUUID;
                                var _OldStatus = pair.LocalStatus;

                                //处理默认值

                                SetAddDefault(aTargetKey, pair);
                                // ShowUrl is validated but is not in _TrackColumns, so it is
                                // checked without receiving the tracking parameter.
                                List<string> _ValidColumns = new List<string>() { nameof(MSeniorCard.TargetUrl), nameof(MSeniorCard.ShowUrl), nameof(MSeniorCard.ProUrl1), nameof(MSeniorCard.ProUrl2) };
                                //处理验证消息
                                List<ValidResult> _Valid = ToValid(aTargetKey, pair, _ValidColumns, true);
                                List<LocalStatusModel> _ValModel = new List<LocalStatusModel>();
                                if (_Valid != null && _Valid.Count > 0)
                                {
                                    foreach (var item in _Valid)
                                    {
                                        LocalStatusModel model = new LocalStatusModel();
                                        model.ColumnName = item.ColumnName;
                                        model.ErrorCode = item.ErrorCode;
                                        _ValModel.Add(model);
                                    }
                                }
                                // The old status is merged with the new one for the validated
                                // columns only. Errors on other columns survive the copy, and a
                                // list left empty is saved as "".
                                var _NewModel = JsonHelper.Deserialize<List<LocalStatusModel>>(pair.LocalStatus);

                                if (_ValModel != null && _ValModel.Count > 0)
                                {
                                    if (_NewModel == null)
                                        _NewModel = new List<LocalStatusModel>();
                                    else
                                        _NewModel.RemoveAll(x => _ValidColumns.Contains(x.ColumnName));
                                    _NewModel.AddRange(_ValModel);
                                }
                                else if (_NewModel != null)
                                {
                                    _NewModel.RemoveAll(x => _ValidColumns.Contains(x.ColumnName));
                                }
                                if (_NewModel == null || _NewModel.Count == 0)
                                {
                                    _OldStatus = "";
                                }
                                else
                                {
                                    _OldStatus = JsonHelper.SerializeObject(_NewModel);
                                }
                                pair.LocalStatus = _OldStatus;

                                // Tracking is appended after validation, so the stored URLs
                                // include the parameter even though the values that were validated
                                // did not.
                                UpdateTrackPara(aTargetKey, pair, _TrackColumns, _TrackPara);
                                _SeniorCard.SetParameter(_InsComm, pair);
                                _SeniorCard.ExecuteNonQuery(_InsComm);
                                // pair.UUID is used as read from the source, unlike the
                                // same-account copy, which draws a new id.
                                aGridAgent.Add(Domain.CommEnum.EDataType.SeniorCard, aNewGroupUUID, pair.UUID);
                                aTreeStatus.Add(Domain.CommEnum.EDataType.SeniorCard, aNewGroupUUID);
                                _AddUUid[aNewGroupUUID] = aNewGroupUUID;

                            }
                        }
                    }
                }

                if (aComm.IsCancel)
                    return false;

                if (EditorConfig.IgnoreRepeatCheck == 0)
                {
                    if (_AddUUid.Count > 0)
                        RepeatValid(_DBHelper1.Conn, _AddUUid.Keys.ToList());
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

        #region URL

#if SENIORCARD_VALIDSTATUS_COUNTRYSET // ValidStatus/CountrySet/UpdateTime columns, ValResult, SetValidStatusDefault, GetUpdateAllColCommand, EWordReplaceOpt.WholeWord/OnlyCase, WordReplaceEditModel.Replace: no part holds them; nothing calls these entries
        /// <summary>
        /// URL修改
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, URLEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                //取消任务标志
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // UUID, ValidStatus and LocalStatus are always included alongside the edited
                // columns. The same list drives revalidation and decides which old LocalStatus
                // entries are dropped before new ones are added.
                List<string> _UpdateColumns = new List<string>() { nameof(MSeniorCard.UUID), nameof(MSeniorCard.ValidStatus), nameof(MSeniorCard.LocalStatus) };
                // aData.Coloums names the fields the user chose to edit. URLEditFun below acts
                // only on the URL columns it recognises.
                _UpdateColumns.AddRange(aData.Coloums);
                // One timestamp is shared by every row in this run, so all rows edited together
                // carry the same UpdateTime.
                DateTime _UpdateTime = DateTime.Now;
                //总条数
                int _TaskTotalCount = aSelectedUuid.Count;
                //已处理条数
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                //并行分组（多线程）
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), aUUIds =>
                {
                    try
                    {
                        DBHelper _TaskDBHelper = new DBHelper(aKey);
                        SqlColumn UUIDCol = new SqlColumn { ColumnName = nameof(MSeniorCard.UUID), TableName = JW_SeniorCard.TableName };
                        foreach (long uuid in aUUIds)
                        {
                            //获取行信息
                            MSeniorCard _Pair = GetModel(_TaskDBHelper.Conn, uuid);
                            if (_Pair == null)
                                continue;
                            //检查取消任务标志
                            if (aComm.IsCancel)
                                break;

                            // This holds the original status only until it is replaced by the
                            // merged value below.
                            var _OldStatus = _Pair.LocalStatus;

                            //修改数据状态
                            if (URLEditFun(_Pair, aData))
                            {
                                //处理默认值
                                SetValidStatusDefault(_Pair);
                                SetAddDefault(aKey, _Pair);
                                // Every edited row is marked with CountrySet = 1 together with the
                                // reset defaults, before revalidation.
                                _Pair.CountrySet = 1;
                                _Pair.UpdateTime = _UpdateTime;
                                //重新验证
                                ValResult _TargetVal = new ValResult(aKey, _Pair, _UpdateColumns, true);
                                //处理验证消息
                                List<ValidResult> _Valid = _TargetVal.Start();
                                List<LocalStatusModel> _ValModel = new List<LocalStatusModel>();
                                if (_Valid != null && _Valid.Count > 0)
                                {
                                    foreach (var item in _Valid)
                                    {
                                        LocalStatusModel model = new LocalStatusModel();
                                        model.ColumnName = item.ColumnName;
                                        model.ErrorCode = item.ErrorCode;
                                        _ValModel.Add(model);
                                    }
                                }
                                // This is the merge of validation results into LocalStatus.
                                // Entries for the columns in _UpdateColumns are replaced by the
                                // fresh results, and entries for other columns are kept. For
                                // example, if the old status holds errors for TargetUrl and Title
                                // and validation now reports only ShowUrl, the stored status
                                // becomes Title plus ShowUrl. An empty result is stored as ""
                                // rather than "[]".
                                var _NewModel = JsonHelper.Deserialize<List<LocalStatusModel>>(_Pair.LocalStatus);

                                if (_ValModel != null && _ValModel.Count > 0)
                                {
                                    if (_NewModel == null)
                                        _NewModel = new List<LocalStatusModel>();
                                    else
                                        _NewModel.RemoveAll(x => _UpdateColumns.Contains(x.ColumnName));
                                    _NewModel.AddRange(_ValModel);
                                }
                                else if (_NewModel != null)
                                {
                                    _NewModel.RemoveAll(x => _UpdateColumns.Contains(x.ColumnName));
                                }
                                if (_NewModel == null || _NewModel.Count == 0)
                                {
                                    _OldStatus = "";
                                }
                                else
                                {
                                    _OldStatus = JsonHelper.SerializeObject(_NewModel);
                                }
                                _Pair.LocalStatus = _OldStatus;

                                //更新
                                DbCommand _Upd = _SeniorCard.GetUpdateAllColCommand(_TaskDBHelper.Conn, _Pair, UUIDCol);
                                int _Update = _TaskDBHelper.ExecuteNonQuery(_Upd);
                                // The tree is marked only when the update actually touched a row,
                                // and it is committed below only after the database commit.
                                if (_Update > 0)
                                {
                                    //记录网格状态
                                    _TreeStatus.Add(_Pair.PlanUUID);
                                }
                            }
                            //进度条
                            Interlocked.Increment(ref _TaskCurrentCount);
                            // Integer percentage of rows handled across all chunks. For example,
                            // 50 of 200 rows gives 50 * 100 / 200 = 25. Rows that are skipped as
                            // missing do not count.
                            aComm.Progress = _TaskCurrentCount * 100 / _TaskTotalCount;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failure in any chunk marks the whole run as failed, so the outer
                        // transaction is rolled back. Other chunks still finish their own loops.
                        _TaskResult = false;
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                    }
                });

                //取消任务标志
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The database commit comes first and the tree status is committed after it. If
                // the commit throws, the catch rolls back and the tree status is never committed.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every exit path, including an early return on cancel.
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// URL修改
        /// </summary>
        /// <param name="aSource">源行数据</param>
        /// <param name="aModel">修改模型</param>
        /// <returns></returns>
        public static bool URLEditFun(MSeniorCard aSource, URLEditModel aModel)
        {
            bool _Update = false;
            try
            {
                // Inside this switch, continue skips to the next column, leaving the field
                // unchanged. Break ends the case after a successful edit.
                foreach (var Column in aModel.Coloums)
                {
                    switch (Column)
                    {
                        case nameof(MSeniorCard.ShowUrl):
                            // When IsSkipNull is set, empty fields are left alone instead of
                            // having a value built from nothing.
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl))
                                continue;
                            // ShowUrl goes through URLEdit, while the target and promotion URLs go
                            // through URLEditHttp.
                            URLEditResult _Res = URLEditHelper.URLEdit(aSource.ShowUrl, aModel);
                            if (!_Res.Result)
                                continue;
                            aSource.ShowUrl = _Res.NewValue;
                            _Update = true;
                            break;
                        case nameof(MSeniorCard.TargetUrl):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl))
                                continue;
                            URLEditResult _TarRes = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                            if (!_TarRes.Result)
                                continue;
                            aSource.TargetUrl = _TarRes.NewValue;
                            _Update = true;
                            break;
                        case nameof(MSeniorCard.ProUrl1):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ProUrl1))
                                continue;
                            URLEditResult _Url1Res = URLEditHelper.URLEditHttp(aSource.ProUrl1, aModel);
                            if (!_Url1Res.Result)
                                continue;
                            aSource.ProUrl1 = _Url1Res.NewValue;
                            _Update = true;
                            break;
                        case nameof(MSeniorCard.ProUrl2):
                            // This case is written in the inverted form of the ones above but
                            // follows the same rule: skip empty fields when IsSkipNull is set, and
                            // apply the result only when the edit succeeded.
                            if (!aModel.IsSkipNull || !string.IsNullOrEmpty(aSource.ProUrl2))
                            {
                                URLEditResult _Url2Res = URLEditHelper.URLEditHttp(aSource.ProUrl2, aModel);
                                if (_Url2Res.Result)
                                {
                                    aSource.ProUrl2 = _Url2Res.NewValue;
                                    _Update = true;
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and swallowed. Fields edited before it stay changed on
                // aSource, and the return value reports whether any of them changed.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return _Update;
        }

        #endregion

        #region 图片

#if SENIORCARD_VALIDSTATUS_COUNTRYSET // ValidStatus/CountrySet/UpdateTime columns, ValResult, SetValidStatusDefault, GetUpdateAllColCommand, EWordReplaceOpt.WholeWord/OnlyCase, WordReplaceEditModel.Replace: no part holds them; nothing calls these entries
        /// <summary>
        /// 图片修改
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public static AdvEditResult ImageEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ImageEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                //取消任务标志
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                List<string> _UpdateColumns = new List<string>() { nameof(MSeniorCard.UUID), nameof(MSeniorCard.ValidStatus), nameof(MSeniorCard.LocalStatus) };
                _UpdateColumns.AddRange(aData.Coloums);
                DateTime _UpdateTime = DateTime.Now;
                //总条数
                int _TaskTotalCount = aSelectedUuid.Count;
                //已处理条数
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                //并行分组（多线程）
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), aUUIds =>
                {
                    try
                    {
                        DBHelper _TaskDBHelper = new DBHelper(aKey);
                        SqlColumn UUIDCol = new SqlColumn { ColumnName = nameof(MSeniorCard.UUID), TableName = JW_SeniorCard.TableName };
                        foreach (long uuid in aUUIds)
                        {
                            //获取行信息
                            MSeniorCard _Pair = GetModel(_TaskDBHelper.Conn, uuid);
                            if (_Pair == null)
                                continue;
                            //检查取消任务标志
                            if (aComm.IsCancel)
                                break;

                            var _OldStatus = _Pair.LocalStatus;

                            //修改数据状态
                            if (ImageEditFun(_Pair, aData))
                            {
                                //处理默认值
                                SetValidStatusDefault(_Pair);
                                SetAddDefault(aKey, _Pair);
                                _Pair.CountrySet = 1;
                                _Pair.UpdateTime = _UpdateTime;
                                //重新验证
                                ValResult _TargetVal = new ValResult(aKey, _Pair, _UpdateColumns, true);
                                //处理验证消息
                                List<ValidResult> _Valid = _TargetVal.Start();
                                List<LocalStatusModel> _ValModel = new List<LocalStatusModel>();
                                if (_Valid != null && _Valid.Count > 0)
                                {
                                    foreach (var item in _Valid)
                                    {
                                        LocalStatusModel model = new LocalStatusModel();
                                        model.ColumnName = item.ColumnName;
                                        model.ErrorCode = item.ErrorCode;
                                        _ValModel.Add(model);
                                    }
                                }
                                var _NewModel = JsonHelper.Deserialize<List<LocalStatusModel>>(_Pair.LocalStatus);

                                if (_ValModel != null && _ValModel.Count > 0)
                                {
                                    if (_NewModel == null)
                                        _NewModel = new List<LocalStatusModel>();
                                    else
                                        _NewModel.RemoveAll(x => _UpdateColumns.Contains(x.ColumnName));
                                    _NewModel.AddRange(_ValModel);
                                }
                                else if (_NewModel != null)
                                {
                                    _NewModel.RemoveAll(x => _UpdateColumns.Contains(x.ColumnName));
                                }
                                if (_NewModel == null || _NewModel.Count == 0)
                                {
                                    _OldStatus = "";
                                }
                                else
                                {
                                    _OldStatus = JsonHelper.SerializeObject(_NewModel);
                                }
                                _Pair.LocalStatus = _OldStatus;

                                //更新
                                DbCommand _Upd = _SeniorCard.GetUpdateAllColCommand(_TaskDBHelper.Conn, _Pair, UUIDCol);
                                int _Update = _TaskDBHelper.ExecuteNonQuery(_Upd);
                                if (_Update > 0)
                                {
                                    //记录网格状态
                                    _TreeStatus.Add(_Pair.PlanUUID);
                                }
                            }
                            //进度条
                            Interlocked.Increment(ref _TaskCurrentCount);
                            aComm.Progress = _TaskCurrentCount * 100 / _TaskTotalCount;
                        }
                    }
                    catch (Exception ex)
                    {
                        _TaskResult = false;
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                    }
                });

                //取消任务标志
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
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// 图片修改
        /// </summary>
        /// <param name="aSource">源行数据</param>
        /// <param name="aModel">修改模型</param>
        /// <returns></returns>
        public static bool ImageEditFun(MSeniorCard aSource, ImageEditModel aModel)
        {
            bool _Update = false;
            try
            {
                foreach (var Column in aModel.Coloums)
                {
                    switch (Column)
                    {
                        case nameof(MSeniorCard.ProPicImg1):
                            // Writing the same path again is not counted as a change, so rows that
                            // already use the image are not revalidated or rewritten.
                            if (aSource.ProPicImg1 == aModel.ImagePath)
                                continue;
                            aSource.ProPicImg1 = aModel.ImagePath;
                            _Update = true;
                            break;
                        case nameof(MSeniorCard.ProPicImg2):
                            if (aSource.ProPicImg2 != aModel.ImagePath)
                            {
                                aSource.ProPicImg2 = aModel.ImagePath;
                                _Update = true;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return _Update;
        }

        #endregion

        #region 单词替换

#if SENIORCARD_VALIDSTATUS_COUNTRYSET // ValidStatus/CountrySet/UpdateTime columns, ValResult, SetValidStatusDefault, GetUpdateAllColCommand, EWordReplaceOpt.WholeWord/OnlyCase, WordReplaceEditModel.Replace: no part holds them; nothing calls these entries
        /// <summary>
        /// 单词替换
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordReplaceEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                //取消任务标志
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                List<string> _UpdateColumns = new List<string>() { nameof(MSeniorCard.UUID), nameof(MSeniorCard.ValidStatus), nameof(MSeniorCard.LocalStatus) };
                _UpdateColumns.AddRange(aData.Coloums);
                // FindString is escaped, so characters such as . or ( match themselves.
                Regex _Regex = null;
                string _FindString = Regex.Escape(aData.FindString);
                // IgnoreCase is the starting option and stays in effect for WholeWord, OnlyCase
                // and any value not listed. Only Normal and WholeWordAndCase switch to
                // case-sensitive matching.
                RegexOptions _RegOpt = RegexOptions.IgnoreCase;
                switch (aData.ROpt)
                {
                    case Domain.CommEnum.EWordReplaceOpt.Normal:
                        _RegOpt = RegexOptions.None;
                        break;
                    case Domain.CommEnum.EWordReplaceOpt.WholeWord:
                        // The pattern is wrapped in word boundaries. For example, with find text
                        // shoe the pattern becomes \bshoe\b, which matches "shoe" but not "shoes".
                        _FindString = $@"\b{_FindString}\b";
                        break;
                    case Domain.CommEnum.EWordReplaceOpt.WholeWordAndCase:
                        _RegOpt = RegexOptions.None;
                        _FindString = $@"\b{_FindString}\b";
                        break;
                    case Domain.CommEnum.EWordReplaceOpt.OnlyCase:
                        _RegOpt = RegexOptions.IgnoreCase;
                        break;
                }
                // One regex instance is shared by all parallel chunks. IsMatch and Replace on a
                // Regex instance can be called from several threads.
                _Regex = new Regex(_FindString, _RegOpt);
                DateTime _UpdateTime = DateTime.Now;
                //总条数
                int _TaskTotalCount = aSelectedUuid.Count;
                //已处理条数
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                //并行分组（多线程）
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), aUUIDs =>
                {
                    try
                    {
                        DBHelper _TaskDBHelper = new DBHelper(aKey);
                        SqlColumn UUIDCol = new SqlColumn { ColumnName = nameof(MSeniorCard.UUID), TableName = JW_SeniorCard.TableName };

                        foreach (long uuid in aUUIDs)
                        {
                            //获取行信息
                            MSeniorCard _Pair = GetModel(_TaskDBHelper.Conn, uuid);
                            if (_Pair == null)
                                continue;
                            //检查取消任务标志
                            if (aComm.IsCancel)
                                break;

                            //处理网格数据
                            if (aData.NeedBackup)
                            {
                                _GridAgent.Add(Domain.CommEnum.EDataType.SeniorCard, _Pair.UUID, _Pair.GroupUUID, _Pair.GroupID);
                            }

                            // This becomes true only when the pattern matched in at least one
                            // chosen column. Rows with no match are skipped without revalidation.
                            bool _Used = false;
                            var _OldStatus = _Pair.LocalStatus;
                            //修改数据状态
                            foreach (var Column in aData.Coloums)
                            {
                                switch (Column)
                                {
                                    case nameof(MSeniorCard.ShowUrl):
                                        // Empty fields and fields with no match are skipped
                                        // through continue. Replace then changes every match in
                                        // the field, not just the first.
                                        if (String.IsNullOrEmpty(_Pair.ShowUrl)
                                            || (!_Regex.IsMatch(_Pair.ShowUrl)))
                                            continue;

                                        _Pair.ShowUrl = _Regex.Replace(_Pair.ShowUrl, aData.Replace);

                                        _Used = true;
                                        break;
                                    case nameof(MSeniorCard.ProPicImg1):
                                        if (String.IsNullOrEmpty(_Pair.ProPicImg1)
                                            || (!_Regex.IsMatch(_Pair.ProPicImg1)))
                                            continue;

                                        _Pair.ProPicImg1 = _Regex.Replace(_Pair.ProPicImg1, aData.Replace);

                                        _Used = true;
                                        break;
                                    case nameof(MSeniorCard.ProPicImg2):
                                        if (String.IsNullOrEmpty(_Pair.ProPicImg2)
                                            || (!_Regex.IsMatch(_Pair.ProPicImg2)))
                                            continue;
                                        _Pair.ProPicImg2 = _Regex.Replace(_Pair.ProPicImg2, aData.Replace);

                                        _Used = true;
                                        break;
                                    case nameof(MSeniorCard.TargetUrl):
                                        if (String.IsNullOrEmpty(_Pair.TargetUrl)
                                            || (!_Regex.IsMatch(_Pair.TargetUrl)))
                                            continue;

                                        _Pair.TargetUrl = _Regex.Replace(_Pair.TargetUrl, aData.Replace);

                                        _Used = true;
                                        break;
                                    case nameof(MSeniorCard.ProUrl2):
                                        if (String.IsNullOrEmpty(_Pair.ProUrl2)
                                            || (!_Regex.IsMatch(_Pair.ProUrl2)))
                                            continue;
                                        _Pair.ProUrl2 = _Regex.Replace(_Pair.ProUrl2, aData.Replace);

                                        _Used = true;
                                        break;
                                    case nameof(MSeniorCard.ProUrl1):
                                        if (String.IsNullOrEmpty(_Pair.ProUrl1)
                                            || (!_Regex.IsMatch(_Pair.ProUrl1)))
                                            continue;

                                        _Pair.ProUrl1 = _Regex.Replace(_Pair.ProUrl1, aData.Replace);

                                        _Used = true;
                                        break;
                                }
                            }
                            // As in the URL and image edits, defaults are reset, the row is
                            // revalidated, the status is merged and the whole row is written.
                            if (_Used)
                            {
                                //处理默认值
                                SetValidStatusDefault(_Pair);
                                SetAddDefault(aKey, _Pair);
                                _Pair.CountrySet = 1;
                                _Pair.UpdateTime = _UpdateTime;
                                //重新验证
                                ValResult _TargetVal = new ValResult(aKey, _Pair, _UpdateColumns, true);
                                //处理验证消息
                                List<ValidResult> _Valid = _TargetVal.Start();
                                List<LocalStatusModel> _ValModel = new List<LocalStatusModel>();
                                if (_Valid != null && _Valid.Count > 0)
                                {
                                    foreach (var item in _Valid)
                                    {
                                        LocalStatusModel model = new LocalStatusModel();
                                        model.ColumnName = item.ColumnName;
                                        model.ErrorCode = item.ErrorCode;
                                        _ValModel.Add(model);
                                    }
                                }
                                var _NewModel = JsonHelper.Deserialize<List<LocalStatusModel>>(_Pair.LocalStatus);

                                if (_ValModel != null && _ValModel.Count > 0)
                                {
                                    if (_NewModel == null)
                                        _NewModel = new List<LocalStatusModel>();
                                    else
                                        _NewModel.RemoveAll(x => _UpdateColumns.Contains(x.ColumnName));
                                    _NewModel.AddRange(_ValModel);
                                }
                                else if (_NewModel != null)
                                {
                                    _NewModel.RemoveAll(x => _UpdateColumns.Contains(x.ColumnName));
                                }
                                if (_NewModel == null || _NewModel.Count == 0)
                                {
                                    _OldStatus = "";
                                }
                                else
                                {
                                    _OldStatus = JsonHelper.SerializeObject(_NewModel);
                                }
                                _Pair.LocalStatus = _OldStatus;

                                //更新
                                DbCommand _Upd = _SeniorCard.GetUpdateAllColCommand(_TaskDBHelper.Conn, _Pair, UUIDCol);
                                int _Update = _TaskDBHelper.ExecuteNonQuery(_Upd);
                                if (_Update > 0)
                                {
                                    //记录网格状态
                                    _TreeStatus.Add(_Pair.PlanUUID);
                                }
                            }
                            //进度条
                            Interlocked.Increment(ref _TaskCurrentCount);
                            // The percentage is computed the same way as in the URL edit.
                            aComm.Progress = _TaskCurrentCount * 100 / _TaskTotalCount;
                        }
                    }
                    catch (Exception ex)
                    {
                        _TaskResult = false;
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                    }
                });

                //取消任务标志
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                // The grid backup is committed only when NeedBackup was requested and the database
                // commit has already succeeded. On rollback it is never committed.
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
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

using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Config;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using System.Linq;
using System.Threading.Tasks;
using Editor.Domain.Error;
using Editor.Domain.CommEnum;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorPanorama
	{

        #region 默认值更改
#if PANORAMA_MUSER_VERSION // EditDefault: MUser/Version/TemplateType columns the panorama table lacks (JW_SeniorPanorama.ColumnMUser/ColumnVersion/ColumnTemplateType) over SeniorPanoramaAgent/GridIndexAgent/GridIndexModel, DBHelper.GetConnection, TaskCommand.SetScuess/SetMsg/SetPercentage and LDT, which no part holds; nothing calls it

        /// <summary>
        /// 默认值更改
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <param name="aColumn"></param>
        ///AddTime:2024-02-24
        /// <returns></returns>
        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn)
        {
            BLL.Factory.DBHelper _DBHelper = new BLL.Factory.DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);  //主键集
            try
            {
                // An early return here still releases the writer in finally. The transaction is
                // left without a commit.
                if (aComm.IsCancel)
                {
                    return false;
                }
                //查询列
                SqlColumn[] _SelectColumns = new[]{ 
                        new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnUUID , TableName = JW_SeniorPanorama.TableName} , 
                        new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnGroupUUID , TableName = JW_SeniorPanorama.TableName} ,
                        new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnTag , TableName = JW_SeniorPanorama.TableName},
                        new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnMUser , TableName = JW_SeniorPanorama.TableName},
                };
                List<string> _UpdateColumns = new List<string>() {
                    aColumn,
                    JW_SeniorPanorama.ColumnTag,
                    JW_SeniorPanorama.ColumnMUser,
                    JW_SeniorPanorama.ColumnVersion
                };

                // ValidColumn is the column whose error mark is stored. It is the edited column
                // itself.
                string ValidColumn = aColumn;
                //提前判定是否正确
                ValidResult _ValidResult = Bll.Validate.Template.SeniorPanoramaValidate.Validate(aKey, aData, aColumn);
                LocalStatusModel _ErrorModel = null;
                if (_ValidResult.IsError)
                {
                    _ErrorModel = new LocalStatusModel()
                    {
                        ColumnName = ValidColumn,
                        ErrorCode = _ValidResult.ErrorCode
                    };
                }
                //修改时间也根据插入更新时间一致
                DateTime _UpdateTime = DateTime.Now;
                //进度反馈
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                //待插入的组，父组判断
                List<List<long>> splitList = Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, Domain.Config.EditorConfig.TaskCount);
                // Each batch gets its own connection from the helper, and all batches share one
                // transaction that is committed or rolled back after the loop. One batch that hits
                // cancel or a failure returns early. Batches already running stop at their next
                // record check.
                Parallel.ForEach(splitList, (s) =>
                {
                    using (DbConnection conn = _DBHelper.GetConnection())
                    {
                        SeniorPanoramaAgent _Angent = new SeniorPanoramaAgent(aKey, conn);
                        GridIndexAgent _GridAgent = new GridIndexAgent(aKey, conn);
                        List<SqlWhere> _SelectCond = new List<SqlWhere>()
                        {
                            {
                                _Angent.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorPanorama.ColumnUUID, 0l)
                            }
                        };
                        using (DbCommand _Comm = _Angent.GetSelectCommand(_SelectCond, null, null, _SelectColumns))
                        using (DbCommand _UpdateComm = _Angent.GetEditorCommand(_UpdateColumns))
                        {
                            // The select and update commands are prepared once per batch and
                            // reused for each UUID. Only the UUID parameter changes between
                            // records.
                            for (int i = 0; i < s.Count; i++)
                            {
                                // _TaskResult is never set to false in this method, so only
                                // cancellation stops the loop here. The flag is kept so that all
                                // the batch methods use the same exit check.
                                if (aComm.IsCancel || !_TaskResult)
                                {
                                    if (aComm.IsCancel)
                                    {
                                        aComm.SetScuess = false;
                                        aComm.SetMsg = LDT.Gateway.languageService.GetCodeValue("main_handleadit_canceled", "处理已取消");
                                    }
                                    return;
                                }
                                _Angent.SetParameter(_Comm, JW_SeniorPanorama.ColumnUUID, s[i]);
                                using (DbDataReader _Read = _Angent.ExecuteReader(_Comm))
                                {
                                    // A UUID with no row is skipped without error but still counts
                                    // toward progress.
                                    if (_Read != null && _Read.Read())
                                    {
                                        MSeniorPanorama _After = new MSeniorPanorama();
                                        _Angent.ReaderToModel(_Read, _After, _SelectColumns);
                                        // The same value goes into every selected record. The
                                        // validation result was computed once before the loop, so
                                        // it applies to all of them.
                                        _Angent.ChangeByColumn(_After, aData, aColumn);
                                        _Angent.UpdateValid(_After, _UpdateTime);
                                        _Angent.Editor(_UpdateComm, _After);

                                        // When aData failed validation, the value is still written
                                        // and each record also gets an error mark on the grid
                                        // index for ValidColumn. The edit is kept and the mark
                                        // shows the problem, rather than the record being
                                        // rejected.
                                        if (_ErrorModel != null)
                                        {
                                            GridIndexModel _GridModel = new GridIndexModel
                                            {
                                                AppUUID = _After.UUID,
                                                GridDataType = _After.DataType,
                                                ParentUUID = _After.GroupUUID
                                            };
                                            _GridAgent.SetErrorData(_GridModel, _ErrorModel.ColumnName, _ErrorModel.ErrorCode);
                                        }
                                    }
                                }
                                // The lock makes the shared counter exact across batches. The
                                // percentage is computed outside the lock, so reports from
                                // different threads can arrive out of order.
                                lock (_DBHelper.SyncRoot)
                                {
                                    _TaskCurrentCount++;
                                }
                                //更新进度
                                int _Per = (int)((double)(_TaskCurrentCount) / (double)(_TaskTotalCount) * 100);
                                aComm.SetPercentage = _Per;
                            }
                        }
                    }
                });
                // Batches stop on cancel without throwing, so this check decides between commit
                // and rollback. A cancelled run leaves no partial edits.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                // The database commits first and the tree status second. If the database commit
                // throws, the catch rolls back and the tree status is never committed.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // This runs on every exit path, including the early return on cancel before the
                // loop. Because of that, the writer taken by BeginTransaction is always released.
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        #endregion

        #region 增加追踪参数/DelTrackPara
#if PANORAMA_MUSER_VERSION // AddTrackPara: MUser/Version/TemplateType columns the panorama table lacks (JW_SeniorPanorama.ColumnMUser/ColumnVersion/ColumnTemplateType) over SeniorPanoramaAgent/GridIndexAgent/GridIndexModel, DBHelper.GetConnection, TaskCommand.SetScuess/SetMsg/SetPercentage and LDT, which no part holds; the written AddTrackPara (BSeniorPanorama.TrackPara) stands in
        /// <summary>
        /// 增加追踪参数
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// AddTime:2024-03-22
        /// <returns></returns>
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            BLL.Factory.DBHelper _DBHelper = new BLL.Factory.DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);  //主键集
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }
                //查询列
                SqlColumn[] _SelectColumn = new[]{ 
                        new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnTargetUrl , TableName = JW_SeniorPanorama.TableName} ,
                        new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnUUID , TableName = JW_SeniorPanorama.TableName} , 
                        new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnTemplateType , TableName = JW_SeniorPanorama.TableName} , 
                        new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnGroupUUID , TableName = JW_SeniorPanorama.TableName} , 
                        new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnTag , TableName = JW_SeniorPanorama.TableName},
                        new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnMUser , TableName = JW_SeniorPanorama.TableName},
                };
                string[] _UpdateColumn = new[] {
                    JW_SeniorPanorama.ColumnTargetUrl,
                    JW_SeniorPanorama.ColumnTag,
                    JW_SeniorPanorama.ColumnMUser,
                    JW_SeniorPanorama.ColumnVersion
                };
                List<string> _ValidColumns = new List<string>() {
                    JW_SeniorPanorama.ColumnTargetUrl
                };
                // Only the first allowed PC domain is used, as the base for records that have no
                // target URL. An empty domain list makes this throw, and the catch then rolls
                // everything back.
                string DefaultUrl = Factory.AllowDomainFactory.GetPCAllowDomain(aKey)[0];
                // The tracking parameter is built from aKey.Key through the configured format. It
                // is built once and appended the same way to every record.
                string _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                //修改时间也根据插入更新时间一致
                DateTime _UpdateTime = DateTime.Now;
                //进度反馈
                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                //待插入的组，父组判断
                List<List<long>> splitList = Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, Domain.Config.EditorConfig.TaskCount);
                // Parallelism is capped at 8 concurrent batches. Each batch holds its own
                // connection while it runs.
                Parallel.ForEach(splitList, new ParallelOptions { MaxDegreeOfParallelism = 8 }, (s) =>
                {
                    using (DbConnection conn = _DBHelper.GetConnection())
                    {
                        SeniorPanoramaAgent _Angent = new SeniorPanoramaAgent(aKey, conn);
                        List<SqlWhere> _SelectCond = new List<SqlWhere>()
                        {
                            {
                                _Angent.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorPanorama.ColumnUUID, 0l)
                            }
                        };
                        using (DbCommand _Comm = _Angent.GetSelectCommand(_SelectCond, null, null, _SelectColumn))
                        using (DbCommand _UpdateComm = _Angent.GetEditorCommand(_UpdateColumn))
                        {
                            for (int i = 0; i < s.Count; i++)
                            {
                                if (aCommand.IsCancel || !_TaskResult)
                                {
                                    if (aCommand.IsCancel)
                                    {
                                        aCommand.SetScuess = false;
                                        aCommand.SetMsg = LDT.Gateway.languageService.GetCodeValue("main_handleadit_canceled", "处理已取消");
                                    }
                                    return;
                                }
                                _Angent.SetParameter(_Comm, JW_SeniorPanorama.ColumnUUID, s[i]);
                                using (DbDataReader _Read = _Angent.ExecuteReader(_Comm))
                                {
                                    if (_Read != null && _Read.Read())
                                    {
                                        MSeniorPanorama _After = new MSeniorPanorama();
                                        _Angent.ReaderToModel(_Read, _After, _SelectColumn);
                                        bool IsEdit = false;
                                        // A record with an existing URL gets the parameter added
                                        // through URLHelper. An empty or whitespace URL is
                                        // replaced by the default domain plus the parameter.
                                        if (!string.IsNullOrWhiteSpace(_After.TargetUrl))
                                        {
                                            IsEdit = AddReplaceTemp(_After, _ValidColumns, _Para);
                                        }
                                        else //空值补全
                                        {
                                            _After.TargetUrl = DefaultUrl + _Para; ;
                                            IsEdit = true;
                                        }

                                        // A record is written and its version updated only when
                                        // its URL actually changed. Records where URLHelper
                                        // reports no change stay untouched.
                                        if (IsEdit)
                                        {
                                            _Angent.UpdateValid(_After, _UpdateTime);
                                            _Angent.Editor(_UpdateComm, _After);
                                        }
                                    }
                                }
                                lock (_DBHelper.SyncRoot)
                                {
                                    _TaskCurrentCount++;
                                }
                                //更新进度
                                int _Per = (int)((double)(_TaskCurrentCount) / (double)(_TaskTotalCount) * 100);
                                aCommand.SetPercentage = _Per;
                            }
                        }
                    }
                });
                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("增加追踪参数", ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// This returns true only when at least one listed column was changed. Unknown column names
        /// are ignored. A null record or an exception returns false, so that record is left
        /// unedited instead of failing the whole batch.
        /// </summary>
        private static bool AddReplaceTemp(MSeniorPanorama aData, List<string> aValidColumn, string aPara)
        {
            try
            {
                bool IsEdit = false;

                if (aData == null)
                {
                    return false;
                }
                foreach (string column in aValidColumn)
                {
                    switch (column)
                    {
                        case nameof(JW_SeniorPanorama.TargetUrl):
                            // URLHelper decides whether the parameter can be added. A false Result
                            // keeps the original URL.
                            URLEditResult _TargetUrlResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aData.TargetUrl, aPara);
                            if (_TargetUrlResult.Result)
                            {
                                aData.TargetUrl = _TargetUrlResult.NewValue;
                                IsEdit = true;
                            }
                            break;
                        default:
                            break;
                    }
                }
                return IsEdit;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("增加追踪参数", ex);
                return false;
            }
        }
        #endregion

        #region 删除追踪参数
#if PANORAMA_MUSER_VERSION // DelTrackPara: MUser/Version/TemplateType columns the panorama table lacks (JW_SeniorPanorama.ColumnMUser/ColumnVersion/ColumnTemplateType) over SeniorPanoramaAgent/GridIndexAgent/GridIndexModel, DBHelper.GetConnection, TaskCommand.SetScuess/SetMsg/SetPercentage and LDT, which no part holds; the written DelTrackPara (BSeniorPanorama.TrackPara) stands in
        /// <summary>
        /// 删除追踪参数
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// AddTime:2024-03-22
        /// <returns></returns>
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            BLL.Factory.DBHelper _DBHelper = new BLL.Factory.DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);  //主键集
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }
                //查询列
                SqlColumn[] _SelectColumn = new[]{
                        new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnTargetUrl , TableName = JW_SeniorPanorama.TableName} ,
                        new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnUUID , TableName = JW_SeniorPanorama.TableName} ,
                        new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnGroupUUID , TableName = JW_SeniorPanorama.TableName} ,
                        new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnTag , TableName = JW_SeniorPanorama.TableName},
                        new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnMUser , TableName = JW_SeniorPanorama.TableName},
                };
                string[] _UpdateColumn = new[] {
                    JW_SeniorPanorama.ColumnTargetUrl,
                    JW_SeniorPanorama.ColumnTag,
                    JW_SeniorPanorama.ColumnMUser,
                    JW_SeniorPanorama.ColumnVersion
                };
                List<string> _ValidColumns = new List<string>() {
                    JW_SeniorPanorama.ColumnTargetUrl
                };

                //修改时间也根据插入更新时间一致
                DateTime _UpdateTime = DateTime.Now;
                //进度反馈
                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                //待插入的组，父组判断
                List<List<long>> splitList = Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, Domain.Config.EditorConfig.TaskCount);
                Parallel.ForEach(splitList, new ParallelOptions { MaxDegreeOfParallelism = 8 }, (s) =>
                {
                    using (DbConnection conn = _DBHelper.GetConnection())
                    {
                        SeniorPanoramaAgent _Angent = new SeniorPanoramaAgent(aKey, conn);
                        List<SqlWhere> _SelectCond = new List<SqlWhere>()
                        {
                            {
                                _Angent.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorPanorama.ColumnUUID, 0l)
                            }
                        };
                        using (DbCommand _Comm = _Angent.GetSelectCommand(_SelectCond, null, null, _SelectColumn))
                        using (DbCommand _UpdateComm = _Angent.GetEditorCommand(_UpdateColumn))
                        {
                            for (int i = 0; i < s.Count; i++)
                            {
                                if (aCommand.IsCancel || !_TaskResult)
                                {
                                    if (aCommand.IsCancel)
                                    {
                                        aCommand.SetScuess = false;
                                        aCommand.SetMsg = LDT.Gateway.languageService.GetCodeValue("main_handleadit_canceled", "处理已取消");
                                    }
                                    return;
                                }
                                _Angent.SetParameter(_Comm, JW_SeniorPanorama.ColumnUUID, s[i]);
                                using (DbDataReader _Read = _Angent.ExecuteReader(_Comm))
                                {
                                    if (_Read != null && _Read.Read())
                                    {
                                        MSeniorPanorama _After = new MSeniorPanorama();
                                        _Angent.ReaderToModel(_Read, _After, _SelectColumn);
                                        // Records without a target URL have nothing to strip and
                                        // are skipped. They still count toward progress.
                                        if (!string.IsNullOrWhiteSpace(_After.TargetUrl))
                                        {
                                            bool IsEdit = DelReplaceTmp(_After, _ValidColumns);
                                            if (IsEdit)
                                            {
                                                _Angent.UpdateValid(_After, _UpdateTime);
                                                _Angent.Editor(_UpdateComm, _After);
                                            }
                                        }
                                    }
                                }
                                lock (_DBHelper.SyncRoot)
                                {
                                    _TaskCurrentCount++;
                                }
                                //更新进度
                                int _Per = (int)((double)(_TaskCurrentCount) / (double)(_TaskTotalCount) * 100);
                                aCommand.SetPercentage = _Per;
                            }
                        }
                    }
                });
                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("删除追踪参数", ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// This mirrors AddReplaceTemp but removes tracking parameters. It returns false for null,
        /// for no change, or on an exception, and in those cases the caller writes nothing.
        /// </summary>
        private static bool DelReplaceTmp(MSeniorPanorama aData, List<string> aValidColumn)
        {
            try
            {
                bool IsEdit = false;

                if (aData == null)
                {
                    return false;
                }
                foreach (string column in aValidColumn)
                {
                    switch (column)
                    {
                        case nameof(JW_SeniorPanorama.TargetUrl):
                            // URLHelper chooses which parameters count as tracking ones. Only its
                            // reported success replaces the URL.
                            URLEditResult _TargetUrlResult = UrlParameterEditing.UrlParameterEditor.RemoveUrlParameter(aData.TargetUrl);
                            if (_TargetUrlResult.Result)
                            {
                                aData.TargetUrl = _TargetUrlResult.NewValue;
                                IsEdit = true;
                            }
                            break;
                        default:
                            break;
                    }
                }
                return IsEdit;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("删除追踪参数", ex);
                return false;
            }
        }
        #endregion

#if PANORAMA_MUSER_VERSION // Add, Restore, ParentRestore, Delete: MUser/Version/TemplateType columns the panorama table lacks (JW_SeniorPanorama.ColumnMUser/ColumnVersion/ColumnTemplateType, JW_Group.ColumnLanguage/ColumnCate) over SeniorPanoramaAgent/GridIndexAgent/GridIndexModel, DBHelper.GetConnection, TaskCommand.SetScuess/SetMsg/SetPercentage and LDT, which no part holds; nothing calls them
        #region 增加/添加
        /// <summary>
        /// 增加/添加
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aParents"></param>
        /// <param name="aData"></param>
        /// AddTime:2023-6-13
        /// <returns></returns>
        public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MSeniorPanorama aData)
        {
            BLL.Factory.DBHelper _DBHelper = new BLL.Factory.DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);  //主键集
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                //父组查询
                SqlColumn[] _ParentSelectColumns = new[]{ 
					new SqlColumn {ColumnName = JW_Group.ColumnUUID , TableName = JW_Group.TableName} , 
					new SqlColumn {ColumnName = JW_Group.ColumnTemplateType , TableName = JW_Group.TableName} , 
					new SqlColumn {ColumnName = JW_Group.ColumnLanguage , TableName = JW_Group.TableName} ,
                    new SqlColumn {ColumnName = JW_Group.ColumnCate , TableName = JW_Group.TableName} ,
				};
                //进度反馈
                int _TaskTotalCount = aParents.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                //待插入的组，父组判断
                List<List<long>> splitList = Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aParents, Domain.Config.EditorConfig.TaskCount);
                Parallel.ForEach(splitList, (s) =>
                {
                    using (DbConnection conn = _DBHelper.GetConnection())
                    {
                        SeniorPanoramaAgent _Angent = new SeniorPanoramaAgent(aKey, conn);
                        for (int i = 0; i < s.Count; i++)
                        {
                            if (aComm.IsCancel || !_TaskResult)
                            {
                                if (aComm.IsCancel)
                                {
                                    aComm.SetScuess = false;
                                    aComm.SetMsg = LDT.Gateway.languageService.GetCodeValue("main_handleadit_canceled", "处理已取消");
                                }
                                return;
                            }
                            // Each parent group gets its own copy of the template record, so
                            // batches never share or mutate aData itself.
                            MSeniorPanorama aData2 = aData.Copy();
                            aData2.GroupUUID = s[i];
                            // A null parent result means the group cannot take the record. That
                            // fails the whole run, and everything inserted so far is rolled back.
                            GridIndexFactory.ParentResult result = GridIndexFactory.GetParentResult(conn, _GridAgent, aData2.GroupUUID);
                            if (result == null)
                            {
                                // This repeats the cancel check so that a cancel arriving at this
                                // point is reported as cancelled rather than as a failure.
                                if (aComm.IsCancel || !_TaskResult)
                                {
                                    if (aComm.IsCancel)
                                    {
                                        aComm.SetScuess = false;
                                        aComm.SetMsg = LDT.Gateway.languageService.GetCodeValue("main_handleadit_canceled", "处理已取消");
                                    }
                                    return;
                                }
                                _TaskResult = false;
                                return;
                            }
                            // Group attributes are written into the copy before the insert, so the
                            // stored row matches its parent.
                            aData2.WriteGroup(result);
                            _Angent.Insert(aData2);
                            GridIndexModel _GridModel = new GridIndexModel
                            {
                                AppUUID = aData2.UUID,
                                GridDataType = aData2.DataType,
                                ParentUUID = aData2.GroupUUID
                            };
                            // A failed grid index insert sets the system-busy message and fails
                            // the run. The record insert that came before it is undone by the
                            // rollback.
                            bool _Result = _GridAgent.Insert(_GridModel);
                            if (!_Result)
                            {
                                aComm.SetMsg = LDT.Gateway.languageService.GetCodeValue("message_syatem_error", "系统繁忙，请稍后再试");
                                _TaskResult = false;
                                return;
                            }
                            // The parent group is marked changed for the tree. That mark is
                            // committed only after the database commit succeeds.
                            _TreeStatus.Add(EDataType.SeniorPanorama, aData2.GroupUUID);
                            lock (_DBHelper.SyncRoot)
                            {
                                _TaskCurrentCount++;
                            }
                            //更新进度
                            int _Per = (int)((double)(_TaskCurrentCount) / (double)(_TaskTotalCount) * 100);
                            aComm.SetPercentage = _Per;
                        }
                    }
                });
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                // The grid index is committed after the database and before the tree status. Every
                // successful path keeps this order.
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
        #endregion

        #region Restore 还原

        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            BLL.Factory.DBHelper _DBHelper = new BLL.Factory.DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);  //主键集
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new[]{
                    new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnUUID , TableName = JW_SeniorPanorama.TableName} ,
                    new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnGroupUUID , TableName = JW_SeniorPanorama.TableName} ,
                    new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnTag , TableName = JW_SeniorPanorama.TableName} ,
                };
                // _ParentDic is never filled in this method, so the repeat check below never runs.
                // ParentRestore keeps its own dictionary and runs the check itself.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                //进度反馈
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                //待插入的组，父组判断
                List<List<long>> splitList = Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, Domain.Config.EditorConfig.TaskCount);
                Parallel.ForEach(splitList, (s) =>
                {
                    using (DbConnection conn = _DBHelper.GetConnection())
                    {
                        for (int i = 0; i < s.Count; i++)
                        {
                            if (aComm.IsCancel || !_TaskResult)
                            {
                                if (aComm.IsCancel)
                                {
                                    aComm.SetScuess = false;
                                    aComm.SetMsg = LDT.Gateway.languageService.GetCodeValue("main_handleadit_canceled", "处理已取消");
                                }
                                return;
                            }
                            // Each UUID passed in is treated as a group UUID. ParentRestore
                            // processes every panorama record in that group.
                            if (!ParentRestore(aComm, conn, aKey, _GridAgent, _TreeStatus, s[i]))
                            {
                                _TaskResult = false;
                                return;
                            }
                            lock (_DBHelper.SyncRoot)
                            {
                                _TaskCurrentCount++;
                            }
                            //更新进度
                            int _Per = (int)((double)(_TaskCurrentCount) / (double)(_TaskTotalCount) * 100);
                            aComm.SetPercentage = _Per;
                        }
                    }
                });
                // When IgnoreRepeatCheck is 0, duplicate validation runs over the touched parent
                // groups on the main connection.
                if (Domain.Config.EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
        /// <summary>
        /// 还原
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aUUID"></param>
        /// <returns></returns>
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, Factory.TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            // Within group aUUID, records tagged Add are removed for good, both from the grid
            // index and from the table. All other records are restored. A false return on cancel
            // or on an exception makes the caller fail the run and roll back.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new[]{
                    new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnUUID , TableName = JW_SeniorPanorama.TableName} ,
                    new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnGroupUUID , TableName = JW_SeniorPanorama.TableName} ,
                    new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnTag , TableName = JW_SeniorPanorama.TableName} ,
                };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _SelectCond = new List<SqlWhere>
                {
                    {
                        _SeniorPanoramaAgent.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorPanorama.ColumnGroupUUID, aUUID)
                    }
                };
                using (DbCommand _Comm = _SeniorPanoramaAgent.GetSelectCommand(aConn, _SelectCond, null, null, _SelectColumns))
                using (DbCommand _RestoreCommand = _SeniorPanoramaAgent.GetRestoreCommand(aConn, 0L))
                using (DbCommand _DeleteCommand = _SeniorPanoramaAgent.GetDeleteCommand(aConn, 0L))
                using (DbDataReader _Read = _SeniorPanoramaAgent.ExecuteReader(_Comm))
                {
                    if (_Read != null)
                    {
                        while (_Read.Read())
                        {
                            if (aComm.IsCancel)
                            {
                                return false;
                            }
                            MSeniorPanorama _Data = new MSeniorPanorama();
                            ReaderToModel(_Read, _Data, _SelectColumns);
                            // A record only added locally has nothing to go back to, so it is purged instead of restored.
                            if (_Data.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.SeniorPanorama, _Data.UUID);
                                _SeniorPanoramaAgent.SetParameter(_DeleteCommand, JW_SeniorPanorama.ColumnUUID, _Data.UUID);
                                _SeniorPanoramaAgent.ExecuteNonQuery(_DeleteCommand);
                            }
                            else
                            {
                                _SeniorPanoramaAgent.SetParameter(_RestoreCommand, JW_SeniorPanorama.ColumnUUID, _Data.UUID);
                                _SeniorPanoramaAgent.ExecuteNonQuery(_RestoreCommand);
                            }
                            // Each touched group is recorded once because the dictionary key is
                            // the group. That lets the repeat check run per group, not per record.
                            _ParentDic[_Data.GroupUUID] = _Data.GroupUUID;
                            aTreeStatus.Add(EDataType.SeniorPanorama, _Data.GroupUUID);
                        }
                    }
                }

                // The repeat check runs per group inside the batch connection, after all of that
                // group's records are handled.
                if (Domain.Config.EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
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

        #region 删除Tag标记
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            BLL.Factory.DBHelper _DBHelper = new BLL.Factory.DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);  //主键集
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new[]{ 
                        new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnUUID , TableName = JW_SeniorPanorama.TableName} ,
                        new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnGroupUUID , TableName = JW_SeniorPanorama.TableName} ,
                        new SqlColumn {ColumnName = JW_SeniorPanorama.ColumnTag, TableName = JW_SeniorPanorama.TableName} ,
                    };
                string[] _UpdateColumns = new[]{
                        JW_SeniorPanorama.ColumnTag ,
                        JW_SeniorPanorama.ColumnRestoreTag ,
                        JW_SeniorPanorama.ColumnRestoreRemark ,
                        JW_SeniorPanorama.ColumnVersion ,
                    };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                //进度反馈
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                //待插入的组，父组判断
                List<List<long>> splitList = Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, Domain.Config.EditorConfig.TaskCount);
                Parallel.ForEach(splitList, (s) =>
                {
                    using (DbConnection conn = _DBHelper.GetConnection())
                    {
                        SeniorPanoramaAgent _Angent = new SeniorPanoramaAgent(aKey, conn);
                        List<SqlWhere> _SelectCond = new List<SqlWhere>
                        {
                            {
                                _Angent.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorPanorama.ColumnUUID, 0L)
                            }
                        };
                        using (DbCommand _Comm = _Angent.GetSelectCommand(_SelectCond, null, null, _SelectColumns))
                        using (DbCommand _UpdateComm = _Angent.GetEditorCommand(_UpdateColumns))
                        {
                            for (int i = 0; i < s.Count; i++)
                            {
                                if (aComm.IsCancel || !_TaskResult)
                                {
                                    if (aComm.IsCancel)
                                    {
                                        aComm.SetScuess = false;
                                        aComm.SetMsg = LDT.Gateway.languageService.GetCodeValue("main_handleadit_canceled", "处理已取消");
                                    }
                                    return;
                                }
                                long Grid_ParentUUID = 0;
                                _Angent.SetParameter(_Comm, JW_SeniorPanorama.ColumnUUID, s[i]);
                                using (DbDataReader _Read = _Angent.ExecuteReader(_Comm))
                                {
                                    if (_Read != null && _Read.Read())
                                    {
                                        MSeniorPanorama _After = new MSeniorPanorama();
                                        _Angent.ReaderToModel(_Read, _After, _SelectColumns);
                                        // RestoreTag keeps the tag from before deletion. A record
                                        // that is already deleted keeps its earlier RestoreTag
                                        // instead of having it overwritten with Deleted.
                                        if (_After.Tag != ETagType.Delete)
                                        {
                                            _After.RestoreTag = _After.Tag;
                                        }
                                        _After.Tag = ETagType.Delete;
                                        // The remark from the command is stored with the deletion
                                        // for later display or restore.
                                        _After.RestoreRemark = aComm.Remark;
                                        // This overload takes no timestamp, unlike the edit
                                        // methods, so each record gets its own update time.
                                        _After.UpdateValid();
                                        _Angent.Editor(_UpdateComm, _After);
                                        Grid_ParentUUID = _After.GroupUUID;
                                        // Parent groups are deduplicated across all batches, so
                                        // the repeat check runs once for each group.
                                        _ParentDic[Grid_ParentUUID] = Grid_ParentUUID;
                                        _TreeStatus.Add(EDataType.SeniorPanorama, _After.GroupUUID);
                                    }
                                }

                                lock (_DBHelper.SyncRoot)
                                {
                                    _TaskCurrentCount++;
                                }
                                //更新进度
                                int _Per = (int)((double)(_TaskCurrentCount) / (double)(_TaskTotalCount) * 100);
                                aComm.SetPercentage = _Per;
                            }
                        }
                    }
                });
                // The repeat check runs before the cancel check and on the main connection. It
                // therefore runs even for a run that is about to be rolled back.
                if (Domain.Config.EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }
                // The delete is a tag change only. Rolling back here restores every tag changed so
                // far.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        } 
        #endregion
#endif
    }
}

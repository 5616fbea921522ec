using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.BLL.Validate;
using Editor.BLL.Validate.Template;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Model;
using CommEnum = Editor.Domain.CommEnum;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagAbstract
    {
        #region 错误验证

#if TAGABSTRACT_TB_COLUMNS // ToValid: the default columns name/beizhu/tagAbstractDesc/Rate2/TargetType2/TargetType (TbSeniorTagAbstract) that the tag abstract table lacks (JW_SeniorTagAbstract, CSeniorTagAbstract), ErrCenter, LocalStatusValidate.ValidColumn and ETagType.TAG_ADV, which no part holds; the ToValid that .BackupAndList/.GroupProcess call stands in BSeniorTagAbstract.Defaults.cs
        /// <summary>
        /// 创建错误验证
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorTagAbstract aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> ValidationResultList = new List<ValidResult>();
            try
            {
                // A setting of 1 switches validation off entirely, and the caller gets an empty
                // list, which reads the same as "no errors found".
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ValidationResultList;
                }
                // A null item, or an item of type TAG_ADV, is not validated and also yields an
                // empty list.
                if (aItem == null || aItem.Tag == CommEnum.ETagType.TAG_ADV)
                {
                    return ValidationResultList;
                }
                // A null or empty column list falls back to the fixed set of ten columns below, so
                // a caller can pass nothing and still get a full-record check.
                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new List<string>()
                    {
                        TbSeniorTagAbstract.uuid,
                        TbSeniorTagAbstract.name,
                        TbSeniorTagAbstract.beizhu,
                        TbSeniorTagAbstract.tagAbstractDesc,
                        TbSeniorTagAbstract.TargetUrl,
                        TbSeniorTagAbstract.TargetUrl1,
                        TbSeniorTagAbstract.TargetUrl2,
                        TbSeniorTagAbstract.Rate2,
                        TbSeniorTagAbstract.TargetType2,
                        TbSeniorTagAbstract.TargetType
                    };
                }


                bool needBreak = false;

                // Columns are checked concurrently, so the order of results does not follow the
                // order of aColumns. needBreak is never set to true here, so every column is
                // visited.
                Parallel.ForEach(aColumns, column =>
                {
                    if (needBreak) return;
                    // Columns that LocalStatusValidate rejects for the given aValidAll flag are
                    // skipped and produce no result.
                    if (!(LocalStatusValidate.ValidColumn(column, aValidAll))) return;

                    ReturnError error = ErrCenter.Instance.GetErrorResult(column, aKey);
                    object val = aItem.TryGetValue(column);

                    // Only results flagged IsError are kept. A passing column adds nothing to the
                    // list.
                    ValidResult ValidationResult = SeniorTagAbstractValidate.Validate(aKey, val, column);

                    if (ValidationResult.IsError)
                    {
                        // The result list is shared by all parallel workers and List<T> is not
                        // thread-safe, so every Add must go through this lock.
                        lock (ValidationResultList)
                        {
                            ValidationResultList.Add(ValidationResult);
                        }
                    }
                });

            }
            catch (Exception ex)
            {
                // Exceptions are logged, not rethrown. The caller receives whatever errors were
                // collected before the failure.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return ValidationResultList;
        }

#endif

        /// <summary>
        /// 删除重复验证
        /// </summary>
        /// <param name="aConn"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }

#if TAGABSTRACT_ONLINE_PROBE // ConflictValid: its ConflictValidState worker (the conflict rule by online probe data) and a conflict command (ISeniorTagAbstract has none) stand in no part; nothing calls it
        /// <summary>
        /// 创建冲突验证--根据在线探针信息验证
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            // The state object carries the shared connection into the parallel callback. Every
            // parent uuid is checked against that same connection.
            BSeniorTagAbstract.ConflictValidState state = new BSeniorTagAbstract.ConflictValidState();
            state.aConn = aConn;
            try
            {
                // The same switch as in ToValid. A setting of 1 skips the conflict check.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return;
                }
                // A null or empty parent list means there is nothing to check.
                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }
                // Each parent uuid is validated independently on pool threads. Any exception that
                // escapes arrives as an AggregateException and is only logged.
                _ = Parallel.ForEach(aParentUuids, new Action<long>(state.ValidParent));
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
        }

#endif

        /// <summary>
        /// 修改默认值
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aIndexs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            BSeniorTagAbstract.UpdateDefaultTagState state = new BSeniorTagAbstract.UpdateDefaultTagState();
            state.aConn = aConn;
            state.aIndexs = aIndexs;


            try
            {
                // A null or empty index list returns at once, before any work is split.
                if (state.aIndexs == null || state.aIndexs.Count == 0)
                {
                    return;
                }

                // The indexes are split into sublists using EditorConfig.TaskCount. Each sublist
                // goes to UpdateIndexs on a pool thread, all sharing the one connection held in
                // state.
                _ = Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(state.aIndexs, EditorConfig.TaskCount), new Action<List<long>>(state.UpdateIndexs));
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
        }


        #endregion

        #region 批量编辑
#if TAGABSTRACT_TB_COLUMNS // EditPause/EditDefault/AddTrackPara/JoinPara/DelTrackPara/RemoveTrackPara: the lower-case probe columns uuid/gtJSPause/status/parentUuid/createtime/updatetime/fingerprint (TbSeniorTagAbstract) that the tag abstract table lacks, read through a month-sharded data layer (DalFactory<IMSeniorTagAbstract>.GetDALByMonth, BSeniorTagAbstractFactory.UpdateValue/BigDataTable, SQLSource, SqlWhere.CreateCondition), ENodeState, URLHelper and TreeEditStatusFactory.EditStatus2, which no part holds; the AddTrackPara/DelTrackPara that BatchTrackPara calls stand in BSeniorTagAbstract.TrackPara.cs

        /// <summary>
        /// 批量编辑探针
        /// </summary>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid
            , CommEnum.EPause aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction opens before the try block, so the finally block's ReleaseWriter
            // runs on every exit path, including the early cancel return.
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    // A cancel that arrives before any work returns false having written nothing.
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[] {
                    new SqlColumn{ColumnName=TbSeniorTagAbstract.uuid,TableName=TbSeniorTagAbstract.TableName}
                    , new SqlColumn{ColumnName=TbSeniorTagAbstract.gtJSPause,TableName=TbSeniorTagAbstract.TableName}
                    , new SqlColumn{ColumnName=TbSeniorTagAbstract.status,TableName=TbSeniorTagAbstract.TableName}
                    };
                string[] _UpdateColumns = new string[] { TbSeniorTagAbstract.fingerprint
                    , TbSeniorTagAbstract.status
                    , TbSeniorTagAbstract.updatetime
                    , TbSeniorTagAbstract.gtJSPause };

                // One timestamp is taken for the whole batch, so every row edited in this run
                // carries the same updatetime.
                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // Uuids are split into sublists that run concurrently. Inside a sublist, rows are
                // handled one after another.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _SourceUuid =>
                {
                    string fingerprint = "{[fingerprint]}";
                    foreach (long _Uuid in _SourceUuid)
                    {
                        DataTable _Source = DalFactory<IMSeniorTagAbstract>
                            .GetDALByMonth(BSeniorTagAbstractFactory.BigDataTable, aKey).GetList(_SelectColumns
                            , new SQLSource()
                            {
                                JoinName = null,
                                TableName = TbSeniorTagAbstract.TableName
                            }, new SqlWhere().CreateCondition(TbSeniorTagAbstract.uuid, CommEnum.ECondition.Equal, _Uuid), null);


                        // The stored pause value is read as an int and mapped to EPause. This
                        // takes the first row that matches the uuid.
                        CommEnum.EPause _Current = EnumHelper.IntToEnum<CommEnum.EPause>((int)_Source.Rows[0][TbSeniorTagAbstract.gtJSPause]);
                        // A row is written only when the requested state differs from the stored
                        // one: enPauseHour to enNotPause, or any other state to enPauseHour. A
                        // request for the state a row already has writes nothing, but the row
                        // still counts toward progress.
                        if (CommEnum.EPause.pause == _Current)
                        {
                            //禁用->启用
                            if (aData == CommEnum.EPause.enable)
                            {
                                // Writes from all workers go through the one DBHelper transaction,
                                // and this lock serialises them.
                                lock (_DBHelper)
                                {
                                    int updateTimes = BSeniorTagAbstractFactory.UpdateValue(

                                _Uuid
                                , _UpdateColumns
                                , new object[] { fingerprint
                                    ,(int)CommEnum.ENodeState.enModified
                                    ,_UpdateTime
                                    ,(int)aData }, aKey);

                                    // Exactly one row must change. Any other count marks the whole
                                    // batch as failed, and it is rolled back below.
                                    if (updateTimes != 1)
                                    {
                                        App.Logging.LogContext.GetLogger().Print.Error($"探针批量编辑修改失败:探针UUID：{_Uuid}，无法修改該值");
                                        _TaskResult = false;
                                        break;
                                    }

                                }
                            }
                        }
                        else
                        {
                            if (aData == CommEnum.EPause.pause)//启用-<禁用
                            {
                                lock (_DBHelper)
                                {
                                    int updateTimes = BSeniorTagAbstractFactory.UpdateValue(

                                        _Uuid
                                        , _UpdateColumns
                                        , new object[] { fingerprint
                                            ,(int)CommEnum.ENodeState.enModified
                                            ,_UpdateTime
                                            ,(int)aData }, aKey);

                                    if (updateTimes != 1)
                                    {
                                        App.Logging.LogContext.GetLogger().Print.Error($"探针批量编辑修改失败:探针UUID：{_Uuid}，无法修改該值");
                                        _TaskResult = false;
                                        break;
                                    }

                                }
                            }
                        }

                        // Progress is counted per uuid, whether or not a write happened.
                        UpdateProcessStatus(aComm, ++_TaskCurrentCount, _TaskTotalCount);
                        // The flag and the cancel request are shared. Once any worker fails or the
                        // user cancels, each worker stops at its next uuid.
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                    }
                });
                // Cancellation or any single failure rolls back the whole batch. No partial edit
                // is ever committed.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                // The database commit comes before the tree-status commit, so tree status is only
                // committed after the data it describes.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 批量默认世界
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <param name="aColumn"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid
            , string aData, string aColumn)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    // A cancel that arrives before any work returns false with nothing written.
                    return false;
                }


                SqlColumn[] _SelectColumns = new SqlColumn[] {
                    new SqlColumn{ColumnName=TbSeniorTagAbstract.uuid,TableName=TbSeniorTagAbstract.TableName}
                    , new SqlColumn{ColumnName = TbSeniorTagAbstract.gtJSPause,TableName=TbSeniorTagAbstract.TableName}
                    , new SqlColumn{ColumnName=TbSeniorTagAbstract.status ,TableName=TbSeniorTagAbstract.TableName}
                    , new SqlColumn{ColumnName=TbSeniorTagAbstract.parentUuid,TableName=TbSeniorTagAbstract.TableName}
                    };
                // The order here must match the order of the value array built for each row:
                // aColumn, status, parentUuid, updatetime.
                List<string> _UpdateColumns = new List<string>() {
                    aColumn,TbSeniorTagAbstract.status
                    , TbSeniorTagAbstract.parentUuid
                    , TbSeniorTagAbstract.updatetime
                    };


                string ValidColumn = aColumn;
                // The new value is the same for every row, so it is validated once up front rather
                // than per row.
                ValidResult ValidationResult = SeniorTagAbstractValidate.Validate(aKey, aData, aColumn);
                LocalStatusModel _ErrorModel = null;
                if (ValidationResult.IsError)
                {
                    _ErrorModel = new LocalStatusModel();
                    _ErrorModel.ColumnName = ValidColumn;
                    _ErrorModel.ErrorCode = ValidationResult.ErrorCode;
                }

                // Every row edited in this batch shares this updatetime.
                DateTime _UpdateTime = DateTime.Now;


                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _Uuids =>
                {
                    foreach (long _Uuid in _Uuids)
                    {
                        // Both the read and the write for a row sit inside the lock, so rows are
                        // handled one at a time even though sublists are dispatched in parallel.
                        lock (_DBHelper)
                        {
                            DataTable _Source = DalFactory<IMSeniorTagAbstract>
                                .GetDALByMonth(BSeniorTagAbstractFactory.BigDataTable, aKey).GetList(_SelectColumns
                                , new SQLSource()
                                {
                                    JoinName = null,
                                    TableName = TbSeniorTagAbstract.TableName
                                }, new SqlWhere().CreateCondition(TbSeniorTagAbstract.uuid, CommEnum.ECondition.Equal, _Uuid), null);

                            // A missing uuid marks the batch as failed but continues with the next
                            // uuid in the sublist. Because of the flag, the batch is rolled back
                            // at the end anyway.
                            if (_Source == null || _Source.Rows.Count == 0)
                            {
                                App.Logging.LogContext.GetLogger().Print.Error($"探针批量编辑修改失败:探针UUID：{_Uuid}不存在");
                                _TaskResult = false;
                                continue;
                            }

                            string[] Vs = _UpdateColumns.ToArray();
                            // parentUuid is written back with the value just read from the row, so
                            // that column's stored value stays the same. status is set to
                            // enModified.
                            object[] _UpdateData = new object[] { aData, (int)CommEnum.ENodeState.enModified, Convert.ToInt64(_Source.Rows[0][TbSeniorTagAbstract.parentUuid]), _UpdateTime };


                            int updateTimes = BSeniorTagAbstractFactory.UpdateValue(_Uuid
                                , Vs
                                , _UpdateData, aKey);

                            // Anything other than exactly one updated row fails the batch.
                            if (updateTimes != 1)
                            {
                                App.Logging.LogContext.GetLogger().Print.Error($"探针批量编辑修改失败:探针UUID：{_Uuid}，无法修改該值");
                                _TaskResult = false;
                                break;
                            }
                        }
                        // Progress is reported for each uuid that was looked up and found.
                        UpdateProcessStatus(aComm, ++_TaskCurrentCount, _TaskTotalCount);
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                    }
                });
                // Cancellation or any failure discards every row written in this batch.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

#endif
        #endregion

        #region 跟踪参数设置
#if TAGABSTRACT_TB_COLUMNS // see above

        /// <summary>
        /// 预加载埋点
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                // A cancel that arrives before any work returns false with nothing written.
                if (aCommand.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumn = new SqlColumn[]
                {
                        new SqlColumn()
                        {
                            ColumnName =TbSeniorTagAbstract.TargetUrl,
                            TableName =TbSeniorTagAbstract.TableName
                        },
                        new SqlColumn()
                        {
                            ColumnName = TbSeniorTagAbstract.TargetUrl1,
                            TableName = TbSeniorTagAbstract.TableName
                        },
                        new SqlColumn()
                        {
                            ColumnName = TbSeniorTagAbstract.TargetUrl2,
                            TableName = TbSeniorTagAbstract.TableName
                        },

                        new SqlColumn()
                        {
                            ColumnName = TbSeniorTagAbstract.uuid,
                            TableName = TbSeniorTagAbstract.TableName
                        },
                        new SqlColumn()
                        {
                            ColumnName = TbSeniorTagAbstract.createtime,
                            TableName = TbSeniorTagAbstract.TableName
                        },
                        new SqlColumn()
                        {
                            ColumnName = TbSeniorTagAbstract.gtJSPause,
                            TableName = TbSeniorTagAbstract.TableName
                        },
                        new SqlColumn()
                        {
                            ColumnName = TbSeniorTagAbstract.status,
                            TableName = TbSeniorTagAbstract.TableName
                        },
                        new SqlColumn()
                        {
                            ColumnName = TbSeniorTagAbstract.parentUuid,
                            TableName = TbSeniorTagAbstract.TableName
                        },

                };

                // The order here must match the value array built for each row: the three URLs,
                // then status, parentUuid and updatetime.
                string[] _UpdateColumn = new string[] {
                        TbSeniorTagAbstract.TargetUrl,
                         TbSeniorTagAbstract.TargetUrl1,
                          TbSeniorTagAbstract.TargetUrl2,

                        TbSeniorTagAbstract.status,
                        TbSeniorTagAbstract.parentUuid,
                        TbSeniorTagAbstract.updatetime
                    };

                // Only these three URL columns are passed to JoinPara. Any other name would be
                // ignored by its switch.
                List<string> _ValidColumns = new List<string>()
                {

                        TbSeniorTagAbstract.TargetUrl,
                         TbSeniorTagAbstract.TargetUrl1,
                          TbSeniorTagAbstract.TargetUrl2,
                };


                // The first PC allow-domain is the value joined onto every URL. If that lookup
                // returns nothing, indexing it throws, and the catch block rolls back and returns
                // false.
                string _DefaultUrl = AllowDomainFactory.GetPCAllowDomain(aKey)[0];
                string _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // At most 8 sublists run at the same time, no matter how many sublists the split
                // produces.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, _Uuids =>
                {
                    foreach (long _Uuid in _Uuids)
                    {
                        DataTable _Source = DalFactory<IMSeniorTagAbstract>
                            .GetDALByMonth(BSeniorTagAbstractFactory.BigDataTable, aKey).GetList(_SelectColumn
                            , new SQLSource()
                            {
                                JoinName = null,
                                TableName = TbSeniorTagAbstract.TableName
                            }, new SqlWhere().CreateCondition(TbSeniorTagAbstract.uuid, CommEnum.ECondition.Equal, _Uuid), null);

                        // A missing uuid fails the batch but lets the sublist go on. The rollback
                        // happens after all workers finish.
                        if (_Source == null || _Source.Rows.Count == 0)
                        {
                            App.Logging.LogContext.GetLogger().Print.Error($"探针批量编辑修改失败:探针UUID：{_Uuid}不存在");
                            _TaskResult = false;
                            continue;
                        }

                        string _TargetUrl = null;
                        // A database NULL becomes a C# null before URL editing, so no DBNull value
                        // reaches URLHelper.
                        if (_Source.Rows[0][TbSeniorTagAbstract.TargetUrl] != DBNull.Value)
                        {
                            _TargetUrl = Convert.ToString(_Source.Rows[0][TbSeniorTagAbstract.TargetUrl]);
                        }

                        string _TargetUrl1 = null;
                        if (_Source.Rows[0][TbSeniorTagAbstract.TargetUrl1] != DBNull.Value)
                        {
                            _TargetUrl1 = Convert.ToString(_Source.Rows[0][TbSeniorTagAbstract.TargetUrl1]);
                        }

                        string _TargetUrl2 = null;
                        if (_Source.Rows[0][TbSeniorTagAbstract.TargetUrl2] != DBNull.Value)
                        {
                            _TargetUrl2 = Convert.ToString(_Source.Rows[0][TbSeniorTagAbstract.TargetUrl2]);
                        }

                        // Only the three URLs are loaded into this working copy. JoinPara edits
                        // this copy in place.
                        MSeniorTagAbstract _Data = new MSeniorTagAbstract()
                        {
                            TargetUrl=_TargetUrl,
                            TargetUrl1=_TargetUrl1,
                            TargetUrl2=_TargetUrl2

                        };
                        // False means none of the three URLs changed. The row is then skipped
                        // without a write and without a progress update.
                        bool _Result = BSeniorTagAbstract.JoinPara(_Data, _ValidColumns, _DefaultUrl);

                        if (!_Result)
                        {
                            continue;
                        }

                        // Values follow the order of _UpdateColumn. parentUuid is rewritten with
                        // the value it already holds.
                        object[] _UpdateData = new object[] {
                            _Data.TargetUrl
                           ,_Data.TargetUrl1
                           ,_Data.TargetUrl2
                            , (int)CommEnum.ENodeState.enModified
                            , Convert.ToInt64(_Source.Rows[0][TbSeniorTagAbstract.parentUuid])
                            , _UpdateTime};
                        // The update and the tree-status call share the lock, so each row's pair
                        // of steps is never interleaved with another worker's.
                        lock (_DBHelper)
                        {
                            int updateTimes = BSeniorTagAbstractFactory.UpdateValue(
       
                              _Uuid
                            , _UpdateColumn
                            , _UpdateData, aKey);

                            // Exactly one row must change. Any other count fails the whole batch.
                            if (updateTimes != 1)
                            {
                                App.Logging.LogContext.GetLogger().Print.Error($"探针批量编辑修改失败:探针UUID：{_Uuid}，无法修改該值");
                                _TaskResult = false;
                                break;
                            }
                            // This checks the status read before the update. Only rows that were
                            // already enModified trigger EditStatus2 on their parent.
                            if (Convert.ToInt32(_Source.Rows[0][TbSeniorTagAbstract.status]) == (int)CommEnum.ENodeState.enModified)
                            {
                                _TreeStatus.EditStatus2(new long[] { Convert.ToInt64(_Source.Rows[0][TbSeniorTagAbstract.parentUuid]) });
                            }

                        }

                        // Progress counts only rows that were actually rewritten.
                        UpdateProcessStatus(aCommand, ++_TaskCurrentCount, _TaskTotalCount);
                        if (aCommand.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                    }

                });
                // Cancellation or any failure rolls back every URL change made in this batch.
                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                // The exception is logged with a label before false is returned; the rollback has
                // already run.
                App.Logging.LogContext.GetLogger().Print.Error("预加载埋点", e);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
            /// <summary>
            /// 添加预加载埋点
            /// </summary>
            /// <param name="aData"></param>
            /// <param name="aColumns"></param>
            /// <param name="aUrl"></param>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static bool JoinPara(MSeniorTagAbstract aData, List<string> aColumns, string aUrl)
        {
            try
            {
                // The result stays false unless at least one URL is actually changed.
                bool _Result = false;

                // A null record counts as "nothing changed".
                if (aData == null)
                {
                    return _Result;
                }
                // Each listed column is edited on its own. The method returns true if at least one
                // of them changed, and a URL that JoinPara refuses keeps its old value.
                foreach (string _Column in aColumns)
                {
                    switch (_Column)
                    {
                        case TbSeniorTagAbstract.TargetUrl:
                            // The same aUrl is joined onto every URL column of the record.
                            URLEditResult _URLEditResult = URLHelper.Instance.JoinPara(aData.TargetUrl, aUrl);
                            if (_URLEditResult.Result)
                            {
                                aData.TargetUrl = _URLEditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        case TbSeniorTagAbstract.TargetUrl1:
                            URLEditResult _URLEditResult1 = URLHelper.Instance.JoinPara(aData.TargetUrl1, aUrl);
                            if (_URLEditResult1.Result)
                            {
                                aData.TargetUrl1 = _URLEditResult1.NewValue;
                                _Result = true;
                            }
                            break;
                        case TbSeniorTagAbstract.TargetUrl2:
                            URLEditResult _URLEditResult2 = URLHelper.Instance.JoinPara(aData.TargetUrl2, aUrl);
                            if (_URLEditResult2.Result)
                            {
                                aData.TargetUrl2 = _URLEditResult2.NewValue;
                                _Result = true;
                            }
                            break;

                    }
                }
                return _Result;
            }
            catch (Exception e)
            {
                // Any exception is logged and reported as "no change", so the caller skips that
                // row.
                App.Logging.LogContext.GetLogger().Print.Error("添加预加载埋点", e);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                // A cancel that arrives before any work returns false with nothing written.
                if (aCommand.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumn = new SqlColumn[]
                {
                        new SqlColumn()
                        {
                            ColumnName =TbSeniorTagAbstract.TargetUrl,
                            TableName =TbSeniorTagAbstract.TableName
                        },
                        new SqlColumn()
                        {
                            ColumnName = TbSeniorTagAbstract.TargetUrl1,
                            TableName = TbSeniorTagAbstract.TableName
                        },
                        new SqlColumn()
                        {
                            ColumnName = TbSeniorTagAbstract.TargetUrl2,
                            TableName = TbSeniorTagAbstract.TableName
                        },

                        new SqlColumn()
                        {
                            ColumnName = TbSeniorTagAbstract.uuid,
                            TableName = TbSeniorTagAbstract.TableName
                        },
                        new SqlColumn()
                        {
                            ColumnName = TbSeniorTagAbstract.createtime,
                            TableName = TbSeniorTagAbstract.TableName
                        },
                        new SqlColumn()
                        {
                            ColumnName = TbSeniorTagAbstract.gtJSPause,
                            TableName = TbSeniorTagAbstract.TableName
                        },
                        new SqlColumn()
                        {
                            ColumnName = TbSeniorTagAbstract.status,
                            TableName = TbSeniorTagAbstract.TableName
                        },
                        new SqlColumn()
                        {
                            ColumnName = TbSeniorTagAbstract.parentUuid,
                            TableName = TbSeniorTagAbstract.TableName
                        },

                };

                // The order here must match the value array built for each row: the three URLs,
                // then status, parentUuid and updatetime.
                string[] _UpdateColumn = new string[] {
                        TbSeniorTagAbstract.TargetUrl,
                         TbSeniorTagAbstract.TargetUrl1,
                          TbSeniorTagAbstract.TargetUrl2,

                        TbSeniorTagAbstract.status,
                        TbSeniorTagAbstract.parentUuid,
                        TbSeniorTagAbstract.updatetime
                    };

                // Only these three URL columns go to RemoveTrackPara. Other names would be ignored
                // by its switch.
                List<string> _ValidColumns = new List<string>()
                {

                        TbSeniorTagAbstract.TargetUrl,
                         TbSeniorTagAbstract.TargetUrl1,
                          TbSeniorTagAbstract.TargetUrl2,
                };

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // At most 8 sublists run at the same time. Rows inside a sublist are handled in
                // order.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, _Uuids =>
                {
                    foreach (long _Uuid in _Uuids)
                    {
                        DataTable _Source = DalFactory<IMSeniorTagAbstract>
                            .GetDALByMonth(BSeniorTagAbstractFactory.BigDataTable, aKey).GetList(_SelectColumn
                            , new SQLSource()
                            {
                                JoinName = null,
                                TableName = TbSeniorTagAbstract.TableName
                            }, new SqlWhere().CreateCondition(TbSeniorTagAbstract.uuid, CommEnum.ECondition.Equal, _Uuid), null);

                        // A missing uuid fails the batch but lets the sublist continue. The
                        // rollback comes later.
                        if (_Source == null || _Source.Rows.Count == 0)
                        {
                            App.Logging.LogContext.GetLogger().Print.Error($"探针批量编辑修改失败:探针UUID：{_Uuid}不存在");
                            _TaskResult = false;
                            continue;
                        }

                        string _TargetUrl = null;
                        // A database NULL becomes a C# null before the parameter is removed.
                        if (_Source.Rows[0][TbSeniorTagAbstract.TargetUrl] != DBNull.Value)
                        {
                            _TargetUrl = Convert.ToString(_Source.Rows[0][TbSeniorTagAbstract.TargetUrl]);
                        }

                        string _TargetUrl1 = null;
                        if (_Source.Rows[0][TbSeniorTagAbstract.TargetUrl1] != DBNull.Value)
                        {
                            _TargetUrl1 = Convert.ToString(_Source.Rows[0][TbSeniorTagAbstract.TargetUrl1]);
                        }

                        string _TargetUrl2 = null;
                        if (_Source.Rows[0][TbSeniorTagAbstract.TargetUrl2] != DBNull.Value)
                        {
                            _TargetUrl2 = Convert.ToString(_Source.Rows[0][TbSeniorTagAbstract.TargetUrl2]);
                        }

                        MSeniorTagAbstract _Data = new MSeniorTagAbstract()
                        {
                            TargetUrl = _TargetUrl,
                            TargetUrl1 = _TargetUrl1,
                            TargetUrl2 = _TargetUrl2
                        };
                        // False means no URL changed. The row is skipped without a write and
                        // without a progress update.
                        bool _Result = BSeniorTagAbstract.RemoveTrackPara(
                            aData: _Data
                            , aColumns: _ValidColumns);

                        if (!_Result)
                        {
                            continue;
                        }

                        // Values follow the order of _UpdateColumn. parentUuid is written back
                        // unchanged.
                        object[] _UpdateData = new object[] {
                            _Data.TargetUrl
                            ,_Data.TargetUrl1
                            ,_Data.TargetUrl2
                            , (int)CommEnum.ENodeState.enModified
                            , Convert.ToInt64(_Source.Rows[0][TbSeniorTagAbstract.parentUuid])
                            , _UpdateTime};
                        // The update and the tree-status call run under one lock shared by all
                        // workers.
                        lock (_DBHelper)
                        {
                            int updateTimes = BSeniorTagAbstractFactory.UpdateValue(
       
                                   _Uuid
                                , _UpdateColumn
                                , _UpdateData, aKey);

                            // Exactly one row must change. Any other count fails the batch.
                            if (updateTimes != 1)
                            {
                                App.Logging.LogContext.GetLogger().Print.Error($"探针批量编辑修改失败:探针UUID：{_Uuid}，无法修改該值");
                                _TaskResult = false;
                                break;
                            }
                            // Only rows that were already enModified before this edit trigger
                            // EditStatus2 on their parent.
                            if (Convert.ToInt32(_Source.Rows[0][TbSeniorTagAbstract.status]) == (int)CommEnum.ENodeState.enModified)
                            {
                                _TreeStatus.EditStatus2(new long[] { Convert.ToInt64(_Source.Rows[0][TbSeniorTagAbstract.parentUuid]) });
                            }

                        }

                        // Progress counts only rows that were actually rewritten.
                        UpdateProcessStatus(aCommand, ++_TaskCurrentCount, _TaskTotalCount);
                        if (aCommand.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                    }

                });
                // Cancellation or any failure discards every URL change made in this batch.
                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("预加载删除埋点", e);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
        /// <summary>
        /// 移除预加载埋点
        /// </summary>
        /// <param name="aData"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool RemoveTrackPara(MSeniorTagAbstract aData, List<string> aColumns)
        {
            try
            {
                // The result stays false unless RemovePara reports a change for at least one
                // column.
                bool _Result = false; ;
                // A null record counts as "nothing changed".
                if (aData == null)
                {
                    return _Result;
                }
                // Each listed column is handled on its own, and a URL that RemovePara leaves as is
                // keeps its old value.
                foreach (string _Column in aColumns)
                {
                    switch (_Column)
                    {
                        case TbSeniorTagAbstract.TargetUrl:
                            URLEditResult _URLEditResult = URLHelper.Instance.RemovePara(aData.TargetUrl);
                            if (_URLEditResult.Result)
                            {
                                aData.TargetUrl = _URLEditResult.NewValue;
                                _Result = true;
                               
                            }
                            break;
                        case TbSeniorTagAbstract.TargetUrl1:
                            URLEditResult _URLEditResult1 = URLHelper.Instance.RemovePara(aData.TargetUrl1);
                            if (_URLEditResult1.Result)
                            {
                                aData.TargetUrl1 = _URLEditResult1.NewValue;
                                _Result = true;
                               
                            }
                            break;
                        case TbSeniorTagAbstract.TargetUrl2:
                            URLEditResult _URLEditResult2 = URLHelper.Instance.RemovePara(aData.TargetUrl2);
                            if (_URLEditResult2.Result)
                            {
                                aData.TargetUrl2 = _URLEditResult2.NewValue;
                                _Result = true;
                               
                            }
                            break;

                    }
                }
                return _Result;
            }
            catch (Exception e)
            {
                // Any exception is logged and reported as "no change", so the caller skips that
                // row.
                App.Logging.LogContext.GetLogger().Print.Error("添加预加载埋点", e);
                return false;
            }
        }

#endif
        #endregion
    }
}

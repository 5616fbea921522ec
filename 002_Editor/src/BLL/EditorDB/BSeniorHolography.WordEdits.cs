using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Threading;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级全息字组
    /// </summary>
    public partial class BSeniorHolography
    {
        #region 内容插入

#if HOLOGRAPHY_SYS_UPDATE
        // Writes the SYS_UPDATE_USER_/SYS_UPDATE_LICENSE_/SYS_UPDATE_DATETIME_ and IsUse columns through DBHelper.JW_SeniorHolography,
        // JW_SeniorHolography.ConvertTo, ConfigHelper, Kernel, TaskCommand.Status, Editor.BLL.Common.TaskHelper and the edit
        // models' IsForceEdit, in no part under any name; nothing calls it.
        /// <summary>
        /// 内容插入
        /// </summary>
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            #region 开启事务
            _DBHelper.BeginTransaction();
            #endregion
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                #region 判断是否取消
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                #endregion

                #region 初始化值
                // The stamp columns always lead the update list, followed by the chosen fields.
                // UpdateByUUID writes only these columns, so other fields keep their stored
                // values.
                List<string> _UpdateColumns = new List<string> { JW_SeniorHolography.SYS_UPDATE_USER_, JW_SeniorHolography.SYS_UPDATE_DATETIME_, JW_SeniorHolography.SYS_UPDATE_LICENSE_ };
                _UpdateColumns.AddRange(aData.Coloums);
                // One timestamp is taken for the whole batch, so every record changed in the same
                // run carries the same update time.
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                #endregion

                #region 修改数据
                // The selected ids are split into groups of EditorConfig.TaskCount and the groups
                // run in parallel, all through the one DBHelper and its one open transaction.
                // Every group writes into that transaction, so a later rollback undoes the work of
                // all groups together.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (_UUIDSplit) =>
                {

                    foreach (long _UUID in _UUIDSplit)
                    {
                        #region 取消操作
                        // A cancel seen inside a group only stops that group and clears
                        // _TaskResult; other groups keep going until they make the same check. The
                        // check after the loop then rolls everything back, so a cancel never
                        // leaves part of the batch committed.
                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            return;
                        }
                        #endregion
                        #region 运行状态
                        // _TaskCurrentCount is read without a lock while other groups increment
                        // it, so the shown count and percentage can lag behind or repeat between
                        // groups; they serve as a display only.
                        aComm.Status = $"正在编辑字段:{_TaskCurrentCount}/{_TaskTotalCount}";
                        aComm.Progress = Common.TaskHelper.CalcTaskPercentage(_TaskCurrentCount, _TaskTotalCount);
                        #endregion

                        #region 修改全息字组
                        JW_SeniorHolography _Data = _DBHelper.JW_SeniorHolography.GetByUUID(_UUID);
                        // An id that no longer has a row is skipped without counting, so progress
                        // may stop short of the total.
                        if (_Data == null) continue;
                        MSeniorHolography item = _Data.ConvertTo<MSeniorHolography>();
                        //假如被大屏使用了数据变化，不允许修改
                        if (!aData.IsForceEdit&&item.IsUse == 1) continue;
                        // WordInsertEdit changes the item in place and returns true only when at
                        // least one chosen field took a new value; a record with no change is
                        // neither stamped nor written, but still counts toward progress.
                        if (BSeniorHolography.WordInsertEdit(item, aData))
                        {
                            item.SYS_UPDATE_LICENSE_ = Kernel.License;
                            item.SYS_UPDATE_DATETIME_ = _UpdateTime;
                            item.SYS_UPDATE_USER_ = ConfigHelper.GetLoginUuid();

                            #region 修改数据
                            _DBHelper.JW_SeniorHolography.UpdateByUUID(_UUID, item, _UpdateColumns);
                            #endregion
                        }
                        // The increment is atomic because several groups bump this counter at
                        // once.
                        Interlocked.Increment(ref _TaskCurrentCount);
                        #endregion
                    }
                });
                #endregion

                #region 判断是否修改失败
                // IsCancel is checked again here because a cancel may arrive after the last group
                // has finished its own check; in that case _TaskResult is still true and this test
                // alone triggers the rollback.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                #endregion

                #region 提交事务
                // The database commit comes first; the grid index is committed only when
                // NeedBackup is set, and the tree edit status always follows. On rollback neither
                // factory is committed.
                _DBHelper.Commit();
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();
                #endregion
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception e)
            {
                // Any exception from a worker comes out of Parallel.ForEach and lands here, so one
                // failing record rolls back the whole batch and the caller sees a false result.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(e);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every path, including the early return on cancel
                // before any work starts, so the next bulk edit can get it.
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// 富文本编辑
        /// </summary>
        private static bool WordInsertEdit(MSeniorHolography aItem, WordInsertEditModel aData)
        {
            //是否数据更新方式
            bool _NeedUpdate = false;
            try
            {
                // Fields are visited in the order given in Coloums; a field name with no case
                // below is ignored.
                foreach (var col in aData.Coloums)
                {
                    switch (col)
                    {
                        // With IsSkipNull set, a null or empty field gets nothing inserted;
                        // without it, empty fields take the insert as well. The field changes only
                        // when the helper reports success.
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Title: if (aData.IsSkipNull && string.IsNullOrEmpty(aItem.Title)) { break; } var _TitleResult = WordEditHelper.WordEditInsert(aItem.Title, aData.InsertString, aData.Post); if (_TitleResult.Result) { aItem.Title = _TitleResult.NewValue; _NeedUpdate = true; } break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.DescText: if (aData.IsSkipNull && string.IsNullOrEmpty(aItem.DescText)) { break; } var _DescTextResult = WordEditHelper.WordEditInsert(aItem.DescText, aData.InsertString, aData.Post); if (_DescTextResult.Result) { aItem.DescText = _DescTextResult.NewValue; _NeedUpdate = true; } break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ShowUrl: if (aData.IsSkipNull && string.IsNullOrEmpty(aItem.ShowUrl)) { break; } var _ShowUrlResult = WordEditHelper.WordEditInsert(aItem.ShowUrl, aData.InsertString, aData.Post); if (_ShowUrlResult.Result) { aItem.ShowUrl = _ShowUrlResult.NewValue; _NeedUpdate = true; } break;
                        // The target URL goes through WordEditInsertHttp instead of
                        // WordEditInsert, so text is inserted with URL handling; the same applies
                        // to ProUrl below.
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.TargetUrl: if (aData.IsSkipNull && string.IsNullOrEmpty(aItem.TargetUrl)) { break; } var _TargetUrlResult = WordEditHelper.WordEditInsertHttp(aItem.TargetUrl, aData.InsertString, aData.Post); if (_TargetUrlResult.Result) { aItem.TargetUrl = _TargetUrlResult.NewValue; _NeedUpdate = true; } break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Price: if (aData.IsSkipNull && string.IsNullOrEmpty(aItem.Price)) { break; } var _PriceResult = WordEditHelper.WordEditInsert(aItem.Price, aData.InsertString, aData.Post); if (_PriceResult.Result) { aItem.Price = _PriceResult.NewValue; _NeedUpdate = true; } break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Text2: if (aData.IsSkipNull && string.IsNullOrEmpty(aItem.Text2)) { break; } var _Text2Result = WordEditHelper.WordEditInsert(aItem.Text2, aData.InsertString, aData.Post); if (_Text2Result.Result) { aItem.Text2 = _Text2Result.NewValue; _NeedUpdate = true; } break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Text3: if (aData.IsSkipNull && string.IsNullOrEmpty(aItem.Text3)) { break; } var _Text3Result = WordEditHelper.WordEditInsert(aItem.Text3, aData.InsertString, aData.Post); if (_Text3Result.Result) { aItem.Text3 = _Text3Result.NewValue; _NeedUpdate = true; } break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Attribute2: if (aData.IsSkipNull && string.IsNullOrEmpty(aItem.Attribute2)) { break; } var _Attribute2Result = WordEditHelper.WordEditInsert(aItem.Attribute2, aData.InsertString, aData.Post); if (_Attribute2Result.Result) { aItem.Attribute2 = _Attribute2Result.NewValue; _NeedUpdate = true; } break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Attribute3: if (aData.IsSkipNull && string.IsNullOrEmpty(aItem.Attribute3)) { break; } var _Attribute3Result = WordEditHelper.WordEditInsert(aItem.Attribute3, aData.InsertString, aData.Post); if (_Attribute3Result.Result) { aItem.Attribute3 = _Attribute3Result.NewValue; _NeedUpdate = true; } break;
                        // This case inverts the skip test instead of breaking early, but its
                        // effect matches the cases above: insert unless IsSkipNull is set and the
                        // field is empty.
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ProUrl: if (!aData.IsSkipNull || !string.IsNullOrEmpty(aItem.ProUrl)) { var _ProUrlResult = WordEditHelper.WordEditInsertHttp(aItem.ProUrl, aData.InsertString, aData.Post); if (_ProUrlResult.Result) { aItem.ProUrl = _ProUrlResult.NewValue; _NeedUpdate = true; } } break;
                    }
                }
            }
            catch (Exception _E)
            {
                // An exception in one field is logged and swallowed, so fields already changed
                // before it stay changed and the record is still written if any of them set
                // _NeedUpdate.
                App.Logging.LogContext.GetLogger().Print.Error(_E);
            }
            return _NeedUpdate;
        }



        #endregion


        #region 内容删除

#if HOLOGRAPHY_SYS_UPDATE
        // Writes the SYS_UPDATE_USER_/SYS_UPDATE_LICENSE_/SYS_UPDATE_DATETIME_ and IsUse columns through DBHelper.JW_SeniorHolography,
        // JW_SeniorHolography.ConvertTo, ConfigHelper, Kernel, TaskCommand.Status, Editor.BLL.Common.TaskHelper and the edit
        // models' IsForceEdit, in no part under any name; nothing calls it.
        /// <summary>
        /// 内容删除
        /// </summary>
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            #region 开启事务
            _DBHelper.BeginTransaction();
            #endregion
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                #region 判断是否取消
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                #endregion

                #region 初始化值
                List<string> _UpdateColumns = new List<string> { JW_SeniorHolography.SYS_UPDATE_USER_, JW_SeniorHolography.SYS_UPDATE_DATETIME_, JW_SeniorHolography.SYS_UPDATE_LICENSE_ };
                _UpdateColumns.AddRange(aData.Coloums);
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                #endregion

                #region 修改数据
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (_UUIDSplit) =>
                {

                    foreach (long _UUID in _UUIDSplit)
                    {
                        #region 取消操作
                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            return;
                        }
                        #endregion
                        #region 运行状态
                        aComm.Status = $"正在编辑字段:{_TaskCurrentCount}/{_TaskTotalCount}";
                        aComm.Progress = Common.TaskHelper.CalcTaskPercentage(_TaskCurrentCount, _TaskTotalCount);
                        #endregion

                        #region 修改全息字组
                        JW_SeniorHolography _Data = _DBHelper.JW_SeniorHolography.GetByUUID(_UUID);
                        if (_Data == null) continue;
                        MSeniorHolography item = _Data.ConvertTo<MSeniorHolography>();
                        //假如被大屏使用了数据变化，不允许修改
                        if (!aData.IsForceEdit && item.IsUse == 1) continue;
                        // WordDeleteEdit returns true only when at least one chosen field was
                        // non-empty; records whose chosen fields are already empty are not
                        // rewritten or re-stamped.
                        if (BSeniorHolography.WordDeleteEdit(item, aData))
                        {
                            item.SYS_UPDATE_LICENSE_ = Kernel.License;
                            item.SYS_UPDATE_DATETIME_ = _UpdateTime;
                            item.SYS_UPDATE_USER_ = ConfigHelper.GetLoginUuid();

                            #region 修改数据
                            _DBHelper.JW_SeniorHolography.UpdateByUUID(_UUID, item, _UpdateColumns);
                            #endregion
                        }
                        Interlocked.Increment(ref _TaskCurrentCount);
                        #endregion
                    }
                });
                #endregion

                #region 判断是否修改失败
                // Same check as in insert: a late cancel or a group that stopped early rolls back
                // the whole batch.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                #endregion

                #region 提交事务
                _DBHelper.Commit();
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();
                #endregion

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(e);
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
        /// 富文本编辑
        /// </summary>
        private static bool WordDeleteEdit(MSeniorHolography aItem, WordDeleteEditModel aData)
        {
            //是否数据更新方式
            bool _NeedUpdate = false;
            try
            {
                foreach (var col in aData.Coloums)
                {
                    switch (col)
                    {
                        // Clearing always applies regardless of IsSkipNull; a null or empty field
                        // is left as it is, and a non-empty one becomes an empty string.
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Title: if (string.IsNullOrEmpty(aItem.Title)) { break; } aItem.Title = ""; _NeedUpdate = true; break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.DescText: if (string.IsNullOrEmpty(aItem.DescText)) { break; } aItem.DescText = ""; _NeedUpdate = true; break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ShowUrl: if (string.IsNullOrEmpty(aItem.ShowUrl)) { break; } aItem.ShowUrl = ""; _NeedUpdate = true; break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.TargetUrl: if (string.IsNullOrEmpty(aItem.TargetUrl)) { break; } aItem.TargetUrl = ""; _NeedUpdate = true; break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Price: if (string.IsNullOrEmpty(aItem.Price)) { break; } aItem.Price = ""; _NeedUpdate = true; break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Text2: if (string.IsNullOrEmpty(aItem.Text2)) { break; } aItem.Text2 = ""; _NeedUpdate = true; break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Text3: if (string.IsNullOrEmpty(aItem.Text3)) { break; } aItem.Text3 = ""; _NeedUpdate = true; break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Attribute2: if (string.IsNullOrEmpty(aItem.Attribute2)) { break; } aItem.Attribute2 = ""; _NeedUpdate = true; break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Attribute3: if (string.IsNullOrEmpty(aItem.Attribute3)) { break; } aItem.Attribute3 = ""; _NeedUpdate = true; break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ProUrl: if (!string.IsNullOrEmpty(aItem.ProUrl)) { aItem.ProUrl = ""; _NeedUpdate = true; } break;
                    }
                }
            }
            catch (Exception _E)
            {
                // A failure while clearing is logged only; fields cleared before it still count,
                // and the record is saved if any changed.
                App.Logging.LogContext.GetLogger().Print.Error(_E);
            }
            return _NeedUpdate;
        }


        #endregion


        #region 通用编辑
#if HOLOGRAPHY_SYS_UPDATE
        // Writes the SYS_UPDATE_USER_/SYS_UPDATE_LICENSE_/SYS_UPDATE_DATETIME_ and IsUse columns through DBHelper.JW_SeniorHolography,
        // JW_SeniorHolography.ConvertTo, ConfigHelper, Kernel, TaskCommand.Status, Editor.BLL.Common.TaskHelper and the edit
        // models' IsForceEdit (and WordCommonEdit, in no piece; BSeniorHolography.WordTrackCheck holds WordEdit), in no part under any name; nothing calls it.
        /// <summary>
        /// 通用编辑
        /// </summary>
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            #region 开启事务
            _DBHelper.BeginTransaction();
            #endregion
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                #region 判断是否取消
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                #endregion

                #region 初始化值
                List<string> _UpdateColumns = new List<string> { JW_SeniorHolography.SYS_UPDATE_USER_, JW_SeniorHolography.SYS_UPDATE_DATETIME_, JW_SeniorHolography.SYS_UPDATE_LICENSE_ };
                _UpdateColumns.AddRange(aData.Coloums);
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                #endregion

                #region 修改数据
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (_UUIDSplit) =>
                {

                    foreach (long _UUID in _UUIDSplit)
                    {
                        #region 取消操作
                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            return;
                        }
                        #endregion
                        #region 运行状态
                        aComm.Status = $"正在编辑字段:{_TaskCurrentCount}/{_TaskTotalCount}";
                        aComm.Progress = Common.TaskHelper.CalcTaskPercentage(_TaskCurrentCount, _TaskTotalCount);
                        #endregion

                        #region 修改全息字组
                        JW_SeniorHolography _Data = _DBHelper.JW_SeniorHolography.GetByUUID(_UUID);
                        if (_Data == null) continue;
                        MSeniorHolography item = _Data.ConvertTo<MSeniorHolography>();
                        //假如被大屏使用了数据变化，不允许修改
                        if (!aData.IsForceEdit && item.IsUse == 1) continue;
                        // WordCommonEdit decides what changes and returns whether anything did;
                        // only then is the record stamped and its chosen columns written.
                        if (BSeniorHolography.WordCommonEdit(item, aData))
                        {
                            item.SYS_UPDATE_LICENSE_ = Kernel.License;
                            item.SYS_UPDATE_DATETIME_ = _UpdateTime;
                            item.SYS_UPDATE_USER_ = ConfigHelper.GetLoginUuid();

                            #region 修改数据
                            _DBHelper.JW_SeniorHolography.UpdateByUUID(_UUID, item, _UpdateColumns);
                            #endregion
                        }
                        Interlocked.Increment(ref _TaskCurrentCount);
                        #endregion
                    }
                });
                #endregion

                #region 判断是否修改失败
                // Same rollback rule as the other bulk edits: any cancel or early stop undoes
                // every record in the batch.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                #endregion

                #region 提交事务
                _DBHelper.Commit();
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();
                #endregion

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(e);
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

using Editor.BLL.Factory;
using Editor.DalSQLite;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsWindow
    {
#if BSENIORGOODSWINDOW_INCRPARAM_UPDATEUSER // over the IncrParam object mapper (DataSet/DataCache) and columns UpdateTime/UpdateUser/UploadTime/State that no table holds; nothing calls it
        /// <summary>
        /// 商品橱窗整词
        /// </summary>
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();//编辑器内部有自已的事务开关
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel) { _EditResult.Result = false; return _EditResult; }
                // Uuid and the audit columns are always written, and the chosen columns are added
                // after them. Only the columns in this list are persisted, even if the record has
                // other changed fields.
                List<string> _UpdateColumns = new List<string>() { EditorConst.Prop_Uuid, EditorConst.Prop_UpdateTime, EditorConst.Prop_UpdateUser };
                _UpdateColumns.AddRange(aData.Coloums);
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // Selected ids are edited in chunks of EditorConfig.TaskCount on parallel workers,
                // all sharing one DBHelper and its single open transaction, so every chunk either
                // commits together or rolls back together at the end.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), eachUuid =>
                {
                    List<MSeniorGoodsWindow> _EditList = _DBHelper.DataSet<IncrParam>().DataCache<MSeniorGoodsWindow>(true).SqlEquals(SqlWhereType.IN, EditorConst.Prop_Uuid, eachUuid).Select();
                    // A chunk whose ids match no rows still advances the shared counter by the
                    // whole chunk size, so the progress bar reaches 1.0 even when some ids no
                    // longer exist. For example, 250 ids split into chunks of 100, 100 and 50
                    // report 0.4, 0.8 and 1.0 in whatever order the chunks finish.
                    if (_EditList.Count == 0) { int _x = Interlocked.Add(ref _TaskCurrentCount, eachUuid.Count); aComm.ShowTaskTip(_x / (float)_TaskTotalCount); return; }
                    List<MSeniorGoodsWindow> _UpdateList = new List<MSeniorGoodsWindow>();
                    List<MGridIndex> _GridList = new List<MGridIndex>();
                    foreach (var _EachItem in _EditList)
                    {
                        // A record whose chosen columns are all unchanged is left out of the
                        // update, so its UpdateTime stays as it was and no backup index entry is
                        // made for it.
                        if (!WordCommonFun(_EachItem, aData)) { continue; }
                        _EachItem.UpdateTime = _UpdateTime;
                        // Only records whose State converts to true get a backup grid index entry.
                        // Records with any other State are still updated, but no entry is made for
                        // them.
                        if (SafeConvert.ToBoolean(_EachItem.State) == true)
                        {
                            if (aData.NeedBackup)
                            {
                                // The index is the tick count of the shared edit timestamp, so
                                // every record backed up by this run carries the same Index value.
                                MGridIndex _aGrid = new MGridIndex()
                                {
                                    Uuid = _EachItem.Uuid,
                                    Index = _EachItem.UpdateTime.Ticks
                                };
                                _GridList.Add(_aGrid);
                            }
                        }
                        _UpdateList.Add(_EachItem);
                    }
                    //改动不为0才更新
                    if (_UpdateList.Count != 0) { _DBHelper.DataSet<IncrParam>().Update(_UpdateList, _UpdateColumns); }
                    //需要备份网格cm索引
                    if (_GridList.Count != 0)
                    {
                        // Each chunk that has entries opens its own database, which is handed to
                        // the grid agent only when its insert transaction commits. The agent
                        // applies these pending databases later, in _GridAgent.Commit.
                        Db _Db = new Db("WordCommonSeniorGood");
                        _Db.SetCacheSizeLimit(100, 10000);
                        _Db.AddTable<MGridIndex>();

                        using (var _TempConnection = _Db.Connect())
                        {
                            // Returning here ends only this chunk's lambda, so its progress step
                            // is never added and the progress bar for the run stops short of 1.0.
                            if (_TempConnection == null) { return; }
                            Transaction _aTrans = _TempConnection.CreateTransaction();
                            var _DataSet = _aTrans.DataSet<MGridIndex>();
                            foreach (var _EachGrid in _GridList)
                            {
                                _DataSet.Insert(_EachGrid);
                            }
                            if (_aTrans.Commit())
                            {
                                _GridAgent.AppendCommitAction(_Db);
                            }
                        }
                    }
                    // Interlocked.Add returns the new total, so each worker reports a consistent
                    // fraction even while other chunks finish at the same moment.
                    int _y = Interlocked.Add(ref _TaskCurrentCount, eachUuid.Count);
                    aComm.ShowTaskTip(_y / (float)_TaskTotalCount);
                });
                // Cancellation is checked only after all chunks have finished. Chunks that are
                // already running complete their writes, and this rollback then discards them.
                if (aComm.IsCancel||_TaskResult==false) { _DBHelper.Rollback(); _EditResult.Result = false; return _EditResult; }
                // The main transaction commits first, and grid backups and tree status are
                // committed only after it. This way a rollback never leaves behind backup or
                // status entries for edits that were discarded.
                _DBHelper.Commit();
                // Grid backups are committed only when the caller asked for them. Any pending
                // databases queued for this run are applied at this point.
                if (aData.NeedBackup) { _GridAgent.Commit(); }
                _TreeStatus.Commit();
                _EditResult.Result = true; return _EditResult;
            }
            catch (System.Exception ex)
            {
                // An exception thrown inside any chunk reaches this handler, wrapped as
                // AggregateException by Parallel.ForEach. The whole run is rolled back, including
                // chunks that had already finished.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every path, including the early cancel return that
                // happens before any work begins.
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        /// <summary>
        /// 百联选品编辑替换通用词
        /// </summary>
        private static bool WordCommonFun(MSeniorGoodsWindow aSource, WordCommonEditModel aDataModel)
        {
            // The record is changed in place, field by field, in the order the columns appear in
            // Coloums. Column names that match no case are ignored.
            bool _IsEdited = false;
            try
            {
                // Any exception thrown by an earlier column is logged and stops the remaining
                // columns. Fields that were already changed stay changed on the object, and the
                // result still reflects them.
                foreach (var _EachColumn in aDataModel.Coloums)
                {
                    switch (_EachColumn)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Title:
                            {
                                // Inside the switch, continue moves on to the next column, so an
                                // empty field is skipped without being edited when IsSkipNull is
                                // set.
                                if (aDataModel.IsSkipNull && string.IsNullOrEmpty(aSource.Title))
                                    continue;

                                var aResult = WordEditHelper.WordEditCommon(aSource.Title, aDataModel.CommonString);
                                if (aResult.Result)
                                {
                                    aSource.Title = aResult.NewValue;
                                    _IsEdited = true;
                                }
                                break;
                            }

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.ShowUrl:
                            {
                                if (aDataModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl))
                                    continue;
                                // ShowUrl uses the plain text routine, not the Http routine used
                                // for TargetUrl and the GoodsNUrl fields.
                                var aResult = WordEditHelper.WordEditCommon(aSource.ShowUrl, aDataModel.CommonString);
                                if (aResult.Result)
                                {
                                    aSource.ShowUrl = aResult.NewValue;
                                    _IsEdited = true;
                                }
                                break;
                            }

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.TargetUrl:
                            {
                                if (aDataModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl))
                                    continue;
                                // URL fields go through WordEditCommonHttp instead of
                                // WordEditCommon, so link columns get their own replacement
                                // routine, separate from the one used for plain text fields.
                                var aResult = WordEditHelper.WordEditCommonHttp(aSource.TargetUrl, aDataModel.CommonString);
                                if (aResult.Result)
                                {
                                    aSource.TargetUrl = aResult.NewValue;
                                    _IsEdited = true;
                                }
                                break;
                            }

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Title:
                            {
                                if (aDataModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods1Title))
                                    continue;

                                var aResult = WordEditHelper.WordEditCommon(aSource.Goods1Title, aDataModel.CommonString);
                                if (aResult.Result)
                                {
                                    aSource.Goods1Title = aResult.NewValue;
                                    _IsEdited = true;
                                }
                                break;
                            }

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Text:
                            {
                                if (aDataModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods1Text))
                                    continue;

                                var aResult = WordEditHelper.WordEditCommon(aSource.Goods1Text, aDataModel.CommonString);
                                if (aResult.Result)
                                {
                                    aSource.Goods1Text = aResult.NewValue;
                                    _IsEdited = true;
                                }
                                break;
                            }

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Pic:
                            {
                                if (aDataModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods1Pic))
                                    continue;
                                var aResult = WordEditHelper.WordEditCommon(aSource.Goods1Pic, aDataModel.CommonString);
                                if (aResult.Result)
                                {
                                    aSource.Goods1Pic = aResult.NewValue;
                                    _IsEdited = true;
                                }
                                break;
                            }

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Url:
                            {
                                if (aDataModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods1Url))
                                    continue;
                                var aResult = WordEditHelper.WordEditCommonHttp(aSource.Goods1Url, aDataModel.CommonString);
                                if (aResult.Result)
                                {
                                    aSource.Goods1Url = aResult.NewValue;
                                    _IsEdited = true;
                                }
                                break;
                            }

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Title:
                            {
                                if (aDataModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods2Title))
                                    continue;

                                var aResult = WordEditHelper.WordEditCommon(aSource.Goods2Title, aDataModel.CommonString);
                                if (aResult.Result)
                                {
                                    aSource.Goods2Title = aResult.NewValue;
                                    _IsEdited = true;
                                }
                                break;
                            }

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Text:
                            {
                                if (aDataModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods2Text))
                                    continue;

                                var aResult = WordEditHelper.WordEditCommon(aSource.Goods2Text, aDataModel.CommonString);
                                if (aResult.Result)
                                {
                                    aSource.Goods2Text = aResult.NewValue;
                                    _IsEdited = true;
                                }
                                break;
                            }

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Pic:
                            {
                                if (aDataModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods2Pic))
                                    continue;
                                var aResult = WordEditHelper.WordEditCommon(aSource.Goods2Pic, aDataModel.CommonString);
                                if (aResult.Result)
                                {
                                    aSource.Goods2Pic = aResult.NewValue;
                                    _IsEdited = true;
                                }
                                break;
                            }

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Url:
                            {
                                if (aDataModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods2Url))
                                    continue;
                                var aResult = WordEditHelper.WordEditCommonHttp(aSource.Goods2Url, aDataModel.CommonString);
                                if (aResult.Result)
                                {
                                    aSource.Goods2Url = aResult.NewValue;
                                    _IsEdited = true;
                                }
                                break;
                            }

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Title:
                            {
                                if (aDataModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods3Title))
                                    continue;

                                var aResult = WordEditHelper.WordEditCommon(aSource.Goods3Title, aDataModel.CommonString);
                                if (aResult.Result)
                                {
                                    aSource.Goods3Title = aResult.NewValue;
                                    _IsEdited = true;
                                }
                                break;
                            }

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Text:
                            {
                                if (aDataModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods3Text))
                                    continue;

                                var aResult = WordEditHelper.WordEditCommon(aSource.Goods3Text, aDataModel.CommonString);
                                if (aResult.Result)
                                {
                                    aSource.Goods3Text = aResult.NewValue;
                                    _IsEdited = true;
                                }
                                break;
                            }

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Pic:
                            {
                                if (aDataModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods3Pic))
                                    continue;
                                var aResult = WordEditHelper.WordEditCommon(aSource.Goods3Pic, aDataModel.CommonString);
                                if (aResult.Result)
                                {
                                    aSource.Goods3Pic = aResult.NewValue;
                                    _IsEdited = true;
                                }
                                break;
                            }

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Url:
                            {
                                if (aDataModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods3Url))
                                    continue;
                                var aResult = WordEditHelper.WordEditCommonHttp(aSource.Goods3Url, aDataModel.CommonString);
                                if (aResult.Result)
                                {
                                    aSource.Goods3Url = aResult.NewValue;
                                    _IsEdited = true;
                                }
                                break;
                            }

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Title:
                            {
                                if (aDataModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods4Title))
                                    continue;

                                var aResult = WordEditHelper.WordEditCommon(aSource.Goods4Title, aDataModel.CommonString);
                                if (aResult.Result)
                                {
                                    aSource.Goods4Title = aResult.NewValue;
                                    _IsEdited = true;
                                }
                                break;
                            }

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Text:
                            {
                                if (aDataModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods4Text))
                                    continue;

                                var aResult = WordEditHelper.WordEditCommon(aSource.Goods4Text, aDataModel.CommonString);
                                if (aResult.Result)
                                {
                                    aSource.Goods4Text = aResult.NewValue;
                                    _IsEdited = true;
                                }
                                break;
                            }

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Pic:
                            {
                                if (aDataModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods4Pic))
                                    continue;
                                var aResult = WordEditHelper.WordEditCommon(aSource.Goods4Pic, aDataModel.CommonString);
                                if (aResult.Result)
                                {
                                    aSource.Goods4Pic = aResult.NewValue;
                                    _IsEdited = true;
                                }
                                break;
                            }

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Url:
                            {
                                if (aDataModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods4Url))
                                    continue;
                                var aResult = WordEditHelper.WordEditCommonHttp(aSource.Goods4Url, aDataModel.CommonString);
                                if (aResult.Result)
                                {
                                    aSource.Goods4Url = aResult.NewValue;
                                    _IsEdited = true;
                                }
                                break;
                            }

                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            //返回是否经过编辑
            return _IsEdited;
        }
#if BSENIORGOODSWINDOW_INCRPARAM_UPDATEUSER // over the IncrParam object mapper (DataSet/DataCache) and columns UpdateTime/UpdateUser/UploadTime/State that no table holds; nothing calls it
        /// <summary>
        /// 图片编辑
        /// </summary>
        public static AdvEditResult ImageEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ImageEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();//编辑器内部有自已的事务开关
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel) { _EditResult.Result = false; return _EditResult; }
                List<string> _UpdateColumns = new List<string>() { EditorConst.Prop_Uuid, EditorConst.Prop_UpdateTime, EditorConst.Prop_UpdateUser };
                _UpdateColumns.AddRange(aData.Coloums);
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), eachUuid =>
                {
                    List<MSeniorGoodsWindow> _EditList = _DBHelper.DataSet<IncrParam>().DataCache<MSeniorGoodsWindow>(true).SqlEquals(SqlWhereType.IN, EditorConst.Prop_Uuid, eachUuid).Select();
                    if (_EditList.Count == 0) { int _x = Interlocked.Add(ref _TaskCurrentCount, eachUuid.Count); aComm.ShowTaskTip(_x / (float)_TaskTotalCount); return; }
                    foreach (var _EachItem in _EditList)
                    {
                        // In this method every changed record is updated with its own call inside
                        // the shared transaction, rather than being gathered into one batch update
                        // per chunk.
                        if (ImageEditFun(_EachItem, aData))
                        {
                            _EachItem.UpdateTime = _UpdateTime;
                            _DBHelper.DataSet<IncrParam>().Update(_EachItem, _UpdateColumns);
                        }
                    }
                    int _y = Interlocked.Add(ref _TaskCurrentCount, eachUuid.Count);
                    aComm.ShowTaskTip(_y / (float)_TaskTotalCount);
                });
                if (aComm.IsCancel||_TaskResult==false) { _DBHelper.Rollback(); _EditResult.Result = false; return _EditResult; }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true; return _EditResult;
            }
            catch (System.Exception ex)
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
        /// 百联选品图片编辑过程
        /// </summary>
        public static bool ImageEditFun(MSeniorGoodsWindow aSource, ImageEditModel aModel)
        {
            bool _IsEdited = false;
            try
            {
                foreach (string _EachColumn in aModel.Coloums)
                {
                    switch (_EachColumn)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Pic:
                            {
                                // The field is reassigned only when the new path differs from the
                                // current one. This is an ordinal string comparison, so a null
                                // field compared with an empty ImagePath still counts as a change.
                                if (aSource.Goods1Pic != aModel.ImagePath)
                                {
                                    aSource.Goods1Pic = aModel.ImagePath;
                                    _IsEdited = true;
                                }
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Pic:
                            {
                                if (aSource.Goods2Pic != aModel.ImagePath)
                                {
                                    aSource.Goods2Pic = aModel.ImagePath;
                                    _IsEdited = true;
                                }
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Pic:
                            {
                                if (aSource.Goods3Pic != aModel.ImagePath)
                                {
                                    aSource.Goods3Pic = aModel.ImagePath;
                                    _IsEdited = true;
                                }
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Pic:
                            {
                                if (aSource.Goods4Pic != aModel.ImagePath)
                                {
                                    aSource.Goods4Pic = aModel.ImagePath;
                                    _IsEdited = true;
                                }
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return _IsEdited;
        }
#if BSENIORGOODSWINDOW_INCRPARAM_UPDATEUSER // over the IncrParam object mapper (DataSet/DataCache) and columns UpdateTime/UpdateUser/UploadTime/State that no table holds; BatchTrackPara calls the written BSeniorGoodsWindow.TrackURL.cs
        /// <summary>
        /// 追踪过程
        /// </summary>
        public static AdvEditResult TrackURL(TaskCommand aComm, Domain.Common.DBKey aKey, List<long> UUIDs, Domain.Common.MConditionTemplate aTemplate)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel) { _EditResult.Result = false; return _EditResult; }
                List<string> _UpdateColumns = new List<string>() { EditorConst.Prop_Uuid, EditorConst.Prop_UpdateTime, EditorConst.Prop_UpdateUser };
                // A null column list is allowed here. In that case only Uuid and the audit columns
                // are written, so any URL change made by TrackURLFun would not be saved.
                if (aTemplate.URLModel.Coloums != null) { _UpdateColumns.AddRange(aTemplate.URLModel.Coloums); }
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), eachUuid =>
                {
                    // Only records with a non-null UploadTime are loaded. Selected ids without one
                    // are skipped, but they are still counted toward progress.
                    List<MSeniorGoodsWindow> _EditList = _DBHelper.DataSet<IncrParam>().DataCache<MSeniorGoodsWindow>(true).SqlEquals(SqlWhereType.IN, EditorConst.Prop_Uuid, eachUuid).SqlEquals(SqlWhereType.NotNull, ProductInfoConst.Prop_UploadTime).Select();
                    if (_EditList.Count == 0) { int _x = Interlocked.Add(ref _TaskCurrentCount, eachUuid.Count); aComm.ShowTaskTip(_x / (float)_TaskTotalCount); return; }
                    //最内循环,改动源始链接过程
                    foreach (var _EachItem in _EditList)
                    {
                        if (TrackURLFun(_EachItem, aTemplate.URLModel))
                        {
                            _EachItem.UpdateTime = _UpdateTime;
                            _DBHelper.DataSet<IncrParam>().Update(_EachItem, _UpdateColumns);
                        }
                    }
                    int _y = Interlocked.Add(ref _TaskCurrentCount, eachUuid.Count);
                    aComm.ShowTaskTip(_y / (float)_TaskTotalCount);
                });
                // As in the other methods, cancellation here discards every chunk that has already
                // been written.
                if (aComm.IsCancel || _TaskResult == false) { _DBHelper.Rollback(); _EditResult.Result = false; return _EditResult; }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true; return _EditResult;
            }
            catch (System.Exception ex)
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
    }
}

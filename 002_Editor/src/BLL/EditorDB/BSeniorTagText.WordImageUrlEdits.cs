using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Editor.Domain.EditorDB;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Data;
using Editor.Domain.Config;
using Editor.Domain.Common;
using Editor.BLL.Factory;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagText
    {
        /// <summary>
        /// Clears each field named in model.Coloums on one record. It returns true only if some
        /// named field held text before being cleared, so an already-empty field does not trigger a
        /// write. Unknown column names are ignored. If an exception occurs, it is logged and the
        /// result so far is returned, and fields cleared before the exception stay cleared on the
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool WordDeleteFun(MSeniorTagText SeniorTagText, WordDeleteEditModel model)
        {
            bool result = false;
            try
            {
                foreach (string aString in model.Coloums)
                {
                    if (aString == "Title")
                    {
                        if (!string.IsNullOrEmpty(SeniorTagText.Title))
                        {
                            SeniorTagText.Title = "";
                            result = true;
                        }
                    }
                    if (aString == "DescText")
                    {
                        if (!string.IsNullOrEmpty(SeniorTagText.DescText))
                        {
                            SeniorTagText.DescText = "";
                            result = true;
                        }
                    }
                    if (aString == "ShowUrl")
                    {
                        if (!string.IsNullOrEmpty(SeniorTagText.ShowUrl))
                        {
                            SeniorTagText.ShowUrl = "";
                            result = true;
                        }
                    }
                    if (aString == "TargetUrl")
                    {
                        if (!string.IsNullOrEmpty(SeniorTagText.TargetUrl))
                        {
                            SeniorTagText.TargetUrl = "";
                            result = true;
                        }
                    }
                    if (aString == "Tag1H1")
                    {
                        if (!string.IsNullOrEmpty(SeniorTagText.Tag1H1))
                        {
                            SeniorTagText.Tag1H1 = "";
                            result = true;
                        }
                    }
                    if (aString == "Text1")
                    {
                        if (!string.IsNullOrEmpty(SeniorTagText.Text1))
                        {
                            SeniorTagText.Text1 = "";
                            result = true;
                        }
                    }
                    if (aString == "ProUrl1")
                    {
                        if (!string.IsNullOrEmpty(SeniorTagText.ProUrl1))
                        {
                            SeniorTagText.ProUrl1 = "";
                            result = true;
                        }
                    }
                    if (aString == "Tag2H1")
                    {
                        if (!string.IsNullOrEmpty(SeniorTagText.Tag2H1))
                        {
                            SeniorTagText.Tag2H1 = "";
                            result = true;
                        }
                    }
                    if (aString == "Text2")
                    {
                        if (!string.IsNullOrEmpty(SeniorTagText.Text2))
                        {
                            SeniorTagText.Text2 = "";
                            result = true;
                        }
                    }
                    if (aString == "ProUrl2")
                    {
                        if (!string.IsNullOrEmpty(SeniorTagText.ProUrl2))
                        {
                            SeniorTagText.ProUrl2 = "";
                            result = true;
                        }
                    }
                    if (aString == "Tag3H1")
                    {
                        if (!string.IsNullOrEmpty(SeniorTagText.Tag3H1))
                        {
                            SeniorTagText.Tag3H1 = "";
                            result = true;
                        }
                    }
                    if (aString == "Text3")
                    {
                        if (!string.IsNullOrEmpty(SeniorTagText.Text3))
                        {
                            SeniorTagText.Text3 = "";
                            result = true;
                        }
                    }
                    if (aString == "ProUrl3")
                    {
                        if (!string.IsNullOrEmpty(SeniorTagText.ProUrl3))
                        {
                            SeniorTagText.ProUrl3 = "";
                            result = true;
                        }
                    }
                    if (aString == "PicImg")
                    {
                        if (!string.IsNullOrEmpty(SeniorTagText.PicImg))
                        {
                            SeniorTagText.PicImg = "";
                            result = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged to the UI service and not rethrown. The caller sees only the
                // returned flag.
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
            return result;
        }
#if TAGTEXT_MODULETAG_DAHELPER // ModuleTag/UpdateTime columns, EditorDB_DaHelper over DBKey.DBPath/TablePath, JWResult, TabTypeEnum, TaskProgressModel, TemplateEditHelper: no part holds them; nothing calls these entries (the TrackURL that BatchTrackPara calls is BSeniorTagText.TrackURL.cs)

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
        {
            // 准备数据
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction opens before the first cancel check. Because of that, even an
            // immediate cancel passes through the finally and releases the writer.
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // A cancel raised before the loop starts returns false without touching any row.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                //需要修改字段+关键词修改字段
                List<string> _UpdateColumns = new List<string>() { "UpdateTime", "ModuleName", "IsComplete" };
                _UpdateColumns.AddRange(aData.Coloums);

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // Splits the selected ids into chunks of EditorConfig.TaskCount and processes the
                // chunks in parallel. A return inside the lambda ends only the current chunk.
                // Other chunks keep running until they check cancellation or hit their own
                // failure, so every outcome is decided after ForEach returns.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), bList =>
                {
                    // Checked once per chunk before starting and again before each record, so a
                    // cancel stops further reads and writes. The rows already written are undone
                    // by the rollback after ForEach.
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    foreach (var aId in bList)
                    {
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        // Each record is read fresh by id and changed in memory. Only the columns
                        // in _UpdateColumns are written back through the shared transaction.
                        MSeniorTagText _UpdModel = EditorDB_DaHelper.GetSingle<MSeniorTagText>(aKey.DBPath, aKey.TablePath, aId);
                        bool _NeedUpdate = false;
                        //保存老数据索引
                        if (aData.NeedBackup)
                        {
                            // The index is added before WordCommonFun changes the model, so it
                            // captures the row's values as they were before the edit.
                            _GridAgent.AddIndex(_UpdModel, TableType.SeniorTagText);
                        }
                        // Returns true only when at least one chosen field actually changed. Rows
                        // with no change are neither written nor marked in the tree status, but
                        // they still count toward progress.
                        _NeedUpdate |= WordCommonFun(_UpdModel, aData);
                        if (_NeedUpdate)
                        {
                            int _RetValue = 0;
                            _DBHelper.Update(_UpdModel, _UpdateColumns, out _RetValue);
                            // A busy database and any other negative return are handled the same
                            // way: the shared flag is cleared and this chunk stops. The rows
                            // written before it stay in the open transaction until the rollback
                            // below.
                            if (_RetValue == JWResult.ERR_SYSTEM_BUSY)
                            {
                                _TaskResult = false;
                                return;
                            }
                            if (_RetValue < 0)
                            {
                                _TaskResult = false;
                                return;
                            }
                            // Tree status is recorded only for rows that were actually written. It
                            // is keyed by the row's ModuleTag, so the affected modules can be
                            // flagged as edited when the commit succeeds.
                            _TreeStatus.UpdateStatus(_UpdModel.ModuleTag, _UpdModel.UpdateTime, TabTypeEnum.SeniorTagText);
                        }
                        // Progress counts every processed id, whether or not it was changed. With
                        // 200 ids, the last report is 200 of 200 when no chunk stops early.
                        _TaskCurrentCount += 1;
                        TaskProgressModel.OnOperating(aComm, _TaskTotalCount, _TaskCurrentCount);
                    }
                });
                // This one check decides the whole batch. A single failed row in any chunk, or a
                // cancel at any point, rolls back every row updated so far, including rows written
                // by chunks that succeeded.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The database commits first. The grid index and tree status are committed only
                // after it succeeds. If Commit throws, the catch rolls back and neither the index
                // nor the status is committed, so they never describe data that was not saved.
                _DBHelper.Commit();
                // Backup indexes are collected only when NeedBackup is set, so they are committed
                // only in that case.
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();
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
                // Runs on every path, including the early cancel return and the catch, so the
                // writer taken with the transaction is always released.
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// Applies model.CommonString to each field named in model.Coloums. It returns true if any
        /// field received a new value. A field is left untouched when IsSkipNull is set and the
        /// field is null or empty, or when the helper reports no change. The exception behaviour
        /// matches WordDeleteFun: the error is logged, and earlier changes remain on the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool WordCommonFun(MSeniorTagText SeniorTagText, WordCommonEditModel model)
        {
            bool result = false;
            try
            {
                foreach (string aString in model.Coloums)
                {
                    if (aString == "Title")
                    {
                        // With IsSkipNull set, empty fields stay empty instead of being given the
                        // common text. Without it, empty fields are passed to the helper like any
                        // others.
                        if (model.IsSkipNull && string.IsNullOrEmpty(SeniorTagText.Title))
                        {
                            continue;
                        }
                        WordEditResult _EditResult = WordEditHelper.WordEditCommon(SeniorTagText.Title, model.CommonString);
                        if (!_EditResult.Result)
                        {
                            continue;
                        }
                        SeniorTagText.Title = _EditResult.NewValue;
                        result = true;
                    }
                    if (aString == "DescText")
                    {
                        if (model.IsSkipNull && string.IsNullOrEmpty(SeniorTagText.DescText))
                        {
                            continue;
                        }
                        WordEditResult _EditResult = WordEditHelper.WordEditCommon(SeniorTagText.DescText, model.CommonString);
                        if (!_EditResult.Result)
                        {
                            continue;
                        }
                        SeniorTagText.DescText = _EditResult.NewValue;
                        result = true;
                    }
                    if (aString == "ShowUrl")
                    {
                        if (model.IsSkipNull && string.IsNullOrEmpty(SeniorTagText.ShowUrl))
                        {
                            continue;
                        }
                        WordEditResult _EditResult = WordEditHelper.WordEditCommon(SeniorTagText.ShowUrl, model.CommonString);
                        if (!_EditResult.Result)
                        {
                            continue;
                        }
                        SeniorTagText.ShowUrl = _EditResult.NewValue;
                        result = true;
                    }
                    if (aString == "TargetUrl")
                    {
                        if (model.IsSkipNull && string.IsNullOrEmpty(SeniorTagText.TargetUrl))
                        {
                            continue;
                        }
                        // URL fields (TargetUrl and ProUrl1 to ProUrl3) go through the Http
                        // variant of the helper. Text fields use the plain variant.
                        WordEditResult _EditResult = WordEditHelper.WordEditCommonHttp(SeniorTagText.TargetUrl, model.CommonString);
                        if (!_EditResult.Result)
                        {
                            continue;
                        }
                        SeniorTagText.TargetUrl = _EditResult.NewValue;
                        result = true;
                    }
                    if (aString == "Tag1H1")
                    {
                        if (model.IsSkipNull && string.IsNullOrEmpty(SeniorTagText.Tag1H1))
                        {
                            continue;
                        }
                        WordEditResult _EditResult = WordEditHelper.WordEditCommon(SeniorTagText.Tag1H1, model.CommonString);
                        if (!_EditResult.Result)
                        {
                            continue;
                        }
                        SeniorTagText.Tag1H1 = _EditResult.NewValue;
                        result = true;
                    }
                    if (aString == "Text1")
                    {
                        if (model.IsSkipNull && string.IsNullOrEmpty(SeniorTagText.Text1))
                        {
                            continue;
                        }
                        WordEditResult _EditResult = WordEditHelper.WordEditCommon(SeniorTagText.Text1, model.CommonString);
                        if (!_EditResult.Result)
                        {
                            continue;
                        }
                        SeniorTagText.Text1 = _EditResult.NewValue;
                        result = true;
                    }
                    if (aString == "ProUrl1")
                    {
                        if (model.IsSkipNull && string.IsNullOrEmpty(SeniorTagText.ProUrl1))
                        {
                            continue;
                        }
                        WordEditResult _EditResult = WordEditHelper.WordEditCommonHttp(SeniorTagText.ProUrl1, model.CommonString);
                        if (!_EditResult.Result)
                        {
                            continue;
                        }
                        SeniorTagText.ProUrl1 = _EditResult.NewValue;
                        result = true;
                    }
                    if (aString == "Tag2H1")
                    {
                        if (model.IsSkipNull && string.IsNullOrEmpty(SeniorTagText.Tag2H1))
                        {
                            continue;
                        }
                        WordEditResult _EditResult = WordEditHelper.WordEditCommon(SeniorTagText.Tag2H1, model.CommonString);
                        if (!_EditResult.Result)
                        {
                            continue;
                        }
                        SeniorTagText.Tag2H1 = _EditResult.NewValue;
                        result = true;
                    }
                    if (aString == "Text2")
                    {
                        if (model.IsSkipNull && string.IsNullOrEmpty(SeniorTagText.Text2))
                        {
                            continue;
                        }
                        WordEditResult _EditResult = WordEditHelper.WordEditCommon(SeniorTagText.Text2, model.CommonString);
                        if (!_EditResult.Result)
                        {
                            continue;
                        }
                        SeniorTagText.Text2 = _EditResult.NewValue;
                        result = true;
                    }
                    if (aString == "ProUrl2")
                    {
                        if (model.IsSkipNull && string.IsNullOrEmpty(SeniorTagText.ProUrl2))
                        {
                            continue;
                        }
                        WordEditResult _EditResult = WordEditHelper.WordEditCommonHttp(SeniorTagText.ProUrl2, model.CommonString);
                        if (!_EditResult.Result)
                        {
                            continue;
                        }
                        SeniorTagText.ProUrl2 = _EditResult.NewValue;
                        result = true;
                    }
                    if (aString == "Tag3H1")
                    {
                        if (model.IsSkipNull && string.IsNullOrEmpty(SeniorTagText.Tag3H1))
                        {
                            continue;
                        }
                        WordEditResult _EditResult = WordEditHelper.WordEditCommon(SeniorTagText.Tag3H1, model.CommonString);
                        if (!_EditResult.Result)
                        {
                            continue;
                        }
                        SeniorTagText.Tag3H1 = _EditResult.NewValue;
                        result = true;
                    }
                    if (aString == "Text3")
                    {
                        if (model.IsSkipNull && string.IsNullOrEmpty(SeniorTagText.Text3))
                        {
                            continue;
                        }
                        WordEditResult _EditResult = WordEditHelper.WordEditCommon(SeniorTagText.Text3, model.CommonString);
                        if (!_EditResult.Result)
                        {
                            continue;
                        }
                        SeniorTagText.Text3 = _EditResult.NewValue;
                        result = true;
                    }
                    if (aString == "ProUrl3")
                    {
                        if (model.IsSkipNull && string.IsNullOrEmpty(SeniorTagText.ProUrl3))
                        {
                            continue;
                        }
                        WordEditResult _EditResult = WordEditHelper.WordEditCommonHttp(SeniorTagText.ProUrl3, model.CommonString);
                        if (!_EditResult.Result)
                        {
                            continue;
                        }
                        SeniorTagText.ProUrl3 = _EditResult.NewValue;
                        result = true;
                    }
                    if (aString == "PicImg")
                    {
                        // This is the same skip rule as the other fields, written as a single
                        // negated condition. PicImg goes through the plain text helper, not the
                        // Http one.
                        if (!(model.IsSkipNull && string.IsNullOrEmpty(SeniorTagText.PicImg)))
                        {
                            WordEditResult _EditResult = WordEditHelper.WordEditCommon(SeniorTagText.PicImg, model.CommonString);
                            if (_EditResult.Result)
                            {
                                SeniorTagText.PicImg = _EditResult.NewValue;
                                result = true;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
            return result;
        }

#if TAGTEXT_MODULETAG_DAHELPER // ModuleTag/UpdateTime columns, EditorDB_DaHelper over DBKey.DBPath/TablePath, JWResult, TabTypeEnum, TaskProgressModel, TemplateEditHelper: no part holds them; nothing calls these entries (the TrackURL that BatchTrackPara calls is BSeniorTagText.TrackURL.cs)
        /// <summary>
        /// Replaces the image path on the selected records. It follows the same chunked, parallel,
        /// all-or-nothing transaction pattern as WordCommon. Unlike WordCommon, it has no backup
        /// index step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult ImageEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ImageEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                //需要修改字段+关键词修改字段
                List<string> _UpdateColumns = new List<string>() { "UpdateTime", "ModuleName", "IsComplete" };
                _UpdateColumns.AddRange(aData.Coloums);

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), bList =>
                {
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    foreach (var aId in bList)
                    {
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        MSeniorTagText _UpdModel = EditorDB_DaHelper.GetSingle<MSeniorTagText>(aKey.DBPath, aKey.TablePath, aId);
                        bool _NeedUpdate = false;
                        _NeedUpdate |= ImageEditFun(_UpdModel, aData);
                        if (_NeedUpdate)
                        {
                            int _RetValue = 0;
                            _DBHelper.Update(_UpdModel, _UpdateColumns, out _RetValue);
                            if (_RetValue == JWResult.ERR_SYSTEM_BUSY)
                            {
                                _TaskResult = false;
                                return;
                            }
                            if (_RetValue < 0)
                            {
                                _TaskResult = false;
                                return;
                            }
                            _TreeStatus.UpdateStatus(_UpdModel.ModuleTag, _UpdModel.UpdateTime, TabTypeEnum.SeniorTagText);
                        }
                        _TaskCurrentCount += 1;
                        TaskProgressModel.OnOperating(aComm, _TaskTotalCount, _TaskCurrentCount);
                    }
                });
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
        /// Only PicImg is acted on, and only when it is listed in aModel.Coloums. The record is
        /// reported as changed only when its current path differs from aModel.ImagePath, so rows
        /// that already hold that path are not rewritten.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ImageEditFun(MSeniorTagText aSource, ImageEditModel aModel)
        {
            bool result = false;
            try
            {
                foreach (string aString in aModel.Coloums)
                {
                    if (aString == "PicImg")
                    {
                        if (aSource.PicImg != aModel.ImagePath)
                        {
                            aSource.PicImg = aModel.ImagePath;
                            result = true;
                        }
                    }

                }
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
            return result;
        }

#if TAGTEXT_MODULETAG_DAHELPER // ModuleTag/UpdateTime columns, EditorDB_DaHelper over DBKey.DBPath/TablePath, JWResult, TabTypeEnum, TaskProgressModel, TemplateEditHelper: no part holds them; nothing calls these entries (the TrackURL that BatchTrackPara calls is BSeniorTagText.TrackURL.cs)
        /// <summary>
        /// Edits tracking URLs on the selected records with the template's URL model and its
        /// preview keywords. It uses the same transaction, cancellation and rollback rules as
        /// WordCommon.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                //需要修改字段+关键词修改字段
                List<string> _UpdateColumns = new List<string>() { "UpdateTime", "ModuleName", "IsComplete" };
                // When the template names no columns, only the three bookkeeping columns are
                // written for changed rows.
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), bList =>
                {
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    foreach (var aId in bList)
                    {
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        MSeniorTagText _UpdModel = EditorDB_DaHelper.GetSingle<MSeniorTagText>(aKey.DBPath, aKey.TablePath, aId);
                        // Whether a row changes is decided entirely by TemplateEditHelper. Rows it
                        // reports as unchanged are skipped but still counted toward progress.
                        bool _NeedUpdate = TemplateEditHelper.TemplateURLEdit(_UpdModel, aTemplate.URLModel, aTemplate.Preview.PrvKeyWords);
                        if (_NeedUpdate)
                        {
                            int _RetValue = 0;
                            _DBHelper.Update(_UpdModel, _UpdateColumns, out _RetValue);
                            if (_RetValue == JWResult.ERR_SYSTEM_BUSY)
                            {
                                _TaskResult = false;
                                return;
                            }
                            if (_RetValue < 0)
                            {
                                _TaskResult = false;
                                return;
                            }
                            _TreeStatus.UpdateStatus(_UpdModel.ModuleTag, _UpdModel.UpdateTime, TabTypeEnum.SeniorTagText);
                        }
                        _TaskCurrentCount += 1;
                        TaskProgressModel.OnOperating(aComm, _TaskTotalCount, _TaskCurrentCount);
                    }
                });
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
    }
}

using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using App.Logging;
namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSubChain
    {

        #region 文字编辑
        /// <summary>
        /// Empties every chosen field that has a value. It returns true only if at least one field
        /// actually changed, so fields that are already empty do not cause a write.
        /// </summary>
        private static bool WordDeleteFun(MSeniorSubChain aSource, WordDeleteEditModel aModel)
        {
            bool IsModify = false;
            try
            {
                foreach (var _Coloum in aModel.Coloums)
                {
                    switch (_Coloum)
                    {
                        case nameof(MSeniorSubChain.Title):
                            if (!string.IsNullOrEmpty(aSource.Title))
                            {
                                aSource.Title = "";
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.DescText):
                            if (!string.IsNullOrEmpty(aSource.DescText))
                            {
                                aSource.DescText = "";
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.ShowUrl):
                            if (!string.IsNullOrEmpty(aSource.ShowUrl))
                            {
                                aSource.ShowUrl = "";
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.TargetUrl):
                            if (!string.IsNullOrEmpty(aSource.TargetUrl))
                            {
                                aSource.TargetUrl = "";
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.H11):
                            if (!string.IsNullOrEmpty(aSource.H11))
                            {
                                aSource.H11 = "";
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.Text1):
                            if (!string.IsNullOrEmpty(aSource.Text1))
                            {
                                aSource.Text1 = "";
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.Target1):
                            if (!string.IsNullOrEmpty(aSource.Target1))
                            {
                                aSource.Target1 = "";
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.H21):
                            if (!string.IsNullOrEmpty(aSource.H21))
                            {
                                aSource.H21 = "";
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.Text2):
                            if (!string.IsNullOrEmpty(aSource.Text2))
                            {
                                aSource.Text2 = "";
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.Target2):
                            if (!string.IsNullOrEmpty(aSource.Target2))
                            {
                                aSource.Target2 = "";
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.H31):
                            if (!string.IsNullOrEmpty(aSource.H31))
                            {
                                aSource.H31 = "";
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.Text3):
                            if (!string.IsNullOrEmpty(aSource.Text3))
                            {
                                aSource.Text3 = "";
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.Target3):
                            if (!string.IsNullOrEmpty(aSource.Target3))
                            {
                                aSource.Target3 = "";
                                IsModify = true;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }

            return IsModify;
        }

#if SUBCHAIN_UPDATEUSER_DAOFACTORY
        // Written for an UpdateUser and an UpdateTime column that the sub-chain table lacks, read and
        // written through a DaoFactory data access (GetExtModel/Update by key), TreeStatus.SeniorSubChain
        // and OperOtherHelper that no part holds; nothing in the first commit calls it under this form
        // (BatchTrackPara's TrackURL is BSeniorSubChain.TrackURL.cs around .AsyncSkipCampaign's worker).
        /// <summary>
        /// Applies one text edit, aData.CommonString, to the chosen fields of every selected row.
        /// The rows may be backed up first, and all the writes run in one transaction, which is
        /// committed only if every row succeeds.
        /// </summary>
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
        {
            var DBHelper = new DBHelper(aKey);
            DBHelper.BeginTransaction();
            GridIndexFactory GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult EditResult = new AdvEditResult();
            try
            {
                // A cancel made before the work starts returns without a Commit or Rollback call;
                // the finally block still releases the writer, which rolls the transaction back.
                if (aComm.IsCancel)
                {
                    EditResult.Result = false;
                    return EditResult;
                }
                // Title, UpdateTime and UpdateUser are always written, on top of the fields the
                // user chose. If a chosen field is also one of these three, it appears twice in
                // the list.
                List<string> _UpdateColumns = new List<string> { PMSeniorSubChainAttribute.Title, PMSeniorSubChainAttribute.UpdateTime, PMSeniorSubChainAttribute.UpdateUser };
                _UpdateColumns.AddRange(aData.Coloums);
                // One timestamp is taken for the whole batch, so every row changed by this run
                // gets the same UpdateTime.
                var _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // The selection is split into chunks by EditorConfig.TaskCount, and each chunk is
                // handed to Parallel.ForEach. An empty selection gives no chunks, and the method
                // goes straight to a commit with nothing changed.
                List<List<long>> SplitCollections = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);
                // Each chunk is processed on its own thread while all writes share the transaction
                // opened above. The shared flag _TaskResult is read and written without locking. A
                // failure seen by one chunk stops the other chunks only at their next row check,
                // so some rows after the failure may still be changed before the rollback undoes
                // them.
                Parallel.ForEach(SplitCollections, cUUIDs =>
                {
                    foreach (var _UUID in cUUIDs)
                    {
                        // This check runs before every row, so a cancel or a failure in another
                        // chunk ends this chunk early. The return here leaves only this chunk's
                        // lambda; the cancel and failure check after Parallel.ForEach then decides
                        // whether to roll back.
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        MSeniorSubChain _AdAccount = DaoFactory.SeniorSubChain.GetExtModel(aKey, _UUID);

                        // A selected row that can no longer be loaded fails the whole batch. It is
                        // never silently skipped, because the transaction is rolled back below.
                        if (_AdAccount == null)
                        {
                            _TaskResult = false;
                            break;
                        }

                        //数据备份
                        if (aData.NeedBackup)
                        {
                            GridAgent.BakSeniorSubChain(_AdAccount);
                        }
                        bool IsModify = false;
                        if (WordEditFun(_AdAccount, aData))
                        {
                            IsModify = true;
                            _AdAccount.UpdateTime = _UpdateTime;
                        }

                        // Rows that WordEditFun left unchanged are never written, so their
                        // UpdateTime stays as it was. A write that affects zero rows counts as a
                        // failure of the whole batch.
                        if (IsModify && DaoFactory.SeniorSubChain.Update(aKey, _AdAccount, _UpdateColumns) == 0)
                        {
                            _TaskResult = false;
                            break;
                        }
                        // The tree status is marked for every loaded row, whether or not it was
                        // changed. It is only made permanent by TreeStatus.Commit after the
                        // database commit.
                        TreeStatus.SeniorSubChain(_AdAccount.UUID, -1, StatusTriggerRange.Self);
                        //进度
                        OperOtherHelper.EditProcess(aComm, ref _TaskCurrentCount, _TaskTotalCount);
                    }
                });
                // Rollback happens if the user cancelled or if any row failed, so the batch is all
                // or nothing. Backups and tree status are then left uncommitted as well.
                if (aComm.IsCancel || !_TaskResult)
                {
                    DBHelper.Rollback();
                    EditResult.Result = false;
                    return EditResult;
                }
                //事务提交
                DBHelper.Commit();
                // Backups are committed only after the database commit has succeeded. This way a
                // rolled-back edit leaves no backup rows behind.
                if (aData.NeedBackup)
                {
                    GridAgent.Commit();
                }
                TreeStatus.Commit();
                EditResult.Result = true;
                return EditResult;
            }
            catch (Exception ex)
            {
                // Any exception thrown inside the parallel loop reaches this handler, wrapped by
                // Parallel.ForEach as an AggregateException, and it undoes every row written so
                // far.
                DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                EditResult.Result = false;
                return EditResult;
            }
            finally
            {
                // The writer is released on every path, including the early cancel return before
                // any row was read.
                DBHelper.ReleaseWriter();
            }
        }

#endif

        /// <summary>
        /// Returns true if at least one chosen field was changed. An exception is logged and
        /// swallowed, and then the result is whatever had been changed up to that point, which may
        /// be partial.
        /// </summary>
        private static bool WordEditFun(MSeniorSubChain aSource, WordCommonEditModel aModel)
        {
            bool IsModify = false;
            try
            {
                foreach (var _Coloum in aModel.Coloums)
                {
                    switch (_Coloum)
                    {
                        case nameof(MSeniorSubChain.Title):
                            // With IsSkipNull set, null or empty fields are left as they are.
                            // Inside a switch, continue moves on to the next column.
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Title))
                            {
                                continue;
                            }
                            WordEditResult TitleResult = WordEditHelper.WordEditCommon(aSource.Title, aModel.CommonString);
                            if (TitleResult.Result)
                            {
                                aSource.Title = TitleResult.NewValue;
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.DescText):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.DescText))
                            {
                                continue;
                            }
                            WordEditResult DescTextResult = WordEditHelper.WordEditCommon(aSource.DescText, aModel.CommonString);
                            if (DescTextResult.Result)
                            {
                                aSource.DescText = DescTextResult.NewValue;
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.ShowUrl):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl))
                            {
                                continue;
                            }
                            WordEditResult ShowUrlResult = WordEditHelper.WordEditCommon(aSource.ShowUrl, aModel.CommonString);
                            if (ShowUrlResult.Result)
                            {
                                aSource.ShowUrl = ShowUrlResult.NewValue;
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.TargetUrl):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl))
                            {
                                continue;
                            }
                            // URL fields go through WordEditCommonHttp, not WordEditCommon. The
                            // same happens for Target1, Target2 and Target3.
                            WordEditResult TargetUrlResult = WordEditHelper.WordEditCommonHttp(aSource.TargetUrl, aModel.CommonString);
                            if (TargetUrlResult.Result)
                            {
                                aSource.TargetUrl = TargetUrlResult.NewValue;
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.H11):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.H11))
                            {
                                continue;
                            }
                            WordEditResult H11Result = WordEditHelper.WordEditCommon(aSource.H11, aModel.CommonString);
                            if (H11Result.Result)
                            {
                                aSource.H11 = H11Result.NewValue;
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.Text1):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Text1))
                            {
                                continue;
                            }
                            WordEditResult Text1Result = WordEditHelper.WordEditCommon(aSource.Text1, aModel.CommonString);
                            if (Text1Result.Result)
                            {
                                aSource.Text1 = Text1Result.NewValue;
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.Target1):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Target1))
                            {
                                continue;
                            }
                            WordEditResult Target1Result = WordEditHelper.WordEditCommonHttp(aSource.Target1, aModel.CommonString);
                            if (Target1Result.Result)
                            {
                                aSource.Target1 = Target1Result.NewValue;
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.H21):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.H21))
                            {
                                continue;
                            }
                            WordEditResult H21Result = WordEditHelper.WordEditCommon(aSource.H21, aModel.CommonString);
                            if (H21Result.Result)
                            {
                                aSource.H21 = H21Result.NewValue;
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.Text2):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Text2))
                            {
                                continue;
                            }
                            WordEditResult Text2Result = WordEditHelper.WordEditCommon(aSource.Text2, aModel.CommonString);
                            if (Text2Result.Result)
                            {
                                aSource.Text2 = Text2Result.NewValue;
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.Target2):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Target2))
                            {
                                continue;
                            }
                            WordEditResult Target2Result = WordEditHelper.WordEditCommonHttp(aSource.Target2, aModel.CommonString);
                            if (Target2Result.Result)
                            {
                                aSource.Target2 = Target2Result.NewValue;
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.H31):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.H31))
                            {
                                continue;
                            }
                            WordEditResult H31Result = WordEditHelper.WordEditCommon(aSource.H31, aModel.CommonString);
                            if (H31Result.Result)
                            {
                                aSource.H31 = H31Result.NewValue;
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.Text3):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Text3))
                            {
                                continue;
                            }
                            WordEditResult Text3Result = WordEditHelper.WordEditCommon(aSource.Text3, aModel.CommonString);
                            if (Text3Result.Result)
                            {
                                aSource.Text3 = Text3Result.NewValue;
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.Target3):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Target3))
                            {
                                continue;
                            }
                            WordEditResult Target3Result = WordEditHelper.WordEditCommonHttp(aSource.Target3, aModel.CommonString);
                            if (Target3Result.Result)
                            {
                                aSource.Target3 = Target3Result.NewValue;
                                IsModify = true;
                            }
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }

            return IsModify;
        }
        #endregion

        #region URL编辑
#if SUBCHAIN_UPDATEUSER_DAOFACTORY
        // Written for an UpdateUser and an UpdateTime column that the sub-chain table lacks, read and
        // written through a DaoFactory data access (GetExtModel/Update by key), TreeStatus.SeniorSubChain
        // and OperOtherHelper that no part holds; nothing in the first commit calls it under this form
        // (BatchTrackPara's TrackURL is BSeniorSubChain.TrackURL.cs around .AsyncSkipCampaign's worker).
        /// <summary>
        /// Rewrites the tracking URL fields named in aTemplate.URLModel.Coloums for each selected
        /// row, inside one transaction. Unlike WordCommon, it makes no backup.
        /// </summary>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            var DBHelper = new DBHelper(aKey);
            DBHelper.BeginTransaction();
            TreeEditStatusFactory TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    EditResult.Result = false;
                    return EditResult;
                }
                List<string> _UpdateColumns = new List<string> { PMSeniorSubChainAttribute.Title, PMSeniorSubChainAttribute.UpdateTime, PMSeniorSubChainAttribute.UpdateUser };
                // A null column list adds only the three fixed columns to the update list.
                // However, URLEditFun would then throw while looping over that null list; it logs
                // the error and returns false, so no row is changed.
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                var _UpdateTime = DateTime.Now;
                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                List<List<long>> SplitCollections = TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount);
                Parallel.ForEach(SplitCollections, cUUIDs =>
                {
                    foreach (var _UUID in cUUIDs)
                    {
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        MSeniorSubChain _AdAccount = DaoFactory.SeniorSubChain.GetExtModel(aKey, _UUID);
                        if (_AdAccount == null)
                        {
                            _TaskResult = false;
                            break;
                        }
                        bool IsModify = false;
                        if (URLEditFun(_AdAccount, aTemplate))
                        {
                            IsModify = true;
                            _AdAccount.UpdateTime = _UpdateTime;
                        }
                        // A row is written only if one of its URL fields changed, and a write that
                        // affects zero rows fails the whole batch.
                        if (IsModify && DaoFactory.SeniorSubChain.Update(aKey, _AdAccount, _UpdateColumns) == 0)
                        {
                            _TaskResult = false;
                            break;
                        }
                        TreeStatus.SeniorSubChain(_AdAccount.UUID, -1, StatusTriggerRange.Self);
                        //进度
                        OperOtherHelper.EditProcess(aComm, ref _TaskCurrentCount, _TaskTotalCount);
                    }
                });
                // A cancel or any row failure rolls back every row changed so far in this batch.
                if (aComm.IsCancel || !_TaskResult)
                {
                    DBHelper.Rollback();
                    EditResult.Result = false;
                    return EditResult;
                }
                //事务提交
                DBHelper.Commit();
                TreeStatus.Commit();
                EditResult.Result = true;
                return EditResult;
            }
            catch (Exception ex)
            {
                DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                EditResult.Result = false;
                return EditResult;
            }
            finally
            {
                DBHelper.ReleaseWriter();
            }
        }

#endif

        /// <summary>
        /// Only TargetUrl, Target1, Target2 and Target3 are handled; any other column in the list
        /// is ignored. Errors are logged and swallowed, and the result shows whatever changed
        /// before the error.
        /// </summary>
        public static bool URLEditFun(MSeniorSubChain aSource, MConditionTemplate aModel)
        {
            bool IsModify = false;
            try
            {
                foreach (var _Coloum in aModel.URLModel.Coloums)
                {
                    switch (_Coloum)
                    {
                        case nameof(MSeniorSubChain.TargetUrl):
                            URLEditResult TargetUrlResult = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                            if (TargetUrlResult.Result)
                            {
                                aSource.TargetUrl = TargetUrlResult.NewValue;
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.Target1):
                            URLEditResult Target1Result = URLEditHelper.URLEditHttp(aSource.Target1, aModel);
                            if (Target1Result.Result)
                            {
                                aSource.Target1 = Target1Result.NewValue;
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.Target2):
                            URLEditResult Target2Result = URLEditHelper.URLEditHttp(aSource.Target2, aModel);
                            if (Target2Result.Result)
                            {
                                aSource.Target2 = Target2Result.NewValue;
                                IsModify = true;
                            }
                            break;
                        case nameof(MSeniorSubChain.Target3):
                            URLEditResult Target3Result = URLEditHelper.URLEditHttp(aSource.Target3, aModel);
                            if (Target3Result.Result)
                            {
                                aSource.Target3 = Target3Result.NewValue;
                                IsModify = true;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }

            return IsModify;
        }
        #endregion
    }
}

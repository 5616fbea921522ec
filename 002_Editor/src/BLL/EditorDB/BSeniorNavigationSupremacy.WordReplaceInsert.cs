using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using System.Text.RegularExpressions;
using Editor.Domain.Config;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorNavigationSupremacy
    {
#if NAVIGATIONSUPREMACY_OUT_DAL // WordReplace: over another data access (MSeniorNavigationSupremacyOut, DalSeniorNavigationSupremacy, DBHelper.Helper, EditDBStatus, SetUniqueKey, IndexFactory, EditTreeStatusHelper, EditorConfig.TaskCommEventCallback, EditorField, EWordReplaceOpt.Exact/ExactIgnoreCase), which no part holds; nothing calls it
        /// <summary>
        /// Applies a find-and-replace to the chosen columns of each selected record and saves only
        /// the records where at least one column changed. Records are worked in parallel batches,
        /// each on its own DBHelper, while the outer DBHelper's transaction is rolled back if any
        /// batch fails or the command is cancelled.
        /// </summary>
        public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordReplaceEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();

            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // Time, Status and AuditStatus are always saved alongside the user's columns,
                // because every edited record is re-stamped below.
                var _UpdateColumns = new List<string>() { EditorField.TIME, EditorField.STATUS, EditorField.AUDITSTATUS, };
                _UpdateColumns.AddRange(aData.Coloums);

                Regex _Regex = null;
                string tValue = Regex.Escape(aData.FindString);
                RegexOptions tOption = RegexOptions.IgnoreCase;
                // The match mode decides the pattern and case option. The exact modes anchor the
                // pattern with ^ and $, so "abc" becomes "^abc$" and only a whole-field match
                // counts.
                switch (aData.ROpt)
                {
                    case EWordReplaceOpt.Normal:

                        tOption = RegexOptions.None;
                        break;

                    case EWordReplaceOpt.Exact:

                        tOption = RegexOptions.None;
                        tValue = "^" + tValue + "$";
                        break;

                    case EWordReplaceOpt.ExactIgnoreCase:
                        tOption = RegexOptions.IgnoreCase;
                        tValue = "^" + tValue + "$";
                        break;

                    default:

                        tOption = RegexOptions.IgnoreCase;
                        break;
                }

                // One Regex instance is built here and shared by all parallel batches.
                _Regex = new Regex(tValue, tOption);
                // Every record saved in this run gets this single timestamp, not a per-record
                // time.
                DateTime _UpdateTime = DateTime.Now;


                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // SplitCollectionsByPer splits the selected ids into batches sized by
                // EditorConfig.TaskCount, and each batch runs as one parallel body. An empty
                // selection produces no batches and goes straight to the commit below.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), tmpExecTask =>
                {
                    // Once any batch has failed or seen a cancel, batches that have not started
                    // yet skip all their work.
                    if (_TaskResult == false)
                        return;

                    DBHelper _DBHelperPart = new DBHelper(aKey);

                    GridIndexFactory _GridAgentPart = new GridIndexFactory(aKey);
                    TreeEditStatusFactory _TreeStatusPart = new TreeEditStatusFactory(aKey);

                    try
                    {
                        foreach (var tmpUuid in tmpExecTask)
                        {
                            #region 业务操作

                            // Cancel is checked before every record, so a batch stops partway
                            // through. The whole run is then rolled back below.
                            if (aComm.IsCancel)
                            {
                                _TaskResult = false;
                                break;
                            }

                            MSeniorNavigationSupremacyOut tmpMOut = DalSeniorNavigationSupremacy.QueryO(tmpUuid, tmpUuid, _DBHelperPart.Helper);
                            // A record that cannot be loaded is skipped without counting as a
                            // failure.
                            if (tmpMOut == null || tmpMOut.DBData == null)
                                continue;

                            // A false result means no chosen column matched, so the record is
                            // neither re-stamped nor saved, and it gets no tree or grid entry.
                            if (!WordEditReplace(tmpMOut.DBData, _Regex, aData))
                                continue;

                            tmpMOut.DBData.Time = _UpdateTime;
                            tmpMOut.DBData.Status = (int)EditDBStatus.Normal;
                            tmpMOut.DBData.AuditStatus = (int)EditDBStatus.Modified;

                            // SetUniqueKey runs after the field edits and before both saves, so
                            // the data row and the index row are stored with the key of the
                            // updated content.
                            SetUniqueKey(tmpMOut.DBData, tmpMOut.DBIdx);
                            DalSeniorNavigationSupremacy.SaveO(tmpMOut.DBData, _DBHelperPart.Helper, _UpdateColumns);
                            IndexFactory.SaveO(tmpMOut.DBIdx, _DBHelperPart.Helper, _UpdateColumns);

                            // With backup on, the record is queued on the batch's GridIndexFactory.
                            // Without it, the tree status is recorded per batch instead.
                            if (aData.NeedBackup)
                            {
                                _GridAgentPart.AddEntityGridIndex(tmpMOut.DBIdx);
                            }
                            else
                            {
                                _TreeStatusPart.AddUpdateKey(tmpMOut.DBData.Uuid, tmpMOut.DBData.ParentId, EditTreeStatusHelper.ToLong(tmpMOut.DBData.Status, tmpMOut.DBData.AuditStatus));
                            }

                            #endregion
                        }

                        // Per-batch tree and grid changes are committed only after the whole batch
                        // loop finishes without throwing.
                        _TreeStatusPart.Commit();

                        _GridAgentPart.Commit();
                    }
                    catch (Exception E)
                    {
                        // A failure in one batch marks the run as failed, and the rollback below
                        // then undoes every batch's writes.
                        _TaskResult = false;

                        App.Logging.LogContext.GetLogger().Print.Error(E);
                    }
                    finally
                    {
                        // The writer is released and the per-batch factories are disposed whether
                        // or not the batch threw.
                        _DBHelperPart.ReleaseWriter();

                        _TreeStatusPart.Dispose();
                        _GridAgentPart.Dispose();
                    }

                    // Progress is reported under the shared lock so that the running count and the
                    // callback stay in step across batches. The count grows by the batch size even
                    // when the batch stopped early or failed.
                    lock (EditorConfig.TaskLock)
                    {
                        _TaskCurrentCount = _TaskCurrentCount + tmpExecTask.Count;
                        EditorConfig.TaskCommEventCallback(null, null, tmpExecTask.Count, _TaskCurrentCount, _TaskTotalCount, _TaskResult);
                    }
                });
                

              
                // Cancel is checked again after the loop, so a cancel that arrives once all
                // batches have finished still rolls back.
                if (aComm.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The database transaction commits first. Grid and tree state are committed only
                // after that succeeds.
                _DBHelper.Commit();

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
                // The outer writer is released on every path, including the early cancel return.
                _DBHelper.ReleaseWriter();
            }
        }

#endif

        /// <summary>
        /// Runs the regex over each column named in the edit model and writes the replacement back
        /// onto aData in place. Returns true when at least one column was rewritten.
        /// </summary>
        private static bool WordEditReplace(MSeniorNavigationSupremacy aData, Regex aRegex, WordReplaceEditModel aEditModel)
        {
            bool tmpChageStatus = false;
            // The returned string is discarded and the regex is not altered.
            aRegex.ToString();
            String tReplacement = aEditModel.ReplaceString;

            try
            {
                // A column name that matches no case below is ignored, so listing it changes
                // nothing in the record, though it is still added to the saved column list.
                foreach (string tmpProp in aEditModel.Coloums)
                {
                    if (tmpProp == null)
                        continue;

                    switch (tmpProp)
                    {
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Title:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplace(aData.Title, tReplacement, aRegex);
                                // Inside the switch, continue moves on to the next column, so a
                                // column with no match leaves both the field and the changed flag
                                // untouched. The break after the assignment only leaves the
                                // switch.
                                if (tResult.Result == false)
                                    continue;

                                aData.Title = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.DescText:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplace(aData.DescText, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.DescText = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.ShowUrl:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplace(aData.ShowUrl, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.ShowUrl = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl:
                            {
                                // URL columns go through the Http variant of the helper, while the
                                // plain text columns use WordEditReplace.
                                WordEditResult tResult = WordEditHelper.WordEditReplaceHttp(aData.TargetUrl, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.TargetUrl = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.PicImg1Title:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplace(aData.PicImg1Title, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.PicImg1Title = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.PicImg2Title:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplace(aData.PicImg2Title, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.PicImg2Title = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.PicImg3Title:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplace(aData.PicImg3Title, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.PicImg3Title = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.H11:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplace(aData.H11, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.H11 = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.H12:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplace(aData.H12, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.H12 = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.H13:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplace(aData.H13, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.H13 = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.H14:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplace(aData.H14, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.H14 = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl1:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplaceHttp(aData.TargetUrl1, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.TargetUrl1 = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.H21:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplace(aData.H21, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.H21 = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.H22:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplace(aData.H22, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.H22 = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.H23:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplace(aData.H23, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.H23 = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.H24:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplace(aData.H24, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.H24 = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl2:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplaceHttp(aData.TargetUrl2, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.TargetUrl2 = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.More:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplace(aData.More, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.More = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Pic1Img:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplace(aData.Pic1Img, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.Pic1Img = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Pic2Img:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplace(aData.Pic2Img, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.Pic2Img = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Pic3Img:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplace(aData.Pic3Img, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.Pic3Img = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Pic4Img:
                            {
                                WordEditResult tResult = WordEditHelper.WordEditReplace(aData.Pic4Img, tReplacement, aRegex);
                                if (tResult.Result == false)
                                    continue;

                                aData.Pic4Img = tResult.NewValue;
                                tmpChageStatus = true;
                                break;
                            }
                    }
                }
            }
            catch (Exception E)
            {
                App.Logging.LogContext.GetLogger().Print.Error(E);
            }

            return tmpChageStatus;
        }

#if NAVIGATIONSUPREMACY_OUT_DAL // WordInsert: over another data access (MSeniorNavigationSupremacyOut, DalSeniorNavigationSupremacy, DBHelper.Helper, EditDBStatus, SetUniqueKey, IndexFactory, EditTreeStatusHelper, EditorConfig.TaskCommEventCallback, EditorField, per-column values on WordInsertEditModel), which no part holds; nothing calls it
        /// <summary>
        /// Overwrites fields on each selected record with the values supplied in the edit model. A
        /// null field in the model leaves that column as it is, while an empty string still
        /// overwrites it. Batching, cancel, progress and rollback follow the same pattern as
        /// WordReplace.
        /// </summary>
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();

            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                var _UpdateColumns = new List<string>() { EditorField.TIME, EditorField.STATUS, EditorField.AUDITSTATUS, };
                // The saved columns come from aData.Coloums, so a field that is set in the model
                // but not listed there may not be stored.
                _UpdateColumns.AddRange(aData.Coloums);


                DateTime _UpdateTime = DateTime.Now;


                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), tmpExecTask =>
                {
                    if (_TaskResult == false)
                        return;

                    DBHelper _DBHelperPart = new DBHelper(aKey);

                    GridIndexFactory _GridAgentPart = new GridIndexFactory(aKey);
                    TreeEditStatusFactory _TreeStatusPart = new TreeEditStatusFactory(aKey);

                    try
                    {
                        foreach (var tmpUuid in tmpExecTask)
                        {
                            #region 业务操作

                            if (aComm.IsCancel)
                            {
                                _TaskResult = false;
                                break;
                            }

                            MSeniorNavigationSupremacyOut tmpMOut = DalSeniorNavigationSupremacy.QueryO(tmpUuid, tmpUuid, _DBHelperPart.Helper);
                            if (tmpMOut == null || tmpMOut.DBData == null)
                                continue;

                            // Unlike WordReplace, every record that loads is re-stamped and saved,
                            // even when all model fields are null.
                            if (aData.Title != null)
                                tmpMOut.DBData.Title = aData.Title;

                            if (aData.DescText != null)
                                tmpMOut.DBData.DescText = aData.DescText;

                            if (aData.ShowUrl != null)
                                tmpMOut.DBData.ShowUrl = aData.ShowUrl;

                            if (aData.TargetUrl != null)
                                tmpMOut.DBData.TargetUrl = aData.TargetUrl;

                            if (aData.PicImg1Title != null)
                                tmpMOut.DBData.PicImg1Title = aData.PicImg1Title;

                            if (aData.PicImg2Title != null)
                                tmpMOut.DBData.PicImg2Title = aData.PicImg2Title;

                            if (aData.PicImg3Title != null)
                                tmpMOut.DBData.PicImg3Title = aData.PicImg3Title;

                            if (aData.H11 != null)
                                tmpMOut.DBData.H11 = aData.H11;

                            if (aData.H12 != null)
                                tmpMOut.DBData.H12 = aData.H12;

                            if (aData.H13 != null)
                                tmpMOut.DBData.H13 = aData.H13;

                            if (aData.H14 != null)
                                tmpMOut.DBData.H14 = aData.H14;

                            if (aData.TargetUrl1 != null)
                                tmpMOut.DBData.TargetUrl1 = aData.TargetUrl1;

                            if (aData.H21 != null)
                                tmpMOut.DBData.H21 = aData.H21;

                            if (aData.H22 != null)
                                tmpMOut.DBData.H22 = aData.H22;

                            if (aData.H23 != null)
                                tmpMOut.DBData.H23 = aData.H23;

                            if (aData.H24 != null)
                                tmpMOut.DBData.H24 = aData.H24;

                            if (aData.TargetUrl2 != null)
                                tmpMOut.DBData.TargetUrl2 = aData.TargetUrl2;

                            if (aData.More != null)
                                tmpMOut.DBData.More = aData.More;

                            if (aData.Pic1Img != null)
                                tmpMOut.DBData.Pic1Img = aData.Pic1Img;

                            if (aData.Pic2Img != null)
                                tmpMOut.DBData.Pic2Img = aData.Pic2Img;

                            if (aData.Pic3Img != null)
                                tmpMOut.DBData.Pic3Img = aData.Pic3Img;

                            if (aData.Pic4Img != null)
                                tmpMOut.DBData.Pic4Img = aData.Pic4Img;



                            // All records in this run share the timestamp taken before the loop.
                            tmpMOut.DBData.Time = _UpdateTime;
                            tmpMOut.DBData.Status = (int)EditDBStatus.Normal;
                            tmpMOut.DBData.AuditStatus = (int)EditDBStatus.Modified;

                            SetUniqueKey(tmpMOut.DBData, tmpMOut.DBIdx);
                            DalSeniorNavigationSupremacy.SaveO(tmpMOut.DBData, _DBHelperPart.Helper, _UpdateColumns);
                            IndexFactory.SaveO(tmpMOut.DBIdx, _DBHelperPart.Helper, _UpdateColumns);

                            // With backup on, the record goes to the grid index. Otherwise its
                            // tree status key is recorded for this batch.
                            if (aData.NeedBackup)
                            {
                                _GridAgentPart.AddEntityGridIndex(tmpMOut.DBIdx);
                            }
                            else
                            {
                                _TreeStatusPart.AddUpdateKey(tmpMOut.DBData.Uuid, tmpMOut.DBData.ParentId, EditTreeStatusHelper.ToLong(tmpMOut.DBData.Status, tmpMOut.DBData.AuditStatus));
                            }

                            #endregion
                        }

                        _TreeStatusPart.Commit();

                        _GridAgentPart.Commit();
                    }
                    catch (Exception E)
                    {
                        // Any exception in a batch fails the whole run and triggers the rollback
                        // after the loop.
                        _TaskResult = false;

                        App.Logging.LogContext.GetLogger().Print.Error(E);
                    }
                    finally
                    {
                        _DBHelperPart.ReleaseWriter();

                        _TreeStatusPart.Dispose();
                        _GridAgentPart.Dispose();
                    }

                    lock (EditorConfig.TaskLock)
                    {
                        // The count advances by the full batch size, even for records that were
                        // skipped or not reached.
                        _TaskCurrentCount = _TaskCurrentCount + tmpExecTask.Count;
                        EditorConfig.TaskCommEventCallback(null, null, tmpExecTask.Count, _TaskCurrentCount, _TaskTotalCount, _TaskResult);
                    }
                });



                // Cancel or any batch failure rolls back all writes made in this run.
                if (aComm.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // Grid and tree commits follow only after the database commit succeeds.
                _DBHelper.Commit();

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
    }
}

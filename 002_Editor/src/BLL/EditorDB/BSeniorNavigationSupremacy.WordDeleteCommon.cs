/*
 * Blanks chosen text fields on a batch of navigation entities inside one database transaction.
 * WordCommon opens the transaction, splits the selected uuids into chunks and processes the chunks
 * in parallel. Each chunk loads its rows, hands each entity to ClearCannotEditColumns to empty the
 * requested fields, and saves only the entities that actually changed. Parallel workers share the
 * cancel command, the progress counter and a failure flag, and stop early when either the command
 * is cancelled or the flag is cleared. The method then commits the database first, then the grid
 * index when backup is requested, then the tree status, or rolls back, and always releases the
 * writer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using App.Logging;
using P = Pro.Common;

using MDB = Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy;
using MDBS = Editor.Domain.EditorDB.MSeniorNavigationSupremacy;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorNavigationSupremacy
    {
        /// <summary>
        /// Walks aModel.Coloums in order and tests each name against a fixed chain of branches, one
        /// per entity field, emptying the matching field; names that match no branch are ignored.
        /// Returns true when at least one field went from a non-empty value to "". For example,
        /// with Coloums holding the Title name and DescText name, Title "abc" and DescText "", only
        /// Title is cleared and the result is true. When every matched field was already null or
        /// empty, the result is false and the entity is untouched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ClearCannotEditColumns(MDBS aEntity, WordDeleteEditModel aModel)
        {
            // Only ever set to true, never reset, so one changed field anywhere in the list is
            // enough for the caller to save the entity.
            bool isCannotEditWord = false;
            try
            {
                // If Coloums is null the foreach throws, the catch below logs it, and the method
                // returns false. A name listed twice does no harm, because on its second visit the
                // field is already empty and the flag is not touched.
                foreach (var filed in aModel.Coloums)
                {
                    // Each branch builds its comparison string with a fresh GetStr call, and ==
                    // compares ordinally, so a name must match exactly, including case.
                    if (filed == P.RootName.GetStr(new byte[] { 0x42, 0xC4, 0xA7, 0x7E, 0xED, 0xF2, 0xF6, 0xE1, 0xD7, 0xDD, 0x69, 0x41, 238, 53, 25, 5, 9, 15, 16, 18 }))
                    {
                        // Null and empty values are both skipped, so a null field stays null
                        // rather than becoming "" and does not count as a change.
                        if (!string.IsNullOrEmpty(aEntity.Title))
                        {
                            aEntity.Title = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x44, 0xC4, 0xA0, 0x7A, 0xE5, 0xF2, 0xFF, 0xE5, 0xD4, 0xDD, 0x64, 0x4A, 236, 57, 39, 6, 9, 25, 16, 22 }))
                    {
                        if (!string.IsNullOrEmpty(aEntity.DescText))
                        {
                            aEntity.DescText = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x48, 0xC4, 0xE4, 0x66, 0xE5, 0xFA, 0xF1, 0xF6, 0xE4, 0xC1, 0x61, 0x41, 234, 57, 43, 2, 39, 31, 13 }))
                    {
                        if (!string.IsNullOrEmpty(aEntity.ShowUrl))
                        {
                            aEntity.ShowUrl = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x43, 0xC4, 0xE2, 0x67, 0xEA, 0xF1, 0xE5, 0xF6, 0xE9, 0xC1, 0x66, 0x5F, 233, 55, 43, 2, 39, 31, 13 }))
                    {
                        // This branch and the TargetUrl1 and TargetUrl2 branches further down are
                        // separate exact matches, so choosing one of them never clears the others.
                        if (!string.IsNullOrEmpty(aEntity.TargetUrl))
                        {
                            aEntity.TargetUrl = "";
                            isCannotEditWord = true;
                        }
                        continue;

                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x4e, 0xC4, 0xB4, 0x77, 0xE5, 0xF3, 0xFF, 0xE2, 0xC6, 0xDD, 0x64, 0x76, 0x13, 0xEF, 0x49, 0x5D, 0xBB, 0xE1, 0xED, 0xE5, 0xD3, 0xD5, 0x78, 0x4F, 0xEB, 0xEC, 0x3B, 31, 13, 3, 13, 30, 3, 10, 20, 13 }))
                    {
                        if (!string.IsNullOrEmpty(aEntity.PicImg1Title))
                        {
                            aEntity.PicImg1Title = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x4E, 0xC4, 0xB4, 0x77, 0xE5, 0xF3, 0xFF, 0xE2, 0xC6, 0xDD, 0x64, 0x76, 0x55, 0xB8, 0x3, 0xB, 0x1D, 0x1, 0xF, 0xF, 0x4, 0x29, 0x27, 0x40, 0x38, 0x9F, 0xF5, 0x88, 0x9A, 0x96, 0x95, 0x96, 0x96, 0x97, 0x9C, 0x97 }))
                    {
                        if (!string.IsNullOrEmpty(aEntity.PicImg2Title))
                        {
                            aEntity.PicImg2Title = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x4E, 0xC4, 0xB4, 0x77, 0xE5, 0xF3, 0xFF, 0xE2, 0xC6, 0xDD, 0x64, 0x76, 0x55, 0xB8, 0x3, 0xB, 0x1D, 0x1, 0xF, 0xF, 0x4, 0x29, 0x27, 0x40, 0x38, 0x9A, 238, 129, 156, 145, 149, 148, 150, 145, 158, 158 }))
                    {
                        if (!string.IsNullOrEmpty(aEntity.PicImg3Title))
                        {
                            aEntity.PicImg3Title = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x48, 0xC4, 0xD3, 0x70, 0xE3, 0xEE, 0xFC, 0xF7, 0xE7, 0xC6, 0x75, 0x52, 0x1D, 0xBC, 5, 5, 4, 27, 25 }))
                    {
                        // The eight H fields follow the same pattern, each with its own comparison
                        // string, so each must be named individually to be cleared.
                        if (!string.IsNullOrEmpty(aEntity.H11))
                        {
                            aEntity.H11 = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x48, 0xC4, 0xD3, 0x70, 0xE3, 0xEE, 0xFC, 0xF7, 0xE7, 0xC6, 0x75, 0x52, 0x1F, 0xBC, 3, 5, 6, 25, 25 }))
                    {
                        if (!string.IsNullOrEmpty(aEntity.H12))
                        {
                            aEntity.H12 = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x48, 0xC4, 0xD3, 0x70, 0xE3, 0xEE, 0xFC, 0xF7, 0xE7, 0xC6, 0x75, 0x52, 0x1C, 0xBA, 6, 2, 2, 29 }))
                    {
                        if (!string.IsNullOrEmpty(aEntity.H13))
                        {
                            aEntity.H13 = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x48, 0xC4, 0xD3, 0x70, 0xE3, 0xEE, 0xFC, 0xF7, 0xE7, 0xC6, 0x75, 0x52, 0x1F, 0xB8, 4, 3, 0, 27 }))
                    {
                        if (!string.IsNullOrEmpty(aEntity.H14))
                        {
                            aEntity.H14 = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x48, 0xC4, 0xD3, 0x70, 0xE3, 0xEE, 0xFC, 0xF7, 0xE7, 0xC6, 0x75, 0x52, 0x1D, 0xBC, 5, 5, 4, 26 }))
                    {
                        if (!string.IsNullOrEmpty(aEntity.H21))
                        {
                            aEntity.H21 = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x48, 0xC4, 0xD3, 0x70, 0xE3, 0xEE, 0xFC, 0xF7, 0xE7, 0xC6, 0x75, 0x52, 0x1F, 0xBC, 3, 5, 6, 24 }))
                    {
                        if (!string.IsNullOrEmpty(aEntity.H22))
                        {
                            aEntity.H22 = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x48, 0xC4, 0xD3, 0x70, 0xE3, 0xEE, 0xFC, 0xF7, 0xE7, 0xC6, 0x75, 0x52, 0x1C, 0xBA, 6, 2, 2, 30 }))
                    {
                        if (!string.IsNullOrEmpty(aEntity.H23))
                        {
                            aEntity.H23 = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x48, 0xC4, 0xD3, 0x70, 0xE3, 0xEE, 0xFC, 0xF7, 0xE7, 0xC6, 0x75, 0x52, 0x1F, 0xB8, 4, 3, 0, 26 }))
                    {
                        if (!string.IsNullOrEmpty(aEntity.H24))
                        {
                            aEntity.H24 = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x46, 0xC4, 0xD3, 0x73, 0xE9, 0xE3, 0xED, 0xF6, 0xEB, 0xC6, 0x70, 0x41, 7, 95, 30, 24, 16, 23 }))
                    {
                        if (!string.IsNullOrEmpty(aEntity.More))
                        {
                            aEntity.More = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x43, 0xC4, 0xE2, 0x67, 0xEA, 0xF1, 0xE5, 0xF6, 0xE9, 0xC1, 0x66, 0x5F, 238, 61, 34, 5, 10, 24, 16, 18, 19 }))
                    {
                        if (!string.IsNullOrEmpty(aEntity.TargetUrl1))
                        {
                            aEntity.TargetUrl1 = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x43, 0xC4, 0xE2, 0x67, 0xEA, 0xF1, 0xE5, 0xF6, 0xE9, 0xC1, 0x66, 0x5F, 238, 61, 34, 5, 10, 24, 16, 18, 17 }))
                    {
                        if (!string.IsNullOrEmpty(aEntity.TargetUrl2))
                        {
                            aEntity.TargetUrl2 = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x54, 0xC4, 0xED, 0x61, 0x41, 0x54, 0x10, 0xD5, 0xFA, 0xDF, 0x68, 99, 11, 16, 29, 26, 51, 57, 7, 14, 18, 28, 17, 13 }))
                    {
                        // The four Pic*Img fields are likewise independent branches; clearing an
                        // image here does not touch the matching PicImg*Title text.
                        if (!string.IsNullOrEmpty(aEntity.Pic1Img))
                        {
                            aEntity.Pic1Img = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x54, 0xC4, 0xED, 0x61, 0x41, 0x54, 0x10, 0xD5, 0xFA, 0xDF, 0x68, 99, 11, 16, 29, 26, 51, 57, 7, 14, 18, 28, 17, 12 }))
                    {
                        if (!string.IsNullOrEmpty(aEntity.Pic2Img))
                        {
                            aEntity.Pic2Img = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x54, 0xC4, 0xED, 0x61, 0x41, 0x54, 0x10, 0xD5, 0xFA, 0xDF, 0x68, 99, 11, 16, 29, 26, 51, 57, 7, 14, 18, 28, 17, 15 }))
                    {
                        if (!string.IsNullOrEmpty(aEntity.Pic3Img))
                        {
                            aEntity.Pic3Img = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                    else if (filed == P.RootName.GetStr(new byte[] { 0x54, 0xC4, 0xED, 0x61, 0x41, 0x54, 0x10, 0xD5, 0xFA, 0xDF, 0x68, 99, 11, 16, 29, 26, 51, 57, 7, 14, 18, 28, 17, 14 }))
                    {
                        if (!string.IsNullOrEmpty(aEntity.Pic4Img))
                        {
                            aEntity.Pic4Img = "";
                            isCannotEditWord = true;
                        }
                        continue;
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed. Fields cleared before the failure stay
                // cleared on the entity, and the flag reflects them, so the caller may still save
                // a partly cleared entity.
                LogContext.GetLogger().Print.Error(e);
            }
            // The caller uses this value to decide whether to save, so false means nothing needs
            // writing.
            return isCannotEditWord;
        }

        /// <summary>
        /// Returns an AdvEditResult whose Result is true only when every save succeeded, the
        /// command was not cancelled, and all three commits ran. A cancel seen before any work
        /// returns false straight away, and the finally block still releases the writer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
        {
            // The transaction starts before the try block, so every UpdateEntity issued by the
            // parallel workers belongs to this one transaction.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            // Both factories are created for the same key but only committed on the success path,
            // after the database commit.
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

                // Three fixed column names always go first, followed by the caller's columns.
                // Duplicates are not removed, and the same list is reused for every entity saved.
                List<string> _UpdateColumns = new List<string> { P.RootName.GetStr(new byte[] { 0x45, 0xC4, 0xA8, 0x74, 0xCF, 0xFD, 0xFD, 0xAD, 0xC8, 0xC4, 0x68, 0x31, 60, 11, 41, 16, 221, 164, 190, 140 }), P.RootName.GetStr(new byte[] { 0x45, 0xC4, 0xA8, 0x74, 0xCF, 0xFD, 0xFD, 0xAD, 0xC8, 0xD4, 0x60, 0x39, 60, 11, 41, 7, 221, 177 }), P.RootName.GetStr(new byte[] { 0x45, 0xC4, 0xA8, 0x74, 0xCF, 0xFD, 0xFD, 0xAD, 0xC8, 0xD4, 0x60, 0x37, 60, 11, 41, 7, 221, 177 }) };
                _UpdateColumns.AddRange(aData.Coloums);

                DateTime _UpdateTime = DateTime.Now;
                // With an empty selection no chunk runs, so the progress division below never
                // executes with a zero total.
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                // Shared by all parallel chunks. A single failed save clears it, so the other
                // chunks stop at their next check and the whole batch is rolled back.
                bool _TaskResult = true;

                // Chunks are sized by EditorConfig.TaskCount and run concurrently. A return inside
                // the lambda ends only the current chunk, not the whole loop.
                System.Threading.Tasks.Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), aUuids =>
                {
                    // Loads the stored rows for this chunk's uuids and converts them to MDBS, so
                    // ClearCannotEditColumns can change them in memory before the save.
                    MDBS[] _Filiations = ConvertHelper.CollectionsEntities<MDB, MDBS>(_DBHelper.GetFiliationCollection<MDB>(aUuids));

                    // Checked before and inside the loop so that a cancel or another chunk's
                    // failure stops work as soon as possible.
                    if (aComm.IsCancel || !_TaskResult)
                        return;
                    foreach (var _config in _Filiations)
                    {
                        if (aComm.IsCancel || !_TaskResult)
                            return;

                        // With no chosen columns nothing is cleared or saved, yet each entity is
                        // still counted toward progress below.
                        if (0 < aData.Coloums.Count)
                        {
                            // When none of the chosen fields held a value, ClearCannotEditColumns
                            // returns false and the save is skipped for that ad without counting
                            // as a failure. Otherwise the
                            // save writes the three fixed columns plus the chosen ones, checked
                            // against aData.RowVersion.
                            if (ClearCannotEditColumns(_config, new WordDeleteEditModel(null) { Coloums = aData.Coloums }) && !_DBHelper.UpdateEntity(_config, _UpdateColumns, aData.RowVersion))
                            {
                                // Only a failed save sets this. An entity whose fields were
                                // already empty is skipped without counting as a failure.
                                _TaskResult = false;
                            }
                        }

                        _TaskCurrentCount++;
                        // Percentage is count divided by total times 100, plus the command's
                        // offset. For example, 3 of 12 done with offset 0 reports 25, and with
                        // offset 50 it reports 75.
                        aComm.Progress((((double)_TaskCurrentCount / _TaskTotalCount) * 100) + aComm.ProgressOffset, P.RootName.GetStr(new byte[] { 0x45, 0xC4, 133, 107, 203, 213, 212, 170, 192, 213, 94, 88, 107, 69, 13, 99 }) + _TaskCurrentCount + P.RootName.GetStr(new byte[] { 0x41, 0xC4, 0xB7, 0x0C, 0xD1 }));
                    }
                });

                // Reached after every chunk has finished or stopped. Cancel or any failed save
                // discards all the saves made in the transaction.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The database commit comes first, so the grid index and tree status are only
                // committed once the rows are durable.
                _DBHelper.Commit();
                // The grid index is committed only when the caller asked for a backup; otherwise
                // its pending work is left uncommitted.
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
                // Any exception, including one raised inside a parallel chunk and surfaced by
                // Parallel.ForEach as an AggregateException, rolls back the transaction and yields
                // a false result.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // Runs on every path, including the early cancel return and the caught exception,
                // so the writer held by this DBHelper is always released.
                _DBHelper.ReleaseWriter();
            }
        }

    }
}

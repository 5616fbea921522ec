using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.DalInterface;
using System.Data.Common;
using Editor.BLL.Factory;
using System.Text.RegularExpressions;
using Editor.Domain.Config;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BLinks
    {

        /// <summary>
        /// Applies the regex replacement to each column named in aReplace.Coloums and writes the
        /// new value back into aModel in place. The return value is true if at least one column
        /// reported a hit.
        /// </summary>
        private static bool ReplaceWordInLinks(MLinks aModel, Regex aRstr, WordReplaceEditModel aReplace)
        {
            bool _IsHit = false;
            aRstr.ToString();
            string aReplaceString = aReplace.ReplaceString;
            try
            {

                // Column names are matched exactly and are case-sensitive. A name outside
                // Dece1-10, Text1-10 and Url1-10 is ignored silently. A column listed twice is
                // replaced twice, each pass working on the result of the previous one.
                foreach (var aColumn in aReplace.Coloums)
                {

                    switch (aColumn)
                    {

                        case "Dece1":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Dece1, aReplaceString, aRstr);
                                // A field is overwritten only when WordEditReplace reports a hit,
                                // so a column with no match keeps its original value untouched.
                                if (_EditResult.Result)
                                {
                                    aModel.Dece1 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Dece2":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Dece2, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Dece2 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Dece3":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Dece3, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Dece3 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Dece4":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Dece4, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Dece4 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Dece5":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Dece5, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Dece5 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Dece6":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Dece6, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Dece6 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Dece7":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Dece7, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Dece7 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Dece8":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Dece8, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Dece8 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Dece9":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Dece9, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Dece9 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Dece10":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Dece10, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Dece10 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Text1":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Text1, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Text1 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Text2":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Text2, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Text2 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Text3":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Text3, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Text3 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Text4":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Text4, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Text4 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Text5":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Text5, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Text5 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Text6":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Text6, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Text6 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Text7":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Text7, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Text7 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Text8":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Text8, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Text8 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Text9":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Text9, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Text9 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Text10":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Text10, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Text10 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Url1":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Url1, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Url1 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Url2":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Url2, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Url2 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Url3":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Url3, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Url3 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Url4":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Url4, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Url4 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Url5":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Url5, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Url5 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Url6":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Url6, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Url6 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Url7":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Url7, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Url7 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Url8":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Url8, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Url8 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Url9":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Url9, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Url9 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;
                        case "Url10":
                            {
                                var _EditResult = WordEditHelper.WordEditReplace(aModel.Url10, aReplaceString, aRstr);
                                if (_EditResult.Result)
                                {
                                    aModel.Url10 = _EditResult.NewValue;
                                    _IsHit = true;
                                }
                            }
                            break;


                    }
                }


            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

            }
            return _IsHit;
        }
#if LINKS_WORDINSERT_COLUMNS
        // Another product's store (DBHelper.QueryRowsByPK/UpdateRowByPK over a "Links" table with Uuid/Status/Modified
        // columns, Links.ConvertLinksFromReader, ErrorGridHelper.Color, TreeEditStatus): no table holds them; the word
        // insert runs in BLinks.Word (its insert worker).
        /// <summary>
        /// Inserts words into every selected Links row inside one transaction. It returns Result
        /// false when cancellation is seen, when any batch throws, or when the outer block throws;
        /// in each of those cases the transaction is rolled back. The writer is released in every
        /// case, including the early return on cancellation before any work.
        /// </summary>
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {



            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {

                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // Uuid, Status and Modified are always read and written back, whatever columns the
                // user chose. The chosen columns are appended last. The same list drives both the
                // reader conversion and the UPDATE, so every column written must also be one that
                // was loaded.
                var _UpdateColumns = new List<string>() { "Uuid", "Status", "Modified" };
                bool _NeedRepeat = NeedRepeat(aData.Coloums);
                // The color column is added only when a duplicate check or a backup will follow.
                // This keeps that field in the row that is read and written back.
                if (_NeedRepeat || aData.NeedBackup)
                {
                    _UpdateColumns.Add(ErrorGridHelper.Color);
                }
                _UpdateColumns.AddRange(aData.Coloums);



                var _ParentDic = new ConcurrentDictionary<long, long>();

                // One timestamp is taken for the whole run. Every batch therefore sees the same
                // value instead of each reading the clock separately.
                var _UpdateTime = DateTime.Now;


                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // Selected Uuids are split into chunks of EditorConfig.TaskCount and the chunks
                // run in parallel. All of them share one DBHelper and therefore one open
                // transaction, so every row update below belongs to the single commit or rollback
                // that follows the loop.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount),
                    (_MiniList) =>
                    {
                        try
                        {
                            var _reader = _DBHelper.QueryRowsByPK("Links", _MiniList);
                            while (_reader.Read())
                            {
                                var _RModel = Links.ConvertLinksFromReader(_reader, _UpdateColumns);
                                // A null conversion skips the row without failing the batch.
                                if (_RModel == null) continue;

                                // The row is written back, and grid and tree entries are queued,
                                // only when the per-row insert reports a change. Untouched rows
                                // cost no UPDATE.
                                if (WordInsert(aComm, aData, _RModel))
                                {
                                    if (_NeedRepeat || aData.NeedBackup)
                                    {
                                        // A parent is recorded only when one of its rows actually
                                        // changed. The key doubles as the value, so the dictionary
                                        // acts as a thread-safe set and duplicate parents collapse
                                        // to one entry.
                                        _ParentDic.TryAdd(_RModel.ParentUuid, _RModel.ParentUuid);
                                    }

                                    _DBHelper.UpdateRowByPK("Links", _RModel.GetDicByColumns(_UpdateColumns), _RModel.Uuid, _UpdateColumns);
                                    var _GridModel = _RModel.ConvertGridModel();
                                    _GridModel.NeedBackup = aData.NeedBackup;
                                    _GridAgent.AddGrid(_GridModel);
                                    // Every changed row is marked in the tree under its parent,
                                    // whether or not a backup is requested.
                                    _TreeStatus.AddStatus(_GridModel.ParentUuid, _GridModel.Uuid, TreeEditStatus.子孙辈Search);
                                }

                                // Cancellation is checked per row, after that row's update. The
                                // row just written stays in the transaction, but the rollback
                                // below discards it. The break leaves only this batch's read loop;
                                // other batches stop at their own next check.
                                if (aComm.IsCancel)
                                {
                                    // _TaskResult is only ever set to false from the parallel
                                    // bodies, never back to true. Because every write stores the
                                    // same value, concurrent writes cannot disagree, and any one
                                    // failed batch makes the whole call roll back.
                                    _TaskResult = false;
                                    break;
                                }

                            }
                            // The reader is closed only when the loop ends normally, which
                            // includes the cancel break. If a row throws, the catch below runs
                            // instead and this close is skipped.
                            _reader.Close();
                        }
                        catch (Exception ex)
                        {
                            LogContext.GetLogger().Print.Error(ex);
                            _TaskResult = false;
                        }

                    });

                // The duplicate check runs before the commit decision, so it works on the rows as
                // updated but not yet committed. Only parents that actually had a row changed are
                // checked. An empty dictionary skips the check, and so does a nonzero
                // IgnoreRepeatCheck.
                if (_NeedRepeat || aData.NeedBackup )
                {
                    if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                    {
                        RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                    }
                }
                // Cancellation is checked again after all batches finish. A cancel that arrives
                // after the last row is read still discards every update, so either all selected
                // rows change or none do.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                else
                {
                    _DBHelper.Commit();
                }
                // Grid changes are published only when a backup is requested. Tree status is
                // always committed. Both happen only after a successful database commit and never
                // after a rollback.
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
                LogContext.GetLogger().Print.Error(ex);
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

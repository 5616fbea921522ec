using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using System;
using System.Collections.Generic;
using System.Linq;
using Prilarix.Common;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BLists
    {
        // WordDelete is written for another product's word store (WholeUUID, ParendUUID, RepeatKey, WordIndex,
        // EditStatus, UpdateTime columns, Reader.scan<JW_Lists>/Writer.Put, MValue, RepeatState): no part holds
        // these; nothing in the first commit calls BLists.WordDelete (BLists.WordEditWorkers's WordDeleteContext does the job).
#if BLISTS_IBOX_WORDDELETE
        /// <summary>
        /// 词条按词编辑
        /// </summary>
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
        {
            ConcurrentDictionary<long, long> _ParentDic = null;
            ConcurrentBag<GridIndexFactory> _ChildGridAgents = new ConcurrentBag<GridIndexFactory>();
            DateTime _UpdateTime = DateTime.Now;
            int _TaskTotalCount = 0;
            int _TaskCurrentCount = 0;
            bool _TaskResult = true;
            List<string> _UpdateColumns = null;
            bool _NeedRepeat = false;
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
                // WordIndex, EditStatus and UpdateTime are always in the column list, and
                // RepeatKey is added only when duplicates are re-checked or a backup is taken,
                // ahead of the caller's columns.
                _UpdateColumns = new List<string>() { MLists.WordIndex, MLists.EditStatus, MLists.UpdateTime };
                _NeedRepeat = NeedRepeat(aData.Coloums);
                if (_NeedRepeat || aData.NeedBackup) { _UpdateColumns.Add(MLists.RepeatKey); }
                _UpdateColumns.AddRange(aData.Coloums);
                _ParentDic = new ConcurrentDictionary<long, long>();
                _UpdateTime = DateTime.Now;
                _TaskTotalCount = aSelectedUuid.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                // Each batch from SplitCollectionsByPer runs on its own DBHelper and
                // GridIndexFactory, so batches share only the concurrent parent dictionary, the
                // result flag and the counter.
                Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount),
                    cus =>
                    {
                        DBHelper _ChildDBHelper = new DBHelper(aKey);
                        GridIndexFactory _ChildGridAgent = new GridIndexFactory(aKey);
                        _ChildGridAgents.Add(_ChildGridAgent);
                        bool _IsParent;
                        try
                        {
                            foreach (var ic in cus)
                            {
                                // Returning here ends only this batch; other batches keep running
                                // until they see the flag themselves, and the final check after
                                // the loop rolls everything back.
                                if (aComm.IsCancel)
                                {
                                    _TaskResult = false;
                                    return;
                                }
                                MLists c = default;
                                if (aData.NeedBackup)
                                {
                                    // With backup on, the full stored row is loaded so its old
                                    // RepeatKey value can be recorded in the grid backup before it
                                    // is modified.
                                    c = new MLists(_ChildDBHelper.Reader.scan<JW_Lists>("WholeUUID==?", ic).FirstOrDefault());
                                    _ChildGridAgent.Add(c.UUID, aSelectedUuid, aData.EditStatus, c.WholeUUID, c.ParendUUID, c.RepeatKey, c.GetColoumValue(MLists.RepeatKey), "List");

                                    // RepeatKey and UpdateTime change only when Modity reports a
                                    // change, so rows the edit leaves untouched keep their old
                                    // duplicate key and time.
                                    if (aData.Modity(c))
                                    {
                                        c.RepeatKey = EditRepeatKey(c.RepeatKey);
                                        c.UpdateTime = _UpdateTime;
                                    }
                                }
                                else
                                {
                                    // _TaskCurrentCount is never incremented in this method, so it
                                    // stays 0 and this test reduces to a plain cancellation check
                                    // on every row.
                                    if (_TaskCurrentCount % 10000 == 0 && aComm.IsCancel)
                                    {
                                        _TaskResult = false;
                                        return;
                                    }
                                    // A duplicate re-check needs the whole row, because the new
                                    // RepeatKey depends on values outside the edited columns.
                                    if (_NeedRepeat)
                                    {
                                        c = new MLists(_ChildDBHelper.Reader.scan<JW_Lists>("WholeUUID==?", ic).FirstOrDefault());
                                        aData.Modity(c);
                                        c.RepeatKey = EditRepeatKey(c.RepeatKey);
                                        c.UpdateTime = _UpdateTime;
                                    }
                                    else
                                    {
                                        // Without backup or re-check no read is done: the edit is
                                        // applied to an empty MValue, and only the chosen columns
                                        // are copied onto a row holding just its WholeUUID. This
                                        // works only when the new value does not depend on the
                                        // row's current value.
                                        MValue c2 = new MValue();
                                        aData.Modity(c2);
                                        c = new MLists() { WholeUUID = ic };
                                        foreach (string iv in aData.Coloums)
                                        {
                                            c.SetColoumValue(iv, c2.GetColoumValue(iv));
                                        }
                                        c.UpdateTime = _UpdateTime;
                                    }
                                }

                                // Writes go through the child writer, which is released in
                                // finally, and commit or roll back with the outer transaction
                                // opened on _DBHelper. Only the columns in _UpdateColumns are
                                // written.
                                _ChildDBHelper.Writer.Put("JW_Lists", c, _UpdateColumns);

                                // Rows collected here are re-checked for duplicates after all
                                // batches end. With backup on, every row is collected. With a
                                // re-check, parents, rows with ParendUUID 0 and rows whose
                                // RepeatState is set are collected. Otherwise only rows marked
                                // IsParent are collected, although the re-check below runs only
                                // with backup or re-check on.
                                _IsParent = false;
                                if (aData.NeedBackup) { _IsParent = true; }
                                if (!_IsParent && _NeedRepeat)
                                {
                                    if (c.IsParent == true || c.ParendUUID == 0) { _IsParent = true; }
                                    else if (c.RepeatState != RepeatState.NotSet) { _IsParent = true; }
                                }
                                else if (!_IsParent) { _IsParent = c.IsParent == true ? true : false; }
                                // TryAdd already ignores a key that is present, so two threads
                                // reaching the same WholeUUID still leave one entry.
                                if (_IsParent) { if (!_ParentDic.ContainsKey(c.WholeUUID)) { _ParentDic.TryAdd(c.WholeUUID, c.WholeUUID); } }
                            }
                        }
                        catch (Exception ae)
                        {
                            // Any failure in one batch fails the whole edit: the flag makes the
                            // outer code roll back the transaction.
                            _TaskResult = false;
                            LogContext.GetLogger().Print.Error(ae);
                        }
                        finally
                        {
                            _ChildDBHelper.ReleaseWriter();
                        }
                    }
                );

                // The re-check runs before the failure test, so it also runs when a batch failed
                // or was cancelled. Setting IgnoreRepeatCheck to any value other than 0 skips it.
                if (_NeedRepeat || aData.NeedBackup)
                {
                    if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                    {
                        RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                    }
                }

                // Cancellation is checked again here because batches that were already finished
                // did not see a late request.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                    foreach (var ia in _ChildGridAgents) { ia.Commit(); }
                }
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ae)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ae);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // This writer is released in every path, including the early return on
                // cancellation before any work.
                _DBHelper.ReleaseWriter();
            }
        }

#endif

        /// <summary>
        /// Inserts InsertString into each chosen column, placed according to Post. Returns true if
        /// at least one column changed.
        /// </summary>
        private static bool InsertWordIntoColumns(MLists aList, WordInsertEditModel aData)
        {
            bool _TaskResult = false;

            try
            {
                foreach (var iv in aData.Coloums)
                {
                    // Each case uses continue rather than break when it skips, so a skipped column
                    // and a changed one both move on to the next column; the only difference is
                    // that _TaskResult is set only on a change.
                    switch (iv)
                    {
                        case CLists.Title1:
                            // With IsSkipNull set, null or empty columns are left as they are
                            // instead of receiving the inserted text alone.
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Title1)) { continue; }
                            var rs = WordEditHelper.WordEditInsert(aList.Title1, aData.InsertString, aData.Post);
                            if (!rs.Result) { continue; }
                            aList.Title1 = rs.NewValue; _TaskResult = true; break;

                        case CLists.Title2:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Title2)) { continue; }
                            var rs2 = WordEditHelper.WordEditInsert(aList.Title2, aData.InsertString, aData.Post);
                            if (!rs2.Result) { continue; }
                            aList.Title2 = rs2.NewValue; _TaskResult = true; break;

                        case CLists.Title3:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Title3)) { continue; }
                            var rs3 = WordEditHelper.WordEditInsert(aList.Title3, aData.InsertString, aData.Post);
                            if (!rs3.Result) { continue; }
                            aList.Title3 = rs3.NewValue; _TaskResult = true; break;

                        case CLists.Title4:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Title4)) { continue; }
                            var rs4 = WordEditHelper.WordEditInsert(aList.Title4, aData.InsertString, aData.Post);
                            if (!rs4.Result) { continue; }
                            aList.Title4 = rs4.NewValue; _TaskResult = true; break;

                        case CLists.Title5:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Title5)) { continue; }
                            var rs5 = WordEditHelper.WordEditInsert(aList.Title5, aData.InsertString, aData.Post);
                            if (!rs5.Result) { continue; }
                            aList.Title5 = rs5.NewValue; _TaskResult = true; break;

                        case CLists.Title6:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Title6)) { continue; }
                            var rs6 = WordEditHelper.WordEditInsert(aList.Title6, aData.InsertString, aData.Post);
                            if (!rs6.Result) { continue; }
                            aList.Title6 = rs6.NewValue; _TaskResult = true; break;

                        case CLists.Description1:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Description1)) { continue; }
                            var rs11 = WordEditHelper.WordEditInsert(aList.Description1, aData.InsertString, aData.Post);
                            if (!rs11.Result) { continue; }
                            aList.Description1 = rs11.NewValue; _TaskResult = true; break;

                        case CLists.Description2:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Description2)) { continue; }
                            var rs21 = WordEditHelper.WordEditInsert(aList.Description2, aData.InsertString, aData.Post);
                            if (!rs21.Result) { continue; }
                            aList.Description2 = rs21.NewValue; _TaskResult = true; break;

                        case CLists.Description3:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Description3)) { continue; }
                            var rs31 = WordEditHelper.WordEditInsert(aList.Description3, aData.InsertString, aData.Post);
                            if (!rs31.Result) { continue; }
                            aList.Description3 = rs31.NewValue; _TaskResult = true; break;

                        case CLists.Description4:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Description4)) { continue; }
                            var rs41 = WordEditHelper.WordEditInsert(aList.Description4, aData.InsertString, aData.Post);
                            if (!rs41.Result) { continue; }
                            aList.Description4 = rs41.NewValue; _TaskResult = true; break;

                        case CLists.Description5:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Description5)) { continue; }
                            var rs51 = WordEditHelper.WordEditInsert(aList.Description5, aData.InsertString, aData.Post);
                            if (!rs51.Result) { continue; }
                            aList.Description5 = rs51.NewValue; _TaskResult = true; break;

                        case CLists.Description6:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Description6)) { continue; }
                            var rs61 = WordEditHelper.WordEditInsert(aList.Description6, aData.InsertString, aData.Post);
                            if (!rs61.Result) { continue; }
                            aList.Description6 = rs61.NewValue; _TaskResult = true; break;

                        case CLists.Url1:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Url1)) { continue; }
                            // URL columns use WordEditInsertHttp instead of WordEditInsert.
                            var rsUrl1 = WordEditHelper.WordEditInsertHttp(aList.Url1, aData.InsertString, aData.Post);
                            if (!rsUrl1.Result) { continue; }
                            aList.Url1 = rsUrl1.NewValue; _TaskResult = true; break;

                        case CLists.Url2:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Url2)) { continue; }
                            var rsUrl2 = WordEditHelper.WordEditInsertHttp(aList.Url2, aData.InsertString, aData.Post);
                            if (!rsUrl2.Result) { continue; }
                            aList.Url2 = rsUrl2.NewValue; _TaskResult = true; break;

                        case CLists.Url3:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Url3)) { continue; }
                            var rsUrl3 = WordEditHelper.WordEditInsertHttp(aList.Url3, aData.InsertString, aData.Post);
                            if (!rsUrl3.Result) { continue; }
                            aList.Url3 = rsUrl3.NewValue; _TaskResult = true; break;

                        case CLists.Url4:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Url4)) { continue; }
                            var rsUrl4 = WordEditHelper.WordEditInsertHttp(aList.Url4, aData.InsertString, aData.Post);
                            if (!rsUrl4.Result) { continue; }
                            aList.Url4 = rsUrl4.NewValue; _TaskResult = true; break;

                        case CLists.Url5:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Url5)) { continue; }
                            var rsUrl5 = WordEditHelper.WordEditInsertHttp(aList.Url5, aData.InsertString, aData.Post);
                            if (!rsUrl5.Result) { continue; }
                            aList.Url5 = rsUrl5.NewValue; _TaskResult = true; break;

                        case CLists.Url6:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Url6)) { continue; }
                            var rsUrl6 = WordEditHelper.WordEditInsertHttp(aList.Url6, aData.InsertString, aData.Post);
                            if (!rsUrl6.Result) { continue; }
                            aList.Url6 = rsUrl6.NewValue; _TaskResult = true; break;

                        case CLists.Text1:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Text1)) { continue; }
                            var rsText1 = WordEditHelper.WordEditInsert(aList.Text1, aData.InsertString, aData.Post);
                            if (!rsText1.Result) { continue; }
                            aList.Text1 = rsText1.NewValue; _TaskResult = true; break;

                        case CLists.Text2:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Text2)) { continue; }
                            var rsText2 = WordEditHelper.WordEditInsert(aList.Text2, aData.InsertString, aData.Post);
                            if (!rsText2.Result) { continue; }
                            aList.Text2 = rsText2.NewValue; _TaskResult = true; break;

                        case CLists.Text3:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Text3)) { continue; }
                            var rsText3 = WordEditHelper.WordEditInsert(aList.Text3, aData.InsertString, aData.Post);
                            if (!rsText3.Result) { continue; }
                            aList.Text3 = rsText3.NewValue; _TaskResult = true; break;

                        case CLists.Text4:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Text4)) { continue; }
                            var rsText4 = WordEditHelper.WordEditInsert(aList.Text4, aData.InsertString, aData.Post);
                            if (!rsText4.Result) { continue; }
                            aList.Text4 = rsText4.NewValue; _TaskResult = true; break;

                        case CLists.Text5:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Text5)) { continue; }
                            var rsText5 = WordEditHelper.WordEditInsert(aList.Text5, aData.InsertString, aData.Post);
                            if (!rsText5.Result) { continue; }
                            aList.Text5 = rsText5.NewValue; _TaskResult = true; break;

                        case CLists.Text6:
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aList.Text6)) { continue; }
                            var rsText6 = WordEditHelper.WordEditInsert(aList.Text6, aData.InsertString, aData.Post);
                            if (!rsText6.Result) { continue; }
                            aList.Text6 = rsText6.NewValue; _TaskResult = true; break;
                    }
                }
            }
            catch (Exception ae)
            {
                // An exception is only logged. Columns changed before it keep their new values,
                // and the return value reports whether any column had changed by then.
                LogContext.GetLogger().Print.Error(ae);
            }
            return _TaskResult;
        }
    }
}

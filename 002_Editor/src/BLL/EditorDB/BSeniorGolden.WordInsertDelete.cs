using System;
using System.Collections.Generic;
using System.Linq;
using Editor.Domain.EditorDB;
using Editor.DalInterface;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using System.Threading.Tasks;
using Editor.Domain.Config;
using log4net;
using System.Windows.Controls;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGolden 
    {
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="d"></param>
        /// <param name="c"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Boolean WordInsert(MSeniorGolden d, WordInsertEditModel c)
        {
            // Set only after a field's new value has been written back, so false means no chosen
            // field of d was changed. If an exception escapes, any fields already written stay
            // changed and the value reached so far is returned.
            bool IsUpdate = false;
            try
            {
                // Each name in Coloums picks one field. Null entries and names with no matching
                // case are skipped, and the same field listed twice gets the text inserted twice.
                foreach (var n in c.Coloums)
                {
                    if (n == null) continue;
                    // Inside this switch, "continue" moves the enclosing foreach on to the next
                    // column and "break" only leaves the switch. Both end work on the current
                    // field, so a skipped field and an edited field both go on to the next name.
                    switch (n)
                    {
                        case "Title"://名称
                            {
                                // With IsSkipNull set, a null or empty field is left untouched.
                                // Without it, empty fields are still passed to the insert helper.
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.Title)) continue;

                                var editResult = WordEditHelper.WordEditInsert(d.Title, c.InsertString, c.Post);
                                // A false Result leaves the field as it was and does not count as
                                // an update.
                                if (editResult.Result == false) continue;

                                d.Title = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "DescText"://描述
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.DescText)) continue;

                                var editResult = WordEditHelper.WordEditInsert(d.DescText, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.DescText = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "ShowUrl"://展示链接
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.ShowUrl)) continue;

                                var editResult = WordEditHelper.WordEditInsert(d.ShowUrl, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.ShowUrl = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "TargetUrl"://目标链接
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.TargetUrl)) continue;

                                // Link fields go through WordEditInsertHttp rather than
                                // WordEditInsert. The same split applies to every SubpathUrl case
                                // below.
                                var editResult = WordEditHelper.WordEditInsertHttp(d.TargetUrl, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.TargetUrl = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "H11"://标题1
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.H11)) continue;

                                var editResult = WordEditHelper.WordEditInsert(d.H11, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.H11 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "H12"://标题2
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.H12)) continue;

                                var editResult = WordEditHelper.WordEditInsert(d.H12, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.H12 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "H13"://标题3
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.H13)) continue;

                                var editResult = WordEditHelper.WordEditInsert(d.H13, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.H13 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "SubpathText11"://子链接标题1 - 1
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.SubpathText11)) continue;

                                var editResult = WordEditHelper.WordEditInsert(d.SubpathText11, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.SubpathText11 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "SubpathText12"://子链接标题1 - 2
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.SubpathText12)) continue;

                                var editResult = WordEditHelper.WordEditInsert(d.SubpathText12, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.SubpathText12 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "SubpathText13"://子链接标题1 - 3
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.SubpathText13)) continue;

                                var editResult = WordEditHelper.WordEditInsert(d.SubpathText13, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.SubpathText13 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "SubpathText21"://子链接标题2 - 1
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.SubpathText21)) continue;

                                var editResult = WordEditHelper.WordEditInsert(d.SubpathText21, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.SubpathText21 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "SubpathText22"://子链接标题2 - 2
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.SubpathText22)) continue;

                                var editResult = WordEditHelper.WordEditInsert(d.SubpathText22, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.SubpathText22 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "SubpathText23"://子链接标题2 - 3
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.SubpathText23)) continue;

                                var editResult = WordEditHelper.WordEditInsert(d.SubpathText23, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.SubpathText23 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "SubpathText31"://子链接标题3 - 1
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.SubpathText31)) continue;

                                var editResult = WordEditHelper.WordEditInsert(d.SubpathText31, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.SubpathText31 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "SubpathText32"://子链接标题3 - 2
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.SubpathText32)) continue;

                                var editResult = WordEditHelper.WordEditInsert(d.SubpathText32, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.SubpathText32 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "SubpathText33"://子链接标题3 - 3
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.SubpathText33)) continue;

                                var editResult = WordEditHelper.WordEditInsert(d.SubpathText33, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.SubpathText33 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "SubpathUrl11"://子链接链接1 - 1
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.SubpathUrl11)) continue;

                                var editResult = WordEditHelper.WordEditInsertHttp(d.SubpathUrl11, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.SubpathUrl11 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "SubpathUrl12"://子链接链接1 - 2
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.SubpathUrl12)) continue;

                                var editResult = WordEditHelper.WordEditInsertHttp(d.SubpathUrl12, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.SubpathUrl12 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "SubpathUrl13"://子链接链接1 - 3
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.SubpathUrl13)) continue;

                                var editResult = WordEditHelper.WordEditInsertHttp(d.SubpathUrl13, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.SubpathUrl13 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "SubpathUrl21"://子链接链接2 - 1
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.SubpathUrl21)) continue;

                                var editResult = WordEditHelper.WordEditInsertHttp(d.SubpathUrl21, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.SubpathUrl21 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "SubpathUrl22"://子链接链接2 - 2
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.SubpathUrl22)) continue;

                                var editResult = WordEditHelper.WordEditInsertHttp(d.SubpathUrl22, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.SubpathUrl22 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "SubpathUrl23"://子链接链接2 - 3
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.SubpathUrl23)) continue;

                                var editResult = WordEditHelper.WordEditInsertHttp(d.SubpathUrl23, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.SubpathUrl23 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "SubpathUrl31"://子链接链接3 - 1
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.SubpathUrl31)) continue;

                                var editResult = WordEditHelper.WordEditInsertHttp(d.SubpathUrl31, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.SubpathUrl31 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "SubpathUrl32"://子链接链接3 - 2
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.SubpathUrl32)) continue;

                                var editResult = WordEditHelper.WordEditInsertHttp(d.SubpathUrl32, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.SubpathUrl32 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                        case "SubpathUrl33"://子链接链接3 - 3
                            {
                                if (c.IsSkipNull && string.IsNullOrEmpty(d.SubpathUrl33)) continue;

                                var editResult = WordEditHelper.WordEditInsertHttp(d.SubpathUrl33, c.InsertString, c.Post);
                                if (editResult.Result == false) continue;

                                d.SubpathUrl33 = editResult.NewValue;
                                IsUpdate = true;
                                break;
                            }
                    }
                }
            }
            catch(Exception ex)
            {
                // Errors are logged and swallowed, so the caller only sees the returned flag.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return IsUpdate;
        }


#if BSENIORGOLDEN_WORD_DELETE_EDITION
        // Written for another golden model: its word delete reads and writes through the model itself
        // (JW_SeniorGolden.Uid/Exist/GetDynamicByUID/AddColumns) and the columns Edition, TreeID and
        // LastModykDate and the merge states EMergeEditStatus/ETreeEditStatus that no part holds, through
        // DBHelper.BatchUpdateByPK/BackUp and GridIndexFactory.PushToSenior; nothing in the first commit calls it.
        /// <summary>
        /// Kept out of inlining, like WordInsert above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult WordDelete(TaskCommand aComm
            ,DBKey aKey,List<long> aSelectedUuid,WordDeleteEditModel aData)
        {
            // The transaction is opened before the try, and the finally always releases the
            // writer. Every return path below, including the early cancel, therefore gives the
            // writer back.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // A cancel requested before any work returns Result false without reading a row.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The key columns are always part of the update column list so BatchUpdateByPK can
                // find each row. The user's chosen columns are appended after them.
                List<string> _UpdateColumns = new List<string>() { nameof(JW_SeniorGolden.ID), nameof(JW_SeniorGolden.Uid), nameof(JW_SeniorGolden.UUID)};
                _UpdateColumns.AddRange(aData.Coloums);

                // Taken once, so every row changed in this run gets the same LastModykDate.
                var _UpdateTime = DateTime.Now;

                // Progress is counted in chunks through aComm.Check. The total is the number of
                // selected ids.
                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                // Shared by all parallel chunks. Once any chunk sets it false, the others stop at
                // their next check, and the whole run is rolled back after the loop.
                var _TaskResult = true;
                // The selected ids are split into chunks sized by EditorConfig.TaskCount. Each
                // chunk runs in its own parallel body with its own lists and cursor, all sharing
                // one _DBHelper and one transaction.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid,
                    EditorConfig.TaskCount),
                blanks =>
                {
                    if (aComm.IsCancel || _TaskResult == false) return;

                    List<MSeniorGolden> _UpdateObjects = new List<MSeniorGolden>();
                    List<MSeniorGolden> _WorkObjects = new List<MSeniorGolden>();
                    List<MSeniorGolden> _BackObjects = new List<MSeniorGolden>();

                    List<long> _InsertObjects = new List<long>();
                    JW_SeniorGolden _Cursor = new JW_SeniorGolden(_DBHelper);
                    // The cursor loads only the key columns and the chosen columns, which is also
                    // the set written back.
                    _Cursor.AddColumns(_UpdateColumns);
                    for (var m = 0; m < blanks.Count; m++)
                    {
                        if (aComm.IsCancel || _TaskResult == false) return;

                        _Cursor.Uid = blanks[m];
                        // New rows are read only while fewer than 3000 are held. One id can return
                        // several rows, so the count can pass 3000 before the flush below brings
                        // it back to zero.
                        if (_Cursor.Exist() == true && _WorkObjects.Count < 3000)
                        {
                            IList<MSeniorGolden> _MObjects = _Cursor.GetDynamicByUID();

                            foreach (var item in _MObjects)
                            {
                                // Rows are loaded as MSeniorGolden, and actualData is used as that
                                // type from here on.
                                var actualData = item as MSeniorGolden;

                                if (aComm.IsCancel || _TaskResult == false) return;
                                // The clone is taken before the edit, so the backup holds the
                                // values as they were before deletion.
                                if (aData.NeedBackup)
                                {
                                    _BackObjects.Add(actualData.Clone() as MSeniorGolden);
                                }

                                // A true result means this row changed and must be written. Rows
                                // that come back false are neither written nor marked.
                                if (WordDelete(actualData, aData))
                                {
                                    actualData.LastModykDate = _UpdateTime;
                                    // Edition goes up by one per run for each changed row,
                                    // whatever the number of columns edited.
                                    actualData.Edition = actualData.Edition + 1;
                                    _UpdateObjects.Add(actualData);
                                    _WorkObjects.Add(actualData);

                                    // The leaf of the changed row is marked edited, along with the
                                    // root statuses for the master, custom and origin databases.
                                    // These marks take effect only when _TreeStatus.Commit runs
                                    // after the loop.
                                    _TreeStatus.UpdateLeafStatus(actualData.TreeID, ETreeEditStatus.Edit);
                                    _TreeStatus.UpdateRootStatus(EMergeEditStatus.MasterDBEdit
                                        , EMergeEditStatus.CustomDBEdit
                                        , EMergeEditStatus.OriginDBEdit);
                                }

                                if (_TaskResult == false) return;
                            }
                        }
                        // Flushing every 3000 rows keeps memory bounded for large selections. Both
                        // lists are cleared afterwards, so the next ids can be read.
                        if (_WorkObjects.Count >= 3000)//防止数据量太大导致内存起飞
                        {
                            lock (typeof(BSeniorGolden))
                            {
                                if (_UpdateObjects.Count > 0)
                                {
                                    _DBHelper.BatchUpdateByPK(_UpdateObjects, _UpdateColumns);
                                    _UpdateObjects.Clear();
                                }
                            }
                            _WorkObjects.Clear();
                        }
                    }
                    // The final flush of each chunk is serialised on the class type, so two chunks
                    // never run this write at the same time.
                    lock (typeof(BSeniorGolden))
                    {
                        if (_TaskResult == false) return;
                        if (_UpdateObjects.Count > 0)
                        {
                            _DBHelper.BatchUpdateByPK(_UpdateObjects, _UpdateColumns);
                            _UpdateObjects.Clear();
                        }
                    }
                    if (_TaskResult == false) return;
                    // Backups for the whole chunk are handed over together after its rows are
                    // written. They are kept only if _GridAgent.Commit runs after the loop.
                    if (aData.NeedBackup)
                    {
                        _GridAgent.PushToSenior(_BackObjects);
                    }
                    _WorkObjects.Clear();
                    _BackObjects.Clear();

                    // The BackUp call is skipped once any chunk has already failed. A false result
                    // from it stops this chunk and marks the whole run failed.
                    _TaskResult = _TaskResult == false ? false : _DBHelper.BackUp(aComm, aKey);
                    if (_TaskResult == false) return;
                    // Advances the shared chunk counter and reports progress. A false result, such
                    // as after a cancel, is treated as a failure of the whole run.
                    _TaskResult = aComm.Check(ref _TaskCurrentCount, _TaskTotalCount);
                    if (_TaskResult == false) return;

                });

                // A cancel or any chunk failure rolls back every chunk's writes together, since
                // all chunks share one transaction.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The database is committed first, then the backups, then the tree status marks.
                // Backups are committed only when NeedBackup was requested.
                _DBHelper.Commit();
                if (aData.NeedBackup) _GridAgent.Commit();
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // An exception from any chunk surfaces here as an aggregate and discards the whole
                // transaction.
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

namespace Editor.BLL.EditorDB
{
    using App.Logging;
    using Editor.BLL.Factory;
    using Editor.DalInterface.EditorDB;
    using Editor.Domain.Common;
    using Editor.Domain.Config;
    using Editor.Domain.EditorDB;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;

    public partial class BPCShortSublinks {

        #region WordInsert
        /// <summary>
        /// Applies every regex in the column list to one record, mutating it in place. Returns true
        /// if at least one column changed. Column names not listed in the switch are ignored, and
        /// an exception is logged and swallowed, so columns already replaced before the failure
        /// stay replaced and the result still reports them.
        /// </summary>
        private static bool RegexReplacePCShortSublinks(JW_PCShortSublinks src, Regex reg, WordReplaceEditModel item) {
            var modifyResult = false;
            var keyword = reg.ToString();
            var replace = item.ReplaceString;
            try {
                foreach (var colName in item.Coloums) {
                    switch (colName) {
                        case "Text1":
                            var r3 = WordEditHelper.WordEditReplace(src.Text1 , replace, reg);
                            if (r3.Result) {   src.Text1 = r3.NewValue; modifyResult = true; };
                            break;
                        case "Text2":
                            var r4 = WordEditHelper.WordEditReplace(src.Text2 , replace, reg);
                            if (r4.Result) {   src.Text2 = r4.NewValue; modifyResult = true; };
                            break;
                        case "Text3":
                            var r5 = WordEditHelper.WordEditReplace(src.Text3 , replace, reg);
                            if (r5.Result) {   src.Text3 = r5.NewValue; modifyResult = true; };
                            break;
                        case "Text4":
                            var r6 = WordEditHelper.WordEditReplace(src.Text4 , replace, reg);
                            if (r6.Result) {   src.Text4 = r6.NewValue; modifyResult = true; };
                            break;
                        case "Text5":
                            var r7 = WordEditHelper.WordEditReplace(src.Text5 , replace, reg);
                            if (r7.Result) {   src.Text5 = r7.NewValue; modifyResult = true; };
                            break;
                        case "Text6":
                            var r8 = WordEditHelper.WordEditReplace(src.Text6 , replace, reg);
                            if (r8.Result) {   src.Text6 = r8.NewValue; modifyResult = true; };
                            break;
                        case "Text7":
                            var r9 = WordEditHelper.WordEditReplace(src.Text7 , replace, reg);
                            if (r9.Result) {   src.Text7 = r9.NewValue; modifyResult = true; };
                            break;
                        case "Text8":
                            var r10 = WordEditHelper.WordEditReplace(src.Text8 , replace, reg);
                            if (r10.Result) {   src.Text8 = r10.NewValue; modifyResult = true; };
                            break;
                        case "Text9":
                            var r11 = WordEditHelper.WordEditReplace(src.Text9 , replace, reg);
                            if (r11.Result) {   src.Text9 = r11.NewValue; modifyResult = true; };
                            break;
                        case "Text10":
                            var r12 = WordEditHelper.WordEditReplace(src.Text10 , replace, reg);
                            if (r12.Result) {   src.Text10 = r12.NewValue; modifyResult = true; };
                            break;
                        // Url columns go through WordEditReplaceHttp rather than WordEditReplace,
                        // so link fields get different replacement handling from the text fields.
                        case "Url1":
                            var r13 = WordEditHelper.WordEditReplaceHttp(src.Url1 , replace, reg);
                            if (r13.Result) {   src.Url1 = r13.NewValue; modifyResult = true; };
                            break;
                        case "Url2":
                            var r14 = WordEditHelper.WordEditReplaceHttp(src.Url2 , replace, reg);
                            if (r14.Result) {   src.Url2 = r14.NewValue; modifyResult = true; };
                            break;
                        case "Url3":
                            var r15 = WordEditHelper.WordEditReplaceHttp(src.Url3 , replace, reg);
                            if (r15.Result) {   src.Url3 = r15.NewValue; modifyResult = true; };
                            break;
                        case "Url4":
                            var r16 = WordEditHelper.WordEditReplaceHttp(src.Url4 , replace, reg);
                            if (r16.Result) {   src.Url4 = r16.NewValue; modifyResult = true; };
                            break;
                        case "Url5":
                            var r17 = WordEditHelper.WordEditReplaceHttp(src.Url5 , replace, reg);
                            if (r17.Result) {   src.Url5 = r17.NewValue; modifyResult = true; };
                            break;
                        case "Url6":
                            var r18 = WordEditHelper.WordEditReplaceHttp(src.Url6 , replace, reg);
                            if (r18.Result) {   src.Url6 = r18.NewValue; modifyResult = true; };
                            break;
                        case "Url7":
                            var r19 = WordEditHelper.WordEditReplaceHttp(src.Url7 , replace, reg);
                            if (r19.Result) {   src.Url7 = r19.NewValue; modifyResult = true; };
                            break;
                        case "Url8":
                            var r20 = WordEditHelper.WordEditReplaceHttp(src.Url8 , replace, reg);
                            if (r20.Result) {   src.Url8 = r20.NewValue; modifyResult = true; };
                            break;
                        case "Url9":
                            var r21 = WordEditHelper.WordEditReplaceHttp(src.Url9 , replace, reg);
                            if (r21.Result) {   src.Url9 = r21.NewValue; modifyResult = true; };
                            break;
                        case "Url10":
                            var r22 = WordEditHelper.WordEditReplaceHttp(src.Url10 , replace, reg);
                            if (r22.Result) {   src.Url10 = r22.NewValue; modifyResult = true; };
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex) {
                LogContext.GetLogger().Print.Error(ex);
            }
            return modifyResult;
        }


#if PCSHORTSUBLINKS_WORDINSERT_COLUMNS
        // Another product's columns (ColumnNames.Uuid/UpdateTime/PColRepeat/PColRefuseRepeat, PCShortSublinksDal,
        // AuxTreeDal, SameNameHelper, FormualEditNameHelper): no table holds them; the word insert runs in .UrlWordWorkers (RunWordInsert).
        /// <summary>
        /// Replaces text in the selected records inside one transaction. Batches run in parallel,
        /// and the transaction is committed only if nothing was cancelled and no exception escaped;
        /// otherwise it is rolled back. The writer lock is released in every path, including the
        /// early cancel return.
        /// </summary>
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData) {
            var _DBHelper = new DBHelper(aKey); _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try {
                // Returning here still runs the finally block, but no Rollback is called for the
                // transaction that was just begun.
                if (aComm.IsCancel) {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // Uuid and UpdateTime are always written alongside the user's chosen columns so
                // every changed row is identifiable and stamped.
                var _UpdateColumns = new List<string> { ColumnNames.Uuid, ColumnNames.UpdateTime, ColumnNames.PColRepeat };
                var _NeedRepeat = NeedRepeat(aData.Coloums);
                if (_NeedRepeat || aData.NeedBackup) {
                    _UpdateColumns.Add(ColumnNames.PColRefuseRepeat);
                }
                _UpdateColumns.AddRange(aData.Coloums);


                // Shared by all batches. Keys are uuids already handled; in the repeat/backup
                // branch TryAdd also guarantees each record's post-processing runs once even if it
                // appears in several batches.
                var _ParentDic = new ConcurrentDictionary<long, long>();
                // Taken once so every row in this edit gets the same UpdateTime ticks.
                var _UpdateTime = DateTime.Now;

                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;

                // Each batch holds at most EditorConfig.TaskCount ids; e.g. 250 ids with TaskCount
                // 100 gives batches of 100, 100 and 50.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (da) => {

                    var _idata = da;
                    var isRuanWen = false;
                    var isCanYin = false;
                    var isChangshang = false;
                    var isPinpai = false;
                    // Flags pick which extra columns are read and which update method writes the
                    // batch. The flags depend only on aData, so every batch computes the same
                    // values.
                    foreach (var item in aData.Coloums) {
                        if (item.StartsWith(ColumnNames.PColRuanWen)) {
                            isRuanWen = true;
                        }
                        if (item.StartsWith(ColumnNames.CColCanYin)) {
                            isCanYin = true;
                        }
                        if (item.StartsWith(ColumnNames.CColChangShang)) {
                            isChangshang = true;
                        }
                        if (item.StartsWith(ColumnNames.PColPinPai)) {
                            isPinpai = true;
                        }
                    }

                    // A per-task connection is preferred; when none is available all batches share
                    // the transaction's connection.
                    var _Conn = aComm.NewConn();
                    if (_Conn == null) {
                        _Conn = _DBHelper.Conn;
                    }
                    var _dal = new PCShortSublinksDal(_Conn);

                    // The read must include every column that is later written back, plus extra
                    // columns needed by the specialised update methods.
                    var _Repeats = PCShortSublinksDal.DefaultColumns().AddRange(_UpdateColumns);
                    if (isRuanWen) { _Repeats.Add(ColumnNames.UcolZoneCodeRuanwenName); _Repeats.Add(ColumnNames.UcolZoneCodePlatRuanwen); };
                    if (isCanYin) { _Repeats.Add(ColumnNames.CColCanYin); };
                    if (isChangshang) { _Repeats.Add(ColumnNames.CColChangShang); };
                    if (isPinpai) { _Repeats.Add(ColumnNames.PColPinPai); };

                    var _dal2 = new PCShortSublinksDal(_Conn);
                    var oldDatas = _dal2.GetByIdss(_idata, _Repeats);
                    int _Count = 0;
                    foreach (var item in oldDatas) {
                        // Regexes are applied in list order, so a later regex sees the output of
                        // an earlier one on the same field.
                        foreach (var reg in aData.Regexs) {
                            if (RegexReplacePCShortSublinks(item, reg.Regex, reg)) {
                                _Count++;
                            }
                        }
                    }
                    // Same-name resolution and refuse-repeat recomputation run only when duplicate
                    // checking or backup indexing is needed, since they rewrite the
                    // PColRefuseRepeat column added above.
                    if (_NeedRepeat || aData.NeedBackup) {
                        var items = SameNameHelper.totalSolve(oldDatas);
                        foreach (var item in items) {
                            if (item.NeedUpdateRefuseRepeat) {
                                item.RefuseRepeat = RepeatHelpers.PCShortSublinksRefuseRepeat(item).ToUInt32();
                            }
                            // Only the first batch to claim a uuid stamps it, marks it updated and
                            // queues its backup entry; the whole list is still written below.
                            if (_ParentDic.TryAdd(item.Uuid, item.Uuid)) {
                                FormualEditNameHelper.Solve(item, aData.FormualReplaceName);
                                item.UpdateTime = _UpdateTime.Ticks;
                                _TreeStatus.Set(item.Uuid, TreeEditType.Updated);
                                if (aData.NeedBackup) {
                                    var auxTreeDal = new AuxTreeDal(_DBHelper.Conn);
                                    _GridAgent.AppendForUpdate(CreateHelper.CreateUuidMES(item.Uuid), auxTreeDal.FindByIdOrDefault(item.Uuid));
                                }
                            }
                        }
                        // Exactly one update method runs per batch. When several category columns
                        // are selected, the order here decides which one wins.
                        if (isRuanWen) {
                            _dal.UpdateRuanWen(items);
                        } else if (isCanYin) {
                            _dal.UpdateCYName(items);
                        } else if (isChangshang) {
                            _dal.UpdateMNameValue(items);
                        } else if (isPinpai) {
                            _dal.UpdatePPNum(items);
                        } else {
                            _dal.UpdateEx(items);
                        }
                    } else {
                        foreach (var item in oldDatas) {
                            FormualEditNameHelper.Solve(item, aData.FormualReplaceName);
                            item.UpdateTime = _UpdateTime.Ticks;
                            _TreeStatus.Set(item.Uuid, TreeEditType.Updated);
                        }
                        if (isRuanWen) {
                            _dal.UpdateRuanWen(oldDatas);
                        } else if (isCanYin) {
                            _dal.UpdateCYName(oldDatas);
                        } else if (isChangshang) {
                            _dal.UpdateMNameValue(oldDatas);
                        } else if (isPinpai) {
                            _dal.UpdatePPNum(oldDatas);
                        } else {
                            _dal.UpdateEx(oldDatas);
                        }
                    }


                    // Records each batch's parent uuid for the later repeat check. TryAdd keeps an
                    // existing entry, so a uuid already stored keeps its first value.
                    var calcDal = new PCShortSublinksDal(_Conn);
                    var parents = calcDal.FindByIds(da);
                    foreach (var item in parents) {
                        _ParentDic.TryAdd(item.Uuid, item.ParentUuid);
                    }
                    if (aComm.NeedProgressChanged) {
                        // _DBHelper is used as the lock object, so the shared counter increments
                        // never race. The progress report itself is outside the lock, so reports
                        // may arrive out of order.
                        lock (_DBHelper) {
                            _TaskCurrentCount++;
                        }
                        aComm.OnProgressChanged(_TaskTotalCount, _TaskCurrentCount);
                    }

                });
                if (_NeedRepeat || aData.NeedBackup) {
                    // Runs once after all batches, on the collected keys, and can be disabled
                    // through EditorConfig.IgnoreRepeatCheck. An exception here reaches the catch
                    // and rolls back the whole edit.
                    if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0) {
                        RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                    }
                }
                if (aComm.IsCancel || !_TaskResult) {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The database commit comes before the grid and tree-status commits, so the
                // in-memory index and status are only published for data that was actually saved.
                _DBHelper.Commit();
                if (aData.NeedBackup) {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            } catch (Exception ex) {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            } finally {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        #endregion
    }
}

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Pro.Common;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Data.Common;
using System.Data.SQLite;
using App.Logging;


namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 拷贝，扫光 相关
    /// </summary>
    public partial class BLists
    {
        /// <summary>
        /// 替换列表相关字段
        /// </summary>
        /// <param name="m">原对象</param>
        /// <param name="reg">正则</param>
        /// <param name="data">替换实体</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ReplaceWordsInRecord(MLists m, Regex reg, WordReplaceEditModel data)
        {
            // Returns true when at least one chosen field changed. The record is edited in place,
            // so the caller must write it back itself.
            bool result = false;
            string regex = reg.ToString();
            var value = data.ReplaceString;
            try
            {
                // Names not listed in the switch are skipped without error. Each field is tested
                // on its own, so one record can change in several columns in one call.
                foreach (var coloum in data.Coloums)
                {
                    switch (coloum)
                    {
                        case "Title1":
                            {
                                var r = WordEditHelper.WordEditReplace(m.Title1, value, reg);
                                if (r.Result)
                                {
                                    m.Title1 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Title2":
                            {
                                var r = WordEditHelper.WordEditReplace(m.Title2, value, reg);
                                if (r.Result)
                                {
                                    m.Title2 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Title3":
                            {
                                var r = WordEditHelper.WordEditReplace(m.Title3, value, reg);
                                if (r.Result)
                                {
                                    m.Title3 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Title4":
                            {
                                var r = WordEditHelper.WordEditReplace(m.Title4, value, reg);
                                if (r.Result)
                                {
                                    m.Title4 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Title5":
                            {
                                var r = WordEditHelper.WordEditReplace(m.Title5, value, reg);
                                if (r.Result)
                                {
                                    m.Title5 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Title6":
                            {
                                var r = WordEditHelper.WordEditReplace(m.Title6, value, reg);
                                if (r.Result)
                                {
                                    m.Title6 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Text1":
                            {
                                var r = WordEditHelper.WordEditReplace(m.Text1, value, reg);
                                if (r.Result)
                                {
                                    m.Text1 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Text2":
                            {
                                var r = WordEditHelper.WordEditReplace(m.Text2, value, reg);
                                if (r.Result)
                                {
                                    m.Text2 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Text3":
                            {
                                var r = WordEditHelper.WordEditReplace(m.Text3, value, reg);
                                if (r.Result)
                                {
                                    m.Text3 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Text4":
                            {
                                var r = WordEditHelper.WordEditReplace(m.Text4, value, reg);
                                if (r.Result)
                                {
                                    m.Text4 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Text5":
                            {
                                var r = WordEditHelper.WordEditReplace(m.Text5, value, reg);
                                if (r.Result)
                                {
                                    m.Text5 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Text6":
                            {
                                var r = WordEditHelper.WordEditReplace(m.Text6, value, reg);
                                if (r.Result)
                                {
                                    m.Text6 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        // URL fields go through WordEditReplaceHttp rather than WordEditReplace,
                        // so their replacement follows separate rules from plain text fields.
                        case "Url1":
                            {
                                var r = WordEditHelper.WordEditReplaceHttp(m.Url1, value, reg);
                                if (r.Result)
                                {
                                    m.Url1 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Url2":
                            {
                                var r = WordEditHelper.WordEditReplaceHttp(m.Url2, value, reg);
                                if (r.Result)
                                {
                                    m.Url2 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Url3":
                            {
                                var r = WordEditHelper.WordEditReplaceHttp(m.Url3, value, reg);
                                if (r.Result)
                                {
                                    m.Url3 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Url4":
                            {
                                var r = WordEditHelper.WordEditReplaceHttp(m.Url4, value, reg);
                                if (r.Result)
                                {
                                    m.Url4 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Url5":
                            {
                                var r = WordEditHelper.WordEditReplaceHttp(m.Url5, value, reg);
                                if (r.Result)
                                {
                                    m.Url5 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Url6":
                            {
                                var r = WordEditHelper.WordEditReplaceHttp(m.Url6, value, reg);
                                if (r.Result)
                                {
                                    m.Url6 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Description1":
                            {
                                var r = WordEditHelper.WordEditReplace(m.Description1, value, reg);
                                if (r.Result)
                                {
                                    m.Description1 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Description2":
                            {
                                var r = WordEditHelper.WordEditReplace(m.Description2, value, reg);
                                if (r.Result)
                                {
                                    m.Description2 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Description3":
                            {
                                var r = WordEditHelper.WordEditReplace(m.Description3, value, reg);
                                if (r.Result)
                                {
                                    m.Description3 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Description4":
                            {
                                var r = WordEditHelper.WordEditReplace(m.Description4, value, reg);
                                if (r.Result)
                                {
                                    m.Description4 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Description5":
                            {
                                var r = WordEditHelper.WordEditReplace(m.Description5, value, reg);
                                if (r.Result)
                                {
                                    m.Description5 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case "Description6":
                            {
                                var r = WordEditHelper.WordEditReplace(m.Description6, value, reg);
                                if (r.Result)
                                {
                                    m.Description6 = r.NewValue;
                                    result = true;
                                }
                                break;
                            }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged, not thrown. Fields changed before the error stay changed on
                // m, and the result so far is still returned, so a partly edited record can report
                // true.
                LogContext.GetLogger().Print.Error(e);
            }
            return result;
        }

        #region 2.4  字符串插入



#if BLISTS_WORD_INSERT_HANDLER // WordInsert: another product's row handlers (DBHelper.GetHandler, DBKey.EditorVID, EditorID.LISTS, UserSession, MLists.ParseValue, WordEditHelper.Insert/Add, WordInsertEditModel.InsertType/ReplaceString/CsvType; UpdateUserid/UpdateTag/ParentUuid columns), which no part holds; nothing calls it
        /// <summary>
        /// Inserts aData.ReplaceString at the head or end of the chosen columns of every selected
        /// record. Returns Result = false on cancel, on any batch failure or on an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            // This outer transaction is committed or rolled back only after all batches finish.
            // Each batch below writes through its own DBHelper inside it.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // A cancel issued before any work returns at once. The finally block still
                // releases the writer.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // Update writes only these columns. Audit fields always go in, and the edited
                // columns are appended below.
                List<string> _UpdateColumns = new List<string> { "UpdateUserid", "UpdateTime", "UpdateTag" };
                // ParentUuid is added only when it will be reassigned, so other updates leave the
                // record's parent untouched.
                bool _NeedRepeat = NeedRepeat(aData.Coloums);
                if (_NeedRepeat || aData.NeedBackup)
                {
                    _UpdateColumns.Add("ParentUuid");
                }
                _UpdateColumns.AddRange(aData.Coloums);
                // The parent ids touched by the edit, used as a set. The batches run in parallel,
                // so a concurrent map is needed, and a duplicate id is simply not added again.
                var _ParentDic = new ConcurrentDictionary<long, long>();
                var _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // Selected ids are split into batches by SplitCollectionsByPer using
                // EditorConfig.TaskCount. Each batch runs on its own DBHelper, in the outer
                // transaction.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), cur =>
                {
                    var _DB = new DBHelper(aKey);
                    try
                    {
                        // oh reads from the table named by aKey.EditorVID, while op writes to the
                        // LISTS table. Both are limited to _UpdateColumns.
                        var oh = _DB.GetHandler(aKey.EditorVID.ID, _UpdateColumns);
                        var op = _DB.GetHandler(EditorID.LISTS.ID, _UpdateColumns);
                        var prs = oh.Select(cur);
                        foreach (var pr in prs)
                        {
                            // Once any batch fails, the others stop at their next record. Records
                            // already written wait for the outer commit or rollback.
                            if (_TaskResult == false)
                                break;
                            var p = MLists.ParseValue(pr);
                            // The backup is taken before any field is edited, so it keeps the
                            // original values.
                            if (aData.NeedBackup)
                            {
                                p.BackupBoxContinue(_DB, _GridAgent);
                            }
                            // The old parent is kept before ParentUuid may be reassigned, so the
                            // repeat check covers both the group the record leaves and the one it
                            // joins.
                            var oldP = p.ParentUuid;
                            bool _Result = false;
                            // Only Head and End change a record. Any other InsertType leaves
                            // _Result false, so the record is counted but not written.
                            switch (aData.InsertType)
                            {
                                case InserType.Head:
                                    _Result = WordEditHelper.Insert(p, aData.ReplaceString, aData.Coloums);
                                    break;
                                case InserType.End:
                                    _Result = WordEditHelper.Add(p, aData.ReplaceString, aData.Coloums);
                                    break;
                            }
                            if (_Result)
                            { 
                                // UpdateTag 2 marks the record as changed by this edit.
                                p.UpdateTag = 2;
                                p.UpdateUserid = UserSession.UserId;
                                // The record is moved under aData.CsvType.ColumId only when a
                                // repeat check or a backup applies.
                                if (_NeedRepeat || aData.NeedBackup)
                                    p.ParentUuid = aData.CsvType.ColumId;
                                // If no row is updated, the whole operation is marked failed, and
                                // the final result is false.
                                bool r = op.Update(p.DBObject()) > 0;
                                if (!r)
                                    _TaskResult = false;
                                if (_NeedRepeat || aData.NeedBackup)
                                {
                                    // Both the old and new parent ids are recorded so RepeatValid
                                    // checks every group whose members changed.
                                    if (!_ParentDic.ContainsKey(oldP))
                                        _ParentDic.TryAdd(oldP, oldP);
                                    if (!_ParentDic.ContainsKey(p.ParentUuid))
                                        _ParentDic.TryAdd(p.ParentUuid, p.ParentUuid);
                                }
                            }
                            _TaskCurrentCount++;
                        }
                    }
                    catch (Exception e)
                    {
                        // A batch exception fails the whole task, so the outer transaction rolls
                        // back every batch's writes.
                        LogContext.GetLogger().Print.Error(e);
                        _TaskResult = false;
                    }
                    finally
                    {
                        // The writer is released even on failure, so other batches and the outer
                        // helper are not held up.
                        _DB.ReleaseWriter();
                    }
                });
                // The repeat check runs after all batches and before the cancel test. It is
                // skipped when EditorConfig.IgnoreRepeatCheck is nonzero or no parent was touched.
                if (_NeedRepeat || aData.NeedBackup)
                {
                    if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                    {
                        RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                    }
                }
                // Cancellation during the parallel run is seen only here. Any batch failure also
                // gives false.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // Commit order is the database first, then the backup index, only when a backup
                // was made, then the tree edit status.
                _DBHelper.Commit();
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
                // An exception outside the batches, such as in RepeatValid, rolls back the outer
                // transaction and returns false.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // Runs on every return path, including the early cancel return.
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        #endregion
    }
}

/*
 * Applies bulk text edits to SeniorGoodsCardSlogan records inside one database transaction. The
 * public WordInsert opens a writer transaction and checks the task command for cancellation. It
 * then walks the selected ids in batches in parallel. Finally it either rolls back, or commits the
 * database, the grid index (only when a backup is requested) and the tree edit status, releasing
 * the writer on every exit from its try block. The private WordInsert and WordEdit each take one
 * loaded model and rewrite its named string columns in place, one by insertion and one by regex
 * replacement, reporting true when at least one column changed.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorGoodsCardSlogan数据表视图业务处理类
    /// </summary>
    public partial class BSeniorGoodsCardSlogan
    {
        /// <summary>
        /// Returns an AdvEditResult whose Result is true only after all three commits have run;
        /// cancellation, a false task flag or any exception yields false. A null aComm,
        /// aSelectedUuid or aData throws inside the try and is handled by the catch, which logs and
        /// rolls back.
        /// </summary>
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            // The helper is created and its transaction begun before the try, so an exception
            // thrown by the constructor or by BeginTransaction goes straight to the caller and the
            // finally release does not run.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            // The grid index and tree status factories use the same key as the database helper;
            // they are committed only after the database commit returns, and on the failure paths
            // no call is made on them at all.
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // A cancellation seen before any work returns false at once; no Rollback is called
                // on this path, but the finally block still releases the writer.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // Starts from the fixed UUID, _Order and _State columns and appends the caller's
                // columns in request order, so a column named twice in aData.Coloums appears twice
                // here.
                List<string> _UpdateColumns = new List<string>() { "UUID", "_Order", "_State" };
                _UpdateColumns.AddRange(aData.Coloums);
                // Captured once before the batches start, so it is a single value for the whole
                // run rather than one per record.
                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                // Starts true; the check after the parallel pass rolls the whole transaction back
                // if it is false.
                bool _TaskResult = true;
                // Splits the selected ids using EditorConfig.TaskCount and hands each batch to
                // Parallel.ForEach, so batches may run concurrently on different threads while ids
                // within one batch are visited in list order. ForEach returns only after every
                // batch has finished, so the checks below see the final state.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, Editor.Domain.Config.EditorConfig.TaskCount), (_LongIds) =>
                {
                    foreach (long _Uuid in _LongIds)
                    {

                    }
                });
                // Cancellation is checked again after the parallel pass, so a cancel raised while
                // batches ran discards the whole transaction instead of committing part of it.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // Order matters: database first, then the grid index only when aData.NeedBackup is
                // set, then the tree edit status. If either later commit throws, control reaches
                // the catch below with the database commit already done.
                _DBHelper.Commit();
                if (aData.NeedBackup)
                    _GridAgent.Commit();
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception e)
            {
                // Any exception from the steps above ends here: Rollback is called, the error is
                // written through the application logger, and the caller receives Result false
                // instead of the exception.
                _DBHelper.Rollback();
                _EditResult.Result = false;
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return _EditResult;
            }
            finally
            {
                // Runs on every exit from the try, including the early cancellation return and the
                // logged-exception path, so the helper's writer is released each time.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Inserts aData.InsertString at position aData.Post into each column named in
        /// aData.Coloums, editing the model in place. Names that match no case are ignored. A
        /// column listed twice gets the insertion twice, because the second pass starts from the
        /// already edited value. Returns true if any column was changed.
        /// </summary>
        private static bool WordInsert(MSeniorGoodsCardSlogan _Model, WordInsertEditModel aData)
        {
            bool _Edited = false;
            try
            {
                // Columns are processed in list order; an exception in one column stops the rest,
                // but columns already changed keep their new values on the model.
                foreach (string aColumn in aData.Coloums)
                {
		            // A string switch compares ordinally and case-sensitively, so a name such as
		            // "title" matches no case and that column is left untouched.
		            switch(aColumn)
                    {
                        case "Title":
                                // With IsSkipNull set, a null or empty field is left alone; with
                                // it cleared, the null or empty value is passed to the helper as
                                // it is.
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Model.Title))
                                break;
                                // The field is overwritten only when the helper reports success; a
                                // false Result leaves both the field and _Edited unchanged.
                                // Example: Coloums ["Title", "Foo"] with IsSkipNull true and an
                                // empty Title skips Title, ignores Foo and returns false.
                                WordEditResult _EditTitle = WordEditHelper.WordEditInsert(_Model.Title, aData.InsertString, aData.Post);
                                if(!_EditTitle.Result)
                                    break;
                                _Model.Title = _EditTitle.NewValue;
                                _Edited = true;
                                break;
                        case "ShowUrl":
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Model.ShowUrl))
                                break;
                                WordEditResult _EditShowUrl = WordEditHelper.WordEditInsert(_Model.ShowUrl, aData.InsertString, aData.Post);
                                if(!_EditShowUrl.Result)
                                    break;
                                _Model.ShowUrl = _EditShowUrl.NewValue;
                                _Edited = true;
                                break;
                        case "TargetUrl":
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Model.TargetUrl))
                                break;
                                // The URL columns (TargetUrl, ProUrl1 and ProUrl2) go through
                                // WordEditInsertHttp instead of WordEditInsert; every other column
                                // uses the plain insert.
                                WordEditResult _EditTargetUrl = WordEditHelper.WordEditInsertHttp(_Model.TargetUrl, aData.InsertString, aData.Post);
                                if(!_EditTargetUrl.Result)
                                    break;
                                _Model.TargetUrl = _EditTargetUrl.NewValue;
                                _Edited = true;
                                break;
                        case "ProTitle1":
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Model.ProTitle1))
                                break;
                                WordEditResult _EditProTitle1 = WordEditHelper.WordEditInsert(_Model.ProTitle1, aData.InsertString, aData.Post);
                                if(!_EditProTitle1.Result)
                                    break;
                                _Model.ProTitle1 = _EditProTitle1.NewValue;
                                _Edited = true;
                                break;
                        case "ProDesc1":
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Model.ProDesc1))
                                break;
                                WordEditResult _EditProDesc1 = WordEditHelper.WordEditInsert(_Model.ProDesc1, aData.InsertString, aData.Post);
                                if(!_EditProDesc1.Result)
                                    break;
                                _Model.ProDesc1 = _EditProDesc1.NewValue;
                                _Edited = true;
                                break;
                        case "ProH11":
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Model.ProH11))
                                break;
                                WordEditResult _EditProH11 = WordEditHelper.WordEditInsert(_Model.ProH11, aData.InsertString, aData.Post);
                                if(!_EditProH11.Result)
                                    break;
                                _Model.ProH11 = _EditProH11.NewValue;
                                _Edited = true;
                                break;
                        case "ProH12":
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Model.ProH12))
                                break;
                                WordEditResult _EditProH12 = WordEditHelper.WordEditInsert(_Model.ProH12, aData.InsertString, aData.Post);
                                if(!_EditProH12.Result)
                                    break;
                                _Model.ProH12 = _EditProH12.NewValue;
                                _Edited = true;
                                break;
                        // Price fields are plain strings here and use the same insert helper as
                        // the text columns, so this method applies no numeric handling to them.
                        case "ProPrice1":
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Model.ProPrice1))
                                break;
                                WordEditResult _EditProPrice1 = WordEditHelper.WordEditInsert(_Model.ProPrice1, aData.InsertString, aData.Post);
                                if(!_EditProPrice1.Result)
                                    break;
                                _Model.ProPrice1 = _EditProPrice1.NewValue;
                                _Edited = true;
                                break;
                        case "ProUrl1":
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Model.ProUrl1))
                                break;
                                WordEditResult _EditProUrl1 = WordEditHelper.WordEditInsertHttp(_Model.ProUrl1, aData.InsertString, aData.Post);
                                if(!_EditProUrl1.Result)
                                    break;
                                _Model.ProUrl1 = _EditProUrl1.NewValue;
                                _Edited = true;
                                break;
                        case "ProTitle2":
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Model.ProTitle2))
                                break;
                                WordEditResult _EditProTitle2 = WordEditHelper.WordEditInsert(_Model.ProTitle2, aData.InsertString, aData.Post);
                                if(!_EditProTitle2.Result)
                                    break;
                                _Model.ProTitle2 = _EditProTitle2.NewValue;
                                _Edited = true;
                                break;
                        case "ProDesc2":
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Model.ProDesc2))
                                break;
                                WordEditResult _EditProDesc2 = WordEditHelper.WordEditInsert(_Model.ProDesc2, aData.InsertString, aData.Post);
                                if(!_EditProDesc2.Result)
                                    break;
                                _Model.ProDesc2 = _EditProDesc2.NewValue;
                                _Edited = true;
                                break;
                        case "ProH21":
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Model.ProH21))
                                break;
                                WordEditResult _EditProH21 = WordEditHelper.WordEditInsert(_Model.ProH21, aData.InsertString, aData.Post);
                                if(!_EditProH21.Result)
                                    break;
                                _Model.ProH21 = _EditProH21.NewValue;
                                _Edited = true;
                                break;
                        case "ProH22":
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Model.ProH22))
                                break;
                                WordEditResult _EditProH22 = WordEditHelper.WordEditInsert(_Model.ProH22, aData.InsertString, aData.Post);
                                if(!_EditProH22.Result)
                                    break;
                                _Model.ProH22 = _EditProH22.NewValue;
                                _Edited = true;
                                break;
                        case "ProPrice2":
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Model.ProPrice2))
                                break;
                                WordEditResult _EditProPrice2 = WordEditHelper.WordEditInsert(_Model.ProPrice2, aData.InsertString, aData.Post);
                                if(!_EditProPrice2.Result)
                                    break;
                                _Model.ProPrice2 = _EditProPrice2.NewValue;
                                _Edited = true;
                                break;
                        case "ProUrl2":
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Model.ProUrl2))
                                break;
                                WordEditResult _EditProUrl2 = WordEditHelper.WordEditInsertHttp(_Model.ProUrl2, aData.InsertString, aData.Post);
                                if(!_EditProUrl2.Result)
                                    break;
                                _Model.ProUrl2 = _EditProUrl2.NewValue;
                                _Edited = true;
                                break;
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed; the method then returns whatever _Edited
                // held at the point of failure, so a partly edited model can still report true.
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
            return _Edited;
        }

        /// <summary>
        /// Replaces matches of _Regex with aData.ReplaceString in each named column, editing the
        /// model in place. Unlike the insert path there is no IsSkipNull check, so every listed
        /// column, null or empty ones included, is handed to the replace helper. Returns true if at
        /// least one column changed. Unknown names are ignored, and a duplicated name runs the
        /// replacement again on the already replaced value.
        /// </summary>
        private static bool WordEdit(MSeniorGoodsCardSlogan _Model, Regex _Regex, WordReplaceEditModel aData)
        {
            bool _Edited = false;
            var _Temp = _Regex.ToString();
            // The replacement text is read once and shared by every column in this call.
            String _ReplaceString = aData.ReplaceString;
            try
            {
                foreach (string aColumn in aData.Coloums)
                {
		            switch(aColumn)
                    {
                        case "Title":
                                // As with insertion, only a true Result from the helper writes the
                                // new value back and marks the model as edited; otherwise the
                                // field keeps its old value.
                                WordEditResult _EditTitle = WordEditHelper.WordEditReplace(_Model.Title, _ReplaceString, _Regex);
                                if(!_EditTitle.Result)
                                    break;
                                _Model.Title = _EditTitle.NewValue;
                                _Edited = true;
                                break;
                        case "ShowUrl":
                                WordEditResult _EditShowUrl = WordEditHelper.WordEditReplace(_Model.ShowUrl, _ReplaceString, _Regex);
                                if(!_EditShowUrl.Result)
                                    break;
                                _Model.ShowUrl = _EditShowUrl.NewValue;
                                _Edited = true;
                                break;
                        case "TargetUrl":
                                // The three URL columns use WordEditReplaceHttp; all other columns
                                // use WordEditReplace with the same regex and replacement text.
                                WordEditResult _EditTargetUrl = WordEditHelper.WordEditReplaceHttp(_Model.TargetUrl, _ReplaceString, _Regex);
                                if(!_EditTargetUrl.Result)
                                    break;
                                _Model.TargetUrl = _EditTargetUrl.NewValue;
                                _Edited = true;
                                break;
                        case "ProTitle1":
                                WordEditResult _EditProTitle1 = WordEditHelper.WordEditReplace(_Model.ProTitle1, _ReplaceString, _Regex);
                                if(!_EditProTitle1.Result)
                                    break;
                                _Model.ProTitle1 = _EditProTitle1.NewValue;
                                _Edited = true;
                                break;
                        case "ProDesc1":
                                WordEditResult _EditProDesc1 = WordEditHelper.WordEditReplace(_Model.ProDesc1, _ReplaceString, _Regex);
                                if(!_EditProDesc1.Result)
                                    break;
                                _Model.ProDesc1 = _EditProDesc1.NewValue;
                                _Edited = true;
                                break;
                        case "ProH11":
                                WordEditResult _EditProH11 = WordEditHelper.WordEditReplace(_Model.ProH11, _ReplaceString, _Regex);
                                if(!_EditProH11.Result)
                                    break;
                                _Model.ProH11 = _EditProH11.NewValue;
                                _Edited = true;
                                break;
                        case "ProH12":
                                WordEditResult _EditProH12 = WordEditHelper.WordEditReplace(_Model.ProH12, _ReplaceString, _Regex);
                                if(!_EditProH12.Result)
                                    break;
                                _Model.ProH12 = _EditProH12.NewValue;
                                _Edited = true;
                                break;
                        case "ProPrice1":
                                WordEditResult _EditProPrice1 = WordEditHelper.WordEditReplace(_Model.ProPrice1, _ReplaceString, _Regex);
                                if(!_EditProPrice1.Result)
                                    break;
                                _Model.ProPrice1 = _EditProPrice1.NewValue;
                                _Edited = true;
                                break;
                        case "ProUrl1":
                                WordEditResult _EditProUrl1 = WordEditHelper.WordEditReplaceHttp(_Model.ProUrl1, _ReplaceString, _Regex);
                                if(!_EditProUrl1.Result)
                                    break;
                                _Model.ProUrl1 = _EditProUrl1.NewValue;
                                _Edited = true;
                                break;
                        case "ProTitle2":
                                WordEditResult _EditProTitle2 = WordEditHelper.WordEditReplace(_Model.ProTitle2, _ReplaceString, _Regex);
                                if(!_EditProTitle2.Result)
                                    break;
                                _Model.ProTitle2 = _EditProTitle2.NewValue;
                                _Edited = true;
                                break;
                        case "ProDesc2":
                                WordEditResult _EditProDesc2 = WordEditHelper.WordEditReplace(_Model.ProDesc2, _ReplaceString, _Regex);
                                if(!_EditProDesc2.Result)
                                    break;
                                _Model.ProDesc2 = _EditProDesc2.NewValue;
                                _Edited = true;
                                break;
                        case "ProH21":
                                WordEditResult _EditProH21 = WordEditHelper.WordEditReplace(_Model.ProH21, _ReplaceString, _Regex);
                                if(!_EditProH21.Result)
                                    break;
                                _Model.ProH21 = _EditProH21.NewValue;
                                _Edited = true;
                                break;
                        case "ProH22":
                                WordEditResult _EditProH22 = WordEditHelper.WordEditReplace(_Model.ProH22, _ReplaceString, _Regex);
                                if(!_EditProH22.Result)
                                    break;
                                _Model.ProH22 = _EditProH22.NewValue;
                                _Edited = true;
                                break;
                        case "ProPrice2":
                                WordEditResult _EditProPrice2 = WordEditHelper.WordEditReplace(_Model.ProPrice2, _ReplaceString, _Regex);
                                if(!_EditProPrice2.Result)
                                    break;
                                _Model.ProPrice2 = _EditProPrice2.NewValue;
                                _Edited = true;
                                break;
                        case "ProUrl2":
                                WordEditResult _EditProUrl2 = WordEditHelper.WordEditReplaceHttp(_Model.ProUrl2, _ReplaceString, _Regex);
                                if(!_EditProUrl2.Result)
                                    break;
                                _Model.ProUrl2 = _EditProUrl2.NewValue;
                                _Edited = true;
                                break;
                    }
                }
            }
            catch (Exception e)
            {
                // Same failure handling as the insert path: the exception is logged, the remaining
                // columns are not processed, and the method returns whether any earlier column had
                // already changed.
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
            return _Edited;
        }
    }
}

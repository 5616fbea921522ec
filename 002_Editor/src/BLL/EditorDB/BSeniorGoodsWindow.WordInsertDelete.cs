/*
 * Applies word edits to senior goods window rows: inserting a word into chosen text fields of one
 * item, and deleting (clearing) chosen fields across many stored rows. Insert works per item:
 * WordInsertItem matches each chosen column name to a field and passes the field's value and a
 * setter to TryInsertWord. Delete is a database operation: WordDelete opens one transaction and
 * splits the selected UUIDs into batches that run in parallel through WordDeleteBatch. Each batch
 * reads its rows, clears fields through WordDeleteItem and ClearValue, and rewrites only the rows
 * that changed. The batches share one DBHelper, the backup and tree-status collectors, and an
 * interlocked progress counter, and WordDelete commits or rolls back after every batch has
 * finished.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsWindow
    {
        /// <summary>
        /// Returns true only when the field was actually rewritten, so callers can tell a changed
        /// item from an untouched one; the setter is the only path back into the item.
        /// </summary>
        private static bool TryInsertWord(WordInsertEditModel data, string value, Action<string> setter, bool isHttp)
        {
            // With IsSkipNull set, a null or empty field is left alone; without it, even an empty
            // value goes through the insert helper.
            if (data.IsSkipNull && string.IsNullOrEmpty(value))
            {
                return false;
            }
            // The isHttp flag picks the HTTP-aware insert variant; WordInsertItem passes true only
            // for TargetUrl.
            WordEditResult result = isHttp
                ? WordEditHelper.WordEditInsertHttp(value, data.InsertString, data.Post)
                : WordEditHelper.WordEditInsert(value, data.InsertString, data.Post);
            // A failed helper result leaves the field unchanged and reports no change.
            if (!result.Result)
            {
                return false;
            }
            setter(result.NewValue);
            return true;
        }

        /// <summary>
        /// Returns whether at least one chosen column was changed on the item; the item is edited
        /// in place.
        /// </summary>
        private static bool WordInsertItem(MSeniorGoodsWindow item, WordInsertEditModel data)
        {
            bool changed = false;
            try
            {
                // Column names are compared with names looked up from the string table. A name
                // that matches none of the branches, including any picture field, since this list
                // has none, leaves done false and is skipped.
                foreach (string column in data.Coloums)
                {
                    if (column == null)
                    {
                        continue;
                    }
                    bool done = false;
                    if (column == ResourceStrings.StringTable.GetString(178))
                        done = TryInsertWord(data, item.Title, v => item.Title = v, false);
                    else if (column == ResourceStrings.StringTable.GetString(2572))
                        done = TryInsertWord(data, item.Goods1Title, v => item.Goods1Title = v, false);
                    else if (column == ResourceStrings.StringTable.GetString(2666))
                        done = TryInsertWord(data, item.Goods2Title, v => item.Goods2Title = v, false);
                    else if (column == ResourceStrings.StringTable.GetString(2760))
                        done = TryInsertWord(data, item.Goods3Title, v => item.Goods3Title = v, false);
                    else if (column == ResourceStrings.StringTable.GetString(2854))
                        done = TryInsertWord(data, item.Goods4Title, v => item.Goods4Title = v, false);
                    else if (column == ResourceStrings.StringTable.GetString(2620))
                        done = TryInsertWord(data, item.Goods1Text, v => item.Goods1Text = v, false);
                    else if (column == ResourceStrings.StringTable.GetString(2714))
                        done = TryInsertWord(data, item.Goods2Text, v => item.Goods2Text = v, false);
                    else if (column == ResourceStrings.StringTable.GetString(2808))
                        done = TryInsertWord(data, item.Goods3Text, v => item.Goods3Text = v, false);
                    else if (column == ResourceStrings.StringTable.GetString(2902))
                        done = TryInsertWord(data, item.Goods4Text, v => item.Goods4Text = v, false);
                    else if (column == ResourceStrings.StringTable.GetString(2644))
                        done = TryInsertWord(data, item.Goods1Url, v => item.Goods1Url = v, false);
                    else if (column == ResourceStrings.StringTable.GetString(2738))
                        done = TryInsertWord(data, item.Goods2Url, v => item.Goods2Url = v, false);
                    else if (column == ResourceStrings.StringTable.GetString(2832))
                        done = TryInsertWord(data, item.Goods3Url, v => item.Goods3Url = v, false);
                    else if (column == ResourceStrings.StringTable.GetString(2926))
                        done = TryInsertWord(data, item.Goods4Url, v => item.Goods4Url = v, false);
                    else if (column == ResourceStrings.StringTable.GetString(240))
                        done = TryInsertWord(data, item.ShowUrl, v => item.ShowUrl = v, false);
                    else if (column == ResourceStrings.StringTable.GetString(258))
                        done = TryInsertWord(data, item.TargetUrl, v => item.TargetUrl = v, true);
                    // One changed column is enough to mark the whole item as changed.
                    if (done)
                    {
                        changed = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining columns but keeps changes already applied, and
                // the changed flag collected so far is still returned.
                LogContext.GetLogger().Print.Error(ex);
            }
            return changed;
        }

        /// <summary>
        /// Returns Result true only when every batch succeeded, nothing was cancelled and the
        /// transaction committed.
        /// </summary>
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
        {
            DBHelper dbHelper = new DBHelper(aKey);
            // All batches write inside this one transaction, so a failure or cancel in any batch
            // undoes every batch.
            dbHelper.BeginTransaction();
            // The backup and tree-status collectors only gather entries during the batches and are
            // committed after the database commit.
            GridIndexFactory gridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory treeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult editResult = new AdvEditResult();
            try
            {
                // A cancel before any work returns at once; the finally block still releases the
                // writer.
                if (aComm.IsCancel)
                {
                    editResult.Result = false;
                    return editResult;
                }
                // Three fixed columns from the string table come first, followed by the user's
                // chosen columns. The same list builds the update command and binds its
                // parameters, so both stay in step.
                List<string> updateColumns = new List<string>() { ResourceStrings.StringTable.GetString(122804), ResourceStrings.StringTable.GetString(142736), ResourceStrings.StringTable.GetString(142762) };
                updateColumns.AddRange(aData.Coloums);
                // One timestamp is taken for the whole operation so that every updated row gets
                // the same LastUpdateTime.
                DateTime updateTime = DateTime.Now;
                // The progress total is the number of selected UUIDs. UUIDs with no stored row are
                // never counted, so progress can end below the total.
                int taskTotalCount = aSelectedUuid.Count;
                int taskCurrentCount = 0;
                bool taskResult = true;
                // Batches run concurrently on the shared DBHelper. taskCurrentCount is shared by
                // reference and only changed through Interlocked, and any failing batch just sets
                // taskResult to false.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), batch =>
                {
                    if (!WordDeleteBatch(aComm, aData, dbHelper, gridAgent, treeStatus, updateColumns, updateTime, batch, taskTotalCount, ref taskCurrentCount))
                    {
                        taskResult = false;
                    }
                });
                // This check runs only after all batches have finished, so a single failed batch
                // rolls back the work of the others too.
                if (aComm.IsCancel || !taskResult)
                {
                    dbHelper.Rollback();
                    editResult.Result = false;
                    return editResult;
                }
                dbHelper.Commit();
                // Backup entries are committed only when requested, matching WordDeleteBatch,
                // which collects them only in that case.
                if (aData.NeedBackup)
                {
                    gridAgent.Commit();
                }
                treeStatus.Commit();
                editResult.Result = true;
                return editResult;
            }
            catch (Exception e)
            {
                // An unexpected error undoes the transaction and reports failure instead of
                // throwing.
                dbHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                editResult.Result = false;
                return editResult;
            }
            finally
            {
                // Runs on every exit path, including the early cancel and error returns.
                dbHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Null and empty values count as no change, so a row whose chosen fields are already empty
        /// is not rewritten. Any other value is replaced with an empty string, not null.
        /// </summary>
        private static bool ClearValue(string value, Action<string> setter)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            setter("");
            return true;
        }

        /// <summary>
        /// Delete counterpart of WordInsertItem. It also covers the four picture fields, which the
        /// insert list lacks.
        /// </summary>
        private static bool WordDeleteItem(MSeniorGoodsWindow item, WordDeleteEditModel data)
        {
            bool changed = false;
            try
            {
                foreach (string column in data.Coloums)
                {
                    if (column == null)
                    {
                        continue;
                    }
                    bool done = false;
                    // Same column-name matching as in insert: unknown names are ignored.
                    if (column == ResourceStrings.StringTable.GetString(178))
                        done = ClearValue(item.Title, v => item.Title = v);
                    else if (column == ResourceStrings.StringTable.GetString(240))
                        done = ClearValue(item.ShowUrl, v => item.ShowUrl = v);
                    else if (column == ResourceStrings.StringTable.GetString(258))
                        done = ClearValue(item.TargetUrl, v => item.TargetUrl = v);
                    else if (column == ResourceStrings.StringTable.GetString(2572))
                        done = ClearValue(item.Goods1Title, v => item.Goods1Title = v);
                    else if (column == ResourceStrings.StringTable.GetString(2620))
                        done = ClearValue(item.Goods1Text, v => item.Goods1Text = v);
                    else if (column == ResourceStrings.StringTable.GetString(2644))
                        done = ClearValue(item.Goods1Url, v => item.Goods1Url = v);
                    else if (column == ResourceStrings.StringTable.GetString(2598))
                        done = ClearValue(item.Goods1Pic, v => item.Goods1Pic = v);
                    else if (column == ResourceStrings.StringTable.GetString(2666))
                        done = ClearValue(item.Goods2Title, v => item.Goods2Title = v);
                    else if (column == ResourceStrings.StringTable.GetString(2714))
                        done = ClearValue(item.Goods2Text, v => item.Goods2Text = v);
                    else if (column == ResourceStrings.StringTable.GetString(2738))
                        done = ClearValue(item.Goods2Url, v => item.Goods2Url = v);
                    else if (column == ResourceStrings.StringTable.GetString(2692))
                        done = ClearValue(item.Goods2Pic, v => item.Goods2Pic = v);
                    else if (column == ResourceStrings.StringTable.GetString(2760))
                        done = ClearValue(item.Goods3Title, v => item.Goods3Title = v);
                    else if (column == ResourceStrings.StringTable.GetString(2808))
                        done = ClearValue(item.Goods3Text, v => item.Goods3Text = v);
                    else if (column == ResourceStrings.StringTable.GetString(2832))
                        done = ClearValue(item.Goods3Url, v => item.Goods3Url = v);
                    else if (column == ResourceStrings.StringTable.GetString(2786))
                        done = ClearValue(item.Goods3Pic, v => item.Goods3Pic = v);
                    else if (column == ResourceStrings.StringTable.GetString(2854))
                        done = ClearValue(item.Goods4Title, v => item.Goods4Title = v);
                    else if (column == ResourceStrings.StringTable.GetString(2902))
                        done = ClearValue(item.Goods4Text, v => item.Goods4Text = v);
                    else if (column == ResourceStrings.StringTable.GetString(2926))
                        done = ClearValue(item.Goods4Url, v => item.Goods4Url = v);
                    else if (column == ResourceStrings.StringTable.GetString(2880))
                        done = ClearValue(item.Goods4Pic, v => item.Goods4Pic = v);
                    // One cleared column marks the item for rewriting.
                    if (done)
                    {
                        changed = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // As in insert, an error keeps the fields already cleared and returns the flag
                // collected so far.
                LogContext.GetLogger().Print.Error(ex);
            }
            return changed;
        }

        /// <summary>
        /// One batch of the word delete: reads the batch's rows, clears the chosen fields of
        /// each, and writes the changed rows back with the update columns (tagged Update, with the
        /// operation's update time), recording the backup and the tree status.
        /// </summary>
        private static bool WordDeleteBatch(TaskCommand aComm, WordDeleteEditModel aData, DBHelper aDBHelper, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, List<string> aUpdateColumns, DateTime aUpdateTime, List<long> aBatch, int aTaskTotalCount, ref int aTaskCurrentCount)
        {
            try
            {
                List<MSeniorGoodsWindow> items = new List<MSeniorGoodsWindow>();
                // Reads only the rows whose UUID is in this batch, with one IN-style condition.
                List<Editor.Domain.SQL.Model.SqlWhere> wheres = new List<Editor.Domain.SQL.Model.SqlWhere> { iDal.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, aBatch) };
                using (System.Data.Common.DbCommand select = iDal.GetSelectCommand(aDBHelper.Conn, wheres, null, null))
                using (System.Data.Common.DbDataReader reader = iDal.ExecuteReader(select))
                {
                    // A null reader is treated as an empty result, so the batch then updates
                    // nothing and still returns true.
                    while (reader != null && reader.Read())
                    {
                        MSeniorGoodsWindow item = new MSeniorGoodsWindow();
                        ReaderToModel(reader, item);
                        items.Add(item);
                    }
                }
                // One update command is built per batch and reused for each changed row; its
                // parameters are rebound for every row.
                using (System.Data.Common.DbCommand update = iDal.GetUpdateCommand(aDBHelper.Conn, 0L, aUpdateColumns.ToArray()))
                {
                    foreach (MSeniorGoodsWindow item in items)
                    {
                        // A cancel stops the batch between rows and returns false, which makes
                        // WordDelete roll back.
                        if (aComm.IsCancel)
                        {
                            return false;
                        }
                        // Rows with no field actually cleared are not written, backed up or added
                        // to tree status, but still count toward progress.
                        if (WordDeleteItem(item, aData))
                        {
                            item.Tag = Editor.Domain.CommEnum.ETagType.Update;
                            item.LastUpdateTime = aUpdateTime;
                            // Binds the values of the update columns from the edited item,
                            // including the Update tag and timestamp set just above.
                            iDal.SetParameter(update, item, aUpdateColumns.ToArray());
                            // The UUID parameter selects which row the update targets.
                            iDal.SetParameter(update, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, item.UUID);
                            iDal.ExecuteNonQuery(update);
                            if (aData.NeedBackup)
                            {
                                aGridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorGoodsWindow, item.GroupUUID, item.UUID);
                            }
                            aTreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorGoodsWindow, item.GroupUUID);
                        }
                        // Progress counts processed rows across all batches. With 3 selected rows
                        // the reports are 1/3, 2/3 and 3/3, in whatever order the threads reach
                        // this line.
                        aComm.ReportValue(System.Threading.Interlocked.Increment(ref aTaskCurrentCount), aTaskTotalCount);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any error fails only this batch; WordDelete sees false and rolls back the whole
                // transaction.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
    }
}

/*
 * Applies batch edits from an imported document to short-guide rows. Each checked item of the
 * short-guide update type is loaded by its index, then every non-empty cell on its source line
 * overwrites the matching field. The entity is revalidated, its validation errors are merged into
 * the JSON kept in LocalStatus, and only the touched columns are written back by UUID. The method
 * relies on state shared across the partial class: checkResult, taskCommand, dbHelper,
 * batchWorkHelper and treeEditStatusFactory. Progress is reported once per item; cancellation or
 * an exception ends the run with false.
 */
using Editor.BLL.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Batch;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Linq;
using Editor.Domain.Error;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using Editor.BLL;
using App.Logging;

namespace Editor.BLL.ImportExport.Batch
{
    public partial class BatchWorkData
    {
        /// <summary>
        /// Returns true only when every item has been processed. Each item's update runs as soon as
        /// that item is handled, so a cancel, a failed ProcessDataType or an exception partway
        /// through leaves the updates already executed for earlier items in place.
        /// </summary>
        private bool ApplyBatchEdits()
        {
            try
            {
                var type = EBatchDataType.ShortGuidesUpdate;
                foreach (BatchEditCheckItem item in checkResult.DicCheckItem[type])
                {
                    //检查是否已经取消。
                    if (taskCommand.IsCancel)
                    {
                        // Cancellation is checked before an item is touched, so the item in hand
                        // is never half-applied.
                        return false;
                    }
                    // Only LocalStatus and Tag are asked for when the row is loaded. The update
                    // below is built from _UpdateColumns alone, so fields not fetched here are not
                    // sent back.
                    SqlColumn[] webVersionColumn = { new SqlColumn { ColumnName = nameof(JW_ShortGuides.LocalStatus), TableName = JW_ShortGuides.TableName }, new SqlColumn { ColumnName = nameof(JW_ShortGuides.Tag), TableName = JW_ShortGuides.TableName } };
                    if (checkResult.SelectInfo.DataType == EDataType.ShortGuides && checkResult.SelectInfo.TypeOfAdd == AddType.NewAdd)
                    {
                        // In new-add mode a failure to process the item's group aborts the whole
                        // batch, not just this item.
                        if (!ProcessDataType(EDataType.ShortGuides, item.GroupUuid))
                        {
                            return false;
                        }
                    }
                    MShortGuides entity = BShortGuides.GetByIndex(dbHelper.Conn, item.ItemIndex, webVersionColumn);
                    var _UpdateColumns = new List<string>();
                    // item.Line indexes into the document's lines, and GetBatchLine splits that
                    // line into the cells read below.
                    var line = checkResult.SelectInfo.Document[item.Line];
                    var columns = batchWorkHelper.GetBatchLine(line);
                    int i = 0;
                    // Editable data starts at cell 3 in Select mode and at cell 5 otherwise. Each
                    // field below takes the next cell in a fixed order, so both layouts must list
                    // fields in the same sequence.
                    if (checkResult.SelectInfo.BatchType == EBatchEditSelectType.Select)
                    {
                        i = 3;
                    }
                    else
                    {
                        i = 5;
                    }
                    // A cell is applied only if it exists and is non-empty, so a blank or missing
                    // cell keeps the stored value and cannot clear it. For example, in Select mode
                    // columns[3] goes to Text11 and columns[4] goes to Url11.
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Text11)); entity.Text11 = columns[i]; }
                    i++;
                    // URL cells are passed through GetUrl before they are stored, while text and
                    // title cells are stored as given.
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Url11)); entity.Url11 = batchWorkHelper.GetUrl(columns[i]); }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Text12)); entity.Text12 = columns[i]; }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Url12)); entity.Url12 = batchWorkHelper.GetUrl(columns[i]); }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Text13)); entity.Text13 = columns[i]; }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Url13)); entity.Url13 = batchWorkHelper.GetUrl(columns[i]); }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Text14)); entity.Text14 = columns[i]; }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Url14)); entity.Url14 = batchWorkHelper.GetUrl(columns[i]); }
                    i++;
                    // Title2 takes the cell after Url14, at index start+8, so it comes before the
                    // second block of text/URL pairs. Title3 and Title4 sit in the same position
                    // relative to their blocks.
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Title2)); entity.Title2 = columns[i]; }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Text21)); entity.Text21 = columns[i]; }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Url21)); entity.Url21 = batchWorkHelper.GetUrl(columns[i]); }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Text22)); entity.Text22 = columns[i]; }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Url22)); entity.Url22 = batchWorkHelper.GetUrl(columns[i]); }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Text23)); entity.Text23 = columns[i]; }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Url23)); entity.Url23 = batchWorkHelper.GetUrl(columns[i]); }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Text24)); entity.Text24 = columns[i]; }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Url24)); entity.Url24 = batchWorkHelper.GetUrl(columns[i]); }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Title3)); entity.Title3 = columns[i]; }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Text31)); entity.Text31 = columns[i]; }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Url31)); entity.Url31 = batchWorkHelper.GetUrl(columns[i]); }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Text32)); entity.Text32 = columns[i]; }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Url32)); entity.Url32 = batchWorkHelper.GetUrl(columns[i]); }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Text33)); entity.Text33 = columns[i]; }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Url33)); entity.Url33 = batchWorkHelper.GetUrl(columns[i]); }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Text34)); entity.Text34 = columns[i]; }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Url34)); entity.Url34 = batchWorkHelper.GetUrl(columns[i]); }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Title4)); entity.Title4 = columns[i]; }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Text41)); entity.Text41 = columns[i]; }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Url41)); entity.Url41 = batchWorkHelper.GetUrl(columns[i]); }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Text42)); entity.Text42 = columns[i]; }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Url42)); entity.Url42 = batchWorkHelper.GetUrl(columns[i]); }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Text43)); entity.Text43 = columns[i]; }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Url43)); entity.Url43 = batchWorkHelper.GetUrl(columns[i]); }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Text44)); entity.Text44 = columns[i]; }
                    i++;
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Url44)); entity.Url44 = batchWorkHelper.GetUrl(columns[i]); }
                    i++;
                    // Pause is the 36th field, at start+35: index 38 in Select mode and 40
                    // otherwise. A line shorter than that simply leaves the trailing fields
                    // unchanged.
                    if (columns.Length > i && !string.IsNullOrEmpty(columns[i])) { _UpdateColumns.Add(nameof(JW_ShortGuides.Pause)); entity.Pause = batchWorkHelper.GetPause(columns[i]); }
                    // With no non-empty cell nothing is written, but progress is still reported so
                    // the progress count stays in step with the item count.
                    if (_UpdateColumns.Count == 0)
                    {
                        ReportProgress(type);
                        continue;
                    }

                    // Validation runs on the whole entity with the task key. Each returned error
                    // is turned into a column/error-code pair for LocalStatus.
                    var results = BShortGuides.ToValid(taskCommand.Key, entity);
                    List<LocalStatusModel> localStatusModels = null;
                    if (results != null && results.Count > 0)
                    {
                        localStatusModels = new List<LocalStatusModel>();
                        foreach (ValidResult result in results)
                        {
                            var model = new LocalStatusModel();
                            model.ColumnName = result.ColumnName;
                            model.ErrorCode = result.ErrorCode;
                            localStatusModels.Add(model);
                        }
                    }
                    // LocalStatus holds the errors already recorded for this row as JSON; the
                    // result may be null when none are stored.
                    var _div = JsonHelper.Deserialize<List<LocalStatusModel>>(entity.LocalStatus);
                    // When new errors exist, old errors for the columns updated now are replaced
                    // by them, while errors on other columns are kept. For example, stored errors
                    // on Url11 and Text21, plus an edit to Url11 that raises no error, leave only
                    // the Text21 error.
                    if (localStatusModels != null && localStatusModels.Count > 0)
                    {
                        //有错误
                        if (_div == null)
                        {
                            _div = new List<LocalStatusModel>();
                        }
                        else
                        {
                            //将原有本次更新列的错误清除。
                            _div.RemoveAll(x => _UpdateColumns.Contains(x.ColumnName));
                        }
                        _div.AddRange(localStatusModels);
                    }
                    else if (_div != null)
                    {
                        //没有错误，将原有本次更新列的错误清除。
                        _div.RemoveAll(x => _UpdateColumns.Contains(x.ColumnName));
                    }

                    // An empty error list is stored as an empty string rather than as a serialized
                    // empty array.
                    if (_div == null || _div.Count == 0)
                    {
                        entity.LocalStatus = "";
                    }
                    else
                    {
                        entity.LocalStatus = JsonHelper.SerializeObject(_div);
                    }
                    // LocalStatus is written on every update, even when its contents did not
                    // change.
                    _UpdateColumns.Add(nameof(JW_ShortGuides.LocalStatus));
                    // Only a Default tag is promoted to Update; any other tag value is left as it
                    // is and is not written.
                    if (entity.Tag == ETagType.Default)
                    {
                        entity.Tag = ETagType.Update;
                        _UpdateColumns.Add(nameof(JW_ShortGuides.Tag));
                    }
                    // The timestamp uses local time and is added to the written columns on every
                    // update.
                    entity.LastUpdateTime = DateTime.Now;
                    _UpdateColumns.Add(nameof(JW_ShortGuides.LastUpdateTime));
                    //更新
                    var wheres = new List<SqlWhere>();
                    // The row is matched on UUID using the same ItemIndex that loaded the entity,
                    // so load and update target the same row.
                    var where = DalFactory.EditorDB.ShortGuides.GetWhereEqual(ESqlConnectionSign.None, nameof(JW_ShortGuides.UUID), item.ItemIndex);
                    wheres.Add(where);
                    var cmd = DalFactory.EditorDB.ShortGuides.GetUpdateCommand(dbHelper.Conn, wheres, _UpdateColumns.ToArray());
                    // The UUID parameter for the WHERE clause is set first, then one parameter per
                    // updated column is taken from the entity.
                    DalFactory.EditorDB.ShortGuides.SetParameter(cmd, nameof(JW_ShortGuides.UUID), item.ItemIndex);
                    DalFactory.EditorDB.ShortGuides.SetParameter(cmd, entity, _UpdateColumns.ToArray());
                    DalFactory.EditorDB.ShortGuides.ExecuteNonQuery(cmd);

                    // When IgnoreTagCheck is 0, a second command built by GetDefaultTagCommand
                    // runs for the same UUID after the main update.
                    if (EditorConfig.IgnoreTagCheck == 0)
                    {
                        var tagCmd = DalFactory.EditorDB.ShortGuides.GetDefaultTagCommand(dbHelper.Conn, 0L);
                        DalFactory.EditorDB.ShortGuides.SetParameter(tagCmd, nameof(JW_ShortGuides.UUID), item.ItemIndex);
                        DalFactory.EditorDB.ShortGuides.ExecuteNonQuery(tagCmd);
                    }
                    // The tree edit status is recorded for the item's group only when the batch is
                    // not in new-add mode.
                    if (checkResult.SelectInfo.TypeOfAdd != AddType.NewAdd)
                    {
                        //通知ide，节点数据修改。
                        treeEditStatusFactory.Add(EDataType.ShortGuides, item.GroupUuid);
                    }
                    // Progress is reported once per item that completes, the same as on the skip
                    // path above.
                    ReportProgress(type);
                }
                return true;
            }
            catch (Exception exp)
            {
                // Any exception is logged with message 92324 from the string table and ends the
                // run with false.
                LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(92324), exp);
                return false;
            }
        }
    }
}

/*
 * Applies a batch "guides update" to the database, one checked item at a time. For each item the
 * method loads the existing guide row and reads the matching line of the batch document. It splits
 * that line into cells and copies each non-empty cell into a fixed, position-based guide field. It
 * then validates the edited guide and merges the errors into the JSON LocalStatus column. Finally
 * it writes only the changed columns back by UUID, runs the optional tag command and reports
 * progress. It returns false on cancellation, on a failed ProcessDataType step or on any
 * exception, and true once all items are done.
 */
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Batch;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using App.Logging;
using log4net.Core;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data.Common;
using Editor.Domain.Config;

namespace Editor.BLL.ImportExport.Batch
{
    public partial class BatchWorkData
    {
        /// <summary>
        /// 指南
        /// </summary>
        bool ProcessItems()
        {
            // Any exception thrown while processing an item is logged in the catch block and turns
            // into a false result. This method does not roll back items that were already written
            // in earlier iterations.
            try
            {
                // Key used to pick this batch type's items out of checkResult.DicCheckItem and to
                // tag every ReportProgress call for this run.
                EBatchDataType eDataType = EBatchDataType.GuidesUpdate;

                // Items are handled strictly in list order. Each item is fully written before the
                // next one is read, so a failure part-way leaves earlier items committed as far as
                // this method is concerned.
                for (int iCheck = 0; iCheck < checkResult.DicCheckItem[eDataType].Count; iCheck++)
                {
                    BatchEditCheckItem itemCheck = checkResult.DicCheckItem[eDataType][iCheck];
                    // Cancellation is checked at the start of each item, before any read or write
                    // for it. Returning false here stops the batch without reporting progress for
                    // the remaining items.
                    if (taskCommand.IsCancel)
                    {
                        return false;
                    }

                    // Column list handed to GetByIndex. LocalStatus and Tag are the stored fields
                    // this method later reads back from the returned object: LocalStatus for
                    // merging validation errors and Tag for deciding whether to mark the row as
                    // updated.
                    SqlColumn[] scolumns = new SqlColumn[2] {
                        new SqlColumn{ ColumnName=nameof(JW_Guides.LocalStatus),TableName=JW_Guides.TableName},
                        new SqlColumn{ ColumnName=nameof(JW_Guides.Tag),TableName=JW_Guides.TableName}
                    };
                    // This step applies only when the selection is a new add of Guides.
                    // ProcessDataType runs for every item with that item's group UUID. A false
                    // result aborts the whole batch before the guide is loaded.
                    if (checkResult.SelectInfo.DataType == EDataType.Guides && checkResult.SelectInfo.TypeOfAdd == AddType.NewAdd && !ProcessDataType(EDataType.Guides, itemCheck.GroupUuid))
                    {
                        return false;
                    }
                    //根据指南Item取出数据
                    Editor.Domain.EditorDB.MGuides guides = BGuides.GetByIndex(dbHelper.Conn, itemCheck.ItemIndex,scolumns);

                    // Collects the names of the columns this item actually changes. The same list
                    // later becomes both the UPDATE column set and the parameter list. Because of
                    // that, a column left out of it is never written, even if its property was
                    // changed on the object.
                    var updateColumns = new List<string>();
                    //更新的数据
                    string strDes = checkResult.SelectInfo.Document[itemCheck.Line];
                    //获取一条数据的行
                    var lines = batchWorkHelper.GetBatchLine(strDes);
                    // Start position of the first data cell (Text11) within the split line. The
                    // cells before it are skipped because they hold row-identifying data rather
                    // than guide field values.
                    var index = 0;

                    // In Select mode the data starts at cell 3; in every other batch type it
                    // starts at cell 5. For example, Text11 comes from cell 3 or cell 5, and Url11
                    // from cell 4 or cell 6.
                    if (checkResult.SelectInfo.BatchType == EBatchEditSelectType.Select)
                    {
                        index = 3;
                    }
                    else
                    {
                        index = 0 + 5;
                    }
                    // Each field follows the same two guards. A row shorter than the position
                    // leaves the field and all later fields untouched, and an empty cell means
                    // "keep the stored value". Only non-empty cells overwrite a field and add its
                    // column name to updateColumns.
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Text11));
                            guides.Text11 = lines[index];
                        }

                    }
                    // The index advances whether or not the previous cell was used, so every field
                    // stays tied to a fixed column position. An empty cell therefore never shifts
                    // later values into the wrong field.
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Url11));
                            // URL cells are passed through batchWorkHelper.GetUrl before
                            // assignment, while text cells are stored exactly as read from the
                            // line.
                            guides.Url11 = batchWorkHelper.GetUrl(lines[index]);
                        }
                    }
                    // Fields alternate text then URL, so TextN sits at start + 2(N-1) and UrlN at
                    // start + 2(N-1) + 1. For example, Text12 is cell 5 and Url12 is cell 6 in
                    // Select mode.
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Text12));
                            guides.Text12 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Url12));
                            guides.Url12 = batchWorkHelper.GetUrl(lines[index]);
                        }
                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Text13));
                            guides.Text13 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Url13));
                            guides.Url13 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Text14));
                            guides.Text14 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Url14));
                            guides.Url14 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Text15));
                            guides.Text15 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Url15));
                            guides.Url15 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Text16));
                            guides.Text16 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Url16));
                            guides.Url16 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Text17));
                            guides.Text17 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Url17));
                            guides.Url17 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Text18));
                            guides.Text18 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Url18));
                            guides.Url18 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Text19));
                            guides.Text19 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Url19));
                            guides.Url19 = batchWorkHelper.GetUrl(lines[index]);
                        }
                    }
                    // Text110 and Url110 close the first group at start + 18 and start + 19, which
                    // is cells 21 and 22 in Select mode.
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Text110));
                            guides.Text110 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Url110));
                            guides.Url110 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    // Title2 follows directly after the first group at start + 20. That is cell 23
                    // in Select mode or cell 25 otherwise.
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Title2));
                            guides.Title2 = lines[index];
                        }

                    }
                    // The second group begins at start + 21 and repeats the text/URL pairing.
                    // Text21 is cell 24 in Select mode, and Url210 ends at start + 40, which is
                    // cell 43.
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Text21));
                            guides.Text21 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Url21));
                            guides.Url21 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Text22));
                            guides.Text22 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Url22));
                            guides.Url22 = batchWorkHelper.GetUrl(lines[index]);
                        }
                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Text23));
                            guides.Text23 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Url23));
                            guides.Url23 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Text24));
                            guides.Text24 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Url24));
                            guides.Url24 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Text25));
                            guides.Text25 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Url25));
                            guides.Url25 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Text26));
                            guides.Text26 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Url26));
                            guides.Url26 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Text27));
                            guides.Text27 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Url27));
                            guides.Url27 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Text28));
                            guides.Text28 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Url28));
                            guides.Url28 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Text29));
                            guides.Text29 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Url29));
                            guides.Url29 = batchWorkHelper.GetUrl(lines[index]);
                        }
                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Text210));
                            guides.Text210 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Url210));
                            guides.Url210 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    // Title3 sits at start + 41, which is cell 44 in Select mode or cell 46
                    // otherwise.
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Title3));
                            guides.Title3 = lines[index];
                        }

                    }
                    // The third group runs from start + 42 (Text31) to start + 61 (Url310), which
                    // is cells 45 to 64 in Select mode.
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Text31));
                            guides.Text31 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Url31));
                            guides.Url31 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Text32));
                            guides.Text32 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Url32));
                            guides.Url32 = batchWorkHelper.GetUrl(lines[index]);
                        }
                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {

                            updateColumns.Add(nameof(JW_Guides.Text33));
                            guides.Text33 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Url33));
                            guides.Url33 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Text34));
                            guides.Text34 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Url34));
                            guides.Url34 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Text35));
                            guides.Text35 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Url35));
                            guides.Url35 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Text36));
                            guides.Text36 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Url36));
                            guides.Url36 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Text37));
                            guides.Text37 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Url37));
                            guides.Url37 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Text38));
                            guides.Text38 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Url38));
                            guides.Url38 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Text39));
                            guides.Text39 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Url39));
                            guides.Url39 = batchWorkHelper.GetUrl(lines[index]);
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Text310));
                            guides.Text310 = lines[index];
                        }

                    }
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Url310));
                            guides.Url310 = batchWorkHelper.GetUrl(lines[index]);
                        }
                    }
                    // Pause is the last cell read, at start + 62: cell 65 in Select mode or cell
                    // 67 otherwise. It is converted by batchWorkHelper.GetPause, and any cells
                    // beyond it are ignored.
                    index++;
                    if (lines.Length > index)
                    {
                        if (!string.IsNullOrEmpty(lines[index]))
                        {
                            updateColumns.Add(nameof(JW_Guides.Pause));
                            guides.Pause = batchWorkHelper.GetPause(lines[index]);
                        }
                    }

                    // When no cell held a value, nothing is written for this item. LocalStatus,
                    // Tag and LastUpdateTime keep their stored values, yet the item is still
                    // counted as progress.
                    if (updateColumns.Count == 0)
                    {
                        ReportProgress(eDataType);
                        continue;
                    }


                    // Validates the edited guide in memory under the task key before anything is
                    // saved. Each reported problem is then copied into a LocalStatusModel that
                    // keeps only the column name and the error code.
                    var listResults = EditorDB.BGuides.ToValid(taskCommand.Key, guides);
                    List<LocalStatusModel> localStatusModels = null;
                    // A null or empty validation result leaves localStatusModels null, which the
                    // merge below treats as "no new errors".
                    if (listResults!=null&&listResults.Count > 0)
                    {
                        localStatusModels = new List<LocalStatusModel>();

                        foreach (var item in listResults)
                        {
                            LocalStatusModel localStatusModel = new LocalStatusModel();
                            localStatusModel.ColumnName = item.ColumnName;
                            localStatusModel.ErrorCode = item.ErrorCode;
                            localStatusModels.Add(localStatusModel);
                        }


                    }

                    // Stored per-column errors from earlier edits are loaded from the LocalStatus
                    // JSON so they can be merged with the new ones.
                    var listlocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(guides.LocalStatus);

                    // Merge rule: stored errors for columns changed in this pass are dropped and
                    // the fresh errors are appended. Errors for untouched columns survive. For
                    // example, stored {Text11, Url12} with changed {Text11, Url11} and a new Url11
                    // error gives {Url12, Url11}.
                    if (localStatusModels != null && localStatusModels.Count > 0)
                    {
                        if (listlocalStatus == null)
                        {
                            listlocalStatus = new List<LocalStatusModel>();
                        }
                        else
                        {

                            // Removal is keyed by column name against updateColumns. At this point
                            // that list holds only the data columns assigned above, before
                            // LocalStatus, Tag and LastUpdateTime are appended.
                            listlocalStatus.RemoveAll((LocalStatusModel p) =>
                            {
                                return updateColumns.Contains(p.ColumnName);
                            });
                        }
                        listlocalStatus.AddRange(localStatusModels);
                    }
                    else if (listlocalStatus != null)
                    {

                        // With no new errors, stored errors for the changed columns are still
                        // cleared, because those values were just replaced.
                        listlocalStatus.RemoveAll((LocalStatusModel p) =>
                        {
                            return updateColumns.Contains(p.ColumnName);
                        });
                    }
                    // An empty merged list is stored as an empty string rather than serialized, so
                    // a clean guide carries no JSON in LocalStatus.
                    if (listlocalStatus == null || listlocalStatus.Count == 0)
                    {

                        guides.LocalStatus = "";
                    }
                    else
                    {

                        guides.LocalStatus = JsonHelper.SerializeObject(listlocalStatus);
                    }
                    // LocalStatus is written for every item that reaches this point, even when its
                    // content did not change.
                    updateColumns.Add(nameof(JW_Guides.LocalStatus));
                    // Only a row still in the Default tag is promoted to Update. Rows already
                    // carrying any other tag keep it, and the Tag column is written only when it
                    // changed.
                    if (guides.Tag == ETagType.Default)
                    {
                        guides.Tag = ETagType.Update;
                        updateColumns.Add(nameof(JW_Guides.Tag));
                    }
                    // The local wall-clock time is stamped on the row and added as the last column
                    // to write.
                    guides.LastUpdateTime = DateTime.Now;
                    updateColumns.Add(nameof(JW_Guides.LastUpdateTime));
                    
                    //更新
                    var listWhere = new List<SqlWhere>();
                    // The item's ItemIndex is used as the UUID key, the same value that was used
                    // to load the guide. The update therefore targets exactly the row read above.
                    var sWhere = DalFactory.EditorDB.Guides.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_Guides.UUID), itemCheck.ItemIndex);
                    listWhere.Add(sWhere);
                    //更新字段
                    var sCommand = DalFactory.EditorDB.Guides.GetUpdateCommand(dbHelper.Conn, listWhere, updateColumns.ToArray());
                    // The UUID parameter for the WHERE clause is bound first. The field values are
                    // then bound from the guide object using the same updateColumns array that
                    // built the command, so columns and parameters line up.
                    DalFactory.EditorDB.Guides.SetParameter(sCommand, nameof(JW_Guides.UUID), itemCheck.ItemIndex);
                    //设置更新的值
                    DalFactory.EditorDB.Guides.SetParameter(sCommand, guides, updateColumns.ToArray());
                    //更新数据
                    DalFactory.EditorDB.Guides.ExecuteNonQuery(sCommand);
                    //更新Tag
                    if (EditorConfig.IgnoreTagCheck==0)
                    {
                        // When IgnoreTagCheck is 0, a second command from GetDefaultTagCommand
                        // with argument 0 is run for the same UUID after the main update. Any
                        // other configured value skips it.
                        var defaultCommand = DalFactory.EditorDB.Guides.GetDefaultTagCommand(dbHelper.Conn, 0);
                        DalFactory.EditorDB.Guides.SetParameter(defaultCommand, nameof(JW_Guides.UUID), itemCheck.ItemIndex);
                        DalFactory.EditorDB.Guides.ExecuteNonQuery(defaultCommand);
                    }
                    // Tree edit status is recorded only for selections that are not new adds;
                    // new-add selections went through ProcessDataType earlier instead.
                    if (checkResult.SelectInfo.TypeOfAdd != AddType.NewAdd)
                    {
                        treeEditStatusFactory.Add(EDataType.Guides, itemCheck.GroupUuid);
                    }
                    // Progress is reported once per item that was written, matching the report
                    // made for skipped items above.
                    ReportProgress(eDataType);
                }

                // Reached only after every checked item was processed without cancellation or
                // failure.
                return true;
            }
            catch (Exception es)
            {

                // Full exception details are logged under the "DataSetGuides" tag. The caller sees
                // only false and cannot tell which item failed.
                LogContext.GetLogger().Print.Error("DataSetGuides", es);
                return false;
            }
        }
    }
}

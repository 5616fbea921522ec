/*
 * Applies a batch "links update" to existing link rows, one checked item at a time. For each item
 * it reads the item's source line from the selected document, splits it into fields and copies
 * every non-empty field onto the matching link column. It then validates the link, merges the
 * validation errors into the row's LocalStatus JSON, and writes only the touched columns with a
 * parameterized update keyed by the item's ItemIndex. The loop shares the partial class's
 * checkResult, taskCommand, dbHelper, batchWorkHelper and treeEditStatusFactory with the rest of
 * BatchWorkData. Progress is reported once per finished item, and the import stops with false on
 * cancellation, on a failed ProcessDataType call or on any exception.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Batch;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace Editor.BLL.ImportExport.Batch
{
    public partial class BatchWorkData
    {
        /// <summary>
        /// Returns true only when every LinksUpdate item has been handled. It returns false as soon
        /// as the task is cancelled, ProcessDataType fails or an exception is thrown, and the
        /// remaining items are then left unprocessed.
        /// </summary>
        private bool ImportBatchLinks()
        {
            try
            {
                // The same enum value selects the items to process and labels every ReportProgress
                // call, so progress counts line up with the item list.
                EBatchDataType dt = EBatchDataType.LinksUpdate;
                // Each check item supplies Line, the index into the selected document; ItemIndex,
                // the key of the link row to update; and GroupUuid, which is used for
                // ProcessDataType and for the tree edit status.
                foreach (var item in checkResult.DicCheckItem[dt])
                {
                    // Cancellation is checked before each item, so the item in progress always
                    // finishes. This method does not roll back rows written in earlier iterations.
                    if (taskCommand.IsCancel)
                    {
                        return false;
                    }
                    // Only LocalStatus and Tag are requested from the stored row, because they are
                    // the only stored values this method reads back: LocalStatus for merging
                    // errors and Tag for the Default check. Every other column it writes comes
                    // from the batch line.
                    SqlColumn[] columns = new SqlColumn[]
                        {
                            new SqlColumn{ ColumnName=nameof(MLinks.LocalStatus),TableName= JW_Links.TableName},
                            new SqlColumn{ ColumnName=nameof(MLinks.Tag),TableName= JW_Links.TableName}
                        };

                    // This call is made only when a links selection is being added as new, and it
                    // is repeated for each item with that item's group. A false result aborts the
                    // whole import, not just this item.
                    if (checkResult.SelectInfo.DataType == EDataType.Links && checkResult.SelectInfo.TypeOfAdd == AddType.NewAdd && !ProcessDataType(EDataType.Links, item.GroupUuid))
                    {
                        return false;
                    }

                    MLinks linkModel = BLinks.GetByIndex(dbHelper.Conn, item.ItemIndex, columns);
                    // _UpdateColumns is the single list of columns to write. The same list drives
                    // the UPDATE statement, the parameter binding and the removal of stale
                    // LocalStatus entries, so a name must be added exactly when its model property
                    // is assigned.
                    BatchUpdateColumns baseInfo = new BatchUpdateColumns();
                    baseInfo._UpdateColumns = new List<string>();
                    // The raw line is re-read from the document rather than kept from the check
                    // phase, so Document must still hold the lines that the item's Line index
                    // refers to.
                    string lineStr = checkResult.SelectInfo.Document[item.Line];
                    string[] lineArr = batchWorkHelper.GetBatchLine(lineStr);
                    int tempIndex = 0;
                    // The link fields start after a fixed set of leading columns: three in Select
                    // mode and five otherwise. With Select, Text1 is read from field 3; in any
                    // other mode it is read from field 5.
                    if (checkResult.SelectInfo.BatchType == EBatchEditSelectType.Select)
                    {
                        tempIndex = 3;
                    }
                    else
                    {
                        tempIndex = 5;
                    }

                    // Every field below is guarded the same way. A line shorter than the index
                    // skips that field and all later ones, and an empty field leaves the stored
                    // value unchanged, so the batch format cannot clear a column.
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //标题1
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Text1));
                            linkModel.Text1 = lineArr[tempIndex];
                        }
                    }
                    // tempIndex only ever moves forward by one, so the order of these blocks
                    // defines the column layout of a batch line, and reordering them would shift
                    // every later field.
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //网址1
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Url1));
                            // URL fields are passed through batchWorkHelper.GetUrl before they are
                            // stored, whereas the text and Dece fields are stored as they appear
                            // in the line.
                            linkModel.Url1 = batchWorkHelper.GetUrl(lineArr[tempIndex]);
                        }
                    }
                    tempIndex++;
                    // From group 2 onward, fields come in triples of Dece, Text and Url. Url n is
                    // read at start + 3n - 2, so in Select mode Url3 is read at 3 + 7 = 10.
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //描述2
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Dece2));
                            linkModel.Dece2 = lineArr[tempIndex];
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //标题2
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Text2));
                            linkModel.Text2 = lineArr[tempIndex];
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //网址2
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Url2));
                            linkModel.Url2 = batchWorkHelper.GetUrl(lineArr[tempIndex]);
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //描述3
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Dece3));
                            linkModel.Dece3 = lineArr[tempIndex];
                        }
                    }
                    // With groups 1 to 10 this gives 2 + 9 × 3 = 29 link fields, at offsets start
                    // + 0 through start + 28.
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //标题3
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Text3));
                            linkModel.Text3 = lineArr[tempIndex];
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //网址3
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Url3));
                            linkModel.Url3 = batchWorkHelper.GetUrl(lineArr[tempIndex]);
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //描述4
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Dece4));
                            linkModel.Dece4 = lineArr[tempIndex];
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //标题4
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Text4));
                            linkModel.Text4 = lineArr[tempIndex];
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //网址4
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Url4));
                            linkModel.Url4 = batchWorkHelper.GetUrl(lineArr[tempIndex]);
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //描述5
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Dece5));
                            linkModel.Dece5 = lineArr[tempIndex];
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //标题5
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Text5));
                            linkModel.Text5 = lineArr[tempIndex];
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //网址5
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Url5));
                            linkModel.Url5 = batchWorkHelper.GetUrl(lineArr[tempIndex]);
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //描述6
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Dece6));
                            linkModel.Dece6 = lineArr[tempIndex];
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //标题6
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Text6));
                            linkModel.Text6 = lineArr[tempIndex];
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //网址6
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Url6));
                            linkModel.Url6 = batchWorkHelper.GetUrl(lineArr[tempIndex]);
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //描述7
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Dece7));
                            linkModel.Dece7 = lineArr[tempIndex];
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //标题7
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Text7));
                            linkModel.Text7 = lineArr[tempIndex];
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //网址7
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Url7));
                            linkModel.Url7 = batchWorkHelper.GetUrl(lineArr[tempIndex]);
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //描述8
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Dece8));
                            linkModel.Dece8 = lineArr[tempIndex];
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //标题8
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Text8));
                            linkModel.Text8 = lineArr[tempIndex];
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //网址8
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Url8));
                            linkModel.Url8 = batchWorkHelper.GetUrl(lineArr[tempIndex]);
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //描述9
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Dece9));
                            linkModel.Dece9 = lineArr[tempIndex];
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //标题9
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Text9));
                            linkModel.Text9 = lineArr[tempIndex];
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //网址9
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Url9));
                            linkModel.Url9 = batchWorkHelper.GetUrl(lineArr[tempIndex]);
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //描述10
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Dece10));
                            linkModel.Dece10 = lineArr[tempIndex];
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //标题10
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Text10));
                            linkModel.Text10 = lineArr[tempIndex];
                        }
                    }
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //网址10
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Url10));
                            linkModel.Url10 = batchWorkHelper.GetUrl(lineArr[tempIndex]);
                        }
                    }
                    // Pause is the last field, at start + 29: index 32 in Select mode and 34
                    // otherwise. Fields after it are ignored.
                    tempIndex++;
                    if (lineArr.Length > tempIndex)
                    {
                        if (!string.IsNullOrEmpty(lineArr[tempIndex]))
                        {
                            //暂停
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Pause));
                            // The pause cell is converted by batchWorkHelper.GetPause instead of
                            // being assigned as text.
                            linkModel.Pause = batchWorkHelper.GetPause(lineArr[tempIndex]);
                        }
                    }

                    // A line with no usable field causes no database write at all, not even
                    // LastUpdateTime or Tag, but it still counts toward progress.
                    if (baseInfo._UpdateColumns.Count == 0)
                    {
                        ReportProgress(dt);
                        continue;
                    }
                    else
                    {
                        // Validation runs on the model after the batch values are assigned. Each
                        // error is reduced to its ColumnName and ErrorCode, the shape kept in
                        // LocalStatus.
                        List<Editor.Domain.Error.ValidResult> vResult = BLinks.ToValid(taskCommand.Key, linkModel);
                        List<LocalStatusModel> vModelResult = null;
                        if (vResult != null && vResult.Count > 0)
                        {
                            vModelResult = new List<LocalStatusModel>();
                            foreach (var vr in vResult)
                            {
                                LocalStatusModel model = new LocalStatusModel();
                                model.ColumnName = vr.ColumnName;
                                model.ErrorCode = vr.ErrorCode;
                                vModelResult.Add(model);
                            }
                        }
                        // The row's current error list is loaded from the JSON in LocalStatus,
                        // which the code treats as possibly absent by checking for null.
                        var lsResult = JsonHelper.Deserialize<List<LocalStatusModel>>(linkModel.LocalStatus);
                        // Merge rule: entries for columns touched by this line are replaced by the
                        // fresh results, and entries for other columns are kept. For example,
                        // stored [Url1, Text2] plus an update of Url1 that now passes gives
                        // [Text2]; the same update failing on Url1 gives [Text2, Url1].
                        if (vModelResult != null && vModelResult.Count > 0)
                        {
                            if (lsResult == null)
                            {
                                // With no stored list there is nothing stale to remove, so the new
                                // errors become the whole list.
                                lsResult = new List<LocalStatusModel>();
                            }
                            else
                            {
                                lsResult.RemoveAll(x => baseInfo._UpdateColumns.Contains(x.ColumnName));
                            }
                            lsResult.AddRange(vModelResult);
                        }
                        else if (lsResult != null)
                        {
                            // No new errors means the touched columns are now valid, so only their
                            // old entries are dropped.
                            lsResult.RemoveAll(x => baseInfo._UpdateColumns.Contains(x.ColumnName));

                        }

                        // An empty result is stored as an empty string rather than as an empty
                        // JSON array.
                        if (lsResult == null || lsResult.Count == 0)
                        {
                            linkModel.LocalStatus = "";
                        }
                        else
                        {
                            linkModel.LocalStatus = JsonHelper.SerializeObject(lsResult);
                        }
                        // LocalStatus is added after the merge has finished, so it is written on
                        // every update even though no batch field maps to it.
                        baseInfo._UpdateColumns.Add(nameof(linkModel.LocalStatus));

                        // Only a Default tag is switched to Update. Any other tag is kept and its
                        // column is not written.
                        if (linkModel.Tag == ETagType.Default)
                        {
                            linkModel.Tag = ETagType.Update;
                            baseInfo._UpdateColumns.Add(nameof(linkModel.Tag));
                        }

                        // The timestamp uses local time and is written on every non-empty update.
                        linkModel.LastUpdateTime = DateTime.Now;
                        baseInfo._UpdateColumns.Add(nameof(linkModel.LastUpdateTime));

                        List<SqlWhere> linkWheres = new List<SqlWhere>();
                        // The WHERE clause matches the UUID column against item.ItemIndex, the
                        // same value that was used to load the row.
                        SqlWhere linkWhere = DalFactory.EditorDB.Links.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_Links.UUID), item.ItemIndex);
                        linkWheres.Add(linkWhere);
                        DbCommand linkCommand = DalFactory.EditorDB.Links.GetUpdateCommand(dbHelper.Conn, linkWheres, baseInfo._UpdateColumns.ToArray());
                        // UUID is bound separately because it appears only in the WHERE clause and
                        // is never in _UpdateColumns.
                        DalFactory.EditorDB.Links.SetParameter(linkCommand, nameof(JW_Links.UUID), item.ItemIndex);
                        //赋值部分
                        DalFactory.EditorDB.Links.SetParameter(linkCommand, linkModel, baseInfo._UpdateColumns.ToArray());
                        //执行
                        DalFactory.EditorDB.Links.ExecuteNonQuery(linkCommand);

                        // The extra tag command runs only while IgnoreTagCheck is 0, and always
                        // after the row update, so it sees the values just written.
                        if (EditorConfig.IgnoreTagCheck == 0)
                        {
                            // This command is keyed by item.ItemIndex, the same key as the update.
                            DbCommand tagCommand = DalFactory.EditorDB.Links.GetDefaultTagCommand(dbHelper.Conn, 0);
                            DalFactory.EditorDB.Links.SetParameter(tagCommand, nameof(JW_Links.UUID), item.ItemIndex);
                            //执行
                            DalFactory.EditorDB.Links.ExecuteNonQuery(tagCommand);
                        }
                        // Tree edit status is recorded per group only when the selection is not
                        // being added as new. In the NewAdd case, ProcessDataType was called for
                        // the group instead.
                        if (checkResult.SelectInfo.TypeOfAdd != AddType.NewAdd)
                        {
                            treeEditStatusFactory.Add(EDataType.Links, item.GroupUuid);
                        }
                        // Progress is reported after the write and its follow-up commands, so a
                        // failure in them leaves this item uncounted.
                        ReportProgress(dt);
                    }
                }
                // Reaching this point means every item was either skipped as empty or written.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from parsing, validation, JSON or the database ends the whole
                // batch. It is logged here and reported to the caller only as false.
                LogContext.GetLogger().Print.Error($"批量修改网址出错", ex);
                return false;
            }
        }
    }
}

/*
 * Appends link records from a batch-edit document to the editor database, one row per checked item
 * of the LinksAdd kind. For each item the method resolves group and plan IDs from the check
 * result's UUID maps, splits the item's source line into fields, and fills ten
 * description/text/URL triples plus a pause value. It then validates the model, stores any errors
 * as JSON in its LocalStatus, and inserts it through the DAL insert command on the shared
 * connection. Items appended to existing data are also registered in the grid index and the tree
 * edit status, and progress is reported per item. The method returns false on cancellation, on a
 * failed data-type step or on any exception, which is logged.
 */
using System;
using System.Collections.Generic;
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.Common.Batch;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using log4net;

namespace Editor.BLL.ImportExport.Batch
{
    /// <summary>
    /// 批量编辑数据 相关处理
    /// </summary>
    public partial class BatchWorkData
    {
        /// <summary>
        /// 追加 站内链接 SQLite
        /// </summary>
        /// <returns></returns>
        private bool ImportBatchItems()
        {
            // All the work for every item runs inside this try, including the lookups and the
            // database writes, so any exception ends the import with false instead of propagating.
            // Rows already inserted for earlier items are not undone here.
            try
            {
                // Only items checked under the LinksAdd kind are processed, and the same key is
                // passed to ReportProgress so progress is counted against this kind.
                EBatchDataType tEType = EBatchDataType.LinksAdd;
                // The check result must hold an entry for LinksAdd. If this lookup throws, the
                // catch below logs it and the method returns false before any row is written.
                List<BatchEditCheckItem> blocklist2 = checkResult.DicCheckItem[tEType];//全部的修改数据
                foreach (BatchEditCheckItem block2 in blocklist2)
                {
                    // Cancellation is checked once per item, before any work on it. A cancel
                    // therefore keeps every earlier item already inserted and skips this item and
                    // all later ones.
                    if (taskCommand.IsCancel == true)
                    {
                        // Cancellation returns the same false as a failure, so a caller cannot
                        // tell the two apart by the result alone.
                        return false;
                    }
                    // For a fresh add of link data, ProcessDataType runs for each item's group
                    // before the item is built. The && chain calls it only when both earlier
                    // conditions hold.
                    if (checkResult.SelectInfo.DataType == EDataType.Links 
                        && checkResult.SelectInfo.TypeOfAdd == AddType.NewAdd
                        && this.ProcessDataType(EDataType.Links, block2.GroupUuid) == false)
                    {
                        // A false from ProcessDataType ends the whole import before this item's
                        // model is created, so nothing is inserted for it.
                        return false;
                    }
                    // SetAddDefault fills the new model first. The group, plan and UUID
                    // assignments below must come after it so that they take precedence over any
                    // values it sets for those fields.
                    MLinks newModel = new MLinks();
                    BLinks.SetAddDefault(taskCommand.Key, newModel);
                    newModel.GroupUUID = block2.GroupUuid;//所属组非主键标识						
                    // The numeric group ID is looked up by the item's group UUID in the check
                    // result's map, so the check step must have registered every group UUID an
                    // item refers to.
                    newModel.GroupID = checkResult.DicGroupUuid[block2.GroupUuid];//所属组

                    newModel.PlanUUID = block2.PlanUuid;//所属方案非主键标识
                    // The plan ID comes from the plan UUID map in the same way as the group ID
                    // above.
                    newModel.PlanID = checkResult.DicPlanUuid[block2.PlanUuid];//所属方案

                    // The item's ItemIndex becomes the record's UUID. That same value is the key
                    // later added to the grid index for appended data.
                    newModel.UUID = block2.ItemIndex;

                    // Line is an index into the selected document's lines. The raw text of that
                    // line is split into fields by the helper, and the pieces are read by position
                    // below.
                    string item = checkResult.SelectInfo.Document[block2.Line];
                    string[] arr = this.batchWorkHelper.GetBatchLine(item);
                    // The starting field depends on the selection type. A Select batch puts the
                    // first description at field 0, while any other type skips two leading fields
                    // and starts at field 2. From the start the fields run in a fixed order: ten
                    // Dece, Text, Url triples followed by one Pause field, 31 fields in all. A
                    // full Select line therefore uses indices 0 to 30, and any other line uses 2
                    // to 32.
                    int index = 0;
                    if (checkResult.SelectInfo.BatchType == EBatchEditSelectType.Select)
                    {
                        index = 0;
                    }
                    else
                    {
                        index = 2;
                    }
                    // Example for a Select line split into five fields a, b, c, d, e: Dece1 = a,
                    // Text1 = b, Url1 comes from c, Dece2 = d and Text2 = e. Every later field,
                    // from Url2 through Pause, receives an empty string.
                    string s;
                    // Each field below follows the same rule: a missing trailing field becomes an
                    // empty string, and a value starting and ending with a double quote loses its
                    // first and last character. For example "\"abc\"" becomes "abc". A lone
                    // quote, or a value with no closing quote, is kept as it is.
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        // Two quotes alone, a value of length 2, become an empty string, because
                        // Substring(1, 0) returns empty.
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        // A field past the end of the split array becomes an empty string rather
                        // than raising an index error, so short lines are accepted.
                        s = "";
                    }
                    newModel.Dece1 = s;
                    // index advances by exactly one after every field, whether or not the field
                    // existed. This keeps each property tied to its fixed position, so a short
                    // line never shifts later values into earlier properties.
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    // Text1 is stored exactly as unquoted, with no further conversion. Only the
                    // Url fields and the Pause field go through a helper.
                    newModel.Text1 = s;
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    // URL fields are not stored as read: the unquoted text passes through GetUrl.
                    // An absent field still calls GetUrl, with an empty string, rather than
                    // skipping the call.
                    newModel.Url1 = this.batchWorkHelper.GetUrl(s);
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    // The second triple starts here. Triple n occupies offsets 3(n-1), 3(n-1)+1
                    // and 3(n-1)+2 from the start index, so this one uses offsets 3, 4 and 5.
                    newModel.Dece2 = s;
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Text2 = s;
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Url2 = this.batchWorkHelper.GetUrl(s);
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    // Third triple, at offsets 6 to 8 from the start index. For a non-Select line
                    // that is fields 8 to 10.
                    newModel.Dece3 = s;
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Text3 = s;
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Url3 = this.batchWorkHelper.GetUrl(s);
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Dece4 = s;
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Text4 = s;
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Url4 = this.batchWorkHelper.GetUrl(s);
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    // Fifth triple, at offsets 12 to 14 from the start index.
                    newModel.Dece5 = s;
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Text5 = s;
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Url5 = this.batchWorkHelper.GetUrl(s);
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Dece6 = s;
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Text6 = s;
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Url6 = this.batchWorkHelper.GetUrl(s);
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Dece7 = s;
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                     {
                         s = "";
                    }
                    newModel.Text7 = s;
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Url7 = this.batchWorkHelper.GetUrl(s);
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Dece8 = s;
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Text8 = s;
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Url8 = this.batchWorkHelper.GetUrl(s);
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Dece9 = s;
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Text9 = s;
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Url9 = this.batchWorkHelper.GetUrl(s);
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    // Tenth and last triple, at offsets 27 to 29 from the start index. A Select
                    // line needs 30 fields to fill it completely.
                    newModel.Dece10 = s;
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Text10 = s;
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    newModel.Url10 = this.batchWorkHelper.GetUrl(s);
                    index++;
                    if (arr.Length > index)
                    {
                        s = arr[index];
                        if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                        {
                            int len = s.Length;
                            s = s.Substring(1, len - 2);
                        }
                    }
                    else
                    {
                        s = "";
                    }
                    // The field after the tenth URL, offset 30 from the start, is the pause value.
                    // GetPause converts its text, and it is handed an empty string when the line
                    // is too short.
                    newModel.Pause = this.batchWorkHelper.GetPause(s);
                    // UpdateRepeat and UpdateBak run on the fully filled model before validation,
                    // so both work from exactly the values about to be inserted.
                    BLinks.UpdateRepeat(newModel);//更新重复数据统计
                    BLinks.UpdateBak(newModel);//输出备份内容
                    //数据校检
                    List<ValidResult> errors = BLinks.ToValid(taskCommand.Key, newModel);
                    // Validation does not block the insert. A model with errors is still written,
                    // carrying its errors in LocalStatus.
                    List<LocalStatusModel> li = null;
                    // Each ValidResult is reduced to its column name and error code. A null or
                    // empty result list leaves li null.
                    if (errors != null && errors.Count > 0)
                    {
                        li = new List<LocalStatusModel>();
                        foreach (ValidResult vr in errors)
                        {
                            LocalStatusModel lm = new LocalStatusModel();
                            lm.ColumnName = vr.ColumnName;
                            lm.ErrorCode = vr.ErrorCode;
                            li.Add(lm);
                        }
                    }
                    // LocalStatus is an empty string when validation found nothing. Otherwise it
                    // holds a JSON array with one entry per error: for example, two errors give a
                    // two-element array of ColumnName and ErrorCode pairs.
                    if (li == null || li.Count == 0)
                    {
                        newModel.LocalStatus = "";
                    }
                    else
                    {
                        newModel.LocalStatus = JsonHelper.SerializeObject(li);
                    }
                    //插入新数据
                    var dbCommand = Editor.BLL.Factory.DalFactory.EditorDB.Links.GetInsertCommand(this.dbHelper.Conn);
                    Editor.BLL.Factory.DalFactory.EditorDB.Links.SetParameter(dbCommand, newModel);
                    Editor.BLL.Factory.DalFactory.EditorDB.Links.ExecuteNonQuery(dbCommand);
                    // For a fresh add, the grid-index and tree-status registrations are skipped.
                    // Any other add type records the new UUID under its group in the grid index
                    // and flags that group in the tree edit status.
                    if (checkResult.SelectInfo.TypeOfAdd != AddType.NewAdd)
                    {
                        //增加当前数据到网格索引
                        this.gridIndexFactory.Add(EDataType.Links, newModel.GroupUUID, newModel.UUID);
                        //设置当前组加上追加数据内容状态
                        this.treeEditStatusFactory.Add(EDataType.Links, newModel.GroupUUID);
                    }
                    // Progress is reported once per item, after its insert and any index updates,
                    // so the reported count matches the rows written so far.
                    this.ReportProgress(tEType);
                }//end foreach
                // True is returned only after every LinksAdd item has been processed. An empty
                // item list also returns true without writing anything.
                return true;
            }
            catch (Exception exp)
            {
                // The exception is logged with a message taken from the string table. The false
                // result tells the caller the import did not complete, and no rollback happens
                // here.
                LogContext.GetLogger().Print.Error(global::StringTable.StringTable.GetString(92156), exp);
                return false;
            }
        }
    }
}

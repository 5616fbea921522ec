/*
 * Turns each pending short-guide add from a batch document into a database row. For each check
 * item, the method builds a model from the item's group and plan identifiers and from the item's
 * line in the document. It reads that line's fields by position into four titled groups, each with
 * four text and URL pairs, and then a pause value. It validates the model, stores any validation
 * errors on it as JSON, and inserts it through the shared connection. Cancellation is checked
 * before each item. Any exception ends the run with a logged error and a false result.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Batch;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.BLL.Factory;
using Editor.BLL.EditorDB;
using Editor.DalInterface.Basic;
using Editor.Domain.Error;
using Editor.Domain.Common;

namespace Editor.BLL.ImportExport.Batch
{
    public partial class BatchWorkData
    {
        /// <summary>
        /// Returns true once every ShortGuidesAdd check item has been inserted. It returns false on
        /// cancellation, when ProcessDataType refuses an item, or when anything throws. Rows
        /// inserted before an early return are not removed by this method.
        /// </summary>
        private bool ImportShortGuides()
        {
            // One try block wraps the whole loop. A failed lookup, a bad line index or a database
            // error on any item therefore stops the remaining items, and the catch at the end
            // turns it into a false result.
            try
            {
                EBatchDataType eDataType = EBatchDataType.ShortGuidesAdd;
                // The check items for this data type come from the earlier check pass stored in
                // checkResult. If this lookup throws, nothing is imported and the catch logs the
                // failure.
                List<BatchEditCheckItem> lstCheckItem = this.checkResult.DicCheckItem[eDataType];
                // Items are handled in list order, and each one becomes exactly one insert.
                foreach (var item in lstCheckItem)
                {
                    // The cancel flag is read once per item, before any work on that item. An item
                    // already past this check is finished and inserted even if cancel is set
                    // meanwhile.
                    if (this.taskCommand.IsCancel)
                    {
                        return false;
                    }

                    // ProcessDataType runs only when the selection is short guides and the add
                    // type is NewAdd, because && short-circuits. It is called again for every
                    // item, even for items that share a group. A false result aborts the whole
                    // import at this item.
                    if (this.checkResult.SelectInfo.DataType == EDataType.ShortGuides && this.checkResult.SelectInfo.TypeOfAdd == AddType.NewAdd && this.ProcessDataType(EDataType.ShortGuides, item.GroupUuid) == false)
                    {
                        return false;
                    }
                    // A new model is made for each item, so no field carries over from the
                    // previous row.
                    MShortGuides model = new MShortGuides();
                    // Defaults are applied first. Every assignment after this line overrides
                    // whatever default the same property received.
                    BShortGuides.SetAddDefault(this.taskCommand.Key, model);
                    model.GroupUUID = item.GroupUuid;
                    // The group's numeric id comes from the uuid-to-id map built during checking.
                    // A uuid missing from that map makes this indexer throw, which ends the import
                    // through the catch.
                    model.GroupID = this.checkResult.DicGroupUuid[item.GroupUuid];
                    model.PlanUUID = item.PlanUuid;
                    // Same lookup for the plan: the plan uuid must have an entry in DicPlanUuid,
                    // or the import stops.
                    model.PlanID = this.checkResult.DicPlanUuid[item.PlanUuid];
                    // The row's UUID is taken directly from the item's ItemIndex.
                    model.UUID = item.ItemIndex;

                    // item.Line is an index into the selected document's lines. It picks the raw
                    // text this row is built from.
                    string line = this.checkResult.SelectInfo.Document[item.Line];
                    // The line is split into an array of fields. The quote checks below show that
                    // a field can still carry its surrounding quotes after the split.
                    string[] arrayTmp = this.batchWorkHelper.GetBatchLine(line);
                    // index is the column of the next field to read. It starts at an offset chosen
                    // by the batch type and then rises by one for each field, so the order of the
                    // assignments below fixes the column layout.
                    Int32 index = 0;
                    // With the Select batch type, fields start at column 0. Otherwise the first
                    // two columns are skipped and reading starts at column 2. For a 37-column
                    // line, Select reads columns 0 to 36. For a 39-column line, the other type
                    // reads columns 2 to 38.
                    if (this.checkResult.SelectInfo.BatchType == EBatchEditSelectType.Select)
                    {
                        index = 0;
                    }
                    else
                    {
                        index = 2;
                    }
                    // strTmp is reused for every field. Each block below sets it either from the
                    // array or to "", so no value from the previous field leaks forward.
                    string strTmp = "";
                    // The bounds check lets short lines through. Every column past the end of the
                    // array is read as an empty string instead of throwing.
                    if (index < arrayTmp.Length)
                    {
                        // The raw field at the current column, before outer quotes are removed.
                        strTmp = arrayTmp[index];
                        // When a field starts and ends with a quote, the first and last characters
                        // are both dropped. For example, "abc" in quotes becomes abc. A field that
                        // does not, such as a single " or "abc, is kept as it is, including any
                        // quotes inside it.
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        // A missing trailing column becomes "". Every later field in this row is
                        // also past the end, so all of them are empty too.
                        strTmp = "";
                    }
                    // Title1 sits at the starting column: column 0 for Select and column 2
                    // otherwise.
                    model.Title1 = strTmp;
                    // Advancing after each read keeps the fields contiguous. Adding, removing or
                    // reordering a block shifts every later column by one.
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Text11 is the first text of group 1, read one column after Title1.
                    model.Text11 = strTmp;
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // URL fields go through GetUrl after their quotes are stripped. Text and title
                    // fields are stored exactly as read.
                    model.Url11 = this.batchWorkHelper.GetUrl(strTmp);
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Each group repeats a text-then-URL pair four times after its title. A group
                    // therefore spans nine columns: one title plus eight text and URL fields.
                    model.Text12 = strTmp;
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Url12 is the fourth field of group 1, which is the starting column plus 4.
                    model.Url12 = this.batchWorkHelper.GetUrl(strTmp);
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Text13 is at the starting column plus 5.
                    model.Text13 = strTmp;
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Url13 is at the starting column plus 6.
                    model.Url13 = this.batchWorkHelper.GetUrl(strTmp);
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Text14 is at the starting column plus 7.
                    model.Text14 = strTmp;
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Url14 closes group 1 at the starting column plus 8. The next column begins
                    // group 2.
                    model.Url14 = this.batchWorkHelper.GetUrl(strTmp);
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Title2 is at the starting column plus 9: column 9 for Select and column 11
                    // otherwise.
                    model.Title2 = strTmp;
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Group 2 follows the same text-then-URL pattern as group 1, shifted by nine
                    // columns.
                    model.Text21 = strTmp;
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Url21 is at the starting column plus 11.
                    model.Url21 = this.batchWorkHelper.GetUrl(strTmp);
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    model.Text22 = strTmp;
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Url22 is at the starting column plus 13.
                    model.Url22 = this.batchWorkHelper.GetUrl(strTmp);
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    model.Text23 = strTmp;
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Url23 is at the starting column plus 15.
                    model.Url23 = this.batchWorkHelper.GetUrl(strTmp);
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    model.Text24 = strTmp;
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Url24 closes group 2 at the starting column plus 17.
                    model.Url24 = this.batchWorkHelper.GetUrl(strTmp);
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Title3 is at the starting column plus 18: column 18 for Select and column 20
                    // otherwise.
                    model.Title3 = strTmp;
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Text31 is at the starting column plus 19.
                    model.Text31 = strTmp;
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Url31 is at the starting column plus 20.
                    model.Url31 = this.batchWorkHelper.GetUrl(strTmp);
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    model.Text32 = strTmp;
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Url32 is at the starting column plus 22.
                    model.Url32 = this.batchWorkHelper.GetUrl(strTmp);
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    model.Text33 = strTmp;
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Url33 is at the starting column plus 24.
                    model.Url33 = this.batchWorkHelper.GetUrl(strTmp);
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    model.Text34 = strTmp;
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Url34 closes group 3 at the starting column plus 26.
                    model.Url34 = this.batchWorkHelper.GetUrl(strTmp);
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Title4 is at the starting column plus 27: column 27 for Select and column 29
                    // otherwise.
                    model.Title4 = strTmp;
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Text41 is at the starting column plus 28.
                    model.Text41 = strTmp;
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Url41 is at the starting column plus 29.
                    model.Url41 = this.batchWorkHelper.GetUrl(strTmp);
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    model.Text42 = strTmp;
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Url42 is at the starting column plus 31.
                    model.Url42 = this.batchWorkHelper.GetUrl(strTmp);
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    model.Text43 = strTmp;
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Url43 is at the starting column plus 33.
                    model.Url43 = this.batchWorkHelper.GetUrl(strTmp);
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    model.Text44 = strTmp;
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // Url44 closes group 4 at the starting column plus 35.
                    model.Url44 = this.batchWorkHelper.GetUrl(strTmp);
                    index = index + 1;
                    if (index < arrayTmp.Length)
                    {
                        strTmp = arrayTmp[index];
                        if (strTmp.Length >= 2 && strTmp[0] == '"' && strTmp[strTmp.Length - 1] == '"')//把外面的引号去掉
                        {
                            int length = strTmp.Length;
                            strTmp = strTmp.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        strTmp = "";
                    }
                    // The pause is the last field, at the starting column plus 36: column 36 for
                    // Select and column 38 otherwise. It is converted by GetPause rather than
                    // stored as text. Any columns after it are ignored.
                    model.Pause = this.batchWorkHelper.GetPause(strTmp);
                    // UpdateRepeat and UpdateBak run only after every field is filled, so they see
                    // the complete model. Both run before validation.
                    BShortGuides.UpdateRepeat(model);
                    BShortGuides.UpdateBak(model);
                    // Validation does not stop the insert. A row with errors is still written,
                    // with the errors recorded in LocalStatus below.
                    List<ValidResult> listResult = BShortGuides.ToValid(this.taskCommand.Key, model);

                    // lstLocal stays null when validation returns null or an empty list. That null
                    // is what leads to an empty LocalStatus.
                    List<LocalStatusModel> lstLocal = null;
                    if (listResult != null && listResult.Count > 0)
                    {
                        lstLocal = new List<LocalStatusModel>();
                        // Each validation result is reduced to its column name and error code. Two
                        // results, for example, produce a two-element list.
                        foreach (var result in listResult)
                        {
                            LocalStatusModel subModel = new LocalStatusModel();
                            subModel.ColumnName = result.ColumnName;
                            subModel.ErrorCode = result.ErrorCode;
                            lstLocal.Add(subModel);
                        }
                    }

                    // With no errors, LocalStatus is the empty string rather than an empty JSON
                    // array.
                    if (lstLocal == null || lstLocal.Count == 0)
                    {
                        model.LocalStatus = "";
                    }
                    else
                    {
                        // The error list is stored on the row as JSON, one entry per column and
                        // error code pair.
                        model.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(lstLocal);
                    }

                    //最后才增加到数据库
                    DbCommand cmdAdd = DalFactory.EditorDB.ShortGuides.GetInsertCommand(this.dbHelper.Conn);
                    // The insert command built on the shared connection is filled from the
                    // complete model, including LocalStatus. Every property it reads must
                    // therefore already be set.
                    DalFactory.EditorDB.ShortGuides.SetParameter(cmdAdd, model);
                    // The row is written immediately, one command per item. Nothing in this method
                    // groups the inserts into a single unit.
                    DalFactory.EditorDB.ShortGuides.ExecuteNonQuery(cmdAdd);
                    // Grid index and tree edit status are recorded only for add types other than
                    // NewAdd. For NewAdd, the per-item ProcessDataType call at the top of the loop
                    // is taken instead.
                    if (this.checkResult.SelectInfo.TypeOfAdd != AddType.NewAdd)
                    {
                        // The grid index is keyed by data type, group uuid and the new row's uuid,
                        // so each inserted row gets its own entry.
                        this.gridIndexFactory.Add(EDataType.ShortGuides, model.GroupUUID, model.UUID);
                        // Tree edit status is keyed only by data type and group, so rows in the
                        // same group add the same key again.
                        this.treeEditStatusFactory.Add(EDataType.ShortGuides, model.GroupUUID);
                    }
                    

                    // Progress is reported once per item, after its insert and bookkeeping. Items
                    // that end the loop early report nothing.
                    this.ReportProgress(eDataType);
                }
                // Reached only after every check item has been handled without cancellation or
                // refusal.
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged with a message taken from the string table and is not
                // rethrown. Callers see only the false result.
                App.Logging.LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(92324), ex);
                return false;
            }
        }
    }
}

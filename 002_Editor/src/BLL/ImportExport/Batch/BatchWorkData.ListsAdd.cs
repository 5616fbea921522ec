/*
 * Builds list records from batch-import input and writes them to the editor database.
 * ImportBatchItems3 walks the checked entries of the ListsAdd kind and, for NewAdd batches of
 * lists, first checks each entry's group. It then creates an MLists with default values and links
 * it to its group and plan ids. Next it reads thirty-one consecutive fields from the entry's
 * source line: six blocks of title, description, text, click title and URL, then a pause value.
 * The record goes through the repeat and backup updates and validation, its errors are stored as
 * JSON, it is inserted and progress is reported, while cancellation, a failed group check or any
 * exception makes the method return false.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.DalSQLite;
using Editor.BLL.Factory;
using Editor.Domain.Common.Batch;
using Editor.BLL.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.EditorDB;
using App.Logging;

namespace Editor.BLL.ImportExport.Batch
{
    public partial class BatchWorkData
    {
        /// <summary>
        /// 创建Lists
        /// </summary>
        /// <returns></returns>
        private bool ImportBatchItems3()
        {
            // Any exception raised inside the loop, whether by the lookups, the parsing helpers or
            // the insert, ends the whole import at the catch below. Entries inserted before that
            // point are not removed by this method.
            try
            {
                var dataType = EBatchDataType.ListsAdd;
                // Each entry here carries a group UUID, a plan UUID, the value used as the
                // record's UUID and the index of its source line in the selected document.
                var ling = checkResult.DicCheckItem[dataType];

                // Each entry yields one inserted record unless the loop stops early. An entry
                // whose line has no columns at all still gets a record, with every text field
                // empty.
                foreach (var v in ling)
                {
                    // Cancellation is checked once per entry before any work on it, so a cancel
                    // never stops an entry midway. The method then returns false, and the
                    // remaining entries get no progress report.
                    if (taskCommand.IsCancel)
                    {
                        return false;
                    }

                    // 如果知识点主题下面没有一个的情况，无法批量添加
                    if (checkResult.SelectInfo.DataType == EDataType.Lists && checkResult.SelectInfo.TypeOfAdd == AddType.NewAdd)
                    {
                        // 检查依赖是否正常
                        if (!ProcessDataType(EDataType.Lists, v.GroupUuid))
                        {
                            // A failed group check aborts the whole batch, not only this entry.
                            // Records inserted in earlier iterations are left in place.
                            return false;
                        }
                    }
                    // Each entry gets a fresh record. Any field that SetAddDefault fills is
                    // overwritten if it is one of the fields assigned from the parsed line below.
                    var m = new MLists();
                    BLists.SetAddDefault(taskCommand.Key, m);

                    m.GroupUUID = v.GroupUuid;
                    // The numeric group and plan ids are looked up by the same UUIDs stored on the
                    // record, so the record carries both forms of each parent reference.
                    m.GroupID = checkResult.DicGroupUuid[v.GroupUuid];
                    m.PlanUUID = v.PlanUuid;
                    m.PlanID = checkResult.DicPlanUuid[v.PlanUuid];
                    // The entry's ItemIndex becomes the record's UUID. The same UUID is later
                    // registered with the grid index when the add mode is not NewAdd.
                    m.UUID = v.ItemIndex;
                    var str = checkResult.SelectInfo.Document[v.Line];

                    // v.Line selects one line of the selected document, and GetBatchLine turns
                    // that raw text into the string array of columns read below.
                    var batchLine = batchWorkHelper.GetBatchLine(str);
                    var g = 0;
                    // g is the index of the first content column. For text-file input, columns 0
                    // and 1 are skipped, so Title1 comes from column 2 and the thirty-one fields
                    // span columns 2 to 32. For copied selections they span columns 0 to 30.
                    if (checkResult.SelectInfo.BatchType == EBatchEditSelectType.Select)
                    {
                        // 复制批量内容
                        g = 0;
                    }
                    else
                    {
                        // 文本文档，第一行是adda命名，设置的时候要跳过
                        g = 2;
                    }
                    // Each block below reads one column at g. A column past the end of the array
                    // yields an empty string instead of throwing, so short lines simply leave
                    // their trailing fields empty.
                    string str2;
                    // Example: a text-file line split into five columns gives Title1, Description1
                    // and Text1 from columns 2, 3 and 4. Every later field, from ClickTitle1
                    // through Pause, is read as an empty string.
                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        // A field that starts and ends with a double quote loses its first and
                        // last characters, so "abc" becomes abc, a five-character field giving a
                        // three-character value. A single " alone, or "abc without a closing
                        // quote, is kept as it is.
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num = str2.Length;
                            str2 = str2.Substring(1, num - 2);
                        }
                    }

                    m.Title1 = str2;
                    // g now points at Description1's column. Every block below ends with the same
                    // increment, so adding, removing or reordering a block shifts all later fields
                    // by one column.
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        // The same missing-column and quote-stripping rules apply to every field,
                        // so the blocks differ only in the property they fill.
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num2 = str2.Length;
                            str2 = str2.Substring(1, num2 - 2);
                        }
                    }

                    m.Description1 = str2;
                    g++;
                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num3 = str2.Length;
                            str2 = str2.Substring(1, num3 - 2);
                        }
                    }

                    m.Text1 = str2;
                    g++;
                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num4 = str2.Length;
                            str2 = str2.Substring(1, num4 - 2);
                        }
                    }

                    m.ClickTitle1 = str2;
                    g++;
                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num5 = str2.Length;
                            str2 = str2.Substring(1, num5 - 2);
                        }
                    }

                    // URL columns are not stored as read. The quote-stripped text, or the empty
                    // string for a missing column, passes through GetUrl, and its result is what
                    // gets stored.
                    m.Url1 = batchWorkHelper.GetUrl(str2);
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num6 = str2.Length;
                            str2 = str2.Substring(1, num6 - 2);
                        }
                    }

                    // The second block repeats the first block's five-column layout. Block n
                    // starts at g plus five times (n minus one), so with a text file Title2 is
                    // column 7.
                    m.Title2 = str2;
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num7 = str2.Length;
                            str2 = str2.Substring(1, num7 - 2);
                        }
                    }

                    m.Description2 = str2;
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num8 = str2.Length;
                            str2 = str2.Substring(1, num8 - 2);
                        }
                    }

                    m.Text2 = str2;
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num9 = str2.Length;
                            str2 = str2.Substring(1, num9 - 2);
                        }
                    }

                    m.ClickTitle2 = str2;
                    g++;
                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num10 = str2.Length;
                            str2 = str2.Substring(1, num10 - 2);
                        }
                    }

                    m.Url2 = batchWorkHelper.GetUrl(str2);
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num11 = str2.Length;
                            str2 = str2.Substring(1, num11 - 2);
                        }
                    }

                    // Title3 is column 12 for a text file and column 10 for a copied selection.
                    m.Title3 = str2;
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num12 = str2.Length;
                            str2 = str2.Substring(1, num12 - 2);
                        }
                    }

                    m.Description3 = str2;
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num13 = str2.Length;
                            str2 = str2.Substring(1, num13 - 2);
                        }
                    }

                    m.Text3 = str2;
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num14 = str2.Length;
                            str2 = str2.Substring(1, num14 - 2);
                        }
                    }

                    m.ClickTitle3 = str2;
                    g++;
                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num15 = str2.Length;
                            str2 = str2.Substring(1, num15 - 2);
                        }
                    }

                    // Url3 goes through the same GetUrl conversion as the other URL fields.
                    m.Url3 = batchWorkHelper.GetUrl(str2);
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num16 = str2.Length;
                            str2 = str2.Substring(1, num16 - 2);
                        }
                    }

                    m.Title4 = str2;
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num17 = str2.Length;
                            str2 = str2.Substring(1, num17 - 2);
                        }
                    }

                    m.Description4 = str2;
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num18 = str2.Length;
                            str2 = str2.Substring(1, num18 - 2);
                        }
                    }

                    m.Text4 = str2;
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num19 = str2.Length;
                            str2 = str2.Substring(1, num19 - 2);
                        }
                    }

                    m.ClickTitle4 = str2;
                    g++;
                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num20 = str2.Length;
                            str2 = str2.Substring(1, num20 - 2);
                        }
                    }

                    m.Url4 = batchWorkHelper.GetUrl(str2);
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num21 = str2.Length;
                            str2 = str2.Substring(1, num21 - 2);
                        }
                    }

                    // Title5 is column 22 for a text file and column 20 for a copied selection.
                    m.Title5 = str2;
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num22 = str2.Length;
                            str2 = str2.Substring(1, num22 - 2);
                        }
                    }

                    m.Description5 = str2;
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num23 = str2.Length;
                            str2 = str2.Substring(1, num23 - 2);
                        }
                    }

                    m.Text5 = str2;
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num24 = str2.Length;
                            str2 = str2.Substring(1, num24 - 2);
                        }
                    }
                    m.ClickTitle5 = str2;
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num25 = str2.Length;
                            str2 = str2.Substring(1, num25 - 2);
                        }
                    }

                    m.Url5 = batchWorkHelper.GetUrl(str2);
                    g++;
                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num26 = str2.Length;
                            str2 = str2.Substring(1, num26 - 2);
                        }
                    }
                    // Title6 opens the last of the six blocks. It covers columns 27 to 31 for a
                    // text file, or columns 25 to 29 for a selection.
                    m.Title6 = str2;
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num27 = str2.Length;
                            str2 = str2.Substring(1, num27 - 2);
                        }
                    }

                    m.Description6 = str2;
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num28 = str2.Length;
                            str2 = str2.Substring(1, num28 - 2);
                        }
                    }

                    m.Text6 = str2;
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num29 = str2.Length;
                            str2 = str2.Substring(1, num29 - 2);
                        }
                    }

                    m.ClickTitle6 = str2;
                    g++;

                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num30 = str2.Length;
                            str2 = str2.Substring(1, num30 - 2);
                        }
                    }

                    m.Url6 = batchWorkHelper.GetUrl(str2);
                    g++;

                    // The final column, right after Url6, holds the pause value: column 32 for a
                    // text file and 30 for a selection. Any columns beyond it are ignored.
                    if (batchLine.Length <= g)
                    {
                        str2 = "";
                    }
                    else
                    {
                        str2 = batchLine[g];
                        if (str2.Length >= 2 && str2[0] == '"' && str2[str2.Length - 1] == '"')
                        {
                            var num31 = str2.Length;
                            str2 = str2.Substring(1, num31 - 2);
                        }
                    }

                    // Like the URLs, the pause is not stored as text. The quote-stripped string,
                    // empty when the column is missing, is converted by GetPause and its result is
                    // assigned.
                    m.Pause = batchWorkHelper.GetPause(str2);

                    // 添加重复的检查
                    BLists.UpdateRepeat(m);
                    // Both update calls run after every field is filled and before validation.
                    // Whatever they set on the record is therefore in place when ToValid checks it
                    // and when the insert reads its values.
                    BLists.UpdateBak(m);


                    // 逻辑检查
                    var listErr = BLists.ToValid(taskCommand.Key, m);

                    // Validation errors do not stop the import: the record is still inserted, with
                    // each error reduced to its column name and error code. A null or empty result
                    // from ToValid leaves model null.
                    List<LocalStatusModel> model = null;
                    if (listErr != null && listErr.Count > 0)
                    {
                        model = new List<LocalStatusModel>();
                        foreach (var t in listErr)
                        {
                            var model2 = new LocalStatusModel();
                            model2.ColumnName = t.ColumnName;
                            model2.ErrorCode = t.ErrorCode;
                            model.Add(model2);
                        }
                    }

                    // A record without errors gets an empty string in LocalStatus, not an empty
                    // JSON array.
                    if (model == null || model.Count == 0)
                    {
                        m.LocalStatus = "";
                    }
                    else
                    {
                        // With errors, the whole list of column and code pairs is serialized by
                        // JsonHelper into LocalStatus, so the record stores its own validation
                        // result.
                        m.LocalStatus = JsonHelper.SerializeObject(model);
                    }

                    // A new insert command is built for each entry on the shared dbHelper
                    // connection, then bound to this record and executed. Each record is therefore
                    // written as soon as it is parsed, not at the end of the batch.
                    var insertCommand = DalFactory.EditorDB.Lists.GetInsertCommand(dbHelper.Conn);
                    DalFactory.EditorDB.Lists.SetParameter(insertCommand, m);
                    DalFactory.EditorDB.Lists.ExecuteNonQuery(insertCommand);

                    // For adds other than NewAdd, the new UUID is registered with the grid index
                    // under its group, and the group is recorded in the tree edit status. NewAdd
                    // batches skip this step and go through the per-entry group check instead.
                    if (checkResult.SelectInfo.TypeOfAdd != AddType.NewAdd)
                    {
                        gridIndexFactory.Add(EDataType.Lists, m.GroupUUID, m.UUID);
                        treeEditStatusFactory.Add(EDataType.Lists, m.GroupUUID);
                    }

                    // Progress is reported once per inserted entry, under the ListsAdd data type.
                    ReportProgress(dataType);
                }

                // Reached only when every entry was processed with no cancellation, failed group
                // check or exception.
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged with a message taken from the string table. Returning
                // false here matches the cancellation result, so a caller cannot tell the two
                // apart from the return value alone.
                LogContext.GetLogger().Print.Error(StringTable.StringTable.EncodeString(92186), ex);

                return false;
            }
        }
    }
}

/*
 * Applies batch-edit spreadsheet lines to existing list records in the editor database, one
 * checked item at a time. For each item ProcessBatchItems loads the stored record's status and
 * tag, copies every non-empty cell of the item's document line into the matching field, and writes
 * back only the fields it set plus bookkeeping columns. Before writing it re-runs validation and
 * merges the resulting errors into the record's stored JSON status, marks untouched records as
 * updated and stamps the edit time. It relies on checkResult, taskCommand, dbHelper,
 * batchWorkHelper and treeEditStatusFactory from the rest of the partial class, and reports
 * progress once for each item it finishes.
 */
using Editor.Domain.Common.Batch;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Config;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using Pro.Common;
using Editor.BLL.Factory;
using Editor.BLL.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL;
using App.Logging;

namespace Editor.BLL.ImportExport.Batch
{
    /// <summary>
    /// 资料批量编辑数据及本地保存，以及按照书目批量编辑顺序创建主题的功能
    /// </summary>
    public partial class BatchWorkData
    {
        /// <summary>
        /// 执行更新
        /// </summary>
        private bool ProcessBatchItems()
        {
            // Returns true only after every item in the ListsUpdate check list is handled; returns
            // false on cancellation, when ProcessDataType fails, or on any exception, which is
            // logged. This method itself rolls back none of the rows already updated before such a
            // stop.
            try
            {
                // Each item carries ItemIndex (the key used both to load the record and in the
                // UPDATE's UUID filter), Line (the row in SelectInfo.Document) and GroupUuid.
                var checkList = checkResult.DicCheckItem[EBatchDataType.ListsUpdate];
                foreach (var itemUpdate in checkList)
                {
                    // Cancellation is checked once per item, before any read or write for it, so a
                    // cancel never stops partway through one item's update.
                    if (taskCommand.IsCancel)
                    {
                        return false;
                    }
                    // Only LocalStatus and Tag are read from the database: LocalStatus holds the
                    // JSON error list merged further down, and Tag decides whether the record is
                    // flagged as updated. The other fields of MList get values solely from the
                    // batch line.
                    var getColumn = new SqlColumn[2]
                    {
                        new SqlColumn(){ColumnName = "LocalStatus",TableName = JW_Lists.TableName},
                        new SqlColumn(){ColumnName = "Tag",TableName = JW_Lists.TableName},
                    };
                    // For newly added list selections ProcessDataType runs for the item's group
                    // first, and a false result aborts the whole batch rather than skipping the
                    // item.
                    if (checkResult.SelectInfo.DataType == EDataType.Lists && checkResult.SelectInfo.TypeOfAdd == AddType.NewAdd)
                    {
                        //复制之类不更新，一定要获取到group的uuid才能
                        if (!ProcessDataType(EDataType.Lists, itemUpdate.GroupUuid))
                        {
                            return false;
                        }
                    }
                    var MList = BLists.GetByIndex(dbHelper.Conn, itemUpdate.ItemIndex, getColumn);
                    var updateColumns = new List<string>();
                    // Line indexes into the selected document; GetBatchLine splits that text into
                    // the cell array read below.
                    var addLine = checkResult.SelectInfo.Document[itemUpdate.Line];
                    var getLine = batchWorkHelper.GetBatchLine(addLine);
                    var index = 0;
                    // Data cells start at cell 3 for Select and 5 otherwise. The 30 data cells
                    // follow in fixed order: Description1, Text1, ClickTitle1, Url1, then Title,
                    // Description, Text, ClickTitle, Url for groups two to six, then Pause. For
                    // example in Select mode Title2 is cell 7 and Pause is cell 32, so a line
                    // needs 33 cells to update Pause.
                    if (checkResult.SelectInfo.BatchType == EBatchEditSelectType.Select)
                    {
                        index = 3;
                    }
                    else
                    {
                        index = 5;
                    }
                    //主标题文本一说明
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Description1));
                        MList.Description1 = getLine[index];
                    }
                    //主标题文本一文本
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Text1));
                        MList.Text1 = getLine[index];
                    }
                    //主标题文本一点击标题
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.ClickTitle1));
                        MList.ClickTitle1 = getLine[index];
                    }
                    //主标题文本一链接
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        // Link cells pass through GetUrl rather than being stored raw; Url2 to
                        // Url6 are handled the same way.
                        updateColumns.Add(nameof(JW_Lists.Url1));
                        MList.Url1 = batchWorkHelper.GetUrl(getLine[index]);
                    }
                    //主标题文本二题名
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Title2));
                        MList.Title2 = getLine[index];
                    }
                    //主标题文本二说明
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Description2));
                        MList.Description2 = getLine[index];
                    }
                    //主标题文本二文本
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Text2));
                        MList.Text2 = getLine[index];
                    }
                    //主标题文本二点击标题
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.ClickTitle2));
                        MList.ClickTitle2 = getLine[index];
                    }
                    //主标题文本二链接
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Url2));
                        MList.Url2 = batchWorkHelper.GetUrl(getLine[index]);
                    }
                    //主标题文本三题名
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Title3));
                        MList.Title3 = getLine[index];
                    }
                    //主标题文本三说明
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Description3));
                        MList.Description3 = getLine[index];
                    }
                    //主标题文本三文本
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Text3));
                        MList.Text3 = getLine[index];
                    }
                    //主标题文本三点击标题
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.ClickTitle3));
                        MList.ClickTitle3 = getLine[index];
                    }
                    //主标题文本三链接
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Url3));
                        MList.Url3 = batchWorkHelper.GetUrl(getLine[index]);
                    }
                    //主标题文本四题名
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Title4));
                        MList.Title4 = getLine[index];
                    }
                    //主标题文本四说明
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Description4));
                        MList.Description4 = getLine[index];
                    }
                    //主标题文本四文本
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Text4));
                        MList.Text4 = getLine[index];
                    }
                    //主标题文本四点击标题
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.ClickTitle4));
                        MList.ClickTitle4 = getLine[index];
                    }
                    //主标题文本四链接
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Url4));
                        MList.Url4 = batchWorkHelper.GetUrl(getLine[index]);
                    }
                    //主标题文本五题名
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Title5));
                        MList.Title5 = getLine[index];
                    }
                    //主标题文本五说明
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Description5));
                        MList.Description5 = getLine[index];
                    }
                    //主标题文本五文本
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Text5));
                        MList.Text5 = getLine[index];
                    }
                    //主标题文本五点击标题
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.ClickTitle5));
                        MList.ClickTitle5 = getLine[index];
                    }
                    //主标题文本五链接
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Url5));
                        MList.Url5 = batchWorkHelper.GetUrl(getLine[index]);
                    }
                    //主标题文本六题名
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Title6));
                        MList.Title6 = getLine[index];
                    }
                    //主标题文本六说明
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Description6));
                        MList.Description6 = getLine[index];
                    }
                    //主标题文本六文本
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Text6));
                        MList.Text6 = getLine[index];
                    }
                    //主标题文本六点击标题
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.ClickTitle6));
                        MList.ClickTitle6 = getLine[index];
                    }
                    //主标题文本六链接
                    index++;
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Url6));
                        MList.Url6 = batchWorkHelper.GetUrl(getLine[index]);
                    }
                    //有主标题提醒停顿标记
                    index++;
                    // The pause cell is converted by GetPause instead of being stored as text.
                    if (getLine.Length > index && !string.IsNullOrEmpty(getLine[index]))
                    {
                        updateColumns.Add(nameof(JW_Lists.Pause));
                        MList.Pause = batchWorkHelper.GetPause(getLine[index]);
                    }

                    // With nothing to write, the item still counts toward progress but skips
                    // validation, the tag change, the timestamp, the database write and the tree
                    // status.
                    if (updateColumns.Count == 0)
                    {
                        //没有修改
                        ReportProgress(EBatchDataType.ListsUpdate);
                        continue;
                    }


                    //update验重
                    var valid = BLists.ToValid(taskCommand.Key, MList);
                    List<LocalStatusModel> status = null;
                    if (valid != null && valid.Count > 0)
                    {
                        //需要更新验重
                        status = new List<LocalStatusModel>();
                        foreach (var Valid in valid)
                        {
                            var add = new LocalStatusModel();
                            add.ColumnName = Valid.ColumnName;
                            add.ErrorCode = Valid.ErrorCode;
                            status.Add(add);
                        }
                    }
                    //获取旧错误并更新
                    var oldStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(MList.LocalStatus);
                    if (status != null && status.Count > 0)
                    {
                        if (oldStatus == null)
                        {
                            oldStatus = new List<LocalStatusModel>();
                        }
                        else
                        {
                            //移除已经修改的地方
                            oldStatus.RemoveAll(item => updateColumns.Contains(item.ColumnName));
                        }
                        oldStatus.AddRange(status);
                    }
                    else if (oldStatus != null)
                    {
                        //移除已经修改的地方
                        oldStatus.RemoveAll(item => updateColumns.Contains(item.ColumnName));
                    }

                    // An empty or missing list is stored as an empty string rather than an empty
                    // JSON array, so a record whose errors are all fixed carries no status text.
                    if (oldStatus == null || oldStatus.Count == 0)
                    {
                        //原来有错但是修改完成的，存入空
                        MList.LocalStatus = "";
                    }
                    else
                    {
                        MList.LocalStatus = JsonHelper.SerializeObject(oldStatus);
                    }
                    // LocalStatus is written on every update that reaches here, even if its
                    // content is unchanged, because it may have been merged or cleared above.
                    updateColumns.Add(nameof(JW_Lists.LocalStatus));
                    //结构标记为无
                    if (MList.Tag == ETagType.Default)
                    {
                        MList.Tag = ETagType.Update;
                        updateColumns.Add(nameof(JW_Lists.Tag));
                    }
                    //修改时间
                    MList.LastUpdateTime = DateTime.Now;
                    updateColumns.Add(nameof(JW_Lists.LastUpdateTime));
                    // The row is matched by UUID equal to ItemIndex, the same value used to load
                    // it.
                    var whereList = new List<SqlWhere>();
                    var where = DalFactory.EditorDB.Lists.GetWhereEqual(ESqlConnectionSign.None, nameof(Domain.EditorDB.JW_Lists.UUID), itemUpdate.ItemIndex);
                    whereList.Add(where);
                    // updateColumns produces the SET list here and the bound values below; both
                    // calls take the same array order, so the list must not change between them.
                    var command = DalFactory.EditorDB.Lists.GetUpdateCommand(dbHelper.Conn, whereList, updateColumns.ToArray());
                    DalFactory.EditorDB.Lists.SetParameter(command, nameof(Domain.EditorDB.JW_Lists.UUID), itemUpdate.ItemIndex);
                    DalFactory.EditorDB.Lists.SetParameter(command, MList, updateColumns.ToArray());
                    DalFactory.EditorDB.Lists.ExecuteNonQuery(command);

                    // When IgnoreTagCheck is 0, a second command built by GetDefaultTagCommand
                    // with 0L runs for the same UUID after the field update.
                    if (EditorConfig.IgnoreTagCheck == 0)
                    {
                        //update tag
                        var tagCommand = DalFactory.EditorDB.Lists.GetDefaultTagCommand(dbHelper.Conn, 0L);
                        DalFactory.EditorDB.Lists.SetParameter(tagCommand, nameof(Domain.EditorDB.JW_Lists.UUID), itemUpdate.ItemIndex);
                        DalFactory.EditorDB.Lists.ExecuteNonQuery(tagCommand);
                    }

                    //修改状态
                    if (checkResult.SelectInfo.TypeOfAdd != AddType.NewAdd)
                    {
                        treeEditStatusFactory.Add(EDataType.Lists, itemUpdate.GroupUuid);
                    }

                    //修改状态成功
                    ReportProgress(EBatchDataType.ListsUpdate);
                }

                // Reached only when every item was either written or skipped as unchanged with no
                // cancel.
                return true;
            }
            catch (Exception ex)
            {
                //更新库信息失败
                LogContext.GetLogger().Print.Error("更新书目失败：", ex);
                // Any exception, from parsing, validation or the database, ends the whole loop;
                // items already written stay written as far as this method is concerned.
                return false;
            }
        }


    }
}

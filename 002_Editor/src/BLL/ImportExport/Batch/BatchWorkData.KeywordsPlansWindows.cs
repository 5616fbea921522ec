/*
 * Applies three kinds of checked batch items to the editor database: keyword updates, new plans
 * and new windows records. For each kind, the items come from checkResult.DicCheckItem under one
 * EBatchDataType. Keyword rows are read back, changed only in the columns whose cells are filled,
 * and updated in place. Plan and windows rows are built from defaults plus parsed values,
 * validated and inserted. Every loop checks taskCommand.IsCancel before each item and calls
 * ReportProgress after each handled item. Any exception is logged and turned into a false result.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Batch;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.ImportExport.Batch
{
    public partial class BatchWorkData
    {
        /// <summary>
        /// 更新关键词
        /// </summary>
        /// <returns></returns>
        private bool ApplyKeywordBatch()
        {
            // The try covers the whole loop, so an exception on any item ends the batch with
            // false. Items handled before that point have already had their commands executed.
            try
            {
                EBatchDataType batchType = EBatchDataType.KeywordUpdate;
                // Only items filed under KeywordUpdate are processed here; each carries the row
                // key (ItemIndex), its group and the source line number.
                foreach (BatchEditCheckItem item in this.checkResult.DicCheckItem[batchType])
                {
                    #region 循环处理数据

                    // Cancellation is checked before each item, so a cancel stops at an item
                    // boundary and returns false without reporting progress for the pending item.
                    if (this.taskCommand.IsCancel)
                    {
                        return false;
                    }

                    // Only LocalStatus and Tag are fetched from the stored row, because those are
                    // the two existing values the merge and tag logic below read back.
                    List<SqlColumn> selectColumns = new List<SqlColumn>
                    {
                        new SqlColumn { ColumnName = CKeyword.LocalStatus, TableName = JW_Keyword.TableName },
                        new SqlColumn { ColumnName = CKeyword.Tag, TableName = JW_Keyword.TableName }
                    };

                    //转账组
                    if (this.checkResult.SelectInfo.DataType == EDataType.Keyword &&
                        this.checkResult.SelectInfo.TypeOfAdd == AddType.NewAdd)
                    {
                        // Only when keywords are the selected data type and the add type is
                        // NewAdd, the item's group goes through ProcessDataType first; a false
                        // result aborts the whole batch.
                        if (!this.ProcessDataType(EDataType.Keyword, item.GroupUuid))
                        {
                            return false;
                        }
                    }

                    // ItemIndex is used as the row key here and as the UUID in the update's where
                    // clause below.
                    MKeyword data = BKeyword.GetByIndex(this.dbHelper.Conn, item.ItemIndex, selectColumns.ToArray());

                    List<string> updateColumns = new List<string>();
                    // item.Line indexes the source document, and GetBatchLine splits that line
                    // into its cells.
                    string line = this.checkResult.SelectInfo.Document[item.Line];
                    string[] lineItems = this.batchWorkHelper.GetBatchLine(line);
                    // Cells are read in a fixed order from this start index: match type, price,
                    // visit URL, mobile visit URL, pause. Example: in Select mode a line with six
                    // cells gives match type at index 1 and pause at index 5; otherwise the same
                    // fields sit at indexes 3 to 7.
                    int colIndex = 0;

                    //不使用value值名称
                    if (this.checkResult.SelectInfo.BatchType == EBatchEditSelectType.Select)
                    {
                        colIndex = 1;
                    }
                    else
                    {
                        colIndex = 3;
                    }

                    #region 匹配方式

                    // A missing or empty cell leaves that field untouched and out of
                    // updateColumns, so a line can change just some of the columns.
                    if (lineItems.Length > colIndex && !string.IsNullOrEmpty(lineItems[colIndex]))
                    {
                        updateColumns.Add(CKeyword.MatchType);
                        data.MatchType = this.batchWorkHelper.GetMatchType(lineItems[colIndex]);
                    }

                    #endregion

                    // The index moves on even when a cell is skipped, which keeps every later
                    // field at its fixed position.
                    colIndex++;

                    #region 出价

                    if (lineItems.Length > colIndex && !string.IsNullOrEmpty(lineItems[colIndex]))
                    {
                        updateColumns.Add(CKeyword.Price);
                        data.Price = this.batchWorkHelper.GetPrice(lineItems[colIndex]);
                    }

                    #endregion

                    colIndex++;

                    #region 受访URL

                    if (lineItems.Length > colIndex && !string.IsNullOrEmpty(lineItems[colIndex]))
                    {
                        updateColumns.Add(CKeyword.VisitUrl);
                        data.VisitUrl = this.batchWorkHelper.GetUrl(lineItems[colIndex]);
                    }

                    #endregion

                    colIndex++;

                    #region 移动受访URL

                    if (lineItems.Length > colIndex && !string.IsNullOrEmpty(lineItems[colIndex]))
                    {
                        updateColumns.Add(CKeyword.MobileVisitUrl);
                        data.MobileVisitUrl = this.batchWorkHelper.GetUrl(lineItems[colIndex]);
                    }

                    #endregion

                    colIndex++;

                    #region 暂停投放

                    if (lineItems.Length > colIndex && !string.IsNullOrEmpty(lineItems[colIndex]))
                    {
                        updateColumns.Add(CKeyword.Pause);
                        data.Pause = this.batchWorkHelper.GetPause(lineItems[colIndex]);
                    }

                    #endregion

                    #region 保存

                    // If no cell was filled, nothing is written for this row: LocalStatus, Tag and
                    // LastUpdateTime stay as they are. Progress is still reported so the count
                    // matches the item count.
                    if (updateColumns.Count == 0)
                    {
                        this.ReportProgress(batchType);

                        continue;
                    }

                    // The list of changed columns is passed along with the row, so the validation
                    // receives only the fields this line set.
                    List<ValidResult> validResults
                        = BKeyword.ToValid(this.taskCommand.Key, data, updateColumns, true);

                    List<LocalStatusModel> localstatus = null;

                    // Each validation result becomes a LocalStatusModel holding just its column
                    // name and error code.
                    if (validResults != null && validResults.Count > 0)
                    {
                        localstatus = new List<LocalStatusModel>();

                        foreach (ValidResult item1 in validResults)
                        {
                            LocalStatusModel status = new LocalStatusModel
                            {
                                ColumnName = item1.ColumnName,
                                ErrorCode = item1.ErrorCode
                            };
                            localstatus.Add(status);
                        }
                    }

                    // The stored LocalStatus JSON is parsed back into a list; a null result is
                    // handled by both branches below.
                    List<LocalStatusModel> allLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(data.LocalStatus);

                    #region 处理本地状态

                    if (localstatus != null && localstatus.Count > 0)
                    {
                        if (allLocalStatus == null)
                        {
                            allLocalStatus = new List<LocalStatusModel>();
                        }
                        else
                        {
                            // Old entries for the changed, name and tag columns are dropped before
                            // the new results are added, so repeated imports do not pile up
                            // duplicates. Example: a stored bid error plus one new bid error
                            // leaves only the new bid error.
                            allLocalStatus.RemoveAll(delegate (LocalStatusModel x)
                            {
                                return x.ColumnName == CKeyword.LocalStatus
                                   || x.ColumnName == CKeyword.Tag
                                   || updateColumns.Contains(x.ColumnName);
                            });
                        }

                        // New errors are appended after the stale entries for the same columns
                        // have been removed.
                        allLocalStatus.AddRange(localstatus);
                    }
                    else if (allLocalStatus != null)
                    {
                        // With no new errors, the old changed, name and tag entries are still
                        // cleared. The row then loses stale errors for those columns.
                        allLocalStatus.RemoveAll(delegate (LocalStatusModel x)
                        {
                            return x.ColumnName == CKeyword.LocalStatus
                               || x.ColumnName == CKeyword.Tag
                               || updateColumns.Contains(x.ColumnName);
                        });
                    }

                    #endregion
                    // An empty merged list is stored as an empty string rather than as an empty
                    // JSON array.
                    if (allLocalStatus == null || allLocalStatus.Count == 0)
                    {
                        data.LocalStatus = "";
                    }
                    else
                    {
                        data.LocalStatus = JsonHelper.SerializeObject(allLocalStatus);
                    }
                    // LocalStatus is always written once at least one data column changed, even
                    // when it ends up empty, so stale errors are cleared in the database too.
                    updateColumns.Add(CKeyword.LocalStatus);

                    //单词选择器，当类型为空时自动添加默认类型
                    if (data.Tag == ETagType.Default)
                    {
                        // Only a Default tag is moved to Update; any other stored tag is kept and
                        // Tag is left out of the update.
                        data.Tag = ETagType.Update;
                        updateColumns.Add(CKeyword.Tag);
                    }

                    // The update time is local time and is added to the written columns for every
                    // row that gets here.
                    data.LastUpdateTime = DateTime.Now;
                    updateColumns.Add(CKeyword.LastUpdateTime);

                    // The where clause matches a single UUID, ItemIndex, so one batch line updates
                    // at most one keyword row.
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = DalFactory.EditorDB.Keyword.GetWhereEqual(ESqlConnectionSign.And,
                        CKeyword.UUID, item.ItemIndex);

                    wheres.Add(where);

                    DbCommand command = DalFactory.EditorDB.Keyword.GetUpdateCommand(this.dbHelper.Conn, wheres, updateColumns.ToArray());
                    // The UUID parameter of the where clause is filled separately from the data
                    // columns, which are filled from data in the order of updateColumns.
                    DalFactory.EditorDB.Keyword.SetParameter(command, CKeyword.UUID, item.ItemIndex);
                    DalFactory.EditorDB.Keyword.SetParameter(command, data, updateColumns.ToArray());

                    // The affected-row count is discarded, so a UUID that matches no row raises
                    // nothing here.
                    _ = DalFactory.EditorDB.Keyword.ExecuteNonQuery(command);

                    //单词选择器
                    if (EditorConfig.IgnoreTagCheck == 0)
                    {
                        // When IgnoreTagCheck is 0, a second command built by GetDefaultTagCommand
                        // with argument 0 runs for the same UUID after the update.
                        DbCommand commandTag = DalFactory.EditorDB.Keyword.GetDefaultTagCommand(this.dbHelper.Conn, 0);
                        DalFactory.EditorDB.Keyword.SetParameter(commandTag, CKeyword.UUID, item.ItemIndex);
                        _ = DalFactory.EditorDB.Keyword.ExecuteNonQuery(commandTag);
                    }
                    // Outside NewAdd, the keyword's group is registered with treeEditStatusFactory
                    // so it is shown as edited.
                    if (this.checkResult.SelectInfo.TypeOfAdd != AddType.NewAdd)
                    {
                        this.treeEditStatusFactory.Add(EDataType.Keyword, item.GroupUuid);
                    }

                    this.ReportProgress(batchType);
                    #endregion

                    #endregion
                }

                // True is returned only after every item has been handled without cancellation or
                // exception.
                return true;
            }
            catch (Exception ex)
            {
                // The log text names a different method from this one, so search for this string
                // when tracing failures from the log.
                LogContext.GetLogger().Print.Error("BatchImportWorker.WorkKeyword failed.", ex);
                return false;
            }
        }

        /// <summary>
        /// 更新方案
        /// </summary>
        /// <returns></returns>
        private bool ImportPlans()
        {
            try
            {
                // Plan items come from the PlanAdd list; each becomes a new row, not an update.
                EBatchDataType batchType = EBatchDataType.PlanAdd;
                List<BatchEditCheckItem> allRead = this.checkResult.DicCheckItem[batchType];
                // The dictionary maps each UUID to itself and works as a set; only its count is
                // read after the loop.
                Dictionary<long, long> updateList = new Dictionary<long, long>();

                foreach (BatchEditCheckItem item in allRead)
                {
                    #region 循环处理数据

                    // Returning here on cancel also skips RepeatValid below, even for plans
                    // already inserted.
                    if (this.taskCommand.IsCancel)
                    {
                        return false;
                    }

                    MPlan data = new MPlan();
                    // Defaults are set before Name and UUID, so the parsed values override
                    // whatever defaults those two fields get.
                    BPlan.SetAddDefault(this.taskCommand.Key, data);
                    // The plan name is looked up in DicPlanName by ItemIndex, and the same
                    // ItemIndex becomes the new row's UUID.
                    data.Name = this.checkResult.DicPlanName[item.ItemIndex];
                    data.UUID = item.ItemIndex;
                    // UpdateRepeat and UpdateBak run after Name and UUID are assigned, so they see
                    // the imported values.
                    BPlan.UpdateRepeat(data);
                    BPlan.UpdateBak(data);

                    // Plans are validated with a null column list, while keywords pass the changed
                    // columns.
                    List<ValidResult> validResults
                        = BPlan.ToValid(this.taskCommand.Key, data, null, true);

                    List<LocalStatusModel> localstatus = null;

                    if (validResults != null && validResults.Count > 0)
                    {
                        localstatus = new List<LocalStatusModel>();

                        foreach (ValidResult item1 in validResults)
                        {
                            LocalStatusModel status = new LocalStatusModel { ColumnName = item1.ColumnName, ErrorCode = item1.ErrorCode };
                            localstatus.Add(status);
                        }
                    }

                    // A new row has no earlier LocalStatus to merge, so the errors from this
                    // validation are the whole status, or an empty string when there are none.
                    if (localstatus == null || localstatus.Count == 0)
                    {
                        data.LocalStatus = "";
                    }
                    else
                    {
                        data.LocalStatus = JsonHelper.SerializeObject(localstatus);
                    }

                    // A repeated UUID is recorded once here, yet the insert below still runs for
                    // every item.
                    if (updateList.ContainsKey(data.UUID) == false)
                    {
                        updateList[data.UUID] = data.UUID;
                    }

                    //插入
                    DbCommand command = DalFactory.EditorDB.Plan.GetInsertCommand(this.dbHelper.Conn);
                    // Parameters come from the whole object, since an insert writes every column.
                    DalFactory.EditorDB.Plan.SetParameter(command, data);
                    _ = DalFactory.EditorDB.Plan.ExecuteNonQuery(command);

                    if (this.checkResult.SelectInfo.TypeOfAdd != AddType.NewAdd)
                    {
                        // Outside NewAdd, the new plan is added to the grid index, the tree (with
                        // its name and pause state) and the edit-status list, each with -1 where
                        // windows pass a group UUID.
                        this.gridIndexFactory.Add(EDataType.Plan, -1, data.UUID);
                        this.treeNodeFactory.Add(EDataType.Plan, -1, data.UUID, 0, data.Name, data.Pause);
                        this.treeEditStatusFactory.Add(EDataType.Plan, -1);
                    }

                    this.ReportProgress(batchType);

                    #endregion
                }

                // RepeatValid runs once against the connection after all plans are inserted, and
                // only when the loop recorded at least one UUID.
                if (updateList.Count > 0)
                {
                    BPlan.RepeatValid(this.dbHelper.Conn);
                }

                return true;
            }
            catch (Exception ex)
            {
                // This message names a different method too; search for it as written when reading
                // logs.
                LogContext.GetLogger().Print.Error("BatchImportWorker.WorkPlan failed.", ex);
                return false;
            }
        }

        /// <summary>
        /// 更新创意
        /// </summary>
        /// <returns></returns>
        private bool ImportWindows()
        {
            try
            {
                // Windows items come from the WindowsAdd list and are all inserted as new rows.
                EBatchDataType batchType = EBatchDataType.WindowsAdd;
                List<BatchEditCheckItem> allRead = this.checkResult.DicCheckItem[batchType];

                foreach (BatchEditCheckItem item in allRead)
                {
                    #region 循环处理数据

                    if (this.taskCommand.IsCancel)
                    {
                        return false;
                    }

                    //转账组
                    if (this.checkResult.SelectInfo.DataType == EDataType.Windows &&
                        this.checkResult.SelectInfo.TypeOfAdd == AddType.NewAdd)
                    {
                        // Only when windows are the selected data type and the add type is NewAdd,
                        // each item's group goes through ProcessDataType first; false stops the
                        // batch.
                        if (!this.ProcessDataType(EDataType.Windows, item.GroupUuid))
                        {
                            return false;
                        }
                    }

                    MWindows data = new MWindows();
                    // After the defaults, the group and plan links are set from the item: the
                    // UUIDs directly, the IDs through DicGroupUuid and DicPlanUuid.
                    BWindows.SetAddDefault(this.taskCommand.Key, data);
                    data.GroupUUID = item.GroupUuid;
                    data.GroupID = this.checkResult.DicGroupUuid[item.GroupUuid];
                    data.PlanUUID = item.PlanUuid;
                    data.PlanID = this.checkResult.DicPlanUuid[item.PlanUuid];
                    // ItemIndex becomes the UUID of the new windows row.
                    data.UUID = item.ItemIndex;

                    string line = this.checkResult.SelectInfo.Document[item.Line];
                    string[] lineItems = this.batchWorkHelper.GetBatchLine(line);

                    // The line holds thirteen fields in this order: four groups of title,
                    // description and URL, then pause. Example: outside Select mode, a
                    // fifteen-cell line gives Title1 at index 2 and pause at index 14.
                    int colIndex = 0;

                    //不使用value值名称
                    if (this.checkResult.SelectInfo.BatchType == EBatchEditSelectType.Select)
                    {
                        colIndex = 0;
                    }
                    else
                    {
                        colIndex = 2;
                    }

                    #region 标题1

                    string value;

                    // Unlike the keyword path, a missing cell is not skipped: the field is set
                    // from an empty string.
                    if (lineItems.Length <= colIndex)
                    {
                        value = "";
                    }
                    else
                    {
                        value = lineItems[colIndex];

                        // A value that starts and ends with a double quote has its first and
                        // last characters removed. Example: "abc" in quotes becomes abc.
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int len = value.Length;
                            value = value.Substring(1, len - 2);
                        }
                    }

                    // Titles and descriptions are stored as read, after quote removal, with no
                    // further conversion.
                    data.Title1 = value;
                    colIndex++;

                    #endregion

                    #region 描述1

                    // The same read-and-unquote step repeats for every field, with colIndex moving
                    // on by one each time.
                    if (lineItems.Length <= colIndex)
                    {
                        value = "";
                    }
                    else
                    {
                        value = lineItems[colIndex];

                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int len = value.Length;
                            value = value.Substring(1, len - 2);
                        }
                    }

                    data.Description1 = value;
                    colIndex++;

                    #endregion

                    #region URL1

                    if (lineItems.Length <= colIndex)
                    {
                        value = "";
                    }
                    else
                    {
                        value = lineItems[colIndex];

                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int len = value.Length;
                            value = value.Substring(1, len - 2);
                        }
                    }

                    // URLs are unquoted first, then passed through GetUrl, the helper the keyword
                    // path uses.
                    data.Url1 = this.batchWorkHelper.GetUrl(value);
                    colIndex++;

                    #endregion

                    #region 标题2

                    if (lineItems.Length <= colIndex)
                    {
                        value = "";
                    }
                    else
                    {
                        value = lineItems[colIndex];

                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int len = value.Length;
                            value = value.Substring(1, len - 2);
                        }
                    }

                    data.Title2 = value;
                    colIndex++;

                    #endregion

                    #region 描述2

                    if (lineItems.Length <= colIndex)
                    {
                        value = "";
                    }
                    else
                    {
                        value = lineItems[colIndex];

                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int len = value.Length;
                            value = value.Substring(1, len - 2);
                        }
                    }

                    data.Description2 = value;
                    colIndex++;

                    #endregion

                    #region URL2

                    if (lineItems.Length <= colIndex)
                    {
                        value = "";
                    }
                    else
                    {
                        value = lineItems[colIndex];

                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int len = value.Length;
                            value = value.Substring(1, len - 2);
                        }
                    }

                    // The second URL gets the same unquote and GetUrl steps as the first.
                    data.Url2 = this.batchWorkHelper.GetUrl(value);
                    colIndex++;

                    #endregion

                    #region 标题3

                    if (lineItems.Length <= colIndex)
                    {
                        value = "";
                    }
                    else
                    {
                        value = lineItems[colIndex];

                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int len = value.Length;
                            value = value.Substring(1, len - 2);
                        }
                    }

                    data.Title3 = value;
                    colIndex++;

                    #endregion

                    #region 描述3

                    if (lineItems.Length <= colIndex)
                    {
                        value = "";
                    }
                    else
                    {
                        value = lineItems[colIndex];

                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int len = value.Length;
                            value = value.Substring(1, len - 2);
                        }
                    }

                    data.Description3 = value;
                    colIndex++;

                    #endregion

                    #region URL3

                    if (lineItems.Length <= colIndex)
                    {
                        value = "";
                    }
                    else
                    {
                        value = lineItems[colIndex];

                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int len = value.Length;
                            value = value.Substring(1, len - 2);
                        }
                    }

                    // The third URL is handled the same way, then the index moves on to the fourth
                    // group.
                    data.Url3 = this.batchWorkHelper.GetUrl(value);
                    colIndex++;

                    #endregion

                    #region 标题4

                    if (lineItems.Length <= colIndex)
                    {
                        value = "";
                    }
                    else
                    {
                        value = lineItems[colIndex];

                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int len = value.Length;
                            value = value.Substring(1, len - 2);
                        }
                    }

                    data.Title4 = value;
                    colIndex++;

                    #endregion

                    #region 描述4

                    if (lineItems.Length <= colIndex)
                    {
                        value = "";
                    }
                    else
                    {
                        value = lineItems[colIndex];

                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int len = value.Length;
                            value = value.Substring(1, len - 2);
                        }
                    }

                    data.Description4 = value;
                    colIndex++;

                    #endregion

                    #region URL4

                    if (lineItems.Length <= colIndex)
                    {
                        value = "";
                    }
                    else
                    {
                        value = lineItems[colIndex];

                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int len = value.Length;
                            value = value.Substring(1, len - 2);
                        }
                    }

                    // The last URL is read from the twelfth field after the start index.
                    data.Url4 = this.batchWorkHelper.GetUrl(value);
                    colIndex++;

                    #endregion

                    #region 暂停投放

                    if (lineItems.Length <= colIndex)
                    {
                        value = "";
                    }
                    else
                    {
                        value = lineItems[colIndex];

                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int len = value.Length;
                            value = value.Substring(1, len - 2);
                        }
                    }

                    // The pause cell goes to GetPause even when it is missing, in which case an
                    // empty string is passed.
                    data.Pause = this.batchWorkHelper.GetPause(value);

                    #endregion


                    // UpdateRepeat and UpdateBak run on the fully filled object, after every
                    // parsed field and link is set.
                    BWindows.UpdateRepeat(data);
                    BWindows.UpdateBak(data);

                    // Windows validation takes only the key and the object, with no column list.
                    List<ValidResult> validResults
                        = BWindows.ToValid(this.taskCommand.Key, data);

                    List<LocalStatusModel> localstatus = null;

                    if (validResults != null && validResults.Count > 0)
                    {
                        localstatus = new List<LocalStatusModel>();

                        foreach (ValidResult item1 in validResults)
                        {
                            LocalStatusModel status = new LocalStatusModel { ColumnName = item1.ColumnName, ErrorCode = item1.ErrorCode };
                            localstatus.Add(status);
                        }
                    }

                    // As with plans, the fresh validation errors are the whole status, or an empty
                    // string when there are none.
                    if (localstatus == null || localstatus.Count == 0)
                    {
                        data.LocalStatus = "";
                    }
                    else
                    {
                        data.LocalStatus = JsonHelper.SerializeObject(localstatus);
                    }

                    //插入
                    DbCommand command = DalFactory.EditorDB.Windows.GetInsertCommand(this.dbHelper.Conn);
                    // The insert parameters come from the whole object, so every parsed field,
                    // empty ones included, is written.
                    DalFactory.EditorDB.Windows.SetParameter(command, data);
                    _ = DalFactory.EditorDB.Windows.ExecuteNonQuery(command);

                    if (this.checkResult.SelectInfo.TypeOfAdd != AddType.NewAdd)
                    {
                        // Outside NewAdd, the new row is added to the grid index under its group,
                        // and that group is marked as edited.
                        this.gridIndexFactory.Add(EDataType.Windows, data.GroupUUID, data.UUID);
                        this.treeEditStatusFactory.Add(EDataType.Windows, data.GroupUUID);
                    }

                    // Progress is reported once per inserted row.
                    this.ReportProgress(batchType);

                    #endregion
                }

                return true;
            }
            catch (Exception ex)
            {
                // This message also names another method; search for it as written when tracing
                // failures.
                LogContext.GetLogger().Print.Error("BatchImportWorker.WorkWindows failed.", ex);
                return false;
            }
        }
    }
}

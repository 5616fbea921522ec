/*
 * Applies batch-edit text lines to existing window records. For each checked WindowsUpdate item it
 * loads only the stored LocalStatus and Tag, then overwrites just the fields whose cell in the
 * line is non-empty. It re-validates the record, merges the validation errors into the LocalStatus
 * JSON, promotes the Tag and stamps the update time. Only the touched columns are then written
 * back, matched by UUID. Progress is reported per item; cancellation, a failed ProcessDataType or
 * any exception ends the run with false.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Batch;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.ImportExport.Batch
{
    /// <summary>
    /// 批量编辑-数据处理
    /// </summary>
    public partial class BatchWorkData
    {
        /// <summary>
        /// 编辑窗口数据
        /// </summary>
        /// <returns></returns>
        private bool ImportBatchItems2()
        {
            // Any exception ends the whole loop with false after logging; items already written
            // before the failure are not rolled back by this method.
            try
            {
                EBatchDataType dataType = EBatchDataType.WindowsUpdate;
                //循环编辑库
                foreach (BatchEditCheckItem item in this.checkResult.DicCheckItem[dataType])
                {
                    // Holds the names of the columns to write for this item; it also decides which
                    // old LocalStatus entries are dropped below.
                    List<string> updateColumns;

                    #region 取消任务
                    if (this.taskCommand.IsCancel)
                    {
                        return false;
                    }
                    #endregion

                    #region 查询数据
                    // Only LocalStatus and Tag are read, because every other field is either
                    // overwritten from the line or left out of the SET list entirely.
                    SqlColumn[] sqlList = new SqlColumn[]
                    {
                                    new SqlColumn(){ColumnName = nameof(JW_Windows.LocalStatus), TableName = JW_Windows.TableName },
                                    new SqlColumn(){ColumnName = nameof(JW_Windows.Tag), TableName = JW_Windows.TableName }
                    };
                    // For a Windows selection in NewAdd mode, ProcessDataType must succeed for the
                    // item's group before editing; a failure aborts the entire batch, not just
                    // this item.
                    if (this.checkResult.SelectInfo.DataType == EDataType.Windows &&
                        this.checkResult.SelectInfo.TypeOfAdd == AddType.NewAdd && !this.ProcessDataType(EDataType.Windows, item.GroupUuid))
                    {
                        return false;
                    }
                    // ItemIndex is used as the record key here and as the UUID in the update's
                    // WHERE clause below.
                    MWindows mWindows = BWindows.GetByIndex(this.dbHelper.Conn, item.ItemIndex, sqlList);
                    #endregion

                    #region 编辑数据

                    updateColumns = new List<string>();

                    // item.Line is an index into the selected document's lines, recorded earlier
                    // by the check step.
                    string line = this.checkResult.SelectInfo.Document[item.Line];
                    string[] values = this.batchWorkHelper.GetBatchLine(line);
                    int index = 0;
                    // The editable fields start at column 3 for the Select layout and column 5
                    // otherwise. In Select mode the fields run from values[3] (Description1)
                    // through values[14] (Pause); in the other mode each field shifts by two, so
                    // Pause is values[16].
                    if (this.checkResult.SelectInfo.BatchType == EBatchEditSelectType.Select)
                    {
                        index = 3;
                    }
                    else
                    {
                        index = 5;
                    }

                    // The length guard lets short lines leave trailing fields unchanged, and an
                    // empty cell means "keep the stored value", so a field cannot be cleared
                    // through this path.
                    if (values.Length > index && !string.IsNullOrEmpty(values[index]))
                    {
                        updateColumns.Add(nameof(JW_Windows.Description1));
                        mWindows.Description1 = values[index];
                    }
                    index++;
                    if (values.Length > index && !string.IsNullOrEmpty(values[index]))
                    {
                        updateColumns.Add(nameof(JW_Windows.Url1));
                        // URL cells go through GetUrl instead of being stored as typed; the same
                        // applies to Url2 to Url4.
                        mWindows.Url1 = this.batchWorkHelper.GetUrl(values[index]);
                    }
                    index++;
                    if (values.Length > index && !string.IsNullOrEmpty(values[index]))
                    {
                        updateColumns.Add(nameof(JW_Windows.Title2));
                        mWindows.Title2 = values[index];
                    }
                    index++;
                    if (values.Length > index && !string.IsNullOrEmpty(values[index]))
                    {
                        updateColumns.Add(nameof(JW_Windows.Description2));
                        mWindows.Description2 = values[index];
                    }
                    index++;
                    if (values.Length > index && !string.IsNullOrEmpty(values[index]))
                    {
                        updateColumns.Add(nameof(JW_Windows.Url2));
                        mWindows.Url2 = this.batchWorkHelper.GetUrl(values[index]);
                    }
                    index++;
                    if (values.Length > index && !string.IsNullOrEmpty(values[index]))
                    {
                        updateColumns.Add(nameof(JW_Windows.Title3));
                        mWindows.Title3 = values[index];
                    }
                    index++;
                    if (values.Length > index && !string.IsNullOrEmpty(values[index]))
                    {
                        updateColumns.Add(nameof(JW_Windows.Description3));
                        mWindows.Description3 = values[index];
                    }
                    index++;
                    if (values.Length > index && !string.IsNullOrEmpty(values[index]))
                    {
                        updateColumns.Add(nameof(JW_Windows.Url3));
                        mWindows.Url3 = this.batchWorkHelper.GetUrl(values[index]);
                    }
                    index++;
                    if (values.Length > index && !string.IsNullOrEmpty(values[index]))
                    {
                        updateColumns.Add(nameof(JW_Windows.Title4));
                        mWindows.Title4 = values[index];
                    }
                    index++;
                    if (values.Length > index && !string.IsNullOrEmpty(values[index]))
                    {
                        updateColumns.Add(nameof(JW_Windows.Description4));
                        mWindows.Description4 = values[index];
                    }
                    index++;
                    if (values.Length > index && !string.IsNullOrEmpty(values[index]))
                    {
                        updateColumns.Add(nameof(JW_Windows.Url4));
                        mWindows.Url4 = this.batchWorkHelper.GetUrl(values[index]);
                    }
                    index++;
                    if (values.Length > index && !string.IsNullOrEmpty(values[index]))
                    {
                        updateColumns.Add(nameof(JW_Windows.Pause));
                        // Pause text is converted by GetPause before being assigned.
                        mWindows.Pause = this.batchWorkHelper.GetPause(values[index]);
                    }
                    #endregion

                    // When a line has no non-empty editable cells, nothing is written, but
                    // progress still advances so the total stays consistent.
                    if (updateColumns.Count == 0)
                    {
                        this.ReportProgress(dataType);
                        continue;
                    }

                    #region 更新历史数据状态
                    // Validates the edited record with the task key; each result pairs a column
                    // name with an error code.
                    List<ValidResult> lstColumn = BWindows.ToValid(this.taskCommand.Key, mWindows);

                    #region 本地验证状态
                    List<LocalStatusModel> lstNew = null;
                    if (lstColumn != null && lstColumn.Count > 0)
                    {
                        lstNew = new List<LocalStatusModel>();
                        foreach (var item1 in lstColumn)
                        {
                            LocalStatusModel status = new LocalStatusModel();
                            status.ColumnName = item1.ColumnName;
                            status.ErrorCode = item1.ErrorCode;
                            lstNew.Add(status);
                        }
                    }
                    // Existing per-column validation state is stored as JSON in LocalStatus.
                    var localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(mWindows.LocalStatus);
                    if (lstNew != null && lstNew.Count > 0)
                    {
                        if (localStatus == null)
                        {
                            localStatus = new List<LocalStatusModel>();
                        }
                        else
                        {
                            // Old entries for the edited columns are removed before the fresh
                            // results are added. Example: if Url1 was edited and previously had an
                            // error, that stale entry is replaced while entries for untouched
                            // columns stay.
                            localStatus.RemoveAll(p => updateColumns.Contains(p.ColumnName));
                        }
                        localStatus.AddRange(lstNew);
                    }
                    else
                    {
                        // With no new errors, the old entries for edited columns are simply
                        // dropped, so an edit that now passes clears its status.
                        if (localStatus != null)
                        {
                            localStatus.RemoveAll(p => updateColumns.Contains(p.ColumnName));
                        }
                    }
                    // An empty status list is stored as an empty string rather than as an empty
                    // JSON array.
                    if (localStatus == null || localStatus.Count == 0)
                    {
                        mWindows.LocalStatus = "";
                    }
                    else
                    {
                        mWindows.LocalStatus = JsonHelper.SerializeObject(localStatus);
                    }
                    // LocalStatus is written on every update that reaches this point, even if its
                    // content did not change.
                    updateColumns.Add(nameof(JW_Windows.LocalStatus));
                    #endregion

                    #region 数据状态
                    // Only a Default tag is promoted to Update; any other tag is kept and not
                    // included in the SET list.
                    if (mWindows.Tag == ETagType.Default)
                    {
                        mWindows.Tag = ETagType.Update;
                        updateColumns.Add(nameof(JW_Windows.Tag));
                    }
                    #endregion

                    #region 最后更新时间
                    mWindows.LastUpdateTime = DateTime.Now;
                    updateColumns.Add(nameof(JW_Windows.LastUpdateTime));
                    #endregion

                    #region 更新
                    // The update is restricted to the single row whose UUID equals ItemIndex; the
                    // UUID parameter is bound separately from the column values.
                    List<SqlWhere> sqlWhere = new List<SqlWhere>();
                    var where1 = DalFactory.EditorDB.Windows.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_Windows.UUID), item.ItemIndex);
                    sqlWhere.Add(where1);
                    DbCommand cmd = DalFactory.EditorDB.Windows.GetUpdateCommand(this.dbHelper.Conn, sqlWhere, updateColumns.ToArray());
                    DalFactory.EditorDB.Windows.SetParameter(cmd, nameof(JW_Windows.UUID), item.ItemIndex);
                    // Values are taken from mWindows for exactly the columns listed, so the update
                    // columns and the bound parameters come from the same list.
                    DalFactory.EditorDB.Windows.SetParameter(cmd, mWindows, updateColumns.ToArray());
                    DalFactory.EditorDB.Windows.ExecuteNonQuery(cmd);

                    // When IgnoreTagCheck is 0, a second command from GetDefaultTagCommand is run
                    // for this same UUID after the main update.
                    if (EditorConfig.IgnoreTagCheck == 0)
                    {
                        DbCommand cmdTag1 = DalFactory.EditorDB.Windows.GetDefaultTagCommand(this.dbHelper.Conn, 0L);
                        DalFactory.EditorDB.Windows.SetParameter(cmdTag1, nameof(JW_Windows.UUID), item.ItemIndex);
                        DalFactory.EditorDB.Windows.ExecuteNonQuery(cmdTag1);
                    }

                    // The group is recorded in the tree edit status only for non-NewAdd
                    // selections.
                    if (this.checkResult.SelectInfo.TypeOfAdd != AddType.NewAdd)
                    {
                        this.treeEditStatusFactory.Add(EDataType.Windows, item.GroupUuid);
                    }
                    #endregion

                    this.ReportProgress(dataType);
                    #endregion
                }
                // True only when every checked item was processed without cancellation or error.
                return true;
            }
            catch (Exception ex)
            {
                // The logged label differs from the method name, so search the logs for this text.
                LogContext.GetLogger().Print.Error("BatchWorkData EditElementData:", ex);
                return false;
            }
        }
    }
}

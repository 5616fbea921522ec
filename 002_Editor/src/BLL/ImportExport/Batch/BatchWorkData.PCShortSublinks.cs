/*
 * Loads PC short sublinks from a batch document into the editor database, both as new rows and as
 * changes to existing ones, as two private steps of the partial BatchWorkData. Both steps walk the
 * check items prepared in checkResult.DicCheckItem for their own batch type, read the document
 * line each item points to, split it with batchWorkHelper.GetBatchLine and map successive cells to
 * text, URL and pause fields. Import builds a fresh model per item, validates it, keeps the errors
 * as JSON in LocalStatus and inserts it. Update loads the stored row, overwrites only non-empty
 * cells, merges LocalStatus and writes just the changed columns plus tag data. Both check
 * taskCommand.IsCancel before each item, call ReportProgress per item, and return false on cancel,
 * on a refused ProcessDataType call or on any logged exception.
 */
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Batch;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;

namespace Editor.BLL.ImportExport.Batch
{
    public partial class BatchWorkData
    {
        /// <summary>
        /// 短链
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ImportShortSublinks()
        {
            // Inserts one new short sublink row for each check item of type PCShortSublinksAdd and
            // returns true once all were written. It returns false as soon as the task is
            // cancelled, ProcessDataType refuses an item's group, or anything throws, and this
            // method does not undo rows already inserted for earlier items. Validation errors do
            // not stop a row from being stored; they are recorded in its LocalStatus.
            try
            {
                EBatchDataType type = EBatchDataType.PCShortSublinksAdd;
                // The indexer throws if no entry was prepared for this type, which the catch block
                // turns into a false result; an empty list is fine and leads straight to returning
                // true.
                List<BatchEditCheckItem> list = checkResult.DicCheckItem[type];
                foreach (var item in list)
                {
                    // Checked before each item, so a cancel takes effect between rows and never
                    // inside one; rows already inserted stay.
                    if (taskCommand.IsCancel == true)
                    {
                        return false;
                    }
                    // ProcessDataType is consulted only when the user's selection is itself short
                    // sublinks being newly added, once per item with that item's group UUID; a
                    // false answer aborts the whole import, not just this item. For any other
                    // selection this check is skipped.
                    if ((checkResult.SelectInfo.DataType == EDataType.PCShortSublinks) && (checkResult.SelectInfo.TypeOfAdd == AddType.NewAdd) && (!ProcessDataType(EDataType.PCShortSublinks, item.GroupUuid)))
                    {
                        return false;
                    }

                    var mdl = new MPCShortSublinks();
                    // SetAddDefault fills the model's defaults for the task key first, so the
                    // assignments below override those defaults for group, plan, UUID and every
                    // content field.
                    BLL.EditorDB.BPCShortSublinks.SetAddDefault(taskCommand.Key, mdl);
                    mdl.GroupUUID = item.GroupUuid;
                    // GroupID and PlanID come from the maps built during checking; a UUID missing
                    // from DicGroupUuid or DicPlanUuid throws, which ends the whole import through
                    // the catch block.
                    mdl.GroupID = checkResult.DicGroupUuid[item.GroupUuid];
                    mdl.PlanUUID = item.PlanUuid;
                    mdl.PlanID = checkResult.DicPlanUuid[item.PlanUuid];
                    // The item's ItemIndex becomes the row UUID; the update method below uses the
                    // same value to find the row again.
                    mdl.UUID = item.ItemIndex;
                    // item.Line indexes the raw document lines held in SelectInfo.Document, so
                    // each check item must point at the line it was built from.
                    string line = checkResult.SelectInfo.Document[item.Line];
                    // Every column position used below is an index into the cells returned here.
                    string[] lineNewValue = batchWorkHelper.GetBatchLine(line);
                    int i = 0;
                    // The first content column depends on the batch mode: with Select, Text1 is at
                    // column 0; otherwise it is at column 2. Each later field takes the next
                    // column, so the 21 fields Text1, Url1 through Text10, Url10 and Pause occupy
                    // columns 0 to 20 or 2 to 22.
                    if (checkResult.SelectInfo.BatchType == EBatchEditSelectType.Select)
                    {
                        i = 0;
                    }
                    else
                    {
                        i = 2;
                    }

                    // Each of the 21 blocks below follows one pattern: a column past the end of
                    // the split line yields an empty string, otherwise the cell is taken with its
                    // outer quotes removed.
                    string vStrValue;
                    //短链名称
                    if (lineNewValue.Length <= i)
                    {
                        // A short line never throws; for example, a Select-mode line with 5 cells
                        // fills Text1 through Text3, leaves Url3 onward empty and hands an empty
                        // string to GetPause.
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        // A value that starts and ends with a double quote loses its first and
                        // last character, so "abc" in quotes becomes abc. A lone quote, or one
                        // with no closing quote, is kept as it is.
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    // Text cells are stored exactly as read; only URL and pause cells pass through
                    // a helper.
                    mdl.Text1 = vStrValue;
                    // i now points at the URL paired with the text just read, column 1 in Select
                    // mode or 3 otherwise.
                    i++;
                    //短链打开链接
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    // URL cells, including empty ones from missing columns, are passed to
                    // batchWorkHelper.GetUrl, and its result is what gets stored.
                    mdl.Url1 = batchWorkHelper.GetUrl(vStrValue);
                    i++;
                    //短链名称
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    // Text2 comes from column 2 in Select mode or 4 otherwise; each further text
                    // and URL pair sits two columns further right.
                    mdl.Text2 = vStrValue;
                    i++;
                    //短链打开链接
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    mdl.Url2 = batchWorkHelper.GetUrl(vStrValue);
                    i++;
                    //短链名称
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    // Text3 is read from column 4 in Select mode or 6 otherwise.
                    mdl.Text3 = vStrValue;
                    i++;
                    //短链打开链接
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    mdl.Url3 = batchWorkHelper.GetUrl(vStrValue);
                    i++;
                    //短链名称
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    mdl.Text4 = vStrValue;
                    i++;
                    //短链打开链接
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    mdl.Url4 = batchWorkHelper.GetUrl(vStrValue);
                    i++;
                    //短链名称
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    // Text5 is read from column 8 in Select mode or 10 otherwise.
                    mdl.Text5 = vStrValue;
                    i++;
                    //短链打开链接
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    mdl.Url5 = batchWorkHelper.GetUrl(vStrValue);
                    i++;
                    //短链名称
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    mdl.Text6 = vStrValue;
                    i++;
                    //短链打开链接
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    mdl.Url6 = batchWorkHelper.GetUrl(vStrValue);
                    i++;
                    //短链名称
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    // Text7 is read from column 12 in Select mode or 14 otherwise.
                    mdl.Text7 = vStrValue;
                    i++;
                    //短链打开链接
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    mdl.Url7 = batchWorkHelper.GetUrl(vStrValue);
                    i++;
                    //短链名称
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    mdl.Text8 = vStrValue;
                    i++;
                    //短链打开链接
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    mdl.Url8 = batchWorkHelper.GetUrl(vStrValue);
                    i++;
                    //短链名称
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    mdl.Text9 = vStrValue;
                    i++;
                    //短链打开链接
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    mdl.Url9 = batchWorkHelper.GetUrl(vStrValue);
                    i++;
                    //短链名称
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    // Text10 is read from column 18 in Select mode or 20 otherwise, and Url10 from
                    // the column after it.
                    mdl.Text10 = vStrValue;
                    i++;
                    //短链打开链接
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    mdl.Url10 = batchWorkHelper.GetUrl(vStrValue);
                    i++;
                    //暂停推广
                    if (lineNewValue.Length <= i)
                    {
                        vStrValue = "";
                    }
                    else
                    {
                        vStrValue = lineNewValue[i];
                        if (vStrValue.Length >= 2 && vStrValue[0] == '"' && vStrValue[vStrValue.Length - 1] == '"')
                        {
                            int tmpLength = vStrValue.Length;
                            vStrValue = vStrValue.Substring(1, tmpLength - 2);
                        }

                    }
                    // The pause flag is the last field, column 20 in Select mode or 22 otherwise;
                    // its text, which is empty when the column is absent, is converted by
                    // batchWorkHelper.GetPause.
                    mdl.Pause = batchWorkHelper.GetPause(vStrValue);

                    // UpdateRepeat and UpdateBak run after every content field is set and before
                    // validation, so they see this row's final values.
                    BLL.EditorDB.BPCShortSublinks.UpdateRepeat(mdl);
                    BLL.EditorDB.BPCShortSublinks.UpdateBak(mdl);

                    // ToValid checks the completed model for the task key; each result's column
                    // name and error code are copied into a LocalStatusModel.
                    List<ValidResult> result = BLL.EditorDB.BPCShortSublinks.ToValid(taskCommand.Key, mdl);
                    List<LocalStatusModel> tmpLst = null;
                    if ((result != null) && (result.Count > 0))
                    {
                        tmpLst = new List<LocalStatusModel>();
                        foreach (var it in result)
                        {
                            LocalStatusModel m = new LocalStatusModel();
                            m.ColumnName = it.ColumnName;
                            m.ErrorCode = it.ErrorCode;
                            tmpLst.Add(m);
                        }
                    }
                    // A null or empty result leaves LocalStatus as an empty string rather than an
                    // empty JSON array; otherwise the error list is stored as JSON.
                    if ((null == tmpLst) || (tmpLst.Count == 0))
                    {
                        mdl.LocalStatus = "";
                    }
                    else
                    {
                        mdl.LocalStatus = JsonHelper.SerializeObject(tmpLst);
                    }

                    // The insert runs on dbHelper.Conn right away for each item, before the next
                    // line is read.
                    var dbCommand = DalFactory.EditorDB.PCShortSublinks.GetInsertCommand(dbHelper.Conn);
                    DalFactory.EditorDB.PCShortSublinks.SetParameter(dbCommand, mdl);
                    DalFactory.EditorDB.PCShortSublinks.ExecuteNonQuery(dbCommand);

                    // The new row is registered with the grid index, and its group marked in the
                    // tree edit status, only when the add type is not NewAdd.
                    if (checkResult.SelectInfo.TypeOfAdd != AddType.NewAdd)
                    {
                        gridIndexFactory.Add(EDataType.PCShortSublinks, mdl.GroupUUID, mdl.UUID);
                        treeEditStatusFactory.Add(EDataType.PCShortSublinks, mdl.GroupUUID);
                    }
                    // Progress is reported once per inserted row.
                    ReportProgress(type);
                }
                // Reached only when every item was inserted without cancel, refusal or error.
                return true;
            }

            catch (Exception ex)
            {
                // Any exception, such as a missing dictionary key or a database error, is logged
                // with a string-table message and becomes a false result; rows written before it
                // remain.
                App.Logging.LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(-759633578), ex);
                return false;
            }
        }

        /// <summary>
        /// Applies the PCShortSublinksUpdate check items to rows that already exist and returns
        /// true after all of them. A non-empty cell overwrites its column and an empty or missing
        /// cell keeps the stored value, so only the edited columns, the tag and possibly the update
        /// time are written. Cancellation, a refused ProcessDataType call or any exception returns
        /// false, and rows updated earlier stay updated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool UpdateShortSublinks()
        {
            try
            {
                EBatchDataType type = EBatchDataType.PCShortSublinksUpdate;
                // As on import, a missing entry for this type throws and is caught below.
                List<BatchEditCheckItem> list = checkResult.DicCheckItem[type];
                foreach (var item in list)
                {
                    if (taskCommand.IsCancel == true)
                    {
                        return false;
                    }
                    // These two columns are passed to GetByIndex when the current row is loaded;
                    // the array is rebuilt for every item.
                    SqlColumn[] sqlColumns =
                        {
                        new SqlColumn(){ColumnName="Tag", TableName=JW_PCShortSublinks.TableName },
                        new SqlColumn(){ColumnName="LastUpdateTime", TableName=JW_PCShortSublinks.TableName}
                    };
                    // Same gate as on import: only a NewAdd selection of short sublinks consults
                    // ProcessDataType, and a false answer stops the whole update.
                    if ((checkResult.SelectInfo.DataType == EDataType.PCShortSublinks) && (checkResult.SelectInfo.TypeOfAdd == AddType.NewAdd) && (!ProcessDataType(EDataType.PCShortSublinks, item.GroupUuid)))
                    {
                        return false;
                    }

                    // The row is loaded by the item's ItemIndex on the open connection; the cells
                    // below overwrite fields of this model, and its Tag and LocalStatus drive the
                    // tag and error handling later.
                    var mdl = BLL.EditorDB.BPCShortSublinks.GetByIndex(dbHelper.Conn, item.ItemIndex, sqlColumns);
                    // lstUpdate holds the names of the columns that receive a new value; it
                    // decides whether the row is written at all and limits the update to those
                    // columns.
                    List<string> lstUpdate = new List<string>();
                    string line = checkResult.SelectInfo.Document[item.Line];
                    // Unlike import, quote stripping here is done on every cell at once, before
                    // any column is read.
                    string[] lineNewValue = batchWorkHelper.GetBatchLine(line);
                    // A quoted cell loses its outer quotes, as on import.
                    for (int c = 0; c < lineNewValue.Length; c++)
                    {
                        if (lineNewValue[c].Length >= 2 && lineNewValue[c][0] == '"' && lineNewValue[c][lineNewValue[c].Length - 1] == '"')
                        {
                            lineNewValue[c] = lineNewValue[c].Substring(1, lineNewValue[c].Length - 2);
                        }
                    }
                    // Update lines use a different layout: the first content field is Url1, not
                    // Text1, at column 3 with Select and 5 otherwise. The 20 fields Url1, Text2
                    // through Url10 and Pause follow in order, ending at column 22 or 24.
                    int i = 0;
                    if (checkResult.SelectInfo.BatchType == EBatchEditSelectType.Select)
                    {
                        i = 3;
                    }
                    else
                    {
                        i = 5;
                    }

                    //短链打开链接
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        // A cell counts only when the column exists and is non-empty, so this
                        // method cannot clear a value; a blank cell keeps the stored one.
                        lstUpdate.Add("Url1");
                        // As on import, URL cells pass through GetUrl while text cells are stored
                        // as read.
                        mdl.Url1 = batchWorkHelper.GetUrl(lineNewValue[i]);
                    }
                    i++;
                    //短链名称
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        lstUpdate.Add("Text2");
                        // Text2 is read from column 4 in Select mode or 6 otherwise.
                        mdl.Text2 = (lineNewValue[i]);
                    }
                    i++;
                    //短链打开链接
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        lstUpdate.Add("Url2");
                        mdl.Url2 = batchWorkHelper.GetUrl(lineNewValue[i]);
                    }
                    i++;
                    //短链名称
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        lstUpdate.Add("Text3");
                        mdl.Text3 = (lineNewValue[i]);
                    }
                    i++;
                    //短链打开链接
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        lstUpdate.Add("Url3");
                        mdl.Url3 = batchWorkHelper.GetUrl(lineNewValue[i]);
                    }
                    i++;
                    //短链名称
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        lstUpdate.Add("Text4");
                        mdl.Text4 = (lineNewValue[i]);
                    }
                    i++;
                    //短链打开链接
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        lstUpdate.Add("Url4");
                        mdl.Url4 = batchWorkHelper.GetUrl(lineNewValue[i]);
                    }
                    i++;
                    //短链名称
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        lstUpdate.Add("Text5");
                        mdl.Text5 = (lineNewValue[i]);
                    }
                    i++;
                    //短链打开链接
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        lstUpdate.Add("Url5");
                        mdl.Url5 = batchWorkHelper.GetUrl(lineNewValue[i]);
                    }
                    i++;
                    //短链名称
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        lstUpdate.Add("Text6");
                        mdl.Text6 = (lineNewValue[i]);
                    }
                    i++;
                    //短链打开链接
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        lstUpdate.Add("Url6");
                        mdl.Url6 = batchWorkHelper.GetUrl(lineNewValue[i]);
                    }
                    i++;
                    //短链名称
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        lstUpdate.Add("Text7");
                        mdl.Text7 = (lineNewValue[i]);
                    }
                    i++;
                    //短链打开链接
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        lstUpdate.Add("Url7");
                        mdl.Url7 = batchWorkHelper.GetUrl(lineNewValue[i]);
                    }
                    i++;
                    //短链名称
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        lstUpdate.Add("Text8");
                        mdl.Text8 = (lineNewValue[i]);
                    }
                    i++;
                    //短链打开链接
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        lstUpdate.Add("Url8");
                        mdl.Url8 = batchWorkHelper.GetUrl(lineNewValue[i]);
                    }
                    i++;
                    //短链名称
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        lstUpdate.Add("Text9");
                        mdl.Text9 = (lineNewValue[i]);
                    }
                    i++;
                    //短链打开链接
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        lstUpdate.Add("Url9");
                        mdl.Url9 = batchWorkHelper.GetUrl(lineNewValue[i]);
                    }
                    i++;
                    //短链名称
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        lstUpdate.Add("Text10");
                        mdl.Text10 = (lineNewValue[i]);
                    }
                    i++;
                    //短链打开链接
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        lstUpdate.Add("Url10");
                        mdl.Url10 = batchWorkHelper.GetUrl(lineNewValue[i]);
                    }
                    i++;
                    //暂停推广
                    if ((lineNewValue.Length) > i && (!string.IsNullOrEmpty(lineNewValue[i])))
                    {
                        lstUpdate.Add("Pause");
                        // Pause is the last field, column 22 or 24, and it goes through GetPause
                        // only when its cell is non-empty.
                        mdl.Pause = batchWorkHelper.GetPause(lineNewValue[i]);
                    }

                    // A line with no non-empty content cell is counted for progress but skips
                    // validation, LocalStatus, tag handling and the database write entirely.
                    if (lstUpdate.Count == 0)
                    {
                        ReportProgress(type);
                        continue;
                    }
                    // Validation runs on the whole model, so it may return errors for columns that
                    // this line did not edit.
                    List<ValidResult> result = BLL.EditorDB.BPCShortSublinks.ToValid(taskCommand.Key, mdl);
                    List<LocalStatusModel> tmpLst = null;
                    if ((result != null) && (result.Count > 0))
                    {
                        tmpLst = new List<LocalStatusModel>();
                        foreach (var it in result)
                        {
                            LocalStatusModel m = new LocalStatusModel();
                            m.ColumnName = it.ColumnName;
                            m.ErrorCode = it.ErrorCode;
                            tmpLst.Add(m);
                        }

                    }

                    // Existing LocalStatus is merged rather than replaced. Entries of the edited columns
                    // are dropped, other old entries are kept, and new
                    // errors are appended.
                    List<LocalStatusModel> oldLst = JsonHelper.Deserialize<List<LocalStatusModel>>(mdl.LocalStatus);
                    if ((tmpLst != null) && (tmpLst.Count > 0))
                    {
                        if (oldLst == null)
                        {
                            oldLst = new List<LocalStatusModel>();
                        }
                        else
                        {
                            // For example, stored errors for Url3 and Text5, an edit of Url3 and
                            // Text2, and a new error on Text2 leave Text5 and Text2: the Url3
                            // entry goes because that column was rewritten.
                            oldLst.RemoveAll(x => lstUpdate.Contains(x.ColumnName));
                        }
                        oldLst.AddRange(tmpLst);
                    }
                    else if ((oldLst != null))
                    {
                        oldLst.RemoveAll(x => lstUpdate.Contains(x.ColumnName));
                    }
                    // An empty merged list is stored as an empty string, the same as on import.
                    if ((null == oldLst) || (oldLst.Count == 0))
                    {
                        mdl.LocalStatus = "";
                    }
                    else
                    {
                        mdl.LocalStatus = JsonHelper.SerializeObject(oldLst);
                    }
                    // Tag is written for every updated row, even when its value stays the same.
                    lstUpdate.Add("Tag");
                    // Only a row still at the Default tag moves to Update and has LastUpdateTime
                    // written; a row with any other tag keeps it.
                    if (mdl.Tag == ETagType.Default)
                    {
                        mdl.Tag = ETagType.Update;
                        lstUpdate.Add("LastUpdateTime");
                    }
                    // The time is set on the model for every row, but it reaches the database only
                    // when LastUpdateTime was added to lstUpdate just above.
                    mdl.LastUpdateTime = DateTime.Now;
                    // The row is found by its UUID from the item index. UUID is not among the
                    // written columns: the model's UUID was never selected (it is 0), and with it
                    // the update wrote nothing.
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = DalFactory.EditorDB.PCShortSublinks.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_PCShortSublinks.UUID), item.ItemIndex);
                    wheres.Add(where);
                    // The update command gets the names from lstUpdate; the two SetParameter calls
                    // then fill the UUID of the where clause and the model's values for exactly
                    // those columns.
                    var dbCommand = DalFactory.EditorDB.PCShortSublinks.GetUpdateCommand(dbHelper.Conn, wheres, lstUpdate.ToArray());
                    DalFactory.EditorDB.PCShortSublinks.SetParameter(dbCommand, nameof(JW_PCShortSublinks.UUID), item.ItemIndex);
                    DalFactory.EditorDB.PCShortSublinks.SetParameter(dbCommand, mdl, lstUpdate.ToArray());
                    DalFactory.EditorDB.PCShortSublinks.ExecuteNonQuery(dbCommand);
                    // When IgnoreTagCheck is 0, a second command from GetDefaultTagCommand runs
                    // for the same UUID right after the update; with any other value that step is
                    // skipped.
                    if (EditorConfig.IgnoreTagCheck == 0)
                    {
                        var defaultCmd = DalFactory.EditorDB.PCShortSublinks.GetDefaultTagCommand(dbHelper.Conn, 0);
                        DalFactory.EditorDB.PCShortSublinks.SetParameter(defaultCmd, nameof(JW_PCShortSublinks.UUID), item.ItemIndex);
                        DalFactory.EditorDB.PCShortSublinks.ExecuteNonQuery(defaultCmd);
                    }
                    // Outside NewAdd only the group's tree edit status is recorded; unlike import,
                    // no grid index entry is added here.
                    if (checkResult.SelectInfo.TypeOfAdd != AddType.NewAdd)
                    {
                        treeEditStatusFactory.Add(EDataType.PCShortSublinks, item.GroupUuid);
                    }
                    // Together with the report on the skip path above, each processed item reports
                    // progress exactly once.
                    ReportProgress(type);
                }
                // Reached only when every item was handled without cancel, refusal or error; an
                // empty list also returns true.
                return true;
            }

            catch (Exception ex)
            {
                // Same logging and false result as on import; rows updated before the exception
                // keep their changes.
                App.Logging.LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(-759633578), ex);
                return false;
            }
        }
    }
}

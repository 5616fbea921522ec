/*
 * Builds and writes mobile short sublink rows from a batch text document, either inserting new
 * rows or updating existing ones in place. Both routines walk the check items stored in
 * checkResult for their batch data type, read each item's source line from
 * checkResult.SelectInfo.Document, split it with batchWorkHelper and map its fields by position
 * onto an MMobileShortSublinks model. Each row is then validated with
 * BMobileShortSublinks.ToValid, the errors are stored as JSON in LocalStatus, and the row is
 * written through DalFactory commands on dbHelper.Conn. Progress is reported once per item, and
 * taskCommand.IsCancel is checked at the start of each item. Each routine returns false on cancel,
 * on a failed group check or on any exception (which is logged), and true when every item is
 * processed.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using Editor.Domain.Common.Batch;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using Editor.BLL.EditorDB;
using Editor.DalInterface.Basic;
using Prilarix.Common;
using Editor.Domain.Common;
using App.Logging;

namespace Editor.BLL.ImportExport.Batch
{
    public partial class BatchWorkData
    {
        /// <summary>
        /// 处理MobileShortSublinks数据
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool InsertShortSublinkItems()
        {
            // Inserts one row per item in the MobileShortSublinksAdd list. Everything after the
            // lookup is inside this try, so a missing dictionary key or a failed database call is
            // logged and turns into a false result instead of an exception.
            try
            {
                EBatchDataType dataType;
                dataType = EBatchDataType.MobileShortSublinksAdd;

                List<BatchEditCheckItem> checkItems;
                // The dictionary indexer throws KeyNotFoundException when the check result has no
                // entry for this data type; the catch below turns that into a false return.
                checkItems = checkResult.DicCheckItem[dataType];

                foreach (var item in checkItems)
                {
                    // 判断是否已经取消
                    if (taskCommand.IsCancel)
                    {
                        // Cancellation is only seen between items, so a cancel takes effect after
                        // the current item's insert has finished.
                        return false;
                    }

                    #region 追加新数据时验证组UUID是否存在

                    // The group check runs only when the selection itself is of this data type and
                    // is a NewAdd. A false result from ProcessDataType stops the whole batch, not
                    // just this item.
                    if (checkResult.SelectInfo.DataType == EDataType.MobileShortSublinks && checkResult.SelectInfo.TypeOfAdd == AddType.NewAdd)
                    {
                        if (!ProcessDataType(EDataType.MobileShortSublinks, item.GroupUuid))
                        {
                            return false;
                        }
                    }

                    #endregion

                    MMobileShortSublinks model;
                    model = new MMobileShortSublinks();

                    // Defaults are applied first, so every field assigned below overwrites
                    // whatever SetAddDefault put there; fields not assigned here keep their
                    // default values.
                    BMobileShortSublinks.SetAddDefault(taskCommand.Key, model);

                    model.GroupUUID = item.GroupUuid;
                    // Group and plan IDs are looked up from UUID maps built during checking. A
                    // UUID missing from either map throws KeyNotFoundException, which ends the
                    // loop through the catch.
                    model.GroupID = checkResult.DicGroupUuid[item.GroupUuid];
                    model.PlanUUID = item.PlanUuid;
                    model.PlanID = checkResult.DicPlanUuid[item.PlanUuid];
                    // The item's ItemIndex becomes the new row's UUID. The update routine uses the
                    // same value to find the row again.
                    model.UUID = item.ItemIndex;

                    string str;
                    str = checkResult.SelectInfo.Document[item.Line];
                    string[] array;
                    array = batchWorkHelper.GetBatchLine(str);
                    int i;

                    // The first field read differs by selection mode: Select starts at field 0,
                    // any other mode at field 2. In Select mode, Text1 is field 0, Url1 field 1,
                    // Text2 field 2, and so on up to Text10 at 18, Url10 at 19 and Pause at 20. In
                    // other modes each of these moves up by 2, so Pause is field 22.
                    if (checkResult.SelectInfo.BatchType == EBatchEditSelectType.Select)
                    {
                        i = 0;
                    }
                    else
                    {
                        i = 2;
                    }

                    string value;
                    // A field beyond the end of the split line is treated as an empty string. For
                    // example, a Select-mode line with only three fields fills Text1, Url1 and
                    // Text2, and every later Text field becomes "".
                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            // Strips one leading and one trailing character when the field starts
                            // and ends with a double quote, so "\"abc\"" becomes "abc". A single
                            // quote character, or a field with no closing quote, is kept as it is.
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    model.Text1 = value;
                    // The index advances after every field whether or not the field existed, so
                    // positions stay fixed even on short lines.
                    i++;

                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    // URL fields pass through batchWorkHelper.GetUrl after quote stripping,
                    // including the empty string used for a missing field, so the stored value is
                    // whatever GetUrl returns for "".
                    model.Url1 = batchWorkHelper.GetUrl(value);
                    i++;

                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    model.Text2 = value;
                    i++;
                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    model.Url2 = batchWorkHelper.GetUrl(value);
                    i++;
                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    model.Text3 = value;
                    i++;
                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    model.Url3 = batchWorkHelper.GetUrl(value);
                    i++;
                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    model.Text4 = value;
                    i++;
                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    model.Url4 = batchWorkHelper.GetUrl(value);
                    i++;
                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    model.Text5 = value;
                    i++;
                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    model.Url5 = batchWorkHelper.GetUrl(value);
                    i++;
                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    model.Text6 = value;
                    i++;
                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    model.Url6 = batchWorkHelper.GetUrl(value);
                    i++;

                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    model.Text7 = value;
                    i++;

                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    model.Url7 = batchWorkHelper.GetUrl(value);
                    i++;

                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    model.Text8 = value;
                    i++;

                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    model.Url8 = batchWorkHelper.GetUrl(value);
                    i++;

                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    model.Text9 = value;
                    i++;

                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    model.Url9 = batchWorkHelper.GetUrl(value);
                    i++;

                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    model.Text10 = value;
                    i++;

                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    model.Url10 = batchWorkHelper.GetUrl(value);
                    i++;

                    if (array.Length > i)
                    {
                        value = array[i];
                        if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        {
                            int length;
                            length = value.Length;
                            value = value.Substring(1, length - 2);
                        }
                    }
                    else
                    {
                        value = "";
                    }
                    // Pause is the last positional field and goes through GetPause. The index is
                    // not advanced again, because nothing is read after it.
                    model.Pause = batchWorkHelper.GetPause(value);

                    // These two calls come after every field is filled and before validation, so
                    // they see the row's final imported values.
                    BMobileShortSublinks.UpdateRepeat(model);
                    BMobileShortSublinks.UpdateBak(model);

                    // ToValid checks the whole model. Each ValidResult is reduced to its column
                    // name and error code so it can be stored on the row.
                    var items = BMobileShortSublinks.ToValid(taskCommand.Key, model);
                    List<LocalStatusModel> result = null;
                    if (items != null && items.Count > 0)
                    {
                        result = new List<LocalStatusModel>();
                        foreach (ValidResult valid in items)
                        {
                            LocalStatusModel view = new LocalStatusModel();
                            view.ColumnName = valid.ColumnName;
                            view.ErrorCode = valid.ErrorCode;
                            result.Add(view);
                        }
                    }
                    // A row with no validation errors gets an empty LocalStatus rather than a
                    // serialized empty list. The update routine reads this back through
                    // JsonHelper.Deserialize.
                    if (result == null || result.Count == 0)
                    {
                        model.LocalStatus = "";
                    }
                    else
                    {
                        model.LocalStatus = JsonHelper.SerializeObject(result);
                    }

                    // A new insert command is built for each item on the shared connection, and
                    // its parameters are taken from the fully populated model.
                    var command = DalFactory.EditorDB.MobileShortSublinks.GetInsertCommand(dbHelper.Conn);
                    DalFactory.EditorDB.MobileShortSublinks.SetParameter(command, model);
                    DalFactory.EditorDB.MobileShortSublinks.ExecuteNonQuery(command);

                    // Grid index and tree edit status entries are recorded only when the selection
                    // is not a NewAdd. In the NewAdd case the group was checked through
                    // ProcessDataType above instead.
                    if (checkResult.SelectInfo.TypeOfAdd != AddType.NewAdd)
                    {
                        gridIndexFactory.Add(EDataType.MobileShortSublinks, model.GroupUUID, model.UUID);

                        treeEditStatusFactory.Add(EDataType.MobileShortSublinks, model.GroupUUID);
                    }

                    // Progress is reported once per inserted item, after its insert command has
                    // run.
                    ReportProgress(dataType);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception in any item ends the whole batch here. The error is logged with
                // the current stack trace and the method reports failure.
                LogContext.GetLogger().Print.Error(GetStackTrace(), ex);

                return false;
            }
        }
        /// <summary>
        /// Applies partial updates to existing rows for each item in the MobileShortSublinksUpdate
        /// list. Only non-empty fields in the line are written, so empty fields leave the stored
        /// values unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateShortSublinkItems()
        {
            try
            {
                #region 变量

                EBatchDataType type;
                type = EBatchDataType.MobileShortSublinksUpdate;

                List<BatchEditCheckItem> items;
                // Throws KeyNotFoundException when no update list exists for this type, which the
                // catch turns into a false result.
                items = checkResult.DicCheckItem[type];

                #endregion

                foreach (var checkItem in items)
                {
                    #region 供回写时修改

                    // The list of changed column names is rebuilt for every item at 536. The same
                    // list drives the LocalStatus merge, the update statement and its parameters.
                    List<string> columns;

                    #endregion

                    // 判断是否已经取消
                    if (taskCommand.IsCancel)
                    {
                        return false;
                    }

                    #region 构造修改列

                    // These column descriptors name LocalStatus and Tag and are passed to
                    // GetByIndex. The code below reads both columns from the loaded model,
                    // LocalStatus for merging errors and Tag for the status change.
                    SqlColumn[] sqlColumn = new SqlColumn[] { new SqlColumn() { ColumnName = nameof(JW_MobileShortSublinks.LocalStatus), TableName = JW_MobileShortSublinks.TableName },
				new SqlColumn() { ColumnName = nameof(JW_MobileShortSublinks.Tag), TableName = JW_MobileShortSublinks.TableName }
			};

                    #endregion

                    #region 追加新数据时验证组UUID是否存在

                    // Same group check as in the insert path. A false result aborts the whole
                    // update batch.
                    if (checkResult.SelectInfo.DataType == EDataType.MobileShortSublinks && checkResult.SelectInfo.TypeOfAdd == AddType.NewAdd)
                    {
                        if (!ProcessDataType(EDataType.MobileShortSublinks, checkItem.GroupUuid))
                        {
                            return false;
                        }
                    }

                    #endregion
                    // 获得数据
                    MMobileShortSublinks model;
                    // The existing row is looked up by the item's ItemIndex, which is the row UUID
                    // set at insert time.
                    model = BMobileShortSublinks.GetByIndex(dbHelper.Conn, checkItem.ItemIndex, sqlColumn);

                    columns = new List<string>();
                    string text;
                    text = checkResult.SelectInfo.Document[checkItem.Line];
                    string[] array;
                    array = batchWorkHelper.GetBatchLine(text);
                    int i;

                    // Update lines use a different layout from insert lines. In Select mode Url1
                    // is read from field 3, and in other modes from field 5. With Select, Text2 is
                    // 4 and Url2 is 5, continuing through Text10 at 20, Url10 at 21 and Pause at
                    // 22; otherwise each position is 2 higher, so Pause is 24.
                    if (checkResult.SelectInfo.BatchType == EBatchEditSelectType.Select)
                    {
                        i = 3;
                    }
                    else
                    {
                        i = 5;
                    }

                    // An absent or empty field means "leave unchanged": the column is neither
                    // added to the list nor assigned. Unlike the insert path, no surrounding
                    // quotes are stripped from these values.
                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Url1));
                        // Each changed column is recorded by its nameof name so the update
                        // statement and its parameter binding use exactly the same column set.
                        model.Url1 = batchWorkHelper.GetUrl(array[i]);
                    }
                    i++;

                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Text2));
                        model.Text2 = array[i];
                    }
                    i++;

                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Url2));
                        model.Url2 = batchWorkHelper.GetUrl(array[i]);
                    }
                    i++;

                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Text3));
                        model.Text3 = array[i];
                    }
                    i++;

                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Url3));
                        model.Url3 = batchWorkHelper.GetUrl(array[i]);
                    }
                    i++;

                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Text4));
                        model.Text4 = array[i];
                    }
                    i++;

                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Url4));
                        model.Url4 = batchWorkHelper.GetUrl(array[i]);
                    }
                    i++;

                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Text5));
                        model.Text5 = array[i];
                    }
                    i++;

                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Url5));
                        model.Url5 = batchWorkHelper.GetUrl(array[i]);
                    }
                    i++;

                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Text6));
                        model.Text6 = array[i];
                    }
                    i++;

                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Url6));
                        model.Url6 = batchWorkHelper.GetUrl(array[i]);
                    }
                    i++;

                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Text7));
                        model.Text7 = array[i];
                    }
                    i++;

                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Url7));
                        model.Url7 = batchWorkHelper.GetUrl(array[i]);
                    }
                    i++;

                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Text8));
                        model.Text8 = array[i];
                    }
                    i++;

                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Url8));
                        model.Url8 = batchWorkHelper.GetUrl(array[i]);
                    }
                    i++;

                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Text9));
                        model.Text9 = array[i];
                    }
                    i++;

                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Url9));
                        model.Url9 = batchWorkHelper.GetUrl(array[i]);
                    }
                    i++;

                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Text10));
                        model.Text10 = array[i];
                    }
                    i++;

                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Url10));
                        model.Url10 = batchWorkHelper.GetUrl(array[i]);
                    }
                    i++;

                    // Pause is the final field read. As with the other fields, an empty value
                    // leaves the stored pause as it is.
                    if (array.Length > i && !string.IsNullOrEmpty(array[i]))
                    {
                        columns.Add(nameof(JW_MobileShortSublinks.Pause));
                        model.Pause = batchWorkHelper.GetPause(array[i]);
                    }

                    // A line with no non-empty fields causes no database write: the item is
                    // counted for progress and skipped. Its LocalStatus, Tag and LastUpdateTime
                    // stay unchanged.
                    if (columns.Count == 0)
                    {
                        ReportProgress(type);

                        continue;
                    }

                    // Validation runs on the whole merged model, which combines the stored values
                    // with the values changed by this line.
                    var validItems = BMobileShortSublinks.ToValid(taskCommand.Key, model);
                    List<LocalStatusModel> result = null;
                    if (validItems != null && validItems.Count > 0)
                    {
                        result = new List<LocalStatusModel>();
                        foreach (ValidResult valid in validItems)
                        {
                            LocalStatusModel view = new LocalStatusModel();
                            view.ColumnName = valid.ColumnName;
                            view.ErrorCode = valid.ErrorCode;
                            result.Add(view);
                        }
                    }
                    // The row's previous errors are loaded from its stored LocalStatus JSON.
                    List<LocalStatusModel> lstOldResult = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                    // Old errors for the columns changed by this line are replaced, and errors for
                    // other columns are kept. For example, old errors on Url1 and Text3 with only
                    // Url1 changed: the Url1 entry is removed, Text3 stays, and the new results
                    // are appended. If validation returns nothing, only the Url1 entry is removed.
                    if (result != null && result.Count > 0)
                    {
                        if (lstOldResult == null)
                        {
                            lstOldResult = new List<LocalStatusModel>();
                        }
                        else
                        {
                            lstOldResult.RemoveAll(m => columns.Contains(m.ColumnName));
                        }
                        lstOldResult.AddRange(result);
                    }
                    else
                    {
                        if (lstOldResult != null)
                        {
                            lstOldResult.RemoveAll(m => columns.Contains(m.ColumnName));
                        }
                    }
                    // An empty merged list is stored as "", matching the insert path, instead of
                    // an empty JSON array.
                    if (lstOldResult == null || lstOldResult.Count == 0)
                    {
                        model.LocalStatus = "";
                    }
                    else
                    {
                        model.LocalStatus = JsonHelper.SerializeObject(lstOldResult);
                    }

                    // LocalStatus is always written when a row is updated, because the merge above
                    // may have changed it even when no new errors were found.
                    columns.Add(nameof(JW_MobileShortSublinks.LocalStatus));
                    // Only a Default tag becomes Update. Any other tag is left as it is and is not
                    // added to the written columns.
                    if (model.Tag == ETagType.Default)
                    {
                        model.Tag = ETagType.Update;
                        columns.Add(nameof(JW_MobileShortSublinks.Tag));
                    }

                    // The timestamp uses local time from DateTime.Now and is written with every
                    // actual update.
                    model.LastUpdateTime = DateTime.Now;
                    columns.Add(nameof(JW_MobileShortSublinks.LastUpdateTime));

                    List<SqlWhere> wheres;
                    wheres = new List<SqlWhere>();
                    // The update targets the row whose UUID equals the item's ItemIndex. The UUID
                    // parameter is bound separately at 756, before the column values are bound.
                    var where = DalFactory.EditorDB.MobileShortSublinks.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", checkItem.ItemIndex);
                    wheres.Add(where);

                    // The columns array is final at this point. The same snapshot order is used
                    // for both the statement and the value binding, so nothing may be added to the
                    // list after these calls.
                    var command = DalFactory.EditorDB.MobileShortSublinks.GetUpdateCommand(dbHelper.Conn, wheres, columns.ToArray());
                    DalFactory.EditorDB.MobileShortSublinks.SetParameter(command, "UUID", checkItem.ItemIndex);
                    DalFactory.EditorDB.MobileShortSublinks.SetParameter(command, model, columns.ToArray());
                    DalFactory.EditorDB.MobileShortSublinks.ExecuteNonQuery(command);

                    // Unless the tag check is turned off, a second command is sent for the row
                    // after the update, using the row's UUID from the check item.
                    if (EditorConfig.IgnoreTagCheck == 0)
                    {
                        // The command is run only when EditorConfig.IgnoreTagCheck is 0. It is
                        // bound only to the row's UUID.
                        var tagCommand = DalFactory.EditorDB.MobileShortSublinks.GetDefaultTagCommand(dbHelper.Conn, 0);
                        DalFactory.EditorDB.MobileShortSublinks.SetParameter(tagCommand, "UUID", checkItem.ItemIndex);
                        DalFactory.EditorDB.MobileShortSublinks.ExecuteNonQuery(tagCommand);
                    }

                    // Only the tree edit status is recorded for updates; the grid index is not
                    // touched, because the row already exists. This is skipped for NewAdd
                    // selections.
                    if (checkResult.SelectInfo.TypeOfAdd != AddType.NewAdd)
                    {
                        treeEditStatusFactory.Add(EDataType.MobileShortSublinks, checkItem.GroupUuid);
                    }

                    // Progress is reported once per processed item, both here and on the skip path
                    // at 693.
                    ReportProgress(type);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure in any item ends the update batch, is logged with the stack trace
                // and yields false.
                LogContext.GetLogger().Print.Error(GetStackTrace(), ex);

                return false;
            }
        }
    }
}

/*
 * Applies one edited value, aData, to the column named by aColumn on every guide row whose UUID is
 * in a batch, then revalidates each row and saves it. For each row it keeps the row's stored
 * per-column error list in LocalStatus up to date and marks Default rows as Update. Only the
 * columns in _UpdateColumns are written. The method shares state with the rest of
 * DefaultEditState: _TaskResult and aComm.IsCancel stop the work, _UpdateTime stamps rows,
 * _TreeStatus collects group UUIDs, and _TaskCurrentCount with _TaskTotalCount drive progress
 * reports. An exception is logged and sets _TaskResult false, so every later call returns at once.
 */
using App.Logging;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace Editor.BLL.EditorDB
{
    public partial class BGuides
    {
        private sealed partial class DefaultEditState
        {
            /// <summary>
            /// Handles one batch of guide UUIDs. Rows are read and updated one at a time over
            /// _DBHelper.Conn, so a batch cut short by cancellation, failure or an exception leaves
            /// the rows before that point already written.
            /// </summary>
            internal void ProcessGuideTasks(List<Int64> taskUuid)
            {
                try
                {
                    // The catch block below sets _TaskResult false, so once any batch throws,
                    // every later batch returns here without touching the database.
                    if (_TaskResult == false) return;
                    // Cancellation is checked before any command is built, so a cancelled
                    // operation opens nothing.
                    if (aComm.IsCancel) return;

                    // This list holds only one condition: the UUID filter built next.
                    List<SqlWhere> listSqlWhere = new List<SqlWhere>();

                    // Restricts the select to rows whose UUID appears in taskUuid. For example,
                    // taskUuid [5, 9] reads at most the rows with UUID 5 and 9.
                    SqlWhere sqlWhere = guideDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    listSqlWhere.Add(sqlWhere);

                    // The select, update and default-tag commands and the reader are created once
                    // and reused for every row; only their parameters change per row. Each exit
                    // path, including the early returns inside the loop, disposes all four through
                    // these using blocks.
                    using (DbCommand cmdSelect = guideDal.GetSelectCommand(_DBHelper.Conn, listSqlWhere, null, null, null))
                    using (DbCommand cmdUpdate = guideDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (DbCommand cmdDefaultTag = guideDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader reader = guideDal.ExecuteReader(cmdSelect))
                    {
                        // A null reader means there is nothing to process. Returning here still
                        // disposes the three commands.
                        if (reader == null) return;

                        // Each row is handled completely before the next one is read: it is
                        // modified, validated, written, tagged and counted in that order.
                        while (reader.Read())
                        {
                            // These checks run again for every row, so a cancel or a failure in
                            // the middle of a batch stops before the next row is changed. Rows
                            // already updated stay updated.
                            if (_TaskResult == false) return;
                            if (aComm.IsCancel) return;

                            // A new model is built for each row, so values cannot carry over from
                            // the previous row.
                            MGuides aModel = new MGuides();
                            // The model is filled from the whole stored row. This lets validation
                            // and the update see every column, not only the edited one.
                            ReaderToModel(reader, aModel);

                            // Writes aData into the one property named by aColumn. For example,
                            // aColumn "Url23" changes only Url23. A name that matches no case
                            // leaves the model as it was read, but the row is still revalidated,
                            // stamped and updated below.
                            switch (aColumn)
                            {
                                case "Title1":
                                    {
                                        aModel.Title1 = aData;
                                        break;
                                    }
                                case "Title2":
                                    {
                                        aModel.Title2 = aData;
                                        break;
                                    }
                                case "Title3":
                                    {
                                        aModel.Title3 = aData;
                                        break;
                                    }
                                case "Text11":
                                    {
                                        aModel.Text11 = aData;
                                        break;
                                    }
                                case "Text12":
                                    {
                                        aModel.Text12 = aData;
                                        break;
                                    }
                                case "Text13":
                                    {
                                        aModel.Text13 = aData;
                                        break;
                                    }
                                case "Text14":
                                    {
                                        aModel.Text14 = aData;
                                        break;
                                    }
                                case "Text15":
                                    {
                                        aModel.Text15 = aData;
                                        break;
                                    }
                                case "Text16":
                                    {
                                        aModel.Text16 = aData;
                                        break;
                                    }
                                case "Text17":
                                    {
                                        aModel.Text17 = aData;
                                        break;
                                    }
                                case "Text18":
                                    {
                                        aModel.Text18 = aData;
                                        break;
                                    }
                                case "Text19":
                                    {
                                        aModel.Text19 = aData;
                                        break;
                                    }
                                case "Text110":
                                    {
                                        aModel.Text110 = aData;
                                        break;
                                    }
                                case "Text21":
                                    {
                                        aModel.Text21 = aData;
                                        break;
                                    }
                                case "Text22":
                                    {
                                        aModel.Text22 = aData;
                                        break;
                                    }
                                case "Text23":
                                    {
                                        aModel.Text23 = aData;
                                        break;
                                    }
                                case "Text24":
                                    {
                                        aModel.Text24 = aData;
                                        break;
                                    }
                                case "Text25":
                                    {
                                        aModel.Text25 = aData;
                                        break;
                                    }
                                case "Text26":
                                    {
                                        aModel.Text26 = aData;
                                        break;
                                    }
                                case "Text27":
                                    {
                                        aModel.Text27 = aData;
                                        break;
                                    }
                                case "Text28":
                                    {
                                        aModel.Text28 = aData;
                                        break;
                                    }
                                case "Text29":
                                    {
                                        aModel.Text29 = aData;
                                        break;
                                    }
                                case "Text210":
                                    {
                                        aModel.Text210 = aData;
                                        break;
                                    }
                                case "Text31":
                                    {
                                        aModel.Text31 = aData;
                                        break;
                                    }
                                case "Text32":
                                    {
                                        aModel.Text32 = aData;
                                        break;
                                    }
                                case "Text33":
                                    {
                                        aModel.Text33 = aData;
                                        break;
                                    }
                                case "Text34":
                                    {
                                        aModel.Text34 = aData;
                                        break;
                                    }
                                case "Text35":
                                    {
                                        aModel.Text35 = aData;
                                        break;
                                    }
                                case "Text36":
                                    {
                                        aModel.Text36 = aData;
                                        break;
                                    }
                                case "Text37":
                                    {
                                        aModel.Text37 = aData;
                                        break;
                                    }
                                case "Text38":
                                    {
                                        aModel.Text38 = aData;
                                        break;
                                    }
                                case "Text39":
                                    {
                                        aModel.Text39 = aData;
                                        break;
                                    }
                                case "Text310":
                                    {
                                        aModel.Text310 = aData;
                                        break;
                                    }
                                case "Url11":
                                    {
                                        aModel.Url11 = aData;
                                        break;
                                    }
                                case "Url12":
                                    {
                                        aModel.Url12 = aData;
                                        break;
                                    }
                                case "Url13":
                                    {
                                        aModel.Url13 = aData;
                                        break;
                                    }
                                case "Url14":
                                    {
                                        aModel.Url14 = aData;
                                        break;
                                    }
                                case "Url15":
                                    {
                                        aModel.Url15 = aData;
                                        break;
                                    }
                                case "Url16":
                                    {
                                        aModel.Url16 = aData;
                                        break;
                                    }
                                case "Url17":
                                    {
                                        aModel.Url17 = aData;
                                        break;
                                    }
                                case "Url18":
                                    {
                                        aModel.Url18 = aData;
                                        break;
                                    }
                                case "Url19":
                                    {
                                        aModel.Url19 = aData;
                                        break;
                                    }
                                case "Url110":
                                    {
                                        aModel.Url110 = aData;
                                        break;
                                    }
                                case "Url21":
                                    {
                                        aModel.Url21 = aData;
                                        break;
                                    }
                                case "Url22":
                                    {
                                        aModel.Url22 = aData;
                                        break;
                                    }
                                case "Url23":
                                    {
                                        aModel.Url23 = aData;
                                        break;
                                    }
                                case "Url24":
                                    {
                                        aModel.Url24 = aData;
                                        break;
                                    }
                                case "Url25":
                                    {
                                        aModel.Url25 = aData;
                                        break;
                                    }
                                case "Url26":
                                    {
                                        aModel.Url26 = aData;
                                        break;
                                    }
                                case "Url27":
                                    {
                                        aModel.Url27 = aData;
                                        break;
                                    }
                                case "Url28":
                                    {
                                        aModel.Url28 = aData;
                                        break;
                                    }
                                case "Url29":
                                    {
                                        aModel.Url29 = aData;
                                        break;
                                    }
                                case "Url210":
                                    {
                                        aModel.Url210 = aData;
                                        break;
                                    }
                                case "Url31":
                                    {
                                        aModel.Url31 = aData;
                                        break;
                                    }
                                case "Url32":
                                    {
                                        aModel.Url32 = aData;
                                        break;
                                    }
                                case "Url33":
                                    {
                                        aModel.Url33 = aData;
                                        break;
                                    }
                                case "Url34":
                                    {
                                        aModel.Url34 = aData;
                                        break;
                                    }
                                case "Url35":
                                    {
                                        aModel.Url35 = aData;
                                        break;
                                    }
                                case "Url36":
                                    {
                                        aModel.Url36 = aData;
                                        break;
                                    }
                                case "Url37":
                                    {
                                        aModel.Url37 = aData;
                                        break;
                                    }
                                case "Url38":
                                    {
                                        aModel.Url38 = aData;
                                        break;
                                    }
                                case "Url39":
                                    {
                                        aModel.Url39 = aData;
                                        break;
                                    }
                                case "Url310":
                                    {
                                        aModel.Url310 = aData;
                                        break;
                                    }
                            }

                            // Validates the whole model with aKey. Each result carries the name of
                            // a column and an error code.
                            List<ValidResult> validResult = ToValid(aKey, aModel);
                            // listStatus stays null when validation reports nothing. The merge
                            // below treats that as "no errors".
                            List<LocalStatusModel> listStatus = null;
                            if (validResult != null && validResult.Count > 0)
                            {
                                listStatus = new List<LocalStatusModel>();

                                // Each validation result becomes one status entry, so the number
                                // of entries matches the number of results.
                                foreach (ValidResult result in validResult)
                                {
                                    // Only the column name and the error code are carried into the
                                    // status that is saved.
                                    LocalStatusModel status = new LocalStatusModel();
                                    status.ColumnName = result.ColumnName;
                                    status.ErrorCode = result.ErrorCode;

                                    listStatus.Add(status);
                                }
                            }

                            // LocalStatus holds the errors from earlier edits as JSON. Both
                            // branches below handle a null result from deserializing.
                            List<LocalStatusModel> oldStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(aModel.LocalStatus);
                            // Replaces the entries for aColumn and keeps the errors recorded for
                            // other columns. For example, old [Title1:e1, Url11:e2], aColumn
                            // "Title1" and new [Title1:e3] give [Url11:e2, Title1:e3].
                            if (listStatus != null && listStatus.Count > 0)
                            {
                                //有错误时，更新当前的状态
                                if (oldStatus == null)
                                    oldStatus = new List<LocalStatusModel>();
                                else
                                    oldStatus.RemoveAll(x => x.ColumnName == aColumn);
                                // Every new result is appended, whatever column it names. Only the
                                // entries for aColumn were removed before this.
                                oldStatus.AddRange(listStatus);
                            }
                            else if (oldStatus != null)
                            {
                                //无错误时，删除当前的状态
                                oldStatus.RemoveAll(x => x.ColumnName == aColumn);
                            }
                            // An empty list is stored as an empty string, not as "[]". For
                            // example, old [Title1:e1], with aColumn "Title1" now valid, becomes
                            // an empty list, so "" is saved.
                            if (oldStatus == null || oldStatus.Count == 0)
                            {
                                //已验证过，且无错误
                                aModel.LocalStatus = "";
                            }
                            else
                                //序列化成字符串，以便保存到数据库
                                aModel.LocalStatus = JsonHelper.SerializeObject(oldStatus);

                            // Only a Default tag is changed to Update. Any other tag value is left
                            // as it is.
                            if (aModel.Tag == ETagType.Default)
                                //只要修改，就标记为需要保存到服务器去
                                aModel.Tag = ETagType.Update;
                            // Every row touched in this operation gets the same _UpdateTime, not
                            // the moment that row was processed.
                            aModel.LastUpdateTime = _UpdateTime;

                            //只更新必须更新的数据项，避免更新了不必要更新的项而导致冲突，尤其是grid中的数据
                            guideDal.SetParameter(cmdUpdate, "UUID", aModel.UUID);
                            // Fills the parameters for the _UpdateColumns only, taking their
                            // values from the model. The UUID parameter set on the line above
                            // picks the row to update.
                            guideDal.SetParameter(cmdUpdate, aModel, _UpdateColumns.ToArray());
                            // The update runs once for each row, before the tag command for that
                            // same row.
                            guideDal.ExecuteNonQuery(cmdUpdate);

                            //将更改了值的数据标记为Tag，表示需要合并到服务器去
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                // This whole block is skipped when EditorConfig.IgnoreTagCheck is
                                // non-zero. Otherwise the tag command runs with the UUID of the
                                // row just updated.
                                guideDal.SetParameter(cmdDefaultTag, "UUID", aModel.UUID);
                                guideDal.ExecuteNonQuery(cmdDefaultTag);
                            }

                            // Adds the row's GroupUUID to _TreeStatus under the Guides data type,
                            // so the groups touched by this edit are collected across all rows and
                            // batches.
                            _TreeStatus.Add(EDataType.Guides, aModel.GroupUUID);
                            // _TaskCurrentCount is passed by reference and is shared across
                            // batches, so the count keeps growing through the whole operation
                            // instead of restarting for each batch.
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            // Reports progress after each row, as the current count against
                            // _TaskTotalCount.
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure in querying, validating, serializing or updating ends up here.
                    // The error is logged instead of being thrown to the caller.
                    LogContext.GetLogger().Print.Error(e);
                    // Setting _TaskResult false stops the loop of any batch still running and
                    // makes every later call return at its first check.
                    _TaskResult = false;
                }
            }
        }
    }
}

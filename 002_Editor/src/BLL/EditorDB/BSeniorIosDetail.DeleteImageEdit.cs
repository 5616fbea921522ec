/*
 * Applies three kinds of bulk edit to MSeniorIosDetail records whose ids come from
 * aKey.UUIDs.WorkSplit(), in groups of 30 ids. For each group, a worker lambda selects the rows
 * and loads each one into a fresh model. It then runs a per-record edit function, re-validates,
 * and merges the new errors into the stored LocalStatus JSON before writing the row back. The
 * lambda and its caller share a _TaskResult flag and the progress counters on aComm. Cancellation
 * is checked before each group, before each row and after each group.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Prilarix.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosDetail
    {
        /// <summary>
        /// Applies a delete edit to each selected record in chunks of 30, re-validates the edited
        /// columns, merges their errors into the stored LocalStatus list, and writes each record
        /// back. A backup run inserts a copy; otherwise the listed columns are updated in place.
        /// Returns false when cancelled, or when a caught exception stops later chunks.
        /// </summary>
        private bool DeleteEdit(TaskCommand aComm, WordDeleteEditModel aData, DBHelper aHelper, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            AdvEditResult aEditResult)
        {
            // Captured by the worker lambda. Once an exception clears it, every later chunk
            // returns at its first check, so the method returns false.
            bool _TaskResult = true;
            // Taken once before any chunk, so every record updated in place during this run gets
            // the same LastUpdateTime.
            var _UpdateTime = DateTime.Now;
            // Handles one chunk of ids. It never lets an exception escape and signals failure only
            // by clearing _TaskResult.
            Action<List<long>> aWork = (xx) =>
            {
                try
                {
                    // A failure in an earlier chunk makes every remaining chunk a no-op.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    // The commands are built per chunk and disposed when it ends. With NeedBackup
                    // the edited record goes through the insert command as a new row; otherwise it
                    // goes through the update command.
                    using (var cSelect = ContainSelectCommand(aHelper.Conn, xx))
                    using (var cUpdate = aData.NeedBackup ? InsertCommand(aHelper.Conn) : UpdateCommands(aHelper.Conn))
                    using (var cDefaultTag = DefaultTagCommand(aHelper.Conn))
                    using (var reader = aHelper.DBHelp.ExecuteReader(cSelect))
                    {
                        // With a null reader the chunk ends with no rows processed and no progress
                        // reported.
                        if (reader != null)
                        {
                            // The counters are copied once per chunk. Each processed row, written
                            // or skipped, sets aComm.WorkCounts from CountIncrement on the local
                            // copy and reports it against the total.
                            int _TaskTotalCount = aComm.TotalCounts, _TaskCurrentCount = aComm.WorkCounts;
                            while (reader.Read())
                            {
                                // Checked again per row so a failure or a cancel stops partway
                                // through a chunk.
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                var vMod = new MSeniorIosDetail();
                                ReaderToModel(reader, vMod, null);
                                // When the edit function returns false, nothing is written and
                                // SuccessCount is not touched, but the row still advances
                                // progress.
                                if (!DeleteEditFun(vMod, aData))
                                {
                                    aComm.WorkCounts = _TaskCurrentCount.CountIncrement();
                                    aComm.ReportValue(aComm.WorkCounts, _TaskTotalCount);
                                    continue;
                                }
                                //更新Mod
                                if (aData.NeedBackup)
                                {
                                    // In backup mode the model goes through SetAddDefault with the
                                    // key and then UpdateBak before the insert; LastUpdateTime is
                                    // stamped only in the in-place branch.
                                    SetAddDefault(aKey, vMod);
                                    UpdateBak(vMod);
                                }
                                else
                                {
                                    vMod.LastUpdateTime = _UpdateTime;
                                }
                                // Validation covers only the edited columns in aData.Coloums. Each
                                // result is reduced to a LocalStatusModel holding just ColumnName
                                // and ErrorCode.
                                var vResult = ToValid(aKey, vMod, aData.Coloums, true);
                                //错误对象
                                List<LocalStatusModel> VJc = null;
                                if (vResult != null && vResult.Count > 0)
                                {
                                    VJc = new List<LocalStatusModel>();
                                    foreach (var item in vResult)
                                    {
                                        LocalStatusModel it = new LocalStatusModel();
                                        it.ColumnName = item.ColumnName;
                                        it.ErrorCode = item.ErrorCode;
                                        VJc.Add(it);
                                    }
                                }

                                // The stored error list as parsed from JSON. The code below treats
                                // null as having no stored errors.
                                var resModel = vMod.LocalStatus.JsonToList<LocalStatusModel>();

                                //处理当前列中的记录
                                if (VJc != null && VJc.Count > 0)
                                {
                                    if (resModel == null)
                                    {
                                        resModel = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        resModel.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    resModel.AddRange(VJc);
                                }
                                else if (resModel != null)
                                {
                                    resModel.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                }

                                // An empty result is stored as an empty string rather than as an
                                // empty JSON array.
                                if (resModel == null || resModel.Count == 0)
                                {
                                    vMod.LocalStatus = "";
                                }
                                else
                                {
                                    vMod.LocalStatus = resModel.SerializeObject();
                                }
                                // Only a Default tag is promoted to Update; any other tag is
                                // written back unchanged.
                                if (vMod.Tag == ETagType.Default)
                                {
                                    vMod.Tag = ETagType.Update;
                                }
                                //执行更新
                                if (aData.NeedBackup)
                                {
                                    // The backup insert binds every parameter from the model.
                                    SetParameter(cUpdate, vMod);
                                    aHelper.DBHelp.ExecuteNonQuery(cUpdate);
                                }
                                else
                                {
                                    // The in-place update binds UUID as the row key and then binds
                                    // parameters only for the columns in aData.Coloums.
                                    aHelper.DBHelp.SetParameter(cUpdate, "UUID", vMod.UUID);
                                    SetParameter(cUpdate, vMod, aData.Coloums.ToArray());
                                    aHelper.DBHelp.ExecuteNonQuery(cUpdate);
                                    // When IgnoreTagCheck is 0, DefaultTagCommand also runs for
                                    // the same UUID right after its update.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        aHelper.DBHelp.SetParameter(cDefaultTag, "UUID", vMod.UUID);
                                        aHelper.DBHelp.ExecuteNonQuery(cDefaultTag);
                                    }
                                }
                                if (aData.NeedBackup)
                                {
                                    // Only backup inserts are added to the grid index. Tree status
                                    // below records the group of every written record in either
                                    // mode.
                                    aGridAgent.Add(EDataType.SeniorIosDetail, vMod.GroupUUID, vMod.UUID);
                                }
                                aTreeStatus.Add(EDataType.SeniorIosDetail, vMod.GroupUUID);
                                aComm.WorkCounts = _TaskCurrentCount.CountIncrement();
                                aComm.ReportValue(aComm.WorkCounts, _TaskTotalCount);
                                // SuccessCount counts only records actually written.
                                aEditResult.SuccessCount.CountIncrement();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After logging, the flag stops the rest of this chunk and all later chunks.
                    // Rows already executed are not undone here.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                    return;
                }
            };
            // Each id is paired with its position and grouped by position / 30. Example: 65 ids
            // give three chunks of 30, 30 and 5 ids with keys 0, 1 and 2, in the original order.
            foreach (var item in aKey.UUIDs.WorkSplit().Select(
                (value, index) => new { value, index }).GroupBy(
                p => p.index / 30,
                p => p.value))
            {
                aWork(item.ToList());
                // A cancel seen here makes the method return false, even if the cancel came inside
                // the chunk and its worker already returned early.
                if (aComm.IsCancel)
                {
                    return false;
                }
            };
            // True only when no exception occurred and no cancel was seen.
            return _TaskResult;
        }

        /// <summary>
        /// Follows the same chunked select, edit, validate, merge and write path as DeleteEdit, but
        /// uses ErrorRepEach as the per-record edit on a WordCommonEditModel. In backup mode it
        /// also keeps the record's LocalStatus across the backup preparation. It returns false on
        /// cancel or after a logged exception, and true otherwise.
        /// </summary>
        private bool ErrorRep(TaskCommand aComm, WordCommonEditModel aData, DBHelper aHelper, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            AdvEditResult aEditResult)
        {
            bool _TaskResult = true;
            var _UpdateTime = DateTime.Now;
            Action<List<long>> aWork = (xx) =>
            {
                try
                {
                    // A failure in an earlier chunk makes every remaining chunk a no-op.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    // The command choice follows NeedBackup: insert a new row, or update the
                    // existing row in place.
                    using (var cSelect = ContainSelectCommand(aHelper.Conn, xx))
                    using (var cUpdate = aData.NeedBackup ? InsertCommand(aHelper.Conn) : UpdateCommands(aHelper.Conn))
                    using (var cDefaultTag = DefaultTagCommand(aHelper.Conn))
                    using (var reader = aHelper.DBHelp.ExecuteReader(cSelect))
                    {
                        if (reader != null)
                        {
                            // These per-chunk local copies feed the progress values written back
                            // to aComm on every row.
                            int _TaskTotalCount = aComm.TotalCounts, _TaskCurrentCount = aComm.WorkCounts;
                            while (reader.Read())
                            {
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                var vMod = new MSeniorIosDetail();
                                ReaderToModel(reader, vMod, null);
                                // A record that ErrorRepEach rejects counts toward progress only,
                                // not toward SuccessCount.
                                if (!ErrorRepEach(vMod, aData))
                                {
                                    aComm.WorkCounts = _TaskCurrentCount.CountIncrement();
                                    aComm.ReportValue(aComm.WorkCounts, _TaskTotalCount);
                                    continue;
                                }
                                //更新Mod
                                if (aData.NeedBackup)
                                {
                                    // LocalStatus is saved before SetAddDefault and UpdateBak and
                                    // restored afterwards. This way the merge below starts from
                                    // the record's stored errors rather than from whatever those
                                    // calls set.
                                    string localStatus = vMod.LocalStatus;
                                    SetAddDefault(aKey, vMod);
                                    UpdateBak(vMod);
                                    vMod.LocalStatus = localStatus;
                                }
                                else
                                {
                                    vMod.LastUpdateTime = _UpdateTime;
                                }
                                // Validation and the merge that follows touch only the columns
                                // listed in aData.Coloums.
                                var vResult = ToValid(aKey, vMod, aData.Coloums, true);
                                //错误对象
                                List<LocalStatusModel> VJc = null;
                                if (vResult != null && vResult.Count > 0)
                                {
                                    VJc = new List<LocalStatusModel>();
                                    foreach (var item in vResult)
                                    {
                                        LocalStatusModel it = new LocalStatusModel();
                                        it.ColumnName = item.ColumnName;
                                        it.ErrorCode = item.ErrorCode;
                                        VJc.Add(it);
                                    }
                                }

                                var resModel = vMod.LocalStatus.JsonToList<LocalStatusModel>();

                                //处理当前列中的记录
                                if (VJc != null && VJc.Count > 0)
                                {
                                    if (resModel == null)
                                    {
                                        resModel = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        resModel.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    resModel.AddRange(VJc);
                                }
                                else if (resModel != null)
                                {
                                    resModel.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                }

                                // When no entries remain, the field is cleared to an empty string.
                                if (resModel == null || resModel.Count == 0)
                                {
                                    vMod.LocalStatus = "";
                                }
                                else
                                {
                                    vMod.LocalStatus = resModel.SerializeObject();
                                }
                                if (vMod.Tag == ETagType.Default)
                                {
                                    vMod.Tag = ETagType.Update;
                                }
                                //执行更新
                                if (aData.NeedBackup)
                                {
                                    // Backup mode inserts the complete model as a new row.
                                    SetParameter(cUpdate, vMod);
                                    aHelper.DBHelp.ExecuteNonQuery(cUpdate);
                                }
                                else
                                {
                                    // In-place mode binds the UUID key and only the edited columns
                                    // before executing the update.
                                    aHelper.DBHelp.SetParameter(cUpdate, "UUID", vMod.UUID);
                                    SetParameter(cUpdate, vMod, aData.Coloums.ToArray());
                                    aHelper.DBHelp.ExecuteNonQuery(cUpdate);
                                    // The default-tag command runs only when IgnoreTagCheck is 0,
                                    // and only in in-place mode.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        aHelper.DBHelp.SetParameter(cDefaultTag, "UUID", vMod.UUID);
                                        aHelper.DBHelp.ExecuteNonQuery(cDefaultTag);
                                    }
                                }
                                if (aData.NeedBackup)
                                {
                                    // New backup rows are registered in the grid index; every
                                    // written record's group goes to tree status.
                                    aGridAgent.Add(EDataType.SeniorIosDetail, vMod.GroupUUID, vMod.UUID);
                                }
                                aTreeStatus.Add(EDataType.SeniorIosDetail, vMod.GroupUUID);
                                aComm.WorkCounts = _TaskCurrentCount.CountIncrement();
                                aComm.ReportValue(aComm.WorkCounts, _TaskTotalCount);
                                aEditResult.SuccessCount.CountIncrement();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and the flag cleared, which ends this chunk and
                    // skips all later ones.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                    return;
                }
            };
            // The ids are split into chunks of at most 30 by index / 30, keeping their order.
            foreach (var item in aKey.UUIDs.WorkSplit().Select(
                (value, index) => new { value, index }).GroupBy(
                p => p.index / 30,
                p => p.value))
            {
                aWork(item.ToList());
                // A cancel is reported as false even when the chunk that just ran completed fully.
                if (aComm.IsCancel)
                {
                    return false;
                }
            };
            return _TaskResult;
        }

        /// <summary>
        /// Runs an image edit in the same chunked pattern, always updating in place with a fixed
        /// column set. It has no backup insert and adds nothing to the grid index.
        /// </summary>
        private bool ImageEdit(TaskCommand aComm, ImageEditModel aData, DBHelper aHelper, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            AdvEditResult aEditResult)
        {
            // Without a RedItem, no record is read and the method reports false.
            if (string.IsNullOrWhiteSpace(aData.RedItem))
            {
                return false;
            }

            bool _TaskResult = true;
            var updateTime = DateTime.Now;

            // The written columns are fixed and independent of aData.Coloums: status, tag, the zip
            // file and frame fields, and the timestamp. Validation and the error merge still use
            // aData.Coloums.
            List<string> updateColumns = new List<string>();
            updateColumns.Add("LocalStatus");
            updateColumns.Add("Tag");
            updateColumns.Add("SeniorZipFile");

            updateColumns.Add("SenoirZipStartFrame");
            updateColumns.Add("SenoirZipEndFrame");
            updateColumns.Add("ZipFrames");
            updateColumns.Add("SenoirZipUUID");

            updateColumns.Add("LastUpdateTime");
            // Handles one chunk of ids; any exception is logged and clears _TaskResult instead of
            // propagating.
            Action<List<long>> aWork = (xx) =>
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    // The update command is built once per chunk for the fixed column list and
                    // reused for every row, with parameters rebound each time.
                    using (var cSelect = ContainSelectCommand(aHelper.Conn, xx))
                    using (var cUpdate = UpdateCommands(aHelper.Conn, 0, updateColumns.ToArray()))
                    using (var cDefaultTag = DefaultTagCommand(aHelper.Conn))
                    using (var reader = aHelper.DBHelp.ExecuteReader(cSelect))
                    {
                        if (reader != null)
                        {
                            // These per-chunk local copies feed the progress values written back
                            // to aComm on every row.
                            int _TaskTotalCount = aComm.TotalCounts, _TaskCurrentCount = aComm.WorkCounts;
                            while (reader.Read())
                            {
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                var vMod = new MSeniorIosDetail();
                                ReaderToModel(reader, vMod, null);
                                // A record that ImageEditFun rejects is counted as progress but
                                // not written.
                                if (!ImageEditFun(vMod, aData))
                                {
                                    aComm.WorkCounts = _TaskCurrentCount.CountIncrement();
                                    aComm.ReportValue(aComm.WorkCounts, _TaskTotalCount);
                                    continue;
                                }
                                // Errors are recomputed for aData.Coloums and turned into
                                // LocalStatusModel entries with the column name and error code.
                                var vResult = ToValid(aKey, vMod, aData.Coloums, true);
                                List<LocalStatusModel> VJc = null;
                                if (vResult != null && vResult.Count > 0)
                                {
                                    VJc = new List<LocalStatusModel>();
                                    foreach (var item in vResult)
                                    {
                                        LocalStatusModel it = new LocalStatusModel();
                                        it.ColumnName = item.ColumnName;
                                        it.ErrorCode = item.ErrorCode;
                                        VJc.Add(it);
                                    }
                                }

                                var resModel = vMod.LocalStatus.JsonToList<LocalStatusModel>();

                                //处理当前列中的记录
                                if (VJc != null && VJc.Count > 0)
                                {
                                    if (resModel == null)
                                    {
                                        resModel = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        resModel.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    resModel.AddRange(VJc);
                                }
                                else if (resModel != null)
                                {
                                    resModel.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                }

                                // An empty merged list is written as an empty string.
                                if (resModel == null || resModel.Count == 0)
                                {
                                    vMod.LocalStatus = "";
                                }
                                else
                                {
                                    vMod.LocalStatus = resModel.SerializeObject();
                                }
                                // A Default tag becomes Update so the record is marked as changed;
                                // other tags stay as they are.
                                if (vMod.Tag == ETagType.Default)
                                {
                                    vMod.Tag = ETagType.Update;
                                }
                                // Every record written in this run gets the one timestamp taken
                                // before the first chunk.
                                vMod.LastUpdateTime = updateTime;
                                //执行更新
                                aHelper.DBHelp.SetParameter(cUpdate, "UUID", vMod.UUID);
                                // Only the fixed updateColumns are bound, matching the columns the
                                // update command was built with.
                                SetParameter(cUpdate, vMod, updateColumns.ToArray());
                                aHelper.DBHelp.ExecuteNonQuery(cUpdate);

                                // The default-tag command runs after the update only when
                                // IgnoreTagCheck is 0.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    aHelper.DBHelp.SetParameter(cDefaultTag, "UUID", vMod.UUID);
                                    aHelper.DBHelp.ExecuteNonQuery(cDefaultTag);
                                }

                                // Only the record's group is registered in tree status; there is
                                // no grid index entry because no new row is created.
                                aTreeStatus.Add(EDataType.SeniorIosDetail, vMod.GroupUUID);
                                aComm.WorkCounts = _TaskCurrentCount.CountIncrement();
                                aComm.ReportValue(aComm.WorkCounts, _TaskTotalCount);
                                aEditResult.SuccessCount.CountIncrement();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After logging, the cleared flag skips the rest of this chunk and every later
                    // chunk.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                    return;
                }
            };
            // The ids are grouped in chunks of at most 30 by index / 30; for example, 31 ids give
            // chunks of 30 and 1.
            foreach (var item in aKey.UUIDs.WorkSplit().Select(
                (value, index) => new { value, index }).GroupBy(
                p => p.index / 30,
                p => p.value))
            {
                aWork(item.ToList());
                // A cancel seen after a chunk returns false at once, and no further chunks run.
                if (aComm.IsCancel)
                {
                    return false;
                }
            };
            // True unless an exception occurred while processing a chunk.
            return _TaskResult;
        }
    }
}

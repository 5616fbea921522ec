/*
 * Applies batch edits, moves, copies and deletions to senior tag text records, each inside the
 * delegate handed to aKey.MySpecialDB.ExecutePackageOperation. Every method walks its UUID list in
 * the batches yielded by LoopAction.LoopList1000, selects the matching rows, turns each row into
 * an MSeniorTagText through ReaderToModel and writes it back with DbCommands that are prepared
 * once per batch and reused for each row. Each method marks the affected groups in a
 * TreeEditStatusFactory, and Move, Copy and Delete also keep a GridIndexFactory in step. Progress
 * goes to the TaskCommand after each handled row. A cancel request or the first exception ends the
 * loop, and the exception leaves false in the shared result flag.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using log4net;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 识别框
    /// </summary>
    public partial class BSeniorTagText
    {
    
        /// <summary>
        /// 修改数据，支持弃用识别框任务
        /// 标记任务状态为已完成的，不影响目录状态
        /// </summary>
        /// <param name="aCommand">通讯器，用于与界面交换，取消进度，检查进度等</param>
        /// <param name="aTaskUuids">任务的UUID</param>
        /// <param name="aKey">许可证</param>
        /// <param name="aUpdateValues">值对集合</param>
        /// <param name="aDBHelper">数据库引擎</param>
        /// <param name="aValidColumns">检查合法性的字段</param>
        /// <returns>执行成功返回true</returns>
        public static bool Update(TaskCommand aCommand, List<long> aTaskUuids, DBKey aKey, Dictionary<string, string> aUpdateValues, DBHelper aDBHelper, List<string> aValidColumns)
        {
            // Captured by the delegate and set to false on the first exception; the method returns
            // whatever value the delegate has left here once ExecutePackageOperation returns.
            bool result = true;

            TreeEditStatusFactory treeStatusFactory = new TreeEditStatusFactory(aKey);

            // The total is the number of requested UUIDs, so the progress bar reaches it only if
            // each UUID matches a row; with 3 UUIDs and one missing from the table, the last
            // report is 2/3.
            int taskCurrentCount = 0, taskTotalCount = aTaskUuids.Count;
            // Only these columns are read back into the model; LocalStatus is included so the
            // stored error list can be merged with new validation results.
            SqlColumn[] selectColumn = new SqlColumn[] { SqlColumn.UUID, SqlColumn.Name, SqlColumn.PlanUUID, SqlColumn.PlanID
                , SqlColumn.GroupID, SqlColumn.GroupUUID, SqlColumn.Tag, SqlColumn.IsConfirm, SqlColumn.IsProof, SqlColumn.IsCheck
                , SqlColumn.CreateUser, SqlColumn.Sort, SqlColumn.Transcription
                , SqlColumn.LocalStatus, SqlColumn.LastUpdateTime};

            // Base set of written columns; groups of extra columns are appended below depending on
            // aUpdateValues. The same array also decides which LocalStatus entries are replaced or
            // cleared for each row.
            string[] updateColumn = new string[] { "Tag", "LocalStatus", "LastUpdateTime" }; //修改的字段名集合

            // One timestamp is shared by every row this call updates, so the whole batch carries
            // the same LastUpdateTime.
            DateTime updateTime = DateTime.Now;

            aKey.MySpecialDB.ExecutePackageOperation(delegate ()
            {
                try
                {
                    // With a null aUpdateValues, updateColumn keeps its three base columns and the
                    // loop below still revalidates each row and rewrites Tag, LocalStatus and
                    // LastUpdateTime.
                    if (aUpdateValues != null)
                    {
                        // A missing key is treated like an empty string: neither one adds columns
                        // to updateColumn.
                        if (!aUpdateValues.TryGetValue("Name", out var name))
                        {
                            name = null;
                        }

                        if (!aUpdateValues.TryGetValue("Transcription", out var transcription))
                        {
                            transcription = null;
                        }

                        //框体数据
                        if (!string.IsNullOrEmpty(name) || !string.IsNullOrEmpty(transcription))
                        {
                            // Name and Transcription are added as a pair even when only one is
                            // given; the other is written back with the value just read from the
                            // row. For example, passing only Transcription="abc" gives Tag,
                            // LocalStatus, LastUpdateTime, Name, Transcription, with Name
                            // unchanged.
                            updateColumn = updateColumn.Concat(new string[] { "Name", "Transcription" }).ToArray();
                        }

                        // The three flags are looked up the same way as Name and Transcription: an
                        // absent key becomes null.
                        if (!aUpdateValues.TryGetValue("IsConfirm", out var isConfirm))
                        {
                            isConfirm = null;
                        }

                        if (!aUpdateValues.TryGetValue("IsProof", out var isProof))
                        {
                            isProof = null;
                        }
        
                        if (!aUpdateValues.TryGetValue("IsCheck", out var isCheck))
                        {
                            isCheck = null;
                        }

                        // Any one non-empty flag adds all three flag columns. Their written values
                        // come from the model as filled by ReaderToModel; the row loop copies only
                        // Name and Transcription from aUpdateValues into the model.
                        if (!string.IsNullOrEmpty(isConfirm) || !string.IsNullOrEmpty(isProof) || !string.IsNullOrEmpty(isCheck))
                        {
                            updateColumn = updateColumn.Concat(new string[] { "IsConfirm", "IsProof", "IsCheck" }).ToArray();
                        }
                    }

                }
                catch (Exception error)
                {
                    // A failure while building updateColumn ends the delegate before any row is
                    // read, so nothing is written.
                    LogManager.GetLogger(nameof(BSeniorTagText)).Error(LogConstant.ErrorButTry, error);
                    result = false;
                    return;
                }

                // Each batch gets its own select, update and default-tag commands, so the IN-list
                // of UUIDs stays within one batch.
                foreach (List<long> taskUuid in LoopAction.LoopList1000(aTaskUuids))
                {
                    try
                    {
                        // Checked once per batch: after a cancel or a failure, no further batches
                        // are read, and rows written in earlier batches stay written.
                        if (aCommand.IsCancel || !result)
                        {
                            return;
                        }

                        List<SqlWhere> aWheres = new List<SqlWhere>();
                        //类型筛选
                        SqlWhere seniorTagWhere = iDal.GetWhereContain(ESqlConnectionSign.And, SqlColumn.UUID.ToString(), taskUuid);
                        aWheres.Add(seniorTagWhere);

                        using (DbCommand comm = iDal.GetSelectCommand(aDBHelper.Conn, aWheres, null, null, selectColumn))
                        {
                            // Both commands are created once per batch and reused for every row,
                            // with new parameter values set before each execution.
                            using (DbCommand updateComm = iDal.GetUpdateCommand(aDBHelper.Conn, 0, updateColumn))
                            using (DbCommand defaultComm = iDal.GetDefaultTagCommand(aDBHelper.Conn, 0))
                            {
                                using (DbDataReader reader = iDal.ExecuteReader(comm))
                                {
                                    // A null reader makes the batch add nothing, and no progress
                                    // is reported for its UUIDs.
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            MSeniorTagText model = new MSeniorTagText();
                                            ReaderToModel(reader, model, selectColumn);

                                            // Only a non-empty value replaces the stored Name; an
                                            // empty string leaves the value read from the database
                                            // in place.
                                            if (aUpdateValues != null && aUpdateValues.TryGetValue("Name", out var newName) && !string.IsNullOrEmpty(newName))
                                            {
                                                model.Name = newName;
                                            }

                                            if (aUpdateValues != null && aUpdateValues.TryGetValue("Transcription", out var newTranscription) && !string.IsNullOrEmpty(newTranscription))
                                            {
                                                model.Transcription = newTranscription;
                                            }

                                            // When IsUpdate rejects the model, the row still
                                            // counts toward progress. It is not written and its
                                            // group is not marked in the tree status.
                                            if (!IsUpdate(model, aValidColumns))
                                            {
                                                MyTools.CountIncrement(ref taskCurrentCount);
                                                aCommand.ReportValue(taskCurrentCount, taskTotalCount);
                                                continue;
                                            }

                                            // ToValid checks the model against aValidColumns. Each
                                            // result is mapped to a LocalStatusModel holding its
                                            // column name and error code.
                                            List<ValidResult> validResult = ToValid(aKey, model, aValidColumns);

                                            List<LocalStatusModel> aWillAddList = null;

                                            if (validResult != null && validResult.Count > 0)
                                            {
                                                aWillAddList = new List<LocalStatusModel>();
                                                foreach (ValidResult vr in validResult)
                                                {
                                                    LocalStatusModel lm = new LocalStatusModel();
                                                    lm.ColumnName = vr.ColumnName;
                                                    lm.ErrorCode = vr.ErrorCode;
                                                    aWillAddList.Add(lm);
                                                }
                                            }

                                            // The row's stored LocalStatus JSON is turned back
                                            // into a list so it can be merged with the new
                                            // results.
                                            List<LocalStatusModel> aReturnLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);

                                            // Entries for columns in updateColumn are replaced by
                                            // the new ones, and entries for other columns survive.
                                            // For example, stored [Name:e1, Sort:e2] with Name
                                            // updated and a new Transcription:e3 error becomes
                                            // [Sort:e2, Transcription:e3].
                                            if (aWillAddList != null && aWillAddList.Count > 0) //如果是有错误则进行记录
                                            {
                                                if (aReturnLocalStatus == null)
                                                {
                                                    aReturnLocalStatus = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    aReturnLocalStatus.RemoveAll(e => updateColumn.Contains(e.ColumnName)); //先去掉相同字段名的错误信息
                                                }

                                                aReturnLocalStatus.AddRange(aWillAddList);
                                            }
                                            else //执行成功则去掉错误信息
                                            {
                                                // When validation finds nothing, only the entries
                                                // for the columns being written are dropped; errors
                                                // on other columns stay recorded.
                                                if (aReturnLocalStatus != null)
                                                {
                                                    aReturnLocalStatus.RemoveAll(e => updateColumn.Contains(e.ColumnName));
                                                }
                                            }

                                            // An empty error list is stored as an empty string
                                            // rather than as an empty JSON array.
                                            if (aReturnLocalStatus == null || aReturnLocalStatus.Count == 0)
                                            {
                                                model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                model.LocalStatus = JsonHelper.SerializeObject(aReturnLocalStatus);
                                            }

                                            //如果是演示数据，则变换为已修改数据
                                            if (model.Tag == ETagType.Demo)
                                            {
                                                // Demo rows become Update once edited. Move, by
                                                // contrast, turns Demo rows into Local.
                                                model.Tag = ETagType.Update;
                                            }

                                            model.LastUpdateTime = updateTime;
                                            // The UUID parameter selects the row, and the second
                                            // SetParameter call fills one parameter per name in
                                            // updateColumn from the model.
                                            iDal.SetParameter(updateComm, SqlColumn.UUID.ToString(), model.UUID);
                                            iDal.SetParameter(updateComm, model, updateColumn.ToArray());
                                            iDal.ExecuteNonQuery(updateComm);

                                            // The default-tag command runs for this UUID after the
                                            // update only while EditorConfig.IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                iDal.SetParameter(defaultComm, SqlColumn.UUID.ToString(), model.UUID);
                                                iDal.ExecuteNonQuery(defaultComm);
                                            }

                                            //记录树型状态
                                            treeStatusFactory.Add(EDataType.SeniorTagText, model.GroupUUID);

                                            // Counted after a successful write so the report
                                            // reflects rows actually handled.
                                            MyTools.CountIncrement(ref taskCurrentCount);
                                            aCommand.ReportValue(taskCurrentCount, taskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception error)
                    {
                        // A batch failure logs, sets result to false and ends the delegate. Rows
                        // updated before the failure are not undone by this method.
                        LogManager.GetLogger(nameof(BSeniorTagText)).Error("更新高级识别框执行错误，请检查！", error);
                        result = false;
                        return;
                    }
                }
            });

            return result;
        }

        /// <summary>
        /// 移动数据，无法修改原组关系，必须已经解决合法性的状态为true（不进行合法性检查过程）
        /// 以及必须先清除检查警告，否则不移动
        /// </summary>
        /// <param name="aCommand">通讯器，用于与界面交换，取消进度，检查进度等</param>
        /// <param name="aTaskUuids">任务UUID集合</param>
        /// <param name="aKey">许可证</param>
        /// <param name="aGroupID">组标识</param>
        /// <param name="aGroupUUID">组识别UUID</param>
        /// <param name="aOldDbHelper">数据库引擎</param>
        /// <returns>相同的组标识无法移动，记录状态会清空</returns>
        public static bool Move(TaskCommand aCommand, List<long> aTaskUuids, DBKey aKey, long aGroupID, long aGroupUUID, DBHelper aOldDbHelper)
        {
            // The flag is shared with the delegate and returned the same way as in Update.
            bool result = true;

            // Used below to drop each row's grid entry and add it back under the target group.
            GridIndexFactory gridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory treeStatusFactory = new TreeEditStatusFactory(aKey);

            int taskCurrentCount = 0, taskTotalCount = aTaskUuids.Count;

            // Holds the columns needed to rebuild the model before it is written back.
            // Transcription and Attributes are read so that writing them in updateColumn keeps
            // their values.
            SqlColumn[] selectColumn = new SqlColumn[] { SqlColumn.UUID, SqlColumn.TranscriptionLineColor, SqlColumn.Name,
                SqlColumn.PlanUUID, SqlColumn.PlanID, SqlColumn.GroupUUID, SqlColumn.GroupID, SqlColumn.PageID,
                SqlColumn.Rect, SqlColumn.Angle, SqlColumn.Polygon, SqlColumn.PolygonOffset, SqlColumn.StrLineColor, SqlColumn.Transcription, SqlColumn.Attributes,
                SqlColumn.RotationPoint, SqlColumn.IsConfirm, SqlColumn.IsProof, SqlColumn.IsCheck, SqlColumn.CreateUser, SqlColumn.Tag, SqlColumn.IsMoreText, SqlColumn.Sort, SqlColumn.ImageRecognition};
            // GroupID and GroupUUID carry the target group. The other columns are rewritten from
            // the model as read, apart from Tag and LastUpdateTime, which are changed below.
            string[] updateColumn = new string[] { "Transcription", "GroupID", "GroupUUID", "Attributes", "Tag", "LastUpdateTime" }; //修改的字段名集合

            aKey.MySpecialDB.ExecutePackageOperation(delegate ()
            {
                // Batching, the once-per-batch cancel check and the early exit on failure all work
                // the same way as in Update.
                foreach (List<long> taskUuid in LoopAction.LoopList1000(aTaskUuids))
                {
                    try
                    {
                        if (aCommand.IsCancel || !result)
                        {
                            return;
                        }

                        List<SqlWhere> aWheres = new List<SqlWhere>();

                        //类型筛选
                        SqlWhere seniorTagWhere = iDal.GetWhereContain(ESqlConnectionSign.And, SqlColumn.UUID.ToString(), taskUuid);
                        aWheres.Add(seniorTagWhere);

                        using (DbCommand comm = iDal.GetSelectCommand(aOldDbHelper.Conn, aWheres, null, null, selectColumn))
                        {
                            // A single update command serves every row of the batch, and only its
                            // parameter values change per row.
                            using (DbCommand updateComm = iDal.GetUpdateCommand(aOldDbHelper.Conn, 0, updateColumn))
                            {
                                using (DbDataReader reader = iDal.ExecuteReader(comm))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            MSeniorTagText model = new MSeniorTagText();
                                            ReaderToModel(reader, model, selectColumn);

                                            // Done before GroupUUID is overwritten: the grid entry
                                            // is removed and the old group is marked while the
                                            // model still holds the old group. Together with the
                                            // later Add, this marks both source and target groups.
                                            gridAgent.Delete(EDataType.SeniorTagText, model.UUID);
                                            treeStatusFactory.Add(EDataType.SeniorTagText, model.GroupUUID);

                                            //如果转移的是演示数据，则变换为识别框
                                            if (model.Tag == ETagType.Demo)
                                            {
                                                // A moved Demo row becomes Local. Delete and
                                                // DeleteStatus remove Local rows from the table.
                                                model.Tag = ETagType.Local;
                                            }

                                            // The current group is not compared with aGroupUUID,
                                            // so a row already in the target group is rewritten
                                            // and re-indexed the same way.
                                            model.GroupID = aGroupID;
                                            model.GroupUUID = aGroupUUID;
                                            // Each row gets its own DateTime.Now, unlike Update,
                                            // which shares one timestamp across the batch.
                                            model.LastUpdateTime = DateTime.Now;

                                            if (model.LocalStatus != null)
                                            {
                                                List<LocalStatusModel> aReturnLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                                // Drops the status entries whose column name is
                                                // among the moved columns. An empty result is kept
                                                // as an empty string, as in Update.
                                                aReturnLocalStatus.RemoveAll(e => updateColumn.Contains(e.ColumnName));

                                                if (aReturnLocalStatus.Count == 0)
                                                    model.LocalStatus = "";
                                                else
                                                    model.LocalStatus = JsonHelper.SerializeObject(aReturnLocalStatus);
                                            }

                                            // Binds the UUID to pick the row, then the
                                            // updateColumn values from the model.
                                            iDal.SetParameter(updateComm, SqlColumn.UUID.ToString(), model.UUID);
                                            iDal.SetParameter(updateComm, model, updateColumn);
                                            iDal.ExecuteNonQuery(updateComm);

                                            // The grid entry is added back under the target group,
                                            // pairing with the Delete done before the group
                                            // change.
                                            gridAgent.Add(EDataType.SeniorTagText, model.GroupUUID, model.UUID);

                                            //记录树型状态
                                            treeStatusFactory.Add(EDataType.SeniorTagText, model.GroupUUID);

                                            // Progress counts rows actually moved against the
                                            // number of requested UUIDs.
                                            MyTools.CountIncrement(ref taskCurrentCount);
                                            aCommand.ReportValue(taskCurrentCount, taskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception error)
                    {
                        // The exception text is put into the log message itself, and the loop then
                        // stops the same way as in Update.
                        LogManager.GetLogger(nameof(BSeniorTagText)).Error("移动高级识别框执行错误，参数如下: \r\n" + error.ToString() + "，请检查！");
                        result = false;
                        return;
                    }
                }
            });

            return result;
        }

        /// <summary>
        /// 复制数据到指定的组，复制出的数据使用新的UUID
        /// </summary>
        /// <param name="aComm">通讯器，用于与界面交换，取消进度，检查进度等</param>
        /// <param name="aTaskUuids">组UUID集合</param>
        /// <param name="aKey">许可证</param>
        /// <param name="aData">复制的数据</param>
        /// <param name="aOldDbHelper">数据库引擎</param>
        /// <returns>执行成功返回true</returns>
        public static bool Copy(TaskCommand aComm, List<long> aTaskUuids, DBKey aKey, MSeniorTagText aData, DBHelper aOldDbHelper)
        {
            // Shared with the nested callbacks, which also stop on it.
            bool result = true;

            // Here the total counts group UUIDs, one copy is inserted per group row found. Three
            // group UUIDs that all exist give three new records and reports 1/3 to 3/3.
            int taskCurrentCount = 0, taskTotalCount = aTaskUuids.Count;

            GridIndexFactory gridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory treeStatusFactory = new TreeEditStatusFactory(aKey);

            // Only the group's own ID, UUID and plan keys are read; everything else in the copy
            // comes from aData.
            SqlColumn[] parentSelectColumns = new SqlColumn[] { SqlColumn.ID, SqlColumn.UUID, SqlColumn.PlanID, SqlColumn.PlanUUID };

            aKey.MySpecialDB.ExecutePackageOperation(delegate ()
            {
                foreach (List<long> taskUuid in LoopAction.LoopList1000(aTaskUuids))
                {
                    try
                    {
                        if (!result) return;

                        if (aComm.IsCancel) return;

                        List<SqlWhere> aWheres = new List<SqlWhere>();

                        //组筛选
                        SqlWhere groupWhere = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, SqlColumn.UUID.ToString(), taskUuid);
                        aWheres.Add(groupWhere);

                        // Created per batch outside a using block. The finally below disposes it
                        // even when GetDataReader throws.
                        DbCommand _InsertComm = iDal.GetInsertCommand(aOldDbHelper.Conn); //单独处理，过程中必须释放
                        try
                        {
                            // The reader arrives through a callback. A return inside it only
                            // leaves the callback, and the outer loop stops at its next batch
                            // check.
                            BGroup.GetDataReader(aOldDbHelper.Conn, aWheres, null, null, delegate (DbDataReader _Reader)
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // The cancel and failure checks are repeated per group
                                        // row, so a cancel takes effect within a batch.
                                        if (!result) return;

                                        if (aComm.IsCancel) return;

                                        MSeniorTagText _Model = new MSeniorTagText();
                                        // The template is copied first, then the group and plan
                                        // keys are overwritten from the group row so the copy
                                        // belongs to that group.
                                        _Model.BaseCopy(aData);

                                        _Model.GroupID = MyConvert.ToLong(_Reader[SqlColumn.ID.ToString()]);
                                        _Model.GroupUUID = MyConvert.ToLong(_Reader[SqlColumn.UUID.ToString()]);
                                        _Model.PlanID = MyConvert.ToLong(_Reader[SqlColumn.PlanID.ToString()]);
                                        _Model.PlanUUID = MyConvert.ToLong(_Reader[SqlColumn.PlanUUID.ToString()]);
                                        // The ID is reset and a new UUID is taken from
                                        // GuidFactory, so each inserted copy is a separate record
                                        // from aData and from the other copies.
                                        _Model.ID = 0;
                                        _Model.UUID = GuidFactory.GetGuid(aKey);

                                        // The whole model is bound to the insert command before
                                        // each execution.
                                        iDal.SetParameter(_InsertComm, _Model);
                                        iDal.ExecuteNonQuery(_InsertComm);

                                        // The new record is registered in the grid under its group
                                        // and the group is marked in the tree status.
                                        gridAgent.Add(EDataType.SeniorTagText, _Model.GroupUUID, _Model.UUID);

                                        //记录树型状态
                                        treeStatusFactory.Add(EDataType.SeniorTagText, _Model.GroupUUID);

                                        MyTools.CountIncrement(ref taskCurrentCount);
                                        aComm.ReportValue(taskCurrentCount, taskTotalCount);
                                    }
                                }
                            }, parentSelectColumns.ToArray());
                        }
                        finally
                        {
                            _InsertComm?.Dispose();
                        }
                    }
                    catch (Exception error)
                    {
                        // Any failure in the batch, including one thrown inside the callback, is
                        // logged and ends the loop with result false.
                        LogManager.GetLogger(nameof(BSeniorTagText)).Error(error);
                        result = false;
                        return;
                    }
                }
            });

            return result;
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="aComm">通讯器，用于与界面交换，取消进度，检查进度等</param>
        /// <param name="aTaskUuids">任务UUID集合</param>
        /// <param name="aKey">许可证</param>
        /// <param name="aDBHelper">数据库引擎</param>
        /// <returns>不会对相关出错信息做备份</returns>
        public static bool Delete(TaskCommand aComm, List<long> aTaskUuids, DBKey aKey, DBHelper aDBHelper)
        {
            // Shared flag, set false on the first exception, as in the other methods.
            bool result = true;

            GridIndexFactory gridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory treeStatusFactor = new TreeEditStatusFactory(aKey);

            int taskCurrentCount = 0, taskTotalCount = aTaskUuids.Count;

            // Written once per handled row, keyed by group UUID, so a group appears once however
            // many of its rows are processed.
            ConcurrentDictionary<long, long> parentDic = new ConcurrentDictionary<long, long>();

            // The columns read into the model before deciding between delete and restore; only Tag
            // and GroupUUID drive the logic below.
            SqlColumn[] selectColumn = new SqlColumn[] { SqlColumn.UUID, SqlColumn.FileName, SqlColumn.Name, SqlColumn.TranscriptionLineColor, SqlColumn.PlanUUID, SqlColumn.PlanID, SqlColumn.PageState, SqlColumn.TranscriptionState,
                SqlColumn.GroupUUID, SqlColumn.GroupID, SqlColumn.PageID, SqlColumn.Rect, SqlColumn.Angle, SqlColumn.Polygon, SqlColumn.PolygonOffset, SqlColumn.StrLineColor, SqlColumn.Transcription, SqlColumn.Attributes,
                SqlColumn.RotationPoint, SqlColumn.LocalStatus, SqlColumn.Tag, SqlColumn.IsConfirm, SqlColumn.IsProof, SqlColumn.IsCheck, SqlColumn.Rights, SqlColumn.CreateUser, SqlColumn.Sort,
                SqlColumn.LastUpdateTime };

            aKey.MySpecialDB.ExecutePackageOperation(delegate ()
            {
                // Same batching as Update: each batch is selected by its list of record UUIDs.
                foreach (List<long> taskUuid in LoopAction.LoopList1000(aTaskUuids))
                {
                    try
                    {
                        if (!result) return;

                        // The cancel check runs per batch here and again per row below.
                        if (aComm.IsCancel) return;

                        List<SqlWhere> aWheres = new List<SqlWhere>();
                        SqlWhere seniorTagWhere = iDal.GetWhereContain(ESqlConnectionSign.And, SqlColumn.UUID.ToString(), taskUuid);
                        aWheres.Add(seniorTagWhere);

                        using (DbCommand selectComm = iDal.GetSelectCommand(aDBHelper.Conn, aWheres, null, null, selectColumn))
                        {
                            // The restore and delete commands are both prepared per batch because
                            // each row may need either one.
                            using (DbCommand restoreComm = iDal.GetRestoreCommand(aDBHelper.Conn, 0))
                            using (DbCommand deleteComm = iDal.GetDeleteCommand(aDBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = iDal.ExecuteReader(selectComm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            // A cancel or failure is also noticed between rows, so
                                            // rows earlier in the batch stay processed.
                                            if (!result) return;

                                            if (aComm.IsCancel) return;

                                            MSeniorTagText _Model = new MSeniorTagText();
                                            ReaderToModel(_Reader, _Model, selectColumn);

                                            // Local rows are deleted from the table and lose their
                                            // grid entry. Any other tag goes through the restore
                                            // command instead and keeps its grid entry.
                                            if (_Model.Tag == ETagType.Local)
                                            {
                                                gridAgent.Delete(EDataType.SeniorTagText, _Model.UUID);

                                                iDal.SetParameter(deleteComm, SqlColumn.UUID.ToString(), _Model.UUID);
                                                iDal.ExecuteNonQuery(deleteComm);
                                            }
                                            else
                                            {
                                                iDal.SetParameter(restoreComm, SqlColumn.UUID.ToString(), _Model.UUID);
                                                iDal.ExecuteNonQuery(restoreComm);
                                            }

                                            // The group is recorded whichever branch ran, since
                                            // both change the group's contents.
                                            parentDic[_Model.GroupUUID] = _Model.GroupUUID;

                                            //记录树型状态
                                            treeStatusFactor.Add(EDataType.SeniorTagText, _Model.GroupUUID);

                                            // Each handled row, deleted or restored, advances
                                            // progress.
                                            MyTools.CountIncrement(ref taskCurrentCount);
                                            aComm.ReportValue(taskCurrentCount, taskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception error)
                    {
                        // A failure is logged and ends the loop with result false; rows handled
                        // before it are not undone here.
                        LogManager.GetLogger(nameof(BSeniorTagText)).Error(error);
                        result = false;
                        return;
                    }
                }
            });

            return result;
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="aComm">通讯器，用于与界面交换，取消进度，检查进度等</param>
        /// <param name="aTaskUuids">任务UUID集合</param>
        /// <param name="aKey">许可证</param>
        /// <param name="aDBHelper">数据库引擎</param>
        /// <param name="aValidColumns">检查合法性的字段</param>
        /// <returns>如果标记为真实数据，修改标记为已审核状态，将历史信息修改为已移除，并将记录相关出错状态</returns>
        public static bool DeleteStatus(TaskCommand aComm, List<long> aTaskUuids, DBKey aKey, DBHelper aDBHelper, List<string> aValidColumns)
        {
            // Shared flag, set false on the first exception, as in the other methods.
            bool result = true;

            GridIndexFactory gridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory treeStatusFactory = new TreeEditStatusFactory(aKey);

            int taskCurrentCount = 0, taskTotalCount = aTaskUuids.Count;

            ConcurrentDictionary<long, long> parentDic = new ConcurrentDictionary<long, long>();

            // The model is filled from these columns so that the update below writes LocalStatus
            // back unchanged.
            SqlColumn[] selectColumn = new SqlColumn[] { SqlColumn.UUID, SqlColumn.TranscriptionLineColor, SqlColumn.Name, SqlColumn.PlanUUID, SqlColumn.PlanID,
                SqlColumn.GroupUUID, SqlColumn.GroupID, SqlColumn.PageID, SqlColumn.Rect, SqlColumn.Angle, SqlColumn.Polygon, SqlColumn.PolygonOffset,
                SqlColumn.StrLineColor, SqlColumn.Transcription, SqlColumn.Attributes, SqlColumn.RotationPoint, SqlColumn.IsConfirm, SqlColumn.IsProof,
                SqlColumn.IsCheck, SqlColumn.Rights, SqlColumn.CreateUser, SqlColumn.Tag, SqlColumn.IsMoreText, SqlColumn.Sort, SqlColumn.LocalStatus, SqlColumn.LastUpdateTime };
            // Only these three columns are written for non-Local rows. LocalStatus keeps the value
            // read from the row.
            string[] updateColumns = new string[] { "Tag", "LocalStatus", "LastUpdateTime" }; //修改的字段名集合

            aKey.MySpecialDB.ExecutePackageOperation(delegate ()
            {
                // Batching, cancel checks and error handling follow Delete.
                foreach (List<long> taskUuid in LoopAction.LoopList1000(aTaskUuids))
                {
                    try
                    {
                        if (!result) return;

                        if (aComm.IsCancel) return;

                        List<SqlWhere> aWheres = new List<SqlWhere>();
                        SqlWhere seniorTagWhere = iDal.GetWhereContain(ESqlConnectionSign.And, SqlColumn.UUID.ToString(), taskUuid);
                        aWheres.Add(seniorTagWhere);

                        using (DbCommand selectComm = iDal.GetSelectCommand(aDBHelper.Conn, aWheres, null, null, selectColumn))
                        {
                            // The update and delete commands are both prepared per batch because
                            // each row takes one branch or the other.
                            using (DbCommand updateComm = iDal.GetUpdateCommand(aDBHelper.Conn, 0, updateColumns))
                            using (DbCommand deleteComm = iDal.GetDeleteCommand(aDBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = iDal.ExecuteReader(selectComm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            // Checked per row so a cancel takes effect inside a
                                            // batch.
                                            if (!result) return;

                                            if (aComm.IsCancel) return;

                                            MSeniorTagText _Model = new MSeniorTagText();
                                            ReaderToModel(_Reader, _Model, selectColumn);

                                            // Local rows are deleted from the table and lose their
                                            // grid entry, exactly as in Delete.
                                            if (_Model.Tag == ETagType.Local)
                                            {
                                                gridAgent.Delete(EDataType.SeniorTagText, _Model.UUID);

                                                iDal.SetParameter(deleteComm, SqlColumn.UUID.ToString(), _Model.UUID);
                                                iDal.ExecuteNonQuery(deleteComm);
                                            }
                                            else
                                            {
                                                // Rows that are not Local stay in the table and are
                                                // marked Checked with a fresh timestamp instead of
                                                // being removed, and their grid entry is kept.
                                                _Model.Tag = ETagType.Checked;
                                                _Model.LastUpdateTime = DateTime.Now;

                                                iDal.SetParameter(updateComm, SqlColumn.UUID.ToString(), _Model.UUID);
                                                iDal.SetParameter(updateComm, _Model, updateColumns);
                                                iDal.ExecuteNonQuery(updateComm);
                                            }

                                            // The group is recorded for both branches, as in
                                            // Delete.
                                            parentDic[_Model.GroupUUID] = _Model.GroupUUID;

                                            //记录树型状态
                                            treeStatusFactory.Add(EDataType.SeniorTagText, _Model.GroupUUID);

                                            // Progress counts both deleted and re-marked rows
                                            // against the number of requested UUIDs.
                                            MyTools.CountIncrement(ref taskCurrentCount);
                                            aComm.ReportValue(taskCurrentCount, taskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception error)
                    {
                        // The error is logged and the loop ends with result false; rows handled
                        // before it are not undone here.
                        LogManager.GetLogger(nameof(BSeniorTagText)).Error(error);
                        result = false;
                        return;
                    }
                }
            });

            return result;
        }
    }
}

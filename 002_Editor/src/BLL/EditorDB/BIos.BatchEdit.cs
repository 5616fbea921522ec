/*
 * Applies a batch edit to the rows of the JW_Ios table that match a DBKey, and reports progress
 * and a result through a TaskCommand. All three methods share one flow. They open a connection and
 * count the matching rows. They build the list of columns to write, then let MyTools.WriteTaskTask
 * call back with UUID keys. Each callback reads the matching rows into MIos models, applies a
 * per-row edit function, validates the edited columns and merges the errors into the row's
 * LocalStatus JSON. It then writes the row back. The captured counters, the failure flag and the
 * tree and grid collectors are shared by every callback and are handed to EditEnd at the end.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Prilarix.Common;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BIos
    {
        #region EditBatchEdit 批量编辑

        /// <summary>
        /// Runs the ImageEditFun edit over every matching row and updates each changed row in
        /// place. Only the requested columns plus LastUpdate, LocalStatus and Tag are written.
        /// </summary>
        public void EditInsertEdit(DBKey aKey, WordInsertEditModel aData, TaskCommand aComm)
        {
            // The helper from CreateUseConnConnForBLL owns the connection for the whole batch, and
            // every command below is built on its Conn. The connection is released when the block
            // ends, after EditEnd has run.
            using (ConnHelper.CreateUseConnConnForBLL(out var _DBHelper))
            {
                // If the table does not exist, nothing is counted, no task runs and EditEnd is not
                // called.
                if (_DBHelper.IsExistTable(JW_Ios._TableName))
                {
                    var _GridAgent = new GridIndexFactory();
                    var _TreeStatus = new TreeEditStatusFactory();
                    // The group list in aKey is replaced before counting, so the count and the key
                    // passed on later both use the value returned by SetTheGroupUUID.
                    aKey.GroupUUIDs = SetTheGroupUUID(_DBHelper, aKey.GroupUUIDs);
                    var _EditResult = new AdvEditResult();
                    var _UpdateColumns = new List<string>();

                    // The count sets the task total and FindCount. The rows themselves are fetched
                    // later, by UUID, inside the callback.
                    var _FindRows = _iosDal.GetTableCountBySELECT(_DBHelper.Conn, aKey);
                    _EditResult.FindCount = _FindRows;
                    // When nothing matches, only ResultMessage is set and the method returns.
                    // SetTaskCommand, the task and EditEnd are all skipped.
                    if (_FindRows <= 0)
                    {
                        _EditResult.ResultMessage = EditorConfig.FindCountZero;
                        return;
                    }

                    // The update column list is the caller's columns followed by three bookkeeping
                    // columns. For example, Coloums ["Name"] gives ["Name", LastUpdate_Col,
                    // LocalStatus_Col, Tag_Col]. The same array names both the SET columns and the
                    // model values bound to them.
                    foreach (var item in aData.Coloums)
                    {
                        _UpdateColumns.Add(item);
                    }

                    _UpdateColumns.Add(JW_Ios.LastUpdate_Col);
                    _UpdateColumns.Add(JW_Ios.LocalStatus_Col);
                    _UpdateColumns.Add(JW_Ios.Tag_Col);
                    // SetTaskCommand gets the TaskCommand and the row count. Its result is handed
                    // to WriteTaskTask together with the row count.
                    var _TaskRows = SetTaskCommand(aComm, _FindRows);
                    _GridAgent.AddDefaultNull();
                    _TreeStatus.AddDefaultNull();
                    // One timestamp is taken before the task starts, so every row updated in this
                    // batch gets the same LastUpdateTime.
                    var _UpdateTime = DateTime.Now;
                    // _TaskResult is the shared failure flag, and the catch block clears it. After
                    // it is cleared, callbacks that start later return at once, and a running read
                    // loop stops at its next row.
                    var _TaskResult = true;
                    var _TaskCurrentCount = 0;
                    var _TaskTotalCount = _FindRows;

                    // The callback gets a taskUuid value, which is matched against the UUID column
                    // to choose the rows it handles. Everything the callback touches outside its
                    // own locals is captured from this method.
                    MyTools.WriteTaskTask(_FindRows, _TaskRows, (taskUuid) =>
                    {
                        try
                        {
                            if (_TaskResult == false)
                            {
                                return;
                            }

                            // A cancel request is checked both before a callback does any work and
                            // before each row. The rows already written stay written.
                            if (aComm.IsCancel)
                            {
                                return;
                            }

                            // GetWhereContain builds a single AND condition on UUID with taskUuid,
                            // so the select returns only the rows for this callback's keys.
                            var wheres = new List<SqlWhere>();
                            var whereCon = _iosDal.GetWhereContain(ESqlConnectionSign.And, JW_Ios_Columns.UUID,
                                taskUuid);
                            wheres.Add(whereCon);

                            // The select, update and default-tag commands are built once per
                            // callback and reused for every row it reads. Only their parameters
                            // change from row to row.
                            using (var cmdSel = _iosDal.GetSelectCommand(_DBHelper.Conn, wheres))
                            using (var cmdUp = _iosDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            using (var cmdDefaultTag = _iosDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            using (var dr = _iosDal.ExecuteReader(cmdSel))
                            {
                                // A null reader is treated as no rows for this callback.
                                if (dr != null)
                                {
                                    while (dr.Read())
                                    {
                                        if (_TaskResult == false)
                                        {
                                            return;
                                        }

                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        var model = new MIos();
                                        ReaderToModel(dr, model);
                                        // Rows whose AppLibRelations is set to a value other than
                                        // 单一数据 are skipped before any edit. They advance neither
                                        // the progress count nor SuccessCount.
                                        if (!string.IsNullOrEmpty(model.AppLibRelations) &&
                                            !model.AppLibRelations.Equals(AppRelationType.单一数据.ToString()))
                                        {
                                            continue;
                                        }

                                        // A false result from the edit function means the row is
                                        // left unwritten. It still counts toward progress, but not
                                        // toward SuccessCount.
                                        if (!ImageEditFun(model, aData))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }

                                        // Validation runs on the edited model and only for the
                                        // edited columns. Each result keeps just its column name
                                        // and error code as a LocalStatusModel.
                                        var validResult = ToValid(aKey, model, aData.Coloums, true);
                                        List<LocalStatusModel> resultErrors = null;
                                        if (validResult != null && validResult.Count > 0)
                                        {
                                            resultErrors = new List<LocalStatusModel>();
                                            foreach (var valid in validResult)
                                            {
                                                var e = new LocalStatusModel();
                                                e.ColumnName = valid.ColumnName;
                                                e.ErrorCode = valid.ErrorCode;
                                                resultErrors.Add(e);
                                            }
                                        }

                                        // Stored errors for the edited columns are replaced, and
                                        // errors for other columns are kept. For example, with
                                        // Coloums [A, B], stored errors for A and C, and a new
                                        // error for B, the list becomes [C, B]. With no new errors
                                        // it becomes [C].
                                        var nowLocalStatus =
                                            JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                        if (resultErrors != null && resultErrors.Count > 0)
                                        {
                                            // A row with no stored status list gets a fresh list,
                                            // so the new errors can be added.
                                            if (nowLocalStatus == null)
                                            {
                                                nowLocalStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                nowLocalStatus.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                            }

                                            nowLocalStatus.AddRange(resultErrors);
                                        }
                                        else
                                        {
                                            // With no new errors, stale errors for the edited
                                            // columns are cleared. A null stored list stays null.
                                            nowLocalStatus?.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                        }

                                        // An empty or missing error list is written as an empty
                                        // string rather than as an empty JSON array.
                                        if (nowLocalStatus == null || nowLocalStatus.Count == 0)
                                        {
                                            model.LocalStatus = "";
                                        }
                                        else
                                        {
                                            model.LocalStatus = JsonHelper.SerializeObject(nowLocalStatus);
                                        }

                                        // A row still tagged 新增 becomes Update. Rows with any
                                        // other tag keep their tag.
                                        if (model.Tag == ETagType.新增)
                                        {
                                            model.Tag = ETagType.Update;
                                        }

                                        model.LastUpdateTime = _UpdateTime;

                                        // The UUID parameter picks the row to update. The column
                                        // parameters are then filled from the model, in the order
                                        // of the update column list.
                                        _iosDal.SetParameter(cmdUp, JW_Ios_Columns.UUID, model.UUID);
                                        _iosDal.SetParameter(cmdUp, model, _UpdateColumns.ToArray());
                                        _iosDal.ExecuteNonQuery(cmdUp);
                                        // The default-tag command runs for the same UUID after the
                                        // update, but only when IgnoreTagCheck is 0.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _iosDal.SetParameter(cmdDefaultTag, JW_Ios_Columns.UUID, model.UUID);
                                            _iosDal.ExecuteNonQuery(cmdDefaultTag);
                                        }

                                        // The row's group is recorded so that EditEnd can receive
                                        // it through the tree collector.
                                        _TreeStatus.Add(EDataType.Ios, model.GroupUUID);

                                        // Progress and SuccessCount are raised only after the
                                        // row's writes have returned. The counters are passed by
                                        // ref, so the shared captured values are changed through
                                        // the helper.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception is logged and clears _TaskResult. The exception is not
                            // rethrown, so EditEnd still runs with the counts reached so far.
                            PubMySql.Print.Error(ex);
                            _TaskResult = false;
                        }
                    });

                    // EditEnd gets the grid and tree collectors, the result counts and the
                    // TaskCommand after WriteTaskTask has returned.
                    EditEnd(_GridAgent, _EditResult, aComm, _TreeStatus);
                }
            }
        }

        /// <summary>
        /// Runs EditWordInsertFun over the matching rows. When aData.NeedBackup is false, each
        /// changed row is updated in place. When it is true, each changed row is written as a new
        /// record through the insert command.
        /// </summary>
        public void EditWordInsertEdit(DBKey aKey, WordInsertEditModel aData, TaskCommand aComm)
        {
            using (ConnHelper.CreateUseConnConnForBLL(out var _DBHelper))
            {
                if (_DBHelper.IsExistTable(JW_Ios._TableName))
                {
                    var _GridAgent = new GridIndexFactory();
                    var _TreeStatus = new TreeEditStatusFactory();
                    aKey.GroupUUIDs = SetTheGroupUUID(_DBHelper, aKey.GroupUUIDs);
                    var _EditResult = new AdvEditResult();
                    var _UpdateColumns = new List<string>();

                    var _FindRows = _iosDal.GetTableCountBySELECT(_DBHelper.Conn, aKey);
                    _EditResult.FindCount = _FindRows;
                    if (_FindRows <= 0)
                    {
                        _EditResult.ResultMessage = EditorConfig.FindCountZero;
                        return;
                    }

                    foreach (var item in aData.Coloums)
                    {
                        _UpdateColumns.Add(item);
                    }

                    _UpdateColumns.Add(JW_Ios.LastUpdate_Col);
                    _UpdateColumns.Add(JW_Ios.LocalStatus_Col);
                    _UpdateColumns.Add(JW_Ios.Tag_Col);
                    var _TaskRows = SetTaskCommand(aComm, _FindRows);
                    _GridAgent.AddDefaultNull();
                    _TreeStatus.AddDefaultNull();
                    var _UpdateTime = DateTime.Now;
                    var _TaskResult = true;
                    var _TaskCurrentCount = 0;
                    var _TaskTotalCount = _FindRows;

                    MyTools.WriteTaskTask(_FindRows, _TaskRows, (taskUuid) =>
                    {
                        try
                        {
                            if (_TaskResult == false)
                            {
                                return;
                            }

                            if (aComm.IsCancel)
                            {
                                return;
                            }

                            var wheres = new List<SqlWhere>();
                            var whereCon = _iosDal.GetWhereContain(ESqlConnectionSign.And, JW_Ios_Columns.UUID,
                                taskUuid);
                            wheres.Add(whereCon);
                            // The write command depends on NeedBackup: an insert for the whole
                            // model, or an update limited to the update column list. It is built
                            // per callback and reused for each row.
                            DbCommand cmdUp = null;
                            if (aData.NeedBackup)
                            {
                                cmdUp = _iosDal.GetInsertCommand(_DBHelper.Conn);
                            }
                            else
                            {
                                cmdUp = _iosDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                            }

                            using (var cmdSel = _iosDal.GetSelectCommand(_DBHelper.Conn, wheres))
                            using (var cmdDefaultTag = _iosDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            using (var dr = _iosDal.ExecuteReader(cmdSel))
                            {
                                if (dr != null)
                                {
                                    while (dr.Read())
                                    {
                                        if (_TaskResult == false)
                                        {
                                            return;
                                        }

                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        var model = new MIos();
                                        ReaderToModel(dr, model);
                                        if (!string.IsNullOrEmpty(model.AppLibRelations) &&
                                            !model.AppLibRelations.Equals(AppRelationType.单一数据.ToString()))
                                        {
                                            continue;
                                        }

                                        if (!EditWordInsertFun(model, aData))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }

                                        // In the backup path, SetAddDefault and UpdateBak prepare
                                        // the model for insertion before it is validated.
                                        // LastUpdateTime is set from the batch timestamp only in
                                        // the update path.
                                        if (aData.NeedBackup)
                                        {
                                            SetAddDefault(aKey, model);
                                            UpdateBak(model);
                                        }
                                        else
                                        {
                                            model.LastUpdateTime = _UpdateTime;
                                        }

                                        var validResult = ToValid(aKey, model, aData.Coloums, true);
                                        List<LocalStatusModel> resultErrors = null;
                                        if (validResult != null && validResult.Count > 0)
                                        {
                                            resultErrors = new List<LocalStatusModel>();
                                            foreach (var valid in validResult)
                                            {
                                                var e = new LocalStatusModel();
                                                e.ColumnName = valid.ColumnName;
                                                e.ErrorCode = valid.ErrorCode;
                                                resultErrors.Add(e);
                                            }
                                        }

                                        var nowLocalStatus =
                                            JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                        if (resultErrors != null && resultErrors.Count > 0)
                                        {
                                            if (nowLocalStatus == null)
                                            {
                                                nowLocalStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                nowLocalStatus.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                            }

                                            nowLocalStatus.AddRange(resultErrors);
                                        }
                                        else
                                        {
                                            nowLocalStatus?.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                        }

                                        if (nowLocalStatus == null || nowLocalStatus.Count == 0)
                                        {
                                            model.LocalStatus = "";
                                        }
                                        else
                                        {
                                            model.LocalStatus = JsonHelper.SerializeObject(nowLocalStatus);
                                        }

                                        if (model.Tag == ETagType.新增)
                                        {
                                            model.Tag = ETagType.Update;
                                        }

                                        // The insert binds the whole model and does not run the
                                        // default-tag command. The update binds UUID and the
                                        // listed columns, then runs the default-tag command when
                                        // IgnoreTagCheck is 0.
                                        if (aData.NeedBackup)
                                        {
                                            _iosDal.SetParameter(cmdUp, model);
                                            _iosDal.ExecuteNonQuery(cmdUp);
                                        }
                                        else
                                        {
                                            _iosDal.SetParameter(cmdUp, JW_Ios_Columns.UUID, model.UUID);
                                            _iosDal.SetParameter(cmdUp, model, _UpdateColumns.ToArray());
                                            _iosDal.ExecuteNonQuery(cmdUp);
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                _iosDal.SetParameter(cmdDefaultTag, JW_Ios_Columns.UUID,
                                                    model.UUID);
                                                _iosDal.ExecuteNonQuery(cmdDefaultTag);
                                            }
                                        }

                                        // Only the backup path records the row in the grid
                                        // collector, by group and UUID. The update path records
                                        // only the group in the tree collector.
                                        if (aData.NeedBackup)
                                        {
                                            _GridAgent.Add(EDataType.Ios, model.GroupUUID, model.UUID);
                                        }

                                        _TreeStatus.Add(EDataType.Ios, model.GroupUUID);

                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            PubMySql.Print.Error(ex);
                            _TaskResult = false;
                        }
                    });

                    // EditEnd gets any grid entries added in the backup path, along with the tree
                    // collector and the counts.
                    EditEnd(_GridAgent, _EditResult, aComm, _TreeStatus);
                }
            }
        }

        /// <summary>
        /// Runs EditWordDeleteFun over the matching rows and updates each changed row in place,
        /// writing the same column set as the in-place insert edit.
        /// </summary>
        public void EditWordDeleteEdit(DBKey aKey, WordDeleteEditModel aData, TaskCommand aComm)
        {
            using (ConnHelper.CreateUseConnConnForBLL(out var _DBHelper))
            {
                if (_DBHelper.IsExistTable(JW_Ios._TableName))
                {
                    var _GridAgent = new GridIndexFactory();
                    var _TreeStatus = new TreeEditStatusFactory();
                    aKey.GroupUUIDs = SetTheGroupUUID(_DBHelper, aKey.GroupUUIDs);
                    var _EditResult = new AdvEditResult();
                    var _UpdateColumns = new List<string>();

                    var _FindRows = _iosDal.GetTableCountBySELECT(_DBHelper.Conn, aKey);
                    _EditResult.FindCount = _FindRows;
                    if (_FindRows <= 0)
                    {
                        _EditResult.ResultMessage = EditorConfig.FindCountZero;
                        return;
                    }

                    foreach (var item in aData.Coloums)
                    {
                        _UpdateColumns.Add(item);
                    }

                    _UpdateColumns.Add(JW_Ios.LastUpdate_Col);
                    _UpdateColumns.Add(JW_Ios.LocalStatus_Col);
                    _UpdateColumns.Add(JW_Ios.Tag_Col);
                    var _TaskRows = SetTaskCommand(aComm, _FindRows);
                    _GridAgent.AddDefaultNull();
                    _TreeStatus.AddDefaultNull();
                    var _UpdateTime = DateTime.Now;
                    var _TaskResult = true;
                    var _TaskCurrentCount = 0;
                    var _TaskTotalCount = _FindRows;

                    MyTools.WriteTaskTask(_FindRows, _TaskRows, (taskUuid) =>
                    {
                        try
                        {
                            if (_TaskResult == false)
                            {
                                return;
                            }

                            if (aComm.IsCancel)
                            {
                                return;
                            }

                            var wheres = new List<SqlWhere>();
                            var whereCon = _iosDal.GetWhereContain(ESqlConnectionSign.And, JW_Ios_Columns.UUID,
                                taskUuid);
                            wheres.Add(whereCon);

                            using (var cmdSel = _iosDal.GetSelectCommand(_DBHelper.Conn, wheres))
                            using (var cmdUp = _iosDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            using (var cmdDefaultTag = _iosDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            using (var dr = _iosDal.ExecuteReader(cmdSel))
                            {
                                if (dr != null)
                                {
                                    while (dr.Read())
                                    {
                                        if (_TaskResult == false)
                                        {
                                            return;
                                        }

                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        var model = new MIos();
                                        ReaderToModel(dr, model);
                                        // This test matches the one in the insert edits: records
                                        // with an empty relation or the 单一数据 relation are
                                        // edited, and records with any other value are
                                        // skipped.
                                        if (!string.IsNullOrEmpty(model.AppLibRelations) &&
                                            !model.AppLibRelations.Equals(AppRelationType.单一数据.ToString()))
                                        {
                                            continue;
                                        }

                                        // Rows the delete function leaves unchanged count toward
                                        // progress but not toward SuccessCount, the same as in the
                                        // insert edits.
                                        if (!EditWordDeleteFun(model, aData))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }

                                        // Validation here is called without the extra true
                                        // argument that the two insert edits pass.
                                        var validResult = ToValid(aKey, model, aData.Coloums);
                                        List<LocalStatusModel> resultErrors = null;
                                        if (validResult != null && validResult.Count > 0)
                                        {
                                            resultErrors = new List<LocalStatusModel>();
                                            foreach (var valid in validResult)
                                            {
                                                var e = new LocalStatusModel();
                                                e.ColumnName = valid.ColumnName;
                                                e.ErrorCode = valid.ErrorCode;
                                                resultErrors.Add(e);
                                            }
                                        }

                                        var nowLocalStatus =
                                            JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                        if (resultErrors != null && resultErrors.Count > 0)
                                        {
                                            if (nowLocalStatus == null)
                                            {
                                                nowLocalStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                nowLocalStatus.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                            }

                                            nowLocalStatus.AddRange(resultErrors);
                                        }
                                        else
                                        {
                                            nowLocalStatus?.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                        }

                                        if (nowLocalStatus == null || nowLocalStatus.Count == 0)
                                        {
                                            model.LocalStatus = "";
                                        }
                                        else
                                        {
                                            model.LocalStatus = JsonHelper.SerializeObject(nowLocalStatus);
                                        }

                                        if (model.Tag == ETagType.新增)
                                        {
                                            model.Tag = ETagType.Update;
                                        }

                                        model.LastUpdateTime = _UpdateTime;

                                        // In this method the UUID parameter and the command
                                        // execution go through the connection helper, while the
                                        // column values are still bound through the DAL.
                                        _DBHelper.SetParameter(cmdUp, JW_Ios_Columns.UUID, model.UUID);
                                        _iosDal.SetParameter(cmdUp, model, _UpdateColumns.ToArray());
                                        _DBHelper.ExecuteNonQuery(cmdUp);
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _DBHelper.SetParameter(cmdDefaultTag, JW_Ios_Columns.UUID, model.UUID);
                                            _DBHelper.ExecuteNonQuery(cmdDefaultTag);
                                        }

                                        _TreeStatus.Add(EDataType.Ios, model.GroupUUID);

                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            PubMySql.Print.Error(ex);
                            _TaskResult = false;
                        }
                    });

                    // EditEnd is called with a grid collector that holds only its default entry,
                    // since this method never adds grid rows.
                    EditEnd(_GridAgent, _EditResult, aComm, _TreeStatus);
                }
            }
        }

        #endregion
    }
}

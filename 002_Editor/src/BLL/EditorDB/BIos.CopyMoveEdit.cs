/*
 * Runs four batch operations on the rows behind a list of Ios UUIDs: copying them under a group,
 * re-inserting them under a group (move), and bulk editing either their URL or their image fields.
 * Every method opens a connection from the DBKey, selects each UUID's rows one UUID at a time,
 * processes each row, and reports progress through the TaskCommand, checking for cancellation
 * before each row. An exception while handling one UUID is logged and turns the result false, and
 * a later check then ends the batch early. The grid index, tree edit-status and parent dictionary
 * passed in collect the groups and UUIDs that changed. Validation errors are kept in each row's
 * LocalStatus as a JSON list of column name and error code pairs, which the move and edit methods
 * merge column by column.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BIos
    {
        /// <summary>
        /// 复制选中数据至指定组下面
        /// </summary>
        /// <param name="aComm">异步关联</param>
        /// <param name="aKey">数据库账号信息</param>
        /// <param name="_ParentGroup">上级组</param>
        /// <param name="_GridAgent">单组界面的网格索引</param>
        /// <param name="_TreeStatus">左侧组件树的编辑状态</param>
        /// <param name="_SourceUUIDList">源数据的UUID</param>
        /// <param name="_ParentDic">变更节点字典</param>
        /// <returns></returns>
        public static bool DataCopy(TaskCommand aComm, DBKey aKey, MGroup _ParentGroup, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, List<long> _SourceUUIDList, Dictionary<long, long> _ParentDic)
        {
            // One helper, and so one connection, serves both the select reader and the copy
            // commands. If connecting fails, nothing is attempted and the method returns false.
            var _DBHelper = DBHelperFactory.Get(aKey);
            if (_DBHelper.Connect() != Editor.Domain.Com.OpenDBResult.Success)
            {
                return false;
            }

            // _TaskResult turns false only in the catch below. The total is the number of
            // requested UUIDs, while the counter moves once per copied row.
            var _TaskResult = true;
            var _TaskTotalCount = _SourceUUIDList.Count;
            var _TaskCurrentCount = 0;

            // Each UUID is selected and copied inside its own try, so an exception ends the work
            // on that UUID only; the loop goes on to the next one.
            foreach (var taskUuid in _SourceUUIDList)
            {
                try
                {
                    List<SqlWhere> _listWhere = new List<SqlWhere>();
                    // The Contain condition with a one-element list matches only rows whose UUID
                    // equals this id. It is the only condition in the list, so it has no connector
                    // sign.
                    SqlWhere _where = DalFactory.EditorDB.Ios.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CIos.UUID, new List<long>() { taskUuid });
                    _listWhere.Add(_where);
                    using (DbCommand _Comm = DalFactory.EditorDB.Ios.GetSelectCommand(_DBHelper.Conn, _listWhere, null, null, null))
                    {
                        using (DbDataReader _Reader = DalFactory.EditorDB.Ios.ExecuteReader(_Comm))
                        {
                            // When ExecuteReader yields null, this UUID is skipped: progress does
                            // not advance and the result is left as it is.
                            if (_Reader == null)
                            {
                                continue;
                            }
                            while (_Reader.Read())
                            {
                                // A failure recorded for an earlier UUID is seen here, on the
                                // first row of a later UUID, and ends the batch with false. Copies
                                // already executed are not undone.
                                if (!_TaskResult)
                                {
                                    return false;
                                }

                                // Cancellation is checked before each row. Rows already copied
                                // stay in place and the method reports false.
                                if (aComm.IsCancel)
                                {
                                    return false;
                                }

                                MIos _Model = new MIos();
                                // Only the model's UUID is used below, as the source id of the
                                // copy.
                                ReaderToModel(_Reader, _Model, null);

                                // The copy gets a fresh UUID from GuidFactory for this key. The
                                // same value is registered in the grid index below.
                                var _UUID = GuidFactory.GetGuid(aKey);
                                // Apart from the source UUID, no field of the model is passed. The
                                // command receives the target plan and group, each as both UUID
                                // and ID, plus the new UUID, and it is executed at once for this
                                // row.
                                DbCommand _InsCmd = DalFactory.EditorDB.Ios.GetCopyCommand(_DBHelper.Conn, _Model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, _UUID);
                                DalFactory.EditorDB.Ios.ExecuteNonQuery(_InsCmd);
                                // The grid index records the new UUID under the parent group, and
                                // the tree status marks that group as edited.
                                _GridAgent.Add(Editor.Domain.CommEnum.EDataType.Ios, _ParentGroup.UUID, _UUID);
                                _TreeStatus.Add(Editor.Domain.CommEnum.EDataType.Ios, _ParentGroup.UUID);
                                // The indexer is used instead of Add, so the same parent written
                                // once per copied row overwrites its entry rather than throwing on
                                // a duplicate key.
                                _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                // For example, with three UUIDs of one row each, progress is
                                // reported as 1/3, 2/3 and 3/3.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount,null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged, not rethrown. The false result is returned at the end,
                    // or earlier by the check on the next row read.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }

            // Reached only when the loop finishes without an early return. The result is true only
            // if no UUID threw.
            _DBHelper.Close();
            return _TaskResult;
        }

        /// <summary>
        /// 移动数据至指定组下面
        /// </summary>
        /// <param name="aComm">异步关联</param>
        /// <param name="aKey">数据库账号信息</param>
        /// <param name="_ParentGroup">上级组</param>
        /// <param name="_GridAgent">单组界面的网格索引</param>
        /// <param name="_TreeStatus">左侧组件树的编辑状态</param>
        /// <param name="_SourceUUIDList">源数据的UUID</param>
        /// <param name="_ParentDic">变更节点字典</param>
        /// <returns></returns>
        public static bool DataMove(TaskCommand aComm, DBKey aKey, MGroup _ParentGroup, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, List<long> _SourceUUIDList, Dictionary<long, long> _ParentDic)
        {
            // Rows are read through this source connection while the insert command below runs on
            // a second connection from the same key. The open reader therefore never shares a
            // connection with the insert.
            var _SourceDBHelper = DBHelperFactory.Get(aKey);
            if (_SourceDBHelper.Connect() != Editor.Domain.Com.OpenDBResult.Success)
            {
                return false;
            }

            // If the second connect fails, the method returns false before any row is read.
            var _TargetDBHelper = DBHelperFactory.Get(aKey);
            if (_TargetDBHelper.Connect() != Editor.Domain.Com.OpenDBResult.Success)
            {
                return false;
            }

            bool _TaskResult = true;
            int _TaskTotalCount = _SourceUUIDList.Count;
            int _TaskCurrentCount = 0;

            foreach (var taskUuid in _SourceUUIDList)
            {
                try
                {
                    // Checked at the top of each UUID here, so after a failure the batch stops
                    // before the next select is run.
                    if (!_TaskResult)
                    {
                        return _TaskResult;
                    }

                    if (aComm.IsCancel)
                    {
                        return false;
                    }

                    List<SqlWhere> _listWhere = new List<SqlWhere>();
                    SqlWhere _where = DalFactory.EditorDB.Ios.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CIos.UUID, new List<long>() { taskUuid });
                    _listWhere.Add(_where);
                    using (DbCommand _SelectComm = DalFactory.EditorDB.Ios.GetSelectCommand(_SourceDBHelper.Conn, _listWhere, null, null))
                    {
                        // The insert command is built once per UUID on the target connection. It
                        // is reused for every row read, with its parameters rebound from the model
                        // each time.
                        using (DbCommand _InsertComm = DalFactory.EditorDB.Ios.GetInsertCommand(_TargetDBHelper.Conn))
                        {
                            using (DbDataReader _Reader = DalFactory.EditorDB.Ios.ExecuteReader(_SelectComm))
                            {
                                if (_Reader == null)
                                {
                                    continue;
                                }
                                while (_Reader.Read())
                                {
                                    // Only validation entries for the Tag column are recomputed
                                    // for a moved row. Entries already stored in LocalStatus for
                                    // other columns are carried over unchanged.
                                    var _cols = new List<string>() { Editor.Domain.EditorDB.TableColumn.CIos.Tag };
                                    MIos _Model = new MIos();

                                    // The same stop conditions as at the top of the loop, checked
                                    // again for each row.
                                    if (!_TaskResult)
                                    {
                                        return _TaskResult;
                                    }

                                    if (aComm.IsCancel)
                                    {
                                        return false;
                                    }

                                    // The model is filled from the source row before the fields
                                    // below are overwritten.
                                    ReaderToModel(_Reader, _Model);
                                    // The moved row is re-pointed to the target group and to that
                                    // group's plan, taking both the ID and the UUID from the
                                    // parent group.
                                    _Model.GroupID = _ParentGroup.ID;
                                    _Model.GroupUUID = _ParentGroup.UUID;
                                    _Model.PlanID = _ParentGroup.PlanID;
                                    _Model.PlanUUID = _ParentGroup.PlanUUID;
                                    var _NowLocalStatus = _Model.LocalStatus;
                                    // SetAddDefault runs after the re-pointing and before
                                    // validation, so ToValid sees the model as it will be
                                    // inserted.
                                    SetAddDefault(aKey, _Model);

                                    // Each result item carries a column name and an error code.
                                    // Those two fields are copied into LocalStatusModel entries,
                                    // the same shape LocalStatus stores.
                                    var _valid = ToValid(aKey, _Model, _cols, true);
                                    List<Editor.Domain.Common.LocalStatusModel> _NowList = new List<Editor.Domain.Common.LocalStatusModel>();
                                    if (_valid != null && _valid.Count > 0)
                                    {
                                        foreach (var item in _valid)
                                        {
                                            Editor.Domain.Common.LocalStatusModel _NowItem = new Editor.Domain.Common.LocalStatusModel();
                                            _NowItem.ColumnName = item.ColumnName;
                                            _NowItem.ErrorCode = item.ErrorCode;
                                            _NowList.Add(_NowItem);
                                        }
                                    }

                                    //这里是旧的数据对象
                                    var _NewList = Editor.Domain.Common.JsonHelper.Deserialize<List<Editor.Domain.Common.LocalStatusModel>>(_Model.LocalStatus);
                                    // This merge keeps the stored LocalStatus entries and replaces
                                    // those for the Tag column. For example, if the stored list
                                    // holds entries for column A and Tag and validation returns
                                    // one Tag error, the result holds the A entry and the new Tag
                                    // entry. If validation returns nothing, only the A entry
                                    // remains. A null from Deserialize is treated as no stored
                                    // entries.
                                    if (_NowList != null && _NowList.Count > 0)
                                    {
                                        if (_NewList == null)
                                        {
                                            _NewList = new List<Editor.Domain.Common.LocalStatusModel>();
                                        }
                                        else
                                        {
                                            _NewList.RemoveAll(e => _cols.Contains(e.ColumnName));
                                        }

                                        _NewList.AddRange(_NowList);
                                    }
                                    else
                                    {
                                        if (_NewList != null)
                                        {
                                            _NewList.RemoveAll(e => _cols.Contains(e.ColumnName));
                                        }
                                    }

                                    // An empty merged list is stored as an empty string, not as an
                                    // empty JSON array.
                                    if (_NewList == null || _NewList.Count == 0)
                                    {
                                        _NowLocalStatus = "";
                                    }
                                    else
                                    {
                                        _NowLocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(_NewList);
                                    }
                                    _Model.LocalStatus = _NowLocalStatus;

                                    // The insert writes the re-pointed model. The grid index then
                                    // receives the model's UUID as it stands after SetAddDefault,
                                    // which is the value that was inserted.
                                    DalFactory.EditorDB.Ios.SetParameter(_InsertComm, _Model);
                                    DalFactory.EditorDB.Ios.ExecuteNonQuery(_InsertComm);
                                    _GridAgent.Add(Editor.Domain.CommEnum.EDataType.Ios, _Model.GroupUUID, _Model.UUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount,null);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After this, the check at the top of the next UUID returns false before
                    // another select is run.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }

            // Reached only when the loop finishes without an early return. Both connections are
            // closed here.
            _SourceDBHelper.Close();
            _TargetDBHelper.Close();
            return _TaskResult;
        }

        /// <summary>
        /// 根据条件改选中数据的URL
        /// </summary>
        /// <param name="aComm">异步关联</param>
        /// <param name="aKey">数据库账号信息</param>
        /// <param name="aData">编辑条件</param>
        /// <param name="_GridAgent">单组界面的网格索引</param>
        /// <param name="_TreeStatus">左侧组件树的编辑状态</param>
        /// <param name="_EditResult">实际编辑的数据信息</param>
        /// <param name="_SourceUUIDList">源数据的UUID</param>
        /// <returns>编辑结果</returns>
        public static bool DataEditURL(TaskCommand aComm, DBKey aKey, URLEditModel aData, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult, List<long> _SourceUUIDList)
        {
            // A single connection carries the select, the update and the tag command for every
            // UUID.
            var _DBHelper = DBHelperFactory.Get(aKey);
            if(_DBHelper.Connect() != Editor.Domain.Com.OpenDBResult.Success)
            {
                return false;
            }

            var _TaskResult = true;
            var _TaskTotalCount = _SourceUUIDList.Count;
            var _TaskCurrentCount = 0;
            // LocalStatus is always written along with the edited columns, so the merged
            // validation status is saved with the new values. The same list builds the update
            // command and later binds the model's values, so both use the same columns in the same
            // order.
            var _UpdateColumns = new List<string>() { Editor.Domain.EditorDB.TableColumn.CIos.LocalStatus};
            _UpdateColumns.AddRange(aData.Coloums);
            // The time is taken once, so every row edited in this batch gets the same
            // LastUpdateTime.
            var _UpdateTime = DateTime.Now;

            foreach (var taskUuid in _SourceUUIDList)
            {
                try
                {
                    // A failure on an earlier UUID stops the batch here, before the next select.
                    if (!_TaskResult)
                    {
                        return false;
                    }

                    if (aComm.IsCancel)
                    {
                        return false;
                    }

                    List<SqlWhere> _listWhere = new List<SqlWhere>();
                    SqlWhere _where = DalFactory.EditorDB.Ios.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CIos.UUID, new List<long>() { taskUuid });
                    _listWhere.Add(_where);
                    using (DbCommand _SelectComm = DalFactory.EditorDB.Ios.GetSelectCommand(_DBHelper.Conn, _listWhere, null, null))
                    {
                        // The update and tag commands are prepared once per UUID and rebound for
                        // each row. The row's UUID is bound separately as the key.
                        using (DbCommand _UpdateComm = DalFactory.EditorDB.Ios.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand _TagComm = DalFactory.EditorDB.Ios.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = DalFactory.EditorDB.Ios.ExecuteReader(_SelectComm))
                                {
                                    // A null reader skips this UUID without advancing progress.
                                    if (_Reader == null)
                                    {
                                        continue;
                                    }

                                    while (_Reader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return false;
                                        }

                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }

                                        MIos _Model = new MIos();
                                        ReaderToModel(_Reader, _Model);

                                        // Rows whose AppLibRelations is neither empty nor "[]" are
                                        // left unchanged. Unlike DataEditImage, these skipped rows
                                        // do not advance the progress counter, so the reported
                                        // count can stay below the total.
                                        if (!string.IsNullOrEmpty(_Model.AppLibRelations)&&!_Model.AppLibRelations.Equals("[]"))
                                        {
                                            continue;
                                        }

                                        // When URLEditFun returns false, the row is counted for
                                        // progress but is not written and does not count as a
                                        // success. When it returns true, the model as it stands
                                        // afterwards is validated and saved.
                                        if (!URLEditFun(_Model, aData))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount,null);
                                            continue;
                                        }

                                        // Only the edited columns are validated, so only their
                                        // LocalStatus entries are recomputed below.
                                        var _valid = ToValid(aKey, _Model, aData.Coloums, true);
                                        List<Editor.Domain.Common.LocalStatusModel> _valList = null;
                                        if (_valid != null && _valid.Count > 0)
                                        {
                                            _valList = new List<Editor.Domain.Common.LocalStatusModel>();
                                            foreach (var item in _valid)
                                            {
                                                Editor.Domain.Common.LocalStatusModel _NowItem = new Editor.Domain.Common.LocalStatusModel();
                                                _NowItem.ColumnName = item.ColumnName;
                                                _NowItem.ErrorCode = item.ErrorCode;
                                                _valList.Add(_NowItem);
                                            }
                                        }
                                        // The merge is keyed on the edited columns. For example,
                                        // with edited column A and a stored list holding entries
                                        // for A and B, a clean validation drops the A entry and
                                        // stores a JSON list with the B entry alone. A new A error
                                        // would replace the old A entry instead.
                                        var _List = Editor.Domain.Common.JsonHelper.Deserialize<List<Editor.Domain.Common.LocalStatusModel>>(_Model.LocalStatus);
                                        if (_valList != null && _valList.Count > 0)
                                        {
                                            if (_List == null)
                                            {
                                                _List = new List<Editor.Domain.Common.LocalStatusModel>();
                                            }
                                            else
                                            {
                                                _List.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            }
                                            _List.AddRange(_valList);
                                        }
                                        else
                                        {
                                            if (_List != null)
                                            {
                                            _List.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        }

                                        // No remaining entries are stored as an empty string.
                                        if (_List == null || _List.Count == 0)
                                        {
                                            _Model.LocalStatus = "";
                                        }
                                        else
                                        {
                                            _Model.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(_List);
                                        }

                                        // A row tagged Add is saved as Update, while any other tag
                                        // is kept as read.
                                        if (_Model.Tag == Editor.Domain.CommEnum.ETagType.Add)
                                        {
                                            _Model.Tag = Editor.Domain.CommEnum.ETagType.Update;
                                        }

                                        // The batch timestamp taken before the loop is set on the
                                        // model.
                                        _Model.LastUpdateTime = _UpdateTime;
                                        // The first call binds the row's UUID as the key. The
                                        // second binds the model's values for exactly the columns
                                        // the command was built with.
                                        DalFactory.EditorDB.Ios.SetParameter(_UpdateComm, Editor.Domain.EditorDB.TableColumn.CIos.UUID, _Model.UUID);
                                        DalFactory.EditorDB.Ios.SetParameter(_UpdateComm, _Model, _UpdateColumns.ToArray());
                                        DalFactory.EditorDB.Ios.ExecuteNonQuery(_UpdateComm);

                                        //是否需要重置Tag
                                        if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            // The tag command runs only when IgnoreTagCheck is 0;
                                            // any other value skips it for every row.
                                            DalFactory.EditorDB.Ios.SetParameter(_TagComm, Editor.Domain.EditorDB.TableColumn.CIos.UUID, _Model.UUID);
                                            DalFactory.EditorDB.Ios.ExecuteNonQuery(_TagComm);
                                        }

                                        // The tree status marks the row's own group, since edited
                                        // rows can belong to different groups.
                                        _TreeStatus.Add(Editor.Domain.CommEnum.EDataType.Ios, _Model.GroupUUID);
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount,null);
                                        // SuccessCount is passed by ref, so it is a field of
                                        // AdvEditResult. It grows only for rows actually written,
                                        // while skipped rows affect progress alone.
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged, and the check at the top of the next UUID then returns
                    // false.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }

            _DBHelper.Close();
            return _TaskResult;
        }

        /// <summary>
        /// 根据条件改选中数据的图片地址
        /// </summary>
        /// <param name="aComm">异步关联</param>
        /// <param name="aKey">数据库账号信息</param>
        /// <param name="aData">编辑条件</param>
        /// <param name="_GridAgent">单组界面的网格索引</param>
        /// <param name="_TreeStatus">左侧组件树的编辑状态</param>
        /// <param name="_EditResult">实际编辑的数据信息</param>
        /// <param name="_SourceUUIDList">源数据的UUID</param>
        /// <returns>编辑结果</returns>
        public static bool DataEditImage(TaskCommand aComm, DBKey aKey, ImageEditModel aData, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult, List<long> _SourceUUIDList)
        {
            // The same single-connection pattern as DataEditURL, applied to the image fields.
            var _DBHelper = DBHelperFactory.Get(aKey);
            if (_DBHelper.Connect() != Editor.Domain.Com.OpenDBResult.Success)
            {
                return false;
            }

            var _TaskResult = true;
            var _TaskTotalCount = _SourceUUIDList.Count;
            var _TaskCurrentCount = 0;
            var _UpdateColumns = new List<string>() { Editor.Domain.EditorDB.TableColumn.CIos.LocalStatus };
            // LocalStatus leads the update column list, followed by the edited image columns.
            _UpdateColumns.AddRange(aData.Coloums);
            var _UpdateTime = DateTime.Now;

            // This loop has no check at the top of each UUID. After a failure the next UUID is
            // still selected, and the batch ends on its first row.
            foreach (var taskUuid in _SourceUUIDList)
            {
                try
                {
                    // The same one-UUID Contain condition as in the other methods.
                    List<SqlWhere> _listWhere = new List<SqlWhere>();
                    SqlWhere _where = DalFactory.EditorDB.Ios.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CIos.UUID, new List<long>() { taskUuid });
                    _listWhere.Add(_where);
                    using (DbCommand _SelectComm = DalFactory.EditorDB.Ios.GetSelectCommand(_DBHelper.Conn, _listWhere, null, null))
                    {
                        // Both commands are prepared once per UUID and rebound for each row read.
                        using (DbCommand _UpdateComm = DalFactory.EditorDB.Ios.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand _TagComm = DalFactory.EditorDB.Ios.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = DalFactory.EditorDB.Ios.ExecuteReader(_SelectComm))
                                {
                                    if (_Reader == null)
                                    {
                                        continue;
                                    }

                                    while (_Reader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return false;
                                        }

                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }

                                        MIos _Model = new MIos();
                                        ReaderToModel(_Reader, _Model);

                                        // Rows with a non-empty AppLibRelations other than "[]"
                                        // are not edited, but here they still advance progress, so
                                        // the count can reach the total.
                                        if (!string.IsNullOrEmpty(_Model.AppLibRelations)&&!_Model.AppLibRelations.Equals("[]"))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount,null);
                                            continue;
                                        }

                                        // A false return from IMGEditFun leaves the row unwritten
                                        // but counted for progress, not for success.
                                        if (!IMGEditFun(_Model, aData))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount,null);
                                            continue;
                                        }

                                        // Validation here passes only the edited columns, without
                                        // the extra flag that the URL and move paths pass.
                                        var _valid = ToValid(aKey, _Model, aData.Coloums);
                                        List<Editor.Domain.Common.LocalStatusModel> _valList = null;
                                        if (_valid != null && _valid.Count > 0)
                                        {
                                            _valList = new List<Editor.Domain.Common.LocalStatusModel>();
                                            foreach (var item in _valid)
                                            {
                                                Editor.Domain.Common.LocalStatusModel _NowItem = new Editor.Domain.Common.LocalStatusModel();
                                                _NowItem.ColumnName = item.ColumnName;
                                                _NowItem.ErrorCode = item.ErrorCode;
                                                _valList.Add(_NowItem);
                                            }
                                        }
                                        // The same merge as in DataEditURL: entries for the edited
                                        // columns are replaced by the new errors or removed when
                                        // there are none, and entries for other columns are kept.
                                        var _List = Editor.Domain.Common.JsonHelper.Deserialize<List<Editor.Domain.Common.LocalStatusModel>>(_Model.LocalStatus);
                                        if (_valList != null && _valList.Count > 0)
                                        {
                                            if (_List == null)
                                            {
                                                _List = new List<Editor.Domain.Common.LocalStatusModel>();
                                            }
                                            else
                                            {
                                                _List.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            }
                                            _List.AddRange(_valList);
                                        }
                                        else
                                        {
                                            if (_List != null)
                                            {
                                            _List.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        }

                                        // No remaining entries are stored as an empty string,
                                        // otherwise the list is stored as JSON.
                                        if (_List == null || _List.Count == 0)
                                        {
                                            _Model.LocalStatus = "";
                                        }
                                        else
                                        {
                                            _Model.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(_List);
                                        }

                                        // A row tagged Add is saved as Update, while any other tag
                                        // is kept.
                                        if (_Model.Tag == Editor.Domain.CommEnum.ETagType.Add)
                                        {
                                            _Model.Tag = Editor.Domain.CommEnum.ETagType.Update;
                                        }

                                        // Every row edited in this batch shares the timestamp
                                        // taken before the loop.
                                        _Model.LastUpdateTime = _UpdateTime;
                                        // The UUID is bound as the key, then the model's values
                                        // are bound for the LocalStatus and edited columns.
                                        DalFactory.EditorDB.Ios.SetParameter(_UpdateComm, Editor.Domain.EditorDB.TableColumn.CIos.UUID, _Model.UUID);
                                        DalFactory.EditorDB.Ios.SetParameter(_UpdateComm, _Model, _UpdateColumns.ToArray());
                                        DalFactory.EditorDB.Ios.ExecuteNonQuery(_UpdateComm);

                                        //是否需要重置Tag
                                        if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            // The tag command runs only when IgnoreTagCheck is 0.
                                            DalFactory.EditorDB.Ios.SetParameter(_TagComm, Editor.Domain.EditorDB.TableColumn.CIos.UUID, _Model.UUID);
                                            DalFactory.EditorDB.Ios.ExecuteNonQuery(_TagComm);
                                        }

                                        // The row's own group is marked in the tree status.
                                        _TreeStatus.Add(Editor.Domain.CommEnum.EDataType.Ios, _Model.GroupUUID);
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount,null);
                                        // Only rows actually written increase SuccessCount.
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged. The next UUID's first row then returns false.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }

            // Reached only when the loop finishes without an early return.
            _DBHelper.Close();
            return _TaskResult;
        }
    }
}

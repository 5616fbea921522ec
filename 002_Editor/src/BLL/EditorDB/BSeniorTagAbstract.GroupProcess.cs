/*
 * Applies group-level changes to SeniorTagAbstract rows over one database connection per call. The
 * three default-processing methods re-read rows, may fill empty target URLs with a category
 * default, and re-validate the extra columns. They then rebuild each row's LocalStatus error list
 * and write the row back. AddProcess clones one record into every group whose UUID is a key of
 * ParentDic, and DeleteProcess deletes or restores the rows under those groups. Each method
 * prepares its commands before rebinding parameters per row, reports progress through the
 * TaskCommand after each row read, logs exceptions into a false return and closes the DBHelper in
 * finally.
 */
using Pro.Common;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using System.Data;
using Editor.DalSQLite.EditorDB;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagAbstract
    {
        /// <summary>
        /// 组刷默认摘要
        /// </summary>
        /// <param name="_TreeStatus"></param>
        /// <param name="ParentDic"></param>
        /// <param name="aCommand"></param>
        /// <param name="_Para">社区刷分组</param>
        /// <returns></returns>
        public static bool DefaultProcess(Domain.Common.DBKey aKey, Factory.TreeEditStatusFactory _TreeStatus,
           ConcurrentDictionary<long, long> ParentDic, Domain.Common.TaskCommand aCommand,
           string _Para)
        {
            // The result starts true and only turns false in the catch block. A run that finds no
            // privileged datasets or no rows therefore still reports success.
            bool _TaskResult = true;
            DBHelper _DBHelper = new DBHelper();
            try
            {
                // The connection stays open for the whole scan. Every command below is created on
                // _DBHelper.Conn, and the finally block closes it on every exit, including the
                // early return and exceptions.
                _DBHelper.Open();
                //有修改权限的数据集
                List<DataCtrlPrivilegeModel> DatasetIDS = PrivilegeCache.CurrentUserPrivilegeData;
                //修改数据的总数量
                int _TaskCurrentCount = 0;
                //修改数据总数量
                int _TaskTotalCount = 0;
                //选择字段
                var _SelectColumn = BSeniorTagAbstract.DalSelectColumns;

                List<SqlWhere> aWhere = new List<SqlWhere>();
                // The first filter is joined with And and tests the column at index 1 of
                // DalSelectColumns against the value 3. That column name is also the parameter
                // name to which the update and default-tag commands bind the row's UUID.
                var _WhereTag = new SqlWhere(ESqlConnectionSign.And,
                               ((Editor.DalInterface.Basic.IBasic)BSeniorTagAbstract.Dal).FormatColumn(BSeniorTagAbstract.DalSelectColumns[1].ColumnName), 3);
                aWhere.Add(_WhereTag);
                // Rows are limited to groups the current user may modify. With an empty privilege
                // list the method returns true at once, without building any command or touching
                // any row.
                if (DatasetIDS.Count > 0)
                {
                    // DatasetUUID values from the privilege cache are matched against the
                    // GroupUUID column, so rows are selected by the group they belong to rather
                    // than by their own key.
                    var array = DatasetIDS.Select(w => w.DatasetUUID).ToArray();
                    var _WhereGroupUUIDIn = BSeniorTagAbstract.iDal.GetWhereContain(ESqlConnectionSign.And,
                                                        BSeniorTagAbstract.Dal.FormatColumn("GroupUUID"), array);
                    aWhere.Add(_WhereGroupUUIDIn);
                }
                else
                {
                    // Returning inside try still runs the finally block, so the connection opened
                    // above is closed.
                    return _TaskResult;
                }

                // This is the fallback page for empty target URL columns. It is replaced by the
                // category's DefaultUrl whenever a control entry for SeniorTagAbstract exists,
                // even if that DefaultUrl is itself empty.
                string _DefaultUrl = "jw_srctag.html";
                DataCtrlCategoryModel _Category = DataCtrlCategoryCache.GetCtrl(Editor.Domain.CommEnum.EDataType.SeniorTagAbstract);
                if (_Category != null)
                {
                    _DefaultUrl = _Category.DefaultUrl;
                }

                //当前时间
                DateTime _UpdateTime = MyConvert.ConvertToSqlTime(DateTime.Now);
                //额外字段
                List<string> _ValidColumns = new List<string>(ExtraColumns);
                // The three target URL columns are taken out of the list passed to CheckDefault
                // and ToValid; they are handled by the per-row defaulting below instead.
                // List.Remove leaves the list unchanged when a name is not present.
                _ValidColumns.Remove("TargetUrl");
                _ValidColumns.Remove("TargetUrl1");
                _ValidColumns.Remove("TargetUrl2");

                // _UpdateColumn has two roles. It names the columns the update command writes, and
                // it marks which LocalStatus entries belong to this process and are replaced on
                // every written row.
                string[] _UpdateColumn = new string[] { "TagRuleID", "TagRuleUUID", "TagContent", "HasTagContent", "TargetUrl", 
                    "TargetUrl1", "TargetUrl2", "DiffColumn", "Tag", "NoTagReason", "LastUpdateTime", "LocalStatus", "DivideFieldValues" };

                // The select, update and default-tag commands are built once and reused for every
                // row; only parameter values change per row. They are disposed in reverse order
                // after the reader closes.
                using (System.Data.Common.DbCommand aCommSelect = BSeniorTagAbstract.iDal.GetSelectCommand(_DBHelper.Conn, aWhere, null, null, _SelectColumn))
                {
                    using (System.Data.Common.DbCommand aCommUpdate = BSeniorTagAbstract.iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                    {
                        using (System.Data.Common.DbCommand aCommDefaultTag = BSeniorTagAbstract.iDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            // ExecuteReader may return null. In that case the loop is skipped and
                            // the method returns true having changed nothing.
                            using (DbDataReader _Reader = BSeniorTagAbstract.iDal.ExecuteReader(aCommSelect))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // A fresh model per row keeps values from leaking out of
                                        // the previous row. ReaderToModel maps the columns listed
                                        // in _SelectColumn onto it.
                                        Editor.Domain.EditorDB.MSeniorTagAbstract aData = new Editor.Domain.EditorDB.MSeniorTagAbstract();
                                        
                                        BSeniorTagAbstract.ReaderToModel(_Reader, aData, _SelectColumn);
                                        // Empty or null target URLs are replaced before the skip
                                        // test and before the update. For example, a row read with
                                        // TargetUrl = "" is checked and saved with the category
                                        // default in that column.
                                        if (string.IsNullOrEmpty(aData.TargetUrl))
                                        {
                                            aData.TargetUrl = _DefaultUrl;
                                        }
                                        if (string.IsNullOrEmpty(aData.TargetUrl1))
                                        {
                                            aData.TargetUrl1 = _DefaultUrl;
                                        }
                                        if (string.IsNullOrEmpty(aData.TargetUrl2))
                                        {
                                            aData.TargetUrl2 = _DefaultUrl;
                                        }
                                        //目标对象是否跳过
                                        if (BSeniorTagAbstract.CheckDefault(aData, _ValidColumns, _Para))
                                        {
                                            // CheckDefault decides with _Para whether this row is
                                            // left as it is. Skipped rows still advance the
                                            // progress counter, so the reported count covers every
                                            // row read, written or not.
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            continue;
                                        }

                                        // ToValid returns the per-column errors for the remaining
                                        // extra columns. Each error is copied into a
                                        // LocalStatusModel carrying only ColumnName and ErrorCode.
                                        List<ValidResult> _ValidColumnsError = BSeniorTagAbstract.ToValid(aKey, aData, _ValidColumns);
                                        List<LocalStatusModel> _LocalStatusValid = null;
                                        if (_ValidColumnsError != null && _ValidColumnsError.Count > 0)
                                        {
                                            _LocalStatusValid = new List<LocalStatusModel>();
                                            foreach (var EValid in _ValidColumnsError)
                                            {
                                                Domain.Common.LocalStatusModel aLocalStatus = new LocalStatusModel();
                                                aLocalStatus.ColumnName = EValid.ColumnName;
                                                aLocalStatus.ErrorCode = EValid.ErrorCode;
                                                _LocalStatusValid.Add(aLocalStatus);
                                            }
                                        }
                                        // LocalStatus holds a JSON list of per-column status
                                        // entries. A null result from Deserialize is handled as
                                        // "no earlier entries".
                                        var json = aData.LocalStatus;
                                        //不为Null表示原本已经有聚焦条状态了
                                        List<Domain.Common.LocalStatusModel> _LocalStatusTaskList = Domain.Common.JsonHelper.Deserialize<List<Domain.Common.LocalStatusModel>>(json);
                                        // Merge rule: earlier entries for any column in
                                        // _UpdateColumn are dropped and the new errors appended,
                                        // while entries for other columns survive. Example:
                                        // [{TagContent,e1},{Title,e2}] plus new error {Tag,e3}
                                        // becomes [{Title,e2},{Tag,e3}].
                                        if (_LocalStatusValid != null && _LocalStatusValid.Count > 0)
                                        {
                                            if (_LocalStatusTaskList == null)
                                            {
                                                _LocalStatusTaskList = new List<Domain.Common.LocalStatusModel>();
                                            }
                                            else
                                            {
                                                _LocalStatusTaskList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                            }
                                            _LocalStatusTaskList.AddRange(_LocalStatusValid);
                                        }
                                        else
                                        {
                                            // With no new errors, earlier entries for the updated
                                            // columns are still removed. This is how a row that
                                            // now validates loses the marks left by a previous
                                            // run.
                                            if (_LocalStatusTaskList != null)
                                            {
                                                _LocalStatusTaskList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                            }
                                        }
                                        // An empty result is stored as an empty string, not as a
                                        // serialized empty list. Rows without entries therefore
                                        // end with LocalStatus = "".
                                        if (_LocalStatusTaskList == null || _LocalStatusTaskList.Count == 0)
                                        {
                                            aData.LocalStatus = "";
                                        }
                                        else
                                        {
                                            aData.LocalStatus = (Domain.Common.JsonHelper.SerializeObject(_LocalStatusTaskList));
                                        }

                                        if (aData.Tag == Domain.CommEnum.ETagType.Default)
                                        {
                                            aData.Tag = Domain.CommEnum.ETagType.Default;
                                        }
                                        // Every row written in this run gets the single timestamp
                                        // captured before the loop, so one run shares one
                                        // LastUpdateTime.
                                        aData.LastUpdateTime = _UpdateTime;

                                        // The key parameter is found by the name of
                                        // DalSelectColumns[1] and set to the row's UUID.
                                        // SetParameter then fills the listed update columns from
                                        // the model.
                                        aCommUpdate.Parameters[BSeniorTagAbstract.DalSelectColumns[1].ColumnName].Value = aData.UUID;
                                        BSeniorTagAbstract.iDal.SetParameter(aCommUpdate,
                                            aData, _UpdateColumn.ToArray());
                                        // Each row is written as its own statement as soon as it
                                        // is processed, while the reader on the same connection is
                                        // still open.
                                        BSeniorTagAbstract.iDal.ExecuteNonQuery(aCommUpdate);
                                        //更新相关语料默认标记的处理表
                                        if (Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            // The default-tag command runs only when
                                            // EditorConfig.IgnoreTagCheck is 0; any other value
                                            // skips it. It is keyed by the same UUID parameter
                                            // name as the update.
                                            aCommDefaultTag.Parameters[BSeniorTagAbstract.DalSelectColumns[1].ColumnName].Value = aData.UUID;
                                            BSeniorTagAbstract.iDal.ExecuteNonQuery(aCommDefaultTag);
                                        }

                                        // The row's group is recorded in the shared tree status
                                        // once per written row. A group with several rows is
                                        // therefore passed several times.
                                        _TreeStatus.Add(Domain.CommEnum.EDataType.SeniorTagAbstract, aData.GroupUUID);


                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown mid-loop, is logged under this method's code
                // and makes the method return false. Rows already written before it are not
                // reverted by this code.
                App.Logging.LogContext.GetLogger().Print.Error("BG9855", ex);
                _TaskResult = false;
            }
            finally
            {
                // Runs on every exit path, including the early return inside try.
                _DBHelper.Close();
            }

            return _TaskResult;
        }

        //--------------------------------------
        /// <summary>
        /// 组处理 - 使用前请发布任务
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="_Para">社区刷分组</param>
        /// <returns></returns>
        public static bool DefaultProcessTaskV1(Domain.Common.DBKey aKey, Factory.TreeEditStatusFactory _TreeStatus,
          ConcurrentDictionary<long, long> ParentDic, Domain.Common.TaskCommand aCommand,
          string _Para)
        {
            // Rows come from a different source here than in DefaultProcess: instead of a
            // privilege filter on GroupUUID, this method uses the UUIDs registered for the current
            // task. A task must therefore be published before calling it.
            bool _TaskResult = true;
            DBHelper _DBHelper = new DBHelper();
            try
            {
                //修改数据
                List<long> _TaskDataUuid = TaskFactory.TaskDataUuidFactory.GetData(Domain.CommEnum.EDataType.SeniorTagAbstract, TaskMasterHelper.Command.TaskUuid);
                // The UUID list is read from TaskDataUuidFactory for TaskMasterHelper's current
                // TaskUuid. A null or empty list returns true before the connection is opened.
                if (_TaskDataUuid == null || _TaskDataUuid.Count == 0)
                    return _TaskResult;
                // Opened only after the task list is known to be non-empty. Every callback below
                // uses this one connection.
                _DBHelper.Open();
                //有修改权限的数据集
                List<long> _DatasetIDS = PrivilegeCache.CurrentUserPrivilegeDatasetIDS;
                //修改数据的总数量
                int _TaskCurrentCount = 0;
                //修改数据总数量
                int _TaskTotalCount = 0;
                //选择字段
                SqlColumn[] _SelectColumn = BSeniorTagAbstract.DalSelectColumns;
                //更新字段
                string[] _UpdateColumn = new string[] { "TagRuleID", "TagRuleUUID", "TagContent", "HasTagContent", "TargetUrl", "TargetUrl1", "TargetUrl2"
                    , "DiffColumn", "Tag", "NoTagReason", "LastUpdateTime", "LocalStatus", "DivideFieldValues" };
                // Same fallback-URL rule as DefaultProcess: the category's DefaultUrl wins
                // whenever a control entry exists.
                string _DefaultUrl = "jw_srctag.html";
                DataCtrlCategoryModel _Category = DataCtrlCategoryCache.GetCtrl(Editor.Domain.CommEnum.EDataType.SeniorTagAbstract);
                if (_Category != null)
                {
                    _DefaultUrl = _Category.DefaultUrl;
                }
                //当前时间
                DateTime _UpdateTime = MyConvert.ConvertToSqlTime(DateTime.Now);
                //额外字段
                List<string> _ValidColumns = new List<string>(ExtraColumns);
                // As in DefaultProcess, the target URLs are kept out of the skip test and
                // validation and are filled per row instead.
                _ValidColumns.Remove("TargetUrl");
                _ValidColumns.Remove("TargetUrl1");
                _ValidColumns.Remove("TargetUrl2");
                //切割任务处理
                Pro.Common.MyDB.DivideHandle(_TaskDataUuid, (taskUuid) =>
                {
                    #region 写法

                    // DivideHandle calls this callback with taskUuid taken from _TaskDataUuid.
                    // Each call builds its own filter, commands and reader, so the per-row logic
                    // runs for the task UUIDs that still match rows in the table.
                    try
                    {
                        // The check runs at the start of each callback, not per row. Cancellation
                        // or a failed earlier callback makes later callbacks return without
                        // querying, while rows of a callback already running are all processed.
                        if (aCommand.IsCancel || !_TaskResult)
                            return;

                        List<SqlWhere> aWhere = new List<SqlWhere>();
                        //当前范围
                        SqlWhere _WhereTaskData = BSeniorTagAbstract.iDal.GetWhereContain(ESqlConnectionSign.And,
                              "UUID", taskUuid);
                        aWhere.Add(_WhereTaskData);

                        // Commands here live only for one callback and are disposed when it ends,
                        // so each call prepares them again on the shared connection.
                        using (System.Data.Common.DbCommand aCommSelect = BSeniorTagAbstract.iDal.GetSelectCommand(_DBHelper.Conn, aWhere, null, null, _SelectColumn))
                        {
                            using (System.Data.Common.DbCommand aCommUpdate = BSeniorTagAbstract.iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                            {
                                using (System.Data.Common.DbCommand aCommDefaultTag = BSeniorTagAbstract.iDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader _Reader = BSeniorTagAbstract.iDal.ExecuteReader(aCommSelect))
                                    {
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                Editor.Domain.EditorDB.MSeniorTagAbstract aData = new Editor.Domain.EditorDB.MSeniorTagAbstract();
                                                BSeniorTagAbstract.ReaderToModel(_Reader, aData, _SelectColumn);
                                                if (string.IsNullOrEmpty(aData.TargetUrl))
                                                {
                                                    aData.TargetUrl = _DefaultUrl;
                                                }
                                                if (string.IsNullOrEmpty(aData.TargetUrl1))
                                                {
                                                    aData.TargetUrl1 = _DefaultUrl;
                                                }
                                                if (string.IsNullOrEmpty(aData.TargetUrl2))
                                                {
                                                    aData.TargetUrl2 = _DefaultUrl;
                                                }
                                                //目标对象是否跳过
                                                if (BSeniorTagAbstract.CheckDefault(aData, _ValidColumns, _Para))
                                                {
                                                    // Same skip rule as DefaultProcess, decided by
                                                    // CheckDefault with _Para. Skipped rows still count
                                                    // toward progress.
                                                    Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                    continue;
                                                }

                                                // Validation and the LocalStatus merge follow the
                                                // same rule as DefaultProcess: entries for columns
                                                // in _UpdateColumn are replaced, all others kept,
                                                // and an empty result is stored as "".
                                                List<ValidResult> _ValidColumnsError = BSeniorTagAbstract.ToValid(aKey, aData, _ValidColumns);
                                                List<LocalStatusModel> _LocalStatusValid = null;
                                                if (_ValidColumnsError != null && _ValidColumnsError.Count > 0)
                                                {
                                                    _LocalStatusValid = new List<LocalStatusModel>();
                                                    foreach (var EValid in _ValidColumnsError)
                                                    {
                                                        Domain.Common.LocalStatusModel aLocalStatus = new LocalStatusModel();
                                                        aLocalStatus.ColumnName = EValid.ColumnName;
                                                        aLocalStatus.ErrorCode = EValid.ErrorCode;
                                                        _LocalStatusValid.Add(aLocalStatus);
                                                    }
                                                }
                                                var json = aData.LocalStatus;
                                                //不为Null表示原本已经有聚焦条状态了
                                                List<LocalStatusModel> _LocalStatusTaskList = JsonHelper.Deserialize<List<LocalStatusModel>>(json);
                                                if (_LocalStatusValid != null && _LocalStatusValid.Count > 0)
                                                {
                                                    if (_LocalStatusTaskList == null)
                                                    {
                                                        _LocalStatusTaskList = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        _LocalStatusTaskList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                    }
                                                    _LocalStatusTaskList.AddRange(_LocalStatusValid);
                                                }
                                                else
                                                {
                                                    if (_LocalStatusTaskList != null)
                                                    {
                                                        _LocalStatusTaskList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                    }
                                                }
                                                if (_LocalStatusTaskList == null || _LocalStatusTaskList.Count == 0)
                                                {
                                                    aData.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    aData.LocalStatus = (JsonHelper.SerializeObject(_LocalStatusTaskList));
                                                }
                                                if (aData.Tag == Domain.CommEnum.ETagType.Default)
                                                {
                                                    aData.Tag = Domain.CommEnum.ETagType.Default;
                                                }
                                                aData.LastUpdateTime = _UpdateTime;

                                                // The key parameter is set to the row's UUID before
                                                // the update columns are filled and the statement
                                                // runs.
                                                aCommUpdate.Parameters[BSeniorTagAbstract.DalSelectColumns[1].ColumnName].Value = aData.UUID;
                                                BSeniorTagAbstract.iDal.SetParameter(aCommUpdate,
                                                    aData, _UpdateColumn.ToArray());
                                                BSeniorTagAbstract.iDal.ExecuteNonQuery(aCommUpdate);
                                                //更新相关语料默认标记的处理表
                                                if (Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    // Runs only while IgnoreTagCheck is 0, keyed by the
                                                    // same UUID parameter name as the update.
                                                    aCommDefaultTag.Parameters[BSeniorTagAbstract.DalSelectColumns[1].ColumnName].Value = aData.UUID;
                                                    BSeniorTagAbstract.iDal.ExecuteNonQuery(aCommDefaultTag);
                                                }
                                                _TreeStatus.Add(Domain.CommEnum.EDataType.SeniorTagAbstract, aData.GroupUUID);
                                                // _TaskCurrentCount is captured from the outer
                                                // method, so the count keeps growing across
                                                // callbacks instead of restarting per call.
                                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing callback is logged under its own code and clears the shared
                        // flag. Callbacks that start after this return at the top.
                        Pro.Common.MyTools.GetLog().Print.Error("BG47", ex);
                        _TaskResult = false;
                    }

                    #endregion
                });
            }
            catch (Exception ex)
            {
                // Catches failures outside the callbacks, such as reading the task list or opening
                // the connection.
                App.Logging.LogContext.GetLogger().Print.Error("BG38", ex);
                _TaskResult = false;
            }
            finally
            {
                // Called on every exit, including the early return when no task UUIDs exist.
                _DBHelper.Close();
            }
            return _TaskResult;
        }

        /// <summary>
        /// 组处理 - 使用前请发布任务
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="_Para">社区刷分组</param>
        /// <returns></returns>
        public static bool DefaultProcessTaskV2(Domain.Common.DBKey aKey, Factory.TreeEditStatusFactory _TreeStatus,
          ConcurrentDictionary<long, long> ParentDic, Domain.Common.TaskCommand aCommand,
          string _Para)
        {
            // Same flow as DefaultProcessTaskV1 except for the per-row handling before validation.
            // Empty target URLs are not defaulted, and the skip test uses CheckDefaultValid
            // without _Para.
            bool _TaskResult = true;
            DBHelper _DBHelper = new DBHelper();
            try
            {
                //修改数据
                List<long> _TaskDataUuid = TaskFactory.TaskDataUuidFactory.GetData(Domain.CommEnum.EDataType.SeniorTagAbstract, TaskMasterHelper.Command.TaskUuid);
                // With no UUIDs registered for the current task, the method returns true before
                // opening the connection.
                if (_TaskDataUuid == null || _TaskDataUuid.Count == 0)
                    return _TaskResult;
                _DBHelper.Open();
                //有修改权限的数据集
                List<long> _DatasetIDS = PrivilegeCache.CurrentUserPrivilegeDatasetIDS;
                //修改数据的总数量
                int _TaskCurrentCount = 0;
                //修改数据总数量
                int _TaskTotalCount = 0;
                //选择字段
                SqlColumn[] _SelectColumn = BSeniorTagAbstract.DalSelectColumns;
                //更新字段
                string[] _UpdateColumn = new string[] { "TagRuleID", "TagRuleUUID", "TagContent", "HasTagContent", "TargetUrl", "TargetUrl1", "TargetUrl2"
                    , "DiffColumn", "Tag", "NoTagReason", "LastUpdateTime", "LocalStatus", "DivideFieldValues" };
                string _DefaultUrl = "jw_srctag.html";
                DataCtrlCategoryModel _Category = DataCtrlCategoryCache.GetCtrl(Editor.Domain.CommEnum.EDataType.SeniorTagAbstract);
                if (_Category != null)
                {
                    _DefaultUrl = _Category.DefaultUrl;
                }
                //当前时间
                DateTime _UpdateTime = MyConvert.ConvertToSqlTime(DateTime.Now);
                //额外字段
                List<string> _ValidColumns = new List<string>(ExtraColumns);
                _ValidColumns.Remove("TargetUrl");
                _ValidColumns.Remove("TargetUrl1");
                _ValidColumns.Remove("TargetUrl2");
                //切割任务处理
                Pro.Common.MyDB.DivideHandle(_TaskDataUuid, (taskUuid) =>
                {
                    #region 写法

                    try
                    {
                        // Cancellation and an earlier failure are checked once per callback,
                        // before any command is built.
                        if (aCommand.IsCancel || !_TaskResult)
                            return;

                        List<SqlWhere> aWhere = new List<SqlWhere>();
                        //当前范围
                        SqlWhere _WhereTaskData = BSeniorTagAbstract.iDal.GetWhereContain(ESqlConnectionSign.And,
                              "UUID", taskUuid);
                        aWhere.Add(_WhereTaskData);

                        using (System.Data.Common.DbCommand aCommSelect = BSeniorTagAbstract.iDal.GetSelectCommand(_DBHelper.Conn, aWhere, null, null, _SelectColumn))
                        {
                            using (System.Data.Common.DbCommand aCommUpdate = BSeniorTagAbstract.iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                            {
                                using (System.Data.Common.DbCommand aCommDefaultTag = BSeniorTagAbstract.iDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader _Reader = BSeniorTagAbstract.iDal.ExecuteReader(aCommSelect))
                                    {
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                Editor.Domain.EditorDB.MSeniorTagAbstract aData = new Editor.Domain.EditorDB.MSeniorTagAbstract();
                                                // No URL defaulting happens here. TargetUrl,
                                                // TargetUrl1 and TargetUrl2 are written back with
                                                // exactly the values read, because they remain in
                                                // _UpdateColumn.
                                                BSeniorTagAbstract.ReaderToModel(_Reader, aData, _SelectColumn);
                                                //目标对象是否跳过
                                                if (BSeniorTagAbstract.CheckDefaultValid(aData, _ValidColumns))
                                                {
                                                    // CheckDefaultValid receives only the model and the
                                                    // validation columns, so _Para plays no part in this
                                                    // method's skip decision.
                                                    Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                    continue;
                                                }

                                                // From here on, validation, the LocalStatus merge,
                                                // the update and the default-tag step match
                                                // DefaultProcessTaskV1.
                                                List<ValidResult> _ValidColumnsError = BSeniorTagAbstract.ToValid(aKey, aData, _ValidColumns);
                                                List<LocalStatusModel> _LocalStatusValid = null;
                                                if (_ValidColumnsError != null && _ValidColumnsError.Count > 0)
                                                {
                                                    _LocalStatusValid = new List<LocalStatusModel>();
                                                    foreach (var EValid in _ValidColumnsError)
                                                    {
                                                        Domain.Common.LocalStatusModel aLocalStatus = new LocalStatusModel();
                                                        aLocalStatus.ColumnName = EValid.ColumnName;
                                                        aLocalStatus.ErrorCode = EValid.ErrorCode;
                                                        _LocalStatusValid.Add(aLocalStatus);
                                                    }
                                                }
                                                var json = aData.LocalStatus;
                                                //不为Null表示原本已经有聚焦条状态了
                                                List<LocalStatusModel> _LocalStatusTaskList = JsonHelper.Deserialize<List<LocalStatusModel>>(json);
                                                if (_LocalStatusValid != null && _LocalStatusValid.Count > 0)
                                                {
                                                    if (_LocalStatusTaskList == null)
                                                    {
                                                        _LocalStatusTaskList = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        _LocalStatusTaskList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                    }
                                                    _LocalStatusTaskList.AddRange(_LocalStatusValid);
                                                }
                                                else
                                                {
                                                    if (_LocalStatusTaskList != null)
                                                    {
                                                        _LocalStatusTaskList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                    }
                                                }
                                                if (_LocalStatusTaskList == null || _LocalStatusTaskList.Count == 0)
                                                {
                                                    aData.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    aData.LocalStatus = (JsonHelper.SerializeObject(_LocalStatusTaskList));
                                                }
                                                if (aData.Tag == Domain.CommEnum.ETagType.Default)
                                                {
                                                    aData.Tag = Domain.CommEnum.ETagType.Default;
                                                }
                                                aData.LastUpdateTime = _UpdateTime;

                                                aCommUpdate.Parameters[BSeniorTagAbstract.DalSelectColumns[1].ColumnName].Value = aData.UUID;
                                                BSeniorTagAbstract.iDal.SetParameter(aCommUpdate,
                                                    aData, _UpdateColumn.ToArray());
                                                BSeniorTagAbstract.iDal.ExecuteNonQuery(aCommUpdate);
                                                //更新相关语料默认标记的处理表
                                                if (Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    aCommDefaultTag.Parameters[BSeniorTagAbstract.DalSelectColumns[1].ColumnName].Value = aData.UUID;
                                                    BSeniorTagAbstract.iDal.ExecuteNonQuery(aCommDefaultTag);
                                                }
                                                // The group is recorded in tree status and the
                                                // shared progress counter advances once per written
                                                // row.
                                                _TreeStatus.Add(Domain.CommEnum.EDataType.SeniorTagAbstract, aData.GroupUUID);
                                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged under its own code; clearing the shared flag makes later
                        // callbacks return at the top.
                        Pro.Common.MyTools.GetLog().Print.Error("BG93", ex);
                        _TaskResult = false;
                    }

                    #endregion
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("BG39", ex);
                _TaskResult = false;
            }
            finally
            {
                // Closes the shared connection after all callbacks, or after an early return or
                // exception.
                _DBHelper.Close();
            }
            return _TaskResult;
        }

        /// <summary>
        /// 分组刷 - 增加
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public static bool AddProcess(Domain.Common.TaskCommand aComm, Domain.EditorDB.MSeniorTagAbstract aData,
            Domain.Common.DBKey aKey, Factory.GridIndexFactory _GridAgent, Factory.TreeEditStatusFactory _TreeStatus, Domain.CommEnum.EDataType aDataType,
            ConcurrentDictionary<long, long> ParentDic)
        {
            // IsCheckHierarchy decides whether aData takes part in the group fan-out for
            // aDataType. When it returns false the method reports success without opening a
            // connection.
            if (!aData.IsCheckHierarchy(aDataType))
                return true;
            bool _TaskResult = true;
            DBHelper _DBHelper = new DBHelper();
            try
            {
                //分组列表
                List<long> _GroupUuid = ParentDic.Keys.ToList();
                // The target groups are the keys of ParentDic. An empty dictionary is logged as a
                // code error yet still returns true, so callers cannot tell it from a successful
                // run.
                if (_GroupUuid == null || _GroupUuid.Count == 0)
                {
                    App.Logging.LogContext.GetLogger().Print.Error("代码错误24", $"请检查");
                    return _TaskResult;
                }
                // One connection serves every callback and the group reader opened inside each.
                _DBHelper.Open();
                //有修改权限的数据集
                List<long> _DatasetIDS = PrivilegeCache.CurrentUserPrivilegeDatasetIDS;
                //修改数据的总数量
                int _TaskCurrentCount = 0;
                //修改数据总数量
                int _TaskTotalCount = 0;

                //选择字段
                SqlColumn[] _ParentSelectColumns = new SqlColumn[] { new SqlColumn(SqlFieldType.@Long, ((Editor.DalInterface.Common.ICommon)DalSQLite.EditorDB.Group.Instance).FormatColumn("ID")),
                                new SqlColumn(SqlFieldType.@Long, ((Editor.DalInterface.Common.ICommon)DalSQLite.EditorDB.Group.Instance).FormatColumn("UUID")),
                                new SqlColumn(SqlFieldType.@Long, ((Editor.DalInterface.Common.ICommon)DalSQLite.EditorDB.Group.Instance).FormatColumn("PlanID")),
                                new SqlColumn(SqlFieldType.@Long, ((Editor.DalInterface.Common.ICommon)DalSQLite.EditorDB.Group.Instance).FormatColumn("PlanUUID")),
                              };

                //切割任务处理
                Pro.Common.MyDB.DivideHandle(_GroupUuid, (taskUuid) =>
                {
                    try
                    {
                        // The flag and cancellation are checked before each callback and again for
                        // each group row below. A failure or cancel therefore stops both new
                        // callbacks and the group reader in progress.
                        if (!_TaskResult)
                            return;
                        if (aComm.IsCancel)
                            return;

                        List<SqlWhere> aWhere = new List<SqlWhere>();
                        // The filter is built with the Group DAL on its UUID column, so it selects
                        // group rows whose UUID is in taskUuid, not SeniorTagAbstract rows.
                        SqlWhere _WhereData = Factory.DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And,
                            "UUID", taskUuid);
                        aWhere.Add(_WhereData);

                        // One insert command per callback, reused for every group row;
                        // SetParameter overwrites its values for each new record.
                        using (System.Data.Common.DbCommand aCommInsert = BSeniorTagAbstract.iDal.GetInsertCommand(_DBHelper.Conn))
                        {
                            //循环分组
                            BGroup.GetDataReader(_DBHelper.Conn, aWhere, null, null, (_Reader) =>
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        if (!_TaskResult)
                                            break;
                                        if (aComm.IsCancel)
                                            break;

                                        // Each group gets its own new model. BaseCopy takes
                                        // aData's values, and the steps shown here write only to
                                        // aDataNew.
                                        Editor.Domain.EditorDB.MSeniorTagAbstract aDataNew = new Editor.Domain.EditorDB.MSeniorTagAbstract();
                                        aDataNew.BaseCopy(aData);
                                        //辈分换成分组的辈分
                                        aDataNew.GroupID = MyConvert.ToLong(_Reader[0]);
                                        aDataNew.GroupUUID = MyConvert.ToLong(_Reader[1]);
                                        aDataNew.PlanID = MyConvert.ToLong(_Reader[2]);
                                        aDataNew.PlanUUID = MyConvert.ToLong(_Reader[3]);
                                        // ID 0 and a fresh UUID from GuidFactory for aKey make
                                        // each insert a separate row. Example: with three matching
                                        // groups, three rows are inserted, each with a different
                                        // UUID and its group's IDs.
                                        aDataNew.ID = 0;
                                        aDataNew.UUID = GuidFactory.GetGuid(aKey);
                                        BSeniorTagAbstract.iDal.SetParameter(aCommInsert, aDataNew);
                                        BSeniorTagAbstract.iDal.ExecuteNonQuery(aCommInsert);

                                        // The grid agent receives both the group and the new row
                                        // UUID, while tree status receives only the group.
                                        _GridAgent.Add(Domain.CommEnum.EDataType.SeniorTagAbstract, aDataNew.GroupUUID, aDataNew.UUID);
                                        _TreeStatus.Add(Domain.CommEnum.EDataType.SeniorTagAbstract, aDataNew.GroupUUID);

                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    }
                                }
                            }, _ParentSelectColumns.ToArray());
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged without a code. Clearing the shared flag stops the remaining
                        // group rows and callbacks.
                        Pro.Common.MyTools.GetLog().Print.Error(ex);
                        _TaskResult = false;
                    }
                });
            }
            catch (Exception ex)
            {
                // Catches failures outside the callbacks, such as opening the connection.
                App.Logging.LogContext.GetLogger().Print.Error("BG87", ex);
                _TaskResult = false;
            }
            finally
            {
                _DBHelper.Close();
            }
            return _TaskResult;


        }


        /// <summary>
        /// 核心刷，减少，先做还原
        /// </summary>
        /// <param name="_TreeStatus"></param>
        /// <param name="ParentDic"></param>
        /// <param name="aCommand"></param>
        /// <returns></returns>
        public static bool DeleteProcess(Factory.TreeEditStatusFactory _TreeStatus,
            ConcurrentDictionary<long, long> ParentDic,
            Domain.Common.TaskCommand aCommand)
        {
            // Unlike AddProcess, an empty ParentDic returns true here without logging anything.
            bool _TaskResult = true;
            DBHelper _DBHelper = new DBHelper();
            try
            {
                //分组列表
                List<long> _GroupUuid = ParentDic.Keys.ToList();
                // The keys are copied to _GroupUuid before any row is read, so writes into
                // ParentDic further down do not change which groups are queried.
                if (_GroupUuid == null || _GroupUuid.Count == 0)
                {
                    return _TaskResult;
                }
                _DBHelper.Open();
                //有修改权限的数据集
                List<long> _DatasetIDS = PrivilegeCache.CurrentUserPrivilegeDatasetIDS;
                //修改数据的总数量
                int _TaskCurrentCount = 0;
                //修改数据总数量
                int _TaskTotalCount = 0;
                //循环分组，删除分组下的摘要
                var _SelectColumn = BSeniorTagAbstract.DalSelectColumns;

                // All rows whose GroupUUID is any key of ParentDic are fetched in a single query
                // rather than in callbacks.
                List<SqlWhere> aWhere = new List<SqlWhere>();
                var _WhereData = BSeniorTagAbstract.iDal.GetWhereContain(ESqlConnectionSign.And,
                    BSeniorTagAbstract.Dal.FormatColumn("GroupUUID"), _GroupUuid);
                aWhere.Add(_WhereData);
                // Select, restore and delete commands are prepared once. Each row then runs
                // exactly one of the latter two, keyed by the parameter named after
                // DalSelectColumns[1].
                using (System.Data.Common.DbCommand aCommSelect = BSeniorTagAbstract.iDal.GetSelectCommand(_DBHelper.Conn, aWhere, null, null, _SelectColumn))
                {
                    using (System.Data.Common.DbCommand aCommRestore = BSeniorTagAbstract.iDal.GetRestoreCommand(_DBHelper.Conn))
                    {
                        using (System.Data.Common.DbCommand aCommDelete = BSeniorTagAbstract.iDal.GetDeleteCommand(_DBHelper.Conn))
                        {
                            //更新状态
                            using (DbDataReader _Reader = BSeniorTagAbstract.iDal.ExecuteReader(aCommSelect))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // Checked per row. Rows already deleted or restored before
                                        // a failure or cancel stay that way.
                                        if (!_TaskResult)
                                            break;
                                        if (aCommand.IsCancel)
                                            break;

                                        Editor.Domain.EditorDB.MSeniorTagAbstract aData = new Editor.Domain.EditorDB.MSeniorTagAbstract();
                                        BSeniorTagAbstract.ReaderToModel(_Reader, aData, _SelectColumn);

                                        // Rows tagged Model are deleted, and their own UUID is
                                        // removed from tree status. Every other tag is restored
                                        // instead of deleted.
                                        if (aData.Tag == Domain.CommEnum.ETagType.Model)
                                        {
                                            _TreeStatus.Delete(Domain.CommEnum.EDataType.SeniorTagAbstract, aData.UUID);
                                            aCommDelete.Parameters[BSeniorTagAbstract.DalSelectColumns[1].ColumnName].Value = aData.UUID;
                                            BSeniorTagAbstract.iDal.ExecuteNonQuery(aCommDelete);
                                        }
                                        else
                                        {
                                            aCommRestore.Parameters[BSeniorTagAbstract.DalSelectColumns[1].ColumnName].Value = aData.UUID;
                                            BSeniorTagAbstract.iDal.ExecuteNonQuery(aCommRestore);
                                        }
                                        // The group UUID is written into ParentDic as both key and
                                        // value. Each processed group thus ends mapped to itself,
                                        // and the earlier key snapshot keeps the running query
                                        // unaffected.
                                        var ParentUuid = aData.GroupUUID;
                                        ParentDic[ParentUuid] = ParentUuid;

                                        // The group is marked in tree status in both branches, so
                                        // groups that lost a row and groups that were restored are
                                        // recorded alike.
                                        _TreeStatus.Add(Domain.CommEnum.EDataType.SeniorTagAbstract, aData.GroupUUID);

                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged under this method's code and returns false; changes made
                // to earlier rows remain.
                App.Logging.LogContext.GetLogger().Print.Error("BG12", ex);
                _TaskResult = false;
            }
            finally
            {
                // Closes the connection on every exit, including the early return for an empty
                // ParentDic.
                _DBHelper.Close();
            }
            return _TaskResult;

        }
    }
}

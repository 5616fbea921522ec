/*
 * Both methods rewrite rows of the senior goods card slogan table, working through batches of row
 * UUIDs. BatchUpdate writes one value into one chosen column and drops that column's entries from
 * each row's LocalStatus error list. BatchValid fills empty link fields with a default URL, runs
 * validation and rewrites LocalStatus from the new results. Each method builds a delegate over one
 * DBHelper connection, gets UUID batches from GetTaskUuids, passes them to
 * ThreadFactory.ProcessBatch, and then calls TransactionCompleteAsync on that connection. The
 * progress counter, the failure flag and the TreeEditStatusFactory are shared by every batch call
 * of the delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.Domain.EditorDB;
using System.Data.Common;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.BLL.Factory;
using Pro.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using System.Data.SqlTypes;
using Editor.Domain.Config;
using Editor.Domain;
using Privonex.MainSDK;
using Editor.BLL.EditorDB;
using Jw.Common;


namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSlogan
    {
        /// <summary>
        /// Writes aData into the column named by aColumn, given in bracketed form such as
        /// "[Title]", on every row in the batches returned by GetTaskUuids. Returns false only when
        /// an exception escapes the outer try; a failure inside a batch sets _TaskResult instead.
        /// </summary>
        public bool BatchUpdate(DBKey aKey, TaskCommand aComm, string aData, string aColumn)
        {
            // Only the outer catch changes this, so a batch that fails inside the delegate still
            // leaves it true.
            bool result = true;
            // Every batch of the delegate reads and writes through this helper's Conn, and that
            // same connection is handed to TransactionCompleteAsync at the end.
            DBHelper _DBHelper = new DBHelper(aKey.Connect, null);
            // Collects the edit status entries that each updated row adds further down.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey.Connect);

            try
            {
                #region 获取查询结果,提取表名、字段名，遍历表名

                // These columns are read into each MSeniorGoodsCardSlogan. Tag and LocalStatus
                // must be among them, because the loop rewrites both from their stored values
                // before saving.
                SqlColumn[] _SelectColumns =
                {
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Title),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ShowUrl),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProTitle1),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProDesc1),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProH11),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProH12),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProPrice1),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProTitle2),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProDesc2),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProH21),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProH22),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProPrice2),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProPicImg1),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProPicImg2),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.LocalStatus)
                };

                // The filter stays empty when aColumn is not one of the listed bracketed names. In
                // that case the loop below also assigns no field, so only LocalStatus, Tag and
                // LastUpdateTime change for each row.
                string _Where = "";
                // Each case builds a condition that the chosen column holds a non-empty, non-null
                // value, and that condition is passed to GetTaskUuids. For example, "[ProUrl1]"
                // gives "ProUrl1 <> '' and ProUrl1 is not null".
                switch (aColumn)
                {
                    case "[Title]":
                        _Where = "Title <> '' and Title is not null";
                        break;
                    case "[TargetUrl]":
                        _Where = "TargetUrl <> '' and TargetUrl is not null";
                        break;
                    case "[ShowUrl]":
                        _Where = "ShowUrl <> '' and ShowUrl is not null";
                        break;
                    case "[ProTitle1]":
                        _Where = "ProTitle1 <> '' and ProTitle1 is not null";
                        break;
                    case "[ProDesc1]":
                        _Where = "ProDesc1 <> '' and ProDesc1 is not null";
                        break;
                    case "[ProH11]":
                        _Where = "ProH11 <> '' and ProH11 is not null";
                        break;
                    case "[ProH12]":
                        _Where = "ProH12 <> '' and ProH12 is not null";
                        break;
                    case "[ProPrice1]":
                        _Where = "ProPrice1 <> '' and ProPrice1 is not null";
                        break;
                    case "[ProUrl1]":
                        _Where = "ProUrl1 <> '' and ProUrl1 is not null";
                        break;
                    case "[ProTitle2]":
                        _Where = "ProTitle2 <> '' and ProTitle2 is not null";
                        break;
                    case "[ProDesc2]":
                        _Where = "ProDesc2 <> '' and ProDesc2 is not null";
                        break;
                    case "[ProH21]":
                        _Where = "ProH21 <> '' and ProH21 is not null";
                        break;
                    case "[ProH22]":
                        _Where = "ProH22 <> '' and ProH22 is not null";
                        break;
                    case "[ProPrice2]":
                        _Where = "ProPrice2 <> '' and ProPrice2 is not null";
                        break;
                    case "[ProUrl2]":
                        _Where = "ProUrl2 <> '' and ProUrl2 is not null";
                        break;
                    case "[ProPicImg1]":
                        _Where = "ProPicImg1 <> '' and ProPicImg1 is not null";
                        break;
                    case "[ProPicImg2]":
                        _Where = "ProPicImg2 <> '' and ProPicImg2 is not null";
                        break;

                }

                #endregion

                #region 校规

                //校规信息数据库表结构的表名
                string _SchemaTableName = DATASCHEMA.G_SeniorGoodsCardSlogan.ToString();
                // The schema table name is wrapped in single quotes, which is the form
                // GetTaskUuids receives here and IsNeedValid receives in BatchValid.
                string _Para = "'" + _SchemaTableName + "'";

                //被校规检查的栏位,检查是 (A) 非 (S)系统栏位 (E) 全部栏位 ?
                List<string> _ValidColumns = ValidCheckMode.checkColumn;

                #endregion


                #region TaskThread 定义

                // These three locals are captured by the delegate, so every batch call shares one
                // counter and one failure flag.
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                bool _TaskResult = true;

                // The time is taken once so that every row written in this run gets the same
                // LastUpdateTime.
                DateTime _UpdateTime = DateTime.Now;
                // Removes the brackets to get the bare column name, so "[ProH21]" becomes
                // "ProH21". A null aColumn leaves this null, and the null-conditional keeps Trim
                // from throwing.
                string ValidColumn = aColumn?.Trim('[', ']');
                // These names match exactly the fields the loop changes: the chosen value,
                // LocalStatus, Tag and LastUpdateTime. The update command and SetParameter both
                // take this list, so it must stay the same for both.
                List<string> _UpdateColumns = new List<string> { ValidColumn, "LocalStatus", "Tag", "LastUpdateTime" };
                // Stays null here, so the loop takes the branch that only removes ValidColumn's
                // entries from LocalStatus.
                LocalStatusModel _ErrorModel = null;

                // The total is set to 1 and a first report of 0 is sent before any batch runs.
                _TaskTotalCount = 1;
                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);

                // Handles one batch of UUIDs: selects those rows, then updates them one by one
                // with commands built once for the whole batch.
                Action<List<long>> ReSetScan = delegate (List<long> taskUuid)
                {
                    try
                    {
                        // If an earlier batch failed or the user cancelled, this batch returns
                        // without touching the database.
                        if (_TaskResult == false) { return; }
                        if (aComm.IsCancel) { return; }

                        List<SqlWhere> _Wheres = new List<SqlWhere>();
                        // Limits the select to rows whose UUID is in this batch's list.
                        SqlWhere _Where6 = EditorFactory.JW_SeniorGoodsCardSlogan.GetWhereContain(ESqlConnectionSign.And, ((BusinessDbContext)DBContext.Instance.BusinessContext).JW_SeniorGoodsCardSlogan.UUID, taskUuid);
                        _Wheres.Add(_Where6);
                        using (DbCommand select = EditorFactory.JW_SeniorGoodsCardSlogan.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                        {
                            // The update and tag commands are built once per batch with
                            // placeholder id 0. For each row, SetParameter then points them at
                            // that row's UUID.
                            using (DbCommand update = EditorFactory.JW_SeniorGoodsCardSlogan.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            {
                                using (DbCommand tag = EditorFactory.JW_SeniorGoodsCardSlogan.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader _Reader = EditorFactory.JW_SeniorGoodsCardSlogan.ExecuteReader(select))
                                    {
                                        #region 重置数据
                                        // A null reader means the batch has no rows to process.
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                // Failure and cancel are checked again for each row,
                                                // so a stop takes effect partway through a batch.
                                                if (_TaskResult == false) { return; }
                                                if (aComm.IsCancel) { return; }

                                                MSeniorGoodsCardSlogan _Temp = new MSeniorGoodsCardSlogan();
                                                // Fills only the fields listed in _SelectColumns;
                                                // any other fields of the model keep their default
                                                // values.
                                                ReaderToModel(_Reader, _Temp, _SelectColumns);

                                                // LocalStatus holds a JSON list of
                                                // ColumnName/ErrorCode entries. A value that gives
                                                // no list leaves localStatus null, and the branches
                                                // below allow for that.
                                                List<LocalStatusModel> localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Temp.LocalStatus);
                                                // With an error model, every existing entry for
                                                // ValidColumn is replaced by that single model.
                                                // Without one, the entries are only removed.
                                                if (_ErrorModel != null)
                                                {
                                                    if (localStatus == null)
                                                        localStatus = new List<LocalStatusModel>();
                                                    else
                                                        localStatus.RemoveAll(e => e.ColumnName == ValidColumn);

                                                    localStatus.Add(_ErrorModel);
                                                }
                                                else
                                                {
                                                    // Example: stored [{Title,x},{ShowUrl,y}] with
                                                    // ValidColumn "Title" becomes [{ShowUrl,y}]. The new
                                                    // value has not been validated, so the old error for
                                                    // this column no longer applies.
                                                    localStatus?.RemoveAll(e => e.ColumnName == ValidColumn);
                                                }
                                                // An empty list is stored as "" and not as "[]", so
                                                // a row with no errors keeps an empty LocalStatus.
                                                if (localStatus == null || localStatus.Count == 0)
                                                {
                                                    _Temp.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    _Temp.LocalStatus = JsonHelper.SerializeObject(localStatus);
                                                }

                                                // A row in Default state is marked Update so it
                                                // counts as changed. Any other tag is kept as it is.
                                                if (_Temp.Tag == ETagType.Default)
                                                {
                                                    _Temp.Tag = ETagType.Update;
                                                }


                                                // Sets the field named by aColumn. The case list
                                                // must match the _Where switch above and the names
                                                // in _UpdateColumns.
                                                switch (aColumn)
                                                {
                                                    case "[Title]":
                                                        _Temp.Title = aData;
                                                        break;
                                                    case "[TargetUrl]":
                                                        _Temp.TargetUrl = aData;
                                                        break;
                                                    case "[ShowUrl]":
                                                        _Temp.ShowUrl = aData;
                                                        break;
                                                    case "[ProTitle1]":
                                                        _Temp.ProTitle1 = aData;
                                                        break;
                                                    case "[ProDesc1]":
                                                        _Temp.ProDesc1 = aData;
                                                        break;
                                                    case "[ProH11]":
                                                        _Temp.ProH11 = aData;
                                                        break;
                                                    case "[ProH12]":
                                                        _Temp.ProH12 = aData;
                                                        break;
                                                    case "[ProPrice1]":
                                                        _Temp.ProPrice1 = aData;
                                                        break;
                                                    case "[ProUrl1]":
                                                        _Temp.ProUrl1 = aData;
                                                        break;
                                                    case "[ProTitle2]":
                                                        _Temp.ProTitle2 = aData;
                                                        break;
                                                    case "[ProDesc2]":
                                                        _Temp.ProDesc2 = aData;
                                                        break;
                                                    case "[ProH21]":
                                                        _Temp.ProH21 = aData;
                                                        break;
                                                    case "[ProH22]":
                                                        _Temp.ProH22 = aData;
                                                        break;
                                                    case "[ProPrice2]":
                                                        _Temp.ProPrice2 = aData;
                                                        break;
                                                    case "[ProUrl2]":
                                                        _Temp.ProUrl2 = aData;
                                                        break;
                                                    case "[ProPicImg1]":
                                                        _Temp.ProPicImg1 = aData;
                                                        break;
                                                    case "[ProPicImg2]":
                                                        _Temp.ProPicImg2 = aData;
                                                        break;

                                                }
                                                _Temp.LastUpdateTime = _UpdateTime;
                                                // The key parameter is set first to pick the target
                                                // row, then the column values come from _Temp in
                                                // _UpdateColumns order.
                                                EditorFactory.JW_SeniorGoodsCardSlogan.SetParameter(update, ((BusinessDbContext)DBContext.Instance.BusinessContext).JW_SeniorGoodsCardSlogan.UUID, _Temp.UUID);
                                                EditorFactory.JW_SeniorGoodsCardSlogan.SetParameter(update, _Temp, _UpdateColumns.ToArray());
                                                EditorFactory.JW_SeniorGoodsCardSlogan.ExecuteNonQuery(update);

                                                // The tag command is run only when the tag check is
                                                // enabled (IgnoreTagCheck is 0), and it is keyed by
                                                // the same UUID.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    EditorFactory.JW_SeniorGoodsCardSlogan.SetParameter(tag, ((BusinessDbContext)DBContext.Instance.BusinessContext).JW_SeniorGoodsCardSlogan.UUID, _Temp.UUID);
                                                    EditorFactory.JW_SeniorGoodsCardSlogan.ExecuteNonQuery(tag);
                                                }
                                                // Records an edit for this data type in the shared
                                                // tree status.
                                                _TreeStatus.Add(EDataType.SeniorGoodsCardSlogan, _Temp.GroupUUID);

                                                // The counter is shared by every batch and is passed
                                                // by ref to CountIncrement, not changed with ++.
                                                // Progress is reported after each row.
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            }
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        // The error is logged and the shared flag is cleared, so the checks at the
                        // start of the delegate and in the row loop stop all later work.
                        _DBHelper.Print.Error(err);
                        _TaskResult = false;
                    }
                };

                #endregion

                // Gets the UUID batches for this update: the column filter, the quoted schema
                // name, the columns to check and the mode "Update" go in, and each inner list
                // comes out as one batch.
                List<List<long>> _TaskUuids = GetTaskUuids(_DBHelper , _Where , aComm, _Para, _ValidColumns, "Update");

                // The delegate runs on each batch. After this call, _TaskResult tells whether any
                // batch failed.
                ThreadFactory.ProcessBatch(_TaskUuids, ReSetScan);
                // Called once, after all batches have been processed on the shared connection.
                Pro.Common.MyTools.TransactionCompleteAsync(_DBHelper.Conn);

            }
            catch (Exception err)
            {
                // Reached only for exceptions outside the delegate, such as a failure in
                // GetTaskUuids or ProcessBatch.
                _DBHelper.Print.Error(err);
                result = false;
            }
            return result;
        }


        /// <summary>
        /// Validates every row in the batches from GetTaskUuids, fills empty TargetUrl, ProUrl1 and
        /// ProUrl2 with _DefaultUrl, and writes back only the columns in _UpdateColumn. LocalStatus
        /// entries for those columns are replaced by the new validation errors. _Where defaults to
        /// empty and is passed through to GetTaskUuids.
        /// </summary>
        public bool BatchValid(DBKey aKey, TaskCommand aCommand, string[] _UpdateColumn, List<string> _ValidColumns, string _DefaultUrl , string _Where = "")
        {
            bool result = true;
            // Unlike BatchUpdate, this helper is given the task command.
            DBHelper _DBHelper = new DBHelper(aKey.Connect, aCommand);
            var _TreeStatus = new TreeEditStatusFactory(aKey.Connect);
            try
            {
                #region 获取查询结果,提取表名、字段名，遍历表名


                // Column constants are passed directly, not wrapped in SqlColumn. LocalStatus and
                // Tag are included because the loop merges and promotes them.
                var _SelectColumn = new[]
                {
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Title,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ShowUrl,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProTitle1,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProDesc1,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProH11,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProH12,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProPrice1,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProTitle2,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProDesc2,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProH21,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProH22,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProPrice2,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProPicImg1,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProPicImg2,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.LocalStatus
                };



                #endregion

                #region 校规

                //校规信息数据库表结构的表名
                string _SchemaTableName = DATASCHEMA.G_SeniorGoodsCardSlogan.ToString();
                // The quoted name is passed both to GetTaskUuids and to IsNeedValid for each row.
                string _Para = "'" + _SchemaTableName + "'";

                #endregion


                #region TaskThread 定义

                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                bool _TaskResult = true;

                // One timestamp is used for all rows in the run.
                DateTime _UpdateTime = DateTime.Now;

                // The first progress report is 0 of 1, sent before any batch starts.
                _TaskTotalCount = 1;
                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);


                // Processes one UUID batch. The select, update and tag commands are created once
                // here and reused for each row.
                var ReSetScan = new Action<List<long>>(delegate (List<long> taskUuid)
                {
                    try
                    {
                        // Cancellation and earlier failure are checked only here, once per batch.
                        // A batch that has started reads all of its rows.
                        if (aCommand.IsCancel || _TaskResult == false) { return; }

                        var _Wheres = new List<SqlWhere>();
                        // Limits the select to the UUIDs of this batch.
                        var _Where2 = EditorFactory.JW_SeniorGoodsCardSlogan.GetWhereContain(ESqlConnectionSign.And,
                            ((BusinessDbContext)DBContext.Instance.BusinessContext).JW_SeniorGoodsCardSlogan.UUID, taskUuid);
                        _Wheres.Add(_Where2);
                        using (var select = EditorFactory.JW_SeniorGoodsCardSlogan.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null,
                                   _SelectColumn))
                        {
                            // The update writes the caller's _UpdateColumn list. A field changed
                            // in memory only reaches the database if its column is in that list.
                            using (DbCommand update = EditorFactory.JW_SeniorGoodsCardSlogan.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                            {
                                using (DbCommand tag = EditorFactory.JW_SeniorGoodsCardSlogan.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader _Reader = EditorFactory.JW_SeniorGoodsCardSlogan.ExecuteReader(select))
                                    {
                                        #region 重置数据
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                var _Temp = new MSeniorGoodsCardSlogan();
                                                
                                                // After this the model holds the selected columns
                                                // for the current row.
                                                ReaderToModel(_Reader, _Temp, _SelectColumn);
                                                
                                                // Empty or null link fields get _DefaultUrl before
                                                // validation, so validation sees the filled value.
                                                // For example, a row with ProUrl2 = "" is checked
                                                // with ProUrl2 = _DefaultUrl.
                                                if (string.IsNullOrEmpty(_Temp.TargetUrl))
                                                {
                                                    _Temp.TargetUrl = _DefaultUrl;
                                                }
                                                if (string.IsNullOrEmpty(_Temp.ProUrl1))
                                                {
                                                    _Temp.ProUrl1 = _DefaultUrl;
                                                }
                                                if (string.IsNullOrEmpty(_Temp.ProUrl2))
                                                {
                                                    _Temp.ProUrl2 = _DefaultUrl;
                                                }

                                                // Rows that IsNeedValid rejects still count toward
                                                // progress but are not written, so their
                                                // LocalStatus, Tag and timestamp stay as they were.
                                                if (!IsNeedValid(_Temp, _ValidColumns, _Para))
                                                {
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                    continue;
                                                }
                                                
                                                // Each ValidResult becomes one LocalStatusModel with
                                                // its ColumnName and ErrorCode. A null or empty
                                                // result leaves errorModel null.
                                                List<ValidResult> _CheckResult = ToValid(aKey, _Temp, _ValidColumns, true);
                                                List<LocalStatusModel> errorModel = null;
                                                if (_CheckResult != null && _CheckResult.Count > 0)
                                                {
                                                    errorModel = new List<LocalStatusModel>();
                                                    foreach (ValidResult check in _CheckResult)
                                                    {
                                                        LocalStatusModel model = new LocalStatusModel();
                                                        model.ColumnName = check.ColumnName;
                                                        model.ErrorCode = check.ErrorCode;
                                                        errorModel.Add(model);
                                                    }
                                                }

                                                // This is the row's existing error list. It may be
                                                // null when the stored JSON gives no list.
                                                List<LocalStatusModel> localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Temp.LocalStatus);
                                                // Old entries are removed for every column in
                                                // _UpdateColumn, not for one column, and then the
                                                // new errors are added. Example: with _UpdateColumn
                                                // containing "Title", stored [{Title,a},{ShowUrl,b}]
                                                // and new [{Title,c}] give [{ShowUrl,b},{Title,c}].
                                                if (errorModel != null && errorModel.Count > 0)
                                                {
                                                    if (localStatus == null)
                                                        localStatus = new List<LocalStatusModel>();
                                                    else
                                                        localStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));

                                                    localStatus.AddRange(errorModel);
                                                }
                                                else
                                                {
                                                    // When there are no new errors, the entries for the
                                                    // updated columns are only cleared. Entries for
                                                    // other columns stay.
                                                    localStatus?.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                }

                                                // An empty result is stored as "" so that rows with
                                                // no errors have an empty LocalStatus.
                                                if (localStatus == null || localStatus.Count == 0)
                                                {
                                                    _Temp.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    _Temp.LocalStatus = JsonHelper.SerializeObject(localStatus);
                                                }


                                                // Default rows become Update. Other tag values are
                                                // kept.
                                                if (_Temp.Tag == ETagType.Default)
                                                {
                                                    _Temp.Tag = ETagType.Update;
                                                }

                                                // Every row written in this run gets the same time.
                                                _Temp.LastUpdateTime = _UpdateTime;
                                                EditorFactory.JW_SeniorGoodsCardSlogan.SetParameter(update,
                                                    ((BusinessDbContext)DBContext.Instance.BusinessContext).JW_SeniorGoodsCardSlogan.UUID,
                                                    _Temp.UUID);
                                                // The row values are bound in _UpdateColumn order,
                                                // after the UUID key for the target row.
                                                EditorFactory.JW_SeniorGoodsCardSlogan.SetParameter(update, _Temp, _UpdateColumn.ToArray());
                                                EditorFactory.JW_SeniorGoodsCardSlogan.ExecuteNonQuery(update);

                                                // The default tag command runs only when
                                                // IgnoreTagCheck is 0.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    EditorFactory.JW_SeniorGoodsCardSlogan.SetParameter(tag,
                                                        ((BusinessDbContext)DBContext.Instance.BusinessContext).JW_SeniorGoodsCardSlogan.UUID,
                                                        _Temp.UUID);
                                                    EditorFactory.JW_SeniorGoodsCardSlogan.ExecuteNonQuery(tag);
                                                }
                                                // The tree status collects one entry for each
                                                // written row. Rows skipped by IsNeedValid add none.
                                                _TreeStatus.Add(EDataType.SeniorGoodsCardSlogan, _Temp.GroupUUID);
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            }
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        // Logged under "Valid". Clearing the shared flag stops later batches at
                        // their first check.
                        _DBHelper.Print.Error("Valid", err);
                        _TaskResult = false;
                    }
                });

                #endregion

                // The mode "Valid" and the given _Where select which UUIDs are validated. Each
                // inner list is one delegate call.
                List<List<long>> _TaskUuids = GetTaskUuids(_DBHelper, _Where, aCommand, _Para, _ValidColumns, "Valid");

                // After this call, all batches have passed through ReSetScan.
                ThreadFactory.ProcessBatch(_TaskUuids, ReSetScan);
                // Called once, after batch processing has finished.
                Pro.Common.MyTools.TransactionCompleteAsync(_DBHelper.Conn);

            }
            catch (Exception err)
            {
                // Only exceptions outside the delegate reach this catch and make the method return
                // false.
                _DBHelper.Print.Error(err);
                result = false;
            }
            return result;
        }

    }
}

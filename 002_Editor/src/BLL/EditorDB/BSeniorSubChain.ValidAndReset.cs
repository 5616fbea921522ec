/*
 * Validates, creates and resets senior sub-chain rows in the SQLite store, one task group at a
 * time. Valid, CreateGroupUUID, ResetTag and ResetDatabase each open a helper and ask
 * BGroup.GetTaskUUID for task UUIDs. Inside that callback each one reads the matching rows, writes
 * them back row by row, records the group in TreeEditStatusFactory and reports progress against
 * mData.GetTaskCount; a shared _TaskResult flag makes later callbacks return early after an
 * exception. CreateNoGroup instead builds rows from an import folder, resolves parent groups with
 * the helper methods at the end, inserts the rows and passes them to BByPassChainInfo.Create.
 * Those helpers turn a list of related rows into summary strings for relation status and
 * destination system types.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSubChain
    {
        /// <summary>
        /// Re-checks stored rows against the required columns in aValidColumns and rewrites each
        /// row's LOCAL_STATUS JSON, TAG and LAST_UPDATE_TIME. Rows that fail CheckColumn are
        /// counted for progress but not written. Cancellation and the failure flag are checked only
        /// when a new task UUID arrives, so the rows of the task already being read are all
        /// processed.
        /// </summary>
        public void Valid(TaskCommand aCommand, string[] aValidColumns, DBKey aKey)
        {
            // Cancellation before any work returns without opening a connection, so nothing is
            // read, written or reported.
            if (aCommand.IsCancel)
            {
                return;
            }
            //数据对象清理
            DBHelper _DBHelper;
            // The helper is built while holding a lock on the shared connection-string object, so
            // concurrent callers that build helpers under the same lock take turns.
            lock (BSeniorSubChain.SeniorSubChainConnStr)
            {
                _DBHelper = new DBHelper(BSeniorSubChain.SeniorSubChainConnStr, HelperType.SQLite);
            }
            //内存统计表清除
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();
            ////查询涉及的主表
            SqlColumn[] _SelectColumn = new SqlColumn[]{
                EditorDB.SeniorSubChain.GroupID,
                EditorDB.SeniorSubChain.UUID,
                EditorDB.SeniorSubChain.Alarm_LV,
                EditorDB.SeniorSubChain.Apply_VMDD,
                EditorDB.SeniorSubChain.BELONG_CROUTE,
                EditorDB.SeniorSubChain.BELONG_PHONEBTSNO,
                EditorDB.SeniorSubChain.BID_AREA,
                EditorDB.SeniorSubChain.BUILD_MILESTONE_DATETIME,
                EditorDB.SeniorSubChain.BUILD_SCENES,
                EditorDB.SeniorSubChain.BUILD_WLCYPE,
                EditorDB.SeniorSubChain.CITY,
                EditorDB.SeniorSubChain.DEPARTURE,
                EditorDB.SeniorSubChain.DESINATION,
                EditorDB.SeniorSubChain.DESINATION_SYSTEMTYPE,
                EditorDB.SeniorSubChain.DESINATION_SYSTEMTYPE_E,
                EditorDB.SeniorSubChain.DESINATION_SYSTEMTYPE_W,
                EditorDB.SeniorSubChain.DEVICE_DESC,
                EditorDB.SeniorSubChain.ENG_NUM,
                EditorDB.SeniorSubChain.FINE_REGION,
                EditorDB.SeniorSubChain.HW_COMPANY,
                EditorDB.SeniorSubChain.OPTICAL_TYPE,
                EditorDB.SeniorSubChain.OPTICAL_WAVELENTH,
                EditorDB.SeniorSubChain.PLAN_IP_LO0_NETSEG,
                EditorDB.SeniorSubChain.PLAN_PROTOCOL,
                EditorDB.SeniorSubChain.RELATION_STATUS,
                EditorDB.SeniorSubChain.REMARK,
                EditorDB.SeniorSubChain.RE_SYSTEM_NAME,
                EditorDB.SeniorSubChain.RE_TYPE,
                EditorDB.SeniorSubChain.SCALING_IN_SITUATION,
                EditorDB.SeniorSubChain.START_WLCYPE,
                EditorDB.SeniorSubChain.SYSTEMTYPE,
                EditorDB.SeniorSubChain.SYSTEMTYPE_E,
                EditorDB.SeniorSubChain.SYSTEMTYPE_W,
                EditorDB.SeniorSubChain.TRANS_BANDWIDTH,
                EditorDB.SeniorSubChain.W_SYSTEM_NAME,
                EditorDB.SeniorSubChain.W_TYPE,
                EditorDB.SeniorSubChain.TAG,
                EditorDB.SeniorSubChain.LOCAL_STATUS,
                EditorDB.SeniorSubChain.LAST_UPDATE_TIME
            };
            // These three column names serve two purposes. They are the only columns the update
            // command writes, and below they select which entries are stripped from the stored
            // status list before new results are added.
            string[] _UpdateColumn = new string[] { EditorDB.SeniorSubChain.LOCAL_STATUS, EditorDB.SeniorSubChain.TAG, EditorDB.SeniorSubChain.LAST_UPDATE_TIME };
            ////检查有效字段
            List<string> _ValidColumns = aValidColumns.ToList();
            //更新时间
            DateTime _UpdateTime = DateTime.Now;
            //关联链路
            {
                // Progress counter shared by every task callback. It is raised only through
                // MyTools.CountIncrement and is reported together with the total.
                int _TaskCurrentCount = 0;
                // The total passed as null is the denominator for ReportValue. Rows skipped by
                // CheckColumn still add to the current count, so current and total move together.
                int _TaskTotalCount = BSeniorSubChain.mData.GetTaskCount(null);
                // Stays true until a callback catches an exception. From then on each later task
                // callback returns at its first check, so one failure stops the rest of the run.
                bool _TaskResult = true;
                //执行
                BGroup.GetTaskUUID(_DBHelper.Conn, null, null, null, (taskUuid) =>
                {
                    try
                    {
                        // Returning here only leaves this task's callback. GetTaskUUID goes on
                        // calling it for the remaining UUIDs, and each call returns at once.
                        if (aCommand.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        List<SqlWhere> _Where = new List<SqlWhere>();
                        // Limits the select to rows whose GroupUUID matches the current task UUID,
                        // using a contain-style condition joined with And.
                        SqlWhere _Where1 = BSeniorSubChain.mData.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, EditorDB.SeniorSubChain.GroupUUID, taskUuid);
                        _Where.Add(_Where1);
                        // The select, update and tag-check commands are built once per task and
                        // reused for every row. Only their UUID and value parameters change
                        // between rows.
                        using (DbCommand _SelectComm = BSeniorSubChain.mData.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumn))
                        {
                            // The 0 passed here is the same value given to GetDefaultTagCommand
                            // below. Row identity comes from the UUID parameter set before each
                            // execution.
                            using (DbCommand _UpdateComm = BSeniorSubChain.mData.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                            {
                                // This command runs only when EditorConfig.IgnoreTagCheck is 0,
                                // after the row's update.
                                using (DbCommand _TagCheck = BSeniorSubChain.mData.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader _Reader = BSeniorSubChain.mData.ExecuteReader(_SelectComm))
                                    {
                                        // A null reader is treated as an empty result, so the task
                                        // finishes without touching any rows.
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                // A fresh model for each row keeps values from the
                                                // previous row from leaking into the next one.
                                                // ReaderToModel fills only the columns listed in
                                                // _SelectColumn.
                                                MSeniorSubChain _DataItem = new MSeniorSubChain();
                                                ReaderToModel(_Reader, _DataItem, _SelectColumn);
                                                //必填字段检查
                                                if (!CheckColumn(_DataItem, _ValidColumns))
                                                {
                                                    //统计信息
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    // A row that fails the required-column check still
                                                    // counts as handled for progress. Without this step
                                                    // the reported value would stop short of the total.
                                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                    continue;
                                                }
                                                else
                                                {
                                                    // ToValid returns one result per failing column,
                                                    // each with a column name and an error code. A null
                                                    // or empty list means the row passed, and the add
                                                    // list stays null.
                                                    List<ValidResult> _ValidResult = ToValid(aKey, _DataItem, _ValidColumns, true);
                                                    List<LocalStatusModel> _AddStatus = null;
                                                    if (_ValidResult != null && _ValidResult.Count > 0)
                                                    {
                                                        _AddStatus = new List<LocalStatusModel>();
                                                        foreach (ValidResult item in _ValidResult)
                                                        {
                                                            // Keeps only the column name and error code from
                                                            // each validation result. That is all the shape
                                                            // stored in the LOCAL_STATUS JSON.
                                                            LocalStatusModel _Model = new LocalStatusModel();
                                                            _Model.ColumnName = item.ColumnName;
                                                            _Model.ErrorCode = item.ErrorCode;
                                                            _AddStatus.Add(_Model);
                                                        }
                                                    }
                                                    // The previous status is read from the model's
                                                    // LocalStatus text. A null result is possible, and
                                                    // both branches below handle it.
                                                    List<LocalStatusModel> _CurrentStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_DataItem.LocalStatus);
                                                    //更新状态
                                                    if (_AddStatus != null && _AddStatus.Count > 0)
                                                    {
                                                        // With new results but no previous list, a new list
                                                        // is started so that AddRange has a target.
                                                        if (_CurrentStatus == null)
                                                        {
                                                            _CurrentStatus = new List<LocalStatusModel>();
                                                        }
                                                        else
                                                        {
                                                            //清除当前状态中新增状态对比的字段
                                                            _CurrentStatus.RemoveAll((e) =>
                                                             {
                                                                 // Removes previous entries whose ColumnName equals
                                                                 // LOCAL_STATUS, TAG or LAST_UPDATE_TIME. Entries for
                                                                 // other column names are kept and the new results
                                                                 // are appended after them.
                                                                 return _UpdateColumn.Contains(e.ColumnName);
                                                             });
                                                        }
                                                        // Example: a previous list holding one entry for a
                                                        // data column, plus two new results, gives three
                                                        // entries. Duplicates by column name are not merged.
                                                        _CurrentStatus.AddRange(_AddStatus);
                                                    }
                                                    else
                                                    {
                                                        // With no new results, the previous list, if any, is
                                                        // filtered the same way. What remains is written
                                                        // back unchanged.
                                                        if (_CurrentStatus != null)
                                                        {
                                                            //清除当前状态中新增状态对比的字段
                                                            _CurrentStatus.RemoveAll((e) =>
                                                            {
                                                                return _UpdateColumn.Contains(e.ColumnName);
                                                            });
                                                        }
                                                    }
                                                    //如果状态为空，则不更新状态
                                                    if (_CurrentStatus == null || _CurrentStatus.Count == 0)
                                                    {
                                                        // An empty or missing list is stored as an empty
                                                        // string rather than as "[]", so a row with no
                                                        // errors has blank LOCAL_STATUS.
                                                        _DataItem.LocalStatus = "";
                                                    }
                                                    else
                                                    {
                                                        _DataItem.LocalStatus = JsonHelper.SerializeObject(_CurrentStatus);
                                                    }
                                                    //变更标记默认为无变更
                                                    if (_DataItem.Tag == ETagType.Default)
                                                    {
                                                        // Only a row whose tag is Default becomes Update. A
                                                        // row already tagged as Add or Update keeps its tag,
                                                        // so a newly added row is not turned into an update.
                                                        _DataItem.Tag = ETagType.Update;
                                                    }
                                                    //统一更新时间
                                                    _DataItem.LastUpdateTime = _UpdateTime;
                                                    //更新到数据库
                                                    BSeniorSubChain.mData.SetParameter(_UpdateComm, EditorDB.SeniorSubChain.UUID, _DataItem.UUID);
                                                    // The UUID parameter identifies the row. The next
                                                    // call copies the three update column values from
                                                    // the model into the command.
                                                    BSeniorSubChain.mData.SetParameter(_UpdateComm, _DataItem, _UpdateColumn.ToArray());
                                                    BSeniorSubChain.mData.ExecuteNonQuery(_UpdateComm);
                                                    //变更标记清理
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        BSeniorSubChain.mData.SetParameter(_TagCheck, EditorDB.SeniorSubChain.UUID, _DataItem.UUID);
                                                        // Runs GetDefaultTagCommand for the same UUID right
                                                        // after the update. It is skipped when
                                                        // EditorConfig.IgnoreTagCheck is anything other than
                                                        // 0.
                                                        BSeniorSubChain.mData.ExecuteNonQuery(_TagCheck);
                                                    }
                                                    // Marks the row's group in the tree edit status, so
                                                    // that group's in-memory statistics are refreshed
                                                    // after the run.
                                                    _TreeStatus.Add(EDataType.SeniorSubChain, _DataItem.GroupUUID);
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs the exception and clears _TaskResult. The failing task's reader and
                        // commands are already disposed by their using blocks when control reaches
                        // here.
                        ReceiveGeneralFactory.GetInstance().Print.Error("数据处理异常", ex);
                        _TaskResult = false;
                    }
                });
            }
        }

        /// <summary>
        /// Builds senior sub-chain rows from spreadsheet sheets in a fixed local import folder
        /// rather than from the database, then links each row to a parent group. It inserts every
        /// row that ends up with a non-zero GroupID and hands those rows to
        /// BByPassChainInfo.Create.
        /// </summary>
        public void CreateNoGroup(TaskCommand aComm, BSDH iBSDH, DBKey aKey)
        {
            // A cancelled command returns before the folder is read or the connection opened.
            if (aComm.IsCancel)
            {
                return;
            }
            // The helper and the grid index agent are both disposed when the method ends,
            // including after an exception in conversion or insert.
            using (DBHelper _DBHelper = new DBHelper(BSeniorSubChain.SeniorSubChainConnStr, HelperType.SQLite))
            {
                using (GridIndexFactory _GridAgent = new GridIndexFactory())
                {
                    //导入路径
                    string _ImportPath = @"C:\Users\Administrator\Desktop\副本金华1063";
                    //读取到的sheetName
                    HashSet<string> _ReadSeets = new HashSet<string> { "10", "20GE", "40GE" };
                    //内存统计表清除
                    TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();
                    ////查询涉及的主表
                    SqlColumn[] _ParentSelectColumns = new SqlColumn[]{
                        EditorDB.Group.UUID,
                        EditorDB.Group.Lv,
                        EditorDB.Group.Status,
                        EditorDB.Group.StatusMsg,
                        EditorDB.Group.TableName,
                        EditorDB.Group.ServiceProperty,
                        EditorDB.Group.Csv,
                        EditorDB.Group.CreateAccount,
                        EditorDB.Group.EditAccount,
                        EditorDB.Group.UpdateAccount,
                        EditorDB.Group.CreateTime,
                        EditorDB.Group.EditTime,
                        EditorDB.Group.UpdateTime,
                        EditorDB.Group.InvalidTime,
                        EditorDB.Group.Tag,
                        EditorDB.Group.LocalStatus,
                        EditorDB.Group.LastUpdateTime
                    };
                    // Converts the sheets named in _ReadSeets under the import path into models,
                    // passing the group columns and helper along. Everything after this step works
                    // on this in-memory list.
                    List<MSeniorSubChain> _DataLink = BByPassChainInfo.ConvertSeniorSubChain(_ImportPath, _ReadSeets, _ParentSelectColumns, _DBHelper);
                    // m2.LV - m1.LV puts larger LV values first. Example: LV 1, 3, 2 is sorted to
                    // 3, 2, 1.
                    _DataLink.Sort((m1, m2) => { return m2.LV - m1.LV; });  //按层级由低到高
                    _DataLink.ForEach((e) =>
                    {
                        // Each row's GroupID is first set from the "ID" value of its source data.
                        // The loop below may replace it with the parent's id.
                        e.GroupID = MyConvert.ToLong(e.CVS_INFO["ID"]);
                    });
                    foreach (MSeniorSubChain item in _DataLink)
                    {
                        // Collects the rows related to the current item out of the whole list. An
                        // empty result leaves the item's GroupID as read from its own "ID" value.
                        List<MSeniorSubChain> _SenSub = BNZGKInterconnectionInfo.GetSenSubChain(_DataLink, item);
                        if (_SenSub.FirstOrDefault() != null)
                        {
                            // Finds the rows whose GroupID equals the "ParentId" of the first
                            // related row. Because of the earlier ForEach, that GroupID is the
                            // parent row's own "ID".
                            var _Parent = _DataLink.Where((e) => e.GroupID == MyConvert.ToLong(_SenSub.FirstOrDefault().CVS_INFO["ParentId"]));
                            {
                                // FirstOrDefault returns null when no row has that GroupID, and
                                // .GroupID then throws. The method relies on every ParentId naming
                                // a row in the same import.
                                item.GroupID = _Parent.FirstOrDefault().GroupID;
                            }
                            // GetRELATION_STATUS rewrites BELONG_CROUTE on the related rows in
                            // place. Those rows are also elements of _DataLink, so later
                            // iterations and the insert see the shortened value.
                            item.RELATION_STATUS = GetRELATION_STATUS(_SenSub);
                            item.DESINATION_SYSTEMTYPE = GetDESINATION_SYSTEMTYPE(_SenSub);
                            item.DESINATION_SYSTEMTYPE_E = GetDESINATION_SYSTEMTYPE_E(_SenSub);
                            item.DESINATION_SYSTEMTYPE_W = GetDESINATION_SYSTEMTYPE_W(_SenSub);
                        }
                        // The GroupUUID is looked up from the final GroupID through iBSDH, after
                        // any parent replacement, so it matches the group the row is inserted
                        // under.
                        item.GroupUUID = iBSDH.GetGroupUUID(item.GroupID);
                    }
                    // A single insert command is reused for every row; only its parameters change.
                    using (DbCommand _InsertComm = BSeniorSubChain.mData.GetInsertCommand(_DBHelper.Conn))
                    {
                        //内存统计表清除
                        GroupFactory _GroupAgent = new GroupFactory();
                        foreach (MSeniorSubChain data in _DataLink)
                        {
                            // A GroupID of 0 means no group was found. Such rows are neither
                            // inserted nor indexed, and they are also filtered out before Create
                            // below.
                            if (data.GroupID == 0)
                            {
                                continue;
                            }
                            // ID is cleared and a new UUID is drawn from GuidFactory with aKey, so
                            // each inserted row gets its own identity whatever was set during
                            // conversion.
                            data.ID = 0;
                            data.UUID = GuidFactory.GetGuid(aKey);
                            BSeniorSubChain.mData.SetParameter(_InsertComm, data);
                            BSeniorSubChain.mData.ExecuteNonQuery(_InsertComm);
                            // Adds the new UUID to the grid index under its group, then marks the
                            // group in the tree status.
                            _GridAgent.Add(EDataType.SeniorSubChain, data.GroupUUID, data.UUID);
                            _TreeStatus.Add(EDataType.SeniorSubChain, data.GroupUUID);
                        }
                        // Clears the Group entry in the in-memory statistics once all inserts are
                        // done.
                        _GroupAgent.Clear(EDataType.Group);
                    }
                    // The zero-GroupID filter here matches the skip in the insert loop. Create
                    // receives the inserted rows together with the full list, including the
                    // skipped ones.
                    List<MSeniorSubChain> _TempDataLink = _DataLink.Where(e => e.GroupID != 0).ToList();
                    BByPassChainInfo.Create(_TempDataLink, _DBHelper, iBSDH, aKey, _DataLink);
                }
            }
        }

        public void CreateCheckGroupUUID()
        {

        }

        /// <summary>
        /// Clones the template aData once for every row read through BGroup.GetDataReader for each
        /// task UUID. Each copy takes its GroupID, GroupUUID, PlanID and PlanUUID from the row
        /// read, gets a new UUID and is inserted.
        /// </summary>
        public void CreateGroupUUID(TaskCommand aComm, MSeniorSubChain aData, DBKey aKey)
        {
            if (aComm.IsCancel)
            {
                return;
            }
            // This helper opens BGroup.GroupConnStr, not the senior sub-chain connection string,
            // and the reads and inserts below all use that connection.
            using (DBHelper _DBHelper = new DBHelper(BGroup.GroupConnStr, HelperType.SQLite))
            using (GridIndexFactory _GridAgent = new GridIndexFactory())
            {
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();
                int _TaskCurrentCount = 0;
                // The progress total comes from mData's task count. The current count rises once
                // per inserted clone.
                int _TaskTotalCount = BSeniorSubChain.mData.GetTaskCount(null);
                bool _TaskResult = true;
                BGroup.GetTaskUUID(_DBHelper.Conn, null, null, null, (taskUuid) =>
                 {
                     try
                     {
                         // Once a previous task has failed, later task callbacks return at once.
                         // The cancel check that follows works the same way for a cancelled
                         // command.
                         if (!_TaskResult)
                         {
                             return;
                         }
                         if (aComm.IsCancel)
                         {
                             return;
                         }
                         SqlColumn[] _ParentSelectColumn = new SqlColumn[]{
                                        EditorDB.SeniorSubChain.GroupID,
                                        EditorDB.SeniorSubChain.GroupUUID,
                                        EditorDB.SeniorSubChain.PlanID,
                                        EditorDB.SeniorSubChain.PlanUUID
                             };
                         List<SqlWhere> _Where = new List<SqlWhere>();
                         // The filter is built by the Group DAL but on the SeniorSubChain
                         // GroupUUID column, matching rows whose group is the current task UUID.
                         SqlWhere _Where1 = DalFactory.EditorDB.Group.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, EditorDB.SeniorSubChain.GroupUUID, taskUuid);
                         _Where.Add(_Where1);
                         using (DbCommand _InsertComm = BSeniorSubChain.mData.GetInsertCommand(_DBHelper.Conn))
                         {
                             // GetDataReader hands the reader to the lambda. The final argument
                             // lists the four columns the lambda reads by column name.
                             BGroup.GetDataReader(
                                 _DBHelper.Conn, _Where, null, null,
                                 (_Reader) =>
                                 {
                                     if (_Reader != null)
                                     {
                                         while (_Reader.Read())
                                         {
                                             // A return inside this loop leaves only the reader
                                             // lambda. The outer callback then ends normally, and
                                             // the using block disposes the insert command.
                                             if (!_TaskResult)
                                             {
                                                 return;
                                             }
                                             if (aComm.IsCancel)
                                             {
                                                 return;
                                             }
                                             MSeniorSubChain item = new MSeniorSubChain();
                                             // BaseCopy copies the template's values first, and
                                             // the four id fields are overwritten right after.
                                             // Every clone therefore shares aData's other values
                                             // but belongs to the group in the row read.
                                             item.BaseCopy(aData);
                                             // Each id is read by its column name and converted
                                             // with MyConvert.ToLong.
                                             item.GroupID = MyConvert.ToLong(_Reader[EditorDB.SeniorSubChain.GroupID.Info.ColumnName]);
                                             item.GroupUUID = MyConvert.ToLong(_Reader[EditorDB.SeniorSubChain.GroupUUID.Info.ColumnName]);
                                             item.PlanID = MyConvert.ToLong(_Reader[EditorDB.SeniorSubChain.PlanID.Info.ColumnName]);
                                             item.PlanUUID = MyConvert.ToLong(_Reader[EditorDB.SeniorSubChain.PlanUUID.Info.ColumnName]);
                                             {
                                                 //新值模型
                                                 item.ID = 0;
                                                 // A new UUID per clone keeps the inserted rows
                                                 // distinct even though they come from the same
                                                 // template.
                                                 item.UUID = GuidFactory.GetGuid(aKey);
                                             }
                                             BSeniorSubChain.mData.SetParameter(_InsertComm, item);
                                             BSeniorSubChain.mData.ExecuteNonQuery(_InsertComm);
                                             // The clone is added to the grid index and its group
                                             // marked in the tree status, as CreateNoGroup does
                                             // for imported rows.
                                             _GridAgent.Add(EDataType.SeniorSubChain, item.GroupUUID, item.UUID);
                                             _TreeStatus.Add(EDataType.SeniorSubChain, item.GroupUUID);
                                             MyTools.CountIncrement(ref _TaskCurrentCount);
                                             aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                         }
                                     }
                                 },
                                 _ParentSelectColumn.ToArray());
                         }
                     }
                     catch (Exception ex)
                     {
                         // The exception is logged and _TaskResult cleared, so the rest of the
                         // task UUIDs return without inserting.
                         ReceiveGeneralFactory.GetInstance().Print.Error(ex);
                         _TaskResult = false;
                     }
                 });
            }
        }

        /// <summary>
        /// Undoes local edits for each task's rows. Rows tagged Add are removed from the grid index
        /// and deleted; every other row is passed to mData's restore command by UUID.
        /// </summary>
        public void ResetTag(TaskCommand aComm)
        {
            if (aComm.IsCancel)
            {
                return;
            }
            using (DBHelper _DBHelper = new DBHelper(BSeniorSubChain.SeniorSubChainConnStr, HelperType.SQLite))
            using (GridIndexFactory _GridAgent = new GridIndexFactory())
            {
                // This tracker collects the groups whose rows were deleted or restored.
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = BSeniorSubChain.mData.GetTaskCount(null);
                bool _TaskResult = true;
                //删除数据时同步计算需要导入索引表的父级UUID
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                BGroup.GetTaskUUID(_DBHelper.Conn, null, null, null, (taskUuid) =>
                 {
                     try
                     {
                         if (aComm.IsCancel || !_TaskResult)
                         {
                             return;
                         }
                         List<SqlWhere> _Where = new List<SqlWhere>();
                         // Same per-task filter as in Valid: rows whose GroupUUID matches the
                         // current task UUID.
                         SqlWhere _Where1 = BSeniorSubChain.mData.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, EditorDB.SeniorSubChain.GroupUUID, taskUuid);
                         _Where.Add(_Where1);
                         //查询涉及的主表
                         SqlColumn[] _SelectColumn = new SqlColumn[]{
                             EditorDB.Group.GroupID,
                             EditorDB.Group.UUID,
                             EditorDB.Group.Lv,
                             EditorDB.Group.Status,
                             EditorDB.Group.StatusMsg,
                             EditorDB.Group.TableName,
                             EditorDB.Group.ServiceProperty,
                             EditorDB.Group.Csv,
                             EditorDB.Group.CreateAccount,
                             EditorDB.Group.EditAccount,
                             EditorDB.Group.UpdateAccount,
                             EditorDB.Group.CreateTime,
                             EditorDB.Group.EditTime,
                             EditorDB.Group.UpdateTime,
                             EditorDB.Group.InvalidTime,
                             EditorDB.Group.Tag,
                             EditorDB.Group.LocalStatus,
                             EditorDB.Group.LastUpdateTime
                         };
                         // Select, restore and delete commands are built once per task and reused
                         // for each row with a new UUID parameter.
                         using (DbCommand _SelectComm = BSeniorSubChain.mData.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumn))
                         {
                             using (DbCommand _ResetComm = BSeniorSubChain.mData.GetRestoreCommand(_DBHelper.Conn, 0))
                             {
                                 using (DbCommand _DeleteComm = BSeniorSubChain.mData.GetDeleteCommand(_DBHelper.Conn, 0))
                                 {
                                     using (DbDataReader _Reader = BSeniorSubChain.mData.ExecuteReader(_SelectComm))
                                     {
                                         if (_Reader != null)
                                         {
                                             while (_Reader.Read())
                                             {
                                                 // Checked on every row, unlike Valid, so
                                                 // cancellation or an earlier failure stops this
                                                 // task's loop at the next row.
                                                 if (!_TaskResult)
                                                 {
                                                     return;
                                                 }
                                                 if (aComm.IsCancel)
                                                 {
                                                     return;
                                                 }
                                                 MSeniorSubChain _DataItem = new MSeniorSubChain();
                                                 ReaderToModel(_Reader, _DataItem, _SelectColumn);
                                                 //,检查变更标记
                                                 if (_DataItem.Tag == ETagType.Add)
                                                 {
                                                     //有效状态清除
                                                     _GridAgent.Delete(EDataType.SeniorSubChain, _DataItem.UUID);
                                                     //删除数据

                                                     BSeniorSubChain.mData.SetParameter(_DeleteComm, EditorDB.SeniorSubChain.UUID, _DataItem.UUID);
                                                     BSeniorSubChain.mData.ExecuteNonQuery(_DeleteComm);
                                                 }
                                                 else
                                                 {
                                                     //变更标记重置

                                                     BSeniorSubChain.mData.SetParameter(_ResetComm, EditorDB.SeniorSubChain.UUID, _DataItem.UUID);
                                                     ////还原字段

                                                     BSeniorSubChain.mData.ExecuteNonQuery(_ResetComm);
                                                 }
                                                 // Records the group of every processed row, deleted
                                                 // or restored. An indexer write replaces any earlier
                                                 // entry with the same key.
                                                 _ParentDic[_DataItem.GroupUUID] = _DataItem.GroupUUID;
                                                 //内存统计表更新
                                                 _TreeStatus.Add(EDataType.SeniorSubChain, _DataItem.GroupUUID);
                                                 // Progress counts deleted and restored rows alike.
                                                 MyTools.CountIncrement(ref _TaskCurrentCount);
                                                 aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                             }
                                         }
                                     }
                                 }
                             }
                         }
                     }
                     catch (Exception ex)
                     {
                         // On failure the exception is logged and the flag cleared, so the
                         // remaining task callbacks return without changes.
                         ReceiveGeneralFactory.GetInstance().Print.Error(ex);
                         _TaskResult = false;
                     }
                 });
            }
        }

        /// <summary>
        /// Works like ResetTag for rows tagged Add, deleting them from the index and the table.
        /// Every other row is not restored through a restore command; instead its tag is set to
        /// Reset and its LAST_UPDATE_TIME and LOCAL_STATUS columns are written back as read.
        /// </summary>
        public void ResetDatabase(TaskCommand aComm)
        {
            if (aComm.IsCancel)
            {
                return;
            }
            using (DBHelper _DBHelper = new DBHelper(BSeniorSubChain.SeniorSubChainConnStr, HelperType.SQLite))
            using (GridIndexFactory _GridAgent = new GridIndexFactory())
            {
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();
                // The progress counter and total follow the same pattern as the other per-task
                // methods.
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = BSeniorSubChain.mData.GetTaskCount(null);
                bool _TaskResult = true;
                //删除数据时同步计算需要导入索引表的父级UUID
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                BGroup.GetTaskUUID(_DBHelper.Conn, null, null, null, (taskUuid) =>
                 {
                     try
                     {
                         if (aComm.IsCancel || !_TaskResult)
                         {
                             return;
                         }
                         List<SqlWhere> _Where = new List<SqlWhere>();
                         SqlWhere _Where1 = BSeniorSubChain.mData.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, EditorDB.SeniorSubChain.GroupUUID, taskUuid);
                         _Where.Add(_Where1);
                         //查询涉及的主表
                         SqlColumn[] _SelectColumns = new SqlColumn[]{
                             EditorDB.SeniorSubChain.GroupID,
                             EditorDB.SeniorSubChain.UUID,
                             EditorDB.SeniorSubChain.Alarm_LV,
                             EditorDB.SeniorSubChain.Apply_VMDD,
                             EditorDB.SeniorSubChain.BELONG_CROUTE,
                             EditorDB.SeniorSubChain.BELONG_PHONEBTSNO,
                             EditorDB.SeniorSubChain.BID_AREA,
                             EditorDB.SeniorSubChain.BUILD_MILESTONE_DATETIME,
                             EditorDB.SeniorSubChain.BUILD_SCENES,
                             EditorDB.SeniorSubChain.BUILD_WLCYPE,
                             EditorDB.SeniorSubChain.CITY,
                             EditorDB.SeniorSubChain.DEPARTURE,
                             EditorDB.SeniorSubChain.DESINATION,
                             EditorDB.SeniorSubChain.DESINATION_SYSTEMTYPE,
                             EditorDB.SeniorSubChain.DESINATION_SYSTEMTYPE_E,
                             EditorDB.SeniorSubChain.DESINATION_SYSTEMTYPE_W,
                             EditorDB.SeniorSubChain.DEVICE_DESC,
                             EditorDB.SeniorSubChain.ENG_NUM,
                             EditorDB.SeniorSubChain.FINE_REGION,
                             EditorDB.SeniorSubChain.HW_COMPANY,
                             EditorDB.SeniorSubChain.OPTICAL_TYPE,
                             EditorDB.SeniorSubChain.OPTICAL_WAVELENTH,
                             EditorDB.SeniorSubChain.PLAN_IP_LO0_NETSEG,
                             EditorDB.SeniorSubChain.PLAN_PROTOCOL,
                             EditorDB.SeniorSubChain.RELATION_STATUS,
                             EditorDB.SeniorSubChain.REMARK,
                             EditorDB.SeniorSubChain.RE_SYSTEM_NAME,
                             EditorDB.SeniorSubChain.RE_TYPE,
                             EditorDB.SeniorSubChain.SCALING_IN_SITUATION,
                             EditorDB.SeniorSubChain.START_WLCYPE,
                             EditorDB.SeniorSubChain.SYSTEMTYPE,
                             EditorDB.SeniorSubChain.SYSTEMTYPE_E,
                             EditorDB.SeniorSubChain.SYSTEMTYPE_W,
                             EditorDB.SeniorSubChain.TRANS_BANDWIDTH,
                             EditorDB.SeniorSubChain.W_SYSTEM_NAME,
                             EditorDB.SeniorSubChain.W_TYPE,
                             EditorDB.SeniorSubChain.TAG,
                             EditorDB.SeniorSubChain.LOCAL_STATUS,
                             EditorDB.SeniorSubChain.LAST_UPDATE_TIME
                         };
                         ////对应字段
                         string[] _UpdateColumns = new string[] { EditorDB.SeniorSubChain.TAG, EditorDB.SeniorSubChain.LAST_UPDATE_TIME, EditorDB.SeniorSubChain.LOCAL_STATUS };

                         using (DbCommand _SelectComm = BSeniorSubChain.mData.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                         {
                             // The 0 argument and the UUID parameter work as in Valid's update
                             // command.
                             using (DbCommand _UpdateComm = BSeniorSubChain.mData.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                             {
                                 using (DbCommand _DeleteComm = BSeniorSubChain.mData.GetDeleteCommand(_DBHelper.Conn, 0))
                                 {
                                     using (DbDataReader _Reader = BSeniorSubChain.mData.ExecuteReader(_SelectComm))
                                     {
                                         if (_Reader != null)
                                         {
                                             while (_Reader.Read())
                                             {
                                                 // Failure and cancellation are checked on each row,
                                                 // so a stop takes effect before the next row is
                                                 // written.
                                                 if (!_TaskResult)
                                                 {
                                                     return;
                                                 }
                                                 if (aComm.IsCancel)
                                                 {
                                                     return;
                                                 }
                                                 MSeniorSubChain _DataItem = new MSeniorSubChain();
                                                 ReaderToModel(_Reader, _DataItem, _SelectColumns);
                                                 //检查变更标记
                                                 if (_DataItem.Tag == ETagType.Add)
                                                 {
                                                     //有效状态清除
                                                     _GridAgent.Delete(EDataType.SeniorSubChain, _DataItem.UUID);
                                                     //删除数据

                                                     BSeniorSubChain.mData.SetParameter(_DeleteComm, EditorDB.SeniorSubChain.UUID, _DataItem.UUID);
                                                     BSeniorSubChain.mData.ExecuteNonQuery(_DeleteComm);
                                                 }
                                                 else
                                                 {
                                                     //变更标记重置
                                                     _DataItem.Tag = ETagType.Reset;
                                                     // The time is taken per row here. Rows of one run
                                                     // can therefore differ slightly, unlike Valid, which
                                                     // shares one timestamp.
                                                     _DataItem.LastUpdateTime = DateTime.Now;
                                                     ////还原字段

                                                     BSeniorSubChain.mData.SetParameter(_UpdateComm, EditorDB.SeniorSubChain.UUID, _DataItem.UUID);
                                                     // LOCAL_STATUS is written back exactly as read,
                                                     // since this method does not change it.
                                                     BSeniorSubChain.mData.SetParameter(_UpdateComm, _DataItem, _UpdateColumns);
                                                     BSeniorSubChain.mData.ExecuteNonQuery(_UpdateComm);
                                                 }
                                                 // Every processed row's group is recorded, whether
                                                 // the row was deleted or updated.
                                                 _ParentDic[_DataItem.GroupUUID] = _DataItem.GroupUUID;
                                                 //内存统计表更新
                                                 _TreeStatus.Add(EDataType.SeniorSubChain, _DataItem.GroupUUID);
                                                 MyTools.CountIncrement(ref _TaskCurrentCount);
                                                 aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                             }
                                         }
                                     }
                                 }
                             }
                         }
                     }
                     catch (Exception ex)
                     {
                         // The error is logged and the flag cleared, stopping the remaining tasks
                         // at their first check.
                         ReceiveGeneralFactory.GetInstance().Print.Error(ex);
                         _TaskResult = false;
                     }
                 });
            }
        }

        #region 内部方法
        /// <summary>
        ///  获取关联链路关系状态
        /// </summary>
        /// <param name="aMPologyInfo"></param>
        /// <returns></returns>
        public string GetRELATION_STATUS(List<MSeniorSubChain> aMPologyInfo)
        {
            // Keeps two characters from the text after the first 'V' in each related row's
            // BELONG_CROUTE, changing the rows in place. Example: "R-V07-A" splits into "R-" and
            // "07-A", leaving "07". A value with no 'V', or with fewer than two characters after
            // it, throws here.
            aMPologyInfo.ForEach((item) => { item.BELONG_CROUTE = item.BELONG_CROUTE.Split('V')[1].Substring(0, 2); });
            // Groups the rows by the shortened key and sorts the groups by string key. With
            // two-digit keys such as "01" and "12", string order matches numeric order.
            List<IGrouping<string, MSeniorSubChain>> _FindeGroup = aMPologyInfo.GroupBy((item) => (item.BELONG_CROUTE)).OrderBy(e => e.Key).ToList();
            List<double> _BELONG_CROUTE = new List<double>();
            //遍历所有依附路由中
            for (int i = 1; i <= _FindeGroup.LastOrDefault().Key.ToInt(); i++)
            {
                // Each step looks up the group whose key converts to the current number. Example:
                // keys "01" and "03" give a hit at 1, a miss at 2 and a hit at 3.
                var _Find = _FindeGroup.FirstOrDefault((e) => { return e.Key.ToInt() == i; });
                if (_Find == null)
                {
                    // A number with no rows scores 0.
                    _BELONG_CROUTE.Add(0);
                }
                else
                {
                    // A number shared by more than one row scores 50; a number held by exactly one
                    // row scores 100.
                    if (_Find.Count() > 1)
                    {
                        _BELONG_CROUTE.Add(50);
                    }
                    else
                        _BELONG_CROUTE.Add(100);
                }
            }
            // Example: "01" with two rows, no "02" and "03" with one row give 50, 0 and 100, which
            // averages to 50, returned as "50". Values that do not divide evenly are formatted by
            // double.ToString.
            return _BELONG_CROUTE.Average().ToString();
        }
        /// <summary>
        ///  获取关联链路DESINATION_SYSTEMTYPE
        /// </summary>
        /// <param name="aMPologyInfo"></param>
        /// <returns></returns>
        public string GetDESINATION_SYSTEMTYPE(List<MSeniorSubChain> aMPologyInfo)
        {
            // The reference list of the eleven type names, in the same order as the checks below.
            // It is used only in the final removal loop.
            List<string> _SYSTEMTYPE = new List<string>
            {
                "A-RAN","B-LTE","C-SPN","D-IPRAN","E-PTN",
                "F-OTN","G-DC","H-核心网","I-数字传输","J-长途",
                "K-数据网"
            };
            // Collects one "name(score)" string for each type name checked, in the order of the
            // checks.
            List<string> _SYSTEMTYPE_Aggregate = new List<string>();
            // Filters the related rows by their SYSTEMTYPE. The filter is re-run by Count() each
            // time it is enumerated.
            var _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE == "A-RAN"; });
            if (_Sys != null)
            {
                // A type matched by more than one row is written with (50). A count of one or less
                // takes the (100) branch. Example: SYSTEMTYPE values "C-SPN", "C-SPN", "F-OTN"
                // give "C-SPN(50)" and "F-OTN(100)".
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("A-RAN(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("A-RAN(100)");
                }
            }
            // From here on each check repeats the same 50/100 rule for the next type name on the
            // list.
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE == "B-LTE"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("B-LTE(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("B-LTE(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE == "C-SPN"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("C-SPN(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("C-SPN(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE == "D-IPRAN"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("D-IPRAN(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("D-IPRAN(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE == "E-PTN"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("E-PTN(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("E-PTN(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE == "F-OTN"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("F-OTN(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("F-OTN(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE == "G-DC"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("G-DC(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("G-DC(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE == "H-核心网"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("H-核心网(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("H-核心网(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE == "I-数字传输"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("I-数字传输(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("I-数字传输(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE == "J-长途"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("J-长途(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("J-长途(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE == "K-数据网"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("K-数据网(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("K-数据网(100)");
                }
            }
            // Returns the fixed text "multiple" when fewer than five entries were collected.
            // Otherwise the collected entries go on to the removal loop.
            if (_SYSTEMTYPE_Aggregate.Count < 5)
            {
                return "multiple";
            }
            // Compares each collected entry with each reference name. Entries carry a "(50)" or
            // "(100)" suffix, so the comparison is against the bare name.
            for (int i = 0; i < _SYSTEMTYPE.Count; i++)
            {
                for (int j = 0; j < _SYSTEMTYPE_Aggregate.Count; j++)
                {
                    if (_SYSTEMTYPE_Aggregate[j] != _SYSTEMTYPE[i])
                    {
                        // Remove deletes the first entry equal to this value and shifts the later
                        // entries down one place while j keeps counting upward.
                        _SYSTEMTYPE_Aggregate.Remove(_SYSTEMTYPE_Aggregate[j]);
                    }
                }
            }
            // The remaining entries are joined with "." in collection order. Example: "A-RAN(100)"
            // and "B-LTE(50)" become "A-RAN(100).B-LTE(50)".
            return string.Join(".", _SYSTEMTYPE_Aggregate);
        }
        /// <summary>
        ///  获取关联链路DESINATION_SYSTEMTYPE_E
        /// </summary>
        /// <param name="aMPologyInfo"></param>
        /// <returns></returns>
        public string GetDESINATION_SYSTEMTYPE_E(List<MSeniorSubChain> aMPologyInfo)
        {
            List<string> _SYSTEMTYPE = new List<string>
            {
                "A-RAN","B-LTE","C-SPN","D-IPRAN","E-PTN",
                "F-OTN","G-DC","H-核心网","I-数字传输","J-长途",
                "K-数据网"
            };
            List<string> _SYSTEMTYPE_Aggregate = new List<string>();
            // Counts related rows whose SYSTEMTYPE_E equals the name. Example: three rows with
            // "E-PTN" give "E-PTN(50)".
            var _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_E == "A-RAN"; });
            if (_Sys != null)
            {
                // More than one match gives (50), otherwise (100), as in the unsuffixed version.
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("A-RAN(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("A-RAN(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_E == "B-LTE"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("B-LTE(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("B-LTE(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_E == "C-SPN"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("C-SPN(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("C-SPN(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_E == "D-IPRAN"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("D-IPRAN(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("D-IPRAN(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_E == "E-PTN"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("E-PTN(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("E-PTN(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_E == "F-OTN"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("F-OTN(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("F-OTN(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_E == "G-DC"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("G-DC(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("G-DC(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_E == "H-核心网"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("H-核心网(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("H-核心网(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_E == "I-数字传输"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("I-数字传输(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("I-数字传输(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_E == "J-长途"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("J-长途(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("J-长途(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_E == "K-数据网"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("K-数据网(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("K-数据网(100)");
                }
            }
            // The same five-entry threshold and "multiple" return as the SYSTEMTYPE version.
            if (_SYSTEMTYPE_Aggregate.Count < 5)
            {
                return "multiple";
            }
            // Removal by value against the same reference list, then a "." join.
            for (int i = 0; i < _SYSTEMTYPE.Count; i++)
            {
                for (int j = 0; j < _SYSTEMTYPE_Aggregate.Count; j++)
                {
                    if (_SYSTEMTYPE_Aggregate[j] != _SYSTEMTYPE[i])
                    {
                        _SYSTEMTYPE_Aggregate.Remove(_SYSTEMTYPE_Aggregate[j]);
                    }
                }
            }
            return string.Join(".", _SYSTEMTYPE_Aggregate);
        }
        /// <summary>
        ///  获取关联链路DESINATION_SYSTEMTYPE_W
        /// </summary>
        /// <param name="aMPologyInfo"></param>
        /// <returns></returns>
        public string GetDESINATION_SYSTEMTYPE_W(List<MSeniorSubChain> aMPologyInfo)
        {
            List<string> _SYSTEMTYPE = new List<string>
            {
                "A-RAN","B-LTE","C-SPN","D-IPRAN","E-PTN",
                "F-OTN","G-DC","H-核心网","I-数字传输","J-长途",
                "K-数据网"
            };
            List<string> _SYSTEMTYPE_Aggregate = new List<string>();
            // Counts related rows whose SYSTEMTYPE_W equals the name. Example: a single "G-DC" row
            // gives "G-DC(100)".
            var _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_W == "A-RAN"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("A-RAN(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("A-RAN(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_W == "B-LTE"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("B-LTE(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("B-LTE(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_W == "C-SPN"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("C-SPN(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("C-SPN(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_W == "D-IPRAN"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("D-IPRAN(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("D-IPRAN(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_W == "E-PTN"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("E-PTN(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("E-PTN(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_W == "F-OTN"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("F-OTN(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("F-OTN(100)");

                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_W == "G-DC"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("G-DC(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("G-DC(100)");

                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_W == "H-核心网"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("H-核心网(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("H-核心网(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_W == "I-数字传输"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("I-数字传输(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("I-数字传输(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_W == "J-长途"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("J-长途(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("J-长途(100)");
                }
            }
            _Sys = aMPologyInfo.Where((e) => { return e.SYSTEMTYPE_W == "K-数据网"; });
            if (_Sys != null)
            {
                if (_Sys.Count() > 1)
                {
                    _SYSTEMTYPE_Aggregate.Add("K-数据网(50)");
                }
                else
                {
                    _SYSTEMTYPE_Aggregate.Add("K-数据网(100)");
                }
            }
            // The same threshold check as in the two other system-type methods.
            if (_SYSTEMTYPE_Aggregate.Count < 5)
            {
                return "multiple";
            }
            for (int i = 0; i < _SYSTEMTYPE.Count; i++)
            {
                for (int j = 0; j < _SYSTEMTYPE_Aggregate.Count; j++)
                {
                    if (_SYSTEMTYPE_Aggregate[j] != _SYSTEMTYPE[i])
                    {
                        _SYSTEMTYPE_Aggregate.Remove(_SYSTEMTYPE_Aggregate[j]);
                    }
                }
            }
            // Joins what is left with ".", the same format as the other two methods, so all three
            // destination columns share one layout.
            return string.Join(".", _SYSTEMTYPE_Aggregate);
        }
        #endregion
    }
}

/*
 * Applies a change to link rows in batches and writes each row back together with its recomputed
 * validation status. Both methods share one flow: open a select for each task chunk, load every
 * row into an MLinks model, change it, run ToValid, merge the results into the row's JSON
 * LocalStatus list, mark the row edited, update it and report progress. SetColumnValue writes one
 * caller-given value into one named column, while CheckColumn lets ReplaceLinkUrls decide whether
 * each row changes. State shared across chunks is a failure flag, a progress counter, one update
 * timestamp and a TreeEditStatusFactory that records touched groups for ExecuteResult.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Pro.Common;
using Editor.Domain.CommEnum;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Editor.BLL.EditorDB {
    public partial class BLinks {
        /// <summary>
        /// Sets aColumn to aData on every link row matched by the UUIDs in aUuid, splitting the
        /// work through aComm.InnerTask, and returns what ExecuteResult builds from the chunk
        /// results.
        /// </summary>
        public BaseTask SetColumnValue(TaskCommand aComm, List<long> aUuid, string aColumn, string aData, DBKey aKey) {
            var _DBHelper = Factory.DBHelper.GetSateInstance(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _TaskResult = true;
            var _UpdateColumns = new List<string> { aColumn };
            // Taken once before any chunk runs, so every row updated by this call gets the same
            // LastUpdateTime.
            var _UpdateTime = DateTime.Now;
            var _TaskCurrentCount = 0;
            // The progress total is the number of UUIDs, or 0 when aUuid is null. With 3 UUIDs,
            // reports count up per row read: 1/3, 2/3, 3/3.
            var _TaskTotalCount = aUuid == null ? 0 : aUuid.Count;

            // The lambda runs once per task chunk, and all chunks share the captured locals. The
            // counter is raised with MyTools.CountIncrement by ref, not with a plain ++.
            var resultList = aComm.InnerTask(aUuid, taskUuid =>
            {
                try {
                    // Once any chunk has failed, later chunks stop before touching the database.
                    if (!_TaskResult)
                        return;

                    if (aComm.IsCancel)
                        return;

                    // A null column list is handed both to the select and to ReaderToModel, so the
                    // model is filled with the same column set the query returns.
                    SqlColumn[] columns = null;

                    var wheres = new List<SqlWhere>();
                    // Restricts the select to rows whose key column matches this chunk's UUID.
                    var containwhere = linkDal.GetWhereContain(ESqlConnectionSign.And, StringTable.Get(27442), taskUuid);
                    wheres.Add(containwhere);

                    using (var comm = linkDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, columns))
                    using (var updatecomm = linkDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray())) //准备更新命令
                    using (var setagcomm = linkDal.GetDefaultTagCommand(_DBHelper.Conn, 0)) //准备更新命令，当传入的Tag为0的时候，将数据读取出来以后，再写入，就会有 Tag 为 2 
                    {
                        using (var reader = linkDal.ExecuteReader(comm)) {
                            if (reader != null) {
                                while (reader.Read()) {

                                    // These checks repeat for each row, so a failure or cancel
                                    // stops mid-chunk. The return leaves the lambda, and the using
                                    // blocks dispose the reader and all three commands.
                                    if (!_TaskResult)
                                        return;

                                    if (aComm.IsCancel)
                                        return;

                                    MLinks model = new MLinks();
                                    ReaderToModel(reader, model, columns);

                                    // Maps the column name to one of the thirty Dece, Text or Url
                                    // fields. If no name matches, no field changes, but the row is
                                    // still validated, tagged and written.
                                    if (aColumn == StringTable.Get(69254)) model.Dece1 = aData;
                                    else if (aColumn == StringTable.Get(69282)) model.Dece2 = aData;
                                    else if (aColumn == StringTable.Get(69310)) model.Dece3 = aData;
                                    else if (aColumn == StringTable.Get(69338)) model.Dece4 = aData;
                                    else if (aColumn == StringTable.Get(69366)) model.Dece5 = aData;
                                    else if (aColumn == StringTable.Get(69394)) model.Dece6 = aData;
                                    else if (aColumn == StringTable.Get(69422)) model.Dece7 = aData;
                                    else if (aColumn == StringTable.Get(69450)) model.Dece8 = aData;
                                    else if (aColumn == StringTable.Get(69478)) model.Dece9 = aData;
                                    else if (aColumn == StringTable.Get(69506)) model.Dece10 = aData;
                                    else if (aColumn == StringTable.Get(69268)) model.Text1 = aData;
                                    else if (aColumn == StringTable.Get(69296)) model.Text2 = aData;
                                    else if (aColumn == StringTable.Get(69324)) model.Text3 = aData;
                                    else if (aColumn == StringTable.Get(69352)) model.Text4 = aData;
                                    else if (aColumn == StringTable.Get(69380)) model.Text5 = aData;
                                    else if (aColumn == StringTable.Get(69408)) model.Text6 = aData;
                                    else if (aColumn == StringTable.Get(69436)) model.Text7 = aData;
                                    else if (aColumn == StringTable.Get(69464)) model.Text8 = aData;
                                    else if (aColumn == StringTable.Get(69492)) model.Text9 = aData;
                                    else if (aColumn == StringTable.Get(69522)) model.Text10 = aData;
                                    else if (aColumn == StringTable.Get(65944)) model.Url1 = aData;
                                    else if (aColumn == StringTable.Get(65956)) model.Url2 = aData;
                                    else if (aColumn == StringTable.Get(65968)) model.Url3 = aData;
                                    else if (aColumn == StringTable.Get(65980)) model.Url4 = aData;
                                    else if (aColumn == StringTable.Get(66418)) model.Url5 = aData;
                                    else if (aColumn == StringTable.Get(66430)) model.Url6 = aData;
                                    else if (aColumn == StringTable.Get(66442)) model.Url7 = aData;
                                    else if (aColumn == StringTable.Get(66454)) model.Url8 = aData;
                                    else if (aColumn == StringTable.Get(66466)) model.Url9 = aData;
                                    else if (aColumn == StringTable.Get(66478)) model.Url10 = aData;

                                    // Runs validation on the whole updated model and turns each
                                    // result into a LocalStatusModel holding only the column name
                                    // and error code.
                                    var validResultList = ToValid(aKey, model);
                                    List<LocalStatusModel> localStatusList = null;
                                    if (validResultList != null && validResultList.Count > 0) {
                                        localStatusList = new List<LocalStatusModel>();
                                        foreach (var validResult in validResultList) {
                                            var localStatus = new LocalStatusModel();
                                            localStatus.ColumnName = validResult.ColumnName;
                                            localStatus.ErrorCode = validResult.ErrorCode;
                                            localStatusList.Add(localStatus);
                                        }
                                    }

                                    // The row's earlier status list is stored as JSON in
                                    // LocalStatus and is read back here so it can be merged.
                                    var LocalStatusListOld = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);

                                    // Old entries for aColumn are dropped, then all new results
                                    // are appended. Example: old [{A,1},{B,2}] with aColumn A and
                                    // validation [{A,5}] gives [{B,2},{A,5}]. With no new results,
                                    // only the aColumn entries are removed.
                                    if (localStatusList != null && localStatusList.Count > 0) {
                                        if (LocalStatusListOld == null)
                                            LocalStatusListOld = new List<LocalStatusModel>();
                                        else
                                            LocalStatusListOld.RemoveAll(m => m.ColumnName == aColumn);
                                        LocalStatusListOld.AddRange(localStatusList);
                                    } else if (LocalStatusListOld != null)
                                        LocalStatusListOld.RemoveAll(m => m.ColumnName == aColumn);

                                    // An empty or missing list is stored as an empty string rather
                                    // than as serialized JSON.
                                    if (LocalStatusListOld == null || LocalStatusListOld.Count == 0)
                                        model.LocalStatus = "";
                                    else
                                        model.LocalStatus = JsonHelper.SerializeObject(LocalStatusListOld);

                                    // Only rows tagged SAME move to HAVEEDIT; rows already
                                    // carrying another tag keep it.
                                    if (model.Tag == ETagType.SAME)
                                        model.Tag = ETagType.HAVEEDIT;


                                    // The update command was prepared once for this chunk, so each
                                    // row only binds its key and the values of the updated columns
                                    // before it runs.
                                    model.LastUpdateTime = _UpdateTime;
                                    linkDal.SetParameter(updatecomm, StringTable.Get(27442), model.UUID);
                                    linkDal.SetParameter(updatecomm, model, _UpdateColumns.ToArray());
                                    linkDal.ExecuteNonQuery(updatecomm);

                                    // The default-tag command runs only when IgnoreTagCheck is 0.
                                    if (EditorConfig.IgnoreTagCheck == 0) {
                                        linkDal.SetParameter(setagcomm, StringTable.Get(27442), model.UUID);
                                        linkDal.ExecuteNonQuery(setagcomm);
                                    }

                                    // Records the row's group so ExecuteResult can learn which
                                    // groups were edited.
                                    _TreeStatus.Add(EDataType.Links, model.GroupUUID);

                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }
                    }

                } catch (Exception ex) {
                    // An exception is logged and sets the shared flag, which stops the remaining
                    // rows and chunks. Rows already updated stay written.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
            );

            // The result is built from the single updated column, the key and the per-chunk
            // results.
            return ExecuteResult(_UpdateColumns, aKey, resultList);
        }

        /// <summary>
        /// Runs ReplaceLinkUrls over link rows chunked by aCommand.OutterTask, using aValidColumn
        /// and the two string parameters. It revalidates and writes back only the rows that call
        /// reports as changed, updating the columns in aColumn.
        /// </summary>
        public BaseTask CheckColumn(TaskCommand aCommand, string[] aColumn, List<string> aValidColumn, bool aOnlyEmpty, string aPCPara, string aMPara, DBKey aKey) {
            var _DBHelper = Factory.DBHelper.GetSateInstance(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _TaskResult = true;
            var _UpdateColumn = aColumn;
            var _ValidColumns = aValidColumn;
            var _PCPara = aPCPara;
            var _MPara = aMPara;
            var _UpdateTime = DateTime.Now;
            var _TaskCurrentCount = 0;
            // The total stays 0 here, so each progress report passes the current count against a
            // zero total.
            var _TaskTotalCount = 0;

            var resultList = aCommand.OutterTask(taskUuid =>
            {
                try {
                    // Unlike SetColumnValue, the failure flag and cancel are checked only when a
                    // chunk starts, not for each row.
                    if (aCommand.IsCancel || !_TaskResult)
                        return;

                    var wheres = new List<SqlWhere>();
                    var where = linkDal.GetWhereContain(ESqlConnectionSign.And, StringTable.Get(27442), taskUuid);
                    wheres.Add(where);

                    // These three commands are created per chunk without using blocks, and the
                    // select passes no column list.
                    var comm = linkDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null);
                    var updatecomm = linkDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn); //准备更新命令
                    var setagcomm = linkDal.GetDefaultTagCommand(_DBHelper.Conn, 0); //准备更新命令，当传入的Tag为0的时候，将数据读取出来以后，再写入，就会有 Tag 为 2 

                    using (var reader = linkDal.ExecuteReader(comm)) {
                        if (reader != null) {
                            while (reader.Read()) {
                                MLinks model = new MLinks();
                                ReaderToModel(reader, model);

                                // A row that ReplaceLinkUrls rejects is neither validated nor
                                // written, but it still counts toward progress.
                                if (!ReplaceLinkUrls(model, _ValidColumns, _PCPara, _MPara)) {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }

                                var validResultList = ToValid(aKey, model);
                                List<LocalStatusModel> localStatusList = null;
                                if (validResultList != null && validResultList.Count > 0) {
                                    localStatusList = new List<LocalStatusModel>();
                                    foreach (var validResult in validResultList) {
                                        var localStatus = new LocalStatusModel();
                                        localStatus.ColumnName = validResult.ColumnName;
                                        localStatus.ErrorCode = validResult.ErrorCode;
                                        localStatusList.Add(localStatus);
                                    }
                                }

                                var LocalStatusListOld = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);

                                // Old status entries are dropped for every column in aColumn, not
                                // just one, before the new validation results are appended.
                                if (localStatusList != null && localStatusList.Count > 0) {
                                    if (LocalStatusListOld == null)
                                        LocalStatusListOld = new List<LocalStatusModel>();
                                    else
                                        LocalStatusListOld.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                    LocalStatusListOld.AddRange(localStatusList);
                                } else if (LocalStatusListOld != null)
                                    LocalStatusListOld.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));


                                if (LocalStatusListOld == null || LocalStatusListOld.Count == 0)
                                    model.LocalStatus = "";
                                else
                                    model.LocalStatus = JsonHelper.SerializeObject(LocalStatusListOld);

                                if (model.Tag == ETagType.SAME)
                                    model.Tag = ETagType.HAVEEDIT;

                                // Every row written in this call shares the one timestamp, and the
                                // update binds the key plus every column in aColumn.
                                model.LastUpdateTime = _UpdateTime;
                                linkDal.SetParameter(updatecomm, StringTable.Get(27442), model.UUID);
                                linkDal.SetParameter(updatecomm, model, _UpdateColumn.ToArray());
                                linkDal.ExecuteNonQuery(updatecomm);

                                if (EditorConfig.IgnoreTagCheck == 0) {
                                    linkDal.SetParameter(setagcomm, StringTable.Get(27442), model.UUID);
                                    linkDal.ExecuteNonQuery(setagcomm);
                                }

                                _TreeStatus.Add(EDataType.Links, model.GroupUUID);

                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    }

                } catch (Exception ex) {
                    // Unlike SetColumnValue, this log call passes a message along with the
                    // exception. The shared flag then stops chunks that have not started yet.
                    LogContext.GetLogger().Print.Error(StringTable.Get(163126), ex);
                    _TaskResult = false;
                }
            });

            // The result is built from the caller's column array, so it reports the same columns
            // the update command wrote.
            return ExecuteResult(aColumn, aKey, resultList);
        }

    }
}

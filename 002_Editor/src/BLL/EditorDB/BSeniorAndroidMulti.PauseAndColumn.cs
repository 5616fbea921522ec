/*
 * Applies one bulk edit to a batch of SeniorAndroidMulti rows chosen by UUID. Each method reads
 * the matching rows through one select command, changes each row in memory, and writes it back
 * through an update command that is built once and given new parameters for every row; a
 * default-tag command runs afterwards when tag checking is on. TaskPause sets the Pause value,
 * while TaskColumn writes one named column and keeps the per-column status list in LocalStatus up
 * to date. Both methods share the ref TaskResult flag and TaskCurrentCount with their caller,
 * report progress after each row, and add the group of every row they change to TreeStatus.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Editor.Domain.Config;
using Privonex.shenmaapi.Model;

namespace Editor.BLL.EditorDB {
    public partial class BSeniorAndroidMulti {
        /// <summary>
        /// 根据ID更新暂停状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TaskPause(TaskCommand aComm, DBHelper aDBHelper, EPause aData,
            TreeEditStatusFactory TreeStatus, SqlColumn[] SelectColumns, string[] UpdateColumns, DateTime UpdateTime,
            ref bool TaskResult, ref int TaskCurrentCount, int TaskTotalCount, List<long> taskUuid) {
            // An exception from the query, the updates or the progress report is logged and turns
            // TaskResult false instead of reaching the caller; rows written before the failure are
            // not rolled back here.
            try {
                // TaskResult comes in by ref and may already be false from an earlier failure, in
                // which case the whole batch is skipped without touching the database.
                if (!TaskResult) {
                    return;
                }
                // Cancellation is checked before any command is created, so a batch cancelled in
                // advance costs no query.
                if (aComm.IsCancel) {
                    return;
                }

                // 构建要查的条件体
                var sqlWheres = new List<SqlWhere>();

                // The only filter is UUID in taskUuid, so the batch covers exactly the rows the
                // caller listed.
                SqlWhere modelWhere = _dal.GetWhereContain(ESqlConnectionSign.And,
                    nameof(JW_SeniorAndroidMulti.UUID), taskUuid);

                sqlWheres.Add(modelWhere);
                //获取查询
                using (var aSelectComm =
                       _dal.GetSelectCommand(aDBHelper.Conn, sqlWheres, null, null, SelectColumns)) {
                    //更新
                    using (var aUpdateComm = _dal.GetUpdateCommand(aDBHelper.Conn, 0, UpdateColumns)) {
                        // The default-tag command is prepared even when IgnoreTagCheck turns it
                        // off, and it is only executed inside the loop.
                        using (var aDefTagComm = _dal.GetDefaultTagCommand(aDBHelper.Conn, 0)) {
                            // All three commands are made once for the batch; inside the loop only
                            // their parameters change, so each statement serves every row.
                            using (var readerCount = _dal.ExecuteReader(aSelectComm)) {
                                // A null reader gives nothing to process, and the method returns
                                // with TaskResult unchanged.
                                if (readerCount != null) {
                                    while (readerCount.Read()) {
                                        // These checks run again for every row, so a failure or
                                        // cancel stops the loop before the next row; rows already
                                        // updated stay written.
                                        if (!TaskResult) {
                                            //关闭了就直接返回
                                            return;
                                        }

                                        if (aComm.IsCancel) {
                                            return;
                                        }

                                        var dalModel = new MSeniorAndroidMulti();
                                        // The model is filled from the current reader row for the
                                        // columns in SelectColumns, and the update is then built
                                        // from this model.
                                        ReaderToModel(readerCount, dalModel, SelectColumns);
                                        // Unchanged rows (Default) become
                                        // Update so the pause change counts as a local
                                        // edit.
                                        if (dalModel.Tag == ETagType.Default) {
                                            //为0常规加载成功的数据要将标识重置
                                            dalModel.Tag = ETagType.Update;
                                        }

                                        // Every row in the batch gets the same Pause value and the
                                        // same UpdateTime.
                                        dalModel.Pause = aData;
                                        dalModel.LastUpdateTime = UpdateTime;
                                        // The UUID parameter ties the update to this row; the
                                        // other parameters are taken from the model for the names
                                        // in UpdateColumns.
                                        _dal.SetParameter(aUpdateComm, nameof(JW_SeniorAndroidMulti.UUID), dalModel.UUID);
                                        _dal.SetParameter(aUpdateComm, dalModel, UpdateColumns);
                                        _dal.ExecuteNonQuery(aUpdateComm);
                                        // When IgnoreTagCheck is 0, the default-tag command runs
                                        // for the same UUID right after the row is updated.
                                        if (EditorConfig.IgnoreTagCheck == 0) {
                                            //更新默认标签Tag
                                            _dal.SetParameter(aDefTagComm, nameof(JW_SeniorAndroidMulti.UUID), dalModel.UUID);
                                            _dal.ExecuteNonQuery(aDefTagComm);
                                        }

                                        // The group UUID is added once per changed row, so a group
                                        // holding several rows of the batch is passed several
                                        // times.
                                        TreeStatus.Add(EDataType.SeniorAndroidMulti, dalModel.GroupUUID);
                                        // The counter is shared across calls, so the report is
                                        // cumulative: if 40 rows were done before this batch, its
                                        // first row reports 41 of TaskTotalCount.
                                        MyTools.CountIncrement(ref TaskCurrentCount);
                                        aComm.ReportValue(TaskCurrentCount, TaskTotalCount, null);
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                // Setting the shared flag false makes any later call that uses it return at its
                // first check.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                TaskResult = false;
            }
        }

        /// <summary>
        /// 根据ID更新指定栏位
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TaskColumn(TaskCommand aComm, DBHelper aDBHelper, string aColumn, string aData,
            TreeEditStatusFactory TreeStatus, SqlColumn[] SelectColumns, List<string> UpdateColumns,
            LocalStatusModel ErrorModel, string ValidColumn, DateTime UpdateTime,
            ref bool TaskResult, ref int TaskCurrentCount, int TaskTotalCount, List<long> taskUuid) {
            // The error handling matches TaskPause: the exception is logged, TaskResult is
            // cleared, and rows already written stay as they are.
            try {
                if (!TaskResult) {
                    return;
                }

                if (aComm.IsCancel) {
                    return;
                }

                // 构建要查的条件体
                var sqlWheres = new List<SqlWhere>();

                // The rows are chosen the same way as in TaskPause, by UUID in taskUuid.
                SqlWhere modelWhere = _dal.GetWhereContain(ESqlConnectionSign.And,
                    nameof(JW_SeniorAndroidMulti.UUID), taskUuid);
                sqlWheres.Add(modelWhere);
                // The variable is declared outside the loop but is assigned again from each row's
                // own AppLibRelations before the switch uses it.
                List<AppLibRelation> appLibRelations = null;
                //获取查询
                using (var aSelectComm =
                       _dal.GetSelectCommand(aDBHelper.Conn, sqlWheres, null, null, SelectColumns)) {
                    //更新
                    using (var aUpdateComm = _dal.GetUpdateCommand(aDBHelper.Conn, 0, UpdateColumns.ToArray())
                           ) {
                        //如果加载标签，就要在一个statment里更新
                        using (var aDefTagComm = _dal.GetDefaultTagCommand(aDBHelper.Conn, 0)) {
                            using (var readerCount = _dal.ExecuteReader(aSelectComm)) {
                                if (readerCount != null) {
                                    while (readerCount.Read()) {
                                        if (!TaskResult) {
                                            //关闭了就直接返回
                                            return;
                                        }

                                        if (aComm.IsCancel) {
                                            return;
                                        }

                                        var dalModel = new MSeniorAndroidMulti();
                                        // LocalStatus holds a JSON list of status entries keyed by
                                        // ColumnName, and it is rebuilt below for ValidColumn
                                        // only.
                                        ReaderToModel(readerCount, dalModel, SelectColumns);
                                        //解析本地状态值
                                        //=============解析错误提示=============
                                        var localModel = JsonHelper.Deserialize<List<LocalStatusModel>>(dalModel.LocalStatus);
                                        //插入错误
                                        if (ErrorModel != null) {
                                            // A non-null ErrorModel replaces any existing entry
                                            // for ValidColumn instead of adding a second one; with
                                            // no stored list, a new list is started.
                                            if (localModel == null) {
                                                localModel = new List<LocalStatusModel>();
                                            } else {
                                                // Example: entries for Title and ShowUrl with
                                                // ValidColumn "Title" end as ShowUrl plus the new
                                                // ErrorModel.
                                                localModel.RemoveAll(e => e.ColumnName == ValidColumn);
                                            }

                                            localModel.Add(ErrorModel);
                                        } else {
                                            //去处错误
                                            localModel?.RemoveAll(e => e.ColumnName == ValidColumn);
                                        }

                                        // With no ErrorModel, only the ValidColumn entry is
                                        // removed. A list left empty is stored as an empty string
                                        // rather than as a JSON empty array, so clearing the last
                                        // error empties LocalStatus.
                                        if (localModel == null || localModel.Count == 0) {
                                            dalModel.LocalStatus = "";
                                        } else {
                                            dalModel.LocalStatus = JsonHelper.SerializeObject(localModel);
                                        }

                                        // A row still tagged Default is retagged Update, so this
                                        // edit counts as a local change; other tags are left as
                                        // they are.
                                        if (dalModel.Tag == ETagType.Default) {
                                            //为0常规加载成功的数据要将标识重置
                                            dalModel.Tag = ETagType.Update;
                                        }

                                        //------所有字段更新------
                                        appLibRelations = MyJson.Deserialize<List<AppLibRelation>>(dalModel.AppLibRelations);
                                        // aData goes only into the column named by aColumn. An
                                        // unknown name changes no field, but the row is still
                                        // written with its new LocalStatus, Tag and
                                        // LastUpdateTime.
                                        switch (aColumn) {
                                            case nameof(JW_SeniorAndroidMulti.Title):
                                                //标题
                                                dalModel.Title = aData;
                                                break;
                                            case nameof(JW_SeniorAndroidMulti.TargetUrl):
                                                //点击URL
                                                dalModel.TargetUrl = aData;
                                                break;
                                            case nameof(JW_SeniorAndroidMulti.ShowUrl):
                                                //展示URL
                                                dalModel.ShowUrl = aData;
                                                break;
                                            case nameof(JW_SeniorAndroidMulti.Appname1H1):
                                                //维护应用1
                                                if (appLibRelations?.Find(e => e.index == 1) != null) {
                                                    // This continue leaves the switch and moves the
                                                    // while loop on to the next row. The row is not
                                                    // written, its LocalStatus change is dropped, no tag
                                                    // or tree update is made, and the counter does not
                                                    // advance. This happens when app slot 1 has an
                                                    // AppLibRelations entry with index 1, which keeps
                                                    // its name, icon and download link unchanged.
                                                    continue;
                                                }

                                                dalModel.Appname1H1 = aData;
                                                break;
                                            case nameof(JW_SeniorAndroidMulti.Pic1Img):
                                                //图标1路径
                                                if (appLibRelations?.Find(e => e.index == 1) != null) {
                                                    continue;
                                                }

                                                dalModel.Pic1Img = aData;
                                                break;
                                            case nameof(JW_SeniorAndroidMulti.AndroiddownloadUrl1):
                                                //下载链接1
                                                if (appLibRelations?.Find(e => e.index == 1) != null) {
                                                    continue;
                                                }

                                                dalModel.AndroiddownloadUrl1 = aData;
                                                break;

                                            case nameof(JW_SeniorAndroidMulti.Appname2H1):
                                                //维护应用2
                                                if (appLibRelations?.Find(e => e.index == 2) != null) {
                                                    continue;
                                                }

                                                dalModel.Appname2H1 = aData;
                                                break;
                                            case nameof(JW_SeniorAndroidMulti.Pic2Img):
                                                //图标2路径
                                                if (appLibRelations?.Find(e => e.index == 2) != null) {
                                                    continue;
                                                }

                                                dalModel.Pic2Img = aData;
                                                break;
                                            case nameof(JW_SeniorAndroidMulti.AndroiddownloadUrl2):
                                                //下载链接2
                                                if (appLibRelations?.Find(e => e.index == 2) != null) {
                                                    continue;
                                                }

                                                dalModel.AndroiddownloadUrl2 = aData;
                                                break;

                                            case nameof(JW_SeniorAndroidMulti.Appname3H1):
                                                //维护应用3
                                                if (appLibRelations?.Find(e => e.index == 3) != null) {
                                                    continue;
                                                }

                                                dalModel.Appname3H1 = aData;
                                                break;
                                            case nameof(JW_SeniorAndroidMulti.Pic3Img):
                                                //图标3路径
                                                if (appLibRelations?.Find(e => e.index == 3) != null) {
                                                    continue;
                                                }

                                                dalModel.Pic3Img = aData;
                                                break;
                                            case nameof(JW_SeniorAndroidMulti.AndroiddownloadUrl3):
                                                //下载链接3
                                                if (appLibRelations?.Find(e => e.index == 3) != null) {
                                                    continue;
                                                }

                                                dalModel.AndroiddownloadUrl3 = aData;
                                                break;
                                        }

                                        // All rows in the batch share one UpdateTime, which is set
                                        // only on rows that reach this point.
                                        dalModel.LastUpdateTime = UpdateTime;
                                        _dal.SetParameter(aUpdateComm, nameof(JW_SeniorAndroidMulti.UUID), dalModel.UUID);
                                        // The new values go into the statement only for the names
                                        // in UpdateColumns, so a changed field missing from that
                                        // list is not saved.
                                        _dal.SetParameter(aUpdateComm, dalModel, UpdateColumns.ToArray());
                                        _dal.ExecuteNonQuery(aUpdateComm);
                                        // The tag step runs only when IgnoreTagCheck is 0, as in
                                        // TaskPause.
                                        if (EditorConfig.IgnoreTagCheck == 0) {
                                            //更新默认标签Tag
                                            _dal.SetParameter(aDefTagComm, nameof(JW_SeniorAndroidMulti.UUID), dalModel.UUID);
                                            _dal.ExecuteNonQuery(aDefTagComm);
                                        }

                                        // Rows skipped by the AppLibRelations rule never reach
                                        // this point, so their groups are not marked unless
                                        // another row of the same group changes.
                                        TreeStatus.Add(EDataType.SeniorAndroidMulti, dalModel.GroupUUID);

                                        // If any rows were skipped, the cumulative count can stay
                                        // below TaskTotalCount when the batch ends.
                                        MyTools.CountIncrement(ref TaskCurrentCount);
                                        aComm.ReportValue(TaskCurrentCount, TaskTotalCount, null);
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                // Clearing the shared flag stops any later TaskPause or TaskColumn call that is
                // given the same flag.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                TaskResult = false;
            }
        }
    }
}

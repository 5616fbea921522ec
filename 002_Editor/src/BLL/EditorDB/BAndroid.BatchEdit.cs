/*
 * Batch-edits Android screen rows picked by a list of UUIDs, in two ways: a condition-template
 * path that builds each row's URL from a template, and a basic path that applies a
 * WordCommonEditModel by updating rows in place or inserting backup rows. Both read matching rows
 * through a data reader and edit only rows whose AppLibRelations is empty or ZeroGUID. For each
 * edited row they validate the edited columns, merge the errors into the row's JSON LocalStatus,
 * change a Default tag to Update, write the row back and report progress. State shared with the
 * caller goes through ref parameters. _TaskResult is a failure flag checked before and during the
 * loop and cleared on any exception. _TaskCurrentCount and _EditResult.SuccessCount are
 * incremented as rows finish. Cancellation through aComm is checked for every row.
 */
using Editor.BLL.Factory;
using Editor.DalInterface;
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
using System.Text;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// （新）安卓画面表
    /// </summary>
    public partial class BAndroid
    {
        #region 复合条件画面编辑

        /// <summary>
        /// 处理数据编辑
        /// </summary>
        /// <param name="taskUuid"></param>
        private void BatchComplexFun(List<long> taskUuid, MConditionTemplate aTemplate, TaskCommand aComm, DBHelper _DBHelper, DBKey aKey, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult, ref bool _TaskResult, string[] _UpdateColumns, ref int _TaskCurrentCount, int _TaskTotalCount, DateTime _UpdateTime)
        {
            // Any exception is logged and turns _TaskResult false, so the caller learns of the
            // failure from the flag rather than from a thrown exception.
            try
            {
                #region 字段为空。无效参数
                // A false flag means an earlier step already failed, so this batch runs no query
                // at all.
                if (!_TaskResult) return;
                #endregion 字段为空。无效参数

                #region 是否取消
                // A cancel requested before the query starts is completed here with a cancel
                // message, and nothing is read.
                if (aComm.IsCancel)
                {
                    aComm.Complate(null, null, "操作成功取消！", 0);
                    return;
                }
                #endregion 是否取消

                // All per-row changes are made on _NewTemplate. Its URLModel.URLString is
                // overwritten for every row, so the value left from one row never feeds the next.
                MConditionTemplate _NewTemplate = new MConditionTemplate();
                _NewTemplate.Copy(aTemplate);


                #region 创建查询命令
                List<SqlWhere> lstWhere = new List<SqlWhere>();
                // Builds a single AND-joined condition that matches rows whose UUID is in
                // taskUuid.
                SqlWhere whereUUID = Dal.GetWhereContain(ESqlConnectionSign.And, JW_Android.__Cols.UUID, taskUuid);
                lstWhere.Add(whereUUID);

                // ReaderToModel fills the model only from these columns, so every field used later
                // (LocalStatus, Tag, PlanID, GroupID, GroupUUID, UUID) must appear in this list.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                new SqlColumn(){ TableName =JW_Android.TableName, ColumnName=JW_Android.__Cols.ProName},
                new SqlColumn(){ TableName =JW_Android.TableName, ColumnName=JW_Android.__Cols.GroupName},
                new SqlColumn(){ TableName =JW_Android.TableName, ColumnName=JW_Android.__Cols.PlanName},
                new SqlColumn(){ TableName =JW_Android.TableName, ColumnName=JW_Android.__Cols.UUID},
                new SqlColumn(){ TableName =JW_Android.TableName, ColumnName=JW_Android.__Cols.GroupUUID},
                new SqlColumn(){ TableName =JW_Android.TableName, ColumnName=JW_Android.__Cols.LocalStatus},
                new SqlColumn(){ TableName =JW_Android.TableName, ColumnName=JW_Android.__Cols.AppLibRelations},
                new SqlColumn(){ TableName =JW_Android.TableName, ColumnName=nameof(JW_Android.AndroiddownloadUrl)},
                new SqlColumn(){ TableName =JW_Android.TableName, ColumnName=nameof(JW_Android.AndroiddetailUrl)},
                new SqlColumn(){ TableName =JW_Android.TableName, ColumnName=nameof(JW_Android.Tag)},
                new SqlColumn(){ TableName =JW_Android.TableName, ColumnName=nameof(JW_Android.PlanID)},
                new SqlColumn(){ TableName =JW_Android.TableName, ColumnName=nameof(JW_Android.GroupID)}
                };

                #region 执行命令
                // The update and default-tag commands are built once with key 0L and reused for
                // every row. Only their UUID and column parameters are reset inside the loop.
                using (DbCommand comm = Dal.GetSelectUnionComm(_DBHelper.Conn, lstWhere, null, null))
                using (DbCommand commEdit = Dal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                using (DbCommand commDefault = Dal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                using (DbDataReader objSqlDataReader = Dal.ExecuteReader(comm))
                {
                    #region 读取数据
                    // A null reader is treated as no rows, and the method ends without reporting.
                    if (objSqlDataReader != null)
                    {
                        while (objSqlDataReader.Read())
                        {
                            #region 是否取消
                            // The failure flag and the cancel request are checked again for every
                            // row, so a long batch stops at the next row.
                            if (!_TaskResult) return;
                            if (aComm.IsCancel)
                            {
                                aComm.Complate(null, null, "操作成功取消！", 0);
                                return;
                            }
                            #endregion 是否取消

                            #region 读取数据
                            MAndroid model = new MAndroid();

                            ReaderToModel(objSqlDataReader, model, _SelectColumns);

                            // Rows that have an app library relation (not empty and not ZeroGUID)
                            // are passed over without any edit and without a progress report.
                            if (String.IsNullOrEmpty(model.AppLibRelations) || model.AppLibRelations.Equals(SysString.ZeroGUID))
                            {
                                #region 重名字段代理

                                object obj = new object();
                                // The ProName and GroupName column constants carry the parameter
                                // spacer, which is stripped to get the reader's column name. A
                                // DBNull value leaves PName or GName unchanged.
                                obj = objSqlDataReader[JW_Android.__Cols.ProName.Replace(SysString.InputParameterSpacer, "")];
                                if (obj != System.DBNull.Value)
                                {
                                    model.PName = obj.ToString();
                                }

                                obj = objSqlDataReader[JW_Android.__Cols.GroupName.Replace(SysString.InputParameterSpacer, "")];
                                if (obj != System.DBNull.Value)
                                {
                                    model.GName = obj.ToString();
                                }
                                #endregion

                                #region 替换URL
                                // The URL starts as the template's TargetURL. ApplyConditionEdit
                                // then rewrites it in the builder using this row's names and IDs.
                                StringBuilder lstrNewUrl = new StringBuilder();
                                lstrNewUrl.Append(_NewTemplate.TargetURL.ToString());

                                // AID comes from the database key, converted to long. GID and PID
                                // come from the row being edited.
                                ParameterValue pv = new ParameterValue()
                                {
                                    GName = model.GName,
                                    PName = model.PName,
                                    AID = MyConvert.ToLong(aKey.Key),
                                    GID=model.GroupID,
                                    PID=model.PlanID
                                };
                                UrlParameterEditing.UrlParameterEditor.ApplyConditionEdit(_NewTemplate, pv, lstrNewUrl);

                                // The rebuilt URL is stored on the copy so that URLEditFun sees
                                // this row's URL.
                                _NewTemplate.URLModel.URLString = lstrNewUrl.ToString();
                                #endregion
                                #region 此数据需要处理

                                // When URLEditFun returns false, the row is not written. Progress
                                // is reported with the current count, which is not incremented
                                // here, and the loop moves on.
                                if (!URLEditFun(model, _NewTemplate))
                                {
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }

                                #region 添加操作

                                // Only the template's columns are validated. Each error becomes a
                                // LocalStatusModel with its column name and error code.
                                List<ValidResult> lstErrors = ToValid(aKey, model, _NewTemplate.URLModel.Coloums, true);
                                List<LocalStatusModel> lstWillAdd = null;
                                if (lstErrors != null && lstErrors.Count > 0)
                                {
                                    lstWillAdd = new List<LocalStatusModel>();
                                    foreach (ValidResult rvalite in lstErrors)
                                    {
                                        LocalStatusModel vvv = new LocalStatusModel();
                                        vvv.ColumnName = rvalite.ColumnName;
                                        vvv.ErrorCode = rvalite.ErrorCode;
                                        lstWillAdd.Add(vvv);
                                    }
                                }

                                #region 编辑相关本地状态
                                // The merge keeps stored errors for columns this edit did not
                                // touch and replaces the edited columns' entries with the new
                                // errors, or drops them when there are none. Example: a stored
                                // status has errors on columns A and B, the template edits B, and
                                // validation returns code X on B. The result is A's old error plus
                                // B with code X. With no new errors, only A remains.
                                var localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);//错误状态
                                if (lstWillAdd != null && lstWillAdd.Count > 0)
                                {
                                    if (localStatus == null)
                                    {
                                        localStatus = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        localStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                    }
                                    localStatus.AddRange(lstWillAdd);
                                }
                                else
                                {
                                    if (localStatus != null)
                                    {
                                        localStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                    }
                                }

                                //序列化状态
                                if (localStatus == null || localStatus.Count == 0)
                                {
                                    // An empty or missing status list is stored as an empty string
                                    // rather than an empty JSON array.
                                    model.LocalStatus = "";
                                }
                                else
                                {
                                    model.LocalStatus = JsonHelper.SerializeObject(localStatus);
                                }
                                #endregion
                                #region 是否检查标记
                                // Only a Default tag is changed to Update. Any other tag is kept
                                // as it is.
                                if (model.Tag == ETagType.Default)
                                {
                                    model.Tag = ETagType.Update;
                                }
                                #endregion 是否检查标记

                                // All rows in one task get the same _UpdateTime.
                                model.LastUpdateTime = _UpdateTime;

                                // The UUID parameter selects the row to update. The listed update
                                // columns are then bound from the edited model.
                                Dal.SetParameter(commEdit, JW_Android.__Cols.UUID, model.UUID);
                                Dal.SetParameter(commEdit, model, _UpdateColumns.ToArray());

                                Dal.ExecuteNonQuery(commEdit);

                                #region 更新标记
                                // When IgnoreTagCheck is 0, the default-tag command also runs for
                                // the same UUID after the update.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    Dal.SetParameter(commDefault, JW_Android.__Cols.UUID, model.UUID);
                                    Dal.ExecuteNonQuery(commDefault);
                                }
                                #endregion
                                #endregion

                                #region 更改任务状态

                                #region 更改任务树显示状态
                                // Records the row's group UUID so the task tree can refresh its
                                // display for that group.
                                _TreeStatus.Add(EDataType.Android, model.GroupUUID);
                                #endregion

                                #region 上报进度
                                //重复次数+1
                                MyTools.CountIncrement(ref _TaskCurrentCount);

                                // Progress is reported after the increment. SuccessCount counts
                                // only rows that were actually written.
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                MyTools.CountIncrement(ref _EditResult.SuccessCount);

                                #endregion
                                #endregion
                                #endregion
                            }
                            #endregion
                        }
                    }
                    #endregion 读取数据
                }
                #endregion 执行命令
                #endregion 创建查询命令
            }
            catch (Exception ex)
            {
                // Rows written before the exception are not rolled back by this method.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }
        #endregion
        #region （推荐）编辑

        /// <summary>
        /// 批处理编辑（基本条件）
        /// </summary>
        /// <param name="taskUuid"></param>
        private void AdvEditBasicEvent(List<long> taskUuid, TaskCommand aComm, WordCommonEditModel aData, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult, ref bool _TaskResult, List<string> _UpdateColumns, ref int _TaskCurrentCount, int _TaskTotalCount, DateTime _UpdateTime)
        {
            // Exceptions are handled as in BatchComplexFun: they are logged and the task flag is
            // cleared.
            try
            {
                #region 是否有效
                // An earlier failure stops this batch before it builds any command.
                if (!_TaskResult) return;
                #endregion

                #region 是否取消
                // Unlike BatchComplexFun, cancellation here returns without calling Complate.
                if (aComm.IsCancel) return;
                #endregion

                #region 创建查询命令
                List<SqlWhere> lstWhere = new List<SqlWhere>();
                // Selects only the rows whose UUID is in taskUuid.
                SqlWhere whereUUID = Dal.GetWhereContain(ESqlConnectionSign.And, JW_Android.__Cols.UUID, taskUuid);
                lstWhere.Add(whereUUID);
                DbCommand comm;
                // NeedBackup chooses between inserting a whole new row and updating only
                // _UpdateColumns on the existing row.
                if (aData.NeedBackup)
                {
                    comm = Dal.GetInsertCommand(_DBHelper.Conn);//插入命令
                }
                else
                {
                    comm = Dal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                }
                #region 执行命令
                // ReaderToModel is called without a column list, so the model is filled from every
                // column the select returns.
                using (DbCommand commSource = Dal.GetSelectCommand(_DBHelper.Conn, lstWhere, null, null))
                using (DbCommand commDefault = Dal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                using (DbDataReader objSqlDataReader = Dal.ExecuteReader(commSource))
                {
                    #region 读取数据
                    if (objSqlDataReader != null)
                    {
                        while (objSqlDataReader.Read())
                        {
                            #region 是否取消

                            #region 是否有效
                            // The flag and the cancel request are checked for every row, so the
                            // loop ends at the next row.
                            if (!_TaskResult) return;
                            #endregion

                            #region 是否取消
                            if (aComm.IsCancel) return;
                            #endregion

                            #endregion 是否取消

                            #region 读取数据
                            MAndroid model = new MAndroid();

                            ReaderToModel(objSqlDataReader, model);

                            // As in the template path, only rows without an app library relation
                            // are edited.
                            if (String.IsNullOrEmpty(model.AppLibRelations) || model.AppLibRelations.Equals(SysString.ZeroGUID))
                            {
                                #region 此数据需要处理
                                // A row that AdvEditEvent leaves unchanged still advances
                                // _TaskCurrentCount, so the progress count can reach
                                // _TaskTotalCount. It is not counted as a success.
                                if (!AdvEditEvent(model, aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);

                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;//跳过
                                }

                                List<ValidResult> lstErrors = null;

                                #region 通过备份的方式，调整，方便以后开发
                                // On the backup path, LocalStatus is saved before
                                // SetAddDefaultBase and UpdateBak and restored afterward. This way
                                // the error merge below starts from the row's original status,
                                // whatever those calls set.
                                if (aData.NeedBackup)
                                {
                                    string temp = model.LocalStatus;
                                    SetAddDefaultBase(aKey, model);
                                    //重置备份
                                    UpdateBak(model);

                                    model.LocalStatus = temp;

                                    //验证
                                    lstErrors = ToValid(aKey, model, aData.Coloums, true);
                                }
                                else
                                {
                                    // Only the in-place path stamps LastUpdateTime here.
                                    model.LastUpdateTime = _UpdateTime;

                                    lstErrors = ToValid(aKey, model, aData.Coloums, true);
                                }
                                #endregion

                                #region 编辑相关本地状态

                                // Validation errors are converted to status entries in the same
                                // way as in the template path.
                                List<LocalStatusModel> lstWillAdd = null;
                                if (lstErrors != null && lstErrors.Count > 0)
                                {
                                    lstWillAdd = new List<LocalStatusModel>();
                                    foreach (ValidResult rvalite in lstErrors)
                                    {
                                        LocalStatusModel vvv = new LocalStatusModel();
                                        vvv.ColumnName = rvalite.ColumnName;
                                        vvv.ErrorCode = rvalite.ErrorCode;
                                        lstWillAdd.Add(vvv);
                                    }
                                }

                                // The merge follows the same rule as BatchComplexFun, keyed on
                                // aData.Coloums. Entries for edited columns are replaced by new
                                // errors or removed, and entries for other columns stay.
                                var localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);//错误状态
                                if (lstWillAdd != null && lstWillAdd.Count > 0)
                                {
                                    if (localStatus == null)
                                    {
                                        localStatus = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        localStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    localStatus.AddRange(lstWillAdd);
                                }
                                else
                                {
                                    if (localStatus != null)
                                    {
                                        localStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                }

                                //序列化状态
                                if (localStatus == null || localStatus.Count == 0)
                                {
                                    // An empty result is stored as an empty string.
                                    model.LocalStatus = "";
                                }
                                else
                                {
                                    model.LocalStatus = JsonHelper.SerializeObject(localStatus);
                                }
                                #region 是否检查标记
                                // Only a Default tag becomes Update.
                                if (model.Tag == ETagType.Default)
                                {
                                    model.Tag = ETagType.Update;
                                }
                                #endregion 是否检查标记
                                #endregion
                                #region 执行命令
                                if (aData.NeedBackup)
                                {
                                    // The insert binds the whole model. No default-tag command
                                    // runs on this path.
                                    Dal.SetParameter(comm, model);
                                    Dal.ExecuteNonQuery(comm);
                                }
                                else
                                {
                                    // The UUID identifies the target row, and only _UpdateColumns
                                    // are taken from the model.
                                    Dal.SetParameter(comm, JW_Android.__Cols.UUID, model.UUID);
                                    Dal.SetParameter(comm, model, _UpdateColumns.ToArray());
                                    Dal.ExecuteNonQuery(comm);
                                    #region 更新标记
                                    // The default-tag command runs only when IgnoreTagCheck is 0,
                                    // right after the row's update.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        Dal.SetParameter(commDefault, JW_Android.__Cols.UUID, model.UUID);
                                        Dal.ExecuteNonQuery(commDefault);
                                    }
                                    #endregion
                                }
                                #endregion

                                #region 更改任务状态

                                if (aData.NeedBackup)
                                {
                                    #region 更改任务组显示状态
                                    // Only inserted backup rows are registered with the grid
                                    // agent, by group and row UUID, so the grid can show them.
                                    _GridAgent.Add(EDataType.Android, model.GroupUUID, model.UUID);
                                    #endregion
                                }

                                #region 更改任务树显示状态
                                // Every written row marks its group for a task-tree refresh.
                                _TreeStatus.Add(EDataType.Android, model.GroupUUID);
                                #endregion

                                #region 上报进度
                                // Progress advances for each written row, and SuccessCount
                                // increases by one.
                                MyTools.CountIncrement(ref _TaskCurrentCount);

                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                MyTools.CountIncrement(ref _EditResult.SuccessCount);

                                #endregion
                                #endregion
                                #endregion
                            }
                            #endregion 
                        }
                    }
                    #endregion 读取数据
                }
                #endregion 执行命令
                #endregion 创建查询命令
            }
            catch (Exception ex)
            {
                // The exception is logged and the task is marked as failed for the caller.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }


        #endregion （推荐）编辑
    }
}

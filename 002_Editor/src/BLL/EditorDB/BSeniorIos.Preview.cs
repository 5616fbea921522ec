/*
 * Runs two parallel batch edits over senior iOS records. For each UUID key that the task counter's
 * partitioner yields, a worker reads the matching rows, changes them and writes them back through
 * IBLL commands on _DBHelper.Conn. PreviewFun rebuilds each row's URL from a template filled with
 * group, plan and key values. PreviewFunByAddSet filters rows by a condition and either updates
 * them in place or inserts a backup copy. Both merge fresh validation errors into the row's
 * LocalStatus JSON, turn a Default tag into Update and record the group in the tree status.
 * Workers share a result flag, progress counters and the success count, and an exception in any
 * worker clears the flag so the others stop.
 */
using System.Security.Cryptography;
using System.Text;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;
using System.Threading.Tasks;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Error;
using Pro.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Config;
using System.Windows;
using Editor.Domain.CommEnum;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIos
    {
        /// <summary>
        /// The rows to edit come from the UUID keys that TaskCounter.OneByOne hands out, not from a
        /// parameter. If the counter yields nothing, no row is touched and _EditResult.Successful
        /// is left as it was. aComm carries cancellation and progress, _TreeStatus collects touched
        /// groups and _EditResult receives the success count.
        /// </summary>
        public static void PreviewFun(TaskCommand aComm, MConditionTemplate aTemplate, DBHelper _DBHelper, DBKey aKey, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult)
        {
            // Every worker shares this flag. The first exception sets it to false, so the other
            // workers return at their next check, and it is read after the loop to mark the result
            // failed.
            bool _TaskResult = true;

            // This column list goes to both the update command and its parameter setter, and each
            // use takes an array copy of it.
            List<string> _UpdateColumns = new List<string>();
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            // The timestamp is taken once before the loop, so every row updated in this run gets
            // the same LastUpdateTime.
            DateTime _UpdateTime = DateTime.Now.SqlServerTime();

            // Each element the partitioner yields is one UUID key, and Parallel.ForEach may handle
            // several keys at once. The shared counters are therefore only changed through
            // MyTools.CountIncrement with ref.
            var rangePartitioner = TaskCounter.OneByOne.CreateOptimized();
            Parallel.ForEach(
                rangePartitioner,
                    taskUuid =>
                    {  
                        try
                        {
                            // This check runs before any database work, so a failure or
                            // cancellation elsewhere stops this worker early. On cancel the
                            // command is completed with the translated message and nothing is
                            // written.
                            if (!_TaskResult) return;
                            if (aComm.IsCancel)
                            {
                                aComm.Complate(null, null, TranslateHelper.MLe9SndTq(181574));
                                return;
                            }

                            // The worker edits a copy rather than aTemplate, because
                            // URLModel.URLString is written below for each row.
                            MConditionTemplate newTemplate = new MConditionTemplate();
                            newTemplate.Copy(aTemplate);

                            List<SqlWhere> listWhere = new List<SqlWhere>();
                            // Restricts the query to the rows for this worker's taskUuid key.
                            SqlWhere where = IBLL.GetWhereContain(ESqlConnectionSign.And, JW_SeniorIos.FieldUUID, taskUuid);
                            listWhere.Add(where);

                            // ReaderToModel copies these columns into the model. PName and GName
                            // are not in this list and are read by name from the reader below.
                            SqlColumn[] vTableColumns = new SqlColumn[] {
                                new SqlColumn() { TableName = JW_SeniorIos.TableName, ColumnName = JW_SeniorIos.FieldUUID },
                                new SqlColumn() { TableName = JW_SeniorIos.TableName, ColumnName = "DomainName" },
                                new SqlColumn() { TableName = JW_SeniorIos.TableName, ColumnName = "AppName" },
                                new SqlColumn() { TableName = JW_SeniorIos.TableName, ColumnName = "AdminLink" },
                                new SqlColumn() { TableName = JW_SeniorIos.TableName, ColumnName = "AdvId" },
                                new SqlColumn() { TableName = JW_SeniorIos.TableName, ColumnName = "GroupId" },
                                new SqlColumn() { TableName = JW_SeniorIos.TableName, ColumnName = "PlanId" }
                            };

                            // The select and update commands are created for each key and disposed
                            // when that key is done. The update and default-tag commands are
                            // reused for every row, and only their parameters change.
                            using (DbCommand comm = IBLL.GetSelectUnionCommand(_DBHelper.Conn, listWhere))
                            {
                                using (DbCommand commUpdate = IBLL.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                                using (DbCommand commDefaultTag = IBLL.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader Reader = IBLL.ExecuteReader(comm))
                                    {
                                        if (Reader != null)
                                        {
                                            // Each row repeats the failure and cancel checks, so a
                                            // worker stops partway through its rows once another
                                            // worker has failed.
                                            while (Reader.Read())
                                            {
                                                if (!_TaskResult) return;
                                                if (aComm.IsCancel)
                                                {
                                                    aComm.Complate(null, null, TranslateHelper.MLe9SndTq(181574));
                                                    return;
                                                }

                                                MSeniorIos modelCollate = new MSeniorIos();
                                                ReaderToModel(Reader, modelCollate, vTableColumns);

                                                Object oPName = new object();
                                                // A DBNull value leaves the model's PName untouched
                                                // instead of writing an empty string; GName below is
                                                // handled the same way.
                                                oPName = Reader["PName"];
                                                if (oPName != DBNull.Value)
                                                {
                                                    modelCollate.PName = oPName.ToString();
                                                }
                                                Object oGName = new object();
                                                oGName = Reader["GName"];
                                                if (oGName != DBNull.Value)
                                                {
                                                    modelCollate.GName = oGName.ToString();
                                                }

                                                // The URL starts from the template's TargetURL.
                                                // ReplacePlaceholderUrl fills it with the row's
                                                // GName, PName, GroupID and PlanID and with aKey.Key
                                                // as AID, so each row gets its own URL string.
                                                StringBuilder sb = new StringBuilder();
                                                sb.Append(newTemplate.TargetURL.ToString());

                                                ParameterValue value = new ParameterValue() { GName = modelCollate.GName, PName = modelCollate.PName, AID = aKey.Key, GID = modelCollate.GroupID.ToString(), PID = modelCollate.PlanID.ToString() };
                                                UrlCommEdit.ReplacePlaceholderUrl(newTemplate, value, sb);
                                                newTemplate.URLModel.URLString = sb.ToString();
                                                // When URLEditFun rejects a row, it is skipped with
                                                // no validation, write or success count. Progress is
                                                // still reported, but _TaskCurrentCount is not
                                                // incremented.
                                                if (!URLEditFun(modelCollate, newTemplate))
                                                {
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                    continue;
                                                }
                                                List<ValidResult> Valid = ToValid(aKey, modelCollate, newTemplate.URLModel.Coloums, true);//需要先设置值，所以要放后面
                                                List<LocalStatusModel> oList = null;
                                                // Each validation failure becomes a LocalStatusModel
                                                // holding its column name and error code. With no
                                                // failures oList stays null.
                                                if (Valid != null && Valid.Count > 0)
                                                {
                                                    oList = new List<LocalStatusModel>();
                                                    foreach (var item in Valid)
                                                    {
                                                        LocalStatusModel oItem = new LocalStatusModel();
                                                        oItem.ColumnName = item.ColumnName;
                                                        oItem.ErrorCode = item.ErrorCode;
                                                        oList.Add(oItem);
                                                    }
                                                }

                                                // LocalStatus holds per-column errors as JSON.
                                                // Entries for the edited columns are replaced and
                                                // all other entries are kept. Example: stored [A:1,
                                                // B:2], edited columns [A] and a new error A:5 give
                                                // [B:2, A:5]. With no new error the result is [B:2].
                                                // If only A:1 was stored, the list empties and
                                                // LocalStatus becomes an empty string.
                                                var oDataLocal = JsonHelper.Deserialize<List<LocalStatusModel>>((modelCollate).LocalStatus);
                                                if (oList != null && oList.Count > 0)//新增验证问题
                                                {
                                                    if (oDataLocal == null)
                                                    {
                                                        oDataLocal = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        oDataLocal.RemoveAll(e => newTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                    }
                                                    oDataLocal.AddRange(oList);
                                                }
                                                else//没有验证问题，但是原来有需要删除
                                                {
                                                    if (oDataLocal != null)
                                                    {
                                                        oDataLocal.RemoveAll(e => newTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                    }
                                                }
                                                if (oDataLocal == null || oDataLocal.Count == 0)
                                                {
                                                    modelCollate.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    modelCollate.LocalStatus = JsonHelper.SerializeObject(oDataLocal);                                                 
                                                }
                                                // Only a Default tag is changed to Update; any other
                                                // tag value is kept as it is.
                                                if (modelCollate.Tag == ETagType.Default) 
                                                {
                                                    modelCollate.Tag = ETagType.Update; 
                                                }
                                                
                                                modelCollate.LastUpdateTime = _UpdateTime;

                                                // The UUID parameter picks the row to update, and
                                                // the other parameters come from the model for the
                                                // columns in _UpdateColumns.
                                                IBLL.SetParameter(commUpdate, JW_SeniorIos.FieldUUID, modelCollate.UUID);
                                                IBLL.SetParameter(commUpdate, modelCollate, _UpdateColumns.ToArray());
                                                IBLL.ExecuteNonQuery(commUpdate);
                                                // When IgnoreTagCheck is 0, the default-tag command
                                                // also runs for this UUID after the update; any
                                                // other value skips it.
                                                if (EditorConfig.IgnoreTagCheck == 0) 
                                                {
                                                    IBLL.SetParameter(commDefaultTag, JW_SeniorIos.FieldUUID, modelCollate.UUID);
                                                    IBLL.ExecuteNonQuery(commDefaultTag);                                                
                                                }

                                                // Records the row's group UUID under EDataType.Plan
                                                // in the tree status, then advances progress and the
                                                // shared success count.
                                                _TreeStatus.Add(EDataType.Plan, modelCollate.GroupUUID);
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The exception is logged and clears _TaskResult but is not rethrown.
                            // Parallel.ForEach therefore completes normally, and the failure shows
                            // only through _EditResult.Successful.
                            App.Logging.LogContext.GetLogger().Print.Error(ex);
                            _TaskResult = false;
                            return;
                        }
                    }
            );

            // Successful is only set to false here, never to true, so on success it keeps the
            // value the caller gave it.
            if (!_TaskResult)
            {
                _EditResult.Successful = false;
            }
        }

        #region 通用块 

        /// <summary>
        /// Walks the keys in parallel in the same way as PreviewFun, but filters rows with
        /// CheckCondition against aData. When aData.NeedBackup is set, rows are written as new rows
        /// through an insert command and added to _GridAgent instead of being updated in place.
        /// </summary>
        public static void PreviewFunByAddSet(TaskCommand aComm, WordCommonEditModel aData, MConditionTemplate aTemplate, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult)
        {
            bool _TaskResult = true;

            List<string> _UpdateColumns = new List<string>();
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            DateTime _UpdateTime = DateTime.Now.SqlServerTime();

            var rangePartitioner = TaskCounter.OneByOne.CreateOptimized();
            Parallel.ForEach(
                rangePartitioner,
                     taskUuid =>
                     {
                         try
                         {
                             // Unlike PreviewFun, cancellation here simply returns without calling
                             // Complate on the command.
                             if (!_TaskResult) return;
                             if (aComm.IsCancel)
                             {
                                 return;
                             }

                             List<SqlWhere> listWhere = new List<SqlWhere>();
                             SqlWhere where = IBLL.GetWhereContain(ESqlConnectionSign.And, JW_SeniorIos.FieldUUID, taskUuid);
                             listWhere.Add(where);
                             // NeedBackup decides the save command. The insert binds every model
                             // parameter, while the update binds only the UUID and _UpdateColumns.
                             // The command is chosen once per key and reused for every row read
                             // below.
                             DbCommand commSave;
                             if (aData.NeedBackup)
                             {
                                 commSave = IBLL.GetInsertCommand(_DBHelper.Conn);
                             }
                             else
                             {
                                 commSave = IBLL.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                             }
                             // This is a plain select rather than PreviewFun's union select, and
                             // ReaderToModel below maps the row without a column list.
                             using (DbCommand comm = IBLL.GetSelectCommand(_DBHelper.Conn, listWhere))
                             using (DbCommand commDefaultTag = IBLL.GetDefaultTagCommand(_DBHelper.Conn, 0))
                             {
                                 using (DbDataReader Reader = IBLL.ExecuteReader(comm))
                                 {
                                     if (Reader != null)
                                     {
                                         while (Reader.Read())
                                         {
                                             if (!_TaskResult) return;
                                             if (aComm.IsCancel)
                                             {
                                                 return;
                                             }
                                             MSeniorIos modelCollate = new MSeniorIos();
                                             ReaderToModel(Reader, modelCollate);

                                             // Rows that fail CheckCondition count toward progress
                                             // but not toward SuccessCount, and nothing is written
                                             // for them.
                                             if (!CheckCondition(modelCollate, aData))
                                             {
                                                 Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                                 aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                 continue;
                                             }
                                             // For a backup, SetAddDefault and UpdateBak prepare
                                             // the model as a new row, with LocalStatus saved
                                             // before them and restored after. Otherwise only
                                             // LastUpdateTime is stamped.
                                             if (aData.NeedBackup)
                                             {
                                                 var oldLocalStatus = modelCollate.LocalStatus;//备份时候不需要修改本地状态,因为还原需要根据本地状态来
                                                 SetAddDefault(aKey, modelCollate);
                                                 UpdateBak(modelCollate);
                                                 modelCollate.LocalStatus = oldLocalStatus;
                                             }
                                             else
                                             {
                                                 modelCollate.LastUpdateTime = _UpdateTime;
                                             }
                                             // Validation and the LocalStatus merge below use
                                             // aData.Coloums. Only error entries for those columns
                                             // are replaced, as in the worked example in
                                             // PreviewFun.
                                             List<ValidResult> Valid = ToValid(aKey, modelCollate, aData.Coloums, true);
                                             List<LocalStatusModel> oList = null;
                                             if (Valid != null && Valid.Count > 0)
                                             {
                                                 oList = new List<LocalStatusModel>();
                                                 foreach (var item in Valid)
                                                 {
                                                     LocalStatusModel oItem = new LocalStatusModel();
                                                     oItem.ColumnName = item.ColumnName;
                                                     oItem.ErrorCode = item.ErrorCode;
                                                     oList.Add(oItem);
                                                 }
                                             }

                                             var oDataLocal = JsonHelper.Deserialize<List<LocalStatusModel>>((modelCollate).LocalStatus);
                                             if (oList != null && oList.Count > 0)//新增验证问题
                                             {
                                                 if (oDataLocal == null)
                                                 {
                                                     oDataLocal = new List<LocalStatusModel>();
                                                 }
                                                 else
                                                 {
                                                     oDataLocal.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                 }
                                                 oDataLocal.AddRange(oList);
                                             }
                                             else//没有验证问题，但是原来有需要删除
                                             {
                                                 if (oDataLocal != null)
                                                 {
                                                     oDataLocal.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                 }
                                             }
                                             // An empty merged list is stored as an empty string
                                             // rather than as an empty JSON array.
                                             if (oDataLocal == null || oDataLocal.Count == 0)
                                             {
                                                 modelCollate.LocalStatus = "";
                                             }
                                             else
                                             {
                                                 modelCollate.LocalStatus = JsonHelper.SerializeObject(oDataLocal);
                                             }
                                             
                                             if (modelCollate.Tag == ETagType.Default)
                                             {
                                                 modelCollate.Tag = ETagType.Update;
                                             }
                                             // The insert binds the whole model. The default-tag
                                             // command runs only on the update path and only when
                                             // IgnoreTagCheck is 0.
                                             if (aData.NeedBackup)
                                             {
                                                 IBLL.SetParameter(commSave, modelCollate);
                                                 IBLL.ExecuteNonQuery(commSave);
                                             }
                                             else
                                             {
                                                 IBLL.SetParameter(commSave, JW_SeniorIos.FieldUUID, modelCollate.UUID);
                                                 IBLL.SetParameter(commSave, modelCollate, _UpdateColumns.ToArray());
                                                 IBLL.ExecuteNonQuery(commSave);

                                                 if (EditorConfig.IgnoreTagCheck == 0) 
                                                 {
                                                     IBLL.SetParameter(commDefaultTag, JW_SeniorIos.FieldUUID, modelCollate.UUID);
                                                     IBLL.ExecuteNonQuery(commDefaultTag);                                                
                                                 }
                                             }                                             
                                             // Only inserted backup rows are added to the grid
                                             // index, keyed by group and row UUID. The tree status
                                             // receives the group in both cases.
                                             if (aData.NeedBackup)
                                             {
                                                 _GridAgent.Add(EDataType.Plan, modelCollate.GroupUUID, modelCollate.UUID);
                                             }
                                             _TreeStatus.Add(EDataType.Plan, modelCollate.GroupUUID);

                                             Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                             aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                             MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                         }
                                     }
                                 }
                             }

                         }
                         catch (Exception ex)
                         {
                             App.Logging.LogContext.GetLogger().Print.Error(ex);
                             _TaskResult = false;
                             return;
                         }
                     }
            );

            // As in PreviewFun, a failure in any worker marks the whole edit as unsuccessful.
            if (!_TaskResult)
            {
                _EditResult.Successful = false;
            }
        }
        #endregion
    }
}

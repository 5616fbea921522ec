/*
 * Applies a bulk edit to advanced product rows chosen by UUID: UpdateByUUID runs ImageEditFun with
 * a condition template, and UpdateURLByUUID first builds a per-row URL from a tracking template
 * and then runs URLEditFun. Both pass each UUID, a callback and BaseBLL.MaxCount to
 * ThreadHelper.Excs. The callback reads the matching rows, edits each one, re-validates the edited
 * columns and merges the errors into the row's LocalStatus JSON. It then marks the row as updated,
 * writes a fixed column list back through one reused update command, and records the row's group
 * in the tree status. Callbacks share a failure flag, a progress counter and
 * _EditResult.SuccessCount, and the counters change only through MyTools.CountIncrement by ref.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Pro.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.SQL.Model;
using System.Data.Common;
using Editor.Domain.SQL.Enum;
using Jw.Common;
using Editor.BLL.Factory;
using Editor.Domain.Error;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSupremeGoods
    {
        #region  脚本处理高级产品
        /// <summary>
        /// Results come back only through aComm progress reports, _EditResult.SuccessCount and the
        /// group UUIDs added to _TreeStatus; aData.Coloums names the columns the edit touches and
        /// that get re-validated.
        /// </summary>
        static void UpdateByUUID(TaskCommand aComm, List<long> dataUUIDs, MConditionTemplate aData,
           DBHelper _DBHelper, DBKey aKey, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult)
        {
            // With no UUIDs nothing runs and no progress is reported at all.
            if (dataUUIDs == null || dataUUIDs.Count == 0)
            {
                return;
            }

            // The same name serves as the filter column in the select and as the key parameter of
            // the update and tag commands.
            const string l_UUID = "UUID";
            // The update command and its parameter values are both built from this list, so a
            // column that must be saved has to be named here.
            var _UpdateColumns = new List<string>();
            _UpdateColumns.Add("Name");
            _UpdateColumns.Add("LocalStatus");
            _UpdateColumns.Add("Status");
            _UpdateColumns.Add("Tag");
            _UpdateColumns.Add("LastUpdateTime");

            // Shared by every callback: once any callback throws, it is set false, and later
            // callbacks and row loops return early; nothing sets it back to true.
            bool _TaskResult = true;

            int _TaskCurrentCount = 0;
            // Progress is counted per row read but measured against the number of UUIDs; for
            // example three UUIDs matching one row each report 1/3, 2/3 and 3/3.
            int _TaskTotalCount = dataUUIDs.Count;

            // Taken once before the loop so every row written by this call gets the same
            // LastUpdateTime.
            DateTime _UpdateTime = DateTime.Now;

            ThreadHelper.Excs(dataUUIDs, taskUuid =>
            {
                try
                {
                    // Skips the work for this UUID after an earlier callback has failed.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    // On cancel this UUID is dropped without a progress report.
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    var l_Wheres = new List<SqlWhere>();
                    //提升效率，将ID加入进去
                    SqlWhere l_Where = __ModelRows.GetWhereContain(ESqlConnectionSign.And, l_UUID, taskUuid);
                    l_Wheres.Add(l_Where);

                    // The update and tag commands are prepared once per UUID and reused for each
                    // row by resetting their parameters; the using blocks dispose the reader first
                    // and the select command last.
                    using (var l_Command = __ModelRows.GetSelectCommand(_DBHelper.Conn, l_Wheres))
                    using (var l_UpdateCommand = __ModelRows.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (var l_TagCommand = __ModelRows.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (var l_Reader = __ModelRows.ExecuteReader(l_Command))//优化：20210112
                    {
                        // A null reader means no rows are processed and no progress is counted for
                        // this UUID.
                        if (l_Reader != null)
                        {
                            while (l_Reader.Read())
                            {
                                // Checked again for each row, so a failure elsewhere or a cancel
                                // stops partway through the reader.
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                // A fresh model for each row keeps values from the previous row
                                // from leaking into this one.
                                var l_Temp = new MSeniorSupremeGoods();
                                ReaderToModel(l_Reader, l_Temp);
                                //执行主业务逻辑单元

                                if (!ImageEditFun(l_Temp, aData))
                                {
                                    // A row the edit function rejects still advances progress but
                                    // is neither written nor counted as a success.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                    continue;
                                }

                                // Only the columns listed in aData.Coloums are validated, so
                                // errors on other columns are left as stored.
                                var l_Valid = ToValid(aKey, l_Temp, aData.Coloums);

                                //校验值
                                List<LocalStatusModel> l_ValidList = null;
                                if (l_Valid != null && l_Valid.Count > 0)
                                {
                                    // Each result is copied down to just its column name and error
                                    // code, which is all that is stored in LocalStatus.
                                    l_ValidList = new List<LocalStatusModel>();
                                    foreach (var l_VItem in l_Valid)
                                    {
                                        var l_NewValidItem = new LocalStatusModel();
                                        l_NewValidItem.ColumnName = l_VItem.ColumnName;
                                        l_NewValidItem.ErrorCode = l_VItem.ErrorCode;
                                        l_ValidList.Add(l_NewValidItem);
                                    }
                                }

                                //更新实体数据
                                var l_OldValidList = JsonHelper.Deserialize<List<LocalStatusModel>>(l_Temp.LocalStatus);
                                // Entries for the edited columns are replaced and other entries
                                // are kept; for example old [Name:E1, Url:E2] with Coloums [Name]
                                // and a new Name:E3 becomes [Url:E2, Name:E3], and with no new
                                // errors it becomes [Url:E2].
                                if (l_ValidList != null && l_ValidList.Count > 0)
                                {
                                    // A null result from deserializing LocalStatus starts an empty
                                    // list here, since there is nothing to remove.
                                    if (l_OldValidList == null)
                                    {
                                        l_OldValidList = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        l_OldValidList.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    l_OldValidList.AddRange(l_ValidList);
                                }
                                else
                                {
                                    // With no new errors, stale entries for the edited columns are
                                    // cleared; a null list stays null.
                                    l_OldValidList?.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                }

                                // A row with no remaining errors is stored with an empty string
                                // rather than an empty JSON array.
                                if (l_OldValidList == null || l_OldValidList.Count == 0)
                                {
                                    l_Temp.LocalStatus = "";
                                }
                                else
                                {
                                    l_Temp.LocalStatus = JsonHelper.SerializeObject(l_OldValidList);
                                }
                                // Only a Default tag is moved to Update; any other tag value is
                                // kept as it is.
                                if (l_Temp.Tag == ETagType.Default)
                                {
                                    l_Temp.Tag = ETagType.Update;
                                }

                                // Sets the batch timestamp on the row before its values are loaded
                                // into the update command.
                                l_Temp.LastUpdateTime = _UpdateTime;
                                // The key parameter is set first and the column values second,
                                // both on the same reused command.
                                __ModelRows.SetParameter(l_UpdateCommand, l_UUID, l_Temp.UUID);
                                __ModelRows.SetParameter(l_UpdateCommand, l_Temp, _UpdateColumns.ToArray());
                                //必须使用上一级生成的事务，否则效率极慢
                                __ModelRows.ExecuteNonQuery(l_UpdateCommand);

                                //清除Tag缓存
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    //必须使用上一级生成的事务，否则效率极慢
                                    __ModelRows.SetParameter(l_TagCommand, l_UUID, l_Temp.UUID);
                                    // The tag command runs only when EditorConfig.IgnoreTagCheck
                                    // is 0; otherwise just the update is executed.
                                    __ModelRows.ExecuteNonQuery(l_TagCommand);
                                }
                                // Records the row's group so the tree status for this data type
                                // can pick up the change.
                                _TreeStatus.Add(EDataType.SeniorSupremeGoods, l_Temp.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                // SuccessCount counts rows actually written, across all callbacks
                                // of this call.
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);

                            }
                        }
                    }
                }
                catch (Exception l_e)
                {
                    // The exception is logged and not rethrown, so the method returns normally;
                    // clearing the flag makes the other callbacks stop.
                    LogManager.Instance.Print.Error(l_e);
                    _TaskResult = false;
                }
            }, BaseBLL.MaxCount);
        }

        /// <summary>
        /// Same read, validate and write flow as UpdateByUUID, but each row's URL is built from
        /// aTemplate and the plan and group data, and the saved columns are the destination URL and
        /// tracking template.
        /// </summary>
        static void UpdateURLByUUID(TaskCommand aComm, List<long> dataUUIDs, MConditionTemplate aTemplate,
           DBHelper _DBHelper, DBKey aKey, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult)
        {
            // With no UUIDs nothing runs and no progress is reported.
            if (dataUUIDs == null || dataUUIDs.Count == 0)
            {
                return;
            }

            // Serves as both the select filter column and the key parameter of the update and tag
            // commands.
            const string l_UUID = "UUID";
            // Both the update command and its parameter values come from this list, so any URL
            // field that must be saved has to be listed here.
            var _UpdateColumns = new List<string>();
            _UpdateColumns.Add("FinalHurlDestination");
            _UpdateColumns.Add("LocalStatus");
            _UpdateColumns.Add("TrackingTemplate");
            _UpdateColumns.Add("Tag");
            _UpdateColumns.Add("LastUpdateTime");

            // Shared failure flag: once set false, the remaining callbacks and row loops return
            // early.
            bool _TaskResult = true;

            int _TaskCurrentCount = 0;
            int _TaskTotalCount = dataUUIDs.Count;

            // One timestamp taken for the whole call, shared by every row written.
            DateTime _UpdateTime = DateTime.Now;

            ThreadHelper.Excs(dataUUIDs, taskUuid =>
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        // Unlike UpdateByUUID, a cancel here calls aComm.Complate before
                        // returning.
                        aComm.Complate();
                        return;
                    }

                    // Each UUID gets its own copy of the template because URLModel.URLString is
                    // overwritten for each row; the shared aTemplate is left unchanged.
                    var _NewTemplate = new MConditionTemplate();
                    _NewTemplate.Copy(aTemplate);

                    var l_Wheres = new List<SqlWhere>();
                    //提升效率，将ID加入进去
                    SqlWhere l_Where = __ModelRows.GetWhereContain(ESqlConnectionSign.And, l_UUID, taskUuid);
                    l_Wheres.Add(l_Where);
                    // Only these columns are mapped onto the model by ReaderToModel, so other
                    // model fields keep their defaults.
                    SqlColumn[] _SelectColumn = new SqlColumn[]
                    {
                        new SqlColumn(){ TableName=JW_SeniorSupremeGoods.TableName ,ColumnName="UUID"},
                        new SqlColumn(){ TableName=JW_SeniorSupremeGoods.TableName ,ColumnName="ID"},
                        new SqlColumn(){ TableName=JW_SeniorSupremeGoods.TableName ,ColumnName="GroupUUID"},
                        new SqlColumn(){ TableName=JW_SeniorSupremeGoods.TableName ,ColumnName="Type"},
                         new SqlColumn(){ TableName=JW_SeniorSupremeGoods.TableName ,ColumnName="GroupID"},
                        new SqlColumn(){ TableName=JW_SeniorSupremeGoods.TableName ,ColumnName="PlanID"},
                        new SqlColumn(){ TableName=JW_SeniorSupremeGoods.TableName ,ColumnName="FinalHurlDestination"},
                        new SqlColumn(){ TableName=JW_SeniorSupremeGoods.TableName ,ColumnName="TrackingTemplate"},
                        new SqlColumn(){ TableName=JW_SeniorSupremeGoods.TableName ,ColumnName="LocalStatus"},
                        new SqlColumn(){ TableName=JW_SeniorSupremeGoods.TableName ,ColumnName="Tag"}
                    };
                    // The union select supplies the PlanName and GroupName columns that are read
                    // by name below.
                    using (var l_Command = __ModelRows.GetSelectUnionCommand(_DBHelper.Conn, l_Wheres))
                    using (var l_UpdateCommand = __ModelRows.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (var l_TagCommand = __ModelRows.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (var l_Reader = __ModelRows.ExecuteReader(l_Command))//优化：20210112
                    {
                        // A null reader means this UUID contributes no rows and no progress.
                        if (l_Reader != null)
                        {
                            while (l_Reader.Read())
                            {
                                // Checked for each row so that a failure or cancel stops the
                                // reader loop midway.
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    aComm.Complate();
                                    return;
                                }
                                var l_Temp = new MSeniorSupremeGoods();
                                ReaderToModel(l_Reader, l_Temp, _SelectColumn);

                                object PlanName = new object();
                                // On DBNull, PName is left unset rather than being given a
                                // placeholder value.
                                PlanName = l_Reader["PlanName"];
                                if (PlanName != DBNull.Value)
                                {
                                    l_Temp.PName = PlanName.ToString();
                                }
                                object GroupName = new object();
                                // On DBNull, GName is likewise left unset.
                                GroupName = l_Reader["GroupName"];
                                if (GroupName != DBNull.Value)
                                {
                                    l_Temp.GName = GroupName.ToString();
                                }
                                //URL
                                StringBuilder _CombURL = new StringBuilder();
                                // Starts from the template's TargetURL; KeyWordFormat then works
                                // on this builder using the group and plan names and IDs and the
                                // account key.
                                _CombURL.Append(_NewTemplate.TargetURL.ToString());
                                ParameterValue _Parameter = new ParameterValue() { GName = l_Temp.GName, PName = l_Temp.PName, AID = aKey.Key, GID = l_Temp.GroupID.ToString(), PID = l_Temp.PlanID.ToString() };
                                BTrackingTemplate.KeyWordFormat(_NewTemplate, _Parameter, _CombURL);
                                // The built URL is stored on the per-UUID template copy before
                                // URLEditFun receives it.
                                _NewTemplate.URLModel.URLString = _CombURL.ToString();

                                // A rejected row still advances progress but is neither written
                                // nor counted as a success.
                                if (!URLEditFun(l_Temp, _NewTemplate))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                    continue;
                                }

                                // Validation covers URLModel.Coloums instead of the condition
                                // columns used by UpdateByUUID.
                                var l_Valid = BSeniorSupremeGoods.ToValid(aKey, l_Temp, _NewTemplate.URLModel.Coloums);

                                //校验值
                                List<LocalStatusModel> l_ValidList = null;
                                // Keeps only the column name and error code of each validation
                                // result.
                                if (l_Valid != null && l_Valid.Count > 0)
                                {
                                    l_ValidList = new List<LocalStatusModel>();
                                    foreach (var l_VItem in l_Valid)
                                    {
                                        var l_NewValidItem = new LocalStatusModel();
                                        l_NewValidItem.ColumnName = l_VItem.ColumnName;
                                        l_NewValidItem.ErrorCode = l_VItem.ErrorCode;
                                        l_ValidList.Add(l_NewValidItem);
                                    }
                                }

                                //更新实体数据
                                var l_OldValidList = JsonHelper.Deserialize<List<LocalStatusModel>>(l_Temp.LocalStatus);
                                // Replaces the entries for the URL columns and keeps those for
                                // other columns; for example old [Url:E2, Name:E1] with a new
                                // Url:E4 becomes [Name:E1, Url:E4].
                                if (l_ValidList != null && l_ValidList.Count > 0)
                                {
                                    if (l_OldValidList == null)
                                    {
                                        l_OldValidList = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        l_OldValidList.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                    }
                                    l_OldValidList.AddRange(l_ValidList);
                                }
                                else
                                {
                                    l_OldValidList?.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                }

                                // An empty or null list is stored as an empty string.
                                if (l_OldValidList == null || l_OldValidList.Count == 0)
                                {
                                    l_Temp.LocalStatus = "";
                                }
                                else
                                {
                                    l_Temp.LocalStatus = JsonHelper.SerializeObject(l_OldValidList);
                                }
                                // Only a Default tag becomes Update.
                                if (l_Temp.Tag == ETagType.Default)
                                {
                                    l_Temp.Tag = ETagType.Update;
                                }

                                l_Temp.LastUpdateTime = _UpdateTime;
                                // Key parameter first, then the listed column values, on the
                                // reused update command.
                                __ModelRows.SetParameter(l_UpdateCommand, l_UUID, l_Temp.UUID);
                                __ModelRows.SetParameter(l_UpdateCommand, l_Temp, _UpdateColumns.ToArray());
                                //必须使用上一级生成的事务，否则效率极慢
                                __ModelRows.ExecuteNonQuery(l_UpdateCommand);

                                //清除Tag缓存
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    //必须使用上一级生成的事务，否则效率极慢
                                    __ModelRows.SetParameter(l_TagCommand, l_UUID, l_Temp.UUID);
                                    // The tag command runs only when IgnoreTagCheck is 0.
                                    __ModelRows.ExecuteNonQuery(l_TagCommand);
                                }
                                // Marks the row's group as changed, then advances the progress
                                // counter and the shared success counter.
                                _TreeStatus.Add(EDataType.SeniorSupremeGoods, l_Temp.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);

                            }
                        }

                    }
                }
                catch (Exception l_e)
                {
                    // Logs the error and clears the shared flag without rethrowing, so the call
                    // still returns normally.
                    LogManager.Instance.Print.Error(l_e);
                    _TaskResult = false;
                }
            }, BaseBLL.MaxCount);
        }
        #endregion
    }
}

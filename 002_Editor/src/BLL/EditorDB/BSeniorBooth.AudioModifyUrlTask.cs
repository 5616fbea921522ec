/*
 * Applies a URL template to a batch of senior booth rows picked by UUID, one row at a time, and
 * writes each changed row back to the database. AudioModifyURLTask holds the state a caller sets
 * up before calling AudioModifyURL: the command, template, connection, key, tree status, shared
 * result and counters. For each row read, the template's variables are filled from that row's plan
 * and group values, the URL edit is applied, the edited columns are validated, and the stored
 * error list is merged before the update. Progress and success counts go up per updated row, and
 * any exception stops the batch by clearing _TaskResult.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Pro.Common;
using Editor.Domain.SQL.Enum;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorBooth
    {
        /// <summary>
        /// 按UUID批量修改URL的任务
        /// </summary>
        private sealed class AudioModifyURLTask
        {
            /// <summary>
            /// Task command used for cancel checks, progress reports and the final abort message.
            /// </summary>
            public TaskCommand aComm;
            /// <summary>
            /// Source template; each call copies it and never writes to it directly.
            /// </summary>
            public MConditionTemplate aTemplate;
            public DBHelper _DBHelper;
            /// <summary>
            /// Its Key becomes the AID value substituted into the URL.
            /// </summary>
            public DBKey aKey;
            /// <summary>
            /// Gathers the GroupUUID of every updated row so their parent nodes can be marked as
            /// changed.
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Its SuccessCount goes up once per row actually written.
            /// </summary>
            public AdvEditResult _EditResult;
            /// <summary>
            /// Works as a go/stop flag: false makes the method return at once, and the catch block
            /// sets it to false on any exception.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Column list for the UPDATE statement and for the parameter values bound on each row;
            /// the same list is used for both.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Progress counter reported with _TaskTotalCount; it only goes up for rows that are
            /// written.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// Stamped as LastUpdateTime on every row updated by this task.
            /// </summary>
            public DateTime _UpdateTime;

            /// <summary>
            /// 修改指定UUID的数据的URL
            /// </summary>
            /// <param name="taskUuid"></param>
            internal void AudioModifyURL(List<long> taskUuid)
            {
                // Any exception below is logged and turns _TaskResult false, so later calls on
                // this task return without work; rows already written are not undone here.
                try
                {
                    // A failure from an earlier call ends this batch before any query runs.
                    if (!_TaskResult)
                    {
                        return;
                    }

                    // A cancel seen before reading reports the abort message through Complate and
                    // touches no rows.
                    if (aComm.IsCancel)
                    {
                        aComm.Complate(null, null, "任务处理已被中止", 0);
                        return;
                    }
                    // Each row's URL edits are written to this copy, which is reused for every row
                    // in the batch.
                    Editor.Domain.Common.MConditionTemplate _NewTemplate = new Domain.Common.MConditionTemplate();
                    _NewTemplate.Copy(aTemplate);

                    List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                    // Limits the select to rows whose UUID is in taskUuid; an empty list gives a
                    // condition with no matches.
                    SqlWhere _SqlItem = bl.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorBooth.UUID), taskUuid);
                    _SqlWhere.Add(_SqlItem);

                    //读取数据
                    SqlColumn[] _Columns = new SqlColumn[] { new SqlColumn() { TableName = Editor.Domain.EditorDB.JW_SeniorBooth.TableName, ColumnName = nameof(JW_SeniorBooth.UUID) },
                                                             new SqlColumn() { TableName = Editor.Domain.EditorDB.JW_SeniorBooth.TableName, ColumnName = nameof(JW_SeniorBooth.GroupID) } ,
                                                             new SqlColumn() { TableName = Editor.Domain.EditorDB.JW_SeniorBooth.TableName, ColumnName = nameof(JW_SeniorBooth.PlanID) },
                                                             new SqlColumn() { TableName = Editor.Domain.EditorDB.JW_SeniorBooth.TableName, ColumnName = nameof(JW_SeniorBooth.GroupUUID) } ,
                                                             new SqlColumn() { TableName = Editor.Domain.EditorDB.JW_SeniorBooth.TableName, ColumnName = nameof(JW_SeniorBooth.PlanUUID) },
                                                             new SqlColumn() { TableName = Editor.Domain.EditorDB.JW_SeniorBooth.TableName, ColumnName = nameof(JW_SeniorBooth.LocalStatus) }, };

                    // The select, update and default-tag commands are built once and reused for
                    // every row, with parameters set again on each pass; all are disposed when the
                    // loop ends.
                    using (DbCommand aCurrentCommand = bl.GetSelectUnionCommand(_DBHelper.Conn, _SqlWhere, null, null, Array.Empty<SqlColumn>()))
                    using (DbCommand aUpdateCommand = bl.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (DbCommand aDefaultTagCommand = bl.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader reader = bl.ExecuteReader(aCurrentCommand))
                    {
                        // A null reader means nothing is updated and no progress is reported.
                        if (reader != null)
                        {

                            // _TaskResult and cancel are checked again on each row, so a stop
                            // takes effect between rows and leaves earlier rows updated.
                            while (reader.Read())
                            {
                                if (!_TaskResult)
                                {
                                    return;
                                }

                                //如果任务是取消的
                                if (aComm.IsCancel)
                                {
                                    aComm.Complate(null, null, "任务处理已被中止", 0);
                                    return;
                                }

                                //取数据
                                Editor.Domain.EditorDB.MSeniorBooth _Model = new Editor.Domain.EditorDB.MSeniorBooth();
                                // Fills the model from the row's columns; PName and GName are read
                                // separately below.
                                ReaderToModel(reader, _Model);
                                object _temp = new object();

                                // A DBNull name leaves the model's default value in place.
                                _temp = reader["PName"];
                                if (_temp != DBNull.Value)
                                {
                                    _Model.PName = _temp.ToString();
                                }

                                _temp = reader["GName"];
                                if (_temp != DBNull.Value)
                                {
                                    _Model.GName = _temp.ToString();
                                }


                                //替换URL里面的变量
                                StringBuilder _URLString = new StringBuilder();
                                // The URL starts from the template's TargetURL and
                                // ApplyConditionEdit then rewrites its variables in the builder.
                                _URLString.Append(_NewTemplate.TargetURL.ToString());
                                ParameterValue _Value = new ParameterValue();
                                // 计划名称列 reads GName and 推广单元列 PName (UrlParameterEditor)
                                _Value.GName = _Model.PName;
                                _Value.PName = _Model.GName;
                                // AID comes from the task key, while GID and PID come from the
                                // current row, so each row gets its own URL.
                                _Value.AID = MyConvert.ToLong(aKey.Key);
                                _Value.GID = ((Editor.Domain.EditorDB.JW_SeniorBooth)_Model).GroupID;
                                _Value.PID = ((Editor.Domain.EditorDB.JW_SeniorBooth)_Model).PlanID;
                                UrlParameterEditing.UrlParameterEditor.ApplyConditionEdit(_NewTemplate, _Value, _URLString);
                                _NewTemplate.URLModel.URLString = _URLString.ToString();

                                // When URLEditFun returns false the row is skipped: progress is
                                // reported with an unchanged count and SuccessCount is not
                                // increased.
                                if (!URLEditFun(_Model, _NewTemplate))
                                {
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    continue;
                                }

                                //验证
                                List<Editor.Domain.Error.ValidResult> _Error = Editor.BLL.EditorDB.BSeniorBooth.ToValid(aKey, _Model, _NewTemplate.URLModel.Coloums, true);
                                List<Editor.Domain.Common.LocalStatusModel> _LocalStatus = null;
                                if (_Error != null && _Error.Count > 0)
                                {
                                    _LocalStatus = new List<Domain.Common.LocalStatusModel>();
                                    foreach (var item1 in _Error)
                                    {
                                        Domain.Common.LocalStatusModel _Tmp = new Domain.Common.LocalStatusModel();
                                        _Tmp.ColumnName = item1.ColumnName;
                                        _Tmp.ErrorCode = item1.ErrorCode;
                                        _LocalStatus.Add(_Tmp);
                                    }
                                }

                                // Stored errors for the edited columns are replaced and errors for
                                // other columns are kept; e.g. old [Title:1, Url:2] with edited
                                // columns [Url] and new error Url:5 gives [Title:1, Url:5].
                                List<Domain.Common.LocalStatusModel> _OldLocalStatus = Editor.Domain.Common.JsonHelper.Deserialize<List<Domain.Common.LocalStatusModel>>(((Editor.Domain.EditorDB.JW_SeniorBooth)_Model).LocalStatus);
                                if (_LocalStatus != null && _LocalStatus.Count > 0)
                                {
                                    //先删除，再插入
                                    if (_OldLocalStatus == null)
                                    {
                                        _OldLocalStatus = new List<Domain.Common.LocalStatusModel>();
                                    }
                                    else
                                    {
                                        // Removes old entries for the edited columns before the
                                        // new errors are added, so no column is listed twice.
                                        _OldLocalStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                    }
                                    _OldLocalStatus.AddRange(_LocalStatus);
                                }
                                else
                                {
                                    //表示之前验证失败已经修正，删除错误信息
                                    if (_OldLocalStatus != null)
                                    {
                                        // With no new errors, the same example leaves only
                                        // [Title:1], clearing the earlier Url error.
                                        _OldLocalStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                    }
                                }
                                // An empty or missing list is stored as an empty string instead of
                                // serialized JSON.
                                if (_OldLocalStatus == null || _OldLocalStatus.Count == 0)
                                {
                                    ((Editor.Domain.EditorDB.JW_SeniorBooth)_Model).LocalStatus = "";
                                }
                                else
                                {
                                    ((Editor.Domain.EditorDB.JW_SeniorBooth)_Model).LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(_OldLocalStatus);
                                }
                                // Only a Default tag becomes Update; any other tag is kept as it
                                // is.
                                if (((Editor.Domain.EditorDB.JW_SeniorBooth)_Model).Tag == ETagType.Default)
                                {
                                    ((Editor.Domain.EditorDB.JW_SeniorBooth)_Model).Tag = ETagType.Update;
                                }
                                ((Editor.Domain.EditorDB.JW_SeniorBooth)_Model).LastUpdateTime = _UpdateTime;
                                // The row is matched by @Uuid and the new values come from the
                                // model for each column in _UpdateColumns.
                                bl.SetParameter(aUpdateCommand, "@Uuid", ((Editor.Domain.EditorDB.JW_SeniorBooth)_Model).UUID);
                                bl.SetParameter(aUpdateCommand, (JW_SeniorBooth)_Model, _UpdateColumns.ToArray());
                                bl.ExecuteNonQuery(aUpdateCommand);

                                // When IgnoreTagCheck is 0 the default-tag command also runs for
                                // this UUID after the update.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    bl.SetParameter(aDefaultTagCommand, nameof(JW_SeniorBooth.UUID), ((Editor.Domain.EditorDB.JW_SeniorBooth)_Model).UUID);
                                    bl.ExecuteNonQuery(aDefaultTagCommand);
                                }

                                //记录状态
                                //添加父栏目
                                _TreeStatus.Add(EDataType.SeniorBooth, ((Editor.Domain.EditorDB.JW_SeniorBooth)_Model).GroupUUID);

                                //更新状态
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                // Reported after the counter goes up, so the reported value
                                // includes this row.
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged rather than thrown, so the caller learns of failure only
                    // through _TaskResult.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
    }
}

/*
 * Regenerates the target URL for a batch of senior article detail rows picked by UUID, without
 * touching GKEY. One select streams the rows. For each row, the caller's template is expanded with
 * the row's plan and group values and passed through URLEditFun. The row is then validated, and
 * the result is merged into its stored local error list before a prepared update command writes
 * the chosen columns back. The update and default-tag commands are built once and reused with
 * fresh parameters per row, while progress, cancellation and touched groups are reported through
 * the TaskCommand and a TreeEditStatusFactory.
 */
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
namespace Editor.BLL.EditorDB
{
    public partial class BSeniorArticleDetail
    {
        /// <summary>
        /// 检测子关键词并生成URL 不涉及GKEY
        /// </summary>
        /// <param name="taskUuid">文章ID</param>
        public AdvEditResult Check_CreateURLBySenior(DBHelper _DBHelper, DBKey aKey, TaskCommand aComm, MConditionTemplate aTemplate, List<Int64> taskUuid, List<string> _UpdateColumns = null)
        {
            // Collects the GroupUUID of each updated row; it is built from the same key used for
            // the rest of the edit.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            bool _TaskResult = true;//增加返回结果标志
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = taskUuid.Count;
            // An empty UUID list clears the flag, so the whole try block is skipped and an
            // AdvEditResult with no successes is returned.
            if (_TaskTotalCount <= 0)
            {
                _TaskResult = false;
            }
            // Without a caller list, these four columns are written. The same array drives both
            // the update command's column list and the parameters filled from the model, so the
            // two stay in step.
            if (_UpdateColumns == null)
            {
                _UpdateColumns = new List<string>(){
                        "TargetUrl"
                        ,"LocalStatus"
                        ,"Tag"
                        ,"LastUpdateTime"
                    };
            }
            // Taken once so every row updated in this call gets the same LastUpdateTime.
            DateTime _UpdateTime = DateTime.Now;
            if (_TaskResult)
            {
                //先轮询更新到文章表 ，在批量更新文章关联的类文章表，以提高效率
                //批量查询关联的文章  并更新数据表
                //1.查询列表
                //2.轮询更新
                try
                {
                    // Checked once before any database work; a cancelled command is completed with
                    // a user-stopped message and the empty result is returned.
                    if (aComm.IsCancel)
                    {
                        aComm.Complate(default(bool?), null, "用户终止操作！", 0);
                        return _EditResult;
                    }
                    MConditionTemplate _NewTemplate = new MConditionTemplate();
                    // Works on a copy because URLModel.URLString is overwritten for every row,
                    // which leaves the caller's template unchanged.
                    _NewTemplate.Copy(aTemplate);
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                    // Restricts the select to the given UUIDs. A UUID with no row is simply not
                    // read, so the progress count can end below the total.
                    SqlWhere _SqlWhere = BSeniorArticleDetail.iObject.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    _SqlWheres.Add(_SqlWhere);
                    // Columns copied into the model by ReaderToModel; PName and GName are read
                    // separately below.
                    SqlColumn[] selColumns = {
                            new SqlColumn(){ TableName=JW_SeniorArticleDetail.TableName, ColumnName="UUID"}
                            ,new SqlColumn(){ TableName=JW_SeniorArticleDetail.TableName, ColumnName="TargetUrl"}
                            ,new SqlColumn(){ TableName=JW_SeniorArticleDetail.TableName, ColumnName="LocalStatus"}
                            ,new SqlColumn(){ TableName=JW_SeniorArticleDetail.TableName, ColumnName="PlanID"}
                            ,new SqlColumn(){ TableName=JW_SeniorArticleDetail.TableName, ColumnName="GroupID"}
                            ,new SqlColumn(){ TableName=JW_SeniorArticleDetail.TableName, ColumnName="PlanUUID"}
                            ,new SqlColumn(){ TableName=JW_SeniorArticleDetail.TableName, ColumnName="GroupUUID"}
                        };

                    using (DbCommand comm = BSeniorArticleDetail.iObject.GetSelectUnionCommand(_DBHelper.Conn, _SqlWheres, null, null))
                    {
                        // Prepared once with the update column list and reused for each row by
                        // resetting its parameters.
                        using (DbCommand updateComm = BSeniorArticleDetail.iObject.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            // Also prepared once; it runs per row only when IgnoreTagCheck is 0.
                            using (DbCommand _defaultTagCommand = BSeniorArticleDetail.iObject.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = iObject.ExecuteReader(comm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                break;
                                            }
                                            // Checked per row: on cancel the loop stops, rows
                                            // already written stay written, and the result holds
                                            // the count reached so far.
                                            if (aComm.IsCancel)
                                            {
                                                aComm.Complate(default(bool?), null, "用户终止操作！", 0);
                                                break;
                                            }
                                            MSeniorArticleDetail key = new MSeniorArticleDetail();
                                            ReaderToModel(_Reader, key, selColumns);
                                            object _FNode = new object();
                                            // The plan and group names come from the union select
                                            // rather than from selColumns; a DBNull leaves the
                                            // model's name unset.
                                            _FNode = _Reader["PName"];
                                            if (_FNode != DBNull.Value)
                                                key.PName = _FNode.ToString();
                                            _FNode = _Reader["GName"];
                                            if (_FNode != DBNull.Value)
                                                key.GName = _FNode.ToString();
                                            //生成URL
                                            // 替换模板中默认变量
                                            StringBuilder tagStr = new StringBuilder();
                                            // Starts from the template's target URL.
                                            // ApplyConditionEdit then replaces the default
                                            // variables in this buffer with the row's group and
                                            // plan names and ids and the long value of aKey.Key.
                                            tagStr.Append(_NewTemplate.TargetURL.ToString());
                                            ParameterValue _para = new ParameterValue()
                                            {
                                                GName = key.GName,
                                                PName = key.PName,
                                                AID = MyConvert.ToLong(aKey.Key),
                                                GID = key.GroupID,
                                                PID = key.PlanID
                                            };
                                            UrlParameterEditing.UrlParameterEditor.ApplyConditionEdit(_NewTemplate, _para, tagStr);
                                            _NewTemplate.URLModel.URLString = tagStr.ToString();
                                            // If URLEditFun rejects the row, progress is reported
                                            // with the unchanged count. The row is then neither
                                            // validated nor updated, and it is not counted as a
                                            // success.
                                            if (!URLEditFun(key, _NewTemplate))
                                            {
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, default(object));
                                                continue;
                                            }
                                            else
                                            {
                                                // Validates only the columns the template's URL
                                                // model touches; each error is reduced to its column
                                                // name and code.
                                                List<ValidResult> errs = BSeniorArticleDetail.ToValid(aKey, key, _NewTemplate.URLModel.Coloums, true);
                                                List<LocalStatusModel> _UpdateErrs = null;
                                                if (errs != null && errs.Count > 0)
                                                {
                                                    _UpdateErrs = new List<LocalStatusModel>();
                                                    foreach (var en in errs)
                                                    {
                                                        LocalStatusModel _errItem = new LocalStatusModel();
                                                        _errItem.ColumnName = en.ColumnName;
                                                        _errItem.ErrorCode = en.ErrorCode;
                                                        _UpdateErrs.Add(_errItem);
                                                    }
                                                }
                                                //检测本地错误信息
                                                List<LocalStatusModel> lmo = JsonHelper.Deserialize<List<LocalStatusModel>>(key.LocalStatus);
                                                // Stored errors for the template's columns are
                                                // replaced by this validation's result, while errors
                                                // on other columns are kept. For example, stored
                                                // errors on TargetUrl and Title, with Coloums
                                                // holding TargetUrl and a clean validation, leave
                                                // just the Title error.
                                                if (_UpdateErrs != null && _UpdateErrs.Count > 0)
                                                {//需要追加错误信息
                                                    if (lmo == null)//原本没有错误
                                                        lmo = new List<LocalStatusModel>();
                                                    else
                                                    {//移除掉不需要的错误
                                                        lmo.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                    }

                                                    lmo.AddRange(_UpdateErrs);
                                                }
                                                else if (lmo != null)
                                                {//移除掉不需要的错误
                                                    lmo.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                }
                                                //序列化本地错误
                                                if (lmo == null || lmo.Count == 0)
                                                    key.LocalStatus = "";
                                                else
                                                {
                                                    // Only a non-empty list is stored as JSON; when no
                                                    // errors remain, LocalStatus is stored as an empty
                                                    // string rather than an empty array.
                                                    key.LocalStatus = JsonHelper.SerializeObject(lmo);
                                                }
                                                //替换URL状态
                                                if (key.Tag == ETagType.Default)
                                                {
                                                    // Only a Default tag is moved to Update; any other
                                                    // tag value is written back as it is.
                                                    key.Tag = ETagType.Update;
                                                }
                                                key.LastUpdateTime = _UpdateTime;
                                                // The UUID parameter selects the row and the column
                                                // parameters are filled from the model, both
                                                // replacing the values left from the previous row.
                                                iObject.SetParameter(updateComm, "UUID", (object)key.UUID);
                                                iObject.SetParameter(updateComm, key, _UpdateColumns.ToArray());
                                                iObject.ExecuteNonQuery(updateComm);
                                                // The default-tag command runs on the same UUID
                                                // after the update unless the IgnoreTagCheck setting
                                                // is nonzero.
                                                if (Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    iObject.SetParameter(_defaultTagCommand, "UUID", (object)key.UUID);//第二步执行判断文章是否存在关联折
                                                    iObject.ExecuteNonQuery(_defaultTagCommand);
                                                }

                                                // Records the row's group for tree edit status; the
                                                // group is added once per updated row, so a group
                                                // can be added several times.
                                                _TreeStatus.Add(EDataType.SeniorArticleDetail, key.GroupUUID);

                                                // Progress and the success count move only for rows
                                                // that reached the update.
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, default(object));

                                                MyTools.CountIncrement(ref _EditResult.SuccessCount);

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
                    // Any exception ends the batch: it is logged and the result so far is
                    // returned. Updates already executed are not undone in this method.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
            // Only SuccessCount is set on the result here, so an empty list, cancellation,
            // rejected rows and exceptions all show up as a lower count.
            return _EditResult;
        }

    }
}

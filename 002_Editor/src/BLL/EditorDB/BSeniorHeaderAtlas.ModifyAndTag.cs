/*
 * Applies a bulk edit to stored header-atlas rows chosen by UUID, then validates, tags and
 * timestamps each row and writes it back. Both methods split the UUID list into batches of at most
 * MaximumValue.Value ids, select each batch with one UUID containment condition, and walk the
 * reader row by row, reusing one update command and one default-tag command per batch. The image
 * method hands the settings straight to ImageEditFun; the URL method first builds a per-row URL on
 * a copy of the template and then calls URLEditFun. Each written row adds its group UUID to
 * _TreeStatus, advances progress on aComm and bumps _EditResult.SuccessCount, and the first
 * exception stops the whole run.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Threading;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHeaderAtlas
    {
        /// <summary>
        /// 标签并刷新修改
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        public void ImageMdifyAndTagOfTaskUuid(TaskCommand aComm, DBKey aKey, MConditionImgSetting aData)
        {
            // Set to false only in the catch block; the checks on it at the top of each batch and
            // each row stop further work once a batch has failed.
            bool _TaskResult = true;
            // Taken once, so every row written by this call gets the same LastUpdateTime however
            // long the batches take.
            DateTime _UpdateTime = DateTime.Now;

            // Only the flagged columns go into the update, and the same array both builds the
            // update command and fills its parameters per row, so a column left out here is not in
            // the update even though the row model is changed for it further down.
            List<string> _UpdateColumns = new List<string>();
            if (aData.LocalsStatus)
            {
                _UpdateColumns.Add(JW_SeniorHeaderAtlas.ColumnName.LocalStatus);
            }
            if (aData.Tag)
            {
                _UpdateColumns.Add(JW_SeniorHeaderAtlas.ColumnName.Tag);
            }
            if (aData.LastUpdateTime)
            {
                _UpdateColumns.Add(JW_SeniorHeaderAtlas.ColumnName.LastUpdateTime);
            }

            // Counts rows processed for progress, while the total is the number of requested ids.
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = aData.TaskUUidList.Count;
            // Ceiling division into batches: with 2500 ids and a batch size of 1000, 2500 / 1000
            // gives 2 and the remainder 500 adds one, so 3 batches; an empty list gives 0 batches
            // and the method does nothing.
            int _ResultCount = _TaskTotalCount / MaximumValue.Value;
            if ((_TaskTotalCount % MaximumValue.Value) > 0)
            {
                _ResultCount += 1;
            }
            for (int i = 0; i < _ResultCount; i++)
            {
                // The last batch is trimmed so GetRange never runs past the end of the list: for
                // the third batch above, offset 2000 plus 1000 exceeds 2500, so the count becomes
                // 500.
                int offsetIndex = i * MaximumValue.Value;
                int a_WhereInCount = MaximumValue.Value;
                if ((offsetIndex + a_WhereInCount) > _TaskTotalCount)
                {
                    a_WhereInCount = _TaskTotalCount - offsetIndex;
                }
                List<long> taskUuid = aData.TaskUUidList.GetRange(offsetIndex, a_WhereInCount);


                // One try per batch: an exception while selecting, editing or writing is logged,
                // marks the task failed and leaves the batch loop, so later batches are never read
                // and rows already written stay written, as no transaction is opened here.
                try
                {
                    if (!_TaskResult)
                    {
                        break;
                    }
                    if (aComm.IsCancel)
                    {
                        break;
                    }

                    List<SqlWhere> sqlWhere = new List<SqlWhere>();
                    // Selects only rows whose UUID is in this batch; an id with no matching row
                    // yields no reader row and so never advances the progress counter.
                    SqlWhere where_0 = _Dal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorHeaderAtlas.ColumnName.UUID, taskUuid);
                    sqlWhere.Add(where_0);
                    // The select, update and default-tag commands are created once per batch and
                    // reused for every row with only their parameters reset; the using blocks
                    // dispose them before the next batch starts.
                    using (var action_0 = _Dal.GetSelectCommand(_DBHelper.Conn, sqlWhere, null, null, null))
                    {
                        using (var action_1 = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand action_2 = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader reader = _Dal.ExecuteReader(action_0))
                                {
                                    // A null reader skips the batch without error or progress.
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                break;
                                            }
                                            // Breaking here leaves only the reader loop; the
                                            // IsCancel check at the start of the next batch then
                                            // ends the batch loop.
                                            if (aComm.IsCancel)
                                            {
                                                break;
                                            }

                                            MSeniorHeaderAtlas item = new MSeniorHeaderAtlas();
                                            // A null column list is passed here, unlike the URL
                                            // method, which passes an explicit column set.
                                            ReaderToModel(reader, item, null);
                                            // A row the edit function rejects still counts toward
                                            // progress, but it is not validated, written or
                                            // counted as a success.
                                            if (ImageEditFun(item, aData) == false)
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);

                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }

                                            #region 校验
                                            // Validates only the columns named in aData.Coloums;
                                            // each failure becomes a LocalStatusModel holding just
                                            // the column name and error code.
                                            List<ValidResult> ValidResult = ToValid(aKey, item, aData.Coloums, true);
                                            List<LocalStatusModel> alertStatusArray = null;
                                            if (ValidResult != null && ValidResult.Count > 0)
                                            {
                                                alertStatusArray = new List<LocalStatusModel>();
                                                foreach (var it in ValidResult)
                                                {
                                                    LocalStatusModel log = new LocalStatusModel();
                                                    log.ColumnName = it.ColumnName;
                                                    log.ErrorCode = it.ErrorCode;

                                                    alertStatusArray.Add(log);
                                                }
                                            }
                                            #endregion

                                            #region 校验结果
                                            // Merges the new results into the row's stored status:
                                            // entries for the validated columns are replaced, and
                                            // entries for other columns are kept. Example: stored
                                            // A:e1 and B:e2, validated column A, new failure A:e3
                                            // gives B:e2, A:e3; with no new failure it gives B:e2.
                                            List<LocalStatusModel> localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(item.LocalStatus);
                                            if (alertStatusArray != null && alertStatusArray.Count > 0)
                                            {
                                                if (localStatus == null)
                                                {
                                                    localStatus = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    // Old entries for the validated columns are dropped
                                                    // before the fresh failures are added, so a column
                                                    // never carries a stale error next to its new one.
                                                    localStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                localStatus.AddRange(alertStatusArray);
                                            }
                                            else
                                            {
                                                if (localStatus != null)
                                                {
                                                    // No failures this time clears any earlier errors on
                                                    // the validated columns while leaving other columns'
                                                    // errors.
                                                    localStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                            }
                                            // An empty or absent list is stored as an empty string
                                            // rather than as serialized empty JSON.
                                            if (localStatus == null || localStatus.Count == 0)
                                            {
                                                item.LocalStatus = "";
                                            }
                                            else
                                            {
                                                item.LocalStatus = JsonHelper.SerializeObject(localStatus);
                                            }
                                            #endregion

                                            // Only a row still at the default tag moves to Task;
                                            // any other tag is kept.
                                            if (item.Tag == ETagType.Default)
                                            {
                                                item.Tag = ETagType.Task;
                                            }
                                            item.LastUpdateTime = _UpdateTime;
                                            // The UUID is set on its own as the key parameter,
                                            // then the listed update columns are filled from the
                                            // item.
                                            _Dal.SetParameter(action_1, JW_SeniorHeaderAtlas.ColumnName.UUID, item.UUID);
                                            _Dal.SetParameter(action_1, item, _UpdateColumns.ToArray());
                                            _Dal.ExecuteNonQuery(action_1);
                                            // When IgnoreTagCheck is 0 the default-tag command
                                            // also runs for this UUID after the update; any other
                                            // value skips it.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                _Dal.SetParameter(action_2, JW_SeniorHeaderAtlas.ColumnName.UUID, item.UUID);
                                                _Dal.ExecuteNonQuery(action_2);
                                            }
                                            // Records the row's group UUID under the header-atlas
                                            // type in the shared _TreeStatus.
                                            _TreeStatus.Add(EDataType.HeaderAtlas, item.GroupUUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);

                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            // The success count rises only for rows that were
                                            // actually written, not for rejected ones.
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Logs the error through the factory's printer before marking the task failed.
                    FactoryMgr.GetFactoryMgr().Print.Error(e);
                    _TaskResult = false;
                    break;
                }

            }
        }

        /// <summary>
        /// 修改并刷新修改
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aTemplate"></param>
        public void UrlMdifyAndTagOfTaskUuid(TaskCommand aComm, DBKey aKey, MConditionTemplate aTemplate)
        {
            // Same failure flag, shared timestamp, column choice and batch arithmetic as the image
            // method, but driven by aTemplate.URLModel.
            bool _TaskResult = true;
            DateTime _UpdateTime = DateTime.Now;

            List<string> _UpdateColumns = new List<string>();
            if (aTemplate.URLModel.LocalsStatus)
            {
                _UpdateColumns.Add(JW_SeniorHeaderAtlas.ColumnName.LocalStatus);
            }
            if (aTemplate.URLModel.Tag)
            {
                _UpdateColumns.Add(JW_SeniorHeaderAtlas.ColumnName.Tag);
            }
            if (aTemplate.URLModel.LastUpdateTime)
            {
                _UpdateColumns.Add(JW_SeniorHeaderAtlas.ColumnName.LastUpdateTime);
            }

            int _TaskCurrentCount = 0;
            int _TaskTotalCount = aTemplate.URLModel.TaskUUidList.Count;
            int _ResultCount = _TaskTotalCount / MaximumValue.Value;
            if ((_TaskTotalCount % MaximumValue.Value) > 0)
            {
                _ResultCount += 1;
            }
            for (int i = 0; i < _ResultCount; i++)
            {
                int offsetIndex = i * MaximumValue.Value;
                int a_WhereInCount = MaximumValue.Value;
                if ((offsetIndex + a_WhereInCount) > _TaskTotalCount)
                {
                    a_WhereInCount = _TaskTotalCount - offsetIndex;
                }
                List<long> taskUuid = aTemplate.URLModel.TaskUUidList.GetRange(offsetIndex, a_WhereInCount);

                try
                {
                    if (!_TaskResult)
                    {
                        break;
                    }
                    // On cancellation this path also reports completion to aComm with the
                    // _DStateIErr_ error value before stopping.
                    if (aComm.IsCancel)
                    {
                        aComm.Complate(null, null, EditorErr._DStateIErr_.GetValue(), 0);
                        break;
                    }

                    #region 是否需要校验
                    // A fresh copy of the template is made for each batch, and each row below
                    // writes its own URL into the copy's URLModel.URLString before the edit runs.
                    var _NewTemplate = new MConditionTemplate();
                    _NewTemplate.Copy(aTemplate);
                    #endregion

                    List<SqlWhere> sqlWhere = new List<SqlWhere>();
                    SqlWhere where_0 = _Dal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorHeaderAtlas.ColumnName.UUID, taskUuid);
                    sqlWhere.Add(where_0);
                    // Column set handed to ReaderToModel for this select, naming the UUID, plan
                    // id, group id, task UUID and group UUID columns of the atlas table.
                    SqlColumn[] sqlColumns = new SqlColumn[]
                    {
                    #region 池/计划/分组/任务
                    new SqlColumn
                    {
                        TableName = JW_SeniorHeaderAtlas.TableName,
                        ColumnName = JW_SeniorHeaderAtlas.ColumnName.UUID
                    },
                    new SqlColumn
                    {
                        TableName = JW_SeniorHeaderAtlas.TableName,
                        ColumnName = JW_SeniorHeaderAtlas.ColumnName.PlanID
                    },
                    new SqlColumn
                    {
                        TableName = JW_SeniorHeaderAtlas.TableName,
                        ColumnName = JW_SeniorHeaderAtlas.ColumnName.GroupID
                    },
                    new SqlColumn
                    {
                        TableName = JW_SeniorHeaderAtlas.TableName,
                        ColumnName = JW_SeniorHeaderAtlas.ColumnName.TaskUUID
                    },
                    new SqlColumn
                    {
                        TableName = JW_SeniorHeaderAtlas.TableName,
                        ColumnName = JW_SeniorHeaderAtlas.ColumnName.GroupUUID
                    },
                    #endregion
                    };
                    // The result set of this select must also hold the plan and group name
                    // columns, since they are read from the reader by name below.
                    using (DbCommand action_0 = _Dal.GetSelectUnionComm(_DBHelper.Conn, sqlWhere, null, null))
                    {
                        using (var action_1 = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand action_2 = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader reader = _Dal.ExecuteReader(action_0))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                break;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                // Reports completion with the error value as at the
                                                // batch level; breaking leaves only the reader loop,
                                                // and the next batch's cancel check ends the batch
                                                // loop.
                                                aComm.Complate(null, null, EditorErr._DStateIErr_.GetValue(), 0);
                                                break;
                                            }

                                            MSeniorHeaderAtlas item = new MSeniorHeaderAtlas();
                                            // Maps the atlas columns listed in sqlColumns onto the
                                            // new row model.
                                            ReaderToModel(reader, item, sqlColumns);
                                            {
                                                {
                                                    var sum_0 = new object();
                                                    // A DBNull plan name leaves PName unset, so the URL
                                                    // parameters then carry whatever value the new model
                                                    // starts with.
                                                    sum_0 = reader[JW_Plan.ColumnName.Name];

                                                    if (sum_0 != DBNull.Value)
                                                    {
                                                        item.PName = sum_0.ToString();
                                                    }
                                                }
                                                {
                                                    var sum_0 = new object();
                                                    // Group name is read the same way and is skipped on
                                                    // DBNull.
                                                    sum_0 = reader[JW_Group.ColumnName.Name];

                                                    if (sum_0 != DBNull.Value)
                                                    {
                                                        item.GName = sum_0.ToString();
                                                    }
                                                }

                                                // The builder starts from the template's TargetURL;
                                                // ObtainUrl receives it with the row's group and
                                                // plan names and ids plus aKey.Key, and the finished
                                                // string is stored on the copy so URLEditFun sees
                                                // this row's URL.
                                                StringBuilder sb = new StringBuilder();
                                                sb.Append(_NewTemplate.TargetURL.ToString());
                                                var param = new ParameterValue
                                                {
                                                    GName = item.GName,
                                                    PName = item.PName,

                                                    AID = aKey.Key,
                                                    GID = item.GroupID.ToString(),
                                                    PID = item.PlanID.ToString(),
                                                };
                                                ImageTool.ObtainUrl(_NewTemplate, param, sb);
                                                _NewTemplate.URLModel.URLString = sb.ToString();
                                            }
                                            // Here a rejected row reports progress without
                                            // advancing _TaskCurrentCount, and it is not
                                            // validated, written or counted as a success.
                                            if (URLEditFun(item, _NewTemplate) == false)
                                            {
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }

                                            #region 校验
                                            // Validates the columns named in the copy's
                                            // URLModel.Coloums and turns each failure into a
                                            // column name and error code pair.
                                            List<ValidResult> ValidResult = ToValid(aKey, item, _NewTemplate.URLModel.Coloums, true);
                                            List<LocalStatusModel> alertStatusArray = null;
                                            if (ValidResult != null && ValidResult.Count > 0)
                                            {
                                                alertStatusArray = new List<LocalStatusModel>();
                                                foreach (var it in ValidResult)
                                                {
                                                    LocalStatusModel log = new LocalStatusModel();
                                                    log.ColumnName = it.ColumnName;
                                                    log.ErrorCode = it.ErrorCode;

                                                    alertStatusArray.Add(log);
                                                }
                                            }
                                            #endregion

                                            #region 校验结果
                                            // Same status merge as the image method: entries for
                                            // the validated columns are replaced by the new
                                            // failures or cleared when there are none, and other
                                            // columns' entries are kept.
                                            List<LocalStatusModel> localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(item.LocalStatus);
                                            if (alertStatusArray != null && alertStatusArray.Count > 0)
                                            {
                                                if (localStatus == null)
                                                {
                                                    localStatus = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    localStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                }
                                                localStatus.AddRange(alertStatusArray);
                                            }
                                            else
                                            {
                                                if (localStatus != null)
                                                {
                                                    localStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                }
                                            }
                                            // An empty result is stored as an empty string.
                                            if (localStatus == null || localStatus.Count == 0)
                                            {
                                                item.LocalStatus = "";
                                            }
                                            else
                                            {
                                                item.LocalStatus = JsonHelper.SerializeObject(localStatus);
                                            }
                                            #endregion

                                            // Only a default-tagged row moves to Task before the
                                            // update.
                                            if (item.Tag == ETagType.Default)
                                            {
                                                item.Tag = ETagType.Task;
                                            }
                                            item.LastUpdateTime = _UpdateTime;
                                            // UUID is the key parameter; the listed update columns
                                            // come from the item.
                                            _Dal.SetParameter(action_1, JW_SeniorHeaderAtlas.ColumnName.UUID, item.UUID);
                                            _Dal.SetParameter(action_1, item, _UpdateColumns.ToArray());
                                            _Dal.ExecuteNonQuery(action_1);
                                            // The default-tag command runs only when
                                            // IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                _Dal.SetParameter(action_2, JW_SeniorHeaderAtlas.ColumnName.UUID, item.UUID);
                                                _Dal.ExecuteNonQuery(action_2);
                                            }
                                            // Records the group UUID, advances progress and counts
                                            // the success only for rows that were written.
                                            _TreeStatus.Add(EDataType.HeaderAtlas, item.GroupUUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Logs the error, marks the task failed and leaves the batch loop, so no later
                    // batch is read.
                    FactoryMgr.GetFactoryMgr().Print.Error(e);
                    _TaskResult = false;
                    break;
                }

            }
        }
    }
}

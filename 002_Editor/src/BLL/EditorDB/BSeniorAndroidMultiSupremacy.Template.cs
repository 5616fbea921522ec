/*
 * Runs two template-driven jobs over the senior Android rows whose TaskUUID matches the command's
 * key. Each job runs on a Task.Run thread that is never awaited, so the caller returns before any
 * row is touched. Template_Update builds a URL for each row from a copy of the template and
 * applies it through URLEditFun. It then revalidates the template's columns, merges the results
 * into the row's LocalStatus JSON and writes the row back. Template_Add collects rows that are not
 * local and have no app-library relations, and hands them to BAndroidAppUpload in batches.
 * Template_Update shares class state with the rest of the partial class: _TaskResult, the task
 * counters, _UpdateColumns, _UpdateTime and _TreeStatus.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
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
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidMultiSupremacy
    {
        #region 修改

        private void Template_Update(TaskCommand aComm, MConditionTemplate aTemplate)
        {
            // GetWhereContain is given a collection, so the single task key is wrapped in a
            // one-element list.
            List<long> taskUuid = new List<long>() { aComm.Key.TaskUUID };

            #region
            // The task is discarded, so every exception must be caught inside it. Completion is
            // visible only through aComm and the shared counters.
            _ = Task.Run(() =>
            {
                try
                {
                    // _TaskResult is a shared failure flag. Once any job clears it, this job stops
                    // before reading.
                    if (!_TaskResult)
                    {
                        return;
                    }

                    if (aComm.IsCancel)
                    {
                        aComm.Complate(null, null, "任务取消", 0);
                        return;
                    }

                    // Each row's URL is written into this copy's URLModel. The same copy is reused
                    // for every row, so URLString always holds the value built for the latest row.
                    var _NewTemplate = new MConditionTemplate();
                    _NewTemplate.Copy(aTemplate);

                    var parameters = new List<SqlWhere>();
                    var parameter = BSeniorAndroidMultiSupremacy.mDal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorAndroidMultiSupremacy.COL_TaskUUID, taskUuid);
                    parameters.Add(parameter);

                    // These ten columns are passed to ReaderToModel for each row. PName and GName
                    // are read separately below.
                    SqlColumn[] sqlColumns = new SqlColumn[]
                    {
                    new SqlColumn()
                    {
                    TableName = JW_SeniorAndroidMultiSupremacy.TableName,
                    ColumnName = JW_SeniorAndroidMultiSupremacy.COL_TaskUUID,
                    },
                    new SqlColumn()
                    {
                    TableName = JW_SeniorAndroidMultiSupremacy.TableName,
                    ColumnName = JW_SeniorAndroidMultiSupremacy.COL_ResearchesID,
                    },
                    new SqlColumn()
                    {
                    TableName = JW_SeniorAndroidMultiSupremacy.TableName,
                    ColumnName = JW_SeniorAndroidMultiSupremacy.COL_GroupID,
                    },
                    new SqlColumn()
                    {
                    TableName = JW_SeniorAndroidMultiSupremacy.TableName,
                    ColumnName = JW_SeniorAndroidMultiSupremacy.COL_GroupName,
                    },
                    new SqlColumn()
                    {
                    TableName = JW_SeniorAndroidMultiSupremacy.TableName,
                    ColumnName = JW_SeniorAndroidMultiSupremacy.COL_UUID,
                    },
                    new SqlColumn()
                    {
                    TableName = JW_SeniorAndroidMultiSupremacy.TableName,
                    ColumnName = JW_SeniorAndroidMultiSupremacy.COL_PlanID,
                    },
                    new SqlColumn()
                    {
                    TableName = JW_SeniorAndroidMultiSupremacy.TableName,
                    ColumnName = JW_SeniorAndroidMultiSupremacy.COL_AppName,
                    },
                    new SqlColumn()
                    {
                    TableName = JW_SeniorAndroidMultiSupremacy.TableName,
                    ColumnName = JW_SeniorAndroidMultiSupremacy.COL_LocalStatus,
                    },
                    new SqlColumn()
                    {
                    TableName = JW_SeniorAndroidMultiSupremacy.TableName,
                    ColumnName = JW_SeniorAndroidMultiSupremacy.COL_Tag,
                    },
                    new SqlColumn()
                    {
                    TableName = JW_SeniorAndroidMultiSupremacy.TableName,
                    ColumnName = JW_SeniorAndroidMultiSupremacy.COL_GroupUUID,
                    },
                    };

                    // The select, update and default-tag commands are created once and reused for
                    // every row with new parameter values. The using blocks dispose them even when
                    // a return leaves the loop early.
                    using (var mSelectComm = BSeniorAndroidMultiSupremacy.mDal.GetSelectUnionComm(_DBHelper.Conn, parameters, null, null))
                    {
                        using (var mUpdateComm = BSeniorAndroidMultiSupremacy.mDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (var mDefaultTagComm = BSeniorAndroidMultiSupremacy.mDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                // If ExecuteReader returns null, nothing is written and no counter
                                // moves.
                                using (DbDataReader _Reader = BSeniorAndroidMultiSupremacy.mDal.ExecuteReader(mSelectComm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            // The flag and cancellation are checked again for
                                            // every row, so a stop takes effect mid-scan. Rows
                                            // already written stay written.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }

                                            if (aComm.IsCancel)
                                            {
                                                aComm.Complate(null, null, "任务取消", 0);
                                                return;
                                            }

                                            var mItem = new MSeniorAndroidMultiSupremacy();

                                            //从当前游标中获取数据到Model
                                            BSeniorAndroidMultiSupremacy.ReaderToModel(_Reader, mItem, sqlColumns);

                                            // The column names come from nameof, so they are the
                                            // literal member names. A DBNull value leaves PName or
                                            // GName at the model's default.
                                            object objValue = new object();

                                            objValue = _Reader[nameof(MSeniorAndroidMultiSupremacy.COL_PName)];
                                            if (objValue != DBNull.Value)
                                            {
                                                mItem.PName = objValue.ToString();
                                            }

                                            objValue = _Reader[nameof(MSeniorAndroidMultiSupremacy.COL_GName)];
                                            if (objValue != DBNull.Value)
                                            {
                                                mItem.GName = objValue.ToString();
                                            }

                                            // The URL starts as the template's TargetURL text.
                                            // GetParameterValue then appends to it, using the
                                            // row's names, its group and plan ids, and aKey.Key.
                                            StringBuilder newBuilder = new StringBuilder();

                                            newBuilder.Append(_NewTemplate.TargetURL.ToString());

                                            ParameterValue parameterValue = new ParameterValue()
                                            {
                                                GName = mItem.GName,
                                                PName = mItem.PName,
                                                AID = aKey.Key,
                                                GID = mItem.GroupID.ToString(),
                                                PID = mItem.PlanID.ToString()
                                            };

                                            DataValueSwitch.GetParameterValue(_NewTemplate, parameterValue, newBuilder);
                                            _NewTemplate.URLModel.URLString = newBuilder.ToString();

                                            //修改数据
                                            if (URLEditFun(mItem, _NewTemplate) == false)
                                            {
                                                // When URLEditFun returns false, the row is not
                                                // written. Progress is reported, but neither
                                                // _TaskCurrentCount nor SuccessCount is advanced.
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }

                                            //执行本地修改
                                            List<ValidResult> mValidResults = ToValid(aKey, mItem, _NewTemplate.URLModel.Coloums, true);
                                            // ToValid checks only the template's columns. Each
                                            // failure becomes a LocalStatusModel holding its
                                            // column name and error code, and mNewLocals stays
                                            // null when there are no failures.
                                            List<LocalStatusModel> mNewLocals = null;
                                            if (mValidResults != null && mValidResults.Count > 0)
                                            {
                                                mNewLocals = new List<LocalStatusModel>();
                                                foreach (ValidResult item in mValidResults)
                                                {
                                                    LocalStatusModel newLocal = new LocalStatusModel();
                                                    newLocal.ColumnName = item.ColumnName;
                                                    newLocal.ErrorCode = item.ErrorCode;
                                                    mNewLocals.Add(newLocal);
                                                }
                                            }

                                            // Old entries for the template's columns are always
                                            // replaced, while entries for other columns are kept.
                                            // Example: old [A:e1, B:e2], template columns [A] and
                                            // new errors [A:e3] give [B:e2, A:e3]. With no new
                                            // errors the same input gives [B:e2].
                                            List<LocalStatusModel> oldLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(mItem.LocalStatus);
                                            if (mNewLocals != null && mNewLocals.Count > 0)
                                            {
                                                if (oldLocalStatus == null)
                                                {
                                                    oldLocalStatus = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    oldLocalStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                }
                                                oldLocalStatus.AddRange(mNewLocals);
                                            }
                                            else
                                            {
                                                if (oldLocalStatus != null)
                                                {
                                                    oldLocalStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                }
                                            }

                                            // An empty or missing status list is stored as an
                                            // empty string, not as an empty JSON array.
                                            if (oldLocalStatus == null || oldLocalStatus.Count == 0)
                                            {
                                                mItem.LocalStatus = "";
                                            }
                                            else
                                            {
                                                mItem.LocalStatus = JsonHelper.SerializeObject(oldLocalStatus);
                                            }

                                            // Only rows tagged TAG move to Update; every other tag
                                            // is kept as read.
                                            if (mItem.Tag == ETagType.TAG)
                                            {
                                                mItem.Tag = ETagType.Update;
                                            }

                                            mItem.LastUpdateTime = _UpdateTime;

                                            // The row's UUID is bound to the parameter named by
                                            // COL_TaskUUID. The row's values for _UpdateColumns
                                            // are then bound before the single-row update runs.
                                            BSeniorAndroidMultiSupremacy.mDal.SetParameter(mUpdateComm, JW_SeniorAndroidMultiSupremacy.COL_TaskUUID, mItem.UUID);
                                            BSeniorAndroidMultiSupremacy.mDal.SetParameter(mUpdateComm, mItem, _UpdateColumns.ToArray());
                                            BSeniorAndroidMultiSupremacy.mDal.ExecuteNonQuery(mUpdateComm);

                                            //设置为未打标
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                // The default-tag command runs only when
                                                // IgnoreTagCheck is 0. It reuses the same parameter
                                                // binding by UUID.
                                                BSeniorAndroidMultiSupremacy.mDal.SetParameter(mDefaultTagComm, JW_SeniorAndroidMultiSupremacy.COL_TaskUUID, mItem.UUID);
                                                BSeniorAndroidMultiSupremacy.mDal.ExecuteNonQuery(mDefaultTagComm);
                                            }

                                            //增加状态
                                            _TreeStatus.Add(EDataType.Senior_AndroidApp, mItem.GroupUUID);

                                            // The counters are shared fields passed by ref. The
                                            // current count is raised before reporting, so the
                                            // reported value includes this row.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }

                                    } //if (_Reader != null)
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Clearing _TaskResult makes any running job that checks the flag stop at its
                    // next check. aComm is not completed here.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });
            #endregion
        }

        #endregion

        #region 新增

        /// <summary>
        /// 按模板新增的任务执行
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="mResult"></param>
        public void Template_Add(TaskCommand aComm,
            List<EditAppModel> mResult)
        {
            // The task key is wrapped the same way as in Template_Update, so GetWhereContain
            // receives a one-element list.
            List<long> taskUuid = new List<long>() { aComm.Key.TaskUUID };

            #region
            _ = Task.Run(() =>
            {
                try
                {
                    // A command that is already complete is skipped as well as a cancelled one.
                    if (aComm.IsCancel || aComm.IsComplate)
                    {
                        return;
                    }

                    var parameters = new List<SqlWhere>();
                    // The where clause is built through DalFactory.EditorDB rather than mDal.
                    var parameter = DalFactory.EditorDB.SeniorAndroidMultiSupremacy.GetWhereContain
                        (ESqlConnectionSign.And, JW_SeniorAndroidMultiSupremacy.COL_TaskUUID, taskUuid);
                    parameters.Add(parameter);

                    // _MaxCount is never changed in this method, so ReportValue always receives 0
                    // as its second value here.
                    Int32 _CurrentCount = 0, _MaxCount = 0;

                    List<MSeniorAndroidMultiSupremacy> _DataList = new List<MSeniorAndroidMultiSupremacy>();

                    // GetDataReaderUnion hands the open reader to this callback. A return inside
                    // the callback ends only the read loop, not the surrounding task.
                    GetDataReaderUnion(aComm.Key, parameters, null, null, (_Reader) =>
                    {
                        while (_Reader.Read())
                        {
                            if (aComm.IsCancel || aComm.IsComplate)
                            {
                                return;
                            };

                            // ReaderToModel is called without a column list here, unlike in
                            // Template_Update.
                            var mItem = new MSeniorAndroidMultiSupremacy();

                            //从当前游标中获取数据到Model
                            BSeniorAndroidMultiSupremacy.ReaderToModel(_Reader, mItem);
                            // Every row read is counted, including rows the filters below skip.
                            Interlocked.Increment(ref _CurrentCount);
                            aComm.ReportValue(_CurrentCount, _MaxCount);
                            // A row is queued only if it is not tagged LOCAL and its
                            // AppLibRelations is null, empty or exactly "[]".
                            if (mItem.Tag != ETagType.LOCAL)
                            {
                                if (string.IsNullOrEmpty(mItem.AppLibRelations)
                                    || mItem.AppLibRelations.Equals("[]"))
                                {

                                    _DataList.Add(mItem);

                                    // Batches are flushed on an exact count match. With
                                    // TemplateAddCount at 100 and 250 qualifying rows, uploads
                                    // happen at 100 and 200, and the last 50 go after the reader
                                    // closes. A setting of 0 or less never matches, so all rows go
                                    // in one final call.
                                    if (_DataList.Count == OnlineConfig.Upload.TemplateAddCount)
                                    {
                                        // The upload gets its own copy of the batch, and
                                        // collection restarts in a fresh list.
                                        List<MSeniorAndroidMultiSupremacy> newList = new List<MSeniorAndroidMultiSupremacy>();
                                        newList.AddRange(_DataList);
                                        BAndroidAppUpload _BAndroidAppUpload = new BAndroidAppUpload();
                                        _BAndroidAppUpload.Upload_SeniorAndroidMultiSupremacy_AddFun(aComm, newList, mResult);
                                        _DataList = new List<MSeniorAndroidMultiSupremacy>();
                                    }
                                }
                            }
                        }
                    });

                    // The leftover partial batch is uploaded after reading. This check also runs
                    // when a cancel has ended the callback early.
                    if (_DataList != null && _DataList.Count > 0)
                    {
                        // The leftover batch is passed to a new BAndroidAppUpload instance, along
                        // with the same command and result list as the in-loop batches.
                        BAndroidAppUpload _BAndroidAppUpload = new BAndroidAppUpload();
                        _BAndroidAppUpload.Upload_SeniorAndroidMultiSupremacy_AddFun(aComm, _DataList, mResult);
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only logged here, and _TaskResult is left unchanged.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                }
            });
            #endregion
        }

        #endregion

    }
}

/*
 * Applies one edit template to every selected senior-panorama record and writes the changed
 * columns back to the database. The first overload opens a connection and passes it to the second.
 * The second adds extra update columns according to the template's flags. It then lets
 * TaskFilter_V2 hand it batches of record UUIDs. For each record it rebuilds the URL from the
 * template, merges the validation errors into the record's LocalStatus, marks the Tag and runs the
 * update. A shared _TaskResult flag carries a failure from any batch out to a single exception at
 * the end.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Editor.BLL.Factory;
using Editor.DalSQLite;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using log4net;
using Pro.Common;
using Editor.Domain.CommEnum;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorPanorama
    {
        #region 更新高级全景

        //更新高级全景
        public static bool UpdateSeniorPanorama(TaskCommand aComm, DBKey aKey, MConditionTemplate aTemplate, List<string> aUpdateColumns)
        {
            // The connection lives only for this call and is disposed once the overload that takes
            // a connection has finished.
            using (DbConnection conn = BFun.NewBasic())
            {
                // Everything else happens in the overload below, so callers that already hold a
                // connection can share it.
                return UpdateSeniorPanorama(aComm, aKey, aTemplate, aUpdateColumns, conn);
            }
        }

        /// <summary>
        /// 更新高级全景
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aTemplate"></param>
        /// <param name="aUpdateColumns"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static bool UpdateSeniorPanorama(TaskCommand aComm, DBKey aKey, MConditionTemplate aTemplate, List<string> aUpdateColumns, DbConnection conn)
        {
            // Collects the success count, which goes up by one for each row written.
            AdvEditResult _EditResult = new AdvEditResult();
            // Taken once, so every row updated in this run gets the same LastUpdateTime.
            DateTime _UpdateTime = DateTime.Now;
            // Only the catch block below sets this to false. Once it is false, later batches
            // return straight away and the method throws after filtering.
            bool _TaskResult = true;
            // This is the same list object as aUpdateColumns, so the columns added below also
            // appear in the caller's list.
            List<string> _UpdateColumns = aUpdateColumns;
            // Gives the denominator for progress reports. If it is zero or less, no command is
            // built, nothing is updated, and the method returns true.
            int _TaskTotalCount = BSeniorPanorama.GetCount();
            int _TaskCurrentCount = 0;
            if (_TaskTotalCount > 0)
            {
                using (DBHelper _DBHelper = new DBHelper(conn))
                {
                    using (TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(conn))
                    {
                        #region 相关修改项

                        // Each enabled template flag adds its column to the update list. Most also
                        // refresh the matching global catalog. The duration flag adds its column
                        // without a refresh.
                        if (aTemplate.MZoomMax)
                        {
                            _UpdateColumns.Add(JW_SeniorPanorama.Attribute_Zoom);
                            GlobalParameteRefreshFactory.Refresh(EGlobalCatalog.Zoom);
                        }
                        if (aTemplate.ISAvaliable)
                        {
                            _UpdateColumns.Add(JW_SeniorPanorama.Attribute_InvalidFlag);
                            GlobalParameteRefreshFactory.Refresh(EGlobalCatalog.AvaliableType);
                        }
                        if (aTemplate.MSwitchTime)
                        {
                            _UpdateColumns.Add(JW_SeniorPanorama.Attribute_Duration);
                        }
                        if (aTemplate.MMapType)
                        {
                            _UpdateColumns.Add(JW_SeniorPanorama.Attribute_MapType);
                            GlobalParameteRefreshFactory.Refresh(EGlobalCatalog.MapType);
                        }
                        if (aTemplate.MReferCoord)
                        {
                            _UpdateColumns.Add(JW_SeniorPanorama.Attribute_ReferCoord);
                            GlobalParameteRefreshFactory.Refresh(EGlobalCatalog.CoordSystem);
                        }

                        #endregion

                        // Calls back once per batch of UUIDs, with the batch size taken from
                        // ConstrainConfig.TaskIUT_GridCount. Every batch shares the helper, the
                        // tree-status factory, the counters and _TaskResult.
                        BSeniorPanorama.TaskFilter_V2(
                            aComm,
                            ConstrainConfig.TaskIUT_GridCount,
                            aTemplate.Filter,
                            (taskUuid) =>
                            {
                                try
                                {
                                    // Skips all further work after an earlier batch has failed.
                                    if (!_TaskResult) { return; }

                                    // On cancellation the command is completed with the localized
                                    // cancel message. Every later batch sees IsCancel again and
                                    // does the same.
                                    if (aComm.IsCancel) { aComm.Complate(null, null, MultiLang.Get("TaskFunCancelled"), 0); return; }

                                    // A copy is made per batch so that overwriting
                                    // URLModel.URLString for each row does not change the caller's
                                    // template.
                                    MConditionTemplate _NewTemplate = new MConditionTemplate();
                                    _NewTemplate.Copy(aTemplate);

                                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                                    // Selects the rows whose UUID matches the current batch.
                                    SqlWhere _BOVWhere = IBasicFactory.GetWhereContain(ESqlConnectionSign.OR, JW_SeniorPanorama.Attribute_UUID, taskUuid);
                                    _Wheres.Add(_BOVWhere);

                                    // Only these columns are mapped by ReaderToModel. PName and
                                    // GName are read by hand further down.
                                    SqlColumn[] _SelectColumns = new SqlColumn[]
                                    {
                                        new SqlColumn(){TableName=JW_SeniorPanorama.TableName,ColumnName=JW_SeniorPanorama.Attribute_UUID},
                                        new SqlColumn(){TableName=JW_SeniorPanorama.TableName,ColumnName=JW_SeniorPanorama.Attribute_GroupUUID},
                                        new SqlColumn(){TableName=JW_SeniorPanorama.TableName,ColumnName=JW_SeniorPanorama.Attribute_GroupID},
                                        new SqlColumn(){TableName=JW_SeniorPanorama.TableName,ColumnName=JW_SeniorPanorama.Attribute_CreationTime},
                                        new SqlColumn(){TableName=JW_SeniorPanorama.TableName,ColumnName=JW_SeniorPanorama.Attribute_LastUpdateTime}
                                    };

                                    using (DbCommand _FilterComm = IBasicFactory.GetSelectUnionCommand(
                                        _DBHelper.Conn,
                                        _Wheres,
                                        null,
                                        null))
                                    {
                                        // Built once per batch with the final update column list
                                        // and reused for every row. Only its parameter values
                                        // change from row to row.
                                        using (DbCommand _UpdateComm = IBasicFactory.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                                        {
                                            using (DbCommand _DefaultTag = IBasicFactory.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                            {
                                                // If the reader is null, the batch ends without any
                                                // update.
                                                using (DbDataReader _Reader = IBasicFactory.ExecuteReader(_FilterComm))
                                                {
                                                    if (_Reader != null)
                                                    {
                                                        while (_Reader.Read())
                                                        {
                                                            // The same failure and cancellation checks repeat
                                                            // for each row. A return here leaves the whole batch
                                                            // callback, not just the loop.
                                                            if (!_TaskResult) { return; }
                                                            if (aComm.IsCancel) { aComm.Complate(null, null, MultiLang.Get("TaskFunCancelled"), 0); return; }

                                                            MSeniorPanorama _Data = new MSeniorPanorama();
                                                            BSeniorPanorama.ReaderToModel(_Reader, _Data, _SelectColumns);
                                                            object _KeyObj = new object();
                                                            // When the value is DBNull, PName keeps the model's
                                                            // default. GName below works the same way.
                                                            _KeyObj = _Reader[JW_SeniorPanorama.Attribute_PName];
                                                            if (_KeyObj != DBNull.Value)
                                                            {
                                                                _Data.PName = _KeyObj.ToString();
                                                            }
                                                            _KeyObj = _Reader[JW_SeniorPanorama.Attribute_GName];
                                                            if (_KeyObj != DBNull.Value)
                                                            {
                                                                _Data.GName = _KeyObj.ToString();
                                                            }
                                                            // The URL starts from the template's TargetURL.
                                                            // ReplaceParameter then fills in the record's names,
                                                            // the key from aKey and the group and plan IDs.
                                                            StringBuilder _NewURL = new StringBuilder();
                                                            _NewURL.Append(_NewTemplate.TargetURL.ToString());
                                                            ParameterValue value = new ParameterValue()
                                                            {
                                                                GName = _Data.GName,
                                                                PName = _Data.PName,
                                                                AID = aKey.Key,
                                                                GID = _Data.GroupID.ToString(),
                                                                PID = _Data.PlanID.ToString()
                                                            };
                                                            CheckNewUrl.ReplaceParameter(_NewTemplate, value, _NewURL);
                                                            // The row-specific URL is stored in the batch's
                                                            // template copy before URLEditFun reads it.
                                                            _NewTemplate.URLModel.URLString = _NewURL.ToString();
                                                            // When URLEditFun returns false, the row is skipped
                                                            // without being written. Progress is still reported,
                                                            // but with the count not advanced.
                                                            if (!URLEditFun(_Data, _NewTemplate))
                                                            {
                                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                                continue;
                                                            }
                                                            // Validation covers only the columns listed in
                                                            // URLModel.Coloums. Each result's column name and
                                                            // error code are copied into a LocalStatusModel.
                                                            List<ValidResult> _Valid = BSeniorPanorama.ToValid(aKey, _Data, _NewTemplate.URLModel.Coloums, true);
                                                            List<LocalStatusModel> _ValidAuth = null;
                                                            if (_Valid != null && _Valid.Count > 0)
                                                            {
                                                                _ValidAuth = new List<LocalStatusModel>();
                                                                foreach (var item in _Valid)
                                                                {
                                                                    LocalStatusModel _auth = new LocalStatusModel();
                                                                    _auth.ColumnName = item.ColumnName;
                                                                    _auth.ErrorCode = item.ErrorCode;
                                                                    _ValidAuth.Add(_auth);
                                                                }
                                                            }
                                                            // LocalStatus holds a JSON list of per-column
                                                            // errors. The code below handles null from
                                                            // Deserialize as "no existing errors".
                                                            var _DataValidAuth = JsonHelper.Deserialize<List<LocalStatusModel>>(_Data.LocalStatus);

                                                            // Old entries for the validated columns are replaced
                                                            // by the new ones. Entries for other columns are
                                                            // kept. For example, existing [{A,1},{B,2}] with
                                                            // Coloums containing A and new errors [{A,5}] gives
                                                            // [{B,2},{A,5}].
                                                            if (_ValidAuth != null && _ValidAuth.Count > 0)
                                                            {
                                                                if (_DataValidAuth == null)
                                                                {
                                                                    _DataValidAuth = new List<LocalStatusModel>();
                                                                }
                                                                else
                                                                {
                                                                    _DataValidAuth.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                                }
                                                                _DataValidAuth.AddRange(_ValidAuth);
                                                            }
                                                            else
                                                            {
                                                                // With no new errors, the validated columns' old
                                                                // entries are simply dropped. Using the example
                                                                // above, [{A,1},{B,2}] becomes [{B,2}].
                                                                if (_DataValidAuth != null)
                                                                {
                                                                    _DataValidAuth.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                                }
                                                            }
                                                            // An empty or missing list is stored as an empty
                                                            // string rather than as "[]".
                                                            if (_DataValidAuth == null || _DataValidAuth.Count == 0)
                                                            {
                                                                _Data.LocalStatus = "";
                                                            }
                                                            else
                                                            {
                                                                _Data.LocalStatus = JsonHelper.SerializeObject(_DataValidAuth);
                                                            }
                                                            // Only a Default tag becomes Update. Any other tag
                                                            // is kept as it is.
                                                            if (_Data.Tag == ETagType.Default)
                                                            {
                                                                _Data.Tag = ETagType.Update;
                                                            }
                                                            _Data.LastUpdateTime = _UpdateTime;

                                                            // The UUID identifies the row. The remaining
                                                            // parameters come from the model values of the
                                                            // columns in _UpdateColumns.
                                                            IBasicFactory.SetParameter(_UpdateComm, JW_SeniorPanorama.Attribute_UUID, _Data.UUID);
                                                            IBasicFactory.SetParameter(_UpdateComm, _Data, _UpdateColumns.ToArray());
                                                            IBasicFactory.ExecuteNonQuery(_UpdateComm);

                                                            #region 不检查TAG
                                                            // This runs GetDefaultTagCommand for the row's UUID
                                                            // after the update, unless
                                                            // EditorConfig.IgnoreTagCheck is nonzero.
                                                            if (EditorConfig.IgnoreTagCheck == 0)
                                                            {
                                                                IBasicFactory.SetParameter(_DefaultTag, JW_SeniorPanorama.Attribute_UUID, _Data.UUID);
                                                                IBasicFactory.ExecuteNonQuery(_DefaultTag);
                                                            }
                                                            #endregion
                                                            //节点状态刷新
                                                            _TreeStatus.Add(EDataType.SeniorPanorama, _Data.GroupUUID);
                                                            // The current count goes up only after a row has
                                                            // been written. That value is the one reported as
                                                            // progress.
                                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any exception in a batch is logged and recorded in
                                    // _TaskResult. The remaining rows of that batch are abandoned,
                                    // and later batches return immediately.
                                    LogContext.GetLogger().Print.Error(ex);
                                    _TaskResult = false;
                                }
                            });

                        if (_TaskResult == false)
                        {
                            // A failure in any batch turns into one exception with the localized
                            // update-failure message. It is thrown after all batches have been
                            // offered.
                            throw new Exception(MultiLang.Get("AdvUpdateFail"));
                        }
                    }
                }
            }
            // _TaskResult is false only when the exception above has already been thrown, so a
            // normal return is always true.
            return _TaskResult;
        }

        #endregion
    }
}

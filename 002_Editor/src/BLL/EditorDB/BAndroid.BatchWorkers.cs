using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Pro.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Editor.BLL.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BAndroid
    {
        #region 批处理

        #region 继承操作

        /// <summary>
        /// Copies the rows whose keys are in taskUuid from the source database into the target
        /// database, re-parenting each copy under _ParentGroup. It does nothing if an earlier step
        /// already failed or the user cancelled.
        /// </summary>
        private void AndroidCopyFun(List<long> taskUuid)
        {
            try
            {
                // _TaskResult is shared across batch steps. Once any step sets it to false, every
                // later call returns here without touching the database.
                if (!_TaskResult)
                {
                    return;
                }
                if (aComm.IsCancel)
                {
                    return;
                }
                // The same key filter is used for every step, so only the rows chosen for this
                // task are read.
                List<SqlWhere> where = new List<SqlWhere>();
                SqlWhere w = Dal.GetWhereContain(ESqlConnectionSign.And, NameKeyUUID, taskUuid);
                where.Add(w);
                // The select runs on the source connection and the insert on the target
                // connection, so the two may be different databases.
                using (var cmdSelect = Dal.GetSelectCommand(_SourceDBHelper.Conn, where, null, null))
                {
                    using (var cmdInsert = Dal.GetInsertCommand(_TargetDBHelper.Conn))
                    {
                        using (var reader = Dal.ExecuteReader(cmdSelect))
                        {
                            if (reader != null)
                            {
                                // The one insert command is reused for every row, and only its
                                // parameters change between rows.
                                while (reader.Read())
                                {
                                    // Both flags are checked again for each row, so cancelling
                                    // stops mid-batch. Rows already inserted stay in the target.
                                    if (!_TaskResult)
                                    {
                                        return;
                                    }
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }
                                    MAndroid model = new MAndroid();
                                    ReaderToModel(reader, model);
                                    // Group and plan IDs are overwritten before SetAddDefault and
                                    // SetParameter, so the insert always carries the new parent,
                                    // never the source row's parent.
                                    model.GroupID = _ParentGroup.ID;
                                    model.GroupUUID = _ParentGroup.UUID;
                                    model.PlanID = _ParentGroup.PlanID;
                                    model.PlanUUID = _ParentGroup.PlanUUID;
                                    // This runs after re-parenting and before the parameters are
                                    // bound, so anything it sets is part of the inserted row.
                                    SetAddDefaultBase(aKey, model);
                                    Dal.SetParameter(cmdInsert, model);
                                    Dal.ExecuteNonQuery(cmdInsert);
                                    // The new row is registered with the grid under its new group,
                                    // so the grid can show it without reloading.
                                    _GridAgent.Add(EDataType.Android, model.GroupUUID, model.UUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and marks the whole task failed, which stops the later
                // steps. Rows inserted before the failure are kept.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }

        #endregion

        #region 替换(相对路径转绝对路径)

        /// <summary>
        /// Applies URLEditFun to each selected row on the same connection, then re-validates the
        /// row and saves it with updated error status, tag and time.
        /// </summary>
        private void AndroidURLEditFun(List<long> taskUuid)
        {
            try
            {
                if (!_TaskResult)
                {
                    return;
                }
                if (aComm.IsCancel)
                {
                    return;
                }
                List<SqlWhere> where = new List<SqlWhere>();
                SqlWhere w = Dal.GetWhereContain(ESqlConnectionSign.And, NameKeyUUID, taskUuid);
                where.Add(w);
                // Select, update and default-tag commands all share _DBHelper.Conn. The reader
                // stays open while the updates run on that connection.
                using (var cmdSelect = Dal.GetSelectCommand(_DBHelper.Conn, where, null, null))
                {
                    // The update writes only _UpdateColumns. Any field changed outside that set is
                    // not saved.
                    using (var cmdUpdate = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    {
                        using (var cmdDefaultTag = Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (var reader = Dal.ExecuteReader(cmdSelect))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // The per-row checks let a cancel or an earlier failure
                                        // stop the loop. Rows already updated are not rolled back.
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MAndroid model = new MAndroid();
                                        ReaderToModel(reader, model);
                                        // Only rows with no AppLibRelations value, or one equal to
                                        // NameValueNo, are edited. Other rows are passed over
                                        // without an update and without a progress report.
                                        if (string.IsNullOrEmpty(model.AppLibRelations) || model.AppLibRelations.Equals(NameValueNo))
                                        {
                                            bool _result = URLEditFun(model, aData);
                                            // A false result means the row was not changed. It
                                            // still counts toward progress, but it is not saved,
                                            // validated or counted as a success.
                                            if (!_result)
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }
                                            // Validation covers only the columns in aData.Coloums,
                                            // so errors on other columns are not re-checked here.
                                            List<ValidResult> _ValidResult = ToValid(aKey, model, aData.Coloums, true);
                                            List<LocalStatusModel> _LocalStatusList = null;//只有当要加入到状态列中的才会放到此列表
                                            List<LocalStatusModel> _LocalList = null;//合并后完整的状态
                                            // One status entry is built per validation error. This
                                            // list stays null when validation finds nothing.
                                            if (_ValidResult != null && _ValidResult.Count > 0)
                                            {
                                                _LocalStatusList = new List<LocalStatusModel>();
                                                foreach (ValidResult v in _ValidResult)
                                                {
                                                    LocalStatusModel lo = new LocalStatusModel();
                                                    lo.ColumnName = v.ColumnName;
                                                    lo.ErrorCode = v.ErrorCode;
                                                    _LocalStatusList.Add(lo);
                                                }
                                            }
                                            // LocalStatus holds a JSON list of per-column errors.
                                            // It can deserialize to null, for example when the
                                            // stored value is empty.
                                            _LocalList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                            // Merge rule: old entries for the edited columns are
                                            // always removed, and the fresh errors for those
                                            // columns are added. Entries for other columns are
                                            // kept. For example, with [A:1, B:2] stored and column
                                            // B edited giving B:5, the result is [A:1, B:5].
                                            if (_LocalStatusList != null && _LocalStatusList.Count > 0)
                                            {
                                                if (_LocalList == null)
                                                {
                                                    _LocalList = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    _LocalList.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                _LocalList.AddRange(_LocalStatusList);
                                            }
                                            else
                                            {
                                                // With no new errors, the edited columns lose their
                                                // old error entries, so a fixed value clears its
                                                // error.
                                                if (_LocalList != null)
                                                {
                                                    _LocalList.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                            }
                                            // An empty result is saved as an empty string, not as
                                            // "[]".
                                            if (_LocalList == null || _LocalList.Count == 0)
                                            {
                                                model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                model.LocalStatus = JsonHelper.SerializeObject(_LocalList);
                                            }
                                            // Only an untouched row (H0_Nil) becomes H2_Mod. Any
                                            // other tag, such as that of a newly added row, is
                                            // left as it is.
                                            if (model.Tag == ETagType.Default)
                                            {
                                                model.Tag = ETagType.Update;
                                            }
                                            model.LastUpdateTime = _UpdateTime;
                                            // The key is bound separately from the column values,
                                            // because it selects which row the update changes.
                                            Dal.SetParameter(cmdUpdate, NameKeyUUID, model.UUID);
                                            Dal.SetParameter(cmdUpdate, model, _UpdateColumns.ToArray());
                                            Dal.ExecuteNonQuery(cmdUpdate);
                                            // When IgnoreTagCheck is 0, the default-tag command
                                            // runs after the update for this row, so it sees the
                                            // values just written.
                                            if (EditorConfig.IgnoreTagCheck == 0)//不忽略
                                            {
                                                Dal.SetParameter(cmdDefaultTag, NameKeyUUID, model.UUID);
                                                Dal.ExecuteNonQuery(cmdDefaultTag);
                                            }
                                            // The row's group is marked so that the tree can
                                            // refresh its status display.
                                            _TreeStatus.Add(EDataType.Android, model.GroupUUID);

                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            // SuccessCount counts only rows that were actually
                                            // changed and saved.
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
                // Any exception is logged and fails the task. Updates made before it remain in the
                // database.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }

        #endregion

        #region 替换(绝对路径转相对路径)

        /// <summary>
        /// Same flow as AndroidURLEditFun, except that the edit itself is done by ImageEditFun. The
        /// two must keep the same status-merge and tag rules.
        /// </summary>
        private void AndroidImageEditFun(List<long> taskUuid)
        {
            try
            {
                if (!_TaskResult)
                {
                    return;
                }
                if (aComm.IsCancel)
                {
                    return;
                }
                List<SqlWhere> where = new List<SqlWhere>();
                SqlWhere w = Dal.GetWhereContain(ESqlConnectionSign.And, NameKeyUUID, taskUuid);
                where.Add(w);
                using (var cmdSelect = Dal.GetSelectCommand(_DBHelper.Conn, where, null, null))
                {
                    using (var cmdUpdate = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    {
                        using (var cmdDefaultTag = Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (var reader = Dal.ExecuteReader(cmdSelect))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MAndroid model = new MAndroid();
                                        ReaderToModel(reader, model);
                                        // The same AppLibRelations filter applies: rows outside it
                                        // are left unchanged and are not reported in progress.
                                        if (string.IsNullOrEmpty(model.AppLibRelations) || model.AppLibRelations.Equals(NameValueNo))
                                        {
                                            bool _result = ImageEditFun(model, aData);
                                            // A row that ImageEditFun did not change is counted
                                            // for progress but is not saved.
                                            if (!_result)
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }
                                            List<ValidResult> _ValidResult = ToValid(aKey, model, aData.Coloums, true);
                                            List<LocalStatusModel> _LocalStatusList = null;//只有当要加入到状态列中的才会放到此列表
                                            List<LocalStatusModel> _LocalList = null;//合并后完整的状态
                                            if (_ValidResult != null && _ValidResult.Count > 0)
                                            {
                                                _LocalStatusList = new List<LocalStatusModel>();
                                                foreach (ValidResult v in _ValidResult)
                                                {
                                                    LocalStatusModel lo = new LocalStatusModel();
                                                    lo.ColumnName = v.ColumnName;
                                                    lo.ErrorCode = v.ErrorCode;
                                                    _LocalStatusList.Add(lo);
                                                }
                                            }
                                            // Stored errors for the columns in aData.Coloums are
                                            // replaced by this run's results, and the rest are
                                            // kept.
                                            _LocalList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                            if (_LocalStatusList != null && _LocalStatusList.Count > 0)
                                            {
                                                if (_LocalList == null)
                                                {
                                                    _LocalList = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    _LocalList.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                _LocalList.AddRange(_LocalStatusList);
                                            }
                                            else
                                            {
                                                if (_LocalList != null)
                                                {
                                                    _LocalList.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                            }
                                            // An empty merged list is stored as an empty string.
                                            if (_LocalList == null || _LocalList.Count == 0)
                                            {
                                                model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                model.LocalStatus = JsonHelper.SerializeObject(_LocalList);
                                            }
                                            // Only a row still tagged H0_Nil is moved to H2_Mod.
                                            if (model.Tag == ETagType.Default)
                                            {
                                                model.Tag = ETagType.Update;
                                            }
                                            model.LastUpdateTime = _UpdateTime;
                                            Dal.SetParameter(cmdUpdate, NameKeyUUID, model.UUID);
                                            Dal.SetParameter(cmdUpdate, model, _UpdateColumns.ToArray());
                                            Dal.ExecuteNonQuery(cmdUpdate);
                                            // The default-tag command runs per row, and only when
                                            // tag checking is not ignored.
                                            if (EditorConfig.IgnoreTagCheck == 0)//不忽略
                                            {
                                                Dal.SetParameter(cmdDefaultTag, NameKeyUUID, model.UUID);
                                                Dal.ExecuteNonQuery(cmdDefaultTag);
                                            }
                                            _TreeStatus.Add(EDataType.Android, model.GroupUUID);

                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            // This is reached only after the row was written, so
                                            // SuccessCount matches the number of saved rows.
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
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }

        #endregion

#if BANDROID_WORDREPLACE // another product's Android columns (AppPackageId, AndroidName, OSType, OSTypeVersion, VersionInfo, VersionNo, InstallURL, ThumbnailList, AdMaterialList) that JW_Android does not hold; nothing calls it
        #region 文字替换

        /// <summary>
        /// Replaces text with _Regex in the single column named by aData.Coloum, then saves changed
        /// rows the same way the path edits do.
        /// </summary>
        private void AndroidWordReplaceFun(List<long> taskUuid)
        {
            try
            {
                if (!_TaskResult)
                {
                    return;
                }
                if (aComm.IsCancel)
                {
                    return;
                }
                List<SqlWhere> where = new List<SqlWhere>();
                SqlWhere w = Dal.GetWhereContain(ESqlConnectionSign.And, NameKeyUUID, taskUuid);
                where.Add(w);
                using (var cmdSelect = Dal.GetSelectCommand(_DBHelper.Conn, where, null, null))
                {
                    using (var cmdUpdate = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    {
                        using (var cmdDefaultTag = Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (var reader = Dal.ExecuteReader(cmdSelect))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MAndroid model = new MAndroid();
                                        ReaderToModel(reader, model);
                                        if (string.IsNullOrEmpty(model.AppLibRelations) || model.AppLibRelations.Equals(NameValueNo))
                                        {
                                            bool _result = false;
                                            // The column name must match one of these cases
                                            // exactly. Any other name leaves _result false, so
                                            // every row is only counted for progress.
                                            switch (aData.Coloum)
                                            {
                                                case "AppPackageId":
                                                    // IsMatch comes first so that rows without a match
                                                    // are neither rewritten nor saved. Replace alone
                                                    // would give back the same text, and the row would
                                                    // still be marked modified.
                                                    if (_Regex.IsMatch(model.AppPackageId))
                                                    {
                                                        _result = true;
                                                        // aData.DefaultCount is the Regex.Replace count: at
                                                        // most that many matches are replaced. A negative
                                                        // count replaces all of them.
                                                        model.AppPackageId = _Regex.Replace(model.AppPackageId, aData.ReplaceTo, aData.DefaultCount);
                                                    }
                                                    break;
                                                case "AndroidName":
                                                    if (_Regex.IsMatch(model.AndroidName))
                                                    {
                                                        _result = true;
                                                        model.AndroidName = _Regex.Replace(model.AndroidName, aData.ReplaceTo, aData.DefaultCount);
                                                    }
                                                    break;
                                                case "OSType":
                                                    if (_Regex.IsMatch(model.OSType))
                                                    {
                                                        _result = true;
                                                        model.OSType = _Regex.Replace(model.OSType, aData.ReplaceTo, aData.DefaultCount);
                                                    }
                                                    break;
                                                case "OSTypeVersion":
                                                    if (_Regex.IsMatch(model.OSTypeVersion))
                                                    {
                                                        _result = true;
                                                        model.OSTypeVersion = _Regex.Replace(model.OSTypeVersion, aData.ReplaceTo, aData.DefaultCount);
                                                    }
                                                    break;
                                                case "VersionInfo":
                                                    if (_Regex.IsMatch(model.VersionInfo))
                                                    {
                                                        _result = true;
                                                        model.VersionInfo = _Regex.Replace(model.VersionInfo, aData.ReplaceTo, aData.DefaultCount);
                                                    }
                                                    break;
                                                case "VersionNo":
                                                    if (_Regex.IsMatch(model.VersionNo))
                                                    {
                                                        _result = true;
                                                        model.VersionNo = _Regex.Replace(model.VersionNo, aData.ReplaceTo, aData.DefaultCount);
                                                    }
                                                    break;
                                                case "InstallURL":
                                                    if (_Regex.IsMatch(model.InstallURL))
                                                    {
                                                        _result = true;
                                                        model.InstallURL = _Regex.Replace(model.InstallURL, aData.ReplaceTo, aData.DefaultCount);
                                                    }
                                                    break;
                                                case "ThumbnailList":
                                                    if (_Regex.IsMatch(model.ThumbnailList))
                                                    {
                                                        _result = true;
                                                        model.ThumbnailList = _Regex.Replace(model.ThumbnailList, aData.ReplaceTo, aData.DefaultCount);
                                                    }
                                                    break;
                                                case "AdMaterialList":
                                                    if (_Regex.IsMatch(model.AdMaterialList))
                                                    {
                                                        _result = true;
                                                        model.AdMaterialList = _Regex.Replace(model.AdMaterialList, aData.ReplaceTo, aData.DefaultCount);
                                                    }
                                                    break;
                                            }
                                            // No match in the chosen column means no write, no
                                            // validation and no success count for this row.
                                            if (!_result)
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }

                                            // Validation uses the aData.Coloums list, not the
                                            // single aData.Coloum used in the switch above.
                                            List<ValidResult> _ValidResult = ToValid(aKey, model, aData.Coloums, true);
                                            List<LocalStatusModel> _LocalStatusList = null;//只有当要加入到状态列中的才会放到此列表
                                            List<LocalStatusModel> _LocalList = null;//合并后完整的状态
                                            if (_ValidResult != null && _ValidResult.Count > 0)
                                            {
                                                _LocalStatusList = new List<LocalStatusModel>();
                                                foreach (ValidResult v in _ValidResult)
                                                {
                                                    LocalStatusModel lo = new LocalStatusModel();
                                                    lo.ColumnName = v.ColumnName;
                                                    lo.ErrorCode = v.ErrorCode;
                                                    _LocalStatusList.Add(lo);
                                                }
                                            }
                                            // Error entries for the validated columns are
                                            // replaced, and entries for other columns are kept.
                                            _LocalList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                            if (_LocalStatusList != null && _LocalStatusList.Count > 0)
                                            {
                                                if (_LocalList == null)
                                                {
                                                    _LocalList = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    _LocalList.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                _LocalList.AddRange(_LocalStatusList);
                                            }
                                            else
                                            {
                                                if (_LocalList != null)
                                                {
                                                    _LocalList.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                            }
                                            // Stored as an empty string when no errors remain.
                                            if (_LocalList == null || _LocalList.Count == 0)
                                            {
                                                model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                model.LocalStatus = JsonHelper.SerializeObject(_LocalList);
                                            }
                                            // Only unmodified rows are re-tagged as H2_Mod.
                                            if (model.Tag == ETagType.Default)
                                            {
                                                model.Tag = ETagType.Update;
                                            }
                                            model.LastUpdateTime = _UpdateTime;
                                            Dal.SetParameter(cmdUpdate, NameKeyUUID, model.UUID);
                                            Dal.SetParameter(cmdUpdate, model, _UpdateColumns.ToArray());
                                            Dal.ExecuteNonQuery(cmdUpdate);
                                            // The default-tag step follows the update and is
                                            // skipped when tag checking is ignored.
                                            if (EditorConfig.IgnoreTagCheck == 0)//不忽略
                                            {
                                                Dal.SetParameter(cmdDefaultTag, NameKeyUUID, model.UUID);
                                                Dal.ExecuteNonQuery(cmdDefaultTag);
                                            }
                                            _TreeStatus.Add(EDataType.Android, model.GroupUUID);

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
            }
            catch (Exception ex)
            {
                // A failure ends this step, is logged and marks the whole task failed. Rows saved
                // earlier stay saved.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }

        #endregion
#endif

        #endregion

    }
}

using System;
using System.Collections.Generic;
using System.Data.Common;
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

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorPanorama
    {
        #region 复制 + 拷贝保留本地库UUID

        /// <summary>
        /// 保留UUID复制
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="_ParentGroup"></param>
        /// <param name="aData"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_ParentDic"></param>
        /// <param name="_DBHelper"></param>
        public static void Copy(TaskCommand aComm, DBKey aKey, MGroup _ParentGroup, Dictionary<long, List<long>> aData, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, Dictionary<long, long> _ParentDic, DBHelper _DBHelper)
        {
            // Copies the records listed in aData into _ParentGroup, one group at a time. Each copy
            // is registered with the grid and the tree status, and the target group is recorded in
            // _ParentDic. A cancel or a failure ends the run without throwing, and rows already
            // copied are not undone here.
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            bool _TaskResult = true;

            #region 提前获取总数据(获取数据过滤条件，总数据和任务量)

            // A null or empty aData leaves the total at zero, so the loop below never enumerates
            // it. Each list must be non-null, because counting runs outside the try block and a
            // null list throws to the caller.
            if (aData != null && aData.Count > 0)
            {
                foreach (var item in aData)
                {
                    _TaskTotalCount += item.Value.Count;
                }
            }

            #endregion

            #region 遍历复制

            {
                if (aComm.IsCancel)
                {
                    return;
                }
                if (_TaskTotalCount > 0)
                {
                    foreach (KeyValuePair<long, List<long>> item in aData)
                    {
                        try
                        {
                            List<long> taskUuid = item.Value;

                            #region 组装sql

                            var sqlWhere = new List<SqlWhere>();
                            var sqlwhereUUID = iDao.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorPanorama.UUID), taskUuid);
                            sqlWhere.Add(sqlwhereUUID);

                            #endregion

                            using (DbCommand Query = iDao.GetSelectCommand(_DBHelper.Conn, sqlWhere, null, null, _SelectColumns))
                            {
                                using (DbDataReader reader = iDao.ExecuteReader(Query))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // Checked per row only. After a failed group, the next
                                            // group's query still runs and the copy stops at its
                                            // first row. Groups already copied stay copied.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            //取消操作
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            var m = new MSeniorPanorama();
                                            // Only _SelectColumns are read. The copy command below
                                            // takes nothing from m but its UUID, together with the
                                            // target plan and group.
                                            ReaderToModel(reader, m, _SelectColumns);

                                            // The copy gets a new UUID from aKey, and this is the
                                            // UUID registered with the grid below.
                                            long newUUID = GuidFactory.GetGuid(aKey);
                                            var commandCopy = iDao.GetCopyCommand(_DBHelper.Conn, m.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID
                                , _ParentGroup.UUID, _ParentGroup.ID, newUUID);
                                            iDao.ExecuteNonQuery(commandCopy);
                                            _GridAgent.Add(EDataType.SeniorPanorama, _ParentGroup.UUID, newUUID);
                                            _TreeStatus.Add(EDataType.SeniorPanorama, _ParentGroup.UUID);
                                            // Indexer assignment, so recording the same group many
                                            // times does not throw. Key and value are both the
                                            // target group UUID.
                                            _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            // Progress counts rows actually read, so a requested
                                            // UUID that is no longer in the table leaves the count
                                            // below the total.
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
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
                }
            }

            #endregion
        }

        #endregion

#if PANORAMA_IMAGES_BORDERS // CopyToOtherPlan, UpdateByURLEdit, UpdateByImageEdit: Images/Borders columns the panorama table lacks, SQLCommon, ISeniorPanorama.TableName, URLEditModel/ImageEditModel.SqlWhere, ImageEditModel.Value and a one-argument GetDefaultTagCommand, which no part holds; nothing calls them
        #region 导入 + 复制到其他网络库

        /// <summary>
        /// 导入复制到其他网络库
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="_SourceDBHelper"></param>
        /// <param name="_TargetDBHelper"></param>
        /// <param name="aKey"></param>
        /// <param name="_ParentGroup"></param>
        /// <param name="aData"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_ValidColumns"></param>
        /// <param name="_Para"></param>
        public static void CopyToOtherPlan(TaskCommand aComm, DBHelper _SourceDBHelper, DBHelper _TargetDBHelper, DBKey aKey, MGroup _ParentGroup,
            Dictionary<long, List<long>> aData, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, List<string> _ValidColumns, string _Para)
        {
            // Reads records from the source database and inserts them into the target one under
            // _ParentGroup. Images and Borders errors are re-checked on the way. An exception in a
            // group is logged and ends the run.
            var _TaskCurrentCount = 0;
            var _TaskTotalCount = 0;
            var _TaskResult = true;

            #region 提前获取总数据(获取数据过滤条件，总数据和任务量)

            if (aData != null && aData.Count > 0)
            {
                foreach (var item in aData)
                {
                    _TaskTotalCount += item.Value.Count;
                }
            }

            #endregion

            #region 遍历复制

            {
                if (aComm.IsCancel)
                {
                    return;
                }
                if (_TaskTotalCount > 0)
                {
                    foreach (var item in aData)
                    {
                        try
                        {
                            // Checked before each group's query, so after a failure no further
                            // group is read.
                            if (!_TaskResult)
                            {
                                return;
                            }
                            if (aComm.IsCancel)
                            {
                                return;
                            }

                            List<long> taskUuid = item.Value;

                            #region 组装sql

                            var sqlWhere = new List<SqlWhere>();
                            var sqlwhereUUID = iDao.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorPanorama.UUID), taskUuid);
                            sqlWhere.Add(sqlwhereUUID);

                            #endregion

                            using (var Query = iDao.GetSelectCommand(_SourceDBHelper.Conn, sqlWhere))
                            {
                                using (var commandInsert = iDao.GetInsertCommand(_TargetDBHelper.Conn))
                                {
                                    using (DbDataReader reader = iDao.ExecuteReader(Query))
                                    {
                                        if (reader != null)
                                        {
                                            while (reader.Read())
                                            {
                                                if (!_TaskResult)
                                                {
                                                    return;
                                                }
                                                //取消操作
                                                if (aComm.IsCancel)
                                                {
                                                    return;
                                                }

                                                var m = new MSeniorPanorama();
                                                ReaderToModel(reader, m, null);

                                                // The record is moved under the target group and
                                                // plan before SetAddDefault and validation run on
                                                // it.
                                                m.GroupID = _ParentGroup.ID;
                                                m.GroupUUID = _ParentGroup.UUID;
                                                m.PlanID = _ParentGroup.PlanID;
                                                m.PlanUUID = _ParentGroup.PlanUUID;

                                                var localStatus = m.LocalStatus;
                                                SetAddDefault(aKey, m);

                                                var cols = new List<string>() { nameof(MSeniorPanorama.Images), nameof(MSeniorPanorama.Borders) };
                                                var validLocals = ToValid(aKey, m, cols, true);

                                                var addLocals = new List<LocalStatusModel>();
                                                if (validLocals != null && validLocals.Count > 0)
                                                {
                                                    foreach (var validLocal in validLocals)
                                                    {
                                                        var local = new LocalStatusModel();
                                                        local.ColumnName = validLocal.ColumnName;
                                                        local.ErrorCode = validLocal.ErrorCode;
                                                        addLocals.Add(local);
                                                    }
                                                }
                                                // A null result from Deserialize is handled on both
                                                // branches below.
                                                var localStatusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(m.LocalStatus);
                                                //该判断会已更新的覆盖，数据图片边框都将要报错，之前本地存的是图片错误，覆盖成图片和边框都错误，不满足已有错误不覆盖，没有的错误添加上去
                                                if (addLocals != null && addLocals.Count > 0)
                                                {
                                                    if (localStatusModels == null)
                                                    {
                                                        localStatusModels = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        // Only the Images and Borders errors are replaced.
                                                        // Errors stored for any other column stay. Example:
                                                        // stored {Images: A, X: B} with validation now
                                                        // reporting {Borders: C} gives {X: B, Borders: C}.
                                                        localStatusModels.RemoveAll(e => cols.Contains(e.ColumnName));
                                                    }
                                                    localStatusModels.AddRange(addLocals);
                                                }
                                                //这个本地状态码不满足修改后的本地状态码
                                                else if (localStatusModels != null)
                                                {
                                                    // With no new errors for Images or Borders, their
                                                    // old entries are dropped, so a record that now
                                                    // passes loses only those two entries.
                                                    localStatusModels.RemoveAll(e => cols.Contains(e.ColumnName));
                                                }
                                                // An empty error list is stored as an empty string,
                                                // never as an empty JSON array, so "no errors" has
                                                // one stored form whichever branch ran.
                                                if (localStatusModels == null || localStatusModels.Count == 0)
                                                {
                                                    localStatus = "";
                                                }
                                                else
                                                {
                                                    localStatus = JsonHelper.SerializeObject(localStatusModels);
                                                }
                                                m.LocalStatus = localStatus;

                                                // Runs once LocalStatus is final and before
                                                // parameters are bound, so whatever it sets on m
                                                // goes into the insert.
                                                UpdateTrackPara(aKey, m, _ValidColumns, _Para);

                                                // One insert command per group, rebound for each
                                                // row.
                                                iDao.SetParameter(commandInsert, m);
                                                iDao.ExecuteNonQuery(commandInsert);
                                                // m.UUID is read after SetAddDefault, so the grid
                                                // gets the same UUID that was inserted.
                                                _GridAgent.Add(EDataType.SeniorPanorama, m.GroupUUID, m.UUID);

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
                            // The error is not rethrown. The check on _TaskResult at the start of
                            // the next group ends the run.
                            App.Logging.LogContext.GetLogger().Print.Error(ex);
                            _TaskResult = false;
                        }
                    }
                }
            }
            #endregion
        }
        #endregion

        #region URL子列批量修改

        /// <summary>
        ///  URL子列批量修改
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="aData"></param>
        public static AdvEditResult UpdateByURLEdit(TaskCommand aComm, DBHelper _DBHelper, DBKey aKey,TreeEditStatusFactory _TreeStatus, URLEditModel aData)
        {
            // Applies a URL sub-column edit to every record matching aData.SqlWhere. It
            // re-validates the edited columns, marks changed records for upload and returns how
            // many were written.
            var _EditResult = new AdvEditResult();
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            bool _TaskResult = true;

            #region 提前获取总数据(获取数据过滤条件，总数据和任务量)

            Dictionary<long, List<long>> _DicUUIDsGroup;
            // Returns the matching UUIDs split into groups, plus their total for progress. A total
            // of zero returns an empty result.
            SQLCommon.GetUUIDs(_DBHelper, iDao.TableName, aData.SqlWhere, null, out _DicUUIDsGroup, out _TaskTotalCount);

            #endregion

            #region 遍历修改

            {
                if (aComm.IsCancel)
                {
                    return _EditResult;
                }
                if (_TaskTotalCount > 0)
                {
                    // Taken once per run, so every record changed in this batch gets the same
                    // LastUpdateTime.
                    DateTime _UpdateTime = DateTime.Now;
                    List<string> _UpdateColumns = new List<string>();
                    foreach (string item in aData.Coloums)
                    {
                        _UpdateColumns.Add(item);
                    }
                    _UpdateColumns.Add(nameof(MSeniorPanorama.LocalStatus));
                    // Tag joins the update list only when tag checking is on. The same flag gates
                    // the default-tag command below, so both stay in step.
                    if (EditorConfig.IgnoreTagCheck == 0)
                    {
                        _UpdateColumns.Add(nameof(MSeniorPanorama.Tag));
                    }
                    _UpdateColumns.Add(nameof(MSeniorPanorama.LastUpdateTime));
                    foreach (KeyValuePair<long, List<long>> item in _DicUUIDsGroup)
                    {
                        try
                        {
                            if (!_TaskResult)
                            {
                                return _EditResult;
                            }
                            if (aComm.IsCancel)
                            {
                                return _EditResult;
                            }

                            List<long> taskUuid = item.Value;

                            #region 组装sql

                            var sqlWhere = new List<SqlWhere>();
                            var sqlwhereUUID = iDao.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorPanorama.UUID), taskUuid);
                            sqlWhere.Add(sqlwhereUUID);

                            #endregion

                            using (DbCommand Query = iDao.GetSelectCommand(_DBHelper.Conn, sqlWhere))
                            {
                                // Built once per group and rebound for each row. The reader stays
                                // open on the same connection while these commands run.
                                using (DbCommand Command = iDao.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                                {
                                    using (var UpdateTagCommand = iDao.GetDefaultTagCommand(_DBHelper.Conn))
                                    {
                                        using (DbDataReader reader = iDao.ExecuteReader(Query))
                                        {
                                            if (reader != null)
                                            {
                                                while (reader.Read())
                                                {
                                                    if (!_TaskResult)
                                                    {
                                                        return _EditResult;
                                                    }
                                                    if (aComm.IsCancel)
                                                    {
                                                        return _EditResult;
                                                    }

                                                    var m = new MSeniorPanorama();
                                                    ReaderToModel(reader, m, null);

                                                    // A record that URLEditFun declines is neither
                                                    // written nor marked in the tree. It still advances
                                                    // progress so the count can reach the total, but it
                                                    // does not count toward SuccessCount.
                                                    if (!URLEditFun(m, aData))
                                                    {
                                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                        continue;
                                                    }

                                                    // Validation is limited to the edited columns, the
                                                    // same columns whose old errors are removed below.
                                                    var validLocals = ToValid(aKey, m, aData.Coloums, true);
                                                    List<LocalStatusModel> addLocals = null;
                                                    if (validLocals != null && validLocals.Count > 0)
                                                    {
                                                        addLocals = new List<LocalStatusModel>();
                                                        foreach (var validLocal in validLocals)
                                                        {
                                                            var local = new LocalStatusModel();
                                                            local.ColumnName = validLocal.ColumnName;
                                                            local.ErrorCode = validLocal.ErrorCode;
                                                            addLocals.Add(local);
                                                        }
                                                    }
                                                    var localStatusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(m.LocalStatus);
                                                    //该判断会已更新的覆盖，数据图片边框都将要报错，之前本地存的是图片错误，覆盖成图片和边框都错误，不满足已有错误不覆盖，没有的错误添加上去
                                                    if (addLocals != null && addLocals.Count > 0)
                                                    {
                                                        if (localStatusModels == null)
                                                        {
                                                            localStatusModels = new List<LocalStatusModel>();
                                                        }
                                                        else
                                                        {
                                                            // Same merge as in CopyToOtherPlan, but keyed on the
                                                            // edited columns. Only errors for aData.Coloums are
                                                            // replaced, so errors on untouched columns survive
                                                            // the edit.
                                                            localStatusModels.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                        }
                                                        localStatusModels.AddRange(addLocals);
                                                    }
                                                    //这个本地状态码不满足修改后的本地状态码
                                                    else if (localStatusModels != null)
                                                    {
                                                        localStatusModels.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    }
                                                    if (localStatusModels == null || localStatusModels.Count == 0)
                                                    {
                                                        m.LocalStatus = "";
                                                    }
                                                    else
                                                    {
                                                        m.LocalStatus = JsonHelper.SerializeObject(localStatusModels);
                                                    }

                                                    // Only a record tagged None becomes Update, and any
                                                    // other tag is kept. When IgnoreTagCheck is not 0,
                                                    // Tag is not in the update list, so this change
                                                    // stays on m and is not stored.
                                                    if (m.Tag == ETagType.Default)
                                                    {
                                                        m.Tag = ETagType.Update;
                                                    }
                                                    m.LastUpdateTime = _UpdateTime;

                                                    iDao.SetParameter(Command, nameof(JW_SeniorPanorama.UUID), m.UUID);
                                                    // The columns bound here must match the ones the
                                                    // command was built with. Both come from
                                                    // _UpdateColumns.
                                                    iDao.SetParameter(Command, m, _UpdateColumns.ToArray());
                                                    iDao.ExecuteNonQuery(Command);

                                                    // Runs after the row update, for the same UUID, and
                                                    // only when Tag is among the updated columns.
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        iDao.SetParameter(UpdateTagCommand, nameof(JW_SeniorPanorama.UUID), m.UUID);
                                                        iDao.ExecuteNonQuery(UpdateTagCommand);
                                                    }

                                                    _TreeStatus.Add(EDataType.SeniorPanorama, m.GroupUUID);
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                    // SuccessCount counts written rows only. On cancel
                                                    // or failure the result holds the count reached so
                                                    // far, and errors are logged rather than thrown.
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
                            App.Logging.LogContext.GetLogger().Print.Error(ex);
                            _TaskResult = false;
                        }
                    }
                }
            }

            #endregion
            return _EditResult;
        }

        #endregion

        #region 图片路径批量修改

        /// <summary>
        ///  图片路径批量修改
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="aData"></param>
        public static AdvEditResult UpdateByImageEdit(TaskCommand aComm, DBHelper _DBHelper, DBKey aKey,
            TreeEditStatusFactory _TreeStatus, ImageEditModel aData)
        {
            // Sets the same Images value on every record matching aData.SqlWhere. It re-validates
            // the edited columns, marks changed records for upload and returns how many were
            // written.
            var _EditResult = new AdvEditResult();
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            bool _TaskResult = true;

            #region 提前获取总数据(获取数据过滤条件，总数据和任务量)

            Dictionary<long, List<long>> _DicUUIDsGroup;
            SQLCommon.GetUUIDs(_DBHelper, iDao.TableName, aData.SqlWhere, null, out _DicUUIDsGroup, out _TaskTotalCount);

            #endregion

            #region 遍历修改

            {
                if (aComm.IsCancel)
                {
                    return _EditResult;
                }
                if (_TaskTotalCount > 0)
                {
                    DateTime _UpdateTime = DateTime.Now;
                    List<string> _UpdateColumns = new List<string>();
                    foreach (string item in aData.Coloums)
                    {
                        _UpdateColumns.Add(item);
                    }
                    _UpdateColumns.Add(nameof(MSeniorPanorama.LocalStatus));
                    if (EditorConfig.IgnoreTagCheck == 0)
                    {
                        _UpdateColumns.Add(nameof(MSeniorPanorama.Tag));
                    }
                    _UpdateColumns.Add(nameof(MSeniorPanorama.LastUpdateTime));
                    foreach (KeyValuePair<long, List<long>> item in _DicUUIDsGroup)
                    {
                        // There is no check here before each group. After a failure or cancel, the
                        // next group's query still runs and the method returns at its first row.
                        try
                        {
                            List<long> taskUuid = item.Value;

                            #region 组装sql

                            var sqlWhere = new List<SqlWhere>();
                            var sqlwhereUUID = iDao.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorPanorama.UUID), taskUuid);
                            sqlWhere.Add(sqlwhereUUID);

                            #endregion

                            using (DbCommand Query = iDao.GetSelectCommand(_DBHelper.Conn, sqlWhere))
                            {
                                using (DbCommand Command = iDao.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                                {
                                    using (var UpdateTagCommand = iDao.GetDefaultTagCommand(_DBHelper.Conn))
                                    {
                                        using (DbDataReader reader = iDao.ExecuteReader(Query))
                                        {
                                            if (reader != null)
                                            {
                                                while (reader.Read())
                                                {
                                                    if (!_TaskResult)
                                                    {
                                                        return _EditResult;
                                                    }
                                                    if (aComm.IsCancel)
                                                    {
                                                        return _EditResult;
                                                    }

                                                    var m = new MSeniorPanorama();
                                                    ReaderToModel(reader, m, null);

                                                    // Every selected record gets the same Images value.
                                                    // It is stored only if aData.Coloums names Images,
                                                    // since only the columns in _UpdateColumns are
                                                    // bound.
                                                    m.Images = aData.Value;

                                                    // Unlike the URL edit, every record read here is
                                                    // written, so SuccessCount equals the rows read
                                                    // unless the run stops early.
                                                    var validLocals = ToValid(aKey, m, aData.Coloums);
                                                    List<LocalStatusModel> addLocals = null;
                                                    if (validLocals != null && validLocals.Count > 0)
                                                    {
                                                        addLocals = new List<LocalStatusModel>();
                                                        foreach (var validLocal in validLocals)
                                                        {
                                                            var local = new LocalStatusModel();
                                                            local.ColumnName = validLocal.ColumnName;
                                                            local.ErrorCode = validLocal.ErrorCode;
                                                            addLocals.Add(local);
                                                        }
                                                    }
                                                    var localStatusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(m.LocalStatus);
                                                    //该判断会已更新的覆盖，数据图片边框都将要报错，之前本地存的是图片错误，覆盖成图片和边框都错误，不满足已有错误不覆盖，没有的错误添加上去
                                                    if (addLocals != null && addLocals.Count > 0)
                                                    {
                                                        if (localStatusModels == null)
                                                        {
                                                            localStatusModels = new List<LocalStatusModel>();
                                                        }
                                                        else
                                                        {
                                                            localStatusModels.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                        }
                                                        localStatusModels.AddRange(addLocals);
                                                    }
                                                    //这个本地状态码不满足修改后的本地状态码
                                                    else if (localStatusModels != null)
                                                    {
                                                        localStatusModels.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    }
                                                    if (localStatusModels == null || localStatusModels.Count == 0)
                                                    {
                                                        m.LocalStatus = "";
                                                    }
                                                    else
                                                    {
                                                        m.LocalStatus = JsonHelper.SerializeObject(localStatusModels);
                                                    }

                                                    if (m.Tag == ETagType.Default)
                                                    {
                                                        m.Tag = ETagType.Update;
                                                    }
                                                    m.LastUpdateTime = _UpdateTime;

                                                    iDao.SetParameter(Command, nameof(JW_SeniorPanorama.UUID), m.UUID);
                                                    iDao.SetParameter(Command, m, _UpdateColumns.ToArray());
                                                    iDao.ExecuteNonQuery(Command);

                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        iDao.SetParameter(UpdateTagCommand, nameof(JW_SeniorPanorama.UUID), m.UUID);
                                                        iDao.ExecuteNonQuery(UpdateTagCommand);
                                                    }

                                                    _TreeStatus.Add(EDataType.SeniorPanorama, m.GroupUUID);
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
                        catch (Exception ex)
                        {
                            // After this, the method returns at the first row of the next group,
                            // and groups already written keep their changes.
                            App.Logging.LogContext.GetLogger().Print.Error(ex);
                            _TaskResult = false;
                        }
                    }
                }
            }

            #endregion
            return _EditResult;
        }

        #endregion

#endif
    }
}

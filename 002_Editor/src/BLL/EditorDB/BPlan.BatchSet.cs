/*
 * Applies batch edits to plan rows chosen by uuid, with one column or column group per public
 * method. Each method hands the uuid list to TaskHelper.Instance.ExecuteListTask. Each batch
 * callback selects the matching rows, changes the model in memory, rebinds a reused update command
 * and runs it, and may run the default-tag command. It then records the uuid in the edit-status
 * tracker and reports progress to the TaskCommand. All rows written by one call share a single
 * LastUpdateTime and a progress counter. Every method except SetCommonNegative also shares a
 * failure flag that stops later batches after the first error.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 计划 数据表 jw_plan
    /// </summary>
    public partial class BPlan
    {
        /// <summary>
        /// 设置 加区域，去区域 标记
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="uuids">uuid列表</param>
        /// <param name="strReplaceRegion">加区域，去区域 标记</param>
        public void SetReplaceRegion(TaskCommand aComm, List<long> uuids, string strReplaceRegion)
        {
            // A null list returns at once, so nothing is written and no progress is reported. An
            // empty list still reaches ExecuteListTask, with a total of zero.
            if (uuids == null) { return; }
            // Taken once, so every row changed by this call carries the same LastUpdateTime,
            // whichever batch writes it.
            DateTime _UpdateTime = DateTime.Now;
            int _TaskCurrentCount = 0;
            // Progress compares rows written with the number of uuids requested. A uuid the select
            // does not find leaves the count below the total.
            int _TaskTotalCount = uuids.Count;
            // ReaderToModel fills only these four columns. Other model fields keep their defaults,
            // which is why the update below writes only its own column list.
            SqlColumn[] _SelectColumns = new SqlColumn[] { new SqlColumn(CPlan.UUID), new SqlColumn(CPlan.Regions), new SqlColumn(CPlan.Tag), new SqlColumn(CPlan.LocalStatus) };
            // LastUpdateTime is written but not selected, because it is set in memory just before
            // each write.
            string[] _UpdateColumns = new string[] { CPlan.Regions, CPlan.Tag, CPlan.LocalStatus, CPlan.LastUpdateTime };

            // The connection and the edit-status tracker are both keyed by aComm.Key. They are
            // shared by every batch callback of this call.
            DBHelper _DBHelper = new DBHelper(aComm.Key);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aComm.Key);
            // Shared failure flag: a batch that throws sets it to false. Each batch and each row
            // checks it first, so processing stops after the first error.
            bool _TaskResult = true;

            // Status entry that replaces any existing Regions entry in each row's LocalStatus. Its
            // code and message come from the matching EValidationState value.
            LocalStatusModel _ErrorModel = null;

            // Only the two BDataRegion markers are accepted, by exact string equality.
            if (strReplaceRegion == BDataRegion.CommRemoveRegion)
            {
                _ErrorModel = new LocalStatusModel();
                _ErrorModel.ColumnName = CPlan.Regions;
                _ErrorModel.ErrorCode = (int)EValidationState.commRemoveRegion;
                _ErrorModel.Message = EValidationState.commRemoveRegion.ToDescription();
            }
            if (strReplaceRegion == BDataRegion.CommAddRegion)
            {
                _ErrorModel = new LocalStatusModel();
                _ErrorModel.ColumnName = CPlan.Regions;
                _ErrorModel.ErrorCode = (int)EValidationState.commAddRegion;
                _ErrorModel.Message = EValidationState.commAddRegion.ToDescription();
            }

            // Any other marker, including null, returns before a row is read, so nothing is
            // written and no progress is reported.
            if (_ErrorModel == null)
            {
                return;
            }

            // Captured once so the RemoveAll predicates below compare against a local value.
            string ValidColumn = _ErrorModel.ColumnName;

            // taskUuid is used as the value of the uuid containment filter, so each callback
            // handles the rows for one group of uuids.
            TaskHelper.Instance.ExecuteListTask(uuids, taskUuid =>
            {
                try
                {
                    // A failure in an earlier batch skips this whole batch. Cancellation does the
                    // same.
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> _Wheres = new List<SqlWhere>();

                    // One uuid filter per batch, joined with And, is the only condition of the
                    // select.
                    SqlWhere _Where = planDal.GetWhereContain
                        ( ESqlConnectionSign.And
                        , CPlan.UUID, taskUuid);
                    _Wheres.Add(_Where);

                    // The four disposables are created once per batch. The update and tag commands
                    // are reused for every row the reader returns, and leaving the using block
                    // disposes all of them, even on return or exception.
                    using (DbCommand _DbCommand = planDal.GetSelectCommand
                        ( _DBHelper.Conn
                        , _Wheres
                        , null
                        , null
                        , _SelectColumns))
                    using (DbCommand _UpdateCommand = planDal.GetUpdateCommand
                        ( _DBHelper.Conn
                        , 0
                        , _UpdateColumns))
                    using (DbCommand _TagCommand = planDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _DbDataReader = planDal.ExecuteReader(_DbCommand))
                    {
                        if (_DbDataReader != null)
                        {
                            while (_DbDataReader.Read())
                            {
                                // Returning here leaves the rest of this batch unread, but the
                                // using statements still close the reader and commands. Rows
                                // already updated are not undone by this method.
                                if (_TaskResult == false)
                                {
                                    return;
                                }
                                // Cancellation is checked per row as well, so it takes effect in
                                // the middle of a batch.
                                if (aComm.IsCancel)
                                {
                                    return;
                                }

                                MPlan _Model = new MPlan();
                                ReaderToModel(_DbDataReader, _Model, _SelectColumns);

                                // LocalStatus holds a JSON list of per-column status entries. The
                                // result may be null, which the branches below treat as having no
                                // entries.
                                List<LocalStatusModel> modelList = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);

                                // The new entry replaces, not appends: all Regions entries are
                                // removed first, so the row ends with exactly one. Example:
                                // entries [Regions, Negative] become [Negative, new Regions].
                                if (_ErrorModel != null)
                                {
                                    if (modelList == null)
                                    {
                                        modelList = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        modelList.RemoveAll(e => e.ColumnName == ValidColumn);
                                    }
                                    modelList.Add(_ErrorModel);
                                }
                                else
                                {
                                    if (modelList != null)
                                    {
                                        modelList.RemoveAll(e => e.ColumnName == ValidColumn);
                                    }
                                }

                                // An empty list is stored as an empty string rather than as
                                // serialized JSON, so a row with no status entries keeps
                                // LocalStatus blank.
                                if (modelList == null || modelList.Count == 0)
                                {
                                    _Model.LocalStatus = "";
                                }
                                else
                                {
                                    _Model.LocalStatus = JsonHelper.SerializeObject(modelList);
                                }

                                // Only rows still tagged Default are moved to Update. Any other
                                // tag value is written back unchanged.
                                if (_Model.Tag == ETagType.Default)
                                {
                                    _Model.Tag = ETagType.Update;
                                }
                                // The Regions column receives the marker string itself, not a list
                                // of regions.
                                _Model.Regions = strReplaceRegion;
                                _Model.LastUpdateTime = _UpdateTime;

                                // The uuid parameter picks the row. Every column in _UpdateColumns
                                // is then bound from the model, so the model must hold its final
                                // values before this point.
                                planDal.SetParameter(_UpdateCommand, CPlan.UUID, _Model.UUID);
                                planDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                planDal.ExecuteNonQuery(_UpdateCommand);

                                // When IgnoreTagCheck is 0, the default-tag command also runs for
                                // this uuid, after the update. Any other value skips it.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    planDal.SetParameter(_TagCommand, CPlan.UUID, _Model.UUID);
                                    planDal.ExecuteNonQuery(_TagCommand);
                                }
                                // Records the uuid in the edit-status tracker under
                                // EDataType.Account, as every setter in this file does.
                                _TreeStatus.Add(EDataType.Account, _Model.UUID);

                                // The counter is shared across batches and passed by reference.
                                // The reported value is the number of rows written so far in this
                                // call.
                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and not rethrown. Only the flag stops later batches, so
                    // rows written before the error stay written.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });
        }
        /// <summary>
        /// 设置 百度乘价系数
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="uuids"></param>
        /// <param name="aData"></param>
        public void SetPriceRatio(TaskCommand aComm, List<long> uuids, double aData)
        {
            // Same guard and setup as SetReplaceRegion. DeviceType is also read so that rows can
            // be skipped by device type.
            if (uuids == null) { return; }

            DateTime _UpdateTime = DateTime.Now;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = uuids.Count;
            SqlColumn[] _SelectColumns = new SqlColumn[] { new SqlColumn(CPlan.UUID), new SqlColumn(CPlan.PriceRatio), new SqlColumn(CPlan.Tag), new SqlColumn(CPlan.LocalStatus), new SqlColumn(CPlan.DeviceType) };
            string[] _UpdateColumns = new string[] { CPlan.PriceRatio, CPlan.Tag, CPlan.LocalStatus, CPlan.LastUpdateTime };

            DBHelper _DBHelper = new DBHelper(aComm.Key);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aComm.Key);
            bool _TaskResult = true;

            // No status entry is built here, so for each row only the removal branch below runs.
            LocalStatusModel _ErrorModel = null;
            string ValidColumn = CPlan.PriceRatio;

            // Same per-batch flow as SetReplaceRegion, including the failure-flag and cancel
            // checks at batch and row level.
            TaskHelper.Instance.ExecuteListTask(uuids, taskUuid =>
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> _Wheres = new List<SqlWhere>();

                    SqlWhere _Where = planDal.GetWhereContain
                        ( ESqlConnectionSign.And
                        , CPlan.UUID, taskUuid);
                    _Wheres.Add(_Where);

                    using (DbCommand _DbCommand = planDal.GetSelectCommand
                        ( _DBHelper.Conn
                        , _Wheres
                        , null
                        , null
                        , _SelectColumns))
                    using (DbCommand _UpdateCommand = planDal.GetUpdateCommand
                        ( _DBHelper.Conn
                        , 0
                        , _UpdateColumns))
                    using (DbCommand _TagCommand = planDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _DbDataReader = planDal.ExecuteReader(_DbCommand))
                    {
                        if (_DbDataReader != null)
                        {
                            while (_DbDataReader.Read())
                            {
                                if (_TaskResult == false)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }

                                MPlan _Model = new MPlan();
                                ReaderToModel(_DbDataReader, _Model, _SelectColumns);

                                // A TvAndPc row is neither changed nor counted. In that case the
                                // reported progress stays below the total.
                                if (_Model.DeviceType == EDeviceType.TvAndPc)
                                {
                                    continue;
                                }

                                List<LocalStatusModel> modelList = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);

                                // With _ErrorModel null, any existing PriceRatio status entry is
                                // dropped. Example: [PriceRatio, Regions] becomes [Regions], and
                                // [PriceRatio] alone becomes an empty string at the next step.
                                if (_ErrorModel != null)
                                {
                                    if (modelList == null)
                                    {
                                        modelList = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        modelList.RemoveAll(e => e.ColumnName == ValidColumn);
                                    }
                                    modelList.Add(_ErrorModel);
                                }
                                else
                                {
                                    if (modelList != null)
                                    {
                                        modelList.RemoveAll(e => e.ColumnName == ValidColumn);
                                    }
                                }

                                if (modelList == null || modelList.Count == 0)
                                {
                                    _Model.LocalStatus = "";
                                }
                                else
                                {
                                    _Model.LocalStatus = JsonHelper.SerializeObject(modelList);
                                }

                                if (_Model.Tag == ETagType.Default)
                                {
                                    _Model.Tag = ETagType.Update;
                                }
                                // The same ratio is written to every selected row. It is stored as
                                // given, with no range check in this method.
                                _Model.PriceRatio = aData;
                                _Model.LastUpdateTime = _UpdateTime;

                                planDal.SetParameter(_UpdateCommand, CPlan.UUID, _Model.UUID);
                                planDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                planDal.ExecuteNonQuery(_UpdateCommand);

                                // The default-tag command runs only when IgnoreTagCheck is 0, as
                                // in the other setters.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    planDal.SetParameter(_TagCommand, CPlan.UUID, _Model.UUID);
                                    planDal.ExecuteNonQuery(_TagCommand);
                                }
                                _TreeStatus.Add(EDataType.Account, _Model.UUID);

                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logged and not rethrown. The flag stops the remaining batches.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });
        }
        /// <summary>
        /// 设置 精确查找
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="uuids"></param>
        /// <param name="aData"></param>
        public void SetPrecise(TaskCommand aComm, List<long> uuids, EPrecise aData)
        {
            // The setup matches the other setters, but LocalStatus is neither read nor written, so
            // existing status entries stay as they are.
            if (uuids == null) { return; }

            DateTime _UpdateTime = DateTime.Now;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = uuids.Count;
            // Only the uuid, Precise and Tag are loaded. The update therefore writes just Precise,
            // Tag and LastUpdateTime.
            SqlColumn[] _SelectColumns = new SqlColumn[] { new SqlColumn(CPlan.UUID), new SqlColumn(CPlan.Precise), new SqlColumn(CPlan.Tag) } ;
            string[] _UpdateColumns = new string[] { CPlan.Precise, CPlan.Tag, CPlan.LastUpdateTime };

            DBHelper _DBHelper = new DBHelper(aComm.Key);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aComm.Key);
            bool _TaskResult = true;


            // Same per-batch select, modify, update and tag flow as above.
            TaskHelper.Instance.ExecuteListTask(uuids, taskUuid =>
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> _Wheres = new List<SqlWhere>();

                    SqlWhere _Where = planDal.GetWhereContain
                        ( ESqlConnectionSign.And
                        , CPlan.UUID, taskUuid);
                    _Wheres.Add(_Where);

                    using (DbCommand _DbCommand = planDal.GetSelectCommand
                        ( _DBHelper.Conn
                        , _Wheres
                        , null
                        , null
                        , _SelectColumns))
                    using (DbCommand _UpdateCommand = planDal.GetUpdateCommand
                        ( _DBHelper.Conn
                        , 0
                        , _UpdateColumns))
                    using (DbCommand _TagCommand = planDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _DbDataReader = planDal.ExecuteReader(_DbCommand))
                    {
                        if (_DbDataReader != null)
                        {
                            while (_DbDataReader.Read())
                            {
                                if (_TaskResult == false)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }

                                MPlan _Model = new MPlan();
                                ReaderToModel(_DbDataReader, _Model, _SelectColumns);
                                // A Default tag becomes Update before the new value is set, and
                                // both go out in the single update below.
                                if (_Model.Tag == ETagType.Default)
                                {
                                    _Model.Tag = ETagType.Update;
                                }
                                // Every selected row receives the same enum value.
                                _Model.Precise = aData;
                                _Model.LastUpdateTime = _UpdateTime;

                                planDal.SetParameter(_UpdateCommand, CPlan.UUID, _Model.UUID);
                                planDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                planDal.ExecuteNonQuery(_UpdateCommand);

                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    planDal.SetParameter(_TagCommand, CPlan.UUID, _Model.UUID);
                                    planDal.ExecuteNonQuery(_TagCommand);
                                }
                                // The tracker entry is added even when the tag command was
                                // skipped.
                                _TreeStatus.Add(EDataType.Account, _Model.UUID);

                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logged and swallowed. Later batches see the flag and return.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });
        }
        /// <summary>
        /// 设置 暂停推广
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="uuids"></param>
        /// <param name="aData"></param>
        public void SetPause(TaskCommand aComm, List<long> uuids, EPause aData)
        {
            // Same setup as SetPrecise, plus a tree-node factory used to mirror the new pause
            // value.
            if (uuids == null) { return; }
            DateTime _UpdateTime = DateTime.Now;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = uuids.Count;
            SqlColumn[] _SelectColumns = new SqlColumn[] { new SqlColumn(CPlan.UUID), new SqlColumn(CPlan.Pause), new SqlColumn(CPlan.Tag) } ;
            string[] _UpdateColumns = new string[] { CPlan.Pause, CPlan.Tag, CPlan.LastUpdateTime };

            DBHelper _DBHelper = new DBHelper(aComm.Key);
            // Created without the task key, unlike the status tracker, and used only for
            // UpdatePause below.
            TreeNodeFactory _TreeAgent = new TreeNodeFactory();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aComm.Key);
            bool _TaskResult = true;


            TaskHelper.Instance.ExecuteListTask(uuids, taskUuid =>
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> _Wheres = new List<SqlWhere>();

                    SqlWhere _Where = planDal.GetWhereContain
                        ( ESqlConnectionSign.And
                        , CPlan.UUID, taskUuid);
                    _Wheres.Add(_Where);

                    using (DbCommand _DbCommand = planDal.GetSelectCommand
                        ( _DBHelper.Conn
                        , _Wheres
                        , null
                        , null
                        , _SelectColumns))
                    using (DbCommand _UpdateCommand = planDal.GetUpdateCommand
                        ( _DBHelper.Conn
                        , 0
                        , _UpdateColumns))
                    using (DbCommand _TagCommand = planDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _DbDataReader = planDal.ExecuteReader(_DbCommand))
                    {
                        if (_DbDataReader != null)
                        {
                            while (_DbDataReader.Read())
                            {
                                if (_TaskResult == false)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }

                                MPlan _Model = new MPlan();
                                ReaderToModel(_DbDataReader, _Model, _SelectColumns);

                                if (_Model.Tag == ETagType.Default)
                                {
                                    _Model.Tag = ETagType.Update;
                                }
                                // Every selected row receives the same pause value.
                                _Model.Pause = aData;
                                _Model.LastUpdateTime = _UpdateTime;

                                planDal.SetParameter(_UpdateCommand, CPlan.UUID, _Model.UUID);
                                planDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                planDal.ExecuteNonQuery(_UpdateCommand);

                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    planDal.SetParameter(_TagCommand, CPlan.UUID, _Model.UUID);
                                    planDal.ExecuteNonQuery(_TagCommand);
                                }
                                // Runs after the database update and the optional tag command. If
                                // either of those throws, the tree node is left unchanged for this
                                // row and later ones.
                                _TreeAgent.UpdatePause(_Model.UUID, _Model.Pause);
                                _TreeStatus.Add(EDataType.Account, _Model.UUID);

                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logged and swallowed. The flag stops later batches, and earlier pause
                    // changes in the database and tree stay applied.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });
        }
        /// <summary>
        /// 设置 搜索意图
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="uuids"></param>
        /// <param name="aData"></param>
        public void SetSearchIntention(TaskCommand aComm, List<long> uuids, ESearchIntention aData)
        {
            // Same setup as SetPrecise, but for the SearchIntention column. LocalStatus is left
            // unchanged.
            if (uuids == null) { return; }
            DateTime _UpdateTime = DateTime.Now;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = uuids.Count;
            SqlColumn[] _SelectColumns = new SqlColumn[] { new SqlColumn(CPlan.UUID), new SqlColumn(CPlan.SearchIntention), new SqlColumn(CPlan.Tag) } ; 
            string[] _UpdateColumns = new string[] { CPlan.SearchIntention, CPlan.Tag, CPlan.LastUpdateTime };

            DBHelper _DBHelper = new DBHelper(aComm.Key);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aComm.Key);
            bool _TaskResult = true;


            TaskHelper.Instance.ExecuteListTask(uuids, taskUuid =>
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> _Wheres = new List<SqlWhere>();

                    SqlWhere _Where = planDal.GetWhereContain
                        ( ESqlConnectionSign.And
                        , CPlan.UUID, taskUuid);
                    _Wheres.Add(_Where);

                    using (DbCommand _DbCommand = planDal.GetSelectCommand
                        ( _DBHelper.Conn
                        , _Wheres
                        , null
                        , null
                        , _SelectColumns))
                    using (DbCommand _UpdateCommand = planDal.GetUpdateCommand
                        ( _DBHelper.Conn
                        , 0
                        , _UpdateColumns))
                    using (DbCommand _TagCommand = planDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _DbDataReader = planDal.ExecuteReader(_DbCommand))
                    {
                        if (_DbDataReader != null)
                        {
                            while (_DbDataReader.Read())
                            {
                                if (_TaskResult == false)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }

                                MPlan _Model = new MPlan();
                                ReaderToModel(_DbDataReader, _Model, _SelectColumns);

                                if (_Model.Tag == ETagType.Default)
                                {
                                    _Model.Tag = ETagType.Update;
                                }
                                // Every selected row receives the same enum value, together with
                                // the shared update time.
                                _Model.SearchIntention = aData;
                                _Model.LastUpdateTime = _UpdateTime;

                                planDal.SetParameter(_UpdateCommand, CPlan.UUID, _Model.UUID);
                                planDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                planDal.ExecuteNonQuery(_UpdateCommand);

                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    planDal.SetParameter(_TagCommand, CPlan.UUID, _Model.UUID);
                                    planDal.ExecuteNonQuery(_TagCommand);
                                }
                                // Recorded under EDataType.Account, as in the other setters.
                                _TreeStatus.Add(EDataType.Account, _Model.UUID);

                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logged and swallowed. Later batches stop on the flag.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });
        }
        /// <summary>
        /// 替换词包 中的 通投词
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="uuids"></param>
        /// <param name="aData"></param>
        /// <param name="aKey"></param>
        public void SetCommonNegative(TaskCommand aComm, List<long> uuids, NegativeWordModel aData, DBKey aKey)
        {
            // Unlike the other setters, the connection and tracker come from aKey instead of
            // aComm.Key. There is no try/catch and no failure flag, so an exception in a batch is
            // not caught in this method.
            if (uuids == null) { return; }

            DateTime _UpdateTime = DateTime.Now;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = uuids.Count;
            SqlColumn[] _SelectColumns = new SqlColumn[] { new SqlColumn(CPlan.UUID), new SqlColumn(CPlan.Negative), new SqlColumn(CPlan.Tag), new SqlColumn(CPlan.LocalStatus) };
            string[] _UpdateColumns = new string[] { CPlan.Negative, CPlan.Tag, CPlan.LocalStatus, CPlan.LastUpdateTime };

            // aComm is still used for cancellation and progress reporting.
            DBHelper _DBHelper = new DBHelper(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            TaskHelper.Instance.ExecuteListTask(uuids, taskUuid =>
            {
                // Only cancellation is checked here; no earlier failure state is tracked.
                if (aComm.IsCancel)
                {
                    return;
                }

                // Narrows the batch to uuids that also appear in aData.CommonNegativeDelete, and
                // the other uuids in the batch are not read. Example: batch [1, 2, 3] with delete
                // list [2, 3, 9] gives [2, 3].
                List<long> uuidDelete = taskUuid.FindAll(e => aData.CommonNegativeDelete.Contains(e));

                if (uuidDelete == null) { return; } 

                List<SqlWhere> _Wheres = new List<SqlWhere>();

                // The filter uses the narrowed list, so only rows in the delete list are selected.
                SqlWhere _Where = planDal.GetWhereContain(ESqlConnectionSign.And, CPlan.UUID, uuidDelete);
                _Wheres.Add(_Where);

                using (DbCommand _DbCommand = planDal.GetSelectCommand
                    ( _DBHelper.Conn
                    , _Wheres
                    , null
                    , null
                    , _SelectColumns))
                using (DbCommand _UpdateCommand = planDal.GetUpdateCommand
                    ( _DBHelper.Conn
                    , 0
                    , _UpdateColumns))
                using (DbCommand _TagCommand = planDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                using (DbDataReader _DbDataReader = planDal.ExecuteReader(_DbCommand))
                {
                    if (_DbDataReader != null)
                    {
                        // Each selected row is processed on its own. One select runs per batch,
                        // and the update and tag commands are reused for every row.
                        while (_DbDataReader.Read())
                        {
                            if (aComm.IsCancel)
                            {
                                return;
                            }

                            MPlan _Model = new MPlan();
                            ReaderToModel(_DbDataReader, _Model, _SelectColumns);

                            // Negative holds the row's shared negative words as one string.
                            // commonNegative tracks its new value for the LocalStatus decision
                            // below.
                            string commonNegative = _Model.Negative;

                            // Becomes true only when at least one word was actually removed from
                            // this row.
                            bool flag = false;

                            List<LocalStatusModel> modelList = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);

                            if (!string.IsNullOrWhiteSpace(commonNegative))
                            {
                                // Splits on semicolons. The result is checked for null before use.
                                List<string> words = MyTools.StringTrimSplit(commonNegative, KsConst.Semicolon);

                                if (words != null)
                                {
                                    // Collects this row's words that appear in the delete list. If
                                    // none match, the word list and Negative stay unchanged.
                                    var find = words.FindAll(p => aData.CommonNegativeDeleteWords.Contains(p));

                                    if (find != null && find.Count > 0)
                                    {
                                        // Compared with the count after removal to confirm that
                                        // something was removed.
                                        int countBefore = words.Count;
                                        // Matched words are removed from this plan's own word list.
                                        // The shared request list aData.CommonNegativeDeleteWords
                                        // is only read, so every plan sees the same list.
                                        words.RemoveAll(p => aData.CommonNegativeDeleteWords.Contains(p));

                                        if (countBefore > words.Count)
                                        {//编辑前的数量比编辑后大
                                            flag = true;
                                            if (words.Count == 0)
                                            {//说明剩余的通配词已经没有了
                                                // The local copy and the model are both cleared, so
                                                // the row is written with a null Negative.
                                                commonNegative = null;
                                                _Model.Negative = null;
                                                if (modelList == null)
                                                {
                                                    modelList = new List<LocalStatusModel>();
                                                }
                                                modelList.Add(new LocalStatusModel(CPlan.Negative, (int)EValidationState.IgnoredByEditor, EValidationState.IgnoredByEditor.ToDescription()));
                                            }
                                            else
                                            {
                                                // The remaining words are rejoined with
                                                // MyTools.WordSeparator, not with the semicolon used
                                                // to split. Example: words a, b, c with b in the
                                                // delete list leave a and c, joined by
                                                // WordSeparator.
                                                commonNegative = string.Join(MyTools.WordSeparator, words);
                                                _Model.Negative = commonNegative;
                                            }
                                        }

                                    }
                                }
                            }

                            // When words were removed, every status entry for the Negative column
                            // is dropped from the list.
                            if (flag)
                            {
                                if (modelList != null)
                                {
                                    modelList.RemoveAll(p => p.ColumnName == CPlan.Negative);
                                }
                            }

                            // LocalStatus becomes an empty string only when Negative is blank and
                            // no status entries remain. Otherwise the list is serialized.
                            if (string.IsNullOrWhiteSpace(commonNegative) && (modelList == null || modelList.Count == 0))
                            {
                                _Model.LocalStatus = "";
                            }
                            else
                            {
                                _Model.LocalStatus = JsonHelper.SerializeObject(modelList);
                            }


                            // Every selected row is written and counted, even one where no word
                            // matched, so its Tag and LastUpdateTime change anyway.
                            if (_Model.Tag == ETagType.Default)
                            {
                                _Model.Tag = ETagType.Update;
                            }
                            _Model.LastUpdateTime = _UpdateTime;
                            // The update is reused for each row. The uuid is bound first, then
                            // Negative, Tag, LocalStatus and LastUpdateTime from the model.
                            planDal.SetParameter(_UpdateCommand, CPlan.UUID, _Model.UUID);
                            planDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                            planDal.ExecuteNonQuery(_UpdateCommand);

                            // The default-tag command runs only when IgnoreTagCheck is 0.
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                planDal.SetParameter(_TagCommand, CPlan.UUID, _Model.UUID);
                                planDal.ExecuteNonQuery(_TagCommand);
                            }
                            // The tracker is keyed by aKey, so the row is recorded for that key
                            // and not for aComm.Key.
                            _TreeStatus.Add(EDataType.Account, _Model.UUID);

                            // Progress counts only rows in the delete list, while the total is
                            // every uuid passed in. The reported count can therefore stop below
                            // the total.
                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        }
                    }
                }
            });
        }
    }
}

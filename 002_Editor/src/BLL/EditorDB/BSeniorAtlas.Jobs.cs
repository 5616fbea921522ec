using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// What BSeniorAtlas.BatchEdits's jobs (EditDefault, AddTrackPara, DelTrackPara, Add, Restore, Delete) hand their
    /// Parallel.ForEach batches and no piece holds: the per-job state those bodies set (declared once, as they
    /// read it; the transaction, grid index and tree status are the bodies' own, set before the batches run), and
    /// the six batch workers, in the form of .WordEditWorkers's batch workers and BSeniorAtlas.BatchEdits's ParentRestore.
    /// </summary>
    public partial class BSeniorAtlas
    {
        private static DBHelper _DBHelper;
        private static GridIndexFactory _GridAgent;
        private static TreeEditStatusFactory _TreeStatus;
        private static TaskCommand _TaskComm;
        private static DBKey _TaskKey;
        private static string _EditData;
        private static MSeniorAtlas _AddData;

        private static SqlColumn[] _SelectColumns;
        private static SqlColumn[] _SelectColumn;
        private static SqlColumn[] _ParentSelectColumns;
        private static IList<string> _UpdateColumns;
        private static string[] _UpdateColumn;
        private static List<string> _ValidColumns;
        private static string ValidColumn;
        private static LocalStatusModel _ErrorModel;
        private static DateTime _UpdateTime;
        private static string _DefaultUrl;
        private static string _Para;
        private static int _TaskTotalCount;
        private static int _TaskCurrentCount;
        private static bool _TaskResult;
        private static ConcurrentDictionary<long, long> _ParentDic;

        /// <summary>恢复默认值: the column set to the job's value, the check's error put on the row.</summary>
        private static void __Update(List<long> taskUuid)
        {
            EditRows(taskUuid, _SelectColumns, _UpdateColumns.ToArray(), item =>
            {
                PropertyInfo _Property = typeof(MSeniorAtlas).GetProperty(ValidColumn);
                _Property.SetValue(item, _Property.PropertyType == typeof(string) ? _EditData : Convert.ChangeType(_EditData, _Property.PropertyType));
                return true;
            }, item => _ErrorModel == null ? new List<LocalStatusModel>() : new List<LocalStatusModel> { _ErrorModel }, new List<string> { ValidColumn });
        }

        /// <summary>添加跟踪参数, one batch.</summary>
        private static void TrackParaAction(List<long> taskUuid)
        {
            EditRows(taskUuid, _SelectColumn, _UpdateColumn, item => URLTrackAdd(item, _ValidColumns, _Para), ValidTrackColumns, _ValidColumns);
        }

        /// <summary>删除跟踪参数, one batch.</summary>
        private static void TrackDelParaAction(List<long> taskUuid)
        {
            EditRows(taskUuid, _SelectColumn, _UpdateColumn, item => URLTrackDelete(item, _ValidColumns), ValidTrackColumns, _ValidColumns);
        }

        private static List<LocalStatusModel> ValidTrackColumns(MSeniorAtlas aItem)
        {
            return ToValid(_TaskKey, aItem, _ValidColumns, true).Select(v => new LocalStatusModel { ColumnName = v.ColumnName, ErrorCode = v.ErrorCode }).ToList();
        }

        /// <summary>
        /// The rows of one batch read with the job's columns, edited (a row the edit leaves unchanged is only
        /// counted), their check results put in place of the old ones for the checked columns, stamped with the
        /// job's time, a Default row tagged Update, written, and their group marked edited.
        /// </summary>
        private static void EditRows(List<long> taskUuid, SqlColumn[] aSelectColumns, string[] aUpdateColumns, Func<MSeniorAtlas, bool> aEdit, Func<MSeniorAtlas, List<LocalStatusModel>> aValid, List<string> aValidColumns)
        {
            using (DbCommand _UpdateCommand = dal.GetUpdateCommand(_DBHelper.Conn, 0, aUpdateColumns))
            using (DbCommand _TagCommand = dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
            {
                EachRow(dal.GetSelectCommand(_DBHelper.Conn, BatchWhere(taskUuid), null, null, aSelectColumns), dal, aReader =>
                {
                    MSeniorAtlas item = new MSeniorAtlas();
                    ReaderToModel(aReader, item, aSelectColumns);
                    if (!aEdit(item))
                    {
                        return;
                    }
                    List<LocalStatusModel> _Status = JsonHelper.Deserialize<List<LocalStatusModel>>(item.LocalStatus) ?? new List<LocalStatusModel>();
                    _Status.RemoveAll(e => aValidColumns.Contains(e.ColumnName));
                    _Status.AddRange(aValid(item));
                    item.LocalStatus = _Status.Count == 0 ? "" : JsonHelper.SerializeObject(_Status);
                    item.LastUpdateTime = _UpdateTime;
                    if (item.Tag == ETagType.Default)
                    {
                        item.Tag = ETagType.Update;
                    }
                    dal.SetParameter(_UpdateCommand, nameof(JW_SeniorAtlas.UUID), item.UUID);
                    dal.SetParameter(_UpdateCommand, item, aUpdateColumns);
                    dal.ExecuteNonQuery(_UpdateCommand);
                    if (EditorConfig.IgnoreTagCheck == 0)
                    {
                        dal.SetParameter(_TagCommand, nameof(JW_SeniorAtlas.UUID), item.UUID);
                        dal.ExecuteNonQuery(_TagCommand);
                    }
                    _TreeStatus.Add(EDataType.SeniorAtlas, item.GroupUUID);
                });
            }
        }

        /// <summary>
        /// 增加, one batch of parent groups: a copy of the job's atlas under each group with the add defaults, its
        /// plan and group, its check results; a group tagged Delete fails the job.
        /// </summary>
        private static void __Insert(List<long> taskUuid)
        {
            var _GroupDal = DalFactory.EditorDB.Group;
            using (DbCommand _InsertCommand = dal.GetInsertCommand(_DBHelper.Conn))
            {
                EachRow(_GroupDal.GetSelectCommand(_DBHelper.Conn, new List<SqlWhere> { _GroupDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Group.UUID), taskUuid) }, null, null, _ParentSelectColumns), _GroupDal, aReader =>
                {
                    MGroup _Parent = new MGroup();
                    BGroup.ReaderToModel(aReader, _Parent, _ParentSelectColumns);
                    if (_Parent.Tag == ETagType.Delete)
                    {
                        _TaskResult = false;
                        return;
                    }
                    MSeniorAtlas item = new MSeniorAtlas();
                    item.Copy(_AddData);
                    SetAddDefault(_TaskKey, item);
                    item.PlanUUID = _Parent.PlanUUID;
                    item.GroupUUID = _Parent.UUID;
                    item.GName = _Parent.Name;
                    List<LocalStatusModel> _Status = ToValid(_TaskKey, item, null, true).Select(v => new LocalStatusModel { ColumnName = v.ColumnName, ErrorCode = v.ErrorCode }).ToList();
                    item.LocalStatus = _Status.Count == 0 ? "" : JsonHelper.SerializeObject(_Status);
                    dal.SetParameter(_InsertCommand, item);
                    dal.ExecuteNonQuery(_InsertCommand);
                    _GridAgent.Add(EDataType.SeniorAtlas, item.GroupUUID, item.UUID);
                    _TreeStatus.Add(EDataType.SeniorAtlas, item.GroupUUID);
                });
            }
        }

        /// <summary>恢复, one batch: as ParentRestore, over the selected rows.</summary>
        private static void __Nudate(List<long> taskUuid)
        {
            using (DbCommand _RestoreCommand = dal.GetRestoreCommand(_DBHelper.Conn, 0L))
            {
                StateRows(taskUuid, item =>
                {
                    dal.SetParameter(_RestoreCommand, nameof(JW_SeniorAtlas.UUID), item.UUID);
                    dal.ExecuteNonQuery(_RestoreCommand);
                });
            }
        }

        /// <summary>删除, one batch: a row tagged Delete with the job's columns.</summary>
        private static void __Delete(List<long> taskUuid)
        {
            string[] _Columns = _UpdateColumns.ToArray();
            using (DbCommand _UpdateCommand = dal.GetUpdateCommand(_DBHelper.Conn, 0, _Columns))
            {
                StateRows(taskUuid, item =>
                {
                    item.Tag = ETagType.Delete;
                    dal.SetParameter(_UpdateCommand, nameof(JW_SeniorAtlas.UUID), item.UUID);
                    dal.SetParameter(_UpdateCommand, item, _Columns);
                    dal.ExecuteNonQuery(_UpdateCommand);
                });
            }
        }

        /// <summary>
        /// The rows of one batch: a row added locally (tag Add) is removed from the table and the grid index, any
        /// other row goes to aOther; its group is collected for the repeat check and marked edited.
        /// </summary>
        private static void StateRows(List<long> taskUuid, Action<MSeniorAtlas> aOther)
        {
            using (DbCommand _DeleteCommand = dal.GetDeleteCommand(_DBHelper.Conn, 0L))
            {
                EachRow(dal.GetSelectCommand(_DBHelper.Conn, BatchWhere(taskUuid), null, null, _SelectColumns), dal, aReader =>
                {
                    MSeniorAtlas item = new MSeniorAtlas();
                    ReaderToModel(aReader, item, _SelectColumns);
                    if (item.Tag == ETagType.Add)
                    {
                        _GridAgent.Delete(EDataType.SeniorAtlas, item.UUID);
                        dal.SetParameter(_DeleteCommand, nameof(JW_SeniorAtlas.UUID), item.UUID);
                        dal.ExecuteNonQuery(_DeleteCommand);
                    }
                    else
                    {
                        aOther(item);
                    }
                    _ParentDic[item.GroupUUID] = item.GroupUUID;
                    _TreeStatus.Add(EDataType.SeniorAtlas, item.GroupUUID);
                });
            }
        }

        private static List<SqlWhere> BatchWhere(List<long> taskUuid)
        {
            return new List<SqlWhere> { dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAtlas.UUID), taskUuid) };
        }

        /// <summary>
        /// One batch's read loop, as .WordEditWorkers's workers run it: nothing once the job has failed or is cancelled, each row
        /// handed to aRow and counted in the job's progress; an error is logged and fails the job.
        /// </summary>
        private static void EachRow(DbCommand aSelectCommand, Editor.DalInterface.Basic.IBasic aDal, Action<DbDataReader> aRow)
        {
            try
            {
                using (aSelectCommand)
                {
                    if (!_TaskResult || _TaskComm.IsCancel)
                    {
                        return;
                    }
                    using (DbDataReader _Reader = aDal.ExecuteReader(aSelectCommand))
                    {
                        while (_Reader != null && _Reader.Read())
                        {
                            if (!_TaskResult || _TaskComm.IsCancel)
                            {
                                return;
                            }
                            aRow(_Reader);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            _TaskComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }
    }
}

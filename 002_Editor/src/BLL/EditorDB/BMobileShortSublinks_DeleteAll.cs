/*
 * Deletes or restores each mobile short sublink selected by the task split, depending on its tag.
 * BFrom.BMobileShortSublinks.DataToTask hands UUID keys to a callback, which selects the matching
 * rows. For each row, the callback deletes it and its grid index entry when the tag is Visual, and
 * runs the restore command for any other tag. The parent group of every handled row is recorded in
 * the tree edit status, and progress is reported after each row. The shared _TaskResult flag halts
 * further work after the first exception and is returned, while cancelling stops the work but
 * leaves it true.
 */
using App.Logging;
using Editor.BLL;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinks
    {
        /// <summary>
        /// 删除全部
        /// </summary>
        public override bool DeleteAll(TaskCommand aComm, DBKey aKey)
        {
            var _HelperCreator = DBHelperProvider.Instance.GetCreator(aKey);
            if (!_HelperCreator.IsOK)
            {
                return false;
            }
            using (DBHelper _DBHelper = _HelperCreator.Create(DBPathTools.GetPath(aKey)))
            {
                if (!_DBHelper.IsOK)
                {
                    return true;
                }
                var _GridAgent = DalFactory.EditorDB.CreateGridIndex(_DBHelper.Conn);
                if (!_GridAgent.IsOK)
                {
                    return false;
                }
                var _TreeStatus = DalFactory.EditorDB.CreateTreeEditStatus(_DBHelper.Conn);
                if (!_TreeStatus.IsOK)
                {
                    return false;
                }
                bool _TaskResult = true;
                // Only the valid columns plus two named columns are selected, and ReaderToModel
                // gets the same list so that its mapping matches what was selected.
                SqlColumn[] _SelectColumns = ColumnTools.Merge(BMobileShortSublinks.mobileShortSublinksDal.ValidColumns, StringTable.StringTable.GetString(27442), StringTable.StringTable.GetString(52670));
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                BFrom.BMobileShortSublinks.DataToTask(_DBHelper, aKey, (int)EDataType.MobileShortSublinks, (taskUuid) =>
                {
                    try
                    {
                        // After any callback fails, later callbacks return at once, so nothing
                        // more is deleted or restored.
                        if (!_TaskResult)
                        {
                            return;
                        }
                        // Cancelling returns without clearing _TaskResult, so a cancelled run with
                        // no error still returns true.
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> _Where = new List<SqlWhere>();
                        SqlWhere _UuidWhere = BMobileShortSublinks.mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.LeftAndRight, StringTable.StringTable.GetString(27442), taskUuid);
                        _Where.Add(_UuidWhere);
                        // The select, restore and delete commands are built once per task key.
                        // Restore and delete are reused row by row by setting the UUID parameter,
                        // and all four objects, including the reader, are disposed together when
                        // the key's rows are done.
                        using (DbCommand _SelectComm = BMobileShortSublinks.mobileShortSublinksDal.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                        using (DbCommand _RestoreComm = BMobileShortSublinks.mobileShortSublinksDal.GetRestoreCommand(_DBHelper.Conn, 0))
                        using (DbCommand _DeleteComm = BMobileShortSublinks.mobileShortSublinksDal.GetDeleteCommand(_DBHelper.Conn, 0))
                        using (DbDataReader _Reader = BMobileShortSublinks.mobileShortSublinksDal.ExecuteReader(_SelectComm))
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    // Rechecked for each row so that a failure or cancel stops
                                    // partway through a key's rows.
                                    if (!_TaskResult)
                                    {
                                        return;
                                    }
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }
                                    MMobileShortSublinks _Data = new MMobileShortSublinks();
                                    BMobileShortSublinks.ReaderToModel(_Reader, _Data, _SelectColumns);
                                    // Visual rows are deleted outright, with their grid index
                                    // entry removed before the row itself; any other tag goes to
                                    // the restore command instead and keeps its grid entry.
                                    if (_Data.Tag == ETagType.Visual)
                                    {
                                        _GridAgent.Delete(EDataType.MobileShortSublinks, _Data.UUID);
                                        BMobileShortSublinks.mobileShortSublinksDal.SetParameter(_DeleteComm, StringTable.StringTable.GetString(27442), _Data.UUID);
                                        BMobileShortSublinks.mobileShortSublinksDal.ExecuteNonQuery(_DeleteComm);
                                    }
                                    else
                                    {
                                        // The restore command is keyed by the same UUID parameter
                                        // name as the delete command.
                                        BMobileShortSublinks.mobileShortSublinksDal.SetParameter(_RestoreComm, StringTable.StringTable.GetString(27442), _Data.UUID);
                                        BMobileShortSublinks.mobileShortSublinksDal.ExecuteNonQuery(_RestoreComm);
                                    }
                                    _ParentDic[_Data.GroupUUID] = _Data.GroupUUID;
                                    // Runs in both branches, so a group is recorded whether its
                                    // child was deleted or restored.
                                    _TreeStatus.Add(EDataType.MobileShortSublinks, _Data.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }
                    }
                    catch (Exception Err)
                    {
                        // Any exception is logged and clears _TaskResult, which stops later
                        // callbacks and is returned.
                        LogContext.GetLogger().Print.Error(Err);
                        _TaskResult = false;
                    }
                }
                );
                return _TaskResult;
            }
        }
    }
}

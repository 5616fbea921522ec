/*
 * Adds a copy of the template sublink aData under each group row selected by the task split,
 * taking each copy's group and plan references from that row. BFrom.BGroup.DataToTask hands group
 * UUID keys to a callback. For each key, the callback reads the matching group rows through
 * BGroup.GetDataReader and inserts one sublink per row with a reused insert command. It then
 * records the new row in the grid index and its parent group in the tree edit status. The shared
 * _TaskResult flag halts the remaining work after the first exception and becomes the return
 * value, while cancelling stops the work without clearing it.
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
using System.Linq;
using System.Text.RegularExpressions;

namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinks
    {
        /// <summary>
        /// 增加全部
        /// </summary>
        public override bool AddAll(TaskCommand aComm, DBKey aKey, MMobileShortSublinks aData)
        {
            // A null template adds nothing and reports failure before any database is opened.
            if (aData == null)
            {
                return false;
            }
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
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                // The group's valid columns plus the four extra columns that the loop below reads
                // back by name into GroupID, GroupUUID, PlanID and PlanUUID; this list must stay
                // in step with those four reads.
                SqlColumn[] _ParentSelectColumns = ColumnTools.Merge(DalFactory.EditorDB.Group.ValidColumns, StringTable.StringTable.GetString(51908), StringTable.StringTable.GetString(27442), StringTable.StringTable.GetString(51934), StringTable.StringTable.GetString(52788));
                BFrom.BGroup.DataToTask(_DBHelper, aKey, (int)EDataType.MobileShortSublinks, (taskUuid) =>
                {
                    try
                    {
                        // Once any callback has failed, later callbacks return at once, so no more
                        // rows are added after the first error.
                        if (!_TaskResult)
                        {
                            return;
                        }
                        // Cancelling returns without touching _TaskResult, so a cancelled run with
                        // no error still returns true.
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> _Where = new List<SqlWhere>();
                        SqlWhere _UuidWhere = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.LeftAndRight, StringTable.StringTable.GetString(27442), taskUuid);
                        _Where.Add(_UuidWhere);
                        // One insert command per task key is reused for every row by resetting its
                        // parameters, and it is disposed when that key's rows are done.
                        using (DbCommand _InsertComm = BMobileShortSublinks.mobileShortSublinksDal.GetInsertCommand(_DBHelper.Conn))
                        {
                            BGroup.GetDataReader(_DBHelper.Conn, _Where, null, null, (_Reader) =>
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // Checked again for each row so that a failure or cancel
                                        // stops the read part-way; return leaves the reader
                                        // callback, and the outer callback then ends as well.
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MMobileShortSublinks _Data = new MMobileShortSublinks();
                                        _Data.BaseCopy(aData);
                                        _Data.GroupID = MyConvert.ToLong(_Reader[StringTable.StringTable.GetString(51908)]);
                                        _Data.GroupUUID = MyConvert.ToLong(_Reader[StringTable.StringTable.GetString(27442)]);
                                        _Data.PlanID = MyConvert.ToLong(_Reader[StringTable.StringTable.GetString(51934)]);
                                        _Data.PlanUUID = MyConvert.ToLong(_Reader[StringTable.StringTable.GetString(52788)]);
                                        // ID and UUID are set after BaseCopy, so they override
                                        // whatever it filled in; every inserted row gets a fresh
                                        // UUID from GuidFactory for aKey.
                                        _Data.ID = 0;
                                        _Data.UUID = GuidFactory.GetGuid(aKey);
                                        BMobileShortSublinks.mobileShortSublinksDal.SetParameter(_InsertComm, _Data);
                                        BMobileShortSublinks.mobileShortSublinksDal.ExecuteNonQuery(_InsertComm);
                                        // The grid index entry pairs the parent group UUID with
                                        // the new sublink UUID, and the parent group is also
                                        // recorded in the tree edit status.
                                        _GridAgent.Add(EDataType.MobileShortSublinks, _Data.GroupUUID, _Data.UUID);
                                        _TreeStatus.Add(EDataType.MobileShortSublinks, _Data.GroupUUID);
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }, _ParentSelectColumns.ToArray());
                        }
                    }
                    catch (Exception Err)
                    {
                        // Any exception is logged and clears _TaskResult, which both stops later
                        // callbacks and becomes the method's result.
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

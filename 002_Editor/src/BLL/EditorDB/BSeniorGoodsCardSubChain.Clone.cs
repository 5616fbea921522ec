/*
 * CloneTaskContext carries the state of a clone job: the source record aData, the shared grid and
 * tree trackers, the result flag and the progress counters. RunCloneTask inserts one copy of aData
 * under each group whose UUID is in taskUuid. Each copy keeps aData's fields through BaseCopy,
 * takes ID, UUID, PlanID and PlanUUID from the group row, and gets a new UUID before the insert.
 */
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSubChain
    {
        private sealed class CloneTaskContext
        {
            public Domain.Common.TaskCommand aComm;
            public DBHelper _DBHelper;
            public MSeniorGoodsCardSubChain aData;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Cleared on failure; RunCloneTask checks it before the query and before each row, so
            /// one failure stops later rows and later calls on this context.
            /// </summary>
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public SqlColumn[] _ParentSelectColumns;

            internal void RunCloneTask(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) return;
                    if (aComm.IsCancel) return;

                    List<SqlWhere> defaultParentWhere = new List<SqlWhere>();
                    // The filter comes from the Group DAL because the rows read here are groups,
                    // not chain records.
                    SqlWhere defaultParentUuidWhere = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.None, nameof(MGroup.UUID), taskUuid);
                    defaultParentWhere.Add(defaultParentUuidWhere);

                    using (DbCommand _InsertComm = iDal.GetInsertCommand(_DBHelper.Conn))
                    {
                        // The callback reads ID, UUID, PlanID and PlanUUID by name, so
                        // _ParentSelectColumns must include them.
                        BGroup.GetDataReader(_DBHelper.Conn, defaultParentWhere, null, null, (_Reader) =>
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    // return leaves the callback, which ends the read loop for
                                    // this batch.
                                    if (!_TaskResult) return;
                                    if (aComm.IsCancel) return;

                                    MSeniorGoodsCardSubChain _Model = new MSeniorGoodsCardSubChain();
                                    _Model.BaseCopy(aData);

                                    _Model.GroupID = MyConvert.ToLong(_Reader["ID"]);
                                    _Model.GroupUUID = MyConvert.ToLong(_Reader["UUID"]);
                                    _Model.PlanID = MyConvert.ToLong(_Reader["PlanID"]);
                                    _Model.PlanUUID = MyConvert.ToLong(_Reader["PlanUUID"]);

                                    // ID is reset to 0 and a fresh UUID is generated with aKey, so
                                    // the insert creates a new record rather than reusing aData's
                                    // identity.
                                    _Model.ID = 0;
                                    _Model.UUID = GuidFactory.GetGuid(aKey);

                                    iDal.SetParameter(_InsertComm, _Model);
                                    iDal.ExecuteNonQuery(_InsertComm);

                                    // The new record is registered in the grid index under its
                                    // group, and the group is marked in the tree edit status.
                                    _GridAgent.Add(EDataType.SeniorGoodsCardSubChain, _Model.GroupUUID, _Model.UUID);
                                    _TreeStatus.Add(EDataType.SeniorGoodsCardSubChain, _Model.GroupUUID);

                                    _TaskCurrentCount.CountIncrement();
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }, _ParentSelectColumns.ToArray());
                    }
                }
                catch (Exception e)
                {
                    // Failures are logged and clear _TaskResult, which later calls on this context
                    // see.
                    App.Logging.LogContext.GetLogger().Print.Error(e);
                    _TaskResult = false;
                }
            }
        }
    }
}

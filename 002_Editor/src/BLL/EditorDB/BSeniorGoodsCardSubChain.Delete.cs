/*
 * RunDeleteTask handles one batch of SeniorGoodsCardSubChain rows, selected by the UUIDs in
 * taskUuid. A row tagged Add is removed from the grid index and deleted, and any other row is
 * passed to the restore command. Each handled row's GroupUUID is collected in _ParentDic and
 * registered with the tree edit status, and progress goes through the ref counter.
 */
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using Editor.Domain.Config;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSubChain
    {
        private static void RunDeleteTask(Domain.Common.TaskCommand aCommand, DBHelper _DBHelper, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, ref bool _TaskResult, SqlColumn[] _SelectColumns, ConcurrentDictionary<long, long> _ParentDic, ref int _TaskCurrentCount, int _TaskTotalCount, List<long> taskUuid)
        {
            try
            {
                if (aCommand.IsCancel) return;
                if (!_TaskResult) return;

                List<SqlWhere> defaultWhere = new List<SqlWhere>();
                SqlWhere defaultUuidWhere = iDal.GetWhereContain(ESqlConnectionSign.None, nameof(MSeniorGoodsCardSubChain.UUID), taskUuid);
                defaultWhere.Add(defaultUuidWhere);

                // The restore and delete commands use a placeholder UUID of 0 and are rebound to
                // each row's UUID before they run.
                using (DbCommand _SelectCommand = iDal.GetSelectCommand(_DBHelper.Conn, defaultWhere, null, null, _SelectColumns))
                using (DbCommand _RestoreCommand = iDal.GetRestoreCommand(_DBHelper.Conn, 0L))
                using (DbCommand _DeleteCommand = iDal.GetDeleteCommand(_DBHelper.Conn, 0L))
                using (DbDataReader _Reader = iDal.ExecuteReader(_SelectCommand))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            // Failure and cancellation are checked before every row here, so a
                            // stop takes effect in the middle of a batch.
                            if (!_TaskResult) return;
                            if (aCommand.IsCancel) return;

                            MSeniorGoodsCardSubChain _Model = new MSeniorGoodsCardSubChain();
                            ReaderToModel(_Reader, _Model, _SelectColumns);

                            // A row tagged Add is deleted outright together with its grid index
                            // entry; every other tag goes to the restore command and keeps its
                            // grid entry.
                            if (_Model.Tag == ETagType.Add)
                            {
                                _GridAgent.Delete(EDataType.SeniorGoodsCardSubChain, _Model.UUID);
                                iDal.SetParameter(_DeleteCommand, nameof(MSeniorGoodsCardSubChain.UUID), _Model.UUID);
                                iDal.ExecuteNonQuery(_DeleteCommand);
                            }
                            else
                            {
                                iDal.SetParameter(_RestoreCommand, nameof(MSeniorGoodsCardSubChain.UUID), _Model.UUID);
                                iDal.ExecuteNonQuery(_RestoreCommand);
                            }
                            // Key and value are both the GroupUUID, so the dictionary acts as a
                            // set of touched groups, and repeated groups collapse to one entry.
                            _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                            _TreeStatus.Add(EDataType.SeniorGoodsCardSubChain, _Model.GroupUUID);

                            _TaskCurrentCount.CountIncrement();
                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception is logged and clears _TaskResult, so later calls given the same
                // flag return at once.
                App.Logging.LogContext.GetLogger().Print.Error(e);
                _TaskResult = false;
            }
        }
    }
}

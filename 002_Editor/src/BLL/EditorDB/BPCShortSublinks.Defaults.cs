using System;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.BLL.Factory;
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
    /// <summary>
    /// The PC short sublinks' task state and the batch worker that BPCShortSublinks.13's TrackURL uses and no
    /// piece declares.
    /// </summary>
    public partial class BPCShortSublinks
    {
        private static List<string> _UpdateColumns;
        private static DateTime _UpdateTime;
        private static int _TaskTotalCount;
        private static int _TaskCurrentCount;
        private static bool _TaskResult;

        /// <summary>
        /// TrackURL's batch: each row of the batch through URLTrackFun; a changed row is validated again (its
        /// Repeat-column status replaced), tagged Update if it was Default, and its _UpdateColumns written.
        /// </summary>
        private static void TrackUrlTask(List<long> aUuids, MConditionTemplate aTemplate, ref DBHelper aDBHelper, ref TreeEditStatusFactory aTreeStatus)
        {
            try
            {
                if (!_TaskResult) { return; }
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                _Wheres.Add(pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, aUuids));
                using (DbCommand select = pcShortSublinksDal.GetSelectCommand(aDBHelper.Conn, _Wheres, null, null, null))
                using (DbCommand update = pcShortSublinksDal.GetUpdateCommand(aDBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                using (DbCommand utagcmd = pcShortSublinksDal.GetDefaultTagCommand(aDBHelper.Conn, 0L))
                using (DbDataReader reader = pcShortSublinksDal.ExecuteReader(select))
                {
                    while (reader != null && reader.Read())
                    {
                        if (!_TaskResult) { return; }
                        MPCShortSublinks _M = new MPCShortSublinks();
                        ReaderToModel(reader, _M);
                        if (URLTrackFun(_M, aTemplate))
                        {
                            var aLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_M.LocalStatus) ?? new List<LocalStatusModel>();
                            aLocalStatus.RemoveAll(e => e.ColumnName == Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Repeat);
                            foreach (ValidResult v in ToValid(aDBHelper.Key, _M))
                            {
                                aLocalStatus.Add(new LocalStatusModel() { ColumnName = v.ColumnName, ErrorCode = v.ErrorCode });
                            }
                            _M.LocalStatus = aLocalStatus.Count == 0 ? "" : JsonHelper.SerializeObject(aLocalStatus);
                            if (_M.Tag == ETagType.Default) { _M.Tag = ETagType.Update; }
                            _M.LastUpdateTime = _UpdateTime;
                            pcShortSublinksDal.SetParameter(update, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, _M.UUID);
                            pcShortSublinksDal.SetParameter(update, _M, _UpdateColumns.ToArray());
                            pcShortSublinksDal.ExecuteNonQuery(update);
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                pcShortSublinksDal.SetParameter(utagcmd, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, _M.UUID);
                                pcShortSublinksDal.ExecuteNonQuery(utagcmd);
                            }
                            lock (aTreeStatus)
                            {
                                aTreeStatus.Add(EDataType.PCShortSublinks, _M.GroupUUID);
                            }
                        }
                        MyTools.CountIncrement(ref _TaskCurrentCount);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }

        /// <summary>
        /// BPCShortSublinks.15's DefaultTagWorker: the connection and the rows whose tag goes back to Default.
        /// </summary>
        private sealed partial class DefaultTagWorker
        {
            public DbConnection aConn;
            public List<long> aIndexs;
        }

        /// <summary>
        /// The local statuses a column edit replaces with its new validation results: those that ToValid
        /// files (under Repeat, BPCShortSublinks.4).
        /// </summary>
        private sealed class PredicateCache
        {
            internal static readonly PredicateCache Instance = new PredicateCache();

            internal bool MatchesColumnName01(LocalStatusModel e) { return e.ColumnName == Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Repeat; }

            internal bool MatchesColumnName02(LocalStatusModel e) { return e.ColumnName == Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Repeat; }

            internal bool MatchesColumnName09(LocalStatusModel e) { return e.ColumnName == Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Repeat; }

            internal bool MatchesColumnName10(LocalStatusModel e) { return e.ColumnName == Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Repeat; }

            internal bool MatchesColumnName11(LocalStatusModel e) { return e.ColumnName == Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Repeat; }

            internal bool MatchesColumnName12(LocalStatusModel e) { return e.ColumnName == Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Repeat; }

            internal bool MatchesColumnName13(LocalStatusModel e) { return e.ColumnName == Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Repeat; }

            internal bool MatchesColumnName14(LocalStatusModel e) { return e.ColumnName == Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Repeat; }
        }
    }
}

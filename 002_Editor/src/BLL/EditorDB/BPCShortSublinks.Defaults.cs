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
    /// The PC short sublinks' task state that BPCShortSublinks.CommonEditTrackUrl's TrackURL sets and no piece declares (its batch
    /// runs on the first commit's TemplateTaskState.ProcessTemplateRows, BPCShortSublinks.WordAndTemplateWorkers).
    /// </summary>
    public partial class BPCShortSublinks
    {
        private static List<string> _UpdateColumns;
        private static DateTime _UpdateTime;
        private static int _TaskTotalCount;
        private static int _TaskCurrentCount;
        private static bool _TaskResult;

        /// <summary>
        /// BPCShortSublinks.TagPauseWorkers's DefaultTagWorker: the connection and the rows whose tag goes back to Default.
        /// </summary>
        private sealed partial class DefaultTagWorker
        {
            public DbConnection aConn;
            public List<long> aIndexs;
        }

        /// <summary>
        /// The local statuses a column edit replaces with its new validation results: those that ToValid
        /// files (under Repeat, BPCShortSublinks.QueriesAndChecks).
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

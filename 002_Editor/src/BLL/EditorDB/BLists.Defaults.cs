using System;
using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using UrlParameterEditing;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BLists
    {
        // The plan, group and report columns of the union and full selects, as BLists.BackupAndList's readers name them
        // (the aliases the other entities' selects give: PName, PPause, ..., DReportAlias's report figures).
        private const string MListsPNameColumn = "PName";
        private const string MListsPPauseColumn = "PPause";
        private const string MListsGNameColumn = "GName";
        private const string MListsGPauseColumn = "GPause";
        private const string MListsPPlanOnlineStatusColumn = "PPlanOnlineStatus";
        private const string MListsGGroupOnlineStatusColumn = "GGroupOnlineStatus";
        private const string MListsRCtrColumn = DReportAlias.RCtr;
        private const string MListsRImpressionColumn = DReportAlias.RImpression;
        private const string MListsRClickColumn = DReportAlias.RClick;
        private const string MListsRCpcColumn = DReportAlias.RCpc;
        private const string MListsRCostColumn = DReportAlias.RCost;
        /// <summary>
        /// The local-status predicates the workers' merges name (BLists.PasteEditWorkers's URL edit: 07 with new errors,
        /// 08 without), which no piece holds: an entry of one of the URL columns that URLEditFun edits.
        /// </summary>
        private sealed class PredicateCache
        {
            internal static readonly PredicateCache Instance = new PredicateCache();

            private static readonly string[] UrlColumns = { CLists.Url1, CLists.Url2, CLists.Url3, CLists.Url4, CLists.Url5, CLists.Url6 };

            // BLists.PauseColumnWorkers's column update (01 with new errors, 02 without): an entry of an editable text column;
            // BLists.EditDeleteWorkers's slot clears: 03/04 the fifth and sixth slots (EditDeleteFullState), 05/06 the sixth
            // (EditDeletePartialState). VALUE CHOSEN: the columns each pass writes.
            private static readonly string[] Slot56Columns =
            {
                CLists.Title5, CLists.Description5, CLists.Text5, CLists.ClickTitle5, CLists.Url5,
                CLists.Title6, CLists.Description6, CLists.Text6, CLists.ClickTitle6, CLists.Url6,
            };

            private static readonly string[] Slot6Columns = { CLists.Title6, CLists.Description6, CLists.Text6, CLists.ClickTitle6, CLists.Url6 };

            private static readonly string[] ClickTitleColumns =
            {
                CLists.ClickTitle1, CLists.ClickTitle2, CLists.ClickTitle3, CLists.ClickTitle4, CLists.ClickTitle5, CLists.ClickTitle6,
            };

            internal bool IsLocalColumn01(LocalStatusModel e) { return Array.IndexOf(TextColumns, e.ColumnName) >= 0 || Array.IndexOf(ClickTitleColumns, e.ColumnName) >= 0; }

            internal bool IsLocalColumn02(LocalStatusModel e) { return IsLocalColumn01(e); }

            internal bool IsLocalColumn03(LocalStatusModel e) { return Array.IndexOf(Slot56Columns, e.ColumnName) >= 0; }

            internal bool IsLocalColumn04(LocalStatusModel e) { return Array.IndexOf(Slot56Columns, e.ColumnName) >= 0; }

            internal bool IsLocalColumn05(LocalStatusModel e) { return Array.IndexOf(Slot6Columns, e.ColumnName) >= 0; }

            internal bool IsLocalColumn06(LocalStatusModel e) { return Array.IndexOf(Slot6Columns, e.ColumnName) >= 0; }

            internal bool IsLocalColumn07(LocalStatusModel e) { return Array.IndexOf(UrlColumns, e.ColumnName) >= 0; }

            internal bool IsLocalColumn08(LocalStatusModel e) { return Array.IndexOf(UrlColumns, e.ColumnName) >= 0; }

            // BLists.WordEditWorkers's word replace (09 with new errors, 10 without), insert (11, 12) and delete (13, 14) merges:
            // an entry of one of the text columns those edits change (Title1-6, Description1-6, Text1-6, Url1-6,
            // the columns ReplaceWordsInRecord, InsertWordIntoColumns and ClearListFields handle).
            private static readonly string[] TextColumns =
            {
                CLists.Title1, CLists.Title2, CLists.Title3, CLists.Title4, CLists.Title5, CLists.Title6,
                CLists.Description1, CLists.Description2, CLists.Description3, CLists.Description4, CLists.Description5, CLists.Description6,
                CLists.Text1, CLists.Text2, CLists.Text3, CLists.Text4, CLists.Text5, CLists.Text6,
                CLists.Url1, CLists.Url2, CLists.Url3, CLists.Url4, CLists.Url5, CLists.Url6,
            };

            internal bool IsLocalColumn09(LocalStatusModel e) { return Array.IndexOf(TextColumns, e.ColumnName) >= 0; }

            internal bool IsLocalColumn10(LocalStatusModel e) { return Array.IndexOf(TextColumns, e.ColumnName) >= 0; }

            internal bool IsLocalColumn11(LocalStatusModel e) { return Array.IndexOf(TextColumns, e.ColumnName) >= 0; }

            internal bool IsLocalColumn12(LocalStatusModel e) { return Array.IndexOf(TextColumns, e.ColumnName) >= 0; }

            internal bool IsLocalColumn13(LocalStatusModel e) { return Array.IndexOf(TextColumns, e.ColumnName) >= 0; }

            internal bool IsLocalColumn14(LocalStatusModel e) { return Array.IndexOf(TextColumns, e.ColumnName) >= 0; }

            // BLists.WordAndTemplateWorkers's common edit (15 with new errors, 16 without: the text columns, as 09-14) and template URL
            // edit (17, 18: the URL columns URLTrackFun rewrites). VALUE CHOSEN.
            internal bool IsLocalColumn15(LocalStatusModel e) { return Array.IndexOf(TextColumns, e.ColumnName) >= 0; }

            internal bool IsLocalColumn16(LocalStatusModel e) { return Array.IndexOf(TextColumns, e.ColumnName) >= 0; }

            internal bool IsLocalColumn17(LocalStatusModel e) { return Array.IndexOf(UrlColumns, e.ColumnName) >= 0; }

            internal bool IsLocalColumn18(LocalStatusModel e) { return Array.IndexOf(UrlColumns, e.ColumnName) >= 0; }
        }
    }

    public partial class BLists
    {
        /// <summary>
        /// BLists.PauseColumnWorkers's pause job state (RunPause reads these), which no piece declares: as its sibling
        /// ColumnUpdateTask's, with the pause value and the columns read.
        /// </summary>
        private sealed partial class CheckParaState
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public EPause aData;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public DateTime _UpdateTime;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }
    }

    /// <summary>
    /// The log headings BLists.CheckPara prints its errors under (CheckParaLogHeadings.RowNumber, CheckParaLogHeadings.FilterLib), which no part holds:
    /// the names themselves.
    /// </summary>
    internal static class CheckParaLogHeadings
    {
        internal const string RowNumber = nameof(RowNumber);
        internal const string FilterLib = nameof(FilterLib);
    }
}

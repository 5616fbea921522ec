namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Names BWindows.AddRestoreDelete uses that no file holds: the message its batch failures are logged under, and
    /// the off value of the EditorConfig switches (IgnoreRepeatCheck == 0: the repeat check runs).
    /// </summary>
    internal static class AppCtx
    {
        internal static class UErr
        {
            internal const string ErrorCmd = "BWindows";
        }
    }

    internal enum ENABLED
    {
        FALSE = 0,
        TRUE = 1,
    }

    /// <summary>
    /// The report figures of the full select under the aliases they are read by (BWindows.BackupAndList): DReportAlias'.
    /// </summary>
    internal static class MCounter
    {
        internal const string CRCtr = DReportAlias.RCtr;
        internal const string CRImpression = DReportAlias.RImpression;
        internal const string CRClick = DReportAlias.RClick;
        internal const string CRCpc = DReportAlias.RCpc;
        internal const string CRCost = DReportAlias.RCost;
    }
}

namespace Editor.BLL.EditorDB
{
    using System;
    using App.Logging;
    using Editor.Domain.Common;
    using Editor.Domain.EditorDB;

    /// <summary>
    /// The windows' new-row defaults and backup copy, as the other components' (BPCShortSublinks.AddDefaultsEdit,
    /// BMobileShortSublinks.BackupAndList) give theirs. BWindows.BackupAndList holds SetAddDefault as a call of
    /// SetAddDefaultBase, which no piece holds.
    /// </summary>
    public partial class BWindows
    {
        public static void SetAddDefaultBase(DBKey aKey, MWindows aSource)
        {
            try
            {
                if (aSource != null)
                {
                    aSource.UUID = Factory.GuidFactory.GetGuid(aKey);
                    aSource.ID = 0;
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    aSource.OnlineStatus = Domain.CommEnum.EOnlineStatus.None;
                    aSource.LocalStatus = string.Empty;
                    aSource.Tag = Domain.CommEnum.ETagType.Add;
                    aSource.TagBak = Domain.CommEnum.ETagType.Add;
                    aSource.Cause = string.Empty;
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// The editable fields into their Bak twins: the mirror of BWindows.BackupAndList's RestoreBak.
        /// </summary>
        public static void UpdateBak(MWindows aSource)
        {
            try
            {
                if (aSource != null)
                {
                    aSource.TagBak = aSource.Tag;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    aSource.Title1Bak = aSource.Title1;
                    aSource.Description1Bak = aSource.Description1;
                    aSource.Url1Bak = aSource.Url1;
                    aSource.Image1Bak = aSource.Image1;
                    aSource.Title2Bak = aSource.Title2;
                    aSource.Description2Bak = aSource.Description2;
                    aSource.Url2Bak = aSource.Url2;
                    aSource.Image2Bak = aSource.Image2;
                    aSource.Title3Bak = aSource.Title3;
                    aSource.Description3Bak = aSource.Description3;
                    aSource.Url3Bak = aSource.Url3;
                    aSource.Image3Bak = aSource.Image3;
                    aSource.Title4Bak = aSource.Title4;
                    aSource.Description4Bak = aSource.Description4;
                    aSource.Url4Bak = aSource.Url4;
                    aSource.Image4Bak = aSource.Image4;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// The cached status filters of BWindows.CopyImportStates's URL edit (UpdateWindowsState): both drop the stored
        /// entries of the four columns that the same file's cross-database paste filters on (65944, 65956,
        /// 65968, 65980), before the new validation results are added or when there are none.
        /// </summary>
        private sealed class ColumnPredicates
        {
            internal static readonly ColumnPredicates Instance = new ColumnPredicates();
            internal static Predicate<LocalStatusModel> ColumnPredicate5;
            internal static Predicate<LocalStatusModel> ColumnPredicate6;

            internal bool MatchColumn5(LocalStatusModel e)
            {
                return e.ColumnName == StringTable.StringTable.dFpVGWpYY4(65944) || e.ColumnName == StringTable.StringTable.dFpVGWpYY4(65956)
                    || e.ColumnName == StringTable.StringTable.dFpVGWpYY4(65968) || e.ColumnName == StringTable.StringTable.dFpVGWpYY4(65980);
            }

            internal bool MatchColumn6(LocalStatusModel e)
            {
                return MatchColumn5(e);
            }

            // BWindows.TaskStates's merges (VALUE CHOSEN, the original predicates' bodies are lost): an entry of one of the
            // columns the pass edits. 13/14 word delete and 15/16 word common: the title, description and URL
            // columns ClearDeletedWordFields and ApplyWordCommonEdits handle; 17/18 URL template: Url1-4 (URLEditFun).
            private static readonly string[] WordColumns =
            {
                Editor.Domain.EditorDB.TableColumn.CWindows.Title1, Editor.Domain.EditorDB.TableColumn.CWindows.Title2, Editor.Domain.EditorDB.TableColumn.CWindows.Title3, Editor.Domain.EditorDB.TableColumn.CWindows.Title4,
                Editor.Domain.EditorDB.TableColumn.CWindows.Description1, Editor.Domain.EditorDB.TableColumn.CWindows.Description2, Editor.Domain.EditorDB.TableColumn.CWindows.Description3, Editor.Domain.EditorDB.TableColumn.CWindows.Description4,
                Editor.Domain.EditorDB.TableColumn.CWindows.Url1, Editor.Domain.EditorDB.TableColumn.CWindows.Url2, Editor.Domain.EditorDB.TableColumn.CWindows.Url3, Editor.Domain.EditorDB.TableColumn.CWindows.Url4,
            };

            private static readonly string[] UrlColumns = { Editor.Domain.EditorDB.TableColumn.CWindows.Url1, Editor.Domain.EditorDB.TableColumn.CWindows.Url2, Editor.Domain.EditorDB.TableColumn.CWindows.Url3, Editor.Domain.EditorDB.TableColumn.CWindows.Url4 };

            internal bool MatchColumn13(LocalStatusModel e) { return Array.IndexOf(WordColumns, e.ColumnName) >= 0; }

            internal bool MatchColumn14(LocalStatusModel e) { return Array.IndexOf(WordColumns, e.ColumnName) >= 0; }

            internal bool MatchColumn15(LocalStatusModel e) { return Array.IndexOf(WordColumns, e.ColumnName) >= 0; }

            internal bool MatchColumn16(LocalStatusModel e) { return Array.IndexOf(WordColumns, e.ColumnName) >= 0; }

            internal bool MatchColumn17(LocalStatusModel e) { return Array.IndexOf(UrlColumns, e.ColumnName) >= 0; }

            internal bool MatchColumn18(LocalStatusModel e) { return Array.IndexOf(UrlColumns, e.ColumnName) >= 0; }
        }
    }
}

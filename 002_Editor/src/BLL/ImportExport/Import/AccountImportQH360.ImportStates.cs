/*
 * Imports rows of one record kind at a time (keywords, ideas, sublinks, phone numbers, windows,
 * guides, lists, links, short sublinks and short guides) from a DbDataReader into a parent group,
 * each through its own nested state class. The caller fills a state object's public fields (the
 * owning importer, parent group, grid and tree helpers and prepared insert commands) and then
 * calls its Process method. Every loop maps each row into a fresh model and, for most kinds,
 * rewrites tracking parameters when that setting is on. It then hands the model to an import
 * method on the importer, checks for cancellation before and after that call, and reports progress
 * while holding a lock on the shared task command. Keyword and idea loops also look for an
 * existing duplicate and choose between insert and update by the ImportOpt setting. The column
 * filter classes and the UUID matcher give simple per-item tests.
 */
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Linq;
using Prilarix.Common;
using Editor.BLL.Factory;
using System.Data.Common;
using Editor.BLL.EditorDB;
using Editor.Domain.Common;
using System.ComponentModel;
using System.Data.SQLite;
using Editor.Domain.Common.Import;
using Editor.Domain.SQL.Model;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB.TableColumn;

namespace Editor.BLL.ImportExport.Import
{
    /// <summary>
    /// QH用户账户文件导入
    /// </summary>
    public partial class AccountImportQH360
    {
        /// <summary>
        /// 关键词导入
        /// </summary>
        private sealed partial class KeywordProcessState
        {
            /// <summary>
            /// 关键词导入
            /// </summary>
            /// <param name="_Reader"></param>
            internal void ProcessKeywordRows(DbDataReader _Reader)
            {
                // Rows are read until the reader is exhausted; an empty reader imports nothing and
                // sends no progress report. The caller owns the reader, and this method never
                // closes it.
                while (_Reader.Read())
                {
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // A cancel set between rows stops the loop before the next row is mapped,
                        // so rows after this point are never read.
                        return;
                    }
                    //转换成关键词
                    MKeyword _Keyword = new MKeyword();
                    // A new model is built for each row so that no field values carry over from
                    // the previous row.
                    BKeyword.ReaderToModel(_Reader, _Keyword);
                    //导入参数
                    if (Importer.SelectResult.Setting.ParameterOpt == ParameterOperat.Yes)
                    {
                        // This runs only when the parameter option is Yes, and before the
                        // duplicate lookup and the save, so whichever path follows works with the
                        // rewritten tracking parameters.
                        BKeyword.UpdateTrackPara(Importer.taskCommand.Key, _Keyword, Importer.keywordValidColumns, Importer.trackParaKeys, Importer.trackParaValues);
                    }
                    //取得关键词
                    Int64 _uuid = _Keyword.UUID;
                    //取得关键词是否重复
                    MKeyword _RepeatKeyword = null;
                    // When the parent group is itself tagged as added, the database lookup is
                    // skipped and the row always takes the insert path below.
                    if (aParentModel.Tag == ETagType.Add)
                    {
                        _RepeatKeyword = null;
                    }
                    else
                    {
                        // This searches the same plan and group for a keyword with the same Repeat
                        // value, loading the columns in _Columns. A non-null result sends the row
                        // to the update path.
                        _RepeatKeyword = BKeyword.GetByRepeat(Importer.taskCommand.Key, aParentModel.PlanUUID, aParentModel.UUID, _Keyword.Repeat, _Columns.ToArray());
                    }
                    //导入关键词
                    if (_RepeatKeyword == null)
                    {
                        //新增
                        if ((Importer.SelectResult.Setting.ImportOpt == ImportOperat.Add) || (Importer.SelectResult.Setting.ImportOpt == ImportOperat.All))
                        {
                            // The insert runs only for ImportOpt Add or All. With Update alone
                            // this branch does nothing, and _ImportReport keeps the value it last
                            // held when it is reported below.
                            _ImportReport = Importer.ImportKeywordRecord(_KeywordInsertCommand, aParentModel, _GridAgent, _TreeStatus, _Keyword, _RepeatKeyword);
                        }
                    }
                    else
                    {
                        //修改
                        if ((Importer.SelectResult.Setting.ImportOpt == ImportOperat.Update) || (Importer.SelectResult.Setting.ImportOpt == ImportOperat.All))
                        {
                            // The update runs only for ImportOpt Update or All. It receives the
                            // update and tag commands, the column list to update and the existing
                            // duplicate record.
                            _ImportReport = Importer.ImportKeywordRow(_KeywordUpdateCommand, _KeywordTagCommand, aParentModel, _UpdateColumns, _TreeStatus, _Keyword, _RepeatKeyword);
                        }
                    }
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // A second check after the write means a cancel raised during the import
                        // skips the tag update and the progress report for this row.
                        return;
                    }
                    //更新标签
                    if (Importer.SelectResult.Setting.TagKeywordOpt == TagKeywordOperat.Replace)
                    {
                        // With the Replace option, tabs are updated after the insert or update on
                        // the same connection. The method receives the duplicate (null on the
                        // insert path) and the imported keyword.
                        BTabs.UpdateTabs(Importer.taskCommand, _ImportKey, _DBHelper.Conn, _RepeatKeyword, _Keyword);
                    }
                    //导入报告
                    lock (Importer.taskCommand)
                    {
                        // Locking on taskCommand keeps ReportValue calls from overlapping with any
                        // other code that locks the same object. The progress counters are passed
                        // as the importer holds them, and nothing here changes them.
                        Importer.taskCommand.ReportValue(Importer.currentProgress, Importer.totalProgress, _ImportReport);
                    }
                }
            }
        }

        /// <summary>
        /// 关键词更新列
        /// </summary>
        private sealed class KeywordImportState
        {
            /// <summary>
            /// Column names to compare against; this must be assigned before either method is
            /// called, since Contains on a null list throws. The comparison uses default string
            /// equality, which is case-sensitive.
            /// </summary>
            public List<string> aUpdateColumns;

            /// <summary>
            /// 关键词
            /// </summary>
            /// <param name="e"></param>
            /// <returns></returns>
            internal Boolean IsUpdateColumn(LocalStatusModel e)
            {
                // Returns true when the status entry's column name is in the list, and the
                // signature fits a Predicate<LocalStatusModel>. For example, with the list
                // {"Price"}, ColumnName "Price" gives true and "price" gives false.
                return aUpdateColumns.Contains(e.ColumnName);
            }

            /// <summary>
            /// 关键词
            /// </summary>
            /// <param name="e"></param>
            /// <returns></returns>
            internal Boolean IsUpdateColumnStatus(LocalStatusModel e)
            {
                // Gives the same result as IsUpdateColumn for any input.
                return aUpdateColumns.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// 创意导入
        /// </summary>
        private sealed class IdeaInsertState
        {
            /// <summary>
            /// The owning importer supplies the settings, task command, progress counters,
            /// tracking-parameter lists and the ImportIdea and ImportIdeaUpdate methods. All fields
            /// must be set before ProcessIdeaRows is called.
            /// </summary>
            public AccountImportQH360 Importer;
            /// <summary>
            /// This key is passed to the idea tracking-parameter update, whereas the duplicate
            /// lookup uses the task command's key.
            /// </summary>
            public DBKey _ImportKey;
            public MGroup aParentModel;
            /// <summary>
            /// Holds the report of the last row that was imported; it is overwritten only when an
            /// insert or update runs.
            /// </summary>
            public ImportReportModel _ImportReport;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// This command is used only on the insert path; the two below are used only on the
            /// update path.
            /// </summary>
            public DbCommand _IdeaInsertCommand;
            public DbCommand _IdeaUpdateCommand;
            public DbCommand _IdeaTagCommand;
            /// <summary>
            /// Column names passed to ImportIdeaUpdate to choose which fields of the existing idea
            /// are written.
            /// </summary>
            public List<string> _UpdateColumns;

            /// <summary>
            /// 创意导入
            /// </summary>
            /// <param name="_Reader"></param>
            internal void ProcessIdeaRows(DbDataReader _Reader)
            {
                // The loop follows the same read, cancel, import, cancel and report order as the
                // keyword loop.
                while (_Reader.Read())
                {
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // Stops before the next row is mapped; the caller still owns the reader.
                        return;
                    }
                    //转换成创意
                    MIdea _Idea = new MIdea();
                    // A fresh idea is filled from the current row.
                    BIdea.ReaderToModel(_Reader, _Idea);
                    //导入参数
                    if (Importer.SelectResult.Setting.ParameterOpt == ParameterOperat.Yes)
                    {
                        // Tracking parameters are rewritten against the idea column list using
                        // _ImportKey, and only when the parameter option is Yes.
                        BIdea.UpdateTrackPara(_ImportKey, _Idea, Importer.ideaValidColumns, Importer.trackParaKeys, Importer.trackParaValues);
                    }
                    //清除描述2
                    if (Importer.SelectResult.Setting.Desc2Opt == Desc2Operat.Empty)
                    {
                        // With the Empty option, the second description is blanked before the
                        // duplicate lookup and the save, so both the insert and update paths store
                        // an empty Desc2.
                        _Idea.Desc2 = "";
                    }
                    //取得创意
                    Int64 _uuid = _Idea.UUID;
                    //取得创意是否重复
                    MIdea _RepeatIdea = null;
                    // A newly added parent group skips the lookup, so every row is inserted when
                    // ImportOpt allows adds.
                    if (aParentModel.Tag == ETagType.Add)
                    {
                        _RepeatIdea = null;
                    }
                    else
                    {
                        // A match is sought by Repeat value within the same plan and group, and
                        // only the Title, Desc1 and VisitUrl columns of the match are loaded.
                        _RepeatIdea = BIdea.GetByRepeat(Importer.taskCommand.Key, aParentModel.PlanUUID, aParentModel.UUID, _Idea.Repeat, new string[] { CIdea.Title, CIdea.Desc1, CIdea.VisitUrl });
                    }
                    //导入创意
                    if (_RepeatIdea == null)
                    {
                        //新增
                        if ((Importer.SelectResult.Setting.ImportOpt == ImportOperat.Add) || (Importer.SelectResult.Setting.ImportOpt == ImportOperat.All))
                        {
                            // Inserted only for ImportOpt Add or All; otherwise _ImportReport is
                            // left unchanged.
                            _ImportReport = Importer.ImportIdea(_IdeaInsertCommand, aParentModel, _GridAgent, _TreeStatus, _Idea, _RepeatIdea);
                        }
                    }
                    else
                    {
                        //修改
                        if ((Importer.SelectResult.Setting.ImportOpt == ImportOperat.Update) || (Importer.SelectResult.Setting.ImportOpt == ImportOperat.All))
                        {
                            // Updated only for ImportOpt Update or All, through the update and tag
                            // commands and the chosen columns.
                            _ImportReport = Importer.ImportIdeaUpdate(_IdeaUpdateCommand, _IdeaTagCommand, aParentModel, _UpdateColumns, _TreeStatus, _Idea, _RepeatIdea);
                        }
                    }
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // A cancel raised during the write skips this row's progress report.
                        return;
                    }
                    //导入报告
                    lock (Importer.taskCommand)
                    {
                        // Progress is reported under the shared task-command lock, as in every
                        // other loop here.
                        Importer.taskCommand.ReportValue(Importer.currentProgress, Importer.totalProgress, _ImportReport);
                    }
                }
            }
        }

        /// <summary>
        /// 创意更新列
        /// </summary>
        private sealed class IdeaColumnFilter
        {
            /// <summary>
            /// Must be set before use; lookups are case-sensitive, and a null list throws.
            /// </summary>
            public List<string> aUpdateColumns;

            /// <summary>
            /// 创意
            /// </summary>
            /// <param name="e"></param>
            /// <returns></returns>
            internal Boolean IsUpdateColumn(LocalStatusModel e)
            {
                // True when the entry's column name is in the list, which makes it usable as a
                // Predicate<LocalStatusModel>.
                return aUpdateColumns.Contains(e.ColumnName);
            }

            /// <summary>
            /// 创意
            /// </summary>
            /// <param name="e"></param>
            /// <returns></returns>
            internal Boolean IsUpdateColumnStatus(LocalStatusModel e)
            {
                // Returns the same result as IsUpdateColumn.
                return aUpdateColumns.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// 分链接导入
        /// </summary>
        private sealed class SublinkInsertState
        {
            /// <summary>
            /// Sublink state: these fields must be set before ProcessSublinkRows runs.
            /// </summary>
            public AccountImportQH360 Importer;
            public ImportReportModel _ImportReport;
            public MGroup aParentModel;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// The prepared insert command handed to ImportSublink for every row.
            /// </summary>
            public DbCommand _SublinkInsertCommand;

            /// <summary>
            /// 分链接导入
            /// </summary>
            /// <param name="_Reader"></param>
            internal void ProcessSublinkRows(DbDataReader _Reader)
            {
                // Unlike the keyword and idea loops, there is no duplicate lookup and no ImportOpt
                // test, so every row read goes to the insert.
                while (_Reader.Read())
                {
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // Cancel check before each row is mapped.
                        return;
                    }
                    //转换成分链接
                    MSublink _Sublink = new MSublink();
                    // No tracking parameters are rewritten for sublinks; the model goes straight
                    // to ImportSublink.
                    BSublink.ReaderToModel(_Reader, _Sublink);
                    //取得实例
                    Int64 _uuid = _Sublink.UUID;
                    //新增
                    _ImportReport = Importer.ImportSublink(_SublinkInsertCommand, aParentModel, _GridAgent, _TreeStatus, _Sublink);
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // A cancel raised during the insert skips this row's report.
                        return;
                    }
                    //导入报告
                    lock (Importer.taskCommand)
                    {
                        // The report is sent while holding the task-command lock.
                        Importer.taskCommand.ReportValue(Importer.currentProgress, Importer.totalProgress, _ImportReport);
                    }
                }
            }
        }

        /// <summary>
        /// 手机号导入
        /// </summary>
        private sealed class PhoneInsertState
        {
            /// <summary>
            /// Phone state, filled by the caller before ProcessPhoneRows.
            /// </summary>
            public AccountImportQH360 Importer;
            public ImportReportModel _ImportReport;
            public MGroup aParentModel;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Insert command passed to ImportPhone for every row.
            /// </summary>
            public DbCommand _PhoneInsertCommand;

            /// <summary>
            /// 手机号导入
            /// </summary>
            /// <param name="_Reader"></param>
            internal void ProcessPhoneRows(DbDataReader _Reader)
            {
                // Every row is inserted: there is no duplicate check, ImportOpt test or
                // tracking-parameter step.
                while (_Reader.Read())
                {
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // Stops before mapping the next row.
                        return;
                    }
                    //转换成手机号
                    MPhone _Phone = new MPhone();
                    // A fresh phone model is filled from the current row.
                    BPhone.ReaderToModel(_Reader, _Phone);
                    //取得实例
                    Int64 _uuid = _Phone.UUID;
                    //新增
                    _ImportReport = Importer.ImportPhone(_PhoneInsertCommand, aParentModel, _GridAgent, _TreeStatus, _Phone);
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // A cancel raised during the insert skips the report.
                        return;
                    }
                    //导入报告
                    lock (Importer.taskCommand)
                    {
                        // Progress is reported under the task-command lock.
                        Importer.taskCommand.ReportValue(Importer.currentProgress, Importer.totalProgress, _ImportReport);
                    }
                }
            }
        }

        /// <summary>
        /// 窗口导入
        /// </summary>
        private sealed class WindowsImportState
        {
            /// <summary>
            /// Window state; _ValidColumns and the insert command must be set before
            /// ProcessWindowsRows.
            /// </summary>
            public AccountImportQH360 Importer;
            public ImportReportModel _ImportReport;
            public MGroup aParentModel;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// The column list passed to the window tracking-parameter update, supplied per state
            /// object and not read from the importer.
            /// </summary>
            public List<string> _ValidColumns;
            public DbCommand _WindowsInsertCommand;

            /// <summary>
            /// 窗口导入
            /// </summary>
            /// <param name="_Reader"></param>
            internal void ProcessWindowsRows(DbDataReader _Reader)
            {
                // Every row is inserted through ImportWindows, with no duplicate check.
                while (_Reader.Read())
                {
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // Stops before mapping the next row.
                        return;
                    }
                    //转换成窗口
                    MWindows _Windows = new MWindows();
                    // A fresh window model is filled from the current row.
                    BWindows.ReaderToModel(_Reader, _Windows);
                    //取得窗口
                    Int64 _uuid = _Windows.UUID;
                    //导入参数
                    if (Importer.SelectResult.Setting.ParameterOpt == ParameterOperat.Yes)
                    {
                        // Only with the parameter option Yes; this runs before the insert, so the
                        // stored record carries the rewritten parameters.
                        BWindows.UpdateTrackPara(Importer.taskCommand.Key, _Windows, _ValidColumns, Importer.trackParaKeys, Importer.trackParaValues);
                    }
                    //新增
                    _ImportReport = Importer.ImportWindows(_WindowsInsertCommand, aParentModel, _GridAgent, _TreeStatus, _Windows);
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // A cancel raised during the insert skips the report.
                        return;
                    }
                    //导入报告
                    lock (Importer.taskCommand)
                    {
                        // Reported under the task-command lock.
                        Importer.taskCommand.ReportValue(Importer.currentProgress, Importer.totalProgress, _ImportReport);
                    }
                }
            }
        }

        /// <summary>
        /// 引导页导入
        /// </summary>
        private sealed class GuidesImportState
        {
            /// <summary>
            /// Guide state, filled by the caller before ProcessGuidesRows.
            /// </summary>
            public AccountImportQH360 Importer;
            public ImportReportModel _ImportReport;
            public MGroup aParentModel;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Column list used by the guide tracking-parameter update.
            /// </summary>
            public List<string> _ValidColumns;
            public DbCommand _GuidesInsertCommand;

            /// <summary>
            /// 引导页导入
            /// </summary>
            /// <param name="_Reader"></param>
            internal void ProcessGuidesRows(DbDataReader _Reader)
            {
                // Every row is inserted through ImportGuides, with no duplicate check.
                while (_Reader.Read())
                {
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // Stops before mapping the next row.
                        return;
                    }
                    //转换成引导页
                    MGuides _Guides = new MGuides();
                    // A fresh guide model is filled from the current row.
                    BGuides.ReaderToModel(_Reader, _Guides);
                    //取得引导页
                    Int64 _uuid = _Guides.UUID;
                    //导入参数
                    if (Importer.SelectResult.Setting.ParameterOpt == ParameterOperat.Yes)
                    {
                        // Rewritten only when the parameter option is Yes, before the insert.
                        BGuides.UpdateTrackPara(Importer.taskCommand.Key, _Guides, _ValidColumns, Importer.trackParaKeys, Importer.trackParaValues);
                    }
                    //新增
                    _ImportReport = Importer.ImportGuides(_GuidesInsertCommand, aParentModel, _GridAgent, _TreeStatus, _Guides);
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // A cancel raised during the insert skips the report.
                        return;
                    }
                    //导入报告
                    lock (Importer.taskCommand)
                    {
                        // Reported under the task-command lock.
                        Importer.taskCommand.ReportValue(Importer.currentProgress, Importer.totalProgress, _ImportReport);
                    }
                }
            }
        }

        /// <summary>
        /// 列表导入
        /// </summary>
        private sealed class ListsImportState
        {
            /// <summary>
            /// List state, filled by the caller before ProcessListsRows.
            /// </summary>
            public AccountImportQH360 Importer;
            public ImportReportModel _ImportReport;
            public MGroup aParentModel;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Column list used by the list tracking-parameter update.
            /// </summary>
            public List<string> _ValidColumns;
            public DbCommand _ListsInsertCommand;

            /// <summary>
            /// 列表导入
            /// </summary>
            /// <param name="_Reader"></param>
            internal void ProcessListsRows(DbDataReader _Reader)
            {
                // Every row is inserted through ImportLists, with no duplicate check.
                while (_Reader.Read())
                {
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // Stops before mapping the next row.
                        return;
                    }
                    //转换成列表
                    MLists _Lists = new MLists();
                    // A fresh list model is filled from the current row.
                    BLists.ReaderToModel(_Reader, _Lists);
                    //取得列表
                    Int64 _uuid = _Lists.UUID;
                    //导入参数
                    if (Importer.SelectResult.Setting.ParameterOpt == ParameterOperat.Yes)
                    {
                        // Rewritten only when the parameter option is Yes, before the insert.
                        BLists.UpdateTrackPara(Importer.taskCommand.Key, _Lists, _ValidColumns, Importer.trackParaKeys, Importer.trackParaValues);
                    }
                    //新增
                    _ImportReport = Importer.ImportLists(_ListsInsertCommand, aParentModel, _GridAgent, _TreeStatus, _Lists);
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // A cancel raised during the insert skips the report.
                        return;
                    }
                    //导入报告
                    lock (Importer.taskCommand)
                    {
                        // Reported under the task-command lock.
                        Importer.taskCommand.ReportValue(Importer.currentProgress, Importer.totalProgress, _ImportReport);
                    }
                }
            }
        }

        /// <summary>
        /// 推广链接导入
        /// </summary>
        private sealed class LinksImportState
        {
            /// <summary>
            /// Link state, filled by the caller before ProcessLinksRows.
            /// </summary>
            public AccountImportQH360 Importer;
            public ImportReportModel _ImportReport;
            public MGroup aParentModel;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Column list used by the link tracking-parameter update.
            /// </summary>
            public List<string> _ValidColumns;
            public DbCommand _LinksInsertCommand;

            /// <summary>
            /// 推广链接导入
            /// </summary>
            /// <param name="_Reader"></param>
            internal void ProcessLinksRows(DbDataReader _Reader)
            {
                // Every row is saved through SaveLinks, with no duplicate check.
                while (_Reader.Read())
                {
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // Stops before mapping the next row.
                        return;
                    }
                    //转换成推广链接
                    MLinks _Links = new MLinks();
                    // A fresh link model is filled from the current row.
                    BLinks.ReaderToModel(_Reader, _Links);
                    // A null or empty Dece1 is replaced with "0" before the save, so the stored
                    // value is never blank. For example, an empty cell becomes "0", while " " (a
                    // space) stays as it is.
                    if (String.IsNullOrEmpty(_Links.Dece1))
                    {
                        _Links.Dece1 = "0";
                    }
                    // Dece2 gets the same null-or-empty default of "0", independently of Dece1.
                    if (String.IsNullOrEmpty(_Links.Dece2))
                    {
                        _Links.Dece2 = "0";
                    }
                    //取得推广链接
                    Int64 _uuid = _Links.UUID;
                    //导入参数
                    if (Importer.SelectResult.Setting.ParameterOpt == ParameterOperat.Yes)
                    {
                        // Rewritten only when the parameter option is Yes, after the defaults are
                        // applied.
                        BLinks.UpdateTrackPara(Importer.taskCommand.Key, _Links, _ValidColumns, Importer.trackParaKeys, Importer.trackParaValues);
                    }
                    //新增
                    _ImportReport = Importer.SaveLinks(_LinksInsertCommand, aParentModel, _GridAgent, _TreeStatus, _Links);
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // A cancel raised during the save skips the report.
                        return;
                    }
                    //导入报告
                    lock (Importer.taskCommand)
                    {
                        // Reported under the task-command lock.
                        Importer.taskCommand.ReportValue(Importer.currentProgress, Importer.totalProgress, _ImportReport);
                    }
                }
            }
        }

        /// <summary>
        /// 计算机短链导入
        /// </summary>
        private sealed class PCShortSublinksImportState
        {
            /// <summary>
            /// Computer short-sublink state, filled before ProcessPCShortSublinksRows.
            /// </summary>
            public AccountImportQH360 Importer;
            public ImportReportModel _ImportReport;
            public MGroup aParentModel;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Column list used by this kind's tracking-parameter update.
            /// </summary>
            public List<string> _ValidColumns;
            public DbCommand _PCShortSublinksInsertCommand;

            /// <summary>
            /// 计算机短链导入
            /// </summary>
            /// <param name="_Reader"></param>
            internal void ProcessPCShortSublinksRows(DbDataReader _Reader)
            {
                // Every row is saved through SavePCShortSublinks, with no duplicate check.
                while (_Reader.Read())
                {
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // Stops before mapping the next row.
                        return;
                    }
                    //转换成计算机短链
                    MPCShortSublinks _PCShortSublinks = new MPCShortSublinks();
                    // A fresh model is filled from the current row.
                    BPCShortSublinks.ReaderToModel(_Reader, _PCShortSublinks);
                    //取得计算机短链
                    Int64 _uuid = _PCShortSublinks.UUID;
                    //导入参数
                    if (Importer.SelectResult.Setting.ParameterOpt == ParameterOperat.Yes)
                    {
                        // Rewritten only when the parameter option is Yes, before the save.
                        BPCShortSublinks.UpdateTrackPara(Importer.taskCommand.Key, _PCShortSublinks, _ValidColumns, Importer.trackParaKeys, Importer.trackParaValues);
                    }
                    //新增
                    _ImportReport = Importer.SavePCShortSublinks(_PCShortSublinksInsertCommand, aParentModel, _GridAgent, _TreeStatus, _PCShortSublinks);
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // A cancel raised during the save skips the report.
                        return;
                    }
                    //导入报告
                    lock (Importer.taskCommand)
                    {
                        // Reported under the task-command lock.
                        Importer.taskCommand.ReportValue(Importer.currentProgress, Importer.totalProgress, _ImportReport);
                    }
                }
            }
        }

        /// <summary>
        /// 手机短链导入
        /// </summary>
        private sealed class MobileShortSublinksImportState
        {
            /// <summary>
            /// Mobile short-sublink state, filled before ProcessMobileShortSublinksRows.
            /// </summary>
            public AccountImportQH360 Importer;
            public ImportReportModel _ImportReport;
            public MGroup aParentModel;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Column list used by this kind's tracking-parameter update.
            /// </summary>
            public List<string> _ValidColumns;
            public DbCommand _MobileShortSublinksInsertCommand;

            /// <summary>
            /// 手机短链导入
            /// </summary>
            /// <param name="_Reader"></param>
            internal void ProcessMobileShortSublinksRows(DbDataReader _Reader)
            {
                // Every row is saved through SaveMobileShortSublinks, with no duplicate check.
                while (_Reader.Read())
                {
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // Stops before mapping the next row.
                        return;
                    }
                    //转换成手机短链
                    MMobileShortSublinks _MobileShortSublinks = new MMobileShortSublinks();
                    // A fresh model is filled from the current row.
                    BMobileShortSublinks.ReaderToModel(_Reader, _MobileShortSublinks);
                    //取得手机短链
                    Int64 _uuid = _MobileShortSublinks.UUID;
                    //导入参数
                    if (Importer.SelectResult.Setting.ParameterOpt == ParameterOperat.Yes)
                    {
                        // Rewritten only when the parameter option is Yes, before the save.
                        BMobileShortSublinks.UpdateTrackPara(Importer.taskCommand.Key, _MobileShortSublinks, _ValidColumns, Importer.trackParaKeys, Importer.trackParaValues);
                    }
                    //新增
                    _ImportReport = Importer.SaveMobileShortSublinks(_MobileShortSublinksInsertCommand, aParentModel, _GridAgent, _TreeStatus, _MobileShortSublinks);
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // A cancel raised during the save skips the report.
                        return;
                    }
                    //导入报告
                    lock (Importer.taskCommand)
                    {
                        // Reported under the task-command lock.
                        Importer.taskCommand.ReportValue(Importer.currentProgress, Importer.totalProgress, _ImportReport);
                    }
                }
            }
        }

        /// <summary>
        /// 短链引导页导入
        /// </summary>
        private sealed class ShortGuidesImportState
        {
            /// <summary>
            /// Short-guide state, filled before ProcessShortGuidesRows.
            /// </summary>
            public AccountImportQH360 Importer;
            public ImportReportModel _ImportReport;
            public MGroup aParentModel;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Column list used by this kind's tracking-parameter update.
            /// </summary>
            public List<string> _ValidColumns;
            public DbCommand _ShortGuidesInsertCommand;

            /// <summary>
            /// 短链引导页导入
            /// </summary>
            /// <param name="_Reader"></param>
            internal void ProcessShortGuidesRows(DbDataReader _Reader)
            {
                // Every row is saved through SaveShortGuides, with no duplicate check.
                while (_Reader.Read())
                {
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // Stops before mapping the next row.
                        return;
                    }
                    //转换成短链引导页
                    MShortGuides _ShortGuides = new MShortGuides();
                    // A fresh model is filled from the current row.
                    BShortGuides.ReaderToModel(_Reader, _ShortGuides);
                    //取得短链引导页
                    Int64 _uuid = _ShortGuides.UUID;
                    //导入参数
                    if (Importer.SelectResult.Setting.ParameterOpt == ParameterOperat.Yes)
                    {
                        // Rewritten only when the parameter option is Yes, before the save.
                        BShortGuides.UpdateTrackPara(Importer.taskCommand.Key, _ShortGuides, _ValidColumns, Importer.trackParaKeys, Importer.trackParaValues);
                    }
                    //新增
                    _ImportReport = Importer.SaveShortGuides(_ShortGuidesInsertCommand, aParentModel, _GridAgent, _TreeStatus, _ShortGuides);
                    //检测是否停止
                    if (Importer.taskCommand.IsCancel)
                    {
                        // A cancel raised during the save skips the report.
                        return;
                    }
                    //导入报告
                    lock (Importer.taskCommand)
                    {
                        // Reported under the task-command lock.
                        Importer.taskCommand.ReportValue(Importer.currentProgress, Importer.totalProgress, _ImportReport);
                    }
                }
            }
        }

        /// <summary>
        /// 按UUID匹配标签
        /// </summary>
        private sealed partial class TabsUuidMatcher
        {
            /// <summary>
            /// The UUID to match; it must be set before MatchesUuid is used.
            /// </summary>
            public long Uuid;

            /// <summary>
            /// The signature fits a Predicate&lt;MTabs&gt;, so an instance can be passed to list
            /// searches such as Find or Exists.
            /// </summary>
            internal Boolean MatchesUuid(MTabs c)
            {
                // Exact equality on the 64-bit value: with Uuid set to 42, only tabs whose UUID is
                // 42 match.
                return c.UUID == Uuid;
            }
        }
    }
}

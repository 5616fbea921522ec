/*
 * Imports parsed CSV row packages for groups, keywords and ideas into the editor database. Each
 * method takes one row, writes it through the DAL, and returns an ImportReportModel; any exception
 * is logged and turned into an error report carrying the row's line number instead of being
 * thrown. Keyword and idea rows are attached to a group found by their parent plan and group
 * names. They are matched against stored rows by their Repeat value and then added or updated
 * according to ImportOpt. DbCommands are cached per data type in insertCommands, updateCommands
 * and defaultTagCommands and reused across rows, while the touched UUIDs are collected in
 * GroupPlanUuids, KeywordGroupUuids and UpdatedKeywordUuids.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.EditorDB.TableColumn;

namespace Editor.BLL.ImportExport.Import
{
    public partial class CsvImportQH360
    {
        /// <summary>
        /// Inserts one group under the plan given by item and registers it with the grid index,
        /// tree node and edit status factories so later keyword rows can find and display it.
        /// Validation failures do not stop the insert; they are stored on the row as LocalStatus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel ImportGroup(ImportPackageModel model, DbConnection cnn
            , GridIndexFactory gridIndexFac, TreeNodeFactory treeNodeFac, TreeEditStatusFactory statusFac
            , MGroup groupModel, MGroup planModel, MPlan item)
        {
            ImportReportModel importReport = new ImportReportModel();
            importReport.DataType = EDataType.Group;
            importReport.isError = false;

            try
            {
                // Defaults are applied first, so the plan UUID and ID assigned right after them
                // are the ones that get stored.
                BGroup.SetAddDefault(taskCommand.Key, groupModel);
                groupModel.PlanUUID = item.UUID;
                groupModel.PlanID = item.ID;

                // Repeat and Bak are computed before validation and the insert, so the stored row
                // carries them.
                BGroup.UpdateRepeat(groupModel);
                BGroup.UpdateBak(groupModel);
                List<ValidResult> ls_Valid = BGroup.ToValid(taskCommand.Key, groupModel, null, true);
                List<LocalStatusModel> ls_LocalStatus = null;
                // Each validation result becomes one LocalStatusModel holding the column name and
                // error code. No results leaves LocalStatus as an empty string; two failing
                // columns give a JSON array of two entries.
                if (ls_Valid != null && ls_Valid.Count > 0)
                {
                    ls_LocalStatus = new List<LocalStatusModel>();
                    foreach (ValidResult v in ls_Valid)
                    {
                        LocalStatusModel local = new LocalStatusModel();
                        local.ColumnName = v.ColumnName;
                        local.ErrorCode = v.ErrorCode;
                        ls_LocalStatus.Add(local);
                    }
                }
                if (ls_LocalStatus == null || ls_LocalStatus.Count == 0)
                {
                    groupModel.LocalStatus = "";
                }
                else
                {
                    groupModel.LocalStatus = JsonHelper.SerializeObject(ls_LocalStatus);
                }

                DbCommand command = null;
                // The insert command is built once per data type and kept in insertCommands; later
                // group rows only rebind its parameters.
                if (insertCommands.ContainsKey(EDataType.Group))
                {
                    command = insertCommands[EDataType.Group];
                }
                else
                {
                    command = DalFactory.EditorDB.Group.GetInsertCommand(cnn);
                    insertCommands[EDataType.Group] = command;
                }
                Factory.DalFactory.EditorDB.Group.SetParameter(command, groupModel);
                DalFactory.EditorDB.Group.ExecuteNonQuery(command);

                // The dictionary is used as a set of plan UUIDs, so importing several groups into
                // one plan leaves a single entry.
                GroupPlanUuids[groupModel.PlanUUID] = groupModel.PlanUUID;

                // The group is registered under its parent plan's UUID, the same key used for the
                // tree node and the edit status below.
                gridIndexFac.Add(EDataType.Group, item.UUID, groupModel.UUID);

                treeNodeFac.Add(EDataType.Group, item.UUID
                    , groupModel.UUID, aID: 0
                    , groupModel.Name, groupModel.Pause);
                statusFac.Add(EDataType.Group, item.UUID);

                RecordLocalStatus(item.Name, groupModel.Name, groupModel);

                return importReport;
            }
            catch (Exception er)
            {
                // The error report carries the row's line and the exception message but no column
                // title or value, unlike the field-format errors raised while parsing.
                LogContext.GetLogger().Print.Error(er);
                importReport.isError = true;
                importReport.ErrorData = getErrorData(model.Line, null, null, er.Message);
                return importReport;
            }
        }

        /// <summary>
        /// Handles one keyword row. It parses the cells, finds the target group, and looks for a
        /// stored keyword with the same Repeat in that plan and group. It then inserts or updates
        /// the keyword depending on ImportOpt, and finally reconciles tabs when TagKeywordOpt is
        /// Replace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel ImportKeyword(DbConnection cnn, GridIndexFactory gridIndexFac
            , TreeEditStatusFactory statusFac, ImportPackageModel model)
        {
            ImportReportModel importReport = new ImportReportModel();
            importReport.DataType = EDataType.Keyword;
            importReport.isError = false;

            try
            {
                // These columns are the only ones loaded for the matched stored keyword;
                // UpdateKeyword needs its UUID, ID, Tag and LocalStatus.
                List<string> keyColumns = new List<string>()
                {
                    CKeyword.UUID, CKeyword.ID
                    , CKeyword.Tag, CKeyword.LocalStatus
                };
                // In Replace mode the stored URLs and Tabs are loaded too, so BTabs.UpdateTabs can
                // compare the old values with the new ones.
                if(selectResult.Setting.TagKeywordOpt == TagKeywordOperat.Replace)
                {
                    keyColumns.AddRange(new List<string>() {CKeyword.VisitUrl
                        ,CKeyword.Tabs,CKeyword.MobileVisitUrl});
                }
                MGroup planModel = this.GetGroup(model.ParentPlanName, model.ParentGroupName);
                // An empty package or a parent group that cannot be found returns the fresh report
                // with isError false, so the row is skipped without being reported.
                if (model.Package == null || model.Package.Count == 0 || planModel == null)
                {
                    return importReport;
                }
                MKeyword keyModel = new MKeyword();
                importReport = ParseKeywordRows(model, out keyModel);
                // Tracking parameters are applied to the parsed keyword before the parse error is
                // checked; a failed parse still returns without writing anything.
                if (selectResult.Setting.ParameterOpt == ParameterOperat.Yes)
                {
                    BKeyword.UpdateTrackPara(taskCommand.Key, keyModel, KeywordTrackParams, TrackParamName, TrackParamValue);
                }
                if (importReport.isError)
                {
                    return importReport;
                }
                // Repeat is derived from the parsed fields and is the key GetByRepeat uses to find
                // an existing keyword within the same plan and group.
                BKeyword.UpdateRepeat(keyModel);

                MKeyword keyModelOld = null;
                keyModelOld = BKeyword.GetByRepeat(taskCommand.Key, planModel.PlanUUID, planModel.UUID, keyModel.Repeat, keyColumns.ToArray());
                // ImportOpt decides the action. Add inserts only new keywords, Update changes only
                // matched ones, and All does both. Any other combination leaves the row untouched
                // and returns a non-error report.
                if (keyModelOld == null)
                {
                    if (selectResult.Setting.ImportOpt == ImportOperat.Add || selectResult.Setting.ImportOpt == ImportOperat.All)
                    {
                        importReport = ToAdd(model, cnn, gridIndexFac, statusFac, keyModel, keyModelOld, planModel);
                        if (importReport.isError)
                        {
                            return importReport;
                        }
                    }
                }
                else
                {
                    if (selectResult.Setting.ImportOpt == ImportOperat.Update || selectResult.Setting.ImportOpt == ImportOperat.All)
                    {
                        importReport = UpdateKeyword(model, cnn, statusFac, keyModel, keyModelOld, planModel);
                        if (importReport.isError)
                        {
                            return importReport;
                        }
                    }
                }

                // This runs whether the keyword was added, updated or skipped. When no stored
                // keyword matched, keyModelOld is null here.
                if (selectResult.Setting.TagKeywordOpt == TagKeywordOperat.Replace)
                {
                    BTabs.UpdateTabs(taskCommand, taskCommand.Key, cnn, keyModelOld, keyModel);
                }

                return importReport;
            }
            catch (Exception er)
            {
                LogContext.GetLogger().Print.Error(er);
                importReport.isError = true;
                importReport.ErrorData = getErrorData(model.Line, null, null, er.Message);
                return importReport;
            }
        }

        /// <summary>
        /// 设置键值
        /// </summary>
        /// <param name="model"></param>
        /// <param name="keyModel"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel ParseKeywordRows(ImportPackageModel model, out MKeyword keyModel)
        {
            // Builds a keyword from the row's cells. Only Word, Pause, Price, MatchType, VisitUrl
            // and MobileVisitUrl are read; other columns are ignored. If a column appears twice,
            // its last cell wins.
            ImportReportModel importReport = new ImportReportModel();
            importReport.DataType = EDataType.Keyword;
            importReport.isError = false;
            keyModel = new MKeyword();
            try
            {
                foreach (ImportDataModel item in model.Package)
                {
                    switch (item.Column)
                    {
                        case CKeyword.Word:
                            keyModel.Word = item.Data.Trim();
                            // This stores the byte length under Encoding.Default, not the
                            // character count; for example, the ASCII word "shoes" gives 5.
                            keyModel.WordLength = System.Text.Encoding.Default.GetByteCount(keyModel.Word);//取字节长度
                            break;
                        case CKeyword.Pause:
                            // The first Pause, Price or MatchType value that fails to parse stops
                            // the loop and returns an error naming the line, the column title and
                            // the raw data. At that point keyModel holds only the fields read so
                            // far.
                            if (helper.TryParsePause(item.Data, out EPause pause))
                            {
                                keyModel.Pause = pause;
                            }
                            else
                            {
                                importReport.isError = true;
                                importReport.ErrorData = getErrorData(model.Line, item.Title, item.Data, App.Language.ResString.FieldFormatError);
                                return importReport;
                            }
                            break;
                        case CKeyword.Price:
                            if (helper.TryParsePrice(item.Data, out Double price))
                            {
                                keyModel.Price = price;
                            }
                            else
                            {
                                importReport.isError = true;
                                importReport.ErrorData = getErrorData(model.Line, item.Title, item.Data, App.Language.ResString.FieldFormatError);
                                return importReport;
                            }
                            break;
                        case CKeyword.MatchType:
                            if (helper.TryParseMatchType(item.Data, out EMatchType matchType))
                            {
                                keyModel.MatchType = matchType;
                            }
                            else
                            {
                                importReport.isError = true;
                                importReport.ErrorData = getErrorData(model.Line, item.Title, item.Data, App.Language.ResString.FieldFormatError);
                                return importReport;
                            }
                            break;
                        case CKeyword.VisitUrl:
                            string url = item.Data;
                            // FormatUrl receives the raw cell by ref, and whatever it leaves in
                            // the variable becomes the stored URL.
                            FormatUrl(ref url);
                            keyModel.VisitUrl = url;
                            break;
                        case CKeyword.MobileVisitUrl:
                            string mobileVisitUrl = item.Data;
                            FormatUrl(ref mobileVisitUrl);
                            keyModel.MobileVisitUrl = mobileVisitUrl;
                            break;
                    }
                }
                return importReport;
            }
            catch (Exception er)
            {
                LogContext.GetLogger().Print.Error(er);
                importReport.isError = true;
                importReport.ErrorData = getErrorData(model.Line, null, null, er.Message);
                return importReport;
            }
        }
        /// <summary>
        /// Writes a row's values onto an existing keyword. Only the imported columns that the QH360
        /// update column map allows are written, and LocalStatus is merged so that errors on
        /// untouched columns survive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel UpdateKeyword(ImportPackageModel model, DbConnection cnn, TreeEditStatusFactory statusFac, MKeyword keyModel, MKeyword keyModelOld, MGroup groupModel)
        {
            ImportReportModel importReport = new ImportReportModel();
            importReport.DataType = EDataType.Keyword;
            importReport.isError = false;

            try
            {
                // Tag, ID and LocalStatus are always written. A package column is added only when
                // ImportUpdateColumn.QH360Column.KeywordColumn contains it, so row columns outside
                // that map are never updated.
                List<string> ls_columns = new List<string>()
                {
                    CKeyword.Tag, CKeyword.ID
                    ,CKeyword.LocalStatus
                };

                foreach (ImportDataModel item in model.Package)
                {
                    if (ImportUpdateColumn.QH360Column.KeywordColumn.ContainsKey(item.Column))
                    {
                        ls_columns.Add(item.Column);
                    }
                }
                // In Ignore mode the stored VisitUrl is kept even when the row supplies one.
                if (ls_columns.Contains(CKeyword.VisitUrl) && selectResult.Setting.TagKeywordOpt == TagKeywordOperat.Ignore)
                {
                    ls_columns.Remove(CKeyword.VisitUrl);
                }
                DbCommand command = null;
                if (updateCommands.ContainsKey(EDataType.Keyword))
                {
                    // The command kept from an earlier keyword holds that keyword's columns and
                    // values, so it is released and the command is built from this row's columns;
                    // the one kept last is disposed when the import ends.
                    updateCommands[EDataType.Keyword].Dispose();
                }
                command = DalFactory.EditorDB.Keyword.GetUpdateCommand(cnn, 0, ls_columns.ToArray());
                updateCommands[EDataType.Keyword] = command;

                // The default-tag command does not depend on the row's columns, so unlike the
                // update command it is built once and reused.
                DbCommand command_DefaultTag = null;
                if (defaultTagCommands.ContainsKey(EDataType.Keyword))
                {
                    command_DefaultTag = defaultTagCommands[EDataType.Keyword];
                }
                else
                {
                    command_DefaultTag = DalFactory.EditorDB.Keyword.GetDefaultTagCommand(cnn, 0);
                    defaultTagCommands[EDataType.Keyword] = command_DefaultTag;
                }

                // Taking the stored UUID, Tag and ID makes the update target the matched row and
                // start from its current tag.
                keyModel.UUID = keyModelOld.UUID;
                keyModel.Tag = keyModelOld.Tag;
                keyModel.ID = keyModelOld.ID;
                // Validation covers only the columns being written, so stored values that are not
                // imported are not rechecked.
                List<ValidResult> ls_Valid = BKeyword.ToValid(taskCommand.Key, keyModel, ls_columns, true);
                List<LocalStatusModel> ls_LocalStatus = null;
                if (ls_Valid != null && ls_Valid.Count > 0)
                {
                    ls_LocalStatus = new List<LocalStatusModel>();
                    foreach (ValidResult v in ls_Valid)
                    {
                        LocalStatusModel local = new LocalStatusModel();
                        local.ColumnName = v.ColumnName;
                        local.ErrorCode = v.ErrorCode;
                        ls_LocalStatus.Add(local);
                    }
                }
                // The stored status list is merged with the new one. Entries for the columns
                // written now are dropped, and this row's errors are appended. For example, stored
                // [Price:E1, Word:E2] with Price written and a new Price:E3 gives [Word:E2,
                // Price:E3]. With no new errors the same case gives [Word:E2].
                List<LocalStatusModel> local_status_old = JsonHelper.Deserialize<List<LocalStatusModel>>(keyModelOld.LocalStatus);
                if (ls_LocalStatus != null && ls_LocalStatus.Count > 0)
                {
                    if (local_status_old == null)
                    {
                        local_status_old = new List<LocalStatusModel>();
                    }
                    else
                    {
                        local_status_old.RemoveAll(_ => ls_columns.Contains(_.ColumnName));
                    }
                    local_status_old.AddRange(ls_LocalStatus);
                }
                else if (local_status_old != null)
                {
                    local_status_old.RemoveAll(_ => ls_columns.Contains(_.ColumnName));
                }
                if (local_status_old == null || local_status_old.Count == 0)
                {
                    keyModel.LocalStatus = "";
                }
                else
                {
                    keyModel.LocalStatus = JsonHelper.SerializeObject(local_status_old);
                }
                // A keyword tagged Default becomes Update; any other tag it already had is kept
                // unchanged.
                if (keyModel.Tag == ETagType.Default)
                {
                    keyModel.Tag = ETagType.Update;
                }
                // The UUID parameter is bound separately before the column values, because the
                // UUID itself is not in ls_columns.
                UpdatedKeywordUuids.Add(keyModel.UUID);
                DalFactory.EditorDB.Keyword.SetParameter(command, CKeyword.UUID, keyModel.UUID);
                Factory.DalFactory.EditorDB.Keyword.SetParameter(command, keyModel, ls_columns.ToArray());
                DalFactory.EditorDB.Keyword.ExecuteNonQuery(command);
                // The default-tag command runs for the same UUID right after the update, but only
                // while IgnoreTagCheck is 0.
                if (EditorConfig.IgnoreTagCheck == 0)
                {
                    DalFactory.EditorDB.Keyword.SetParameter(command_DefaultTag, CKeyword.UUID, keyModel.UUID);
                    DalFactory.EditorDB.Keyword.ExecuteNonQuery(command_DefaultTag);
                }
                statusFac.Add(EDataType.Keyword, groupModel.UUID);
                return importReport;
            }
            catch (Exception er)
            {
                LogContext.GetLogger().Print.Error(er);
                importReport.isError = true;
                importReport.ErrorData = getErrorData(model.Line, null, null, er.Message);
                return importReport;
            }
        }

        /// <summary>
        /// Inserts a keyword that had no stored match into the group found for the row. It fills
        /// defaults, the plan and group links, Repeat, Bak and LocalStatus, then registers the
        /// keyword with the grid index and edit status factories.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel ToAdd(ImportPackageModel model, DbConnection cnn
            , GridIndexFactory gridIndexFac
            , TreeEditStatusFactory statusFac
            , MKeyword keyModel, MKeyword keyModelOld, MGroup groupModel)
        {
            ImportReportModel importReport = new ImportReportModel();
            importReport.DataType = EDataType.Keyword;
            importReport.isError = false;
            try
            {
                // Tabs is saved and restored around SetAddDefault, so the value set before this
                // call survives whatever the defaults assign.
                string oldTags = keyModel.Tabs;
                BKeyword.SetAddDefault(taskCommand.Key, keyModel);
                keyModel.Tabs = oldTags;
                // Plan and group links are taken from the group that GetGroup resolved from the
                // row's parent names.
                keyModel.PlanUUID = groupModel.PlanUUID;
                keyModel.PlanID = groupModel.PlanID;
                keyModel.GroupUUID = groupModel.UUID;
                keyModel.GroupID = groupModel.ID;


                // Repeat is recomputed after the defaults and links are set, so the stored value
                // reflects the final field values.
                BKeyword.UpdateRepeat(keyModel);
                BKeyword.UpdateBak(keyModel);
                List<ValidResult> ls_Valid = BKeyword.ToValid(taskCommand.Key, keyModel, null, true);
                List<LocalStatusModel> ls_LocalStatus = null;
                if (ls_Valid != null && ls_Valid.Count > 0)
                {
                    ls_LocalStatus = new List<LocalStatusModel>();
                    foreach (ValidResult v in ls_Valid)
                    {
                        LocalStatusModel local = new LocalStatusModel();
                        local.ColumnName = v.ColumnName;
                        local.ErrorCode = v.ErrorCode;
                        ls_LocalStatus.Add(local);
                    }
                }
                if (ls_LocalStatus == null || ls_LocalStatus.Count == 0)
                {
                    keyModel.LocalStatus = "";
                }
                else
                {
                    keyModel.LocalStatus = JsonHelper.SerializeObject(ls_LocalStatus);
                }
                DbCommand command = null;
                // The keyword insert command is cached like the group one and shared by every
                // added keyword.
                if (insertCommands.ContainsKey(EDataType.Keyword))
                {
                    command = insertCommands[EDataType.Keyword];
                }
                else
                {
                    command = DalFactory.EditorDB.Keyword.GetInsertCommand(cnn);
                    insertCommands[EDataType.Keyword] = command;
                }
                Factory.DalFactory.EditorDB.Keyword.SetParameter(command, keyModel);
                DalFactory.EditorDB.Keyword.ExecuteNonQuery(command);
                // This is used as a set of group UUIDs that received new keywords; repeated groups
                // keep a single entry.
                KeywordGroupUuids[keyModel.GroupUUID] = keyModel.GroupUUID;
                gridIndexFac.Add(EDataType.Keyword, groupModel.UUID, keyModel.UUID);
                statusFac.Add(EDataType.Keyword, groupModel.UUID);
                return importReport;
            }
            catch (Exception er)
            {
                LogContext.GetLogger().Print.Error(er);
                importReport.isError = true;
                importReport.ErrorData = getErrorData(model.Line, null, null, er.Message);
                return importReport;
            }
        }

        /// <summary>
        /// Handles one idea row the same way ImportKeyword handles keywords: it parses, applies
        /// tracking parameters, matches by Repeat within the group, then adds or updates according
        /// to ImportOpt. There is no tab step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel ImportIdea(DbConnection cnn, GridIndexFactory gridIndexFac
            , TreeEditStatusFactory statusFac, ImportPackageModel model)
        {
            ImportReportModel importReport = new ImportReportModel();
            importReport.DataType = EDataType.Idea;
            importReport.isError = false;
            try
            {
                MGroup planModel = this.GetGroup(model.ParentPlanName, model.ParentGroupName);
                if (model.Package == null || model.Package.Count == 0 || planModel == null)
                {
                    return importReport;
                }
                MIdea ideaModel = new MIdea();
                importReport = this.ParseIdeaPackage(model, out ideaModel);
                if (selectResult.Setting.ParameterOpt == ParameterOperat.Yes)
                {
                    BIdea.UpdateTrackPara(taskCommand.Key, ideaModel, IdeaTrackParams, TrackParamName, TrackParamValue);
                }
                if (importReport.isError)
                {
                    return importReport;
                }
                BIdea.UpdateRepeat(ideaModel);

                MIdea ideaModelOld = null;
                // For a group tagged Add no stored idea is looked up, so every idea row under it
                // is treated as new.
                if (planModel.Tag == ETagType.Add)
                {
                    ideaModelOld = null;
                }
                else
                {
                    ideaModelOld = BIdea.GetByRepeat(taskCommand.Key, planModel.PlanUUID, planModel.UUID, ideaModel.Repeat, new string[] { CIdea.UUID, CIdea.ID, CIdea.Tag, CIdea.LocalStatus });
                }

                // The same ImportOpt table as for keywords applies; a combination that matches
                // neither branch returns the non-error report without writing.
                if (ideaModelOld == null)
                {
                    if (selectResult.Setting.ImportOpt == ImportOperat.Add || selectResult.Setting.ImportOpt == ImportOperat.All)
                    {
                        importReport = this.AddIdea(model, cnn, gridIndexFac, statusFac, ideaModel, ideaModelOld, planModel)
                            ;

                        if (importReport.isError)
                        {
                            return importReport;
                        }
                    }
                }
                else
                {
                    if (selectResult.Setting.ImportOpt == ImportOperat.Update || selectResult.Setting.ImportOpt == ImportOperat.All)
                    {
                        importReport = this.UpdateIdea(model, cnn, statusFac, ideaModel, ideaModelOld, planModel)
                            ;
                        if (importReport.isError)
                        {
                            return importReport;
                        }
                    }

                }
                return importReport;
            }
            catch (Exception er)
            {
                LogContext.GetLogger().Print.Error(er);
                importReport.isError = true;
                importReport.ErrorData = getErrorData(model.Line, null, null, er.Message);
                return importReport;
            }
        }
    }
}

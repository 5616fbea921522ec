/*
 * Turns parsed CSV row packages for ideas and phone numbers into model objects and writes them to
 * the editor database, either as new rows or as updates to a row that matches an existing one. The
 * parse methods map each column value onto a new model and stop at the first pause value that will
 * not parse. The phone entry method finds the target group, parses the row, looks up a stored
 * match by its repeat key, and uses the import option to choose an insert, UpdatePhone, or
 * nothing. AddIdea and UpdateIdea take an idea that has already been parsed, along with its match
 * and group. Every method reports failure through an ImportReportModel carrying the package line
 * instead of throwing. Insert and default-tag commands are cached per data type in class
 * dictionaries and reused across rows, while update commands are rebuilt for each row.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Text.RegularExpressions;
using Editor.DalInterface;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Common.Import;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Prilarix.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.Domain.EditorDB.TableColumn;
using QH360IdeaColumn = Editor.Domain.EditorDB.TableColumn.CIdea;
using QH360PhoneColumn = Editor.Domain.EditorDB.TableColumn.CPhone;
using GlobalKey = Editor.Domain.EditorDB.TableColumn.CIdea;

namespace Editor.BLL.ImportExport.Import
{
    public partial class CsvImportQH360
    {
        #region 处理
        /// <summary>
        /// 处理创意行
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ImportReportModel ParseIdeaPackage(ImportPackageModel package, out MIdea newIdea)
        {
            // The report starts as a success and becomes an error only on a bad pause value or an
            // exception; in either case the partly filled newIdea is still handed back through the
            // out parameter.
            ImportReportModel reportModel = new ImportReportModel();
            reportModel.DataType = EDataType.Idea;
            reportModel.isError = false;
            newIdea = new MIdea();

            try
            {
                // Columns are matched by name against the idea column constants, and any column
                // not listed falls to default and is ignored.
                foreach (ImportDataModel data in package.Package)
                {
                    string column = data.Column;
                    switch (column)
                    {
                        case QH360IdeaColumn.Title:
                            newIdea.Title = data.Data;
                            break;
                        case QH360IdeaColumn.Desc1:
                            newIdea.Desc1 = data.Data;
                            break;
                        case QH360IdeaColumn.Desc2:
                            // Desc2 is copied only when the Desc2 option is Normal; under any
                            // other option the idea keeps its default Desc2.
                            if (selectResult.Setting.Desc2Opt == Desc2Operat.Normal)
                            {
                                newIdea.Desc2 = data.Data;
                            }
                            break;
                        case QH360IdeaColumn.Pause:
                            EPause pause;
                            // Parsing stops at the first pause value that helper.TryParsePause
                            // rejects, so later columns in the package are not read; the error
                            // names the row line, the column title and the raw value.
                            if (helper.TryParsePause(data.Data, out pause))
                            {
                                newIdea.Pause = pause;
                            }
                            else
                            {
                                reportModel.isError = true;
                                reportModel.ErrorData = getErrorData(package.Line, data.Title, data.Data, App.Language.ResString.FieldFormatError);
                                return reportModel;
                            }
                            break;
                        case QH360IdeaColumn.VisitUrl:
                            {
                                string visitUrl = data.Data;
                                // Both visit URLs pass through FormatUrl by reference before being
                                // stored, while the show URLs are kept exactly as read.
                                FormatUrl(ref visitUrl);
                                newIdea.VisitUrl = visitUrl;
                            }
                            break;
                        case QH360IdeaColumn.ShowUrl:
                            newIdea.ShowUrl = data.Data;
                            break;
                        case QH360IdeaColumn.MobileShowUrl:
                            newIdea.MobileShowUrl = data.Data;
                            break;
                        case QH360IdeaColumn.MobileVisitUrl:
                            {
                                string visitUrl = data.Data;
                                FormatUrl(ref visitUrl);
                                newIdea.MobileVisitUrl = visitUrl;
                            }
                            break;
                        default:
                            break;
                    }
                }
                return reportModel;
            }
            catch (Exception ex)
            {
                // Any exception is logged and becomes an error report carrying only the line and
                // the exception message, with no column title or value.
                LogContext.GetLogger().Print.Error(ex);
                reportModel.isError = true;
                reportModel.ErrorData = getErrorData(package.Line, null, null, ex.Message);
                return reportModel;
            }
        }

        /// <summary>
        /// 插入创意
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ImportReportModel AddIdea(ImportPackageModel package,
            DbConnection conn,
            GridIndexFactory gridIndex,
            TreeEditStatusFactory treeStatus,
            MIdea newIdea,
            MIdea oldIdea,
            MGroup defGroup)
        {
            ImportReportModel reportModel = new ImportReportModel();
            reportModel.DataType = EDataType.Idea;
            reportModel.isError = false;

            try
            {
                // Defaults are applied first, then the idea is attached to the target group's plan
                // and group by both UUID and numeric ID.
                BIdea.SetAddDefault(taskCommand.Key, newIdea);

                newIdea.PlanUUID = defGroup.PlanUUID;
                newIdea.PlanID = defGroup.PlanID;

                newIdea.GroupUUID = defGroup.UUID;
                newIdea.GroupID = defGroup.ID;

                // The repeat and backup values are refreshed only after the parsed fields and
                // group ids are set, so they are derived from the idea's final state.
                BIdea.UpdateRepeat(newIdea);
                BIdea.UpdateBak(newIdea);

                // Passing null as the column list validates the whole idea; each failure becomes a
                // column name and error code pair, serialized to JSON into LocalStatus, or an
                // empty string when nothing fails.
                List<ValidResult> valids = BIdea.ToValid(taskCommand.Key, newIdea, null, true);
                List<LocalStatusModel> _LocalStatuses = null;
                if (valids != null && valids.Count > 0)
                {
                    _LocalStatuses = new List<LocalStatusModel>();
                    foreach (ValidResult item in valids)
                    {
                        LocalStatusModel obj = new LocalStatusModel();
                        obj.ColumnName = item.ColumnName;
                        obj.ErrorCode = item.ErrorCode;
                        _LocalStatuses.Add(obj);
                    }
                }
                if (_LocalStatuses == null || _LocalStatuses.Count == 0)
                {
                    newIdea.LocalStatus = "";
                }
                else
                {
                    newIdea.LocalStatus = JsonHelper.SerializeObject(_LocalStatuses);
                }

                DbCommand insertCommand = null;

                // The insert command is built once per data type on this connection and cached in
                // insertCommands; later rows reuse it and only overwrite its parameters through
                // SetParameter.
                if (insertCommands.ContainsKey(EDataType.Idea))
                {
                    insertCommand = insertCommands[EDataType.Idea];
                }
                else
                {
                    insertCommand = DalFactory.EditorDB.Idea.GetInsertCommand(conn);

                    insertCommands[EDataType.Idea] = insertCommand;
                }

                DalFactory.EditorDB.Idea.SetParameter(insertCommand, newIdea);
                DalFactory.EditorDB.Idea.ExecuteNonQuery(insertCommand);
                // groupUuidIndex is keyed and valued by the same group UUID, so many rows for one
                // group leave a single entry.
                groupUuidIndex[newIdea.GroupUUID] = newIdea.GroupUUID;
                // The grid index and tree status are updated only after the insert has run, since
                // a throw jumps straight to the catch and skips them.
                gridIndex.Add(EDataType.Idea, defGroup.UUID, newIdea.UUID);

                treeStatus.Add(EDataType.Idea, defGroup.UUID);


                return reportModel;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                reportModel.isError = true;
                reportModel.ErrorData = getErrorData(package.Line, null, null, ex.Message);
                return reportModel;
            }
        }

        /// <summary>
        /// 导入手机号行
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ImportReportModel ImportPhone(DbConnection conn,
            GridIndexFactory gridIndex,
            TreeEditStatusFactory treeStatus,
            ImportPackageModel package)
        {
            ImportReportModel reportModel = new ImportReportModel();
            reportModel.DataType = EDataType.Phone;
            reportModel.isError = false;

            try
            {
                // The group is resolved from the plan and group names carried on the package.
                MGroup defGroup = GetGroup(package.ParentPlanName, package.ParentGroupName);
                // A package with no columns, or whose plan and group cannot be resolved, is
                // skipped silently: the report stays non-error and nothing is written.
                if (package.Package == null || package.Package.Count == 0 || (object)defGroup == null)
                {
                    return reportModel;
                }

                MPhone newPhone = new MPhone();
                reportModel = ParsePhonePackage(package, out newPhone);
                if (reportModel.isError)
                {
                    return reportModel;
                }

                // The repeat value must be computed before the lookup below, which matches stored
                // phones by it.
                BPhone.UpdateRepeat(newPhone);

                MPhone oldPhone = null;
                // When the group's tag is Add, no lookup is made, so the phone is always treated
                // as new.
                if (defGroup.Tag == ETagType.Add)
                {
                    oldPhone = null;
                }
                else
                {
                    // Only UUID, ID, Tag and LocalStatus are loaded for the match, and UpdatePhone
                    // reads UUID, Tag and LocalStatus from it.
                    oldPhone = BPhone.GetByRepeat(taskCommand.Key, defGroup.PlanUUID, defGroup.UUID, newPhone.Repeat, new string[] { CPhone.UUID, CPhone.ID, CPhone.Tag, CPhone.LocalStatus });
                }

                // No match with option Add or All inserts through the seven-argument ImportPhone
                // overload, and a match with Update or All goes to UpdatePhone. For example,
                // option Update with no match, or option Add with a match, falls through and
                // returns a non-error report with nothing written.
                if ((object)oldPhone == null)
                {
                    if (selectResult.Setting.ImportOpt == ImportOperat.Add || selectResult.Setting.ImportOpt == ImportOperat.All)
                    {
                        reportModel = ImportPhone(package, conn, gridIndex, treeStatus, newPhone, oldPhone, defGroup);
                        return reportModel;
                    }
                }
                else if (selectResult.Setting.ImportOpt == ImportOperat.Update || selectResult.Setting.ImportOpt == ImportOperat.All)
                {
                    reportModel = UpdatePhone(package, conn, treeStatus, newPhone, oldPhone, defGroup);
                    return reportModel;
                }
                return reportModel;
            }
            catch (Exception ex)
            {
                // Errors from the lookup or the update or insert path that reach here are logged
                // and reported against the package line with the exception message.
                LogContext.GetLogger().Print.Error(ex);
                reportModel.isError = true;
                reportModel.ErrorData = getErrorData(package.Line, null, null, ex.Message);
                return reportModel;
            }
        }

        /// <summary>
        /// 处理手机号行
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ImportReportModel ParsePhonePackage(ImportPackageModel package, out MPhone newPhone)
        {
            // Works like ParseIdeaPackage for phones: only the number and pause columns are read,
            // and the first pause that will not parse ends parsing with a field format error for
            // this line.
            ImportReportModel reportModel = new ImportReportModel();
            reportModel.DataType = EDataType.Phone;
            reportModel.isError = false;
            newPhone = new MPhone();

            try
            {
                foreach (ImportDataModel data in package.Package)
                {
                    string column = data.Column;
                    switch (column)
                    {
                        case QH360PhoneColumn.Num:
                            newPhone.Num = data.Data;
                            break;
                        case QH360PhoneColumn.Pause:
                            EPause pause;
                            if (helper.TryParsePause(data.Data, out pause))
                            {
                                newPhone.Pause = pause;
                            }
                            else
                            {
                                reportModel.isError = true;
                                reportModel.ErrorData = getErrorData(package.Line, data.Title, data.Data, App.Language.ResString.FieldFormatError);
                                return reportModel;
                            }
                            break;
                        default:
                            break;
                    }
                }
                return reportModel;
            }
            catch (Exception ex)
            {
                // An exception becomes an error report with only the line and message, and the
                // partly filled newPhone is still returned.
                LogContext.GetLogger().Print.Error(ex);
                reportModel.isError = true;
                reportModel.ErrorData = getErrorData(package.Line, null, null, ex.Message);
                return reportModel;
            }
        }

        /// <summary>
        /// 更新创意
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ImportReportModel UpdateIdea(ImportPackageModel package,
            DbConnection conn,
            TreeEditStatusFactory treeStatus,
            MIdea newIdea,
            MIdea oldIdea,
            MGroup defGroup)
        {
            ImportReportModel reportModel = new ImportReportModel();
            reportModel.DataType = EDataType.Idea;
            reportModel.isError = false;

            try
            {
                // Tag, ID and LocalStatus are always in the column list, Tag and LocalStatus
                // because this method rewrites them; the row's own columns are added only if they
                // appear in the QH360 idea update column map.
                List<string> _UpdateColumns = new List<string>() { CIdea.Tag, CIdea.ID, CIdea.LocalStatus };
                foreach (ImportDataModel data in package.Package)
                {
                    // Desc2 is left out of the update only when the Desc2 option is Skip; every
                    // other option keeps it in the list.
                    if (data.Column != QH360IdeaColumn.Desc2 || selectResult.Setting.Desc2Opt != Desc2Operat.Skip)
                    {
                        if (ImportUpdateColumn.QH360Column.IdeaColumn.ContainsKey(data.Column))
                        {
                            _UpdateColumns.Add(data.Column);
                        }
                    }
                }

                DbCommand updateCommand = null;
                DbCommand updateTagCommand = null;

                if (updateCommands.ContainsKey(EDataType.Idea))
                {
                    // The command kept from an earlier idea holds that idea's columns and values,
                    // so it is released and the command is built from this row's column list;
                    // the one kept last is disposed when the import ends.
                    updateCommands[EDataType.Idea].Dispose();
                }
                // The update command's column set depends on which columns this row carries, so it
                // is rebuilt for each row, unlike the default-tag command below, which is built
                // once per data type and reused.
                updateCommand = DalFactory.EditorDB.Idea.GetUpdateCommand(conn, 0, _UpdateColumns.ToArray());

                updateCommands[EDataType.Idea] = updateCommand;
                if (defaultTagCommands.ContainsKey(EDataType.Idea))
                {
                    updateTagCommand = defaultTagCommands[EDataType.Idea];
                }
                else
                {
                    updateTagCommand = DalFactory.EditorDB.Idea.GetDefaultTagCommand(conn, 0);

                    defaultTagCommands[EDataType.Idea] = updateTagCommand;
                }

                // The new idea takes the stored UUID and tag so the update targets the existing
                // row and the tag rule below starts from its saved state.
                newIdea.UUID = oldIdea.UUID;
                newIdea.Tag = oldIdea.Tag;

                // Validation covers only the columns being updated, so errors on columns this row
                // does not touch are neither found nor cleared.
                List<ValidResult> valids = BIdea.ToValid(taskCommand.Key, newIdea, _UpdateColumns, true);
                List<LocalStatusModel> _LocalStatuses = null;
                if (valids != null && valids.Count > 0)
                {
                    _LocalStatuses = new List<LocalStatusModel>();
                    foreach (ValidResult item in valids)
                    {
                        LocalStatusModel obj = new LocalStatusModel();
                        obj.ColumnName = item.ColumnName;
                        obj.ErrorCode = item.ErrorCode;
                        _LocalStatuses.Add(obj);
                    }
                }

                // Merge example: stored status [Title:e1, ShowUrl:e2], the row updates Title and
                // Desc1, and validation reports [Desc1:e3]; the Title entry is removed because
                // Title is in the update list, ShowUrl stays, and the result is [ShowUrl:e2,
                // Desc1:e3]. With no new errors, the same removal gives [ShowUrl:e2].
                List<LocalStatusModel> oldLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(oldIdea.LocalStatus);
                if (_LocalStatuses != null && _LocalStatuses.Count > 0)
                {
                    if (oldLocalStatus == null)
                    {
                        oldLocalStatus = new List<LocalStatusModel>();
                    }
                    else
                    {
                        oldLocalStatus.RemoveAll(o => _UpdateColumns.Contains(o.ColumnName));
                    }

                    oldLocalStatus.AddRange(_LocalStatuses);
                }
                else if (oldLocalStatus != null)
                {
                    oldLocalStatus.RemoveAll(o => _UpdateColumns.Contains(o.ColumnName));
                }

                // An empty or absent merged list is stored as an empty string, never as an empty
                // JSON array.
                if (oldLocalStatus == null || oldLocalStatus.Count == 0)
                {
                    newIdea.LocalStatus = "";
                }
                else
                {
                    newIdea.LocalStatus = JsonHelper.SerializeObject(oldLocalStatus);
                }
                // Only a Default tag is promoted to Update; any other stored tag, such as Add, is
                // kept as it is.
                if (newIdea.Tag == ETagType.Default)
                {
                    newIdea.Tag = ETagType.Update;
                }
                // The UUID is recorded before the database write, so it stays recorded even if the
                // execute below throws.
                updatedIdeaUuids.Add(newIdea.UUID);

                // The UUID parameter is bound first and the column values second; GlobalKey
                // aliases the idea column constants, and the same key name is used for phones.
                DalFactory.EditorDB.Idea.SetParameter(updateCommand, GlobalKey.UUID, newIdea.UUID);
                DalFactory.EditorDB.Idea.SetParameter(updateCommand, newIdea, _UpdateColumns.ToArray());
                DalFactory.EditorDB.Idea.ExecuteNonQuery(updateCommand);

                // The default-tag command runs for this UUID only when IgnoreTagCheck is 0, and
                // only after the update has executed.
                if (EditorConfig.IgnoreTagCheck == 0)
                {
                    DalFactory.EditorDB.Idea.SetParameter(updateTagCommand, GlobalKey.UUID, newIdea.UUID);
                    DalFactory.EditorDB.Idea.ExecuteNonQuery(updateTagCommand);
                }

                // Only the group is marked in the tree status; unlike AddIdea, nothing is added to
                // the grid index because the row already exists.
                treeStatus.Add(EDataType.Idea, defGroup.UUID);
                return reportModel;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                reportModel.isError = true;
                reportModel.ErrorData = getErrorData(package.Line, null, null, ex.Message);
                return reportModel;
            }
        }

        /// <summary>
        /// 更新手机号
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ImportReportModel UpdatePhone(ImportPackageModel package,
            DbConnection conn,
            TreeEditStatusFactory treeStatus,
            MPhone newPhone,
            MPhone oldPhone,
            MGroup defGroup)
        {
            ImportReportModel reportModel = new ImportReportModel();
            reportModel.DataType = EDataType.Phone;
            reportModel.isError = false;

            try
            {
                // Phone columns found in the QH360 phone update map are added to the fixed Tag, ID
                // and LocalStatus list, with no option-based exclusion like the one for Desc2 on
                // ideas.
                List<string> _UpdateColumns = new List<string>() { CPhone.Tag, CPhone.ID, CPhone.LocalStatus };
                foreach (ImportDataModel data in package.Package)
                {
                    if (ImportUpdateColumn.QH360Column.PhoneColumn.ContainsKey(data.Column))
                    {
                        _UpdateColumns.Add(data.Column);
                    }
                }

                DbCommand updateCommand = null;
                DbCommand updateTagCommand = null;


                if (updateCommands.ContainsKey(EDataType.Phone))
                {
                    // The command kept from an earlier phone holds that phone's columns and
                    // values, so it is released and the command is built from this row's column
                    // list; the one kept last is disposed when the import ends.
                    updateCommands[EDataType.Phone].Dispose();
                }
                // Rebuilt for each row because the column list varies with the row, while the
                // default-tag command below is built once and cached in defaultTagCommands.
                updateCommand = DalFactory.EditorDB.Phone.GetUpdateCommand(conn, 0, _UpdateColumns.ToArray());

                updateCommands[EDataType.Phone] = updateCommand;
                if (defaultTagCommands.ContainsKey(EDataType.Phone))
                {
                    updateTagCommand = defaultTagCommands[EDataType.Phone];
                }
                else
                {
                    updateTagCommand = DalFactory.EditorDB.Phone.GetDefaultTagCommand(conn, 0);

                    defaultTagCommands[EDataType.Phone] = updateTagCommand;
                }

                // Copying the stored UUID and tag makes the update target the matched phone and
                // lets the tag rule below start from its saved value.
                newPhone.UUID = oldPhone.UUID;
                newPhone.Tag = oldPhone.Tag;

                // Only the updated columns are validated, so errors on untouched columns stay as
                // stored.
                List<ValidResult> valids = BPhone.ToValid(taskCommand.Key, newPhone, _UpdateColumns, true);
                List<LocalStatusModel> _LocalStatuses = null;
                if (valids != null && valids.Count > 0)
                {
                    _LocalStatuses = new List<LocalStatusModel>();
                    foreach (ValidResult item in valids)
                    {
                        LocalStatusModel obj = new LocalStatusModel();
                        obj.ColumnName = item.ColumnName;
                        obj.ErrorCode = item.ErrorCode;
                        _LocalStatuses.Add(obj);
                    }
                }

                // Same merge rule as ideas: stored entries for any column in the update list are
                // dropped, new errors are appended, and an empty result is stored as an empty
                // string.
                List<LocalStatusModel> oldLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(oldPhone.LocalStatus);
                if (_LocalStatuses != null && _LocalStatuses.Count > 0)
                {
                    if (oldLocalStatus == null)
                    {
                        oldLocalStatus = new List<LocalStatusModel>();
                    }
                    else
                    {
                        oldLocalStatus.RemoveAll(o => _UpdateColumns.Contains(o.ColumnName));
                    }

                    oldLocalStatus.AddRange(_LocalStatuses);
                }
                else if (oldLocalStatus != null)
                {
                    oldLocalStatus.RemoveAll(o => _UpdateColumns.Contains(o.ColumnName));
                }

                if (oldLocalStatus == null || oldLocalStatus.Count == 0)
                {
                    newPhone.LocalStatus = "";
                }
                else
                {
                    newPhone.LocalStatus = JsonHelper.SerializeObject(oldLocalStatus);
                }
                // A Default tag becomes Update; other tags are left unchanged.
                if (newPhone.Tag == ETagType.Default)
                {
                    newPhone.Tag = ETagType.Update;
                }
                // Recorded before the write, so a failing execute still leaves the UUID in
                // updatedPhoneUuids.
                updatedPhoneUuids.Add(newPhone.UUID);

                DalFactory.EditorDB.Phone.SetParameter(updateCommand, GlobalKey.UUID, newPhone.UUID);
                DalFactory.EditorDB.Phone.SetParameter(updateCommand, newPhone, _UpdateColumns.ToArray());
                DalFactory.EditorDB.Phone.ExecuteNonQuery(updateCommand);

                // As with ideas, the default-tag command runs for this phone only when
                // IgnoreTagCheck is 0.
                if (EditorConfig.IgnoreTagCheck == 0)
                {
                    DalFactory.EditorDB.Phone.SetParameter(updateTagCommand, GlobalKey.UUID, newPhone.UUID);
                    DalFactory.EditorDB.Phone.ExecuteNonQuery(updateTagCommand);
                }

                // The owning group is marked in the tree status after both commands have
                // succeeded.
                treeStatus.Add(EDataType.Phone, defGroup.UUID);
                return reportModel;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                reportModel.isError = true;
                reportModel.ErrorData = getErrorData(package.Line, null, null, ex.Message);
                return reportModel;
            }
        }
        #endregion
    }
}

/*
 * Imports one CSV row as either a promotion unit (Lists) or a group-level double sublink
 * (PCShortSublinks), writing it through the shared connection. Add methods fill in system defaults
 * and the parent group's plan and group ids, then validate. Validation errors are not fatal: they
 * are stored as a JSON LocalStatus list on the row, which is still inserted or updated. Insert,
 * update and tag commands are cached per data type in the instance dictionaries and reused across
 * rows. After each write, the grid index and tree edit status factories record the parent group,
 * and every failure is caught and returned as an error report carrying the package line.
 */
using App.Logging;
using CsvHelper;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Import;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Prilarix.Common;
using log4net;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;

using Editor.Domain.EditorDB.TableColumn;
using ListsColumn = Editor.Domain.EditorDB.TableColumn.CLists;
using PCShortSublinksColumn = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks;
namespace Editor.BLL.ImportExport.Import
{
    public partial class CsvImportQH360
    {
        #region 添加单元
        /// <summary>
        /// Inserts a new Lists row under the given group and returns a report whose isError is
        /// false unless an exception was thrown; validation problems go into LocalStatus rather
        /// than into the report.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel Import_Provider_Add(ImportPackageModel package, DbConnection conn, GridIndexFactory gridIndexFactory, TreeEditStatusFactory treeEditStatusFactory, MLists mainModel, MGroup parent)
        {
            // The report starts as a success with only its data type set, so callers that see
            // isError false read nothing else from it.
            ImportReportModel report = new ImportReportModel();
            report.DataType = EDataType.Lists;
            report.isError = false;
            try
            {
                //首先补全系统信息
                BLists.SetAddDefault(taskCommand.Key, mainModel);
                // The row's plan and group ids are taken from the parent so that the repeat key,
                // backup and validation that follow all see the row's final place.
                mainModel.PlanUUID = parent.PlanUUID;
                mainModel.PlanID = parent.PlanID;
                mainModel.GroupUUID = parent.UUID;
                mainModel.GroupID = parent.ID;
                //系统判定
                BLists.UpdateRepeat(mainModel);
                BLists.UpdateBak(mainModel);
                //基础判定
                var results = BLists.ToValid(taskCommand.Key, mainModel);
                //整理报表
                List<LocalStatusModel> report_results = null;
                // Each validation result is reduced to its column name and error code; a null or
                // empty result leaves report_results null.
                if (results != null && results.Count > 0)
                {
                    report_results = new List<LocalStatusModel>();
                    foreach (var r in results)
                    {
                        var item = new LocalStatusModel();
                        item.ColumnName = r.ColumnName;
                        item.ErrorCode = r.ErrorCode;
                        report_results.Add(item);
                    }
                }
                // No errors give an empty LocalStatus; otherwise it holds a JSON array such as one
                // entry per failing column with its error code.
                if (report_results == null || report_results.Count == 0)
                {
                    //继续执行步骤
                    mainModel.LocalStatus = "";
                }
                else
                {
                    mainModel.LocalStatus = JsonHelper.SerializeObject(report_results);
                }
                DbCommand insert_Command = null;
                // One insert command per data type is created on first use and kept in
                // insertCommands; later rows only overwrite its parameters, so it stays bound to
                // the first connection passed in.
                if (this.insertCommands.ContainsKey(EDataType.Lists))
                {
                    insert_Command = this.insertCommands[EDataType.Lists];
                }
                else
                {
                    insert_Command = DalFactory.EditorDB.Lists.GetInsertCommand(conn);
                    this.insertCommands[EDataType.Lists] = insert_Command;
                }
                DalFactory.EditorDB.Lists.SetParameter(insert_Command, mainModel);
                DalFactory.EditorDB.Lists.ExecuteNonQuery(insert_Command);

                //设置排序规则
                this.groupUuidMap[mainModel.GroupUUID] = mainModel.GroupUUID;
                // The new UUID is appended to the parent's grid ordering, and the parent is marked
                // as edited in the tree.
                gridIndexFactory.Add(EDataType.Lists, parent.UUID, mainModel.UUID);
                treeEditStatusFactory.Add(EDataType.Lists, parent.UUID);
                return report;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported against the package's CSV line with its
                // message; nothing is rethrown, so the import continues with the next row.
                LogContext.GetLogger().Print.Error(ex);
                report.isError = true;
                report.ErrorData = getErrorData(package.Line, null, null, ex.Message);
                return report;
            }
        }
        #endregion
        #region 修改单元
        /// <summary>
        /// Updates an existing Lists row (package_Item) with the values parsed into mainModel,
        /// merging new validation errors into the row's stored LocalStatus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel Import_Provider_Update(ImportPackageModel package, DbConnection conn, TreeEditStatusFactory treeEditStatusFactory, MLists mainModel, MLists package_Item, MGroup parent)
        {
            ImportReportModel report = new ImportReportModel();
            report.DataType = EDataType.Lists;
            report.isError = false;
            try
            {
                // LocalStatus and Tag are always written; the package's own columns are added only
                // if they appear in the updatable QH360 Lists column map, so any other column in
                // the row is left unchanged in the database.
                List<string> update_Columns = new List<string>() { ListsColumn.LocalStatus, ListsColumn.Tag, ListsColumn.Tag };
                foreach (var p in package.Package)
                {
                    if (ImportUpdateColumn.QH360Column.ListsColumn.ContainsKey(p.Column))
                    {
                        update_Columns.Add(p.Column);
                    }
                }
                DbCommand update_Command;
                if (this.updateCommands.ContainsKey(EDataType.Lists))
                {
                    // The command kept from an earlier row holds that row's columns and values, so
                    // it is released and the command is built from this package's columns; the
                    // one kept last is disposed when the import ends.
                    this.updateCommands[EDataType.Lists].Dispose();
                }
                update_Command = DalFactory.EditorDB.Lists.GetUpdateCommand(conn, 0, update_Columns.ToArray());
                this.updateCommands[EDataType.Lists] = update_Command;
                DbCommand tag_Command;
                // The default-tag command takes no column list, so unlike the update command it is
                // built once per data type and reused.
                if (this.defaultTagCommands.ContainsKey(EDataType.Lists))
                {
                    tag_Command = this.defaultTagCommands[EDataType.Lists];
                }
                else
                {
                    tag_Command = DalFactory.EditorDB.Lists.GetDefaultTagCommand(conn, 0);
                    this.defaultTagCommands[EDataType.Lists] = tag_Command;
                }
                // The existing row's UUID and Tag are kept so the update targets that row and the
                // tag promotion below starts from its stored state.
                mainModel.UUID = package_Item.UUID;
                mainModel.Tag = package_Item.Tag;
                //基础判定
                var results = BLists.ToValid(taskCommand.Key, mainModel);
                List<LocalStatusModel> report_results = null;
                if (results != null && results.Count > 0)
                {
                    report_results = new List<LocalStatusModel>();
                    foreach (var r in results)
                    {
                        var item = new LocalStatusModel();
                        item.ColumnName = r.ColumnName;
                        item.ErrorCode = r.ErrorCode;
                        report_results.Add(item);
                    }
                }
                //加载之前状态
                var report_results_Helper = JsonHelper.Deserialize<List<LocalStatusModel>>(package_Item.LocalStatus);
                // Old errors for the columns being rewritten are dropped and the new ones
                // appended; e.g. stored [Pause:e1, Name:e2] with Name updated and new result
                // [Name:e3] gives [Pause:e1, Name:e3].
                if (report_results != null && report_results.Count > 0)
                {
                    if (report_results_Helper == null)
                    {
                        report_results_Helper = new List<LocalStatusModel>();
                    }
                    else
                    {
                        report_results_Helper.RemoveAll((r) => update_Columns.Contains(r.ColumnName));
                    }
                    report_results_Helper.AddRange(report_results);
                }
                else
                {
                    // With no new errors, stale entries for the updated columns are still removed,
                    // so fixing a value clears its old error while errors on untouched columns
                    // remain.
                    if (report_results_Helper != null)
                    {
                        report_results_Helper.RemoveAll((r) => update_Columns.Contains(r.ColumnName));
                    }
                }
                // A merged list that ends up empty is written as an empty string rather than an
                // empty JSON array.
                if (report_results_Helper == null || report_results_Helper.Count == 0)
                {
                    //继续执行步骤
                    mainModel.LocalStatus = "";
                }
                else
                {
                    mainModel.LocalStatus = JsonHelper.SerializeObject(report_results_Helper);
                }
                // Only a Default tag becomes Update; a row already tagged Add or Update keeps its
                // tag.
                if (mainModel.Tag == ETagType.Default) mainModel.Tag = ETagType.Update;
                // The UUID is recorded in updatedListUuids before the database write runs.
                this.updatedListUuids.Add(mainModel.UUID);
                // The UUID parameter selects the row; the second call fills only the listed
                // columns from mainModel.
                DalFactory.EditorDB.Lists.SetParameter(update_Command, ListsColumn.UUID, mainModel.UUID);
                DalFactory.EditorDB.Lists.SetParameter(update_Command, mainModel, update_Columns.ToArray());
                DalFactory.EditorDB.Lists.ExecuteNonQuery(update_Command);
                // The default-tag command runs after the update only when IgnoreTagCheck is 0, on
                // the same UUID.
                if (EditorConfig.IgnoreTagCheck == 0)
                {
                    DalFactory.EditorDB.Lists.SetParameter(tag_Command, ListsColumn.UUID, mainModel.UUID);
                    DalFactory.EditorDB.Lists.ExecuteNonQuery(tag_Command);
                }
                //设置排序规则
                treeEditStatusFactory.Add(EDataType.Lists, parent.UUID);
                return report;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                report.isError = true;
                report.ErrorData = getErrorData(package.Line, null, null, ex.Message);
                return report;
            }
        }
        #endregion
        #region 添加双链
        /// <summary>
        /// Imports one double-sublink row: resolves its group by plan and group name, parses the
        /// fields, then either replaces a matching sublink or inserts a new one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel Import_Provider_AddDouble(DbConnection conn, GridIndexFactory gridIndexFactory, TreeEditStatusFactory treeEditStatusFactory, ImportPackageModel package)
        {
            ImportReportModel report = new ImportReportModel();
            report.DataType = EDataType.PCShortSublinks;
            report.isError = false;

            try
            {
                // These ten URL columns are the ones tracking parameters are applied to below; the
                // Text columns are not touched.
                List<string> Link_UpdateColumn = new List<string>() {
                    PCShortSublinksColumn.Url1, PCShortSublinksColumn.Url2, PCShortSublinksColumn.Url3, PCShortSublinksColumn.Url4, PCShortSublinksColumn.Url5,
                    PCShortSublinksColumn.Url6, PCShortSublinksColumn.Url7, PCShortSublinksColumn.Url8, PCShortSublinksColumn.Url9, PCShortSublinksColumn.Url10 };

                var parent = GetGroup(package.ParentPlanName, package.ParentGroupName);
                // An empty package or an unknown group ends the row with a success report and
                // nothing written, so such rows produce no error line.
                if (package.Package == null || package.Package.Count == 0 || parent == null)
                {
                    return report;
                }
                MPCShortSublinks mainModel = new MPCShortSublinks();
                report = ToDouble(package, out mainModel);
                if (report.isError)
                {
                    return report;
                }
                //重复判定
                BPCShortSublinks.UpdateRepeat(mainModel);
                // Tracking parameters are applied to the ten URL columns only when the parameter
                // option is Yes.
                if (selectResult.Setting.ParameterOpt == ParameterOperat.Yes)
                {
                    BPCShortSublinks.UpdateTrackPara(taskCommand.Key, mainModel, Link_UpdateColumn, TrackParamName, TrackParamValue);
                }

                MPCShortSublinks package_Item = null;
                // A group tagged Add was created during this import, so no stored sublink can
                // match and the lookup is skipped.
                if (parent.Tag == ETagType.Add)
                {
                    package_Item = null;
                }
                else
                {
                    // The existing row is found by the group's plan and UUID plus the new repeat
                    // key, loading only UUID, LocalStatus and Tag, which is what the replace path
                    // needs.
                    package_Item = BPCShortSublinks.GetByRepeat(taskCommand.Key,
                        parent.PlanUUID, parent.UUID, mainModel.Repeat,
                        PCShortSublinksColumn.UUID,
                        PCShortSublinksColumn.LocalStatus,
                        PCShortSublinksColumn.Tag);
                }
                #region 导入推广单元级双链

                // An existing match is updated only when FengwuOpt is Replace. In every other case a
                // new sublink row is inserted, even if one with the same repeat key exists.
                if (package_Item != null && selectResult.Setting.FengwuOpt == FengwuOperat.Replace)
                {
                    //双链名称重复
                    report = ImportPcShortSublinks(package, conn, treeEditStatusFactory, mainModel, package_Item, parent);
                }
                else
                {
                    //双链名称没有重复
                    report = Import_Provider_Add_Link(package, conn, gridIndexFactory, treeEditStatusFactory, mainModel, parent);
                }
                #endregion 
                // Whichever branch ran, its report is returned unchanged.
                return report;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                report.isError = true;
                report.ErrorData = getErrorData(package.Line, null, null, ex.Message);
                return report;
            }
        }
        #endregion
        #region 转双链
        /// <summary>
        /// Copies package values into a new sublink model by column name; temp is always assigned,
        /// even when an error report is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel ToDouble(ImportPackageModel package, out MPCShortSublinks temp)
        {
            ImportReportModel report = new ImportReportModel();
            report.DataType = EDataType.PCShortSublinks;
            report.isError = false;
            temp = new MPCShortSublinks();
            try
            {
                foreach (var item in package.Package)
                {
                    // Columns are matched by exact name; any column not listed here is ignored,
                    // and when a column repeats the last value wins.
                    switch (item.Column)
                    {
                        case PCShortSublinksColumn.Text1:
                            temp.Text1 = item.Data;
                            break;
                        case PCShortSublinksColumn.Url1:
                            temp.Url1 = item.Data;
                            break;
                        case PCShortSublinksColumn.Text2:
                            temp.Text2 = item.Data;
                            break;
                        case PCShortSublinksColumn.Url2:
                            temp.Url2 = item.Data;
                            break;
                        case PCShortSublinksColumn.Text3:
                            temp.Text3 = item.Data;
                            break;
                        case PCShortSublinksColumn.Url3:
                            temp.Url3 = item.Data;
                            break;
                        case PCShortSublinksColumn.Text4:
                            temp.Text4 = item.Data;
                            break;
                        case PCShortSublinksColumn.Url4:
                            temp.Url4 = item.Data;
                            break;
                        case PCShortSublinksColumn.Text5:
                            temp.Text5 = item.Data;
                            break;
                        case PCShortSublinksColumn.Url5:
                            temp.Url5 = item.Data;
                            break;
                        case PCShortSublinksColumn.Text6:
                            temp.Text6 = item.Data;
                            break;
                        case PCShortSublinksColumn.Url6:
                            temp.Url6 = item.Data;
                            break;
                        case PCShortSublinksColumn.Text7:
                            temp.Text7 = item.Data;
                            break;
                        case PCShortSublinksColumn.Url7:
                            temp.Url7 = item.Data;
                            break;
                        case PCShortSublinksColumn.Text8:
                            temp.Text8 = item.Data;
                            break;
                        case PCShortSublinksColumn.Url8:
                            temp.Url8 = item.Data;
                            break;
                        case PCShortSublinksColumn.Text9:
                            temp.Text9 = item.Data;
                            break;
                        case PCShortSublinksColumn.Url9:
                            temp.Url9 = item.Data;
                            break;
                        case PCShortSublinksColumn.Text10:
                            temp.Text10 = item.Data;
                            break;
                        case PCShortSublinksColumn.Url10:
                            temp.Url10 = item.Data;
                            break;
                        //推广单元
                        case ListsColumn.Pause:
                            // Pause uses the Lists column name, and its text is parsed by the
                            // helper into EPause.
                            EPause tagHelper2;
                            bool isTrue2 = this.helper.TryParsePause(item.Data, out tagHelper2);
                            if (isTrue2)
                            {
                                temp.Pause = tagHelper2;
                            }
                            else
                            {
                                // The first unparsable Pause value stops the loop and returns a
                                // format error for that field; temp keeps whatever fields were
                                // already copied.
                                report.isError = true;
                                report.ErrorData = getErrorData(package.Line, item.Title, item.Data, App.Language.ResString.FieldFormatError);
                                return report;
                            }
                            break;
                    }

                }
                return report;
            }
            catch (Exception ex)
            {
                // Exceptions while mapping are logged and reported with the line but no field
                // title or value.
                LogContext.GetLogger().Print.Error(ex);
                report.isError = true;
                report.ErrorData = getErrorData(package.Line, null, null, ex.Message);
                return report;
            }
        }
        #endregion

        #region 添加双链
        /// <summary>
        /// Inserts a new double-sublink row under the given group; it runs the same steps as the
        /// Lists add, using the PCShortSublinks business and data classes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel Import_Provider_Add_Link(ImportPackageModel package, DbConnection conn, GridIndexFactory gridIndexFactory, TreeEditStatusFactory treeEditStatusFactory, MPCShortSublinks mainModel, MGroup parent)
        {
            ImportReportModel report = new ImportReportModel();
            report.DataType = EDataType.PCShortSublinks;
            report.isError = false;
            try
            {
                //首先补全系统信息
                BPCShortSublinks.SetAddDefault(taskCommand.Key, mainModel);
                // The parent ids are set after the defaults, and the repeat key is then computed
                // again, so the key stored with the row comes from the completed model.
                mainModel.PlanUUID = parent.PlanUUID;
                mainModel.PlanID = parent.PlanID;
                mainModel.GroupUUID = parent.UUID;
                mainModel.GroupID = parent.ID;
                //系统判定
                BPCShortSublinks.UpdateRepeat(mainModel);
                BPCShortSublinks.UpdateBak(mainModel);
                //基础判定
                var results = BPCShortSublinks.ToValid(taskCommand.Key, mainModel);
                //整理报表
                List<LocalStatusModel> report_results = null;
                // Validation results become column and error-code pairs stored as LocalStatus, and
                // the row is inserted even when some checks fail.
                if (results != null && results.Count > 0)
                {
                    report_results = new List<LocalStatusModel>();
                    foreach (var r in results)
                    {
                        var item = new LocalStatusModel();
                        item.ColumnName = r.ColumnName;
                        item.ErrorCode = r.ErrorCode;
                        report_results.Add(item);
                    }
                }
                if (report_results == null || report_results.Count == 0)
                {
                    //继续执行步骤
                    mainModel.LocalStatus = "";
                }
                else
                {
                    mainModel.LocalStatus = JsonHelper.SerializeObject(report_results);
                }
                DbCommand insert_Command = null;
                // The sublink insert command is cached under its own data type key, separately
                // from the Lists insert command.
                if (this.insertCommands.ContainsKey(EDataType.PCShortSublinks))
                {
                    insert_Command = this.insertCommands[EDataType.PCShortSublinks];
                }
                else
                {
                    insert_Command = DalFactory.EditorDB.PCShortSublinks.GetInsertCommand(conn);
                    this.insertCommands[EDataType.PCShortSublinks] = insert_Command;
                }
                DalFactory.EditorDB.PCShortSublinks.SetParameter(insert_Command, mainModel);
                DalFactory.EditorDB.PCShortSublinks.ExecuteNonQuery(insert_Command);

                //设置排序规则
                this.groupUuidMap[mainModel.GroupUUID] = mainModel.GroupUUID;
                // The sublink is added to its group's grid order and the group is flagged in the
                // tree edit status, as with a new promotion unit.
                gridIndexFactory.Add(EDataType.PCShortSublinks, parent.UUID, mainModel.UUID);
                treeEditStatusFactory.Add(EDataType.PCShortSublinks, parent.UUID);
                return report;
            }
            catch (Exception ex)
            {
                // Failures are logged and turned into an error report for the package's line,
                // leaving the cached commands in place for later rows.
                LogContext.GetLogger().Print.Error(ex);
                report.isError = true;
                report.ErrorData = getErrorData(package.Line, null, null, ex.Message);
                return report;
            }
        }
        #endregion
    }
}

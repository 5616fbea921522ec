/*
 * Imports link and list rows from a QH360 CSV package into the editor database, one row per call.
 * Link rows are inserted or updated under a group the caller has already resolved. List rows are
 * first parsed from their column package by DataByPackage13, then matched to an existing list by
 * repeat key under the named parent group and sent to the update or add path. The link paths
 * validate the model, keep validation failures as JSON in LocalStatus, and reuse per-type
 * DbCommands cached in the shared insertCommands, updateCommands and defaultTagCommands
 * dictionaries. Every method turns exceptions into an error report carrying the CSV line number
 * instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Linq;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.BLL.Factory;
using System.Runtime.CompilerServices;
using Pro.Common;
using App.Logging;

using Editor.Domain.EditorDB.TableColumn;
using DataExchangeColumn = Editor.Domain.EditorDB.TableColumn.CLists;
namespace Editor.BLL.ImportExport.Import
{
    public partial class CsvImportQH360
    {
        /// <summary>
        /// 插入link数据
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel ExecuteData12Insert(ImportPackageModel line, DbConnection con, GridIndexFactory gridIndexFactory,
            TreeEditStatusFactory treeEditStatusFactory, MLinks model, MGroup group)
        {
            // The report starts as a success and only the catch block below flips it, so a row
            // that fails validation is still inserted, with its failures kept in LocalStatus
            // rather than reported.
            var report = new ImportReportModel();
            report.DataType = EDataType.Links;
            report.isError = false;
            try
            {
                // The group's plan and group keys are assigned after SetAddDefault, so they take
                // precedence over any default it sets for these four fields.
                BLL.EditorDB.BLinks.SetAddDefault(taskCommand.Key, model);
                model.PlanUUID = group.PlanUUID;
                model.PlanID = group.PlanID;
                model.GroupUUID = group.UUID;
                model.GroupID = group.ID;

                // UpdateRepeat and UpdateBak run before ToValid, so the validated and inserted
                // model already carries whatever they change.
                BLL.EditorDB.BLinks.UpdateRepeat(model);
                BLL.EditorDB.BLinks.UpdateBak(model);
                // Each failed check from ToValid becomes a column-name and error-code pair; for
                // example, two failures give a two-element JSON array in LocalStatus, while none
                // gives an empty string.
                var valid = BLL.EditorDB.BLinks.ToValid(taskCommand.Key, model);
                List<LocalStatusModel> localStatusModels = null;
                if (valid != null && valid.Count > 0)
                {
                    //保存信息
                    localStatusModels = new List<LocalStatusModel>();
                    foreach (var vvv in valid)
                    {
                        localStatusModels.Add(new LocalStatusModel()
                        {
                            ColumnName = vvv.ColumnName,
                            ErrorCode = vvv.ErrorCode
                        });
                    }

                }
                if (localStatusModels == null || localStatusModels.Count == 0)
                {
                    model.LocalStatus = "";
                }
                else
                {
                    model.LocalStatus = JsonHelper.SerializeObject(localStatusModels);
                }

                DbCommand dbCommand = null;
                // The Links insert command is built once and reused for every later link row; only
                // its parameter values change per row through SetParameter.
                if (insertCommands.ContainsKey(EDataType.Links))
                {
                    dbCommand = insertCommands[EDataType.Links];
                }
                else
                {
                    // On first use the command is created on the connection passed in and cached;
                    // later calls reuse the cached command whatever connection they pass.
                    dbCommand = DalFactory.EditorDB.Links.GetInsertCommand(con);
                    insertCommands[EDataType.Links] = dbCommand;
                }
                DalFactory.EditorDB.Links.SetParameter(dbCommand, model);
                DalFactory.EditorDB.Links.ExecuteNonQuery(dbCommand);
                // groupUuidMap is keyed and valued by the group UUID, so many rows for one group
                // leave a single entry.
                groupUuidMap[model.GroupUUID] = model.GroupUUID;
                // The new link is registered in the grid index under its group, and the group is
                // marked as edited for Links in the tree status.
                gridIndexFactory.Add(Editor.Domain.CommEnum.EDataType.Links, group.UUID, model.UUID);
                treeEditStatusFactory.Add(EDataType.Links, group.UUID);
                return report;
            }
            catch (Exception exc)
            {
                // Any failure, including a database error, is logged and returned as an error
                // report for the CSV line; column title and value are null because the failing
                // column is unknown here.
                LogContext.GetLogger().Print.Error(exc);
                report.isError = true;
                //保存报错信息
                report.ErrorData = getErrorData(line.Line, null, null, exc.Message);
                return report;
            }
        }
        /// <summary>
        /// 更新link数据
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel ExecuteData12Update(ImportPackageModel line, DbConnection con,
            TreeEditStatusFactory treeEditStatusFactory, MLinks newModel, MLinks oldModel, MGroup group)
        {
            var report = new ImportReportModel();
            report.DataType = EDataType.Links;
            report.isError = false;
            try
            {
                // Tag and LocalStatus are always written. Other columns are written
                // only when the CSV row supplied them and they are known sitelink columns.
                List<string> UpdateColumns = new List<string> { CLinks.Tag, CLinks.LocalStatus };
                // Only package columns found in the QH360 links column map are added; a row
                // carrying one mapped and one unmapped column yields three update columns: Tag,
                // LocalStatus and the mapped one.
                foreach (var vv in line.Package)
                {
                    if (ImportUpdateColumn.QH360Column.LinksColumn.ContainsKey(vv.Column))
                    {
                        UpdateColumns.Add(vv.Column);
                    }
                }
                DbCommand dbCommandResetTag = null;
                DbCommand dbCommand = null;
                // The command kept from an earlier row holds that row's columns and values, so it
                // is released and the command is built from this row's columns; the one kept last
                // is disposed when the import ends.
                if (updateCommands.ContainsKey(EDataType.Links))
                {
                    updateCommands[EDataType.Links].Dispose();
                }
                dbCommand = DalFactory.EditorDB.Links.GetUpdateCommand(con, 0, UpdateColumns.ToArray());
                updateCommands[EDataType.Links] = dbCommand;
                // Unlike the update command, the reset-tag command does not depend on the row's
                // columns, so it is built once and reused for every row.
                if (defaultTagCommands.ContainsKey(EDataType.Links))
                {
                    dbCommandResetTag = defaultTagCommands[EDataType.Links];
                }
                else
                {
                    dbCommandResetTag = DalFactory.EditorDB.Links.GetDefaultTagCommand(con, 0);
                    defaultTagCommands[EDataType.Links] = dbCommandResetTag;
                }
                //验证数据
                newModel.UUID = oldModel.UUID;
                // The incoming model takes the stored row's UUID and Tag, so validation and the
                // tag rule below work from the database row's identity and state rather than from
                // CSV values.
                newModel.Tag = oldModel.Tag;
                var valid = BLL.EditorDB.BLinks.ToValid(taskCommand.Key, newModel);
                //设置状态
                List<LocalStatusModel> localStatusModels = null;
                if (valid != null && valid.Count > 0)
                {
                    //保存信息
                    localStatusModels = new List<LocalStatusModel>();
                    foreach (var vvv in valid)
                    {
                        localStatusModels.Add(new LocalStatusModel()
                        {
                            ColumnName = vvv.ColumnName,
                            ErrorCode = vvv.ErrorCode
                        });
                    }

                }
                // Stored statuses are merged, not replaced: entries for columns this row updates
                // are dropped and new failures appended, while entries for untouched columns stay.
                // Example: stored [Title:E1, Url:E2], row updates Url with no failure, result
                // [Title:E1]; with a new Url failure E3 the result is [Title:E1, Url:E3].
                var newLocalStatusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(oldModel.LocalStatus);
                if (localStatusModels != null && localStatusModels.Count > 0)
                {
                    // With no stored status list there is nothing to prune, so a fresh list just
                    // receives the new failures.
                    if (newLocalStatusModels == null)
                    {
                        newLocalStatusModels = new List<LocalStatusModel>();
                    }
                    else
                    {
                        newLocalStatusModels.RemoveAll(vvv => UpdateColumns.Contains(vvv.ColumnName));//删除旧状态
                    }
                    newLocalStatusModels.AddRange(localStatusModels);
                }
                else if (newLocalStatusModels != null)
                {
                    newLocalStatusModels.RemoveAll(vvv => UpdateColumns.Contains(vvv.ColumnName));//删除旧状态

                }

                // An emptied or absent list is stored as an empty string, the same form the insert
                // path uses for a row without failures.
                if (newLocalStatusModels == null || newLocalStatusModels.Count == 0)
                {
                    newModel.LocalStatus = "";
                }
                else
                {
                    newModel.LocalStatus = JsonHelper.SerializeObject(newLocalStatusModels);
                }

                //直接正常计划
                if (newModel.Tag == ETagType.Default)
                {
                    // Only a stored Default tag becomes Update; any other stored tag, such as Add,
                    // is written back unchanged.
                    newModel.Tag = ETagType.Update;
                }
                // The UUID is recorded in updatedLinkUuids before the write, so it is listed even
                // if the database call below throws.
                updatedLinkUuids.Add(newModel.UUID);
                // The row is addressed through the ID parameter, filled with the UUID, and then
                // only the columns in UpdateColumns receive values from newModel.
                DalFactory.EditorDB.Links.SetParameter(dbCommand, CLinks.ID, newModel.UUID);
                DalFactory.EditorDB.Links.SetParameter(dbCommand, newModel, UpdateColumns.ToArray());
                DalFactory.EditorDB.Links.ExecuteNonQuery(dbCommand);
                // When IgnoreTagCheck is 0 the reset-tag command runs for the same UUID right
                // after the update; any other value skips it.
                if (EditorConfig.IgnoreTagCheck == 0)
                {
                    DalFactory.EditorDB.Links.SetParameter(dbCommandResetTag, CLinks.ID, newModel.UUID);
                    DalFactory.EditorDB.Links.ExecuteNonQuery(dbCommandResetTag);
                }
                // Unlike the insert path, the update touches neither the grid index nor
                // groupUuidMap; only the group's edit status is recorded.
                treeEditStatusFactory.Add(EDataType.Links, group.UUID);
                return report;
            }
            catch (Exception exc)
            {
                LogContext.GetLogger().Print.Error(exc);
                report.isError = true;
                //保存报错信息
                report.ErrorData = getErrorData(line.Line, null, null, exc.Message);
                return report;
            }
        }
        /// <summary>
        /// 导入批量更新
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel ExecuteData13(DbConnection con, GridIndexFactory gridIndexFactory, TreeEditStatusFactory treeEditStatusFactory,
            ImportPackageModel line)
        {
            var report = new ImportReportModel();
            report.DataType = EDataType.Lists;
            report.isError = false;
            try
            {
                // These six URL columns are the ones UpdateTrackPara is given when tracking
                // parameters are switched on.
                List<string> repeatColumn = new List<string>{CLists.Url1,CLists.Url2,CLists.Url3,
                CLists.Url4,CLists.Url5,CLists.Url6,
                };
                // The parent group is found by plan and group name; an empty package or unknown
                // parent returns the initial report with isError false, so the row is skipped
                // without an error.
                var parent = GetGroup(line.ParentPlanName, line.ParentGroupName);
                if (line.Package == null || line.Package.Count == 0 || parent == null)
                {
                    return report;
                }
                //解析数据
                var model = new MLists();
                // The placeholder model is replaced through the out parameter; a Pause parse
                // failure comes back as an error report and stops the row before any database
                // work.
                report = DataByPackage13(line, out model);
                if (report.isError)
                {
                    return report;
                }

                // The repeat value must be computed before the lookup, because GetByRepeat matches
                // the existing list on model.Repeat.
                BLL.EditorDB.BLists.UpdateRepeat(model);
                if (selectResult.Setting.ParameterOpt == ParameterOperat.Yes)
                {
                    BLL.EditorDB.BLists.UpdateTrackPara(taskCommand.Key, model, repeatColumn, TrackParamName, TrackParamValue);
                }
                MLists oldModel = null;
                // Under a parent tagged Add no lookup is made, so oldModel stays null and the row
                // takes the add path; the lookup reads only ID, Tag and LocalStatus of the match.
                if (parent.Tag != ETagType.Add)
                {
                    oldModel = BLL.EditorDB.BLists.GetByRepeat(taskCommand.Key, parent.PlanUUID, parent.UUID, model.Repeat,
                    CLists.ID, CLists.Tag, CLists.LocalStatus);
                }
                // An existing match is updated only when FengwuOpt is Replace; with any other
                // setting, or with no match, the row is added as a new list.
                if (oldModel != null && selectResult.Setting.FengwuOpt == FengwuOperat.Replace)
                {
                    //更新
                    report = Import_Provider_Update(line, con, treeEditStatusFactory, model, oldModel, parent);
                }
                else
                {
                    //插入
                    report = Import_Provider_Add(line, con, gridIndexFactory, treeEditStatusFactory, model, parent);
                }
                return report;
            }
            catch (Exception exc)
            {
                // Failures in the group lookup, repeat computation or existing-row query are
                // reported against the CSV line in the same way as in the other methods.
                LogContext.GetLogger().Print.Error(exc);
                report.isError = true;
                //保存报错信息
                report.ErrorData = getErrorData(line.Line, null, null, exc.Message);
                return report;
            }
        }
        /// <summary>
        /// 解析创建数据
        /// </summary>
        /// <param name="line"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel DataByPackage13(ImportPackageModel line, out MLists model)
        {
            var report = new ImportReportModel();
            report.DataType = EDataType.Lists;
            report.isError = false;
            // model is assigned before the try so the out parameter holds an object on every
            // return, including both error paths.
            model = new MLists();
            try
            {
                // Columns are applied in package order, so a column repeated in the package keeps
                // its last value; columns not named in the switch are ignored.
                foreach (var p in line.Package)
                {
                    switch (p.Column)
                    {
                        case DataExchangeColumn.Title1:
                            model.Title1 = p.Data;
                            break;
                        case DataExchangeColumn.Description1:
                            model.Description1 = p.Data;
                            break;
                        case DataExchangeColumn.Text1:
                            model.Text1 = p.Data;
                            break;
                        case DataExchangeColumn.Url1:
                            // Each Url column is passed through FormatUrl by reference before it
                            // is stored, while titles, descriptions, texts and click titles are
                            // stored exactly as given.
                            var url1 = p.Data;
                            FormatUrl(ref url1);
                            model.Url1 = url1;
                            break;
                        case DataExchangeColumn.ClickTitle1:
                            model.ClickTitle1 = p.Data;
                            break;
                        case DataExchangeColumn.Title2:
                            model.Title2 = p.Data;
                            break;
                        case DataExchangeColumn.Description2:
                            model.Description2 = p.Data;
                            break;
                        case DataExchangeColumn.Text2:
                            model.Text2 = p.Data;
                            break;
                        case DataExchangeColumn.Url2:
                            var url2 = p.Data;
                            FormatUrl(ref url2);
                            model.Url2 = url2;
                            break;
                        case DataExchangeColumn.ClickTitle2:
                            model.ClickTitle2 = p.Data;
                            break;
                        case DataExchangeColumn.Title3:
                            model.Title3 = p.Data;
                            break;
                        case DataExchangeColumn.Description3:
                            model.Description3 = p.Data;
                            break;
                        case DataExchangeColumn.Text3:
                            model.Text3 = p.Data;
                            break;
                        case DataExchangeColumn.Url3:
                            var url3 = p.Data;
                            FormatUrl(ref url3);
                            model.Url3 = url3;
                            break;
                        case DataExchangeColumn.ClickTitle3:
                            model.ClickTitle3 = p.Data;
                            break;
                        case DataExchangeColumn.Title4:
                            model.Title4 = p.Data;
                            break;
                        case DataExchangeColumn.Description4:
                            model.Description4 = p.Data;
                            break;
                        case DataExchangeColumn.Text4:
                            model.Text4 = p.Data;
                            break;
                        case DataExchangeColumn.Url4:
                            var url4 = p.Data;
                            FormatUrl(ref url4);
                            model.Url4 = url4;
                            break;
                        case DataExchangeColumn.ClickTitle4:
                            model.ClickTitle4 = p.Data;
                            break;
                        case DataExchangeColumn.Title5:
                            model.Title5 = p.Data;
                            break;
                        case DataExchangeColumn.Description5:
                            model.Description5 = p.Data;
                            break;
                        case DataExchangeColumn.Text5:
                            model.Text5 = p.Data;
                            break;
                        case DataExchangeColumn.Url5:
                            var url5 = p.Data;
                            FormatUrl(ref url5);
                            model.Url5 = url5;
                            break;
                        case DataExchangeColumn.ClickTitle5:
                            model.ClickTitle5 = p.Data;
                            break;
                        case DataExchangeColumn.Title6:
                            model.Title6 = p.Data;
                            break;
                        case DataExchangeColumn.Description6:
                            model.Description6 = p.Data;
                            break;
                        case DataExchangeColumn.Text6:
                            model.Text6 = p.Data;
                            break;
                        case DataExchangeColumn.Url6:
                            var url6 = p.Data;
                            FormatUrl(ref url6);
                            model.Url6 = url6;
                            break;
                        case DataExchangeColumn.ClickTitle6:
                            model.ClickTitle6 = p.Data;
                            break;
                        case DataExchangeColumn.Pause:
                            EPause ePause;
                            // A Pause value that TryParsePause rejects ends parsing at once; the
                            // report names the column title and raw value, and the model keeps
                            // only the columns read before it.
                            if (helper.TryParsePause(p.Data, out ePause))
                            {
                                model.Pause = ePause;
                            }
                            else
                            {
                                report.isError = true;
                                report.ErrorData = getErrorData(line.Line, p.Title, p.Data, "暂停标记只能为“是”或者“否”！");
                                return report;
                            }
                            break;
                        default:
                            break;
                    }
                }
                // Reaching here means every column was accepted, and the report is still the
                // initial non-error one.
                return report;
            }
            catch (Exception exc)
            {
                LogContext.GetLogger().Print.Error(exc);
                report.isError = true;
                report.ErrorData = getErrorData(line.Line, null, null, exc.Message);
                return report;
            }
        }
    }
}

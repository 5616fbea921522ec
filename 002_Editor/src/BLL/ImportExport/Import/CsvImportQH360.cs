/*
 * Applies one parsed import row to a plan or to a group (unit) in the editor database, either
 * inserting a new record or updating the matched one. For groups, ImportGroup finds the parent
 * plan by the row's plan name and parses the cells through ParseGroupColumns. It then looks for an
 * existing group under that plan by its repeat value and, following the import and negative-word
 * options, sends the row to an insert path or to UpdateGroup. The update paths build their column
 * list from the row, rebuild the cached update command for that list, re-validate only those
 * columns and merge the failures into the stored LocalStatus JSON before executing. The methods
 * share the class's per-data-type caches of insert, update and default-tag commands, the plan and
 * group UUID lists, and the index, tree and edit-status factories passed in by the caller. Each
 * method catches its own exceptions, logs them and returns them as an error result tied to the
 * row's line.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using CsvHelper.Configuration;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Prilarix.Common;
using Pro.Common;
using System.Runtime.CompilerServices;
using Editor.Domain.EditorDB.TableColumn;
using MyJson = Pro.Common.MyJson;
using AdPlanQH360 = Editor.Domain.EditorDB.TableColumn.CPlan;
using AdGroupQH360 = Editor.Domain.EditorDB.TableColumn.CGroup;
using ModelColumn = Editor.Domain.EditorDB.TableColumn.CGroup;
using L = Editor.Domain.EditorDB.TableColumn.CGroup;

namespace Editor.BLL.ImportExport.Import
{
    public partial class CsvImportQH360
    {
        /// <summary>
        /// 导入计划数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel UpdatePlan(ImportPackageModel data, DbConnection conn, TreeEditStatusFactory edsi, MPlan model, MPlan old_model)
        {

            // The result starts as success and only the catch block turns it into an error, so
            // validation failures found by BPlan.ToValid do not fail the row; they are stored in
            // LocalStatus instead.
            ImportReportModel result = new ImportReportModel
            {
                DataType = EDataType.Plan,
                isError = false
            };
            try
            {
                #region 获取更新sql并赋值
                // Tag, ID and LocalStatus are always written because this method sets them on
                // every update; a row cell is added only when the QH360 plan column map knows its
                // column, so unknown headers are dropped. Example: if Negative is in the map, a
                // row with a Negative cell and an unmapped cell gives Tag, ID, LocalStatus,
                // Negative, and then NegativeCount below.
                var _UpdateColumns = new List<string>() { AdPlanQH360.Tag, ModelColumn.ID, AdPlanQH360.LocalStatus };
                foreach (var item in data.Package)
                {
                    if (ImportUpdateColumn.QH360Column.PlanColumn.ContainsKey(item.Column))
                    {
                        _UpdateColumns.Add(item.Column);
                    }
                }
                // A list column pulls in its count column, so writing a list never leaves the
                // stored count behind it.
                if (_UpdateColumns.Contains(AdPlanQH360.Negative))
                {
                    _UpdateColumns.Add(AdPlanQH360.NegativeCount);
                }
                if (_UpdateColumns.Contains(AdPlanQH360.ExactNegative))
                {
                    _UpdateColumns.Add(AdPlanQH360.ExactNegativeCount);
                }
                //去重
                _UpdateColumns = _UpdateColumns.Distinct().ToList();

                DbCommand updateCommand = null;
                if (updateCommands.ContainsKey(EDataType.Plan))
                {
                    // The command kept from an earlier plan holds that plan's columns and values,
                    // so it is released and the command is built from this row's columns; the
                    // one kept last is disposed when the import ends.
                    updateCommands[EDataType.Plan].Dispose();
                }
                // The command is built for exactly this column array, so the parameters filled at
                // the end must come from the same _UpdateColumns.
                updateCommand = DalFactory.EditorDB.Plan.GetUpdateCommand(conn, 0, _UpdateColumns.ToArray());
                updateCommands[EDataType.Plan] = updateCommand;

                DbCommand updateTagCommand = null;
                if (defaultTagCommands.ContainsKey(EDataType.Plan))
                {
                    updateTagCommand = defaultTagCommands[EDataType.Plan];
                }
                else
                {
                    // The default-tag command is cached per data type and reused for later plan
                    // rows.
                    updateTagCommand = DalFactory.EditorDB.Plan.GetDefaultTagCommand(conn, 0);
                    defaultTagCommands[EDataType.Plan] = updateTagCommand;
                }

                //将匹配出来的计划ID赋值
                model.UUID = old_model.UUID;
                // UUID, Tag and ID come from the stored plan because the parsed row does not carry
                // them; the UUID is what both commands are bound to below.
                model.Tag = old_model.Tag;
                model.ID = old_model.ID;

                #endregion

                #region 赋值状态
                // Only the columns being written are validated, and each failure is turned into a
                // column name and error code pair.
                var validList = BPlan.ToValid(taskCommand.Key, model, _UpdateColumns, true);
                List<LocalStatusModel> localStatus = null;
                if (validList != null && validList.Count > 0)
                {
                    localStatus = new List<LocalStatusModel>();
                    foreach (var item in validList)
                    {
                        LocalStatusModel status = new LocalStatusModel();
                        status.ColumnName = item.ColumnName;
                        status.ErrorCode = item.ErrorCode;
                        localStatus.Add(status);
                    }
                }
                // The stored status is read so entries for columns this row does not write
                // survive. Example: stored [Price: e1, Name: e2], with Price written and Name not,
                // and a new failure Price: e3 gives [Name: e2, Price: e3]. If Price now passes,
                // the result is [Name: e2].
                var old_LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(old_model.LocalStatus);
                if (localStatus != null && localStatus.Count > 0)
                {
                    if (old_LocalStatus == null)
                    {
                        old_LocalStatus = new List<LocalStatusModel>();
                    }
                    else
                    {
                        //替换已失败的字段
                        old_LocalStatus.RemoveAll(c => _UpdateColumns.Contains(c.ColumnName));
                    }
                    old_LocalStatus.AddRange(localStatus);
                }
                else
                {
                    if (old_LocalStatus != null)
                    {
                        old_LocalStatus.RemoveAll(c => _UpdateColumns.Contains(c.ColumnName));
                    }
                }
                // A missing or emptied status list is stored as an empty string rather than as a
                // serialized empty list.
                if (old_LocalStatus == null || old_LocalStatus.Count == 0)
                {
                    model.LocalStatus = "";
                }
                else
                {
                    model.LocalStatus = JsonHelper.SerializeObject(old_LocalStatus);
                }
                #endregion

                #region 执行
                // Only a Default tag is changed, to Update; any other tag read from the stored
                // plan is written back as it was.
                if (model.Tag == ETagType.Default)
                {
                    model.Tag = ETagType.Update;
                }

                // The UUID is added to planUuids before the write, so it is listed even if the
                // execute below throws.
                planUuids.Add(model.UUID);
                // UUID is not among _UpdateColumns, so it is bound on its own before the column
                // values are set from the model.
                DalFactory.EditorDB.Plan.SetParameter(updateCommand, ModelColumn.UUID, model.UUID);
                DalFactory.EditorDB.Plan.SetParameter(updateCommand, model, _UpdateColumns.ToArray());
                DalFactory.EditorDB.Plan.ExecuteNonQuery(updateCommand);
                // When IgnoreTagCheck is 0, the cached default-tag command also runs for this
                // plan's UUID, after the column update.
                if (EditorConfig.IgnoreTagCheck == 0)
                {
                    DalFactory.EditorDB.Plan.SetParameter(updateTagCommand, ModelColumn.UUID, model.UUID);
                    DalFactory.EditorDB.Plan.ExecuteNonQuery(updateTagCommand);
                }

                //添加一个假的状态
                edsi.Add(EDataType.Plan, -1);
                //记录状态列
                RecordLocalStatus(model.Name, model);
                #endregion
                return result;
            }
            catch (Exception ex)
            {
                // An exception ends only this row: it is logged and returned as an error for
                // data.Line with no column title or cell value.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                result.isError = true;
                result.ErrorData = getErrorData(data.Line, null, null, ex.Message);
                return result;
            }
        }


        /// <summary>
        /// 导入计划数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel InsertPlan(ImportPackageModel data, DbConnection conn, GridIndexFactory indexFactory, TreeNodeFactory treeFactory, TreeEditStatusFactory edsi, MPlan model, MPlan old_model)
        {
            // As in the update path, the result stays a success unless an exception is caught.
            ImportReportModel result = new ImportReportModel
            {
                DataType = EDataType.Plan,
                isError = false
            };
            try
            {
                #region 赋值状态
                // Defaults are filled first, so the derived fields and the validation after them
                // work on a complete model.
                BPlan.SetAddDefault(taskCommand.Key, model);
                //获取201状态码存储
                BPlan.UpdateRepeat(model);
                BPlan.UpdateBak(model);
                // No column list is passed and there is no stored status to merge, so the failures
                // found here alone form LocalStatus.
                var validList = BPlan.ToValid(taskCommand.Key, model, null, true);
                List<LocalStatusModel> localStatus = null;
                if (validList != null && validList.Count > 0)
                {
                    localStatus = new List<LocalStatusModel>();
                    foreach (var item in validList)
                    {
                        LocalStatusModel status = new LocalStatusModel();
                        status.ColumnName = item.ColumnName;
                        status.ErrorCode = item.ErrorCode;
                        localStatus.Add(status);
                    }
                }
                if (localStatus == null || localStatus.Count == 0)
                {
                    model.LocalStatus = "";
                }
                else
                {
                    model.LocalStatus = JsonHelper.SerializeObject(localStatus);
                }

                DbCommand insertCommand = null;
                // The insert command does not depend on the row's columns, so it is built on first
                // use and then reused from insertCommands.
                if (insertCommands.ContainsKey(EDataType.Plan))
                {
                    insertCommand = insertCommands[EDataType.Plan];
                }
                else
                {
                    insertCommand = DalFactory.EditorDB.Plan.GetInsertCommand(conn);
                    insertCommands[EDataType.Plan] = insertCommand;
                }
                #endregion

                #region 执行
                // All model fields are bound at once, unlike the update path, which binds only the
                // chosen columns.
                DalFactory.EditorDB.Plan.SetParameter(insertCommand, model);
                DalFactory.EditorDB.Plan.ExecuteNonQuery(insertCommand);
                // The plan is entered at the -1 level: idMap maps -1 to itself, and the index,
                // tree and edit-status factories all get the plan under -1 with its UUID; the tree
                // also gets its name and pause state.
                idMap[-1] = -1;
                //添加一个假的层级 记录父ID
                indexFactory.Add(EDataType.Plan, -1, model.UUID);
                treeFactory.Add(EDataType.Plan, -1, model.UUID, 0, model.Name, model.Pause);
                edsi.Add(EDataType.Plan, -1);
                //记录状态列
                RecordLocalStatus(model.Name, model);
                #endregion

                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                result.isError = true;
                result.ErrorData = getErrorData(data.Line, null, null, ex.Message);
                return result;
            }
        }



        /// <summary>
        /// 导入单元数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel ImportGroup(DbConnection conn, GridIndexFactory indexFactory, TreeNodeFactory treeFactory, TreeEditStatusFactory edsi, ImportPackageModel data)
        {
            var result = new ImportReportModel
            {
                DataType = EDataType.Group,
                isError = false
            };
            try
            {
                // The parent plan is found by the name given in the row. A row with no cells, or
                // whose plan is not found, is skipped and reported as a success, not as an error.
                var model = GetPlanName(data.ParentPlanName);
                if (data.Package == null || data.Package.Count == 0 || model == null)
                {
                    return result;
                }
                // This MGroup is replaced by the out argument of ParseGroupColumns, which always
                // hands back a new model, even when parsing fails.
                var gmodel = new MGroup();
                // The first cell that fails to parse ends the row here with that cell's error.
                result = ParseGroupColumns(data, out gmodel);
                if (result.isError)
                {
                    return result;
                }

                //获取201状态码存储
                BGroup.UpdateRepeat(gmodel);

                // An existing group is matched by the parent plan's UUID and the parsed group's
                // Repeat value. Only the listed columns are read, which covers the ID copy, the
                // status merge and the negative-word handling later.
                MGroup old_model = null;
                //获取一个单元
                old_model = BGroup.GetByRepeat(taskCommand.Key, model.UUID, gmodel.Repeat,
                    ModelColumn.UUID, ModelColumn.LocalStatus, L.PlanUUID, L.PlanID, ModelColumn.Name,
                    AdGroupQH360.Tag, ModelColumn.ID, AdGroupQH360.Negative, AdGroupQH360.ExactNegative,
                    AdGroupQH360.NegativeCount, AdGroupQH360.ExactNegativeCount
                    );

                //单元为空
                if (old_model == null)
                {
                    // With no match the row is inserted only when the option is Add or All; under
                    // Update alone it falls through to the final return and counts as a success.
                    if ((selectResult.Setting.ImportOpt == ImportOperat.Add) || (selectResult.Setting.ImportOpt == ImportOperat.All))
                    {
                        result = ImportGroup(data, conn, indexFactory, treeFactory, edsi, gmodel, old_model, model);
                        return result;
                    }
                }
                else
                {
                    // A matched group is updated only when the option is Update or All; under Add
                    // alone the stored group is left untouched.
                    if ((selectResult.Setting.ImportOpt == ImportOperat.Update) || (selectResult.Setting.ImportOpt == ImportOperat.All))
                    {
                        // Ignore keeps the stored negative and exact negative lists with their
                        // counts, so if the row has those cells the stored values are written back
                        // unchanged.
                        if (selectResult.Setting.NoWord1Opt == NoWordOperat.Ignore)
                        {
                            gmodel.Negative = old_model.Negative;
                            gmodel.ExactNegative = old_model.ExactNegative;

                            gmodel.NegativeCount = old_model.NegativeCount;
                            gmodel.ExactNegativeCount = old_model.ExactNegativeCount;
                        }
                        else if (selectResult.Setting.NoWord1Opt == NoWordOperat.Sum)
                        {
                            // Sum deserializes the stored and the new lists as long values and
                            // merges them through helper.MergeRegionCodes. Each count is taken
                            // from the merged list's size, which replaces the count set during
                            // parsing.
                            List<long> old = MyJson.Deserialize<List<long>>(old_model.Negative);
                            List<long> news = MyJson.Deserialize<List<long>>(gmodel.Negative);
                            var n = helper.MergeRegionCodes(old, news);
                            gmodel.Negative = MyJson.SerializeObject(n);
                            gmodel.NegativeCount = n.Count;

                            // The exact negative list is merged the same way, reusing old, news
                            // and n.
                            old = MyJson.Deserialize<List<long>>(old_model.ExactNegative);
                            news = MyJson.Deserialize<List<long>>(gmodel.ExactNegative);
                            n = helper.MergeRegionCodes(old, news);
                            gmodel.ExactNegative = MyJson.SerializeObject(n);
                            gmodel.ExactNegativeCount = n.Count;
                        }
                        // With any other negative-word option, the lists parsed from the row are
                        // written as they are.
                        result = UpdateGroup(data, conn, edsi, gmodel, old_model, model);
                        return result;
                    }
                }
                // Reached when the import option excludes this case; the row is skipped without an
                // error.
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                result.isError = true;
                result.ErrorData = getErrorData(data.Line, null, null, ex.Message);
                return result;
            }
        }



        /// <summary>
        /// 初始化单元
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel ParseGroupColumns(ImportPackageModel data, out MGroup model)
        {
            var result = new ImportReportModel
            {
                DataType = EDataType.Group,
                isError = false
            };
            // The model is created before the try, so the out parameter is set on every path,
            // including the early error returns and the catch.
            model = new MGroup();
            try
            {
                // Cells are handled in package order, and the first one that fails to parse stops
                // the loop. Columns not named in the switch leave the model's fields untouched.
                foreach (var item in data.Package)
                {
                    switch (item.Column)
                    {
                        case ModelColumn.Name:
                            model.Name = item.Data;
                            break;
                        case L.Pause:
                            // Pause and price go through helper parsers. On failure, the error
                            // carries the cell's title and raw text with the field-format message.
                            if (helper.TryParsePause(item.Data, out var pause))
                            {
                                model.Pause = pause;
                            }
                            else
                            {
                                result.isError = true;
                                result.ErrorData = getErrorData(data.Line, item.Title, item.Data, App.Language.ResString.FieldFormatError);
                                return result;
                            }
                            break;
                        case AdGroupQH360.Price:
                            if (helper.TryParsePrice(item.Data, out var price))
                            {
                                model.Price = price;
                            }
                            else
                            {
                                result.isError = true;
                                result.ErrorData = getErrorData(data.Line, item.Title, item.Data, App.Language.ResString.FieldFormatError);
                                return result;
                            }
                            break;
                        case AdGroupQH360.Negative:
                            // Negative words are parsed with the task key, and the count is
                            // derived from the parsed value so the list and its count stay paired.
                            // Exact negatives below follow the same rule.
                            if (helper.TryNegative(taskCommand.Key, item.Data, out var nws))
                            {
                                model.Negative = nws;
                                model.NegativeCount = helper.GetCount(nws);
                            }
                            else
                            {
                                result.isError = true;
                                result.ErrorData = getErrorData(data.Line, item.Title, item.Data, App.Language.ResString.FieldFormatError);
                                return result;
                            }
                            break;
                        case AdGroupQH360.ExactNegative:
                            if (helper.TryNegative(taskCommand.Key, item.Data, out var enws))
                            {
                                model.ExactNegative = enws;
                                model.ExactNegativeCount = helper.GetCount(enws);
                            }
                            else
                            {
                                result.isError = true;
                                result.ErrorData = getErrorData(data.Line, item.Title, item.Data, App.Language.ResString.FieldFormatError);
                                return result;
                            }
                            break;
                    }
                }
                // Success means every handled cell parsed; the model then holds only the fields
                // whose cells were present.
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                result.isError = true;
                result.ErrorData = getErrorData(data.Line, null, null, ex.Message);
                return result;
            }
        }
        /// <summary>
        /// 导入单元数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel UpdateGroup(ImportPackageModel data, DbConnection conn,
            TreeEditStatusFactory edsi, MGroup model, MGroup old_model, MPlan plan)
        {
            // Validation failures found below do not set isError; only a caught exception does.
            var result = new ImportReportModel
            {
                DataType = EDataType.Group,
                isError = false
            };
            try
            {
                #region 获取更新sql并赋值
                // The column list follows the plan rules: Tag, ID and LocalStatus always, plus
                // each row cell whose column is in the QH360 group column map.
                var _UpdateColumns = new List<string>() { AdGroupQH360.Tag, ModelColumn.ID, AdGroupQH360.LocalStatus };
                foreach (var item in data.Package)
                {
                    if (ImportUpdateColumn.QH360Column.GroupColumn.ContainsKey(item.Column))
                    {
                        _UpdateColumns.Add(item.Column);
                    }
                }
                // A list column pulls in its count column, so the merged or kept count is written
                // together with its list.
                if (_UpdateColumns.Contains(AdGroupQH360.Negative))
                {
                    _UpdateColumns.Add(AdGroupQH360.NegativeCount);
                }
                if (_UpdateColumns.Contains(AdGroupQH360.ExactNegative))
                {
                    _UpdateColumns.Add(AdGroupQH360.ExactNegativeCount);
                }
                //去重
                _UpdateColumns = _UpdateColumns.Distinct().ToList();

                //创建一个更新数据的SQL

                DbCommand updateCommand = null;
                if (updateCommands.ContainsKey(EDataType.Group))
                {
                    // As with plans, the command kept from an earlier group is released and the
                    // command is built from this row's columns.
                    updateCommands[EDataType.Group].Dispose();
                }
                // The update command is rebuilt per row from this row's columns, as the parameters
                // below are bound from the same array.
                updateCommand = DalFactory.EditorDB.Group.GetUpdateCommand(conn, 0, _UpdateColumns.ToArray());
                updateCommands[EDataType.Group] = updateCommand;

                DbCommand updateTagCommand = null;
                // The default-tag command does not depend on the columns, so it is cached per data
                // type and reused for later group rows.
                if (defaultTagCommands.ContainsKey(EDataType.Group))
                {
                    updateTagCommand = defaultTagCommands[EDataType.Group];
                }
                else
                {
                    updateTagCommand = DalFactory.EditorDB.Group.GetDefaultTagCommand(conn, 0);
                    defaultTagCommands[EDataType.Group] = updateTagCommand;
                }


                //将匹配出来的单元ID赋值
                model.UUID = old_model.UUID;
                // Besides UUID, Tag and ID, the parent plan's UUID and ID come from the stored
                // group, so the group keeps its stored plan link even if those columns are
                // written.
                model.Tag = old_model.Tag;
                model.ID = old_model.ID;
                model.PlanUUID = old_model.PlanUUID;
                model.PlanID = old_model.PlanID;

                #endregion

                #region 赋值状态
                // Only the columns being written are validated; each failure becomes a column name
                // and error code pair.
                var validList = BGroup.ToValid(taskCommand.Key, model, _UpdateColumns, true);

                //检查状态
                List<LocalStatusModel> localStatus = null;
                if (validList != null && validList.Count > 0)
                {
                    localStatus = new List<LocalStatusModel>();
                    foreach (var item in validList)
                    {
                        LocalStatusModel status = new LocalStatusModel();
                        status.ColumnName = item.ColumnName;
                        status.ErrorCode = item.ErrorCode;
                        localStatus.Add(status);
                    }
                }
                // Stored entries for columns outside this update are kept, while entries for
                // written columns are dropped and replaced by any new failures, as in UpdatePlan.
                var old_LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(old_model.LocalStatus);
                if (localStatus != null && localStatus.Count > 0)
                {
                    if (old_LocalStatus == null)
                    {
                        old_LocalStatus = new List<LocalStatusModel>();
                    }
                    else
                    {
                        //替换已失败的字段
                        old_LocalStatus.RemoveAll(c => _UpdateColumns.Contains(c.ColumnName));
                    }
                    old_LocalStatus.AddRange(localStatus);
                }
                else
                {
                    if (old_LocalStatus != null)
                    {
                        old_LocalStatus.RemoveAll(c => _UpdateColumns.Contains(c.ColumnName));
                    }
                }
                // A missing or emptied status list is stored as an empty string.
                if (old_LocalStatus == null || old_LocalStatus.Count == 0)
                {
                    model.LocalStatus = "";
                }
                else
                {
                    model.LocalStatus = JsonHelper.SerializeObject(old_LocalStatus);
                }
                #endregion

                #region 执行
                // A Default tag becomes Update; other stored tags are written back as read.
                if (model.Tag == ETagType.Default)
                {
                    model.Tag = ETagType.Update;
                }

                // The group's UUID is listed in groupUuids before the write, so it stays listed
                // even if the execute below throws.
                groupUuids.Add(model.UUID);
                DalFactory.EditorDB.Group.SetParameter(updateCommand, ModelColumn.UUID, model.UUID);
                DalFactory.EditorDB.Group.SetParameter(updateCommand, model, _UpdateColumns.ToArray());
                DalFactory.EditorDB.Group.ExecuteNonQuery(updateCommand);
                // When IgnoreTagCheck is 0, the default-tag command runs for this group after the
                // column update.
                if (EditorConfig.IgnoreTagCheck == 0)
                {
                    DalFactory.EditorDB.Group.SetParameter(updateTagCommand, ModelColumn.UUID, model.UUID);
                    DalFactory.EditorDB.Group.ExecuteNonQuery(updateTagCommand);
                }

                // The edit-status entry is filed under the parent plan's UUID, whereas the plan
                // paths use -1. The status is then recorded under both the plan and group names.
                edsi.Add(EDataType.Group, plan.UUID);
                //记录状态列
                RecordLocalStatus(plan.Name, model.Name, model);
                #endregion

                return result;
            }
            catch (Exception ex)
            {
                // An exception fails only this row; it is logged and reported against data.Line.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                result.isError = true;
                result.ErrorData = getErrorData(data.Line, null, null, ex.Message);
                return result;
            }
        }
    }
}

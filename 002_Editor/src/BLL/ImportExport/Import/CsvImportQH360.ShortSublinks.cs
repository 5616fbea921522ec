/*
 * Imports CSV rows for PC and mobile short sublinks into the editor database, as part of the QH360
 * CSV importer. For a PC row already matched to a stored record, ImportPcShortSublinks writes only
 * the columns the package carries plus status columns, and merges fresh validation errors into the
 * record's stored LocalStatus. A mobile row goes through ImportMobileShortSublinks and
 * MapMobileColumns, then either to an update of the stored record found by its Repeat value or to
 * _InsertMobileShortSublinksData. Each method reports failure through the isError flag and
 * ErrorData of an ImportReportModel, with the package line, instead of throwing. Prepared commands
 * are cached in per-instance dictionaries keyed by data type and reused across rows, and the same
 * instance collects updated UUIDs, touched groups and tree or grid changes.
 */
using Editor.BLL.EditorDB;
using Editor.Domain.Common.Import;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Editor.BLL.Factory;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.DalSQLite.Basic;
using Pro.Common;
using Editor.DalInterface.Basic;
using System.Data.Common;
using App.Logging;

using Editor.Domain.EditorDB.TableColumn;
using PCShortSublinksColumn = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks;
using MobileShortSublinksColumn = Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks;
using EditorDBColumn = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks;
namespace Editor.BLL.ImportExport.Import
{
    /// <summary>
    /// 导入csv_QH360
    /// </summary>
    public partial class CsvImportQH360
    {
        /// <summary>
        /// Updates one existing PC short sublink from a CSV package: newModel holds the parsed row,
        /// sourceModel the stored record (only its UUID, Tag and LocalStatus are read), and
        /// mGroupsource the owning group, whose tree status is marked as edited. Only columns
        /// listed for QH360 PC short sublinks are written, so other package columns never reach the
        /// database. On any exception the error is logged and returned in the report with the
        /// package line; nothing is rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel ImportPcShortSublinks(ImportPackageModel package, DbConnection cn,
         TreeEditStatusFactory treeEditStatusFactory, MPCShortSublinks newModel, MPCShortSublinks sourceModel,
         MGroup mGroupsource)
        {
            //返回对象实体
            ImportReportModel report = new ImportReportModel();
            //表示当前操作表单数据类型
            report.DataType = EDataType.PCShortSublinks;
            report.isError = false;
            try
            {

                #region 批量插入
                // LocalStatus and Tag are always written because both are recomputed below from
                // the stored record; package columns are appended after these three.
                List<string> _UpdateColumns = new List<string>
                {               
                    PCShortSublinksColumn.LocalStatus,
                    PCShortSublinksColumn.Tag,
                    PCShortSublinksColumn.LastUpdateTime
                };
                foreach (ImportDataModel packageModel in package.Package)
                {
                    // Package columns missing from the QH360 PC column map are skipped. Example: a
                    // package with columns X and Y, where only X is in the map, gives four update
                    // columns, the three fixed ones plus X.
                    if (ImportUpdateColumn.QH360Column.PCShortSublinksColumn.ContainsKey(packageModel.Column))
                    {
                        _UpdateColumns.Add(packageModel.Column);
                    }
                }
                DbCommand dataCommand = null;
                if (updateCommands.ContainsKey(EDataType.PCShortSublinks))
                {
                    // The command kept from an earlier row holds that row's columns and values, so
                    // it is released and the command is built from this package's columns; the
                    // one kept last is disposed when the import ends.
                    updateCommands[EDataType.PCShortSublinks].Dispose();
                }
                dataCommand = DalFactory.EditorDB.PCShortSublinks.GetUpdateCommand(cn, 0, _UpdateColumns.ToArray());
                updateCommands[EDataType.PCShortSublinks] = dataCommand;

                DbCommand dataDefaultTagCommand = null;
                // The default-tag command takes only the UUID parameter, so one instance is built
                // on first use and reused for every later row; the cache is keyed only by data
                // type, so it stays bound to the connection of the call that created it.
                if (defaultTagCommands.ContainsKey(EDataType.PCShortSublinks))
                {
                    dataDefaultTagCommand = defaultTagCommands[EDataType.PCShortSublinks];
                }
                else
                {
                    dataDefaultTagCommand = DalFactory.EditorDB.PCShortSublinks.GetDefaultTagCommand(cn, 0);
                    defaultTagCommands[EDataType.PCShortSublinks] = dataDefaultTagCommand;
                }
                #endregion

                //主键保持一致
                newModel.UUID = sourceModel.UUID;
                /******************************平台必填参数处理*************************************************/
                newModel.Tag = sourceModel.Tag;
                // Validation runs after UUID and Tag are copied from the stored record, so it sees
                // them; each ValidResult becomes a LocalStatusModel carrying just the column name
                // and error code.
                List<ValidResult> pcShortSublinkValidList = BPCShortSublinks.ToValid(taskCommand.Key, newModel);
                List<LocalStatusModel> tempLocalStatus = null;
                if (pcShortSublinkValidList != null && pcShortSublinkValidList.Count > 0)
                {
                    tempLocalStatus = new List<LocalStatusModel>();
                    foreach (ValidResult validResult in pcShortSublinkValidList)
                    {
                        LocalStatusModel localStatus = new LocalStatusModel();
                        localStatus.ErrorCode = validResult.ErrorCode;
                        localStatus.ColumnName = validResult.ColumnName;
                        tempLocalStatus.Add(localStatus);
                    }
                }

                // The stored LocalStatus is a JSON list of per-column errors. Entries for columns
                // written now are dropped, because this import replaces those values, and fresh
                // errors are appended, while entries for untouched columns survive. Example:
                // stored errors on A and B, update columns containing A, validation reporting C
                // gives [B, C]; with no validation errors it gives [B].
                List<LocalStatusModel> localStatusListSource = JsonHelper.Deserialize<List<LocalStatusModel>>(sourceModel.LocalStatus);
                if (tempLocalStatus != null && tempLocalStatus.Count > 0)
                {
                    if (localStatusListSource == null)
                        localStatusListSource = new List<LocalStatusModel>();
                    else
                        localStatusListSource.RemoveAll((hashItem) => { return _UpdateColumns.Contains(hashItem.ColumnName); });

                    localStatusListSource.AddRange(tempLocalStatus);
                }
                else
                    localStatusListSource?.RemoveAll((hashItem) => { return _UpdateColumns.Contains(hashItem.ColumnName); });

                // A missing or empty merged list is stored as an empty string rather than as an
                // empty JSON array.
                if (localStatusListSource == null || localStatusListSource.Count == 0)
                    newModel.LocalStatus = "";
                else
                    //构建json字符串
                    newModel.LocalStatus = JsonHelper.SerializeObject(localStatusListSource);

                //默认tag
                if (newModel.Tag == ETagType.Default)
                {
                    // Only the Default tag is changed, to Update; any other tag copied from the
                    // stored record, such as Add, is kept as it is.
                    newModel.Tag = ETagType.Update;
                }

                // The UUID goes into updatedPCShortSublinkUuids before the command runs, so it
                // stays there even if execution throws. The UUID parameter is set on its own, and
                // the column values come from newModel for each name in the update list.
                updatedPCShortSublinkUuids.Add(newModel.UUID);
                DalFactory.EditorDB.PCShortSublinks.SetParameter(dataCommand, EditorDBColumn.UUID, newModel.UUID);
                DalFactory.EditorDB.PCShortSublinks.SetParameter(dataCommand, newModel, _UpdateColumns.ToArray());
                DalFactory.EditorDB.PCShortSublinks.ExecuteNonQuery(dataCommand);             

                // When EditorConfig.IgnoreTagCheck is 0, the cached default-tag command also runs
                // for this UUID; any other value skips it.
                if (EditorConfig.IgnoreTagCheck == 0)
                {
                    //插入标记位
                    DalFactory.EditorDB.PCShortSublinks.
                        SetParameter(dataDefaultTagCommand, EditorDBColumn.UUID, newModel.UUID);
                    DalFactory.EditorDB.PCShortSublinks.
                        ExecuteNonQuery(dataDefaultTagCommand);
                }

                //修改树节点状态
                treeEditStatusFactory.Add(EDataType.PCShortSublinks, mGroupsource.UUID);
            }
            catch (Exception el)
            {
                // Any failure, database errors included, becomes an error report carrying only the
                // package line and the exception message; the column title and data are null.
                LogContext.GetLogger().Print.Error(el);
                report.isError = true;
                report.ErrorData = getErrorData(package.Line, null, null, el.Message);
                return report;
            }

            return report;
        }


        /// <summary>
        /// Handles one mobile short sublink CSV row. It resolves the group from the parent plan and
        /// group names, maps the package into a model, then updates a stored record or inserts a
        /// new one. A missing group or an empty package returns the initial report with isError
        /// false, so the row is skipped without an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel ImportMobileShortSublinks(DbConnection cn, GridIndexFactory gridIndexFactory,
            TreeEditStatusFactory treeEditStatusFactory, ImportPackageModel item)
        {
            ImportReportModel report = new ImportReportModel();
            //表示当前操作表单数据类型
            report.DataType = EDataType.MobileShortSublinks;
            report.isError = false;
            try
            {
                // These Url1 to Url10 columns are used only when tracking parameters are applied
                // to the model below.
                List<string> updateCoulmns = new List<string>()
                {
                    MobileShortSublinksColumn.Url1, MobileShortSublinksColumn.Url2, MobileShortSublinksColumn.Url3,
                    MobileShortSublinksColumn.Url4, MobileShortSublinksColumn.Url5, MobileShortSublinksColumn.Url6,
                    MobileShortSublinksColumn.Url7, MobileShortSublinksColumn.Url8, MobileShortSublinksColumn.Url9,
                    MobileShortSublinksColumn.Url10
                };
                //是否退出操作
                MGroup group = GetGroup(item.ParentPlanName, item.ParentGroupName);
                if (item.Package == null || item.Package.Count == 0 || group == null)
                    return report;
                //表示当前项目数据包
                MMobileShortSublinks model = new MMobileShortSublinks();
                // The mapper's report replaces the initial one, and model becomes the mapper's
                // instance; the object created just above is discarded.
                report = MapMobileColumns(item, out model);
                if (report.isError)
                    return report;

                // Repeat is computed before the lookup below, which matches stored rows on
                // model.Repeat within the group's plan and group.
                BMobileShortSublinks.UpdateRepeat(model);
                // When the ParameterOpt setting is Yes, the tracking parameter name and value are
                // applied to the ten URL columns.
                if (selectResult.Setting.ParameterOpt == ParameterOperat.Yes)
                {
                    BMobileShortSublinks.UpdateTrackPara(taskCommand.Key, model, updateCoulmns, TrackParamName, TrackParamValue);
                }

                MMobileShortSublinks mheSource = null;
                // For a group tagged Add no stored lookup is made, so the row always goes to
                // insert; otherwise only the UUID, LocalStatus and Tag of a match are loaded.
                if (group.Tag == ETagType.Add)
                    mheSource = null;
                else
                    mheSource = BMobileShortSublinks.GetByRepeat(taskCommand.Key, group.PlanUUID, group.UUID, model.Repeat, new string[] { MobileShortSublinksColumn.UUID, MobileShortSublinksColumn.LocalStatus, MobileShortSublinksColumn.Tag });

                // A match is updated only when FengwuOpt is Replace. With any other setting, or
                // with no match, a new row is inserted even though a row with the same Repeat may
                // exist.
                if (mheSource != null && selectResult.Setting.FengwuOpt == FengwuOperat.Replace)
                {
                    report = UpdateMobileShortSublinks(item, cn, treeEditStatusFactory, model, mheSource, group);
                }
                else
                {
                    report = _InsertMobileShortSublinksData(item, cn, gridIndexFactory, treeEditStatusFactory, model,
                        group);
                }

                return report;

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                report.isError = true;
                report.ErrorData = getErrorData(item.Line, null, null, ex.Message);
                return report;
            }
        }

        /// <summary>
        /// Copies package cells into a new mobile model by column name: Text1 to Text10 are taken
        /// as they are, Url1 to Url10 pass through FormatUrl, and Pause1 is parsed into EPause.
        /// Unknown column names are ignored, and a repeated column overwrites the earlier value.
        /// The model is assigned before the try, so the out value is set even when an error report
        /// is returned, possibly with only some fields filled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel MapMobileColumns(ImportPackageModel item, out MMobileShortSublinks model)
        {
            ImportReportModel report = new ImportReportModel();
            report.DataType = EDataType.MobileShortSublinks;
            report.isError = false;
            model = new MMobileShortSublinks();
            try
            {
                foreach (ImportDataModel packageModel in item.Package)
                {
                    switch (packageModel.Column)
                    {
                        case "Text1":
                            model.Text1 = packageModel.Data;
                            break;
                        case "Url1":
                            {
                                string url = packageModel.Data;
                                // FormatUrl rewrites the value in place through ref before it is
                                // stored; every Url case follows the same pattern.
                                FormatUrl(ref url);
                                model.Url1 = url;
                                break;
                            }
                        case "Text2":
                            model.Text2 = packageModel.Data;
                            break;
                        case "Url2":
                            {
                                string url = packageModel.Data;
                                FormatUrl(ref url);
                                model.Url2 = url;
                                break;
                            }
                        case "Text3":
                            model.Text3 = packageModel.Data;
                            break;
                        case "Url3":
                            {
                                string url = packageModel.Data;
                                FormatUrl(ref url);
                                model.Url3 = url;
                                break;
                            }
                        case "Text4":
                            model.Text4 = packageModel.Data;
                            break;
                        case "Url4":
                            {
                                string url = packageModel.Data;
                                FormatUrl(ref url);
                                model.Url4 = url;
                                break;
                            }
                        case "Text5":
                            model.Text5 = packageModel.Data;
                            break;
                        case "Url5":
                            {
                                string url = packageModel.Data;
                                FormatUrl(ref url);
                                model.Url5 = url;
                                break;
                            }
                        case "Text6":
                            model.Text6 = packageModel.Data;
                            break;
                        case "Url6":
                            {
                                string url = packageModel.Data;
                                FormatUrl(ref url);
                                model.Url6 = url;
                                break;
                            }
                        case "Text7":
                            model.Text7 = packageModel.Data;
                            break;
                        case "Url7":
                            {
                                string url = packageModel.Data;
                                FormatUrl(ref url);
                                model.Url7 = url;
                                break;
                            }
                        case "Text8":
                            model.Text8 = packageModel.Data;
                            break;
                        case "Url8":
                            {
                                string url = packageModel.Data;
                                FormatUrl(ref url);
                                model.Url8 = url;
                                break;
                            }
                        case "Text9":
                            model.Text9 = packageModel.Data;
                            break;
                        case "Url9":
                            {
                                string url = packageModel.Data;
                                FormatUrl(ref url);
                                model.Url9 = url;
                                break;
                            }
                        case "Text10":
                            model.Text10 = packageModel.Data;
                            break;
                        case "Url10":
                            {
                                string url = packageModel.Data;
                                FormatUrl(ref url);
                                model.Url10 = url;
                                break;
                            }
                        case "Pause1":
                            {
                                EPause result;
                                // An unparsable Pause value stops mapping at once and returns an
                                // error naming this cell's title and data; cells after it in the
                                // package are not read.
                                if (helper.TryParsePause(packageModel.Data, out result))
                                {
                                    model.Pause = result;
                                }
                                else
                                {
                                    report.isError = true;
                                    report.ErrorData = getErrorData(item.Line, packageModel.Title, packageModel.Data, "Pause 错误");
                                    return report;
                                }
                                break;
                            }
                    }
                }

                return report;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                report.isError = true;
                report.ErrorData = getErrorData(item.Line, null, null, ex.Message);
                return report;
            }
        }

        /// <summary>
        /// Inserts a new mobile short sublink under mGroupSource. Defaults are applied first, then
        /// the plan and group IDs and UUIDs are taken from the group, so these fields override
        /// anything SetAddDefault put there. UpdateRepeat and UpdateBak then run on the completed
        /// model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel _InsertMobileShortSublinksData(ImportPackageModel package, DbConnection cn,
         GridIndexFactory gridIndexFactory, TreeEditStatusFactory treeEditStatusFactory, MMobileShortSublinks newModel,
         MGroup mGroupSource)
        {
            //返回对象实体
            ImportReportModel report = new ImportReportModel();
            //表示当前操作表单数据类型
            report.DataType = EDataType.MobileShortSublinks;
            report.isError = false;
            try
            {
                //插入前给默认值
                BMobileShortSublinks.SetAddDefault(taskCommand.Key, newModel);
                newModel.PlanUUID = mGroupSource.PlanUUID;
                newModel.PlanID = mGroupSource.PlanID;
                newModel.GroupID = mGroupSource.ID;
                newModel.GroupUUID = mGroupSource.UUID;
                BMobileShortSublinks.UpdateRepeat(newModel);
                BMobileShortSublinks.UpdateBak(newModel);

                // A new row has no earlier status, so LocalStatus comes only from this validation
                // and is left as an empty string when there are no errors.
                List<ValidResult> validResults = BMobileShortSublinks.ToValid(taskCommand.Key, newModel);
                List<LocalStatusModel> tempLocalStatus = null;
                if (validResults != null && validResults.Count > 0)
                {
                    tempLocalStatus = new List<LocalStatusModel>();
                    foreach (ValidResult validResult in validResults)
                    {
                        LocalStatusModel localStatus = new LocalStatusModel();
                        localStatus.ColumnName = validResult.ColumnName;
                        localStatus.ErrorCode = validResult.ErrorCode;
                        tempLocalStatus.Add(localStatus);
                    }
                }
                if (tempLocalStatus == null || tempLocalStatus.Count == 0)
                    newModel.LocalStatus = "";
                else
                    //构建json字符串
                    newModel.LocalStatus = JsonHelper.SerializeObject(tempLocalStatus);

                // The insert command takes its parameters from the whole model with no column
                // list, so unlike the PC update command it is built once per data type and reused
                // for all later rows, bound to the connection of its first call.
                DbCommand dataCommand = null;
                if (insertCommands.ContainsKey(EDataType.MobileShortSublinks))
                {
                    dataCommand = insertCommands[EDataType.MobileShortSublinks];
                }
                else
                {
                    dataCommand = DalFactory.EditorDB.MobileShortSublinks.GetInsertCommand(cn);
                    insertCommands[EDataType.MobileShortSublinks] = dataCommand;
                }

                DalFactory.EditorDB.MobileShortSublinks.SetParameter(dataCommand, newModel);
                DalFactory.EditorDB.MobileShortSublinks.ExecuteNonQuery(dataCommand);
                // groupUuidMap records each group that received an inserted row, keyed and valued
                // by the group UUID, so repeated inserts into one group leave a single entry.
                groupUuidMap[newModel.GroupUUID] = newModel.GroupUUID;

                // The new row's UUID is registered in the grid index under its group, and the
                // group's tree node is marked as edited; both happen only after the insert has
                // succeeded.
                gridIndexFactory.Add(EDataType.MobileShortSublinks, mGroupSource.UUID, newModel.UUID);
                treeEditStatusFactory.Add(EDataType.MobileShortSublinks, mGroupSource.UUID);
            }
            catch (Exception exc)
            {
                LogContext.GetLogger().Print.Error(exc);
                report.isError = true;
                report.ErrorData = getErrorData(package.Line, null, null, exc.Message);
                return report;
            }

            return report;
        }
    }
}

using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Prilarix.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;

using Editor.Domain.EditorDB.TableColumn;
namespace Editor.BLL.ImportExport.Import
{
    public partial class CsvImportQH360
    {
        #region 待机

        /// <summary>
        /// 导入和覆盖时获取待机
        /// </summary>
        /// <param name="model"></param>
        /// <param name="connection"></param>
        /// <param name="gridIndexFactory"></param>
        /// <param name="treeEditStatusFactory"></param>
        /// <param name="phone"></param>
        /// <param name="oldPhone"></param>
        /// <param name="parentGroup"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        #region private ImportReportModel ImportPhone(ImportPackageModel model, DbConnection connection, GridIndexFactory gridIndexFactory, TreeEditStatusFactory treeEditStatusFactory, MPhone phone, MPhone oldPhone, MGroup parentGroup)
        private ImportReportModel ImportPhone(ImportPackageModel model, DbConnection connection, GridIndexFactory gridIndexFactory, TreeEditStatusFactory treeEditStatusFactory, MPhone phone, MPhone oldPhone, MGroup parentGroup)
        {
            ImportReportModel result = new ImportReportModel();
            result.DataType = EDataType.Phone;
            result.isError = false;
            try
            {
                // Defaults are applied before the plan and group fields are assigned, so the
                // parent group's values always win over any defaults.
                BPhone.SetAddDefault(taskCommand.Key, phone);
                phone.PlanUUID = parentGroup.PlanUUID;
                phone.PlanID = parentGroup.PlanID;
                phone.GroupUUID = parentGroup.UUID;
                phone.GroupID = parentGroup.ID;

                // The repeat key and backup fields are computed after all fields are filled,
                // because validation and duplicate lookup rely on them.
                BPhone.UpdateRepeat(phone);
                BPhone.UpdateBak(phone);
                List<ValidResult> validResultItem = BPhone.ToValid(taskCommand.Key, phone);
                List<LocalStatusModel> localStatusItem = null;
                if (validResultItem != null && validResultItem.Count > 0)
                {
                    localStatusItem = new List<LocalStatusModel>();
                    foreach (ValidResult item in validResultItem)
                    {
                        LocalStatusModel localStatus = new LocalStatusModel();
                        localStatus.ColumnName = item.ColumnName;
                        localStatus.ErrorCode = item.ErrorCode;
                        localStatusItem.Add(localStatus);
                    }
                }
                // An empty list and a null list both give an empty status string, so a valid
                // record never stores an empty JSON array.
                if (localStatusItem == null || localStatusItem.Count == 0)
                {
                    phone.LocalStatus = "";
                }
                else
                {
                    phone.LocalStatus = JsonHelper.SerializeObject(localStatusItem);
                }
                DbCommand command = null;
                // The insert command is prepared once per data type on this connection and reused;
                // only its parameters change per row.
                if (insertCommands.ContainsKey(Domain.CommEnum.EDataType.Phone))
                {
                    command = insertCommands[Domain.CommEnum.EDataType.Phone];
                }
                else
                {
                    command = DalFactory.EditorDB.Phone.GetInsertCommand(connection);
                    insertCommands[Domain.CommEnum.EDataType.Phone] = command;
                }
                DalFactory.EditorDB.Phone.SetParameter(command, phone);
                DalFactory.EditorDB.Phone.ExecuteNonQuery(command);
                // The group UUID is stored as both key and value, so the dictionary acts as a set
                // of groups that received phones.
                phoneGroupUuids[phone.GroupUUID] = phone.GroupUUID;
                gridIndexFactory.Add(EDataType.Phone, parentGroup.UUID, phone.UUID);
                treeEditStatusFactory.Add(EDataType.Phone, parentGroup.UUID);
                return result;

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                result.isError = true;
                result.ErrorData = getErrorData(model.Line, null, null, ex.Message);
                return result;
            }
        }
        #endregion


        #endregion

        #region 风物

        #region 获取风物
        [MethodImpl(MethodImplOptions.NoInlining)]
        #region private ImportReportModel ImportSublinks(DbConnection connection, GridIndexFactory gridIndexFactory, TreeEditStatusFactory treeEditStatusFactory, ImportPackageModel model)
        private ImportReportModel ImportSublinks(DbConnection connection, GridIndexFactory gridIndexFactory, TreeEditStatusFactory treeEditStatusFactory, ImportPackageModel model)
        {
            ImportReportModel result = new ImportReportModel();
            result.DataType = EDataType.Sublink;
            result.isError = false;
            try
            {
                MGroup parentGroup = GetGroup(model.ParentPlanName, model.ParentGroupName);
                // A row with no data or whose plan/group cannot be found is skipped and reported
                // as success, not as an error.
                if (model.Package == null || model.Package.Count == 0 || parentGroup == null)
                {
                    return result;
                }

                MSublink sub = new MSublink();
                // The new instance created above is replaced through the out parameter, so the
                // mapped sublink is always the one used.
                result = ApplySublinkColumns(model, out sub);
                if (result.isError)
                {
                    return result;
                }
                BSublink.UpdateRepeat(sub);

                MSublink oldSub = null;
                // Groups tagged Filter are never searched for duplicates, so every row for them
                // goes down the insert path.
                if (parentGroup.Tag != ETagType.Add)
                {
                    oldSub = BSublink.GetByRepeat(taskCommand.Key, parentGroup.PlanUUID, parentGroup.UUID, sub.Repeat, new string[] { CSublink.UUID, CSublink.Desc, CSublink.DescUrl });
                }

                if (oldSub == null)
                {
                    // With no duplicate, only Add and Choice insert; Cover alone leaves the row
                    // unchanged and reports success.
                    if (selectResult.Setting.ImportOpt == ImportOperat.Add || selectResult.Setting.ImportOpt == ImportOperat.All)
                    {
                        result = InsertSublink(model, connection, gridIndexFactory, treeEditStatusFactory, sub, parentGroup);
                        return result;
                    }
                }
                else
                {
                    // With a duplicate, only Cover and Choice overwrite; Add alone skips the
                    // existing record without an error.
                    if (selectResult.Setting.ImportOpt == ImportOperat.Update || selectResult.Setting.ImportOpt == ImportOperat.All)
                    {
                        result = UpdateSublink(model, connection, treeEditStatusFactory, sub, oldSub, parentGroup);
                        return result;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                result.isError = true;
                result.ErrorData = getErrorData(model.Line, null, null, ex.Message);
                return result;
            }
        }
        #endregion

        #endregion

        #region 获取风物数据信息
        /// <summary>
        /// 获取风物数据信息
        /// </summary>
        /// <param name="package"></param>
        /// <param name="jw_Sublink"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        #region private ImportReportModel ApplySublinkColumns(ImportPackageModel package, out MSublink jw_Sublink)
        private ImportReportModel ApplySublinkColumns(ImportPackageModel package, out MSublink jw_Sublink)
        {
            ImportReportModel result = new ImportReportModel();
            result.DataType = EDataType.Sublink;
            result.isError = false;
            // The out value is assigned before the try block, so callers get a non-null sublink
            // even when mapping fails.
            jw_Sublink = new MSublink();
            try
            {
                foreach (ImportDataModel item in package.Package)
                {
                    // Columns not matched by these cases are ignored for sublinks.
                    switch (item.Column)
                    {
                        case CSublink.Desc:
                            jw_Sublink.Desc = item.Data;
                            break;
                        case CSublink.DescUrl:
                            string url = item.Data;
                            // The URL is passed by reference, so any change made by this call
                            // replaces the cell value before it is stored.
                            FormatUrl(ref url);
                            jw_Sublink.DescUrl = url;
                            break;
                        case CSublink.Pause:
                            EPause pause;
                            // An unrecognised pause value stops mapping at once; later columns of
                            // the row are not applied.
                            if (helper.TryParsePause(item.Data, out pause))
                            {
                                jw_Sublink.Pause = pause;
                            }
                            else
                            {
                                result.isError = true;
                                result.ErrorData = getErrorData(package.Line, item.Title, item.Data, App.Language.ResString.FieldFormatError);
                                return result;
                            }
                            break;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                result.isError = true;
                result.ErrorData = getErrorData(package.Line, null, null, ex.Message);
                return result;
            }
        }
        #endregion
        #endregion

        #region 添加风物
        /// <summary>
        /// 添加风物
        /// </summary>
        /// <param name="model"></param>
        /// <param name="connection"></param>
        /// <param name="gridIndexFactory"></param>
        /// <param name="treeEditStatusFactory"></param>
        /// <param name="newSub"></param>
        /// <param name="parentGroup"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        #region private ImportReportModel InsertSublink(ImportPackageModel model, DbConnection connection, GridIndexFactory gridIndexFactory, TreeEditStatusFactory treeEditStatusFactory, MSublink newSub, MGroup parentGroup)
        private ImportReportModel InsertSublink(ImportPackageModel model, DbConnection connection, GridIndexFactory gridIndexFactory, TreeEditStatusFactory treeEditStatusFactory, MSublink newSub, MGroup parentGroup)
        {
            ImportReportModel result = new ImportReportModel();
            result.DataType = EDataType.Sublink;
            result.isError = false;
            try
            {
                BSublink.SetAddDefaultBase(taskCommand.Key, newSub);
                newSub.PlanUUID = parentGroup.PlanUUID;
                newSub.PlanID = parentGroup.PlanID;
                newSub.GroupUUID = parentGroup.UUID;
                newSub.GroupID = parentGroup.ID;
                // The repeat key is recomputed after the plan and group are assigned, since it was
                // first computed before those fields were set.
                BSublink.UpdateRepeat(newSub);
                BSublink.UpdateBak(newSub);
                List<ValidResult> validResultItem = BSublink.ToValid(taskCommand.Key, newSub, null, true);
                List<LocalStatusModel> localStatusItem = null;
                if (validResultItem != null && validResultItem.Count > 0)
                {
                    localStatusItem = new List<LocalStatusModel>();
                    foreach (ValidResult item in validResultItem)
                    {
                        LocalStatusModel localStatus = new LocalStatusModel();
                        localStatus.ColumnName = item.ColumnName;
                        localStatus.ErrorCode = item.ErrorCode;
                        localStatusItem.Add(localStatus);
                    }
                }
                if (localStatusItem == null || localStatusItem.Count == 0)
                {
                    newSub.LocalStatus = "";
                }
                else
                {
                    newSub.LocalStatus = JsonHelper.SerializeObject(localStatusItem);
                }
                DbCommand command = null;
                if (insertCommands.ContainsKey(Domain.CommEnum.EDataType.Sublink))
                {
                    command = insertCommands[Domain.CommEnum.EDataType.Sublink];
                }
                else
                {
                    command = DalFactory.EditorDB.Sublink.GetInsertCommand(connection);
                    insertCommands[Domain.CommEnum.EDataType.Sublink] = command;
                }
                DalFactory.EditorDB.Sublink.SetParameter(command, newSub);
                DalFactory.EditorDB.Sublink.ExecuteNonQuery(command);
                // This set tracks groups with inserted sublinks; the update path does not add to
                // it.
                groupUuidMap[newSub.GroupUUID] = newSub.GroupUUID;
                gridIndexFactory.Add(EDataType.Sublink, parentGroup.UUID, newSub.UUID);
                treeEditStatusFactory.Add(EDataType.Sublink, parentGroup.UUID);
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                result.isError = true;
                result.ErrorData = getErrorData(model.Line, null, null, ex.Message);
                return result;
            }
        }
        #endregion
        #endregion

        #region 覆盖风物
        [MethodImpl(MethodImplOptions.NoInlining)]
        #region private ImportReportModel UpdateSublink(ImportPackageModel model, DbConnection connection, TreeEditStatusFactory treeEditStatusFactory, MSublink newSub, MSublink oldSub, MGroup parentGroup)
        /// <summary>
        /// 覆盖风物
        /// </summary>
        /// <param name="model"></param>
        /// <param name="connection"></param>
        /// <param name="treeEditStatusFactory"></param>
        /// <param name="newSub"></param>
        /// <param name="oldSub"></param>
        /// <param name="parentGroup"></param>
        /// <returns></returns>
        private ImportReportModel UpdateSublink(ImportPackageModel model, DbConnection connection, TreeEditStatusFactory treeEditStatusFactory, MSublink newSub, MSublink oldSub, MGroup parentGroup)
        {
            ImportReportModel result = new ImportReportModel();
            result.DataType = EDataType.Sublink;
            result.isError = false;
            try
            {
                List<string> _UpdateColumns = new List<string>();
                // These columns (with the Tag and LocalStatus this update sets) are always in the update list; columns from the row are
                // added after them, so a column can appear twice in the list.
                _UpdateColumns = new List<string>() { CSublink.DescUrl, CSublink.Desc, CSublink.Pause, CSublink.Tag, CSublink.LocalStatus };
                for (int i = 0; i < model.Package.Count; i++)
                {
                    ImportDataModel dt = model.Package[i];
                    // Row columns that are not sublink columns are skipped, so they are neither
                    // written nor cleared from the status.
                    if (!ImportUpdateColumn.QH360Column.SublinkColumn.ContainsKey(dt.Column))
                    {
                        continue;
                    }
                    _UpdateColumns.Add(dt.Column);
                }
                DbCommand updateCommand = null;
                if (updateCommands.ContainsKey(Domain.CommEnum.EDataType.Sublink))
                {
                    updateCommand = updateCommands[Domain.CommEnum.EDataType.Sublink];
                }
                else
                {
                    // The update command is built once with the column list of the first covered
                    // row and cached per data type, so later rows reuse that column set; columns
                    // added for other rows only affect validation and status merging, not which
                    // fields are written.
                    updateCommand = DalFactory.EditorDB.Sublink.GetUpdateCommand(connection, 0, _UpdateColumns.ToArray());
                    updateCommands[Domain.CommEnum.EDataType.Sublink] = updateCommand;
                }
                DbCommand updateTagCommand = null;
                if (defaultTagCommands.ContainsKey(Domain.CommEnum.EDataType.Sublink))
                {
                    updateTagCommand = defaultTagCommands[Domain.CommEnum.EDataType.Sublink];
                }
                else
                {
                    updateTagCommand = DalFactory.EditorDB.Sublink.GetDefaultTagCommand(connection, 0);
                    defaultTagCommands[Domain.CommEnum.EDataType.Sublink] = updateTagCommand;
                }
                // The existing UUID and Tag are carried over so the update targets the stored row
                // and the tag logic below starts from the stored state.
                newSub.UUID = oldSub.UUID;
                newSub.Tag = oldSub.Tag;
                List<ValidResult> validResultItem = BSublink.ToValid(taskCommand.Key, newSub, _UpdateColumns, true);
                List<LocalStatusModel> localStatusItem = null;
                if (validResultItem != null && validResultItem.Count > 0)
                {
                    localStatusItem = new List<LocalStatusModel>();
                    foreach (ValidResult item in validResultItem)
                    {
                        LocalStatusModel localStatus = new LocalStatusModel();
                        localStatus.ColumnName = item.ColumnName;
                        localStatus.ErrorCode = item.ErrorCode;
                        localStatusItem.Add(localStatus);
                    }
                }
                // The old status is merged rather than replaced, so a cover keeps prior errors on
                // columns that this import does not write.
                List<LocalStatusModel> localStatusOld = JsonHelper.Deserialize<List<LocalStatusModel>>(oldSub.LocalStatus);
                if (localStatusItem != null && localStatusItem.Count > 0)
                {
                    if (localStatusOld == null)
                    {
                        localStatusOld = new List<LocalStatusModel>();
                    }
                    else
                    {
                        // Only the status entries for the columns being rewritten are dropped, so
                        // validation errors recorded earlier for untouched columns stay on the
                        // record.
                        localStatusOld.RemoveAll((item) => _UpdateColumns.Contains(item.ColumnName));
                    }
                    localStatusOld.AddRange(localStatusItem);
                }
                else
                {
                    if (localStatusOld != null)
                    {
                        // With no new errors, the covered columns are cleared of their old errors;
                        // if nothing remains the status becomes an empty string below.
                        localStatusOld.RemoveAll((item) => _UpdateColumns.Contains(item.ColumnName));
                    }
                }
                if (localStatusOld == null || localStatusOld.Count == 0)
                {
                    newSub.LocalStatus = "";
                }
                else
                {
                    newSub.LocalStatus = JsonHelper.SerializeObject(localStatusOld);
                }

                // A record still tagged Default is marked Update so the change is seen as pending;
                // other tags (for example a newly added record) are kept as they were.
                if (newSub.Tag == ETagType.Default)
                {
                    newSub.Tag = ETagType.Update;
                }
                // The UUID is recorded before the write, so it is in the set even if the update
                // command throws.
                updatedSublinkUuids.Add(newSub.UUID);
                DalFactory.EditorDB.Sublink.SetParameter(updateCommand, CSublink.UUID, newSub.UUID);
                DalFactory.EditorDB.Sublink.SetParameter(updateCommand, newSub, _UpdateColumns.ToArray());
                DalFactory.EditorDB.Sublink.ExecuteNonQuery(updateCommand);

                // The default-tag command runs only when tag checking is not switched off in the
                // configuration; the Update tag set above is written by the main update either
                // way.
                if (EditorConfig.IgnoreTagCheck == 0)
                {
                    DalFactory.EditorDB.Sublink.SetParameter(updateTagCommand, CSublink.UUID, newSub.UUID);
                    DalFactory.EditorDB.Sublink.ExecuteNonQuery(updateTagCommand);
                }
                treeEditStatusFactory.Add(EDataType.Sublink, parentGroup.UUID);
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                result.isError = true;
                result.ErrorData = getErrorData(model.Line, null, null, ex.Message);
                return result;
            }
        }
        #endregion
        #endregion
        #endregion


        #region 卡片

        #region 获取卡片
        // ImportWindows reads and updates the window columns Body, Track_IDPara, Track_SidePara, Track_KeyType,
        // Track_Index and Track_Type, which no windows table or model holds (JW_Windows has Title/Description/Url/Image 1-4).
#if CSVIMPORTQH360_WINDOWS_TRACK
        [MethodImpl(MethodImplOptions.NoInlining)]
        #region private ImportReportModel ImportWindows(DbConnection connection, GridIndexFactory gridIndexFactory, TreeEditStatusFactory treeEditStatusFactory, ImportPackageModel model)
        private ImportReportModel ImportWindows(DbConnection connection, GridIndexFactory gridIndexFactory, TreeEditStatusFactory treeEditStatusFactory, ImportPackageModel model)
        {
            ImportReportModel result = new ImportReportModel();
            result.DataType = EDataType.Windows;
            result.isError = false;
            try
            {
                // These columns are passed to the tracking-parameter update; they are built before
                // the parent lookup, so even skipped rows create the list.
                List<string> _UpdateColumns = new List<string>() { ImportUpdateColumn.QH360Column.WindowsColumn.Body, ImportUpdateColumn.QH360Column.WindowsColumn.Track_IDPara, ImportUpdateColumn.QH360Column.WindowsColumn.Track_SidePara, ImportUpdateColumn.QH360Column.WindowsColumn.Track_KeyType };

                MGroup parentGroup = GetGroup(model.ParentPlanName, model.ParentGroupName);
                if (model.Package == null || model.Package.Count == 0 || parentGroup == null)
                {
                    return result;
                }

                MWindows window = new MWindows();
                result = MapWindowData(model, out window);
                if (result.isError)
                {
                    return result;
                }
                BWindows.UpdateRepeat(window);
                // Tracking parameters are applied before the duplicate lookup, so the stored
                // window and the new one are compared after this change.
                if (selectResult.Setting.ParameterOpt == ParameterOperat.Yes)
                {
                    BWindows.UpdateTrackPara(taskCommand.Key, window, _UpdateColumns, TrackParamName, TrackParamValue);
                }
                MWindows oldWindow = null;
                if (parentGroup.Tag != ETagType.Add)
                {
                    // The lookup asks only for the listed fields, so the old window holds just
                    // these values when it is used for the update.
                    oldWindow = BWindows.GetByRepeat(taskCommand.Key, parentGroup.PlanUUID, parentGroup.UUID, window.Repeat, hasParams: new string[] { ParamName.UUID, ParamName.Body, ParamName.Track_IDPara, ParamName.Track_SidePara, ParamName.Track_KeyType, ParamName.Track_Index, ParamName.Track_Type });
                }

                // A duplicate is overwritten only when the option is set to update; otherwise the
                // row is inserted even if a matching window exists, which can leave two windows
                // with the same repeat key.
                if (oldWindow != null && selectResult.Setting.FengwuOpt == FengwuOperat.Replace)
                {
                    result = UpdateWindow(model, connection, treeEditStatusFactory, window, oldWindow, parentGroup);
                }
                else
                {
                    result = InsertWindow(model, connection, gridIndexFactory, treeEditStatusFactory, window, parentGroup);
                }
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                result.isError = true;
                result.ErrorData = getErrorData(model.Line, null, null, ex.Message);
                return result;
            }
        }
        #endregion
#endif

        #endregion
        #endregion

    }

}

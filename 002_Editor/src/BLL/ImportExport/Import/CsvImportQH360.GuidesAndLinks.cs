/*
 * Imports guide and link rows from a parsed CSV package into the editor database, under a group
 * that already exists. Guide rows are written by InsertGuide or UpdateGuide. Link rows go through
 * ImportLinks, which builds the link with MapLinkColumns, looks up a stored link by its repeat key
 * and then calls ExecuteData12Update or ExecuteData12Insert. The methods share per-import caches
 * of prepared commands keyed by data type (insertCommands, updateCommands, defaultTagCommands),
 * all built on the passed connection. Touched groups and uuids are recorded in groupUuidMap,
 * updatedPhoneUuids and the grid and tree factories. Each method returns an ImportReportModel, and
 * any exception is logged and turned into an error report for the package line instead of being
 * rethrown.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace Editor.BLL.ImportExport.Import
{
    public partial class CsvImportQH360
    {
        /// <summary>
        /// Inserts a new guide under group: it fills defaults, copies the group's plan and group
        /// ids, computes the repeat and backup fields, stores any validation errors as local
        /// status, writes the row and registers it with the grid index and tree edit status.
        /// Validation errors do not stop the insert; they are only recorded in LocalStatus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel InsertGuide(ImportPackageModel package, DbConnection conn, GridIndexFactory gridIndexFactory, TreeEditStatusFactory treeEditStatusFactory, MGuides info, MGroup group)
		{
			ImportReportModel importReportModel = new ImportReportModel();
			importReportModel.DataType = EDataType.Guides;
			importReportModel.isError = false;
			try
			{
				BGuides.SetAddDefault(this.taskCommand.Key, info);
				// The plan and group identifiers are copied from the target group after the
				// defaults are applied, so the guide always ends up under group.
				info.PlanUUID = group.PlanUUID;
				info.PlanID = group.PlanID;
				info.GroupUUID = group.UUID;
				info.GroupID = group.ID;
				BGuides.UpdateRepeat(info);
				BGuides.UpdateBak(info);
				// Each ValidResult is reduced to its column name and error code; the list stays
				// null when validation returns nothing.
				List<ValidResult> errList = BGuides.ToValid(this.taskCommand.Key, info);
				List<LocalStatusModel> list = null;
				if (errList != null && errList.Count > 0)
				{
					list = new List<LocalStatusModel>();
					foreach (ValidResult valid in errList)
					{
						LocalStatusModel item = new LocalStatusModel();
						item.ColumnName = valid.ColumnName;
						item.ErrorCode = valid.ErrorCode;
						list.Add(item);
					}
				}
				// With errors, LocalStatus holds a JSON array, for example two entries for two
				// failing columns; otherwise it gets a fixed string-table value.
				if (list != null && list.Count > 0)
				{
					info.LocalStatus = JsonHelper.SerializeObject(list);
				}
				else
				{
					info.LocalStatus = StringTable.StringTable.Get(66532);
				}
				// The insert command does not depend on the row, so it is prepared once per import
				// and reused; only its parameters change for each guide.
				DbCommand command = null;
				if (this.insertCommands.ContainsKey(EDataType.Guides))
				{
					command = this.insertCommands[EDataType.Guides];
				}
				else
				{
					command = DalFactory.EditorDB.Guides.GetInsertCommand(conn);
					this.insertCommands[EDataType.Guides] = command;
				}
				DalFactory.EditorDB.Guides.SetParameter(command, info);
				DalFactory.EditorDB.Guides.ExecuteNonQuery(command);
				// The group uuid is used as both key and value, so the map only records which
				// groups received a guide.
				this.groupUuidMap[info.GroupUUID] = info.GroupUUID;
				// The grid index and tree edit status are updated only after the insert has run,
				// so a failed insert leaves them untouched.
				gridIndexFactory.Add(EDataType.Guides, group.UUID, info.UUID);
				treeEditStatusFactory.Add(EDataType.Guides, group.UUID);
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				importReportModel.isError = true;
				// This error report carries only the line and the exception message; title and
				// data are null.
				importReportModel.ErrorData = getErrorData(package.Line, null, null, ex.Message);
			}
			return importReportModel;

		}

        /// <summary>
        /// Overwrites the stored guide checkInfo with values from sourceInfo, but only for three
        /// fixed columns and the package columns allowed for guide updates. The stored status
        /// entries for those columns are replaced by the new validation results, and status entries
        /// for other columns are kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel UpdateGuide(ImportPackageModel package, DbConnection conn, TreeEditStatusFactory treeEditStatusFactory, MGuides sourceInfo, MGuides checkInfo, MGroup group)
        {
            ImportReportModel model = new ImportReportModel();
            model.DataType = EDataType.Guides;
            model.isError = false;
            try
            {
                // Package columns not listed in the QH360 guide update map are ignored. They are
                // neither written nor cleared from the stored status.
                List<string> updateColumns = new List<string>()
                {
                    StringTable.StringTable.Get(52808),
                    StringTable.StringTable.Get(52818),
                    StringTable.StringTable.Get(65744)
                };
                foreach (ImportDataModel item in package.Package)
                {
                    if (ImportUpdateColumn.QH360Column.GuidesColumn.ContainsKey(item.Column))
                    {
                        updateColumns.Add(item.Column);
                    }
                }
                DbCommand updateCommand = null;
                if (this.updateCommands.ContainsKey(EDataType.Guides))
                {
                    // The command kept from an earlier guide holds that guide's columns and
                    // values, so it is released and the command is built from this package's
                    // columns; the one kept last is disposed when the import ends.
                    this.updateCommands[EDataType.Guides].Dispose();
                }
                // The command is built for exactly this package's column set, so two guides with
                // different columns get different statements.
                updateCommand = DalFactory.EditorDB.Guides.GetUpdateCommand(conn, 0, updateColumns.ToArray());
                this.updateCommands[EDataType.Guides] = updateCommand;
                // The default-tag command does not depend on the columns, so unlike the update
                // command it is cached and reused.
                DbCommand checkCommand = null;
                if (this.defaultTagCommands.ContainsKey(EDataType.Guides))
                {
                    checkCommand = this.defaultTagCommands[EDataType.Guides];
                }
                else
                {
                    checkCommand = DalFactory.EditorDB.Guides.GetDefaultTagCommand(conn, 0);
                    this.defaultTagCommands[EDataType.Guides] = checkCommand;
                }
                // The stored uuid and tag are taken over, so the update targets the stored row and
                // the tag rule below starts from the stored tag.
                sourceInfo.UUID = checkInfo.UUID;
                sourceInfo.Tag = checkInfo.Tag;
                List<ValidResult> errList = BGuides.ToValid(this.taskCommand.Key, sourceInfo);
                List<LocalStatusModel> errStatusList = null;
                if (errList != null && errList.Count > 0)
                {
                    errStatusList = new List<LocalStatusModel>();
                    foreach (ValidResult valid in errList)
                    {
                        LocalStatusModel model2 = new LocalStatusModel();
                        model2.ColumnName = valid.ColumnName;
                        model2.ErrorCode = valid.ErrorCode;
                        errStatusList.Add(model2);
                    }
                }
                // Status merge example: stored errors on columns A and B, this update touches A,
                // validation reports A again → the result is B (old) plus A (new). With no new
                // errors the result is B alone.
                List<LocalStatusModel> buffer = JsonHelper.Deserialize<List<LocalStatusModel>>(checkInfo.LocalStatus);
                if (errStatusList != null && errStatusList.Count > 0)
                {
                    // When there are new errors but no stored status, the new errors become the
                    // whole status.
                    if (buffer == null)
                    {
                        buffer = new List<LocalStatusModel>();
                    }
                    else
                    {
                        buffer.RemoveAll(p => updateColumns.Contains(p.ColumnName));
                    }
                    buffer.AddRange(errStatusList);
                }
                else
                {
                    if (buffer != null)
                    {
                        buffer.RemoveAll(p => updateColumns.Contains(p.ColumnName));
                    }
                }
                // An empty merged list falls back to the same fixed string-table value that
                // InsertGuide uses for a guide without errors.
                if (buffer == null || buffer.Count == 0)
                {
                    sourceInfo.LocalStatus = StringTable.StringTable.Get(66532);
                }
                else
                {
                    sourceInfo.LocalStatus = JsonHelper.SerializeObject(buffer);
                }
                // Only a Default tag is changed to Update. Any other tag, such as Add, is kept as
                // stored.
                if (sourceInfo.Tag == ETagType.Default)
                {
                    sourceInfo.Tag = ETagType.Update;
                }
                this.updatedPhoneUuids.Add(sourceInfo.UUID);
                // The uuid is bound under its string-table parameter name as the row key, then
                // only the updateColumns values are bound.
                DalFactory.EditorDB.Guides.SetParameter(updateCommand, StringTable.StringTable.Get(27442), sourceInfo.UUID);
                DalFactory.EditorDB.Guides.SetParameter(updateCommand, sourceInfo, updateColumns.ToArray());
                DalFactory.EditorDB.Guides.ExecuteNonQuery(updateCommand);
                // The default-tag command runs after the update and only when
                // EditorConfig.IgnoreTagCheck is 0.
                if (EditorConfig.IgnoreTagCheck == 0)
                {
                    DalFactory.EditorDB.Guides.SetParameter(checkCommand, StringTable.StringTable.Get(27442), sourceInfo.UUID);
                    DalFactory.EditorDB.Guides.ExecuteNonQuery(checkCommand);
                }
                // Only the tree edit status is touched; the grid index is not, since the row
                // already existed.
                treeEditStatusFactory.Add(EDataType.Guides, group.UUID);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                model.isError = true;
                model.ErrorData = getErrorData(package.Line, null, null, ex.Message);
            }
            return model;
        }

        /// <summary>
        /// Imports one link row: it resolves the parent group, maps the columns, fills default
        /// descriptions, computes the repeat key, optionally applies track parameters, and then
        /// either updates a matching stored link or inserts a new one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel ImportLinks(DbConnection conn, GridIndexFactory gridIndexFactory, TreeEditStatusFactory treeEditStatusFactory, ImportPackageModel package)
		{
			ImportReportModel importReportModel = new ImportReportModel();
			importReportModel.DataType = EDataType.Links;
			importReportModel.isError = false;
			try
			{
				// These ten string-table entries are the same column names that MapLinkColumns
				// maps to Url1 through Url10; here they are used only by UpdateTrackPara.
				List<string> updateColumns = new List<string>
				{
					StringTable.StringTable.Get(65944),
					StringTable.StringTable.Get(65956),
					StringTable.StringTable.Get(65968),
					StringTable.StringTable.Get(65980),
					StringTable.StringTable.Get(66418),
					StringTable.StringTable.Get(66430),
					StringTable.StringTable.Get(66442),
					StringTable.StringTable.Get(66454),
					StringTable.StringTable.Get(66466),
					StringTable.StringTable.Get(66478)
				};
				MGroup parentGroup = this.GetGroup(package.ParentPlanName, package.ParentGroupName);
				// An empty package or an unknown parent plan/group returns a report without error,
				// so the row is skipped silently.
				if (package.Package == null || package.Package.Count == 0 || parentGroup == null)
				{
					return importReportModel;
				}
				MLinks jingWangLuYouSource = new MLinks();
				// The empty MLinks created above is replaced by the one MapLinkColumns returns
				// through its out parameter.
				importReportModel = this.MapLinkColumns(package, out jingWangLuYouSource);
				// Dece1 and Dece2 get a string-table default when empty. This runs before the
				// error check, but on error the link is discarded anyway.
				if (string.IsNullOrEmpty(jingWangLuYouSource.Dece1))
				{
					jingWangLuYouSource.Dece1 = StringTable.StringTable.Get(69246);
				}
				if (string.IsNullOrEmpty(jingWangLuYouSource.Dece2))
				{
					jingWangLuYouSource.Dece2 = StringTable.StringTable.Get(69246);
				}
				if (importReportModel.isError)
				{
					return importReportModel;
				}
				// The repeat key must be set before the lookup, because GetByRepeat matches on
				// jingWangLuYouSource.Repeat.
				BLinks.UpdateRepeat(jingWangLuYouSource);
				// Track parameters are applied to the URL columns only when the import settings
				// ask for it.
				if (this.selectResult.Setting.ParameterOpt == ParameterOperat.Yes)
				{
					BLinks.UpdateTrackPara(this.taskCommand.Key, jingWangLuYouSource, updateColumns, this.TrackParamName, this.TrackParamValue);
				}
				MLinks jingWangLuYouCheck;
				// For a parent group tagged Add no lookup is made, so its links are always
				// inserted.
				if (parentGroup.Tag == ETagType.Add)
				{
					jingWangLuYouCheck = null;
				}
				else
				{
					// The lookup asks for just three columns of the stored link, including its
					// uuid.
					jingWangLuYouCheck = BLinks.GetByRepeat(this.taskCommand.Key, parentGroup.PlanUUID, parentGroup.UUID, jingWangLuYouSource.Repeat, new string[]
					{
						StringTable.StringTable.Get(27442),
						StringTable.StringTable.Get(52808),
						StringTable.StringTable.Get(52818)
					});
				}
				// An update happens only when a match exists and the setting is Replace. With a
				// match under any other setting, the link is inserted as a new row.
				if (jingWangLuYouCheck != null && this.selectResult.Setting.FengwuOpt == FengwuOperat.Replace)
				{
					importReportModel = ExecuteData12Update(package, conn, treeEditStatusFactory, jingWangLuYouSource, jingWangLuYouCheck, parentGroup);
				}
				else
				{
					importReportModel = ExecuteData12Insert(package, conn, gridIndexFactory, treeEditStatusFactory, jingWangLuYouSource, parentGroup);
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				importReportModel.isError = true;
				importReportModel.ErrorData = getErrorData(package.Line, null, null, ex.Message);
			}
			return importReportModel;
		}

        /// <summary>
        /// Builds an MLinks by comparing each package column name with string-table entries for ten
        /// Dece/Text/Url slots and Pause. Unknown columns are ignored, and if a column appears
        /// twice the later value wins.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel MapLinkColumns(ImportPackageModel package, out MLinks model)
        {
            ImportReportModel repModel = new ImportReportModel();
            repModel.DataType = EDataType.Links;
            repModel.isError = false;
            model = new MLinks();
            try
            {
                foreach (ImportDataModel item in package.Package)
                {
                    string column = item.Column;
                    string url;
                    if (column == StringTable.StringTable.Get(69254))
                    {
                        model.Dece1 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(69268))
                    {
                        model.Text1 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(65944))
                    {
                        // URL values go through FormatUrl by reference before they are stored,
                        // while Dece and Text values are copied unchanged.
                        url = item.Data;
                        FormatUrl(ref url);
                        model.Url1 = url;
                    }
                    else if (column == StringTable.StringTable.Get(69282))
                    {
                        model.Dece2 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(69296))
                    {
                        model.Text2 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(65956))
                    {
                        url = item.Data;
                        FormatUrl(ref url);
                        model.Url2 = url;
                    }
                    else if (column == StringTable.StringTable.Get(69310))
                    {
                        model.Dece3 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(69324))
                    {
                        model.Text3 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(65968))
                    {
                        url = item.Data;
                        FormatUrl(ref url);
                        model.Url3 = url;
                    }
                    else if (column == StringTable.StringTable.Get(69338))
                    {
                        model.Dece4 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(69352))
                    {
                        model.Text4 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(65980))
                    {
                        url = item.Data;
                        FormatUrl(ref url);
                        model.Url4 = url;
                    }
                    else if (column == StringTable.StringTable.Get(69366))
                    {
                        model.Dece5 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(69380))
                    {
                        model.Text5 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(66418))
                    {
                        url = item.Data;
                        FormatUrl(ref url);
                        model.Url5 = url;
                    }
                    else if (column == StringTable.StringTable.Get(69394))
                    {
                        model.Dece6 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(69408))
                    {
                        model.Text6 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(66430))
                    {
                        url = item.Data;
                        FormatUrl(ref url);
                        model.Url6 = url;
                    }
                    else if (column == StringTable.StringTable.Get(69422))
                    {
                        model.Dece7 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(69436))
                    {
                        model.Text7 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(66442))
                    {
                        url = item.Data;
                        FormatUrl(ref url);
                        model.Url7 = url;
                    }
                    else if (column == StringTable.StringTable.Get(69450))
                    {
                        model.Dece8 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(69464))
                    {
                        model.Text8 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(66454))
                    {
                        url = item.Data;
                        FormatUrl(ref url);
                        model.Url8 = url;
                    }
                    else if (column == StringTable.StringTable.Get(69478))
                    {
                        model.Dece9 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(69492))
                    {
                        model.Text9 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(66466))
                    {
                        url = item.Data;
                        FormatUrl(ref url);
                        model.Url9 = url;
                    }
                    else if (column == StringTable.StringTable.Get(69506))
                    {
                        model.Dece10 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(69522))
                    {
                        model.Text10 = item.Data;
                    }
                    else if (column == StringTable.StringTable.Get(66478))
                    {
                        url = item.Data;
                        FormatUrl(ref url);
                        model.Url10 = url;
                    }
                    else if (column == StringTable.StringTable.Get(58544))
                    {
                        // A Pause value that does not parse stops the mapping at that column and
                        // returns an error with the column title and raw data. Fields mapped
                        // before it stay set on model.
                        EPause result;
                        if (this.helper.TryParsePause(item.Data, out result))
                        {
                            model.Pause = result;
                        }
                        else
                        {
                            repModel.isError = true;
                            repModel.ErrorData = getErrorData(package.Line, item.Title, item.Data, StringTable.StringTable.Get(67086));
                            return repModel;
                        }
                    }
                }
                return repModel;
            }
            catch (Exception ex)
            {
                // On an exception the partly filled model is still handed back through the out
                // parameter, together with the error report.
                LogContext.GetLogger().Print.Error(ex);
                repModel.isError = true;
                repModel.ErrorData = getErrorData(package.Line, null, null, ex.Message);
                return repModel;
            }
        }
    }

}

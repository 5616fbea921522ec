/*
 * Turns one parsed CSV row into a window record and writes it to the editor database, either as a
 * new row or as an update of a stored one; guide rows get the same insert-or-update choice.
 * MapWindowData fills an MWindows from the row's cells. InsertWindow and UpdateWindow then
 * validate it, store the validation results as JSON in LocalStatus and run the database command.
 * Prepared commands are kept per data type in the class's insertCommands, updateCommands and
 * defaultTagCommands dictionaries across the rows of one import. Failures come back in the
 * returned ImportReportModel rather than as thrown exceptions: each exception is logged and turned
 * into an error entry for the package's line.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
namespace Editor.BLL.ImportExport.Import
{
	public partial class CsvImportQH360
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ImportReportModel MapWindowData(ImportPackageModel package, out MWindows window)
		{
			// The report starts as a success and is only marked as an error when the pause value
			// fails to parse or an exception is thrown.
			ImportReportModel importReportModel = new ImportReportModel();
			importReportModel.DataType = EDataType.Windows;
			importReportModel.isError = false;
			window= new MWindows();
			try
			{
				using (List<ImportDataModel>.Enumerator enumerator = package.Package.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						ImportDataModel current = enumerator.Current;
						// Each cell is matched on its column name against string-table entries,
						// and a column that matches none is skipped without error. When a column
						// appears twice in the row, the later cell overwrites the earlier one.
						string column =current.Column;
						if (column == StringTable.StringTable.Get(68584))
						{
							window.Title1 = current.Data;
						}
						else if (column == StringTable.StringTable.Get(68600))
						{
							window.Description1 = current.Data;
						}
						else if (column == StringTable.StringTable.Get(65944))
						{
							string url1 = current.Data;
							// URL cells go through FormatUrl by reference, so the stored value is
							// whatever FormatUrl leaves in the local copy.
							FormatUrl(ref url1);
							window.Url1 = url1;
						}
						else if (column == StringTable.StringTable.Get(68628))
						{
							window.Title2 = current.Data;
						}
						else if (column == StringTable.StringTable.Get(68644))
						{
							window.Description2 = current.Data;
						}
						else if (column == StringTable.StringTable.Get(65956))
						{
							string url2 = current.Data;
							FormatUrl(ref url2);
							window.Url2 = url2;
						}
						else if (column == StringTable.StringTable.Get(68672))
						{
							window.Title3 = current.Data;
						}
						else if (column == StringTable.StringTable.Get(68688))
						{
							window.Description3 = current.Data;
						}
						else if (column == StringTable.StringTable.Get(65968))
						{
							string url3 = current.Data;
							FormatUrl(ref url3);
							window.Url3 = url3;
						}
						else if (column == StringTable.StringTable.Get(68716))
						{
							window.Title4 = current.Data;
						}
						else if (column == StringTable.StringTable.Get(68732))
						{
							window.Description4 = current.Data;
						}
						else if (column == StringTable.StringTable.Get(65980))
						{
							string url4 = current.Data;
							FormatUrl(ref url4);
							window.Url4 = url4;
						}
						else if (column == StringTable.StringTable.Get(58544))
						{
							EPause pause;
							// The pause cell is the one column that can reject the row. If
							// TryParsePause cannot read it, mapping stops at once and the error
							// names the row's line and the cell's title and value; the cells after
							// it stay unread, and window is still handed back through the out
							// parameter, partly filled.
							if (helper.TryParsePause(current.Data, out pause))
							{
								window.Pause = pause;
							}
							else
							{
								importReportModel.isError = true;
								importReportModel.ErrorData = getErrorData(package.Line, current.Title, current.Data, StringTable.StringTable.Get(67086));
								return importReportModel;
							}
						}
					}
				}
				return importReportModel;
			}
			catch (Exception ex)
			{
				// Any exception while mapping is logged and reported against the row's line,
				// without a column title or value.
				LogContext.GetLogger().Print.Error(ex);
				importReportModel.isError = true;
				importReportModel.ErrorData = getErrorData(package.Line, null, null, ex.Message);
				return importReportModel;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ImportReportModel InsertWindow(ImportPackageModel package, DbConnection conn, GridIndexFactory gridIndexFactory, TreeEditStatusFactory treeEditStatusFactory, MWindows window, MGroup group)
		{
			ImportReportModel importReportModel = new ImportReportModel();
			importReportModel.DataType = EDataType.Windows;
			importReportModel.isError = false;
			try
			{
				// Defaults for a new record are applied first, then the plan and group keys are
				// copied from the parent group to attach the window to it. UpdateRepeat and
				// UpdateBak run only after the record is filled and linked, and before validation.
				BWindows.SetAddDefault(taskCommand.Key, window);
				window.PlanUUID = group.PlanUUID;
				window.PlanID = group.PlanID;
				window.GroupUUID = group.UUID;
				window.GroupID = group.ID;
				BWindows.UpdateRepeat(window);
				BWindows.UpdateBak(window);
				// Validation failures do not block the insert. Each ValidResult is kept as a
				// column name and error code, and the list is stored as JSON in LocalStatus, or as
				// an empty string when nothing failed.
				List<ValidResult> list = BWindows.ToValid(taskCommand.Key, window);
				List<LocalStatusModel> list2 = null;
				DbCommand dbCommand;
				if (list != null && list.Count > 0)
				{
					list2 = new List<LocalStatusModel>();
					using (List<ValidResult>.Enumerator enumerator = list.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							ValidResult current = enumerator.Current;
							LocalStatusModel localStatusModel = new LocalStatusModel();
							localStatusModel.ColumnName = current.ColumnName;
							localStatusModel.ErrorCode = current.ErrorCode;
							list2.Add(localStatusModel);
						}
					}
				}
				if (list2 == null || list2.Count == 0)
				{
					window.LocalStatus = "";
				}
				else
				{
					window.LocalStatus = JsonHelper.SerializeObject(list2);
				}
				// The insert command is prepared once per import and reused for every window row;
				// only its parameter values are set again for each row.
				if (insertCommands.ContainsKey(EDataType.Windows))
				{
					dbCommand = insertCommands[EDataType.Windows];
				}
				else
				{
					dbCommand = DalFactory.EditorDB.Windows.GetInsertCommand(conn);
					insertCommands[EDataType.Windows] = dbCommand;
				}
				DalFactory.EditorDB.Windows.SetParameter(dbCommand, window);
				DalFactory.EditorDB.Windows.ExecuteNonQuery(dbCommand);
				// The group's UUID is stored as both key and value, so a group with many windows
				// appears once. The grid index and tree edit status are then told about the new
				// window under its group.
				groupUuidMap[window.GroupUUID] = window.GroupUUID;
				gridIndexFactory.Add(EDataType.Windows, group.UUID, window.UUID);
				treeEditStatusFactory.Add(EDataType.Windows, group.UUID);
				return importReportModel;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				importReportModel.isError = true;
				importReportModel.ErrorData = getErrorData(package.Line, null, null, ex.Message);
				return importReportModel;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ImportReportModel UpdateWindow(ImportPackageModel package, DbConnection conn, TreeEditStatusFactory treeEditStatusFactory, MWindows window, MWindows windowDB, MGroup group)
		{
			ImportReportModel importReportModel = new ImportReportModel();
			importReportModel.DataType = EDataType.Windows;
			importReportModel.isError = false;
			try
			{
				// The update list always starts with the three fixed columns, and each row column
				// listed in QH360Column.WindowsColumn is added to it. Columns missing from the row
				// keep their stored values. A column that appears twice in the row is added twice.
				ColumnUpdatePredicate updatePredicate = new ColumnUpdatePredicate();
				updatePredicate._UpdateColumns = new List<string>
				{
					StringTable.StringTable.Get(52808),
					StringTable.StringTable.Get(52818),
					StringTable.StringTable.Get(65744)
				};
				using (List<ImportDataModel>.Enumerator enumerator = package.Package.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						ImportDataModel current = enumerator.Current;
						if (ImportUpdateColumn.QH360Column.WindowsColumn.ContainsKey(current.Column))
						{
							updatePredicate._UpdateColumns.Add(current.Column);
						}
					}
				}
				DbCommand dbCommand;
				if (updateCommands.ContainsKey(EDataType.Windows))
				{
					// The command kept from an earlier row holds that row's columns and values, so
					// it is released and the command is built from this row's columns; the one kept
					// last is disposed when the import ends.
					updateCommands[EDataType.Windows].Dispose();
				}
				dbCommand = DalFactory.EditorDB.Windows.GetUpdateCommand(conn, 0L, updatePredicate._UpdateColumns.ToArray());
				updateCommands[EDataType.Windows] = dbCommand;
				DbCommand tagCommand;
				// Unlike the update command, the default-tag command does not depend on the row's
				// columns, so it is built once and kept across rows.
				if (defaultTagCommands.ContainsKey(EDataType.Windows))
				{
					tagCommand = defaultTagCommands[EDataType.Windows];
				}
				else
				{
					tagCommand = DalFactory.EditorDB.Windows.GetDefaultTagCommand(conn, 0L);
					defaultTagCommands[EDataType.Windows] = tagCommand;
				}
				// The identity, the tag and the four images come from the stored record, because
				// MapWindowData never sets them from the row.
				window.UUID = windowDB.UUID;
				window.Tag = windowDB.Tag;
				window.Image1 = windowDB.Image1;
				window.Image2 = windowDB.Image2;
				window.Image3 = windowDB.Image3;
				window.Image4 = windowDB.Image4;
				List<ValidResult> list = BWindows.ToValid(taskCommand.Key, window);
				List<LocalStatusModel> list2 = null;
				if (list != null && list.Count > 0)
				{
					list2 = new List<LocalStatusModel>();
					using (List<ValidResult>.Enumerator enumerator = list.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							ValidResult current2 = enumerator.Current;
							LocalStatusModel localStatusModel = new LocalStatusModel();
							localStatusModel.ColumnName = current2.ColumnName;
							localStatusModel.ErrorCode = current2.ErrorCode;
							list2.Add(localStatusModel);
						}
					}
				}
				// Stored statuses are merged with this row's results. When the row has new
				// failures, old entries matched by ContainsColumn are removed and the new ones
				// appended. With no new failures, entries matched by HasUpdateColumn are removed.
				// If nothing is left, LocalStatus becomes an empty string.
				List<LocalStatusModel> list3 = JsonHelper.Deserialize<List<LocalStatusModel>>(windowDB.LocalStatus);
				if (list2 != null && list2.Count > 0)
				{
					if (list3 == null)
					{
						list3 = new List<LocalStatusModel>();
					}
					else
					{
						list3.RemoveAll(new Predicate<LocalStatusModel>(updatePredicate.ContainsColumn));
					}
					list3.AddRange(list2);
				}
				else if (list3 != null)
				{
					list3.RemoveAll(new Predicate<LocalStatusModel>(updatePredicate.HasUpdateColumn));
				}
				if (list3 == null || list3.Count == 0)
				{
					window.LocalStatus = "";
				}
				else
				{
					window.LocalStatus = JsonHelper.SerializeObject(list3);
				}
				// A record still marked Default becomes Update, while Add and any other tag is
				// kept as it is.
				if (window.Tag == ETagType.Default)
				{
					window.Tag = ETagType.Update;
				}
				// The UUID is recorded before the write, so it is in updatedWindowUuids even if
				// the command then throws.
				updatedWindowUuids.Add(window.UUID);
				// The key parameter is set on its own, and column values are written only for the
				// names in the update list.
				DalFactory.EditorDB.Windows.SetParameter(dbCommand, StringTable.StringTable.Get(27442), window.UUID);
				DalFactory.EditorDB.Windows.SetParameter(dbCommand, window, updatePredicate._UpdateColumns.ToArray());
				DalFactory.EditorDB.Windows.ExecuteNonQuery(dbCommand);
				// The default-tag command runs for the same UUID only when IgnoreTagCheck is 0.
				if (EditorConfig.IgnoreTagCheck == 0)
				{
					DalFactory.EditorDB.Windows.SetParameter(tagCommand, StringTable.StringTable.Get(27442), window.UUID);
					DalFactory.EditorDB.Windows.ExecuteNonQuery(tagCommand);
				}
				treeEditStatusFactory.Add(EDataType.Windows, group.UUID);
				return importReportModel;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				importReportModel.isError = true;
				importReportModel.ErrorData = getErrorData(package.Line, null, null, ex.Message);
				return importReportModel;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ImportReportModel ImportGuidePackage(DbConnection conn, GridIndexFactory gridIndexFactory, TreeEditStatusFactory treeEditStatusFactory, ImportPackageModel package)
		{
			ImportReportModel importReportModel = new ImportReportModel();
			importReportModel.DataType = EDataType.Guides;
			importReportModel.isError = false;
			try
			{
				// These thirty columns are handed to UpdateTrackPara when parameter tracking is
				// switched on in the import settings.
				List<string> selectColumns = new List<string>
				{
					StringTable.StringTable.Get(65992),
					StringTable.StringTable.Get(66006),
					StringTable.StringTable.Get(66020),
					StringTable.StringTable.Get(66034),
					StringTable.StringTable.Get(66048),
					StringTable.StringTable.Get(66062),
					StringTable.StringTable.Get(66076),
					StringTable.StringTable.Get(66090),
					StringTable.StringTable.Get(66104),
					StringTable.StringTable.Get(66118),
					StringTable.StringTable.Get(66134),
					StringTable.StringTable.Get(66148),
					StringTable.StringTable.Get(66162),
					StringTable.StringTable.Get(66176),
					StringTable.StringTable.Get(66190),
					StringTable.StringTable.Get(66204),
					StringTable.StringTable.Get(66218),
					StringTable.StringTable.Get(66232),
					StringTable.StringTable.Get(66246),
					StringTable.StringTable.Get(66260),
					StringTable.StringTable.Get(66276),
					StringTable.StringTable.Get(66290),
					StringTable.StringTable.Get(66304),
					StringTable.StringTable.Get(66318),
					StringTable.StringTable.Get(66332),
					StringTable.StringTable.Get(66346),
					StringTable.StringTable.Get(66360),
					StringTable.StringTable.Get(66374),
					StringTable.StringTable.Get(66388),
					StringTable.StringTable.Get(66402)
				};
				// A row with no cells, or whose plan and group names resolve to no group, is
				// skipped and reported as a success rather than an error.
				MGroup group = GetGroup(package.ParentPlanName, package.ParentGroupName);
				if (package.Package == null || package.Package.Count == 0 || group == null)
				{
					return importReportModel;
				}
				MGuides guide = new MGuides();
				// BuildImportReport maps the row into guide, and a mapping error returns before
				// anything is written.
				importReportModel = BuildImportReport(package, out guide);
				if (importReportModel.isError)
				{
					return importReportModel;
				}
				// The repeat value is computed here because the lookup below finds a stored guide
				// by it.
				BGuides.UpdateRepeat(guide);
				if (selectResult.Setting.ParameterOpt == ParameterOperat.Yes)
				{
					BGuides.UpdateTrackPara(taskCommand.Key, guide, selectColumns, TrackParamName, TrackParamValue);
				}
				MGuides guideDB = null;
				// A group tagged Add is not looked up at all, so its guide always goes to
				// InsertGuide.
				if (group.Tag == ETagType.Add)
				{
					guideDB = null;
				}
				else
				{
					guideDB = BGuides.GetByRepeat(taskCommand.Key, group.PlanUUID, group.UUID, guide.Repeat, new string[3]
					{
						StringTable.StringTable.Get(27442),
						StringTable.StringTable.Get(52808),
						StringTable.StringTable.Get(52818)
					});
				}
				// Only a stored match combined with the Replace setting leads to an update. A
				// match under any other setting still goes to InsertGuide, and so does no match.
				if (guideDB != null && selectResult.Setting.FengwuOpt == FengwuOperat.Replace)
				{
					importReportModel = UpdateGuide(package, conn, treeEditStatusFactory, guide, guideDB, group);
				}
				else
				{
					importReportModel = InsertGuide(package, conn, gridIndexFactory, treeEditStatusFactory, guide, group);
				}
				return importReportModel;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				importReportModel.isError = true;
				importReportModel.ErrorData = getErrorData(package.Line, null, null, ex.Message);
				return importReportModel;
			}
		}
	}
}

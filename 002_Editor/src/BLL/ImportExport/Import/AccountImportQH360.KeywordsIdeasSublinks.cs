/*
 * Imports one group's keyword updates, ideas, sublinks and phone rows from a source database into
 * the import database. Each Start*ReaderImport method fills a per-type state object with the
 * importer, the write commands built on the import connection, the grid and tree trackers and a
 * running report. It then streams the group's rows from the source connection into that state's
 * Process* callback. The per-row methods validate a model, build its LocalStatus JSON, write it
 * through the supplied command and record the parent group in the trackers. A cancelled task
 * produces a non-error report without writing, and exceptions are logged and returned as error
 * reports instead of being thrown.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using TaskCommand = Editor.Domain.Common.TaskCommand;

namespace Editor.BLL.ImportExport.Import
{
	public partial class AccountImportQH360
	{
		/// <summary>
		/// Updates an existing keyword row with imported values, restricted to updateColumns, and
		/// returns a one-row report.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ImportReportModel ImportKeywordRow(DbCommand updateCommand, DbCommand tagCommand, MGroup group, List<string> updateColumns, TreeEditStatusFactory treeStatus, MKeyword keyword, MKeyword existing)
		{
			// The state object holds the update column list so that its IsUpdateColumn and
			// IsUpdateColumnStatus predicates can test status entries against it inside RemoveAll.
			AccountImportQH360.KeywordImportState state = new AccountImportQH360.KeywordImportState();
			state.aUpdateColumns = updateColumns;
			ImportReportModel importReportModel;
			try
			{
				// Cancellation is reported as success with no database write, so a cancelled
				// import is not counted as a failed row.
				if (this.taskCommand.IsCancel)
				{
					importReportModel = new ImportReportModel();
					importReportModel.DataType = EDataType.Keyword;
					importReportModel.isError = false;
				}
				else
				{
					((JW_Keyword)keyword).UUID = ((JW_Keyword)existing).UUID;
					((JW_Keyword)keyword).Tag = ((JW_Keyword)existing).Tag;
					((JW_Keyword)keyword).ID = ((JW_Keyword)existing).ID;
					// UUID, Tag and ID were just copied from the stored row, so the update targets
					// that row and the existing tag is kept. Validation covers only the update
					// columns, not the whole keyword.
					List<ValidResult> list = BKeyword.ToValid(this.taskCommand.Key, keyword, state.aUpdateColumns, true);
					// Each validation failure becomes a LocalStatusModel holding the column name
					// and error code. list2 stays null when validation returns nothing.
					List<LocalStatusModel> list2 = null;
					if (list != null && list.Count > 0)
					{
						list2 = new List<LocalStatusModel>();
						foreach (ValidResult validResult in list)
						{
							LocalStatusModel item = new LocalStatusModel
							{
								ColumnName = validResult.ColumnName,
								ErrorCode = validResult.ErrorCode
							};
							list2.Add(item);
						}
					}
					// The stored row's status is kept as JSON and is merged with the new results
					// rather than replaced.
					List<LocalStatusModel> list3 = JsonHelper.Deserialize<List<LocalStatusModel>>(((JW_Keyword)existing).LocalStatus);
					// When new errors exist, entries matched by IsUpdateColumn are removed and the
					// new errors are appended. Without new errors, only entries matched by
					// IsUpdateColumnStatus are removed. Entries for columns outside the update are
					// kept in both cases.
					if (list2 != null && list2.Count > 0)
					{
						if (list3 == null)
						{
							list3 = new List<LocalStatusModel>();
						}
						else
						{
							list3.RemoveAll(new Predicate<LocalStatusModel>(state.IsUpdateColumn));
						}
						list3.AddRange(list2);
					}
					else if (list3 != null)
					{
						list3.RemoveAll(new Predicate<LocalStatusModel>(state.IsUpdateColumnStatus));
					}
					// An empty or absent merged list is stored as an empty string rather than as
					// an empty JSON array.
					if (list3 == null || list3.Count == 0)
					{
						((JW_Keyword)keyword).LocalStatus = "";
					}
					else
					{
						((JW_Keyword)keyword).LocalStatus = JsonHelper.SerializeObject(list3);
					}
					// A Default tag becomes Update so the row is marked as changed. Any other tag
					// copied from the stored row is left as it is.
					if (((JW_Keyword)keyword).Tag == ETagType.Default)
					{
						((JW_Keyword)keyword).Tag = ETagType.Update;
					}
					// The UUID is recorded before the write runs, so it stays in
					// insertedKeywordIds even if ExecuteNonQuery throws below.
					this.insertedKeywordIds.Add(((JW_Keyword)keyword).UUID);
					// The UUID parameter selects the row, and the next call binds only the update
					// columns from the keyword.
					DalFactory.EditorDB.Keyword.SetParameter(updateCommand, StringTable.StringTable.dFpVGWpYY4(27442), ((JW_Keyword)keyword).UUID);
					DalFactory.EditorDB.Keyword.SetParameter(updateCommand, keyword, state.aUpdateColumns.ToArray());
					DalFactory.EditorDB.Keyword.ExecuteNonQuery(updateCommand);
					// The tag command runs only when IgnoreTagCheck is 0, and it is bound to the
					// same UUID as the update.
					if (EditorConfig.IgnoreTagCheck == 0)
					{
						DalFactory.EditorDB.Keyword.SetParameter(tagCommand, StringTable.StringTable.dFpVGWpYY4(27442), ((JW_Keyword)keyword).UUID);
						DalFactory.EditorDB.Keyword.ExecuteNonQuery(tagCommand);
					}
					// Marks the parent group in the tree status as having keyword edits.
					treeStatus.Add(EDataType.Keyword, ((JW_Group)group).UUID);
					importReportModel = new ImportReportModel();
					importReportModel.DataType = EDataType.Keyword;
					importReportModel.isError = false;
				}
			}
			catch (Exception ex)
			{
				// The exception does not reach the caller. The row comes back as an error report
				// whose ErrorData is built from the exception message.
				LogContext.GetLogger().Print.Error(ex);
				ImportReportModel importReportModel2 = new ImportReportModel();
				importReportModel2.DataType = EDataType.Keyword;
				importReportModel2.isError = true;
				importReportModel2.ErrorData = this.GetErrorData(ex.Message);
				importReportModel = importReportModel2;
			}
			return importReportModel;
		}
		/// <summary>
		/// Prepares idea insert, update and tag commands on the import connection, then streams the
		/// group's ideas from the source database into IdeaInsertState.ProcessIdeaRows. Returns
		/// true when the read finishes and false after any logged exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool StartIdeaReaderImport(long groupId, MGroup group, DBKey sourceKey, DBKey importKey, GridIndexFactory gridIndex, TreeEditStatusFactory treeStatus)
		{
			AccountImportQH360.IdeaInsertState state = new AccountImportQH360.IdeaInsertState();
			state.Importer = this;
			state._ImportKey = importKey;
			state.aParentModel = group;
			state._GridAgent = gridIndex;
			state._TreeStatus = treeStatus;
			state._ImportReport = new ImportReportModel();
			state._ImportReport.DataType = EDataType.Idea;
			state._ImportReport.isError = false;
			bool result;
			try
			{
				DBHelper dbhelper = new DBHelper(state._ImportKey);
				state._IdeaInsertCommand = DalFactory.EditorDB.Idea.GetInsertCommand(dbhelper.Conn);
				// The update list is three fixed columns plus the keys of the QH360 idea column
				// map. Distinct ensures that a key also present among the fixed three appears only
				// once.
				state._UpdateColumns = new List<string>
				{
					StringTable.StringTable.dFpVGWpYY4(52808),
					StringTable.StringTable.dFpVGWpYY4(52818),
					StringTable.StringTable.dFpVGWpYY4(65744)
				};
				state._UpdateColumns.AddRange(ImportUpdateColumn.QH360Column.IdeaColumn.Keys.ToList<string>());
				state._UpdateColumns = state._UpdateColumns.Distinct<string>().ToList<string>();
				// When the Desc2 option is Skip, that column is removed from the update list, so
				// the update command built next never writes it.
				if (state._UpdateColumns.Contains(StringTable.StringTable.dFpVGWpYY4(59280)) && this.SelectResult.Setting.Desc2Opt == Desc2Operat.Skip)
				{
					state._UpdateColumns.Remove(StringTable.StringTable.dFpVGWpYY4(59280));
				}
				state._IdeaUpdateCommand = DalFactory.EditorDB.Idea.GetUpdateCommand(dbhelper.Conn, 0L, state._UpdateColumns.ToArray());
				state._IdeaTagCommand = DalFactory.EditorDB.Idea.GetDefaultTagCommand(dbhelper.Conn, 0L);
				List<SqlWhere> list = new List<SqlWhere>();
				// The only filter is an equality on groupId, so the reader returns every idea of
				// that one group.
				SqlWhere whereEqual = DalFactory.EditorDB.Idea.GetWhereEqual(ESqlConnectionSign.And, StringTable.StringTable.dFpVGWpYY4(52766), groupId);
				list.Add(whereEqual);
				// Rows are read through a separate connection for sourceKey, while all writes go
				// through the commands bound to the import connection.
				BIdea.GetDataReader(new DBHelper(sourceKey).Conn, list, null, null, new IDbDataReaderCallBack(state.ProcessIdeaRows), new SqlColumn[0]);
				result = true;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Inserts a new idea under the given group and returns a one-row report. The existing
		/// parameter is not read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ImportReportModel ImportIdea(DbCommand insertCommand, MGroup group, GridIndexFactory gridIndex, TreeEditStatusFactory treeStatus, MIdea idea, MIdea existing)
		{
			ImportReportModel importReportModel;
			try
			{
				if (this.taskCommand.IsCancel)
				{
					importReportModel = new ImportReportModel();
					importReportModel.DataType = EDataType.Idea;
					importReportModel.isError = false;
				}
				else
				{
					// Add defaults are applied first, and the plan and group fields set next
					// override whatever those defaults hold.
					BIdea.SetAddDefault(this.taskCommand.Key, idea);
					((JW_Idea)idea).PlanUUID = ((JW_Group)group).PlanUUID;
					((JW_Idea)idea).PlanID = ((JW_Group)group).PlanID;
					((JW_Idea)idea).GroupUUID = ((JW_Group)group).UUID;
					((JW_Idea)idea).GroupID = ((JW_Group)group).ID;
					// UpdateRepeat and UpdateBak run on the idea after its parent fields are set
					// and before validation.
					BIdea.UpdateRepeat(idea);
					BIdea.UpdateBak(idea);
					// The null column list validates the whole idea, unlike the update path, which
					// validates only the update columns.
					List<ValidResult> list = BIdea.ToValid(this.taskCommand.Key, idea, null, true);
					List<LocalStatusModel> list2 = null;
					if (list != null && list.Count > 0)
					{
						list2 = new List<LocalStatusModel>();
						foreach (ValidResult validResult in list)
						{
							LocalStatusModel item = new LocalStatusModel
							{
								ColumnName = validResult.ColumnName,
								ErrorCode = validResult.ErrorCode
							};
							list2.Add(item);
						}
					}
					// A new row has no stored status, so LocalStatus comes only from this
					// validation: an empty string when it is clean, otherwise the error list as
					// JSON.
					if (list2 == null || list2.Count == 0)
					{
						((JW_Idea)idea).LocalStatus = "";
					}
					else
					{
						((JW_Idea)idea).LocalStatus = JsonHelper.SerializeObject(list2);
					}
					DalFactory.EditorDB.Idea.SetParameter(insertCommand, idea);
					DalFactory.EditorDB.Idea.ExecuteNonQuery(insertCommand);
					// Assigning by group UUID means that many ideas of one group leave a single
					// entry for that group.
					this.updatedIdeaGroups[((JW_Idea)idea).GroupUUID] = ((JW_Idea)idea).GroupUUID;
					// The grid index records the new idea's UUID under its group, and the tree
					// status marks the group as having idea edits.
					gridIndex.Add(EDataType.Idea, ((JW_Group)group).UUID, ((JW_Idea)idea).UUID);
					treeStatus.Add(EDataType.Idea, ((JW_Group)group).UUID);
					importReportModel = new ImportReportModel();
					importReportModel.DataType = EDataType.Idea;
					importReportModel.isError = false;
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				ImportReportModel importReportModel2 = new ImportReportModel();
				importReportModel2.DataType = EDataType.Idea;
				importReportModel2.isError = true;
				importReportModel2.ErrorData = this.GetErrorData(ex.Message);
				importReportModel = importReportModel2;
			}
			return importReportModel;
		}
		/// <summary>
		/// Updates an existing idea the same way ImportKeywordRow updates a keyword. Only UUID and
		/// Tag are copied from the stored row, not ID.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ImportReportModel ImportIdeaUpdate(DbCommand updateCommand, DbCommand tagCommand, MGroup group, List<string> updateColumns, TreeEditStatusFactory treeStatus, MIdea idea, MIdea existing)
		{
			AccountImportQH360.IdeaColumnFilter state = new AccountImportQH360.IdeaColumnFilter();
			state.aUpdateColumns = updateColumns;
			ImportReportModel importReportModel;
			try
			{
				if (this.taskCommand.IsCancel)
				{
					importReportModel = new ImportReportModel();
					importReportModel.DataType = EDataType.Idea;
					importReportModel.isError = false;
				}
				else
				{
					((JW_Idea)idea).UUID = ((JW_Idea)existing).UUID;
					((JW_Idea)idea).Tag = ((JW_Idea)existing).Tag;
					// Validation is restricted to the update columns, matching what the update
					// command writes.
					List<ValidResult> list = BIdea.ToValid(this.taskCommand.Key, idea, state.aUpdateColumns, true);
					List<LocalStatusModel> list2 = null;
					if (list != null && list.Count > 0)
					{
						list2 = new List<LocalStatusModel>();
						foreach (ValidResult validResult in list)
						{
							LocalStatusModel item = new LocalStatusModel
							{
								ColumnName = validResult.ColumnName,
								ErrorCode = validResult.ErrorCode
							};
							list2.Add(item);
						}
					}
					// The merge follows the keyword rule: with new errors, update-column entries
					// are replaced; without them, only entries matched by IsUpdateColumnStatus are
					// dropped.
					List<LocalStatusModel> list3 = JsonHelper.Deserialize<List<LocalStatusModel>>(((JW_Idea)existing).LocalStatus);
					if (list2 != null && list2.Count > 0)
					{
						if (list3 == null)
						{
							list3 = new List<LocalStatusModel>();
						}
						else
						{
							list3.RemoveAll(new Predicate<LocalStatusModel>(state.IsUpdateColumn));
						}
						list3.AddRange(list2);
					}
					else if (list3 != null)
					{
						list3.RemoveAll(new Predicate<LocalStatusModel>(state.IsUpdateColumnStatus));
					}
					if (list3 == null || list3.Count == 0)
					{
						((JW_Idea)idea).LocalStatus = "";
					}
					else
					{
						((JW_Idea)idea).LocalStatus = JsonHelper.SerializeObject(list3);
					}
					// A Default tag is promoted to Update. Other stored tags are kept.
					if (((JW_Idea)idea).Tag == ETagType.Default)
					{
						((JW_Idea)idea).Tag = ETagType.Update;
					}
					// The UUID is added to insertedIdeaIds before the update runs, so it is
					// recorded even when the write throws.
					this.insertedIdeaIds.Add(((JW_Idea)idea).UUID);
					DalFactory.EditorDB.Idea.SetParameter(updateCommand, StringTable.StringTable.dFpVGWpYY4(27442), ((JW_Idea)idea).UUID);
					DalFactory.EditorDB.Idea.SetParameter(updateCommand, idea, state.aUpdateColumns.ToArray());
					DalFactory.EditorDB.Idea.ExecuteNonQuery(updateCommand);
					// The tag command is skipped entirely when IgnoreTagCheck is non-zero.
					if (EditorConfig.IgnoreTagCheck == 0)
					{
						DalFactory.EditorDB.Idea.SetParameter(tagCommand, StringTable.StringTable.dFpVGWpYY4(27442), ((JW_Idea)idea).UUID);
						DalFactory.EditorDB.Idea.ExecuteNonQuery(tagCommand);
					}
					treeStatus.Add(EDataType.Idea, ((JW_Group)group).UUID);
					importReportModel = new ImportReportModel();
					importReportModel.DataType = EDataType.Idea;
					importReportModel.isError = false;
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				ImportReportModel importReportModel2 = new ImportReportModel();
				importReportModel2.DataType = EDataType.Idea;
				importReportModel2.isError = true;
				importReportModel2.ErrorData = this.GetErrorData(ex.Message);
				importReportModel = importReportModel2;
			}
			return importReportModel;
		}
		/// <summary>
		/// Streams the group's sublinks from the source database into
		/// SublinkInsertState.ProcessSublinkRows. Of the commands, the state receives only the
		/// insert command on the import connection. Returns false after any logged exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool StartSublinkReaderImport(long groupId, MGroup group, DBKey sourceKey, DBKey importKey, GridIndexFactory gridIndex, TreeEditStatusFactory treeStatus)
		{
			AccountImportQH360.SublinkInsertState state = new AccountImportQH360.SublinkInsertState();
			state.Importer = this;
			state.aParentModel = group;
			state._GridAgent = gridIndex;
			state._TreeStatus = treeStatus;
			state._ImportReport = new ImportReportModel();
			state._ImportReport.DataType = EDataType.Sublink;
			state._ImportReport.isError = false;
			bool result;
			try
			{
				DBHelper dbhelper = new DBHelper(importKey);
				state._SublinkInsertCommand = DalFactory.EditorDB.Sublink.GetInsertCommand(dbhelper.Conn);
				List<string> updateColumns = new List<string>
				{
					StringTable.StringTable.dFpVGWpYY4(52808),
					StringTable.StringTable.dFpVGWpYY4(52818),
					StringTable.StringTable.dFpVGWpYY4(65744)
				};
				// The column list is three fixed names plus the QH360 sublink map keys, with
				// duplicates removed.
				updateColumns.AddRange(ImportUpdateColumn.QH360Column.SublinkColumn.Keys.ToList<string>());
				updateColumns = updateColumns.Distinct<string>().ToList<string>();
				DalFactory.EditorDB.Sublink.GetUpdateCommand(dbhelper.Conn, 0L, updateColumns.ToArray());
				List<SqlWhere> list = new List<SqlWhere>();
				SqlWhere whereEqual = DalFactory.EditorDB.Sublink.GetWhereEqual(ESqlConnectionSign.And, StringTable.StringTable.dFpVGWpYY4(52766), groupId);
				list.Add(whereEqual);
				// Each source row is passed to the state callback, which writes through the insert
				// command.
				BSublink.GetDataReader(new DBHelper(sourceKey).Conn, list, null, null, new IDbDataReaderCallBack(state.ProcessSublinkRows), new SqlColumn[0]);
				result = true;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Inserts a new sublink under the group with no comparison against an existing row, and
		/// returns a one-row report.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ImportReportModel ImportSublink(DbCommand insertCommand, MGroup group, GridIndexFactory gridIndex, TreeEditStatusFactory treeStatus, MSublink sublink)
		{
			ImportReportModel importReportModel;
			try
			{
				if (this.taskCommand.IsCancel)
				{
					importReportModel = new ImportReportModel();
					importReportModel.DataType = EDataType.Sublink;
					importReportModel.isError = false;
				}
				else
				{
					// After the base defaults, DeviceType is forced to PC and the plan and group
					// fields are copied from the parent group.
					BSublink.SetAddDefaultBase(this.taskCommand.Key, sublink);
					((JW_Sublink)sublink).DeviceType = EDeviceType.PC;
					((JW_Sublink)sublink).PlanUUID = ((JW_Group)group).PlanUUID;
					((JW_Sublink)sublink).PlanID = ((JW_Group)group).PlanID;
					((JW_Sublink)sublink).GroupUUID = ((JW_Group)group).UUID;
					((JW_Sublink)sublink).GroupID = ((JW_Group)group).ID;
					BSublink.UpdateRepeat(sublink);
					BSublink.UpdateBak(sublink);
					// The whole sublink is validated, and its LocalStatus is built only from these
					// results: an empty string when there are none.
					List<ValidResult> list = BSublink.ToValid(this.taskCommand.Key, sublink, null, true);
					List<LocalStatusModel> list2 = null;
					if (list != null && list.Count > 0)
					{
						list2 = new List<LocalStatusModel>();
						foreach (ValidResult validResult in list)
						{
							LocalStatusModel localStatusModel = new LocalStatusModel();
							localStatusModel.ColumnName = validResult.ColumnName;
							localStatusModel.ErrorCode = validResult.ErrorCode;
							list2.Add(localStatusModel);
						}
					}
					if (list2 == null || list2.Count == 0)
					{
						((JW_Sublink)sublink).LocalStatus = "";
					}
					else
					{
						((JW_Sublink)sublink).LocalStatus = JsonHelper.SerializeObject(list2);
					}
					DalFactory.EditorDB.Sublink.SetParameter(insertCommand, sublink);
					DalFactory.EditorDB.Sublink.ExecuteNonQuery(insertCommand);
					// Keyed by group UUID, so repeated sublinks of one group map to one entry. The
					// grid and tree trackers then record the sublink under its group.
					this.updatedSublinkGroups[((JW_Sublink)sublink).GroupUUID] = ((JW_Sublink)sublink).GroupUUID;
					gridIndex.Add(EDataType.Sublink, ((JW_Group)group).UUID, ((JW_Sublink)sublink).UUID);
					treeStatus.Add(EDataType.Sublink, ((JW_Group)group).UUID);
					importReportModel = new ImportReportModel();
					importReportModel.DataType = EDataType.Sublink;
					importReportModel.isError = false;
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				ImportReportModel importReportModel2 = new ImportReportModel();
				importReportModel2.DataType = EDataType.Sublink;
				importReportModel2.isError = true;
				importReportModel2.ErrorData = this.GetErrorData(ex.Message);
				importReportModel = importReportModel2;
			}
			return importReportModel;
		}
		/// <summary>
		/// Follows the sublink starter for phones: only the insert command on the import connection
		/// goes into PhoneInsertState, and the group's source rows are fed to ProcessPhoneRows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool StartPhoneReaderImport(long groupId, MGroup group, DBKey sourceKey, DBKey importKey, GridIndexFactory gridIndex, TreeEditStatusFactory treeStatus)
		{
			AccountImportQH360.PhoneInsertState state = new AccountImportQH360.PhoneInsertState();
			state.Importer = this;
			state.aParentModel = group;
			state._GridAgent = gridIndex;
			state._TreeStatus = treeStatus;
			state._ImportReport = new ImportReportModel();
			state._ImportReport.DataType = EDataType.Phone;
			state._ImportReport.isError = false;
			bool result;
			try
			{
				DBHelper dbhelper = new DBHelper(importKey);
				state._PhoneInsertCommand = DalFactory.EditorDB.Phone.GetInsertCommand(dbhelper.Conn);
				List<string> updateColumns = new List<string>
				{
					StringTable.StringTable.dFpVGWpYY4(52808),
					StringTable.StringTable.dFpVGWpYY4(52818),
					StringTable.StringTable.dFpVGWpYY4(65744)
				};
				// The three fixed columns are combined with the QH360 phone map keys and
				// deduplicated, just as for sublinks.
				updateColumns.AddRange(ImportUpdateColumn.QH360Column.PhoneColumn.Keys.ToList<string>());
				updateColumns = updateColumns.Distinct<string>().ToList<string>();
				DalFactory.EditorDB.Phone.GetUpdateCommand(dbhelper.Conn, 0L, updateColumns.ToArray());
				List<SqlWhere> list = new List<SqlWhere>();
				SqlWhere whereEqual = DalFactory.EditorDB.Phone.GetWhereEqual(ESqlConnectionSign.And, StringTable.StringTable.dFpVGWpYY4(52766), groupId);
				list.Add(whereEqual);
				// The equality filter on groupId limits the read to this group's phones. Any
				// exception during the read is logged and makes the method return false.
				BPhone.GetDataReader(new DBHelper(sourceKey).Conn, list, null, null, new IDbDataReaderCallBack(state.ProcessPhoneRows), new SqlColumn[0]);
				result = true;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				result = false;
			}
			return result;
		}
	}
}

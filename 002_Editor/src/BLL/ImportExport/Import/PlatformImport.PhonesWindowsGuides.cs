/*
 * Imports a group's child records (sublinks, phones, windows and guides) into the editor database.
 * Each Load method builds a per-type import context holding the parent group, the grid index, the
 * tree status and a fresh report. It then prepares insert and update commands and streams the
 * plan's rows through a reader whose row callback lives on that context. Each Import…Row method
 * stamps one record with defaults and the parent's plan and group ids, runs its repeat, backup and
 * validation steps, and stores the validation outcome as JSON. It then inserts the record through
 * the shared command and registers it with the grid index, the tree status and a per-type group
 * dictionary. The methods share the instance's taskCommand (cancellation flag and key),
 * connection, selectResult and those group dictionaries.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
namespace Editor.BLL.ImportExport.Import;
public partial class PlatformImport
{
	/// <summary>
	/// Imports one sublink under aParentModel by reusing dbc_Insert, which must be an insert
	/// command for the sublink table. The returned report is an error only when some step throws.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private ImportReportModel ImportSublinkRow(DbCommand dbc_Insert, MGroup aParentModel, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, MSublink model)
	{
		// The report starts as a non-error, so a cancelled row and a successful row return
		// identical reports.
		ImportReportModel importReportModel = new ImportReportModel();
		importReportModel.DataType = EDataType.Sublink;
		importReportModel.isError = false;
		try
		{
			// Cancellation is checked before any default is set or any insert runs, so a cancelled
			// row leaves the database, grid and tree untouched.
			if (taskCommand.IsCancel)
			{
				return importReportModel;
			}
			// Defaults are applied first, and the plan and group fields are assigned after them,
			// so the parent's values win over anything SetAddDefault put there.
			BSublink.SetAddDefault(taskCommand.Key, model);
			// Every imported sublink gets DeviceType Grass, whatever the source row held.
			model.DeviceType = EDeviceType.Grass;
			model.PlanUUID = aParentModel.PlanUUID;
			model.PlanID = aParentModel.PlanID;
			model.GroupUUID = aParentModel.UUID;
			model.GroupID = aParentModel.ID;
			// UpdateRepeat and UpdateBak run after the parent ids are stamped, so they see the
			// record's final plan and group linkage.
			BSublink.UpdateRepeat(model);
			BSublink.UpdateBak(model);
			// A failed validation does not stop the insert. The results are only recorded in
			// LocalStatus, so invalid rows are still stored.
			List<ValidResult> source = BSublink.ToValid(taskCommand.Key, model, null, true);
			List<LocalStatusModel> list = null;
			// For example, two ValidResults for columns A and B become two LocalStatusModel
			// entries, which are serialized below into a JSON array of two objects.
			if (source != null && source.Count > 0)
			{
				list = new List<LocalStatusModel>();
				foreach (ValidResult item in source)
				{
					LocalStatusModel localStatusModel = new LocalStatusModel();
					localStatusModel.ColumnName = item.ColumnName;
					localStatusModel.ErrorCode = item.ErrorCode;
					list.Add(localStatusModel);
				}
			}
			// Both a null result and an empty result leave LocalStatus as an empty string, not an
			// empty JSON array.
			if (list == null || list.Count == 0)
			{
				model.LocalStatus = "";
			}
			else
			{
				model.LocalStatus = JsonHelper.SerializeObject(list);
			}
			// SetParameter rebinds the shared command to this model's values on each call, so the
			// same command can run once per row.
			DalFactory.EditorDB.Sublink.SetParameter(dbc_Insert, model);
			DalFactory.EditorDB.Sublink.ExecuteNonQuery(dbc_Insert);
			// The dictionary maps each GroupUUID to itself, so it works as a set of groups that
			// received sublinks. Because the indexer assigns rather than adds, a repeated group
			// just overwrites its entry.
			sublinkGroupIds[model.GroupUUID] = model.GroupUUID;
			// Grid and tree registration happen only after the insert returns. If ExecuteNonQuery
			// throws, neither is updated.
			_GridAgent.Add(EDataType.Sublink, aParentModel.UUID, model.UUID);
			_TreeStatus.Add(EDataType.Sublink, aParentModel.UUID);
			return importReportModel;
		}
		catch (Exception ex)
		{
			// The exception is logged and not rethrown. The caller learns of the failure only
			// through isError and the error model built from the message.
			LogContext.GetLogger().Print.Error(ex);
			importReportModel.isError = true;
			importReportModel.ErrorData = CreateErrorModel(ex.Message);
			return importReportModel;
		}
	}

	/// <summary>
	/// Reads every phone row whose PlanID equals aPlanID and hands each row to the context's
	/// ImportPhoneRows callback. Returns true if the read completed and false after logging any
	/// exception.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool LoadPhones(long aPlanID, MGroup aParentModel, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
	{
		// The context carries the parent group, the grid index, the tree status and its own report
		// into the row callback.
		PhoneImportContext context = new PhoneImportContext();
		context.ParentImport = this;
		context.aParentModel = aParentModel;
		context._GridAgent = _GridAgent;
		context._TreeStatus = _TreeStatus;
		context._ImportReport = new ImportReportModel();
		context._ImportReport.DataType = EDataType.Phone;
		context._ImportReport.isError = false;
		try
		{
			DBHelper dBHelper = new DBHelper(aKey);
			// The insert command is bound to the connection opened from aKey.
			context._PhoneInsertCommand = DalFactory.EditorDB.Phone.GetInsertCommand(dBHelper.Conn);
			// The update column list always starts with PlanUUID, PlanID and GroupID, followed by
			// the configured phone columns. Distinct drops repeats and keeps the first occurrence,
			// so keys PlanID and Name give PlanUUID, PlanID, GroupID, Name.
			List<string> list = new List<string> { "PlanUUID", "PlanID", "GroupID" };
			list.AddRange(ImportUpdateColumn.QH360Column.PhoneColumn.Keys.ToList());
			list = list.Distinct().ToList();
			DalFactory.EditorDB.Phone.GetUpdateCommand(dBHelper.Conn, 0L, list.ToArray());
			List<SqlWhere> list2 = new List<SqlWhere>();
			SqlWhere item = DalFactory.EditorDB.Phone.GetWhereEqual(ESqlConnectionSign.Empty, "PlanID", aPlanID);
			list2.Add(item);
			// The reader runs on the instance's connection field, not on the helper's connection,
			// filtered by the single PlanID equality built above.
			BPhone.GetDataReader(connection, list2, null, null, context.ImportPhoneRows);
			return true;
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
			return false;
		}
	}

	/// <summary>
	/// Same steps as ImportSublinkRow for a phone, except that DeviceType is left unchanged and the
	/// group is recorded in phoneGroupIds.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private ImportReportModel ImportPhoneRow(DbCommand dbc_Insert, MGroup aParentModel, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, MPhone model)
	{
		ImportReportModel importReportModel = new ImportReportModel();
		importReportModel.DataType = EDataType.Phone;
		importReportModel.isError = false;
		try
		{
			if (taskCommand.IsCancel)
			{
				return importReportModel;
			}
			BPhone.SetAddDefault(taskCommand.Key, model);
			model.PlanUUID = aParentModel.PlanUUID;
			model.PlanID = aParentModel.PlanID;
			model.GroupUUID = aParentModel.UUID;
			model.GroupID = aParentModel.ID;
			BPhone.UpdateRepeat(model);
			BPhone.UpdateBak(model);
			List<ValidResult> source = BPhone.ToValid(taskCommand.Key, model, null, true);
			List<LocalStatusModel> list = null;
			if (source != null && source.Count > 0)
			{
				list = new List<LocalStatusModel>();
				foreach (ValidResult item in source)
				{
					LocalStatusModel localStatusModel = new LocalStatusModel();
					localStatusModel.ColumnName = item.ColumnName;
					localStatusModel.ErrorCode = item.ErrorCode;
					list.Add(localStatusModel);
				}
			}
			if (list == null || list.Count == 0)
			{
				model.LocalStatus = "";
			}
			else
			{
				model.LocalStatus = JsonHelper.SerializeObject(list);
			}
			DalFactory.EditorDB.Phone.SetParameter(dbc_Insert, model);
			DalFactory.EditorDB.Phone.ExecuteNonQuery(dbc_Insert);
			phoneGroupIds[model.GroupUUID] = model.GroupUUID;
			_GridAgent.Add(EDataType.Phone, aParentModel.UUID, model.UUID);
			_TreeStatus.Add(EDataType.Phone, aParentModel.UUID);
			return importReportModel;
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
			importReportModel.isError = true;
			importReportModel.ErrorData = CreateErrorModel(ex.Message);
			return importReportModel;
		}
	}

	/// <summary>
	/// Reads the plan's windows rows into the context's ImportWindowsRows callback. Returns true on
	/// completion and false after logging an exception.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool LoadWindows(long aPlanID, MGroup aParentModel, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
	{
		WindowsImportContext context = new WindowsImportContext();
		context.ParentImport = this;
		context.aParentModel = aParentModel;
		context._GridAgent = _GridAgent;
		context._TreeStatus = _TreeStatus;
		context._ImportReport = new ImportReportModel();
		context._ImportReport.DataType = EDataType.Windows;
		context._ImportReport.isError = false;
		try
		{
			// These four column names are stored on the context for its row handling.
			context._ValidColumns = new List<string>
			{
				"GroupUUID", "GroupID", "WindowsNumber", "CostPerBox"
			};
			// The context key comes from the current plan selection, and aKey is used only when
			// that selection key is null. The DBHelper below is built from aKey in either case.
			DBKey dBKey = (context._key = selectResult.PlanSelect.Key);
			if (dBKey == null)
			{
				dBKey = aKey;
				context._key = dBKey;
			}
			DBHelper dBHelper = new DBHelper(aKey);
			context._WindowsInsertCommand = DalFactory.EditorDB.Windows.GetInsertCommand(dBHelper.Conn);
			List<string> list = new List<string> { "PlanUUID", "PlanID", "GroupID" };
			list.AddRange(ImportUpdateColumn.QH360Column.WindowsColumn.Keys.ToList());
			list = list.Distinct().ToList();
			// As with phones, the update column list is the three fixed names plus the configured
			// windows columns, with duplicates removed.
			DalFactory.EditorDB.Windows.GetUpdateCommand(dBHelper.Conn, 0L, list.ToArray());
			List<SqlWhere> list2 = new List<SqlWhere>();
			SqlWhere item = DalFactory.EditorDB.Windows.GetWhereEqual(ESqlConnectionSign.Empty, "PlanID", aPlanID);
			list2.Add(item);
			BWindows.GetDataReader(connection, list2, null, null, context.ImportWindowsRows);
			return true;
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
			return false;
		}
	}

	/// <summary>
	/// Imports one windows record as the sublink and phone rows do. Here ToValid is called with
	/// only the key and the model, and the group is recorded in uuidsWindowsKey.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private ImportReportModel ImportWindowsRow(DbCommand dbc_Insert, MGroup aParentModel, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, MWindows model)
	{
		ImportReportModel importReportModel = new ImportReportModel();
		importReportModel.DataType = EDataType.Windows;
		importReportModel.isError = false;
		try
		{
			if (taskCommand.IsCancel)
			{
				return importReportModel;
			}
			BWindows.SetAddDefault(taskCommand.Key, model);
			model.PlanUUID = aParentModel.PlanUUID;
			model.PlanID = aParentModel.PlanID;
			model.GroupUUID = aParentModel.UUID;
			model.GroupID = aParentModel.ID;
			BWindows.UpdateRepeat(model);
			BWindows.UpdateBak(model);
			List<ValidResult> source = BWindows.ToValid(taskCommand.Key, model);
			List<LocalStatusModel> list = null;
			if (source != null && source.Count > 0)
			{
				list = new List<LocalStatusModel>();
				foreach (ValidResult item in source)
				{
					LocalStatusModel localStatusModel = new LocalStatusModel();
					localStatusModel.ColumnName = item.ColumnName;
					localStatusModel.ErrorCode = item.ErrorCode;
					list.Add(localStatusModel);
				}
			}
			if (list == null || list.Count == 0)
			{
				model.LocalStatus = "";
			}
			else
			{
				model.LocalStatus = JsonHelper.SerializeObject(list);
			}
			DalFactory.EditorDB.Windows.SetParameter(dbc_Insert, model);
			DalFactory.EditorDB.Windows.ExecuteNonQuery(dbc_Insert);
			// A group UUID is added only after a successful insert, and repeats overwrite the
			// earlier entry.
			uuidsWindowsKey[model.GroupUUID] = model.GroupUUID;
			_GridAgent.Add(EDataType.Windows, aParentModel.UUID, model.UUID);
			_TreeStatus.Add(EDataType.Windows, aParentModel.UUID);
			return importReportModel;
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
			importReportModel.isError = true;
			importReportModel.ErrorData = CreateErrorModel(ex.Message);
			return importReportModel;
		}
	}

	/// <summary>
	/// Reads the plan's guides rows into the context's ImportGuidesRows callback. Returns true on
	/// completion and false after logging an exception. Unlike LoadWindows, the context key is not
	/// set here.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool LoadGuides(long aPlanID, MGroup aParentModel, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
	{
		GuidesImportContext context = new GuidesImportContext();
		context.ParentImport = this;
		context.aParentModel = aParentModel;
		context._GridAgent = _GridAgent;
		context._TreeStatus = _TreeStatus;
		context._ImportReport = new ImportReportModel();
		context._ImportReport.DataType = EDataType.Guides;
		context._ImportReport.isError = false;
		try
		{
			// Thirty column names, the two group ids plus the quantity, cost and total fields, are
			// stored on the context for its row handling.
			context._ValidColumns = new List<string>
			{
				"GroupUUID", "GroupID", "Region", "Diameter", "Hardness", "FloorTotal", "StoneTotal", "IronTotal", "WoodTotal", "OtherTotal",
				"EchelonTotal", "DropTotal", "RefrainTotal", "PutTotal", "Quantity", "CostPerBox", "BoxFowMeters", "MeterFowBoxes", "BoxSize", "BoxWeight",
				"MounthPay", "LayTotalCost", "InstallCostPerBox", "InstallTotal", "TransportCostPerBox", "TransportTotal", "RepairCostPerBox", "RepairTotal", "WorkerSalary", "ManageCostPerBox"
			};
			DBHelper dBHelper = new DBHelper(aKey);
			context._GuidesInsertCommand = DalFactory.EditorDB.Guides.GetInsertCommand(dBHelper.Conn);
			List<string> list = new List<string> { "PlanUUID", "PlanID", "GroupID" };
			list.AddRange(ImportUpdateColumn.QH360Column.GuidesColumn.Keys.ToList());
			list = list.Distinct().ToList();
			DalFactory.EditorDB.Guides.GetUpdateCommand(dBHelper.Conn, 0L, list.ToArray());
			List<SqlWhere> list2 = new List<SqlWhere>();
			SqlWhere item = DalFactory.EditorDB.Guides.GetWhereEqual(ESqlConnectionSign.Empty, "PlanID", aPlanID);
			list2.Add(item);
			// Same PlanID filter and field connection as the phone and windows loads.
			BGuides.GetDataReader(connection, list2, null, null, context.ImportGuidesRows);
			return true;
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
			return false;
		}
	}

	/// <summary>
	/// Imports one guides record with the same order of steps as ImportWindowsRow, calling
	/// two-argument ToValid and recording the group in guideIdMap.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private ImportReportModel ImportGuidesRow(DbCommand dbc_Insert, MGroup aParentModel, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, MGuides model)
	{
		ImportReportModel importReportModel = new ImportReportModel();
		importReportModel.DataType = EDataType.Guides;
		importReportModel.isError = false;
		try
		{
			if (taskCommand.IsCancel)
			{
				return importReportModel;
			}
			BGuides.SetAddDefault(taskCommand.Key, model);
			model.PlanUUID = aParentModel.PlanUUID;
			model.PlanID = aParentModel.PlanID;
			model.GroupUUID = aParentModel.UUID;
			model.GroupID = aParentModel.ID;
			BGuides.UpdateRepeat(model);
			BGuides.UpdateBak(model);
			List<ValidResult> source = BGuides.ToValid(taskCommand.Key, model);
			List<LocalStatusModel> list = null;
			if (source != null && source.Count > 0)
			{
				list = new List<LocalStatusModel>();
				foreach (ValidResult item in source)
				{
					LocalStatusModel localStatusModel = new LocalStatusModel();
					localStatusModel.ColumnName = item.ColumnName;
					localStatusModel.ErrorCode = item.ErrorCode;
					list.Add(localStatusModel);
				}
			}
			if (list == null || list.Count == 0)
			{
				model.LocalStatus = "";
			}
			else
			{
				model.LocalStatus = JsonHelper.SerializeObject(list);
			}
			DalFactory.EditorDB.Guides.SetParameter(dbc_Insert, model);
			DalFactory.EditorDB.Guides.ExecuteNonQuery(dbc_Insert);
			// guideIdMap holds GroupUUID mapped to itself, so it marks which groups received
			// guides rows.
			guideIdMap[model.GroupUUID] = model.GroupUUID;
			_GridAgent.Add(EDataType.Guides, aParentModel.UUID, model.UUID);
			_TreeStatus.Add(EDataType.Guides, aParentModel.UUID);
			return importReportModel;
		}
		catch (Exception ex)
		{
			LogContext.GetLogger().Print.Error(ex);
			importReportModel.isError = true;
			importReportModel.ErrorData = CreateErrorModel(ex.Message);
			return importReportModel;
		}
	}
}

/*
 * Imports Phone, Windows, Guides and Lists records into the editor database as children of a
 * group, in two layers. Each Load method (Windows, Guides, Lists) fills a per-type state object
 * with this importer, the parent group, the grid and tree trackers, a report and an insert
 * command. It then streams the project's existing rows through the state's row callback. The
 * Import methods each write one record: defaults, parent plan and group ids, validation results
 * stored in LocalStatus, insert through the caller's command, then registration of the group and
 * the grid and tree entries.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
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

namespace Editor.BLL.ImportExport.Import
{
    using Strings = StringTable.StringTable;
    public partial class AccountImportQH360
    {
        /// <summary>
        /// Inserts one phone under aParentModel with the caller's prepared insert command. It
        /// returns a report whose isError is true only if a step threw; validation failures do not
        /// stop the insert.
        /// </summary>
        private ImportReportModel ImportPhone(DbCommand _ImportCommand, MGroup aParentModel, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, MPhone Account)
        {
            var _ImportReport = new ImportReportModel();
            _ImportReport.DataType = EDataType.Phone;
            _ImportReport.isError = false;
            try
            {
                // On cancellation the report comes back with isError false and nothing inserted or
                // registered, so a cancelled import looks the same as a successful one.
                if (taskCommand.IsCancel) { return _ImportReport; }

                BPhone.SetAddDefault(taskCommand.Key, Account);

                // These assignments come after SetAddDefault, so the parent group's plan and group
                // ids win over anything the defaults put in these fields.
                Account.PlanUUID = aParentModel.PlanUUID;
                Account.PlanID = aParentModel.PlanID;
                Account.GroupUUID = aParentModel.UUID;
                Account.GroupID = aParentModel.ID;
                BPhone.UpdateRepeat(Account);
                BPhone.UpdateBak(Account);

                // The phone check alone passes the extra arguments null and true; the other three
                // Import methods call ToValid with the key and record only.
                var _valid = BPhone.ToValid(taskCommand.Key, Account, null, true);
                List<LocalStatusModel> local = null;
                // Each validation result keeps only its column name and error code. For example,
                // two failing columns give a two-element list serialized as a JSON array. A null
                // or empty result leaves local null, and the next branch stores an empty string.
                if (_valid != null && _valid.Count > 0)
                {
                    local = new List<LocalStatusModel>();
                    foreach (var valid in _valid)
                    {
                        var m = new LocalStatusModel();
                        m.ColumnName = valid.ColumnName;
                        m.ErrorCode = valid.ErrorCode;
                        local.Add(m);
                    }
                }
                if (local == null || local.Count == 0)
                {
                    Account.LocalStatus = "";
                }
                else
                {
                    Account.LocalStatus = JsonHelper.SerializeObject(local);
                }

                // Parameters are bound from Account only after every field above is final, because
                // the shared command is executed straight away. Setting a field after this line
                // would not reach the database.
                DalFactory.EditorDB.Phone.SetParameter(_ImportCommand, Account);
                DalFactory.EditorDB.Phone.ExecuteNonQuery(_ImportCommand);
                // An indexer write keyed by the group UUID with itself as value. Importing a
                // hundred phones into one group leaves a single entry. It is reached only if the
                // insert did not throw.
                phoneGroupKeys[Account.GroupUUID] = Account.GroupUUID;

                // Grid and tree registration follows the insert, so a row that failed to insert
                // never appears in the grid index or the tree status.
                _GridAgent.Add(EDataType.Phone, aParentModel.UUID, Account.UUID);
                _TreeStatus.Add(EDataType.Phone, aParentModel.UUID);
                return _ImportReport;
            }
            catch (Exception ex)
            {
                // The exception is logged and turned into report error data instead of being
                // rethrown, so the caller can continue with the next record.
                LogContext.GetLogger().Print.Error(ex);
                _ImportReport.isError = true;
                _ImportReport.ErrorData = GetErrorData(ex.Message);
                return _ImportReport;
            }
        }

        /// <summary>
        /// NoInlining keeps this method as its own stack frame. Returns true when the reader
        /// finishes without throwing and false after logging any exception; the state's report is
        /// not part of the return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool LoadWindows(long ProjectKey, MGroup model, DBKey _Key, DBKey _ScriptKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
        {
            // The state object carries everything the row callback needs, since GetDataReader
            // hands rows only to that callback.
            var state = new WindowsImportState();
            state.Importer = this;
            state.aParentModel = model;
            state._GridAgent = _GridAgent;
            state._TreeStatus = _TreeStatus;
            state._ImportReport = new ImportReportModel();
            state._ImportReport.DataType = EDataType.Windows;
            state._ImportReport.isError = false;
            try
            {
                // Four column names fetched from the string table by id; Lists reuses the same
                // four ids as its first four entries.
                state._ValidColumns = new List<string> { Strings.Get(65944), Strings.Get(65956), Strings.Get(65968), Strings.Get(65980) };
                // The insert command is built on the connection opened for _ScriptKey, while rows
                // are read below through _Key.
                var DBHelper = new DBHelper(_ScriptKey);
                state._WindowsInsertCommand = DalFactory.EditorDB.Windows.GetInsertCommand(DBHelper.Conn);
                List<string> _UpdateColumns = new List<string>
                {
                    Strings.Get(52808), Strings.Get(52818), Strings.Get(65744)
                };
                // Three fixed column names are joined with the keys of the QH360 Windows column
                // mapping. Distinct drops any overlap, so with five keys, one of which equals a
                // fixed name, seven names remain.
                _UpdateColumns.AddRange(ImportUpdateColumn.QH360Column.WindowsColumn.Keys.ToList());
                _UpdateColumns = _UpdateColumns.Distinct().ToList();
                DalFactory.EditorDB.Windows.GetUpdateCommand(DBHelper.Conn, 0, _UpdateColumns.ToArray());
                List<SqlWhere> _Where = new List<SqlWhere>();
                // Limits the read to rows whose column (string id 52766) equals ProjectKey, joined
                // with And.
                var _WhereModel = DalFactory.EditorDB.Windows.GetWhereEqual(ESqlConnectionSign.And, Strings.Get(52766), ProjectKey);
                _Where.Add(_WhereModel);
                // No sort or extra filter is passed (both null), and each row batch goes to
                // state.ProcessWindowsRows with the state filled above.
                BWindows.GetDataReader(_Key, _Where, null, null, state.ProcessWindowsRows);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Same flow as ImportPhone for a Windows record: defaults, parent ids, repeat and backup
        /// updates, validation into LocalStatus, insert, then group, grid and tree registration.
        /// </summary>
        private ImportReportModel ImportWindows(DbCommand _ImportCommand, MGroup aParentModel, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, MWindows Account)
        {
            var _ImportReport = new ImportReportModel();
            _ImportReport.DataType = EDataType.Windows;
            _ImportReport.isError = false;
            try
            {
                // A cancelled task returns a non-error report without touching the database.
                if (taskCommand.IsCancel) { return _ImportReport; }

                BWindows.SetAddDefault(taskCommand.Key, Account);

                Account.PlanUUID = aParentModel.PlanUUID;
                Account.PlanID = aParentModel.PlanID;
                Account.GroupUUID = aParentModel.UUID;
                Account.GroupID = aParentModel.ID;
                BWindows.UpdateRepeat(Account);
                BWindows.UpdateBak(Account);

                // Validation problems are recorded on the record rather than thrown, so invalid
                // Windows rows are still inserted, carrying their error list in LocalStatus.
                var _valid = BWindows.ToValid(taskCommand.Key, Account);
                List<LocalStatusModel> local = null;
                if (_valid != null && _valid.Count > 0)
                {
                    local = new List<LocalStatusModel>();
                    foreach (var valid in _valid)
                    {
                        var m = new LocalStatusModel();
                        m.ColumnName = valid.ColumnName;
                        m.ErrorCode = valid.ErrorCode;
                        local.Add(m);
                    }
                }
                if (local == null || local.Count == 0)
                {
                    Account.LocalStatus = "";
                }
                else
                {
                    Account.LocalStatus = JsonHelper.SerializeObject(local);
                }

                DalFactory.EditorDB.Windows.SetParameter(_ImportCommand, Account);
                DalFactory.EditorDB.Windows.ExecuteNonQuery(_ImportCommand);
                // Collects the distinct Windows groups; repeated group UUIDs overwrite one entry.
                windowsGroupKeys[Account.GroupUUID] = Account.GroupUUID;

                _GridAgent.Add(EDataType.Windows, aParentModel.UUID, Account.UUID);
                _TreeStatus.Add(EDataType.Windows, aParentModel.UUID);
                return _ImportReport;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                _ImportReport.isError = true;
                _ImportReport.ErrorData = GetErrorData(ex.Message);
                return _ImportReport;
            }
        }

        /// <summary>
        /// Mirrors LoadWindows for Guides: same state setup, fixed update columns and project
        /// filter, but with the Guides column list, DAL, mapping and callback.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool LoadGuides(long ProjectKey, MGroup model, DBKey _Key, DBKey _ScriptKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
        {
            var state = new GuidesImportState();
            state.Importer = this;
            state.aParentModel = model;
            state._GridAgent = _GridAgent;
            state._TreeStatus = _TreeStatus;
            state._ImportReport = new ImportReportModel();
            state._ImportReport.DataType = EDataType.Guides;
            state._ImportReport.isError = false;
            try
            {
                // Thirty column names fetched from the string table, all different from the
                // Windows and Lists ids.
                state._ValidColumns = new List<string> {
                    Strings.Get(65992), Strings.Get(66006), Strings.Get(66020), Strings.Get(66034), Strings.Get(66048), Strings.Get(66062), Strings.Get(66076), Strings.Get(66090), Strings.Get(66104), Strings.Get(66118), Strings.Get(66134), Strings.Get(66148), Strings.Get(66162), Strings.Get(66176), Strings.Get(66190), Strings.Get(66204), Strings.Get(66218), Strings.Get(66232), Strings.Get(66246), Strings.Get(66260), Strings.Get(66276), Strings.Get(66290), Strings.Get(66304), Strings.Get(66318), Strings.Get(66332), Strings.Get(66346), Strings.Get(66360), Strings.Get(66374), Strings.Get(66388), Strings.Get(66402)
                };
                var DBHelper = new DBHelper(_ScriptKey);
                state._GuidesInsertCommand = DalFactory.EditorDB.Guides.GetInsertCommand(DBHelper.Conn);
                List<string> _UpdateColumns = new List<string>
                {
                    Strings.Get(52808), Strings.Get(52818), Strings.Get(65744)
                };
                // Merges the Guides column-mapping keys with the three fixed names; Distinct keeps
                // each name once.
                _UpdateColumns.AddRange(ImportUpdateColumn.QH360Column.GuidesColumn.Keys.ToList());
                _UpdateColumns = _UpdateColumns.Distinct().ToList();
                DalFactory.EditorDB.Guides.GetUpdateCommand(DBHelper.Conn, 0, _UpdateColumns.ToArray());
                List<SqlWhere> _Where = new List<SqlWhere>();
                var _WhereModel = DalFactory.EditorDB.Guides.GetWhereEqual(ESqlConnectionSign.And, Strings.Get(52766), ProjectKey);
                _Where.Add(_WhereModel);
                // Rows of the project are read through _Key and passed to state.ProcessGuidesRows,
                // which has the Guides insert command prepared above.
                BGuides.GetDataReader(_Key, _Where, null, null, state.ProcessGuidesRows);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Imports one Guides record with the same steps and error handling as the other Import
        /// methods.
        /// </summary>
        private ImportReportModel ImportGuides(DbCommand _ImportCommand, MGroup aParentModel, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, MGuides Account)
        {
            var _ImportReport = new ImportReportModel();
            _ImportReport.DataType = EDataType.Guides;
            _ImportReport.isError = false;
            try
            {
                if (taskCommand.IsCancel) { return _ImportReport; }

                BGuides.SetAddDefault(taskCommand.Key, Account);

                Account.PlanUUID = aParentModel.PlanUUID;
                Account.PlanID = aParentModel.PlanID;
                Account.GroupUUID = aParentModel.UUID;
                Account.GroupID = aParentModel.ID;
                BGuides.UpdateRepeat(Account);
                BGuides.UpdateBak(Account);

                // An empty or null result gives LocalStatus an empty string; otherwise the JSON
                // list of column name and error code pairs is stored.
                var _valid = BGuides.ToValid(taskCommand.Key, Account);
                List<LocalStatusModel> local = null;
                if (_valid != null && _valid.Count > 0)
                {
                    local = new List<LocalStatusModel>();
                    foreach (var valid in _valid)
                    {
                        var m = new LocalStatusModel();
                        m.ColumnName = valid.ColumnName;
                        m.ErrorCode = valid.ErrorCode;
                        local.Add(m);
                    }
                }
                if (local == null || local.Count == 0)
                {
                    Account.LocalStatus = "";
                }
                else
                {
                    Account.LocalStatus = JsonHelper.SerializeObject(local);
                }

                DalFactory.EditorDB.Guides.SetParameter(_ImportCommand, Account);
                DalFactory.EditorDB.Guides.ExecuteNonQuery(_ImportCommand);
                // Registration in guidesGroupKeys happens only after a successful insert, one
                // entry per group UUID.
                guidesGroupKeys[Account.GroupUUID] = Account.GroupUUID;

                _GridAgent.Add(EDataType.Guides, aParentModel.UUID, Account.UUID);
                _TreeStatus.Add(EDataType.Guides, aParentModel.UUID);
                return _ImportReport;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                _ImportReport.isError = true;
                _ImportReport.ErrorData = GetErrorData(ex.Message);
                return _ImportReport;
            }
        }

        /// <summary>
        /// Mirrors LoadWindows for Lists; a failure anywhere in setup or reading is logged and
        /// reported as false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool LoadLists(long ProjectKey, MGroup model, DBKey _Key, DBKey _ScriptKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
        {
            var state = new ListsImportState();
            state.Importer = this;
            state.aParentModel = model;
            state._GridAgent = _GridAgent;
            state._TreeStatus = _TreeStatus;
            state._ImportReport = new ImportReportModel();
            state._ImportReport.DataType = EDataType.Lists;
            state._ImportReport.isError = false;
            try
            {
                // The four Windows column ids plus two more, six names in all.
                state._ValidColumns = new List<string> {
                    Strings.Get(65944), Strings.Get(65956), Strings.Get(65968), Strings.Get(65980), Strings.Get(66418), Strings.Get(66430)
                };
                var DBHelper = new DBHelper(_ScriptKey);
                state._ListsInsertCommand = DalFactory.EditorDB.Lists.GetInsertCommand(DBHelper.Conn);
                List<string> _UpdateColumns = new List<string>
                {
                    Strings.Get(52808), Strings.Get(52818), Strings.Get(65744)
                };
                // The three fixed update names plus the Lists mapping keys, deduplicated so each
                // column appears once.
                _UpdateColumns.AddRange(ImportUpdateColumn.QH360Column.ListsColumn.Keys.ToList());
                _UpdateColumns = _UpdateColumns.Distinct().ToList();
                DalFactory.EditorDB.Lists.GetUpdateCommand(DBHelper.Conn, 0, _UpdateColumns.ToArray());
                List<SqlWhere> _Where = new List<SqlWhere>();
                var _WhereModel = DalFactory.EditorDB.Lists.GetWhereEqual(ESqlConnectionSign.And, Strings.Get(52766), ProjectKey);
                _Where.Add(_WhereModel);
                // The read is scoped to ProjectKey, and state.ProcessListsRows receives the rows.
                BLists.GetDataReader(_Key, _Where, null, null, state.ProcessListsRows);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Imports one Lists record under aParentModel with the same cancellation, validation and
        /// insert steps as ImportWindows.
        /// </summary>
        private ImportReportModel ImportLists(DbCommand _ImportCommand, MGroup aParentModel, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, MLists Account)
        {
            var _ImportReport = new ImportReportModel();
            _ImportReport.DataType = EDataType.Lists;
            _ImportReport.isError = false;
            try
            {
                if (taskCommand.IsCancel) { return _ImportReport; }

                BLists.SetAddDefault(taskCommand.Key, Account);

                Account.PlanUUID = aParentModel.PlanUUID;
                Account.PlanID = aParentModel.PlanID;
                Account.GroupUUID = aParentModel.UUID;
                Account.GroupID = aParentModel.ID;
                BLists.UpdateRepeat(Account);
                BLists.UpdateBak(Account);

                // Every returned problem becomes a LocalStatusModel with column name and error
                // code, serialized into LocalStatus before the insert.
                var _valid = BLists.ToValid(taskCommand.Key, Account);
                List<LocalStatusModel> local = null;
                if (_valid != null && _valid.Count > 0)
                {
                    local = new List<LocalStatusModel>();
                    foreach (var valid in _valid)
                    {
                        var m = new LocalStatusModel();
                        m.ColumnName = valid.ColumnName;
                        m.ErrorCode = valid.ErrorCode;
                        local.Add(m);
                    }
                }
                if (local == null || local.Count == 0)
                {
                    Account.LocalStatus = "";
                }
                else
                {
                    Account.LocalStatus = JsonHelper.SerializeObject(local);
                }

                DalFactory.EditorDB.Lists.SetParameter(_ImportCommand, Account);
                DalFactory.EditorDB.Lists.ExecuteNonQuery(_ImportCommand);
                // Records the Lists group once per UUID, only after the insert succeeded.
                listsGroupKeys[Account.GroupUUID] = Account.GroupUUID;

                _GridAgent.Add(EDataType.Lists, aParentModel.UUID, Account.UUID);
                _TreeStatus.Add(EDataType.Lists, aParentModel.UUID);
                return _ImportReport;
            }
            catch (Exception ex)
            {
                // The exception message becomes the report's ErrorData, and isError is set so the
                // caller can count the failed record.
                LogContext.GetLogger().Print.Error(ex);
                _ImportReport.isError = true;
                _ImportReport.ErrorData = GetErrorData(ex.Message);
                return _ImportReport;
            }
        }
    }
}

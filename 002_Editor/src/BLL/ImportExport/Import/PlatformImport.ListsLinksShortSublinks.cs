/*
 * Reads the rows of lists, links, PC short sublinks and mobile short sublinks that belong to one
 * group, writes them through per-type insert commands, and reports failures as ImportReportModel
 * values. Each Import…Data method fills a type-specific import context with the parent group, the
 * grid and tree trackers, an accepted column list and an insert command. It then streams the rows
 * matching the group from the connection field into that context's OnRead callback. The Save…
 * methods take one model and a prepared command, stamp the model with the parent's plan and group
 * identifiers, run defaulting, repeat and backup updates and validation, and write the row. They
 * then register the row with the grid index, the tree status and an id map shared across the
 * partial class, and a cancelled taskCommand stops a Save before it touches the model.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

#endregion

namespace Editor.BLL.ImportExport.Import
{
    public partial class PlatformImport
    {
        #region 任务:导入列表

        /// <summary>
        /// 任务:导入列表
        /// </summary>
        /// <param name="aParentModel"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ImportListsData(long pCount, MGroup aParentModel, DBKey key, GridIndexFactory gridAgent,
            TreeEditStatusFactory TreeStatus)
        {
            // The context holds the state its OnRead callback works with for every row: this
            // instance as Owner, the parent group, and the grid and tree trackers passed in.
            var _report2 = new ListsImportContext();
            _report2.Owner = this;
            _report2.aParentModel = aParentModel;
            _report2._GridAgent = gridAgent;
            _report2._TreeStatus = TreeStatus;
            // The report starts as a non-error Lists report and lives on the context, because this
            // method itself returns only a bool.
            _report2._ImportReport = new ImportReportModel
            {
                DataType = EDataType.Lists,
                isError = false
            };
            try
            {
                // The base six column names accepted for list rows; the link-type methods below
                // extend this same set with URL, CPRICE, MPRICE and REMARK.
                _report2._ValidColumns =
                    new List<string> { "ID", "NAME", "LV", "INDEXOF", "KEYWORD", "DOMAIN" };

                // The insert command is bound to the connection that DBHelper exposes for the
                // given key.
                var dbHelper = new DBHelper(key);
                _report2._ListsInsertCommand = DalFactory.EditorDB.Lists.GetInsertCommand(dbHelper.Conn);

                // The update columns are three fixed names followed by the Lists keys of the QH360
                // column map, and Distinct keeps the first occurrence of each. For example, a map
                // holding STATUS and NAME yields CAMPAIGNID, STATUS, LOCALSTATUS, NAME.
                var strColumns = new List<string> { "CAMPAIGNID", "STATUS", "LOCALSTATUS" };
                strColumns.AddRange(ImportUpdateColumn.QH360Column.ListsColumn.Keys.ToList());
                strColumns = strColumns.Distinct().ToList();
                var cmdUpdate = DalFactory.EditorDB.Lists.GetUpdateCommand(dbHelper.Conn, 0, strColumns.ToArray());

                var sqlWheres = new List<SqlWhere>();
                // pCount is used as the value the GROUPID column must equal, so only rows of that
                // one group are read.
                var sqlwhere = DalFactory.EditorDB.Lists.GetWhereEqual(ESqlConnectionSign.AND, "GROUPID", pCount);
                sqlWheres.Add(sqlwhere);
                // Each row read is handed to the context's OnRead. The method returns true once
                // GetDataReader returns, whatever the report recorded for individual rows.
                BLists.GetDataReader(connection, sqlWheres, null, null, _report2.OnRead);
                return true;
            }
            catch (Exception er)
            {
                // A failure while building commands or reading is logged and surfaces only as
                // false; the context's report is not handed back.
                LogContext.GetLogger().Print.Error(er);
                return false;
            }
        }

        /// <summary>
        /// Writes one list row under aParentModel using the command the caller prepared. It returns
        /// a report whose isError is true only when an exception was caught.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel SaveLists(System.Data.Common.DbCommand cmd, MGroup aParentModel,
            GridIndexFactory GridAgent, TreeEditStatusFactory treeStatus, MLists _Lists)
        {
            var error = new ImportReportModel();
            error.DataType = EDataType.Lists;
            error.isError = false;
            try
            {
                // A cancelled task skips the row and returns the untouched non-error report, so
                // the model is neither changed nor written.
                if (taskCommand.IsCancel) return error;
                BLists.SetAddDefault(taskCommand.Key, _Lists);
                // The parent identifiers are copied after SetAddDefault, so they override any plan
                // or group values the defaults set. They are copied before UpdateRepeat, UpdateBak
                // and ToValid, so those calls receive the final parent keys.
                _Lists.PlanUUID = aParentModel.PlanUUID;
                _Lists.PlanID = aParentModel.PlanID;
                _Lists.GroupUUID = aParentModel.UUID;
                _Lists.GroupID = aParentModel.ID;
                BLists.UpdateRepeat(_Lists);
                BLists.UpdateBak(_Lists);


                // The validation findings are reduced to column-name and error-code pairs for
                // storage in LocalStatus; a null or empty result leaves the list empty.
                var valid = BLists.ToValid(taskCommand.Key, _Lists);
                var local = new List<LocalStatusModel>();
                if (valid != null && valid.Count > 0)
                {
                    local = new List<LocalStatusModel>();
                    foreach (var or in valid)
                    {
                        var l = new LocalStatusModel();
                        l.ColumnName = or.ColumnName;
                        l.ErrorCode = or.ErrorCode;
                        local.Add(l);
                    }
                }

                // With no findings an empty string is stored instead of serialized JSON. Otherwise
                // the list is serialized, so one finding on NAME becomes a one-element JSON array.
                if (local == null || local.Count == 0)
                    _Lists.LocalStatus = "";
                else
                    _Lists.LocalStatus = JsonHelper.SerializeObject(local);
                // The command's parameters are overwritten from this model right before it runs,
                // and the affected-row count is discarded.
                DalFactory.EditorDB.Lists.SetParameter(cmd, _Lists);
                _ = DalFactory.EditorDB.Lists.ExecuteNonQuery(cmd);

                // Records the group in the id map shared by the partial class, with the group UUID
                // as both key and value.
                listIdMap[_Lists.GroupUUID] = _Lists.GroupUUID;
                // The grid index receives the new row's UUID under the parent group, and the tree
                // status receives the Lists type for the parent.
                GridAgent.Add(EDataType.Lists, aParentModel.UUID, _Lists.UUID); //刷新列表。
                treeStatus.Add(EDataType.Lists, aParentModel.UUID);
                return error;
            }
            catch (Exception er)
            {
                // Any exception, including a database error from ExecuteNonQuery, becomes an error
                // report carrying the exception message, so the caller gets a report instead of an
                // exception.
                LogContext.GetLogger().Print.Error(er);
                error.isError = true;
                error.ErrorData = CreateErrorModel(er.Message);
                return error;
            }
        }

        #endregion

        #region 任务:导入链接

        /// <summary>
        /// 任务:导入链接
        /// </summary>
        /// <param name="aParentModel"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ImportLinksData(long pCount, MGroup aParentModel, DBKey key, GridIndexFactory gridAgent,
            TreeEditStatusFactory TreeStatus)
        {
            // Same sequence as ImportListsData, using the Links context, report type, DAL and
            // business class.
            var _report2 = new LinksImportContext();
            _report2.Owner = this;
            _report2.aParentModel = aParentModel;
            _report2._GridAgent = gridAgent;
            _report2._TreeStatus = TreeStatus;
            _report2._ImportReport = new ImportReportModel
            {
                DataType = EDataType.Links,
                isError = false
            };
            try
            {
                // Link rows accept the list columns plus the URL, price and remark columns.
                _report2._ValidColumns = new List<string>
                {
                    "ID", "NAME", "LV", "INDEXOF", "KEYWORD", "DOMAIN", "URL",
                    "CPRICE", "MPRICE", "REMARK"
                };

                var dbHelper = new DBHelper(key);
                _report2._LinksInsertCommand = DalFactory.EditorDB.Links.GetInsertCommand(dbHelper.Conn);

                var strColumns = new List<string> { "CAMPAIGNID", "STATUS", "LOCALSTATUS" };
                // The QH360 Links column keys extend the fixed update columns and are deduplicated
                // the same way as for lists.
                strColumns.AddRange(ImportUpdateColumn.QH360Column.LinksColumn.Keys.ToList());
                strColumns = strColumns.Distinct().ToList();
                var cmdUpdate = DalFactory.EditorDB.Links.GetUpdateCommand(dbHelper.Conn, 0, strColumns.ToArray());

                var sqlWheres = new List<SqlWhere>();
                var sqlwhere = DalFactory.EditorDB.Links.GetWhereEqual(ESqlConnectionSign.AND, "GROUPID", pCount);
                sqlWheres.Add(sqlwhere);
                // Rows of the group go to LinksImportContext.OnRead, and true is returned once the
                // reader call completes.
                BLinks.GetDataReader(connection, sqlWheres, null, null, _report2.OnRead);
                return true;
            }
            catch (Exception er)
            {
                LogContext.GetLogger().Print.Error(er);
                return false;
            }
        }

        /// <summary>
        /// Link counterpart of SaveLists, with the same stamping, validation and write order; it
        /// registers the row in linkIdMap instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel SaveLinks(System.Data.Common.DbCommand cmd, MGroup aParentModel,
            GridIndexFactory GridAgent, TreeEditStatusFactory treeStatus, MLinks _Model)
        {
            var error = new ImportReportModel();
            error.DataType = EDataType.Links;
            error.isError = false;
            try
            {
                // Cancellation returns the non-error Links report without modifying or writing the
                // model.
                if (taskCommand.IsCancel) return error;
                BLinks.SetAddDefault(taskCommand.Key, _Model);
                _Model.PlanUUID = aParentModel.PlanUUID;
                _Model.PlanID = aParentModel.PlanID;
                _Model.GroupUUID = aParentModel.UUID;
                _Model.GroupID = aParentModel.ID;
                BLinks.UpdateRepeat(_Model);
                BLinks.UpdateBak(_Model);


                // BLinks.ToValid decides which link columns carry error codes, and those codes end
                // up in LocalStatus.
                var valid = BLinks.ToValid(taskCommand.Key, _Model);
                var local = new List<LocalStatusModel>();
                if (valid != null && valid.Count > 0)
                {
                    local = new List<LocalStatusModel>();
                    foreach (var or in valid)
                    {
                        var l = new LocalStatusModel();
                        l.ColumnName = or.ColumnName;
                        l.ErrorCode = or.ErrorCode;
                        local.Add(l);
                    }
                }

                if (local == null || local.Count == 0)
                    _Model.LocalStatus = "";
                else
                    _Model.LocalStatus = JsonHelper.SerializeObject(local);
                DalFactory.EditorDB.Links.SetParameter(cmd, _Model);
                _ = DalFactory.EditorDB.Links.ExecuteNonQuery(cmd);

                // Adds the group UUID to linkIdMap, keyed and valued alike.
                linkIdMap[_Model.GroupUUID] = _Model.GroupUUID;
                GridAgent.Add(EDataType.Links, aParentModel.UUID, _Model.UUID); //刷新列表。
                treeStatus.Add(EDataType.Links, aParentModel.UUID);
                return error;
            }
            catch (Exception er)
            {
                // Logged and converted into an error report, as in SaveLists.
                LogContext.GetLogger().Print.Error(er);
                error.isError = true;
                error.ErrorData = CreateErrorModel(er.Message);
                return error;
            }
        }

        #endregion

        #region 任务:导入Sublinks

        /// <summary>
        /// 任务:导入Sublinks
        /// </summary>
        /// <param name="aParentModel"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ImportPCShortSublinksData(long pCount, MGroup aParentModel, DBKey key, GridIndexFactory gridAgent,
            TreeEditStatusFactory TreeStatus)
        {
            // PC short sublinks use their own context, DAL and business class but the same column
            // list as links.
            var _report2 = new PCShortSublinksImportContext();
            _report2.Owner = this;
            _report2.aParentModel = aParentModel;
            _report2._GridAgent = gridAgent;
            _report2._TreeStatus = TreeStatus;
            _report2._ImportReport = new ImportReportModel
            {
                DataType = EDataType.PCShortSublinks,
                isError = false
            };
            try
            {
                _report2._ValidColumns = new List<string>
                {
                    "ID", "NAME", "LV", "INDEXOF", "KEYWORD", "DOMAIN", "URL",
                    "CPRICE", "MPRICE", "REMARK"
                };

                var dbHelper = new DBHelper(key);
                _report2._PCShortSublinksInsertCommand =
                    DalFactory.EditorDB.PCShortSublinks.GetInsertCommand(dbHelper.Conn);

                var strColumns = new List<string> { "CAMPAIGNID", "STATUS", "LOCALSTATUS" };
                // The update columns draw on the PCShortSublinksColumn keys of the QH360 map.
                strColumns.AddRange(ImportUpdateColumn.QH360Column.PCShortSublinksColumn.Keys.ToList());
                strColumns = strColumns.Distinct().ToList();
                var cmdUpdate =
                    DalFactory.EditorDB.PCShortSublinks.GetUpdateCommand(dbHelper.Conn, 0, strColumns.ToArray());

                var sqlWheres = new List<SqlWhere>();
                var sqlwhere = DalFactory.EditorDB.PCShortSublinks.GetWhereEqual(ESqlConnectionSign.AND, "GROUPID",
                    pCount);
                sqlWheres.Add(sqlwhere);
                // Rows whose GROUPID equals pCount are streamed to
                // PCShortSublinksImportContext.OnRead.
                BPCShortSublinks.GetDataReader(connection, sqlWheres, null, null, _report2.OnRead);
                return true;
            }
            catch (Exception er)
            {
                LogContext.GetLogger().Print.Error(er);
                return false;
            }
        }

        /// <summary>
        /// Stores one PC short sublink under the parent group in the same order as SaveLists, then
        /// registers it in pcShortSublinkIdMap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel SavePCShortSublinks(System.Data.Common.DbCommand cmd, MGroup aParentModel,
            GridIndexFactory GridAgent, TreeEditStatusFactory treeStatus, MPCShortSublinks _Model)
        {
            var error = new ImportReportModel();
            error.DataType = EDataType.PCShortSublinks;
            error.isError = false;
            try
            {
                // A cancelled task returns the non-error PCShortSublinks report before any model
                // change.
                if (taskCommand.IsCancel) return error;
                BPCShortSublinks.SetAddDefault(taskCommand.Key, _Model);
                _Model.PlanUUID = aParentModel.PlanUUID;
                _Model.PlanID = aParentModel.PlanID;
                _Model.GroupUUID = aParentModel.UUID;
                _Model.GroupID = aParentModel.ID;
                BPCShortSublinks.UpdateRepeat(_Model);
                BPCShortSublinks.UpdateBak(_Model);


                var valid = BPCShortSublinks.ToValid(taskCommand.Key, _Model);
                var local = new List<LocalStatusModel>();
                if (valid != null && valid.Count > 0)
                {
                    local = new List<LocalStatusModel>();
                    foreach (var or in valid)
                    {
                        var l = new LocalStatusModel();
                        l.ColumnName = or.ColumnName;
                        l.ErrorCode = or.ErrorCode;
                        local.Add(l);
                    }
                }

                if (local == null || local.Count == 0)
                    _Model.LocalStatus = "";
                else
                    _Model.LocalStatus = JsonHelper.SerializeObject(local);
                DalFactory.EditorDB.PCShortSublinks.SetParameter(cmd, _Model);
                _ = DalFactory.EditorDB.PCShortSublinks.ExecuteNonQuery(cmd);

                // Adds the group UUID to pcShortSublinkIdMap, keyed and valued alike.
                pcShortSublinkIdMap[_Model.GroupUUID] = _Model.GroupUUID;
                GridAgent.Add(EDataType.PCShortSublinks, aParentModel.UUID, _Model.UUID); //刷新列表。
                treeStatus.Add(EDataType.PCShortSublinks, aParentModel.UUID);
                return error;
            }
            catch (Exception er)
            {
                // Failures become an error report carrying the exception message.
                LogContext.GetLogger().Print.Error(er);
                error.isError = true;
                error.ErrorData = CreateErrorModel(er.Message);
                return error;
            }
        }

        #endregion

        #region 任务:导入Sublinks2

        /// <summary>
        /// 任务:导入Sublinks2
        /// </summary>
        /// <param name="aParentModel"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ImportMobileShortSublinksData(long pCount, MGroup aParentModel, DBKey key, GridIndexFactory gridAgent,
            TreeEditStatusFactory TreeStatus)
        {
            // Mobile short sublinks follow the same context setup, with the MobileShortSublinks
            // report type.
            var _report2 = new MobileShortSublinksImportContext();
            _report2.Owner = this;
            _report2.aParentModel = aParentModel;
            _report2._GridAgent = gridAgent;
            _report2._TreeStatus = TreeStatus;
            _report2._ImportReport = new ImportReportModel
            {
                DataType = EDataType.MobileShortSublinks,
                isError = false
            };
            try
            {
                // The accepted columns match the links and PC short sublinks lists.
                _report2._ValidColumns = new List<string>
                {
                    "ID", "NAME", "LV", "INDEXOF", "KEYWORD", "DOMAIN", "URL",
                    "CPRICE", "MPRICE", "REMARK"
                };

                var dbHelper = new DBHelper(key);
                _report2._MobileShortSublinksInsertCommand =
                    DalFactory.EditorDB.MobileShortSublinks.GetInsertCommand(dbHelper.Conn);

                var strColumns = new List<string> { "CAMPAIGNID", "STATUS", "LOCALSTATUS" };
                // The update columns draw on the MobileShortSublinksColumn keys, deduplicated
                // against the fixed three.
                strColumns.AddRange(ImportUpdateColumn.QH360Column.MobileShortSublinksColumn.Keys.ToList());
                strColumns = strColumns.Distinct().ToList();
                var cmdUpdate =
                    DalFactory.EditorDB.MobileShortSublinks.GetUpdateCommand(dbHelper.Conn, 0, strColumns.ToArray());

                var sqlWheres = new List<SqlWhere>();
                var sqlwhere = DalFactory.EditorDB.MobileShortSublinks.GetWhereEqual(ESqlConnectionSign.AND, "GROUPID",
                    pCount);
                sqlWheres.Add(sqlwhere);
                // Rows of the group go to MobileShortSublinksImportContext.OnRead; true follows
                // once the reader call returns.
                BMobileShortSublinks.GetDataReader(connection, sqlWheres, null, null, _report2.OnRead);
                return true;
            }
            catch (Exception er)
            {
                // A failure is logged and reported as false.
                LogContext.GetLogger().Print.Error(er);
                return false;
            }
        }

        #endregion
    }
}

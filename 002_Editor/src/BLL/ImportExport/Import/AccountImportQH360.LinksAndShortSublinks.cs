using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Editor.BLL.ImportExport.Import
{
    public partial class AccountImportQH360
    {
        // ImportLinks reads the source rows through another data layer (a per-row callback that returns bool, GetModel(row),
        // ValidParameter, the EditorConst.BAIDU_*/QH360_* column names), which no part holds; nothing calls it.
#if ACCOUNTIMPORTQH360_ROW_LOADERS
        /// <summary>
        /// 导入
        /// </summary>
        private bool ImportLinks(long userID, MGroup aParentModel, DBKey aKey, DBKey db, GridIndexFactory GridAgent, TreeEditStatusFactory _TreeEditStatus)
        {
            // The report type and error flag start as "links" and "no error" before any row is
            // read.
            var _ImportReport = new ImportReportModel();
            _ImportReport.DataType = EDataType.Links;
            _ImportReport.isError = false;

            try
            {
                List<string> _ValidColumns = new List<string>
                {
                    //-----------百度------------
                    EditorConst.BAIDU_PLAN_NAME,//计划名称
                    EditorConst.BAIDU_GROUP_NAME,//单元名称
                    EditorConst.BAIDU_SUBLINK_NAME,//子链名称
                    EditorConst.BAIDU_SUBLINK_URL,//子链URL  
                    //-----------360-----------
                    EditorConst.QH360_PLAN_NAME,//计划名称
                    EditorConst.QH360_GROUP_NAME,//单元名称
                    EditorConst.QH360_SUBLINK_NAME,//子链名称
                    EditorConst.QH360_SUBLINK_URL,//子链URL  
                    EditorConst.QH360_SUBLINK_W_URL,//PC端显示URL
                    EditorConst.QH360_SUBLINK_M_URL,//移动端显示URL
                };
                //==========Link=============
                var _SqlRunner = new DBHelper(db);
                // The insert command is prepared once on this connection and reused for every row
                // of the reader below.
                var _LinksInsertCommand = DalFactory.EditorDB.Links.GetInsertCommand(_SqlRunner.Conn);//预编译插入语句
                List<string> _LinksCols = new List<string> { EditorConst.QH360_PLAN_UUID, EditorConst.QH360_GROUP_UUID, EditorConst.QH360_INDEX };
                // The fixed plan UUID, group UUID and index columns come first, then the
                // configured link columns. Distinct drops any repeats while keeping the first
                // occurrence.
                _LinksCols.AddRange(ImportUpdateColumn.QH360Column.LinksColumn.Keys.ToList());
                _LinksCols = _LinksCols.Distinct().ToList();
                var _LinksUpdateCommand = DalFactory.EditorDB.Links.GetUpdateCommand(_SqlRunner.Conn, 0, _LinksCols.ToArray()); //预编译根据ID修改的语句
                var _Where = new List<Domain.SQL.Model.SqlWhere>();
                // Rows are filtered by the group-id column against the value passed in as userID.
                var _WhereLink = DalFactory.EditorDB.Links.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, EditorConst.QH360_GROUP_ID, userID);
                _Where.Add(_WhereLink);
                // The callback runs once per row read from the source store. Returning true from
                // it each time keeps the reader going, and an empty result set simply writes
                // nothing.
                BLinks.GetDataReader(aKey, _Where, null, null, row =>
                {
                    var _MLinks = BLinks.GetModel(row);
                    ValidParameter _ValidParameter = new ValidParameter(_MLinks, _ValidColumns);
                    // Each row gets its own report from SaveLinks. A failing row is caught and
                    // logged inside SaveLinks, so one bad row does not stop the rows after it.
                    _ImportReport = SaveLinks(_LinksInsertCommand, aParentModel, GridAgent, _TreeEditStatus, _MLinks);
                    return true;
                });
                return true;
            }
            catch (Exception ex)
            {
                // Any failure while preparing commands or reading is logged, and the whole import
                // of this type reports false.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
#endif

        /// <summary>
        /// 导入
        /// </summary>
        private ImportReportModel SaveLinks(System.Data.Common.DbCommand cmd, MGroup aParentModel, GridIndexFactory GridAgent, TreeEditStatusFactory _TreeEditStatus, MLinks aMLinks)
        {
            var _ImportReport = new ImportReportModel();
            _ImportReport.DataType = EDataType.Links;
            _ImportReport.isError = false;
            try
            {
                // Cancellation is checked per row, so a cancelled task skips the remaining rows
                // but still returns a report with isError false; rows already written stay in the
                // database.
                if (taskCommand.IsCancel) { return _ImportReport; }
                BLinks.SetAddDefault(taskCommand.Key, aMLinks);
                // The row is reattached to the target group and its plan, so the stored UUIDs and
                // IDs follow aParentModel and not the values read from the source.
                aMLinks.PlanUUID = aParentModel.PlanUUID;
                aMLinks.PlanID = aParentModel.PlanID;
                aMLinks.GroupUUID = aParentModel.UUID;
                aMLinks.GroupID = aParentModel.ID;
                // UpdateRepeat and UpdateBak run after the parent keys are set and before ToValid,
                // so both they and validation see the final group and plan.
                BLinks.UpdateRepeat(aMLinks);
                BLinks.UpdateBak(aMLinks);
                List<ValidResult> ValidResults = BLinks.ToValid(taskCommand.Key, aMLinks);
                List<LocalStatusModel> LocalStatus = null;
                if (ValidResults != null && ValidResults.Count > 0)
                {
                    LocalStatus = new List<LocalStatusModel>();
                    foreach (var item in ValidResults)
                    {
                        LocalStatusModel _LocalStatusModel = new LocalStatusModel();
                        _LocalStatusModel.ColumnName = item.ColumnName;
                        _LocalStatusModel.ErrorCode = item.ErrorCode;
                        LocalStatus.Add(_LocalStatusModel);
                    }
                }
                // An empty string, not JSON for an empty list, marks a row with no validation
                // errors. A null or empty result from ToValid both end up here.
                if (LocalStatus == null || LocalStatus.Count == 0)
                {
                    aMLinks.LocalStatus = "";
                }
                else
                {
                    // Only the column name and error code of each result are kept. For example,
                    // two failing columns give a JSON array of two objects.
                    aMLinks.LocalStatus = JsonHelper.SerializeObject(LocalStatus);
                }
                // Parameters are bound on the shared prepared insert command. Every row reuses the
                // same command, so each call must set all parameters again.
                DalFactory.EditorDB.Links.SetParameter(cmd, aMLinks);
                DalFactory.EditorDB.Links.ExecuteNonQuery(cmd);//添加或者修改
                // Keyed by group UUID, so a group with many links is recorded once; assigning
                // through the indexer overwrites instead of throwing on a duplicate key, as Add
                // would.
                linksDoneGroups[aMLinks.GroupUUID] = aMLinks.GroupUUID;
                ////执行后的来处理
                GridAgent.Add(EDataType.Links, aParentModel.UUID, aMLinks.UUID);
                _TreeEditStatus.Add(EDataType.Links, aParentModel.UUID);
                return _ImportReport;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                _ImportReport.isError = true;
                // The message goes through getString before it is stored in ErrorData; the
                // exception itself is only logged.
                _ImportReport.ErrorData = GetErrorData(ex.Message);
                return _ImportReport;
            }
        }
        // ImportPCShortSublinks reads the source rows through another data layer (a per-row callback that returns bool, GetModel(row),
        // ValidParameter, the EditorConst.BAIDU_*/QH360_* column names), which no part holds; nothing calls it.
#if ACCOUNTIMPORTQH360_ROW_LOADERS
        /// <summary>
        /// 导入
        /// </summary>
        private bool ImportPCShortSublinks(long userID, MGroup aParentModel, DBKey aKey, DBKey db, GridIndexFactory GridAgent, TreeEditStatusFactory _TreeEditStatus)
        {
            var _ImportReport = new ImportReportModel();
            _ImportReport.DataType = EDataType.PCShortSublinks;
            _ImportReport.isError = false;

            try
            {
                List<string> _ValidColumns = new List<string>
                {
                    //-----------百度------------
                    EditorConst.BAIDU_PLAN_NAME,//计划名称
                    EditorConst.BAIDU_GROUP_NAME,//单元名称
                    EditorConst.BAIDU_SUBLINK_NAME,//子链名称
                    EditorConst.BAIDU_SUBLINK_URL,//子链URL  
                    //-----------360-----------
                    EditorConst.QH360_PLAN_NAME,//计划名称
                    EditorConst.QH360_GROUP_NAME,//单元名称
                    EditorConst.QH360_SUBLINK_NAME,//子链名称
                    EditorConst.QH360_SUBLINK_URL,//子链URL  
                    EditorConst.QH360_SUBLINK_W_URL,//PC端显示URL
                    EditorConst.QH360_SUBLINK_M_URL,//移动端显示URL
                };
                var _SqlRunner = new DBHelper(db);
                var _PCShortSublinksInsertCommand = DalFactory.EditorDB.PCShortSublinks.GetInsertCommand(_SqlRunner.Conn);//预编译插入语句
                List<string> _PCShortSublinksCols = new List<string> { EditorConst.QH360_PLAN_UUID, EditorConst.QH360_GROUP_UUID, EditorConst.QH360_INDEX };
                // The fixed key columns plus the configured PC short sub-link columns, with
                // repeats removed.
                _PCShortSublinksCols.AddRange(ImportUpdateColumn.QH360Column.PCShortSublinksColumn.Keys.ToList());
                _PCShortSublinksCols = _PCShortSublinksCols.Distinct().ToList();
                var _PCShortSublinksUpdateCommand = DalFactory.EditorDB.PCShortSublinks.GetUpdateCommand(_SqlRunner.Conn, 0, _PCShortSublinksCols.ToArray()); //预编译根据ID修改的语句
                var _Where = new List<Domain.SQL.Model.SqlWhere>();
                var _WhereLink = DalFactory.EditorDB.PCShortSublinks.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, EditorConst.QH360_GROUP_ID, userID);
                _Where.Add(_WhereLink);
                BPCShortSublinks.GetDataReader(aKey, _Where, null, null, row =>
                {
                    var _MPCShortSublinks = BPCShortSublinks.GetModel(row);
                    ValidParameter _ValidParameter = new ValidParameter(_MPCShortSublinks, _ValidColumns);
                    // Each row is saved on its own; a failure in SavePCShortSublinks is caught
                    // there and does not stop the reader.
                    _ImportReport = SavePCShortSublinks(_PCShortSublinksInsertCommand, aParentModel, GridAgent, _TreeEditStatus, _MPCShortSublinks);
                    return true;
                });
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
#endif

        /// <summary>
        /// 导入
        /// </summary>
        private ImportReportModel SavePCShortSublinks(System.Data.Common.DbCommand cmd, MGroup aParentModel, GridIndexFactory GridAgent, TreeEditStatusFactory _TreeEditStatus, MPCShortSublinks aMPCShortSublinks)
        {
            var _ImportReport = new ImportReportModel();
            _ImportReport.DataType = EDataType.PCShortSublinks;
            _ImportReport.isError = false;
            try
            {
                // Same cancellation rule as for links: the remaining rows are skipped quietly, and
                // rows already written stay.
                if (taskCommand.IsCancel) { return _ImportReport; }
                BPCShortSublinks.SetAddDefault(taskCommand.Key, aMPCShortSublinks);
                // The row takes the target group's plan and group keys before UpdateRepeat,
                // UpdateBak and ToValid run.
                aMPCShortSublinks.PlanUUID = aParentModel.PlanUUID;
                aMPCShortSublinks.PlanID = aParentModel.PlanID;
                aMPCShortSublinks.GroupUUID = aParentModel.UUID;
                aMPCShortSublinks.GroupID = aParentModel.ID;
                BPCShortSublinks.UpdateRepeat(aMPCShortSublinks);
                BPCShortSublinks.UpdateBak(aMPCShortSublinks);
                List<ValidResult> ValidResults = BPCShortSublinks.ToValid(taskCommand.Key, aMPCShortSublinks);
                List<LocalStatusModel> LocalStatus = null;
                if (ValidResults != null && ValidResults.Count > 0)
                {
                    LocalStatus = new List<LocalStatusModel>();
                    foreach (var item in ValidResults)
                    {
                        LocalStatusModel _LocalStatusModel = new LocalStatusModel();
                        _LocalStatusModel.ColumnName = item.ColumnName;
                        _LocalStatusModel.ErrorCode = item.ErrorCode;
                        LocalStatus.Add(_LocalStatusModel);
                    }
                }
                // No errors are stored as an empty string. Otherwise the column and error-code
                // pairs are stored as JSON.
                if (LocalStatus == null || LocalStatus.Count == 0)
                {
                    aMPCShortSublinks.LocalStatus = "";
                }
                else
                {
                    aMPCShortSublinks.LocalStatus = JsonHelper.SerializeObject(LocalStatus);
                }
                // The shared prepared command is rebound for this row and then executed.
                DalFactory.EditorDB.PCShortSublinks.SetParameter(cmd, aMPCShortSublinks);
                DalFactory.EditorDB.PCShortSublinks.ExecuteNonQuery(cmd);//添加或者修改
                // The group is recorded once, however many PC short sub-links it receives.
                pcShortSublinksDoneGroups[aMPCShortSublinks.GroupUUID] = aMPCShortSublinks.GroupUUID;
                ////执行后的来处理
                GridAgent.Add(EDataType.PCShortSublinks, aParentModel.UUID, aMPCShortSublinks.UUID);
                _TreeEditStatus.Add(EDataType.PCShortSublinks, aParentModel.UUID);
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
        // ImportMobileShortSublinks reads the source rows through another data layer (a per-row callback that returns bool, GetModel(row),
        // ValidParameter, the EditorConst.BAIDU_*/QH360_* column names), which no part holds; nothing calls it.
#if ACCOUNTIMPORTQH360_ROW_LOADERS
        /// <summary>
        /// 导入
        /// </summary>
        private bool ImportMobileShortSublinks(long userID, MGroup aParentModel, DBKey aKey, DBKey db, GridIndexFactory GridAgent, TreeEditStatusFactory _TreeEditStatus)
        {
            var _ImportReport = new ImportReportModel();
            _ImportReport.DataType = EDataType.MobileShortSublinks;
            _ImportReport.isError = false;

            try
            {
                List<string> _ValidColumns = new List<string>
                {
                    //-----------百度------------
                    EditorConst.BAIDU_PLAN_NAME,//计划名称
                    EditorConst.BAIDU_GROUP_NAME,//单元名称
                    EditorConst.BAIDU_SUBLINK_NAME,//子链名称
                    EditorConst.BAIDU_SUBLINK_URL,//子链URL  
                    //-----------360-----------
                    EditorConst.QH360_PLAN_NAME,//计划名称
                    EditorConst.QH360_GROUP_NAME,//单元名称
                    EditorConst.QH360_SUBLINK_NAME,//子链名称
                    EditorConst.QH360_SUBLINK_URL,//子链URL  
                    EditorConst.QH360_SUBLINK_W_URL,//PC端显示URL
                    EditorConst.QH360_SUBLINK_M_URL,//移动端显示URL
                };
                var _SqlRunner = new DBHelper(db);
                var _MobileShortSublinksInsertCommand = DalFactory.EditorDB.MobileShortSublinks.GetInsertCommand(_SqlRunner.Conn);//预编译插入语句
                List<string> _MobileShortSublinksCols = new List<string> { EditorConst.QH360_PLAN_UUID, EditorConst.QH360_GROUP_UUID, EditorConst.QH360_INDEX };
                // The fixed key columns plus the configured mobile short sub-link columns, with
                // repeats removed.
                _MobileShortSublinksCols.AddRange(ImportUpdateColumn.QH360Column.MobileShortSublinksColumn.Keys.ToList());
                _MobileShortSublinksCols = _MobileShortSublinksCols.Distinct().ToList();
                var _MobileShortSublinksUpdateCommand = DalFactory.EditorDB.MobileShortSublinks.GetUpdateCommand(_SqlRunner.Conn, 0, _MobileShortSublinksCols.ToArray()); //预编译根据ID修改的语句
                var _Where = new List<Domain.SQL.Model.SqlWhere>();
                var _WhereLink = DalFactory.EditorDB.MobileShortSublinks.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, EditorConst.QH360_GROUP_ID, userID);
                _Where.Add(_WhereLink);
                BMobileShortSublinks.GetDataReader(aKey, _Where, null, null, row =>
                {
                    var _MMobileShortSublinks = BMobileShortSublinks.GetModel(row);
                    ValidParameter _ValidParameter = new ValidParameter(_MMobileShortSublinks, _ValidColumns);
                    // Per-row failures are caught inside SaveMobileShortSublinks and logged there.
                    _ImportReport = SaveMobileShortSublinks(_MobileShortSublinksInsertCommand, aParentModel, GridAgent, _TreeEditStatus, _MMobileShortSublinks);
                    return true;
                });
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
#endif

        /// <summary>
        /// 导入
        /// </summary>
        private ImportReportModel SaveMobileShortSublinks(System.Data.Common.DbCommand cmd, MGroup aParentModel, GridIndexFactory GridAgent, TreeEditStatusFactory _TreeEditStatus, MMobileShortSublinks aMMobileShortSublinks)
        {
            var _ImportReport = new ImportReportModel();
            _ImportReport.DataType = EDataType.MobileShortSublinks;
            _ImportReport.isError = false;
            try
            {
                // The cancellation check runs per row; rows already written stay.
                if (taskCommand.IsCancel) { return _ImportReport; }
                BMobileShortSublinks.SetAddDefault(taskCommand.Key, aMMobileShortSublinks);
                // The row is reparented to the target group before deduplication, backup and
                // validation.
                aMMobileShortSublinks.PlanUUID = aParentModel.PlanUUID;
                aMMobileShortSublinks.PlanID = aParentModel.PlanID;
                aMMobileShortSublinks.GroupUUID = aParentModel.UUID;
                aMMobileShortSublinks.GroupID = aParentModel.ID;
                BMobileShortSublinks.UpdateRepeat(aMMobileShortSublinks);
                BMobileShortSublinks.UpdateBak(aMMobileShortSublinks);
                List<ValidResult> ValidResults = BMobileShortSublinks.ToValid(taskCommand.Key, aMMobileShortSublinks);
                List<LocalStatusModel> LocalStatus = null;
                if (ValidResults != null && ValidResults.Count > 0)
                {
                    LocalStatus = new List<LocalStatusModel>();
                    foreach (var item in ValidResults)
                    {
                        LocalStatusModel _LocalStatusModel = new LocalStatusModel();
                        _LocalStatusModel.ColumnName = item.ColumnName;
                        _LocalStatusModel.ErrorCode = item.ErrorCode;
                        LocalStatus.Add(_LocalStatusModel);
                    }
                }
                // The same empty-string-or-JSON rule as for the other types.
                if (LocalStatus == null || LocalStatus.Count == 0)
                {
                    aMMobileShortSublinks.LocalStatus = "";
                }
                else
                {
                    aMMobileShortSublinks.LocalStatus = JsonHelper.SerializeObject(LocalStatus);
                }
                DalFactory.EditorDB.MobileShortSublinks.SetParameter(cmd, aMMobileShortSublinks);
                DalFactory.EditorDB.MobileShortSublinks.ExecuteNonQuery(cmd);//添加或者修改
                // The group is recorded once per import, whatever its row count.
                mobileShortSublinksDoneGroups[aMMobileShortSublinks.GroupUUID] = aMMobileShortSublinks.GroupUUID;
                ////执行后的来处理
                GridAgent.Add(EDataType.MobileShortSublinks, aParentModel.UUID, aMMobileShortSublinks.UUID);
                _TreeEditStatus.Add(EDataType.MobileShortSublinks, aParentModel.UUID);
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
        // ImportShortGuides reads the source rows through another data layer (a per-row callback that returns bool, GetModel(row),
        // ValidParameter, the EditorConst.BAIDU_*/QH360_* column names), which no part holds; nothing calls it.
#if ACCOUNTIMPORTQH360_ROW_LOADERS
        /// <summary>
        /// 导入
        /// </summary>
        private bool ImportShortGuides(long userID, MGroup aParentModel, DBKey aKey, DBKey db, GridIndexFactory GridAgent, TreeEditStatusFactory _TreeEditStatus)
        {
            var _ImportReport = new ImportReportModel();
            _ImportReport.DataType = EDataType.ShortGuides;
            _ImportReport.isError = false;

            try
            {
                // Short guides also list the PC and mobile link-name columns, in addition to the
                // sub-link columns used by the other three types.
                List<string> _ValidColumns = new List<string>
                {
                    //-----------百度------------
                    EditorConst.BAIDU_PLAN_NAME,//计划名称
                    EditorConst.BAIDU_GROUP_NAME,//单元名称
                    EditorConst.BAIDU_SUBLINK_NAME,//子链名称
                    EditorConst.BAIDU_SUBLINK_URL,//子链URL  
                    //-----------360-----------
                    EditorConst.QH360_PLAN_NAME,//计划名称
                    EditorConst.QH360_GROUP_NAME,//单元名称
                    EditorConst.QH360_SUBLINK_NAME,//子链名称
                    EditorConst.QH360_SUBLINK_URL,//子链URL  
                    EditorConst.QH360_SUBLINK_W_URL,//PC端显示URL
                    EditorConst.QH360_SUBLINK_M_URL,//移动端显示URL
                    EditorConst.QH360_W_LINKS_NAME,//PC端链接
                    EditorConst.QH360_M_LINKS_NAME,//移动端链接
                };
                var _SqlRunner = new DBHelper(db);
                var _ShortGuidesInsertCommand = DalFactory.EditorDB.ShortGuides.GetInsertCommand(_SqlRunner.Conn);//预编译插入语句
                List<string> _ShortGuidesCols = new List<string> { EditorConst.QH360_PLAN_UUID, EditorConst.QH360_GROUP_UUID, EditorConst.QH360_INDEX };
                // The fixed key columns plus the configured short guide columns, with repeats
                // removed.
                _ShortGuidesCols.AddRange(ImportUpdateColumn.QH360Column.ShortGuidesColumn.Keys.ToList());
                _ShortGuidesCols = _ShortGuidesCols.Distinct().ToList();
                var _ShortGuidesUpdateCommand = DalFactory.EditorDB.ShortGuides.GetUpdateCommand(_SqlRunner.Conn, 0, _ShortGuidesCols.ToArray()); //预编译根据ID修改的语句
                var _Where = new List<Domain.SQL.Model.SqlWhere>();
                var _WhereLink = DalFactory.EditorDB.ShortGuides.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, EditorConst.QH360_GROUP_ID, userID);
                _Where.Add(_WhereLink);
                BShortGuides.GetDataReader(aKey, _Where, null, null, row =>
                {
                    var _MShortGuides = BShortGuides.GetModel(row);
                    ValidParameter _ValidParameter = new ValidParameter(_MShortGuides, _ValidColumns);
                    // Rows are saved one at a time through SaveShortGuides with the shared
                    // prepared insert command.
                    _ImportReport = SaveShortGuides(_ShortGuidesInsertCommand, aParentModel, GridAgent, _TreeEditStatus, _MShortGuides);
                    return true;
                });
                return true;
            }
            catch (Exception ex)
            {
                // A setup or read failure is logged and the short guide import reports false.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
#endif
    }
}

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using App.Logging;
using CsvHelper;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.ImportExport.Import
{
    /// <summary>
    /// 360 CSV导入：文件的每一行按有数据的列归为计划、单元或关键词/创意/电话行，逐行写入账户数据库（一个事务）
    /// </summary>
    public partial class CsvImportQH360
    {
        TaskCommand taskCommand;

        ImportSelectResult selectResult;

        string fileName;

        CsvImportQH360Helper helper;

        Dictionary<EDataType, DbCommand> insertCommands = new Dictionary<EDataType, DbCommand>();
        Dictionary<EDataType, DbCommand> updateCommands = new Dictionary<EDataType, DbCommand>();
        Dictionary<EDataType, DbCommand> defaultTagCommands = new Dictionary<EDataType, DbCommand>();

        Dictionary<long, long> idMap = new Dictionary<long, long>();
        List<long> planUuids = new List<long>();
        List<long> groupUuids = new List<long>();
        List<long> UpdatedKeywordUuids = new List<long>();
        List<long> updatedIdeaUuids = new List<long>();
        List<long> updatedPhoneUuids = new List<long>();
        ConcurrentDictionary<long, long> GroupPlanUuids = new ConcurrentDictionary<long, long>();
        ConcurrentDictionary<long, long> KeywordGroupUuids = new ConcurrentDictionary<long, long>();
        ConcurrentDictionary<long, long> groupUuidIndex = new ConcurrentDictionary<long, long>();
        ConcurrentDictionary<long, long> phoneGroupUuids = new ConcurrentDictionary<long, long>();

        /// <summary>
        /// 本次导入写入了组件的单元（键、值都是单元UUID）
        /// </summary>
        ConcurrentDictionary<long, long> groupUuidMap = new ConcurrentDictionary<long, long>();

        /// <summary>
        /// 本次导入覆盖的组件UUID（附加链接、卡片、列表、双链、移动短链）
        /// </summary>
        List<long> updatedSublinkUuids = new List<long>();
        List<long> updatedWindowUuids = new List<long>();
        List<long> updatedLinkUuids = new List<long>();
        List<long> updatedListUuids = new List<long>();
        List<long> updatedPCShortSublinkUuids = new List<long>();
        List<long> updatedMobileShortSublinkUuids = new List<long>();

        List<MTabs> existingTabs;

        List<string> KeywordTrackParams = new List<string>();
        List<string> IdeaTrackParams = new List<string>();
        string TrackParamName;
        string TrackParamValue;

        /// <summary>
        /// 本次导入中写入或查到的计划、单元（按名称）
        /// </summary>
        Dictionary<string, MPlan> planByName = new Dictionary<string, MPlan>();
        Dictionary<string, MGroup> groupByName = new Dictionary<string, MGroup>();

        public CsvImportQH360(TaskCommand aComm, ImportSelectResult aSelect, string aFileName)
        {
            taskCommand = aComm;
            selectResult = aSelect ?? new ImportSelectResult();
            fileName = aFileName;
            helper = new CsvImportQH360Helper();
        }

        /// <summary>
        /// 导入
        /// </summary>
        public ImportResult Import()
        {
            ImportResult result = new ImportResult() { Result = true };
            DBKey aKey = taskCommand.Key;
            DBHelper bllHelper = new DBHelper(aKey);
            bllHelper.BeginTransaction();
            GridIndexFactory gridFactory = new GridIndexFactory(aKey);
            TreeNodeFactory nodeFactory = new TreeNodeFactory(aKey);
            TreeEditStatusFactory editFactory = new TreeEditStatusFactory(aKey);
            try
            {
                using (StreamReader reader = new StreamReader(fileName, Pro.Common.MyTools.GetFileType(fileName)))
                using (CsvReader csv = new CsvReader(reader, CSVConfig.GetConfig()))
                {
                    csv.Read();
                    csv.ReadHeader();
                    string[] titles = csv.HeaderRecord ?? new string[0];
                    int line = 1;
                    while (csv.Read())
                    {
                        line++;
                        if (taskCommand.IsCancel)
                        {
                            result.Result = false;
                            bllHelper.Rollback();
                            return result;
                        }
                        foreach (ImportReportModel report in ImportLine(bllHelper.Conn, gridFactory, nodeFactory, editFactory, ReadLine(csv, titles, line)))
                        {
                            if (report.isError)
                            {
                                result.ErrorList.Add(report.ErrorData);
                            }
                        }
                        taskCommand.ReportValue(line, line);
                    }
                }
                NegativeWordFactory.SaveNewWord(aKey, bllHelper.Conn);

                bllHelper.Commit();
                gridFactory.Commit();
                nodeFactory.Commit();
                editFactory.Commit();
                return result;
            }
            catch (Exception ex)
            {
                result.Result = false;
                result.Message = ex.Message;
                bllHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return result;
            }
            finally
            {
                foreach (DbCommand comm in insertCommands.Values.Concat(updateCommands.Values).Concat(defaultTagCommands.Values))
                {
                    comm.Dispose();
                }
                bllHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 一行的数据包：每种数据类型一个，只含有值的列（列标题见 ImportColumnSource.QH360Column）
        /// </summary>
        private Dictionary<EDataType, ImportPackageModel> ReadLine(CsvReader aCsv, string[] aTitles, int aLine)
        {
            Dictionary<EDataType, ImportPackageModel> packages = new Dictionary<EDataType, ImportPackageModel>();
            string planName = null;
            string groupName = null;
            for (int i = 0; i < aTitles.Length; i++)
            {
                ImportColumnItem column;
                if (!ImportColumnSource.QH360Column.TryGetValue(aTitles[i].Trim(), out column))
                {
                    continue;
                }
                string data = aCsv.GetField(i);
                if (string.IsNullOrWhiteSpace(data))
                {
                    continue;
                }
                if (column.DataType == EDataType.Plan && column.Column == CPlan.Name)
                {
                    planName = data.Trim();
                }
                if (column.DataType == EDataType.Group && column.Column == CGroup.Name)
                {
                    groupName = data.Trim();
                }
                ImportPackageModel package;
                if (!packages.TryGetValue(column.DataType, out package))
                {
                    package = new ImportPackageModel() { Line = aLine };
                    packages[column.DataType] = package;
                }
                package.Package.Add(new ImportDataModel() { Column = column.Column, Title = column.Title, Data = data });
            }
            foreach (ImportPackageModel package in packages.Values)
            {
                package.ParentPlanName = planName;
                package.ParentGroupName = groupName;
            }
            return packages;
        }

        /// <summary>
        /// 导入一行：有关键词、创意、电话或附加链接的列时导入这些，否则有单元名称时导入单元，否则导入计划
        /// </summary>
        private List<ImportReportModel> ImportLine(DbConnection conn, GridIndexFactory indexFactory, TreeNodeFactory treeFactory, TreeEditStatusFactory edsi, Dictionary<EDataType, ImportPackageModel> packages)
        {
            List<ImportReportModel> reports = new List<ImportReportModel>();
            ImportPackageModel package;
            bool child = false;
            if (packages.TryGetValue(EDataType.Keyword, out package))
            {
                child = true;
                reports.Add(ImportKeyword(conn, indexFactory, edsi, package));
            }
            if (packages.TryGetValue(EDataType.Idea, out package))
            {
                child = true;
                reports.Add(ImportIdea(conn, indexFactory, edsi, package));
            }
            if (packages.TryGetValue(EDataType.Phone, out package))
            {
                child = true;
                reports.Add(ImportPhone(conn, indexFactory, edsi, package));
            }
            if (packages.TryGetValue(EDataType.Sublink, out package))
            {
                child = true;
                reports.Add(ImportSublinks(conn, indexFactory, edsi, package));
            }
            if (child)
            {
                return reports;
            }
            if (packages.TryGetValue(EDataType.Group, out package))
            {
                reports.Add(ImportGroup(conn, indexFactory, treeFactory, edsi, package));
            }
            else if (packages.TryGetValue(EDataType.Plan, out package))
            {
                reports.Add(ImportPlan(conn, indexFactory, treeFactory, edsi, package));
            }
            return reports;
        }

        /// <summary>
        /// 导入计划行：按名称找到的计划更新，没有的新增（按导入方式）
        /// </summary>
        private ImportReportModel ImportPlan(DbConnection conn, GridIndexFactory indexFactory, TreeNodeFactory treeFactory, TreeEditStatusFactory edsi, ImportPackageModel data)
        {
            ImportReportModel result = new ImportReportModel { DataType = EDataType.Plan, isError = false };
            try
            {
                MPlan model = new MPlan();
                foreach (ImportDataModel item in data.Package)
                {
                    switch (item.Column)
                    {
                        case CPlan.Name:
                            model.Name = item.Data.Trim();
                            break;
                        case CPlan.Pause:
                            if (helper.TryParsePause(item.Data, out EPause pause))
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
                        case CPlan.Budget:
                            if (helper.TryParsePrice(item.Data, out double budget))
                            {
                                model.Budget = budget;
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
                MPlan old_model = GetPlanName(model.Name);
                if (old_model == null)
                {
                    if (selectResult.Setting.ImportOpt == ImportOperat.Add || selectResult.Setting.ImportOpt == ImportOperat.All)
                    {
                        return InsertPlan(data, conn, indexFactory, treeFactory, edsi, model, old_model);
                    }
                }
                else if (selectResult.Setting.ImportOpt == ImportOperat.Update || selectResult.Setting.ImportOpt == ImportOperat.All)
                {
                    return UpdatePlan(data, conn, edsi, model, old_model);
                }
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                result.isError = true;
                result.ErrorData = getErrorData(data.Line, null, null, ex.Message);
                return result;
            }
        }

        /// <summary>
        /// 按名称取计划（本次导入写入的，或库中的）
        /// </summary>
        private MPlan GetPlanName(string aPlanName)
        {
            if (string.IsNullOrEmpty(aPlanName))
            {
                return null;
            }
            MPlan plan;
            if (planByName.TryGetValue(aPlanName, out plan))
            {
                return plan;
            }
            DBHelper aHelper = new DBHelper(taskCommand.Key);
            List<SqlWhere> wheres = new List<SqlWhere>() { DalFactory.EditorDB.Plan.GetWhereEqual(ESqlConnectionSign.And, CPlan.Name, aPlanName) };
            List<MPlan> plans = BPlan.GetList(aHelper.Conn, wheres, null, null,
                Column(JW_Plan.TableName, CPlan.UUID, CPlan.ID, CPlan.Name, CPlan.Tag, CPlan.LocalStatus, CPlan.Pause));
            plan = plans != null && plans.Count > 0 ? plans[0] : null;
            if (plan != null)
            {
                planByName[aPlanName] = plan;
            }
            return plan;
        }

        /// <summary>
        /// 按计划、单元名称取单元（本次导入写入的，或库中的）
        /// </summary>
        private MGroup GetGroup(string aPlanName, string aGroupName)
        {
            if (string.IsNullOrEmpty(aGroupName))
            {
                return null;
            }
            MGroup group;
            if (groupByName.TryGetValue(aPlanName + "\n" + aGroupName, out group))
            {
                return group;
            }
            MPlan plan = GetPlanName(aPlanName);
            if (plan == null)
            {
                return null;
            }
            DBHelper aHelper = new DBHelper(taskCommand.Key);
            List<SqlWhere> wheres = new List<SqlWhere>()
            {
                DalFactory.EditorDB.Group.GetWhereEqual(ESqlConnectionSign.And, CGroup.PlanUUID, plan.UUID),
                DalFactory.EditorDB.Group.GetWhereEqual(ESqlConnectionSign.And, CGroup.Name, aGroupName)
            };
            List<MGroup> groups = BGroup.GetList(aHelper.Conn, wheres, null, null,
                Column(JW_Group.TableName, CGroup.UUID, CGroup.ID, CGroup.PlanUUID, CGroup.PlanID, CGroup.Name, CGroup.Tag, CGroup.LocalStatus, CGroup.Pause));
            group = groups != null && groups.Count > 0 ? groups[0] : null;
            if (group != null)
            {
                groupByName[aPlanName + "\n" + aGroupName] = group;
            }
            return group;
        }

        private static SqlColumn[] Column(string aTable, params string[] aColumns)
        {
            return aColumns.Select(c => new SqlColumn() { ColumnName = c, TableName = aTable }).ToArray();
        }

        /// <summary>
        /// 记录本次导入写入的计划（按名称）
        /// </summary>
        private void RecordLocalStatus(string aPlanName, MPlan aPlan)
        {
            planByName[aPlanName] = aPlan;
        }

        /// <summary>
        /// 记录本次导入写入的单元（按计划、单元名称）
        /// </summary>
        private void RecordLocalStatus(string aPlanName, string aGroupName, MGroup aGroup)
        {
            groupByName[aPlanName + "\n" + aGroupName] = aGroup;
        }

        /// <summary>
        /// 出错行的信息：行号、列标题、值、原因
        /// </summary>
        private ImportErrorModel getErrorData(int aLine, string aTitle, string aData, string aMessage)
        {
            if (aTitle == null)
            {
                return new ImportErrorModel() { Desc = string.Format("第{0}行：{1}", aLine, aMessage) };
            }
            return new ImportErrorModel() { Desc = string.Format("第{0}行，{1}“{2}”：{3}", aLine, aTitle, aData, aMessage) };
        }

        /// <summary>
        /// 链接地址：去掉首尾空白，没有协议头的加上 http://
        /// </summary>
        private void FormatUrl(ref string aUrl)
        {
            if (string.IsNullOrWhiteSpace(aUrl))
            {
                return;
            }
            aUrl = aUrl.Trim();
            if (!aUrl.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !aUrl.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                aUrl = "http://" + aUrl;
            }
        }

        /// <summary>
        /// 新增短链指南（ImportShortGuides 没有重复时调用；no piece holds it: written as the other components' inserts）
        /// </summary>
        private ImportReportModel UpdateOperat(ImportPackageModel aPackage, DbConnection aConn, GridIndexFactory aGridIndexFactory, TreeEditStatusFactory aTreeEditStatusFactory, MShortGuides aModel, MGroup aGroup)
        {
            ImportReportModel report = new ImportReportModel() { DataType = EDataType.ShortGuides, isError = false };
            try
            {
                BShortGuides.SetAddDefault(taskCommand.Key, aModel);
                aModel.PlanUUID = aGroup.PlanUUID;
                aModel.PlanID = aGroup.PlanID;
                aModel.GroupUUID = aGroup.UUID;
                aModel.GroupID = aGroup.ID;
                BShortGuides.UpdateRepeat(aModel);
                BShortGuides.UpdateBak(aModel);
                aModel.LocalStatus = ToLocalStatus(BShortGuides.ToValid(taskCommand.Key, aModel), null, null);
                DbCommand command;
                if (!insertCommands.TryGetValue(EDataType.ShortGuides, out command))
                {
                    command = DalFactory.EditorDB.ShortGuides.GetInsertCommand(aConn);
                    insertCommands[EDataType.ShortGuides] = command;
                }
                DalFactory.EditorDB.ShortGuides.SetParameter(command, aModel);
                DalFactory.EditorDB.ShortGuides.ExecuteNonQuery(command);
                groupUuidMap[aModel.GroupUUID] = aModel.GroupUUID;
                aGridIndexFactory.Add(EDataType.ShortGuides, aGroup.UUID, aModel.UUID);
                aTreeEditStatusFactory.Add(EDataType.ShortGuides, aGroup.UUID);
                return report;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                report.isError = true;
                report.ErrorData = getErrorData(aPackage.Line, null, null, ex.Message);
                return report;
            }
        }

        /// <summary>
        /// 覆盖已有的短链指南（ImportShortGuides 有重复且选了覆盖时调用；no piece holds it: written as the other components' updates）
        /// </summary>
        private ImportReportModel DiscardOperat(ImportPackageModel aPackage, DbConnection aConn, TreeEditStatusFactory aTreeEditStatusFactory, MShortGuides aModel, MShortGuides aOld, MGroup aGroup)
        {
            ImportReportModel report = new ImportReportModel() { DataType = EDataType.ShortGuides, isError = false };
            try
            {
                List<string> columns = new List<string>() { CShortGuides.Tag, CShortGuides.LocalStatus };
                foreach (ImportDataModel item in aPackage.Package)
                {
                    if (ImportUpdateColumn.QH360Column.ShortGuidesColumn.ContainsKey(item.Column))
                    {
                        columns.Add(item.Column);
                    }
                }
                DbCommand command;
                if (updateCommands.TryGetValue(EDataType.ShortGuides, out command))
                {
                    // The command kept from an earlier row holds that row's columns and values,
                    // so it is released; the one kept last is disposed when the import ends.
                    command.Dispose();
                }
                command = DalFactory.EditorDB.ShortGuides.GetUpdateCommand(aConn, 0, columns.ToArray());
                updateCommands[EDataType.ShortGuides] = command;
                DbCommand tagCommand;
                if (!defaultTagCommands.TryGetValue(EDataType.ShortGuides, out tagCommand))
                {
                    tagCommand = DalFactory.EditorDB.ShortGuides.GetDefaultTagCommand(aConn, 0);
                    defaultTagCommands[EDataType.ShortGuides] = tagCommand;
                }
                aModel.UUID = aOld.UUID;
                aModel.Tag = aOld.Tag;
                aModel.LocalStatus = ToLocalStatus(BShortGuides.ToValid(taskCommand.Key, aModel), aOld.LocalStatus, columns);
                if (aModel.Tag == ETagType.Default)
                {
                    aModel.Tag = ETagType.Update;
                }
                DalFactory.EditorDB.ShortGuides.SetParameter(command, CShortGuides.UUID, aModel.UUID);
                DalFactory.EditorDB.ShortGuides.SetParameter(command, aModel, columns.ToArray());
                DalFactory.EditorDB.ShortGuides.ExecuteNonQuery(command);
                if (EditorConfig.IgnoreTagCheck == 0)
                {
                    DalFactory.EditorDB.ShortGuides.SetParameter(tagCommand, CShortGuides.UUID, aModel.UUID);
                    DalFactory.EditorDB.ShortGuides.ExecuteNonQuery(tagCommand);
                }
                aTreeEditStatusFactory.Add(EDataType.ShortGuides, aGroup.UUID);
                return report;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                report.isError = true;
                report.ErrorData = getErrorData(aPackage.Line, null, null, ex.Message);
                return report;
            }
        }

        /// <summary>
        /// 本地状态：校验结果，并入旧状态中未重写的列（as the other components' inserts and updates merge them）
        /// </summary>
        private static string ToLocalStatus(List<ValidResult> aValid, string aOld, List<string> aColumns)
        {
            List<LocalStatusModel> list = aOld == null ? new List<LocalStatusModel>() : (JsonHelper.Deserialize<List<LocalStatusModel>>(aOld) ?? new List<LocalStatusModel>());
            if (aColumns != null)
            {
                list.RemoveAll(item => aColumns.Contains(item.ColumnName));
            }
            if (aValid != null)
            {
                list.AddRange(aValid.Select(v => new LocalStatusModel() { ColumnName = v.ColumnName, ErrorCode = v.ErrorCode }));
            }
            return list.Count == 0 ? "" : JsonHelper.SerializeObject(list);
        }

        /// <summary>
        /// 覆盖时要写的列；本地状态中这些列的旧记录被去掉
        /// </summary>
        private sealed class ColumnUpdatePredicate
        {
            public List<string> _UpdateColumns;

            public bool ContainsColumn(LocalStatusModel aItem)
            {
                return _UpdateColumns.Contains(aItem.ColumnName);
            }

            public bool HasUpdateColumn(LocalStatusModel aItem)
            {
                return _UpdateColumns.Contains(aItem.ColumnName);
            }
        }
    }
}

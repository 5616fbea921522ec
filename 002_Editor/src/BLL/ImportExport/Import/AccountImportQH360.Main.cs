using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Import;
using Editor.Domain.Error;
using Editor.Domain.EditorDB;

namespace Editor.BLL.ImportExport.Import
{
    /// <summary>
    /// 帐户导入（360）：另一个账户数据库的计划、单元及其下的数据导入当前账户（the state the pieces share,
    /// declared once as they use it; no piece holds it）
    /// </summary>
    public partial class AccountImportQH360
    {
        TaskCommand taskCommand;

        ImportSelectResult SelectResult;

        int currentProgress;
        int totalProgress;

        /// <summary>
        /// 追踪参数（名、值）及其所在的列
        /// </summary>
        string trackParaKeys;
        string trackParaValues;
        List<string> keywordValidColumns = new List<string>();
        List<string> ideaValidColumns = new List<string>();

        List<long> ImportedPlanUuids = new List<long>();
        List<long> ImportedGroupUuids = new List<long>();
        List<long> insertedKeywordIds = new List<long>();
        List<long> insertedIdeaIds = new List<long>();

        /// <summary>
        /// 写入了数据的计划、单元（键、值都是UUID）
        /// </summary>
        ConcurrentDictionary<long, long> UpdatedPlanIds = new ConcurrentDictionary<long, long>();
        ConcurrentDictionary<long, long> UpdatedGroupIds = new ConcurrentDictionary<long, long>();
        ConcurrentDictionary<long, long> updatedIdeaGroups = new ConcurrentDictionary<long, long>();
        ConcurrentDictionary<long, long> updatedSublinkGroups = new ConcurrentDictionary<long, long>();
        ConcurrentDictionary<long, long> phoneGroupKeys = new ConcurrentDictionary<long, long>();
        ConcurrentDictionary<long, long> windowsGroupKeys = new ConcurrentDictionary<long, long>();
        ConcurrentDictionary<long, long> guidesGroupKeys = new ConcurrentDictionary<long, long>();
        ConcurrentDictionary<long, long> listsGroupKeys = new ConcurrentDictionary<long, long>();
        ConcurrentDictionary<long, long> linksDoneGroups = new ConcurrentDictionary<long, long>();
        ConcurrentDictionary<long, long> pcShortSublinksDoneGroups = new ConcurrentDictionary<long, long>();
        ConcurrentDictionary<long, long> mobileShortSublinksDoneGroups = new ConcurrentDictionary<long, long>();
        ConcurrentDictionary<long, long> shortGuidesDoneGroups = new ConcurrentDictionary<long, long>();

        /// <summary>
        /// 出错信息
        /// </summary>
        private ImportErrorModel GetErrorData(string aMessage)
        {
            return new ImportErrorModel() { Desc = aMessage };
        }

        /// <summary>
        /// 添加一条短链指南（.ImportStates calls it per row read; no piece holds it: written as SaveLinks of .LinksAndShortSublinks）
        /// </summary>
        private ImportReportModel SaveShortGuides(DbCommand aCommand, MGroup aParentModel, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeEditStatus, MShortGuides aModel)
        {
            ImportReportModel report = new ImportReportModel() { DataType = EDataType.ShortGuides, isError = false };
            try
            {
                if (taskCommand.IsCancel)
                {
                    return report;
                }
                BShortGuides.SetAddDefault(taskCommand.Key, aModel);
                aModel.PlanUUID = aParentModel.PlanUUID;
                aModel.PlanID = aParentModel.PlanID;
                aModel.GroupUUID = aParentModel.UUID;
                aModel.GroupID = aParentModel.ID;
                BShortGuides.UpdateRepeat(aModel);
                BShortGuides.UpdateBak(aModel);
                List<ValidResult> valid = BShortGuides.ToValid(taskCommand.Key, aModel);
                aModel.LocalStatus = valid == null || valid.Count == 0 ? "" : JsonHelper.SerializeObject(valid.Select(v => new LocalStatusModel() { ColumnName = v.ColumnName, ErrorCode = v.ErrorCode }).ToList());
                DalFactory.EditorDB.ShortGuides.SetParameter(aCommand, aModel);
                DalFactory.EditorDB.ShortGuides.ExecuteNonQuery(aCommand);
                shortGuidesDoneGroups[aModel.GroupUUID] = aModel.GroupUUID;
                aGridAgent.Add(EDataType.ShortGuides, aParentModel.UUID, aModel.UUID);
                aTreeEditStatus.Add(EDataType.ShortGuides, aParentModel.UUID);
                return report;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                report.isError = true;
                report.ErrorData = GetErrorData(ex.Message);
                return report;
            }
        }

        /// <summary>
        /// 关键词导入（读取源账户一个单元的关键词时的状态）
        /// </summary>
        private sealed partial class KeywordProcessState
        {
            public AccountImportQH360 Importer;
            public DBKey _ImportKey;
            public DBHelper _DBHelper;
            public MGroup aParentModel;
            public ImportReportModel _ImportReport;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public DbCommand _KeywordInsertCommand;
            public DbCommand _KeywordUpdateCommand;
            public DbCommand _KeywordTagCommand;
            public List<string> _UpdateColumns;
            public string[] _Columns;
        }
    }
}

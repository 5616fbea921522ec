using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Editor.Domain.Config;
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.StringCache;
using Editor.Domain.Common.Upload;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 上传前检查：the state its pieces share, declared once as they use it, and the entry (no piece held
    /// them). The entry checks the selected rows of one account (the command's key) and gives the rows to
    /// upload, by upload data type and tag; rows with an error are reported through the command
    /// (UploadCheckProgressItem with isError and ErrorData) and left out of the result.
    /// </summary>
    public partial class UploadCheckData
    {
        TaskCommand taskCommand;

        /// <summary>
        /// 上传选择（数据类型及其UUID）
        /// </summary>
        UploadSelectInfo SelectResult;

        /// <summary>
        /// 检查的结果：要上传的行
        /// </summary>
        UploadCheckResult checkResult = new UploadCheckResult();

        StringReference stringReference = new StringReference();

        /// <summary>
        /// 新增检查未通过的计划/单元/行：UUID -> 说明（其下的行不检查、不上传）
        /// </summary>
        ConcurrentDictionary<long, string> tagErrorMessages = new ConcurrentDictionary<long, string>();

        /// <summary>
        /// 进度：已处理的条数与总数（总数：所选的行数，加上计划、单元检查的步数：计划 1 + 8，单元 8；账户 1 + 1 + 8）
        /// </summary>
        int processedCount;
        int completedCount;
        int checkedCount;
        int webDataCount;
        int progressCount;
        int totalCount;

        public UploadCheckData(TaskCommand aComm, UploadSelectInfo aSelectInfo)
        {
            taskCommand = aComm;
            SelectResult = aSelectInfo;
        }

        /// <summary>
        /// 检查一个账户（aComm.Key）的上传选择，返回要上传的行
        /// </summary>
        public static UploadCheckResult Check(TaskCommand aComm, UploadSelectInfo aSelectInfo)
        {
            UploadCheckData check = new UploadCheckData(aComm, aSelectInfo);
            check.Run();
            return check.checkResult;
        }

        private void Run()
        {
            try
            {
                List<long> uuids = SelectResult.UUID;
                switch (SelectResult.DataType)
                {
                    case EDataType.Account:
                        {
                            List<long> planUuids = GetUuids(BPlan.GetList(new DBHelper(taskCommand.Key).Conn, null, null, null), p => p.UUID);
                            totalCount = 10;
                            CheckAccount(taskCommand.Key);
                            CheckPlansAndChildren(planUuids);
                        }
                        break;
                    case EDataType.Plan:
                        {
                            List<long> planUuids = uuids ?? GetUuids(BPlan.GetList(new DBHelper(taskCommand.Key).Conn, null, null, null), p => p.UUID);
                            totalCount = planUuids.Count + 9;
                            CheckPlansAndChildren(planUuids);
                        }
                        break;
                    case EDataType.Group:
                        {
                            List<long> groupUuids = uuids ?? GetUuids(BGroup.GetList(new DBHelper(taskCommand.Key).Conn, null, null, null), g => g.UUID);
                            totalCount = groupUuids.Count + 8;
                            RunGroupBatchesParallel(groupUuids);
                            ProcessGroupDetails(groupUuids);
                            // 单元下的关键词（单元的各步不读关键词：计划的第一步按计划读）
                            Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(groupUuids, EditorConfig.TaskCount), ids => LoadKeywordData(UuidWhere(nameof(JW_Keyword.GroupUUID), ids)));
                        }
                        break;
                    case EDataType.Keyword:
                        totalCount = uuids?.Count ?? 0;
                        LoadKeywordData(uuids == null ? null : new List<SqlWhere> { DalFactory.EditorDB.Keyword.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, nameof(JW_Keyword.UUID), uuids) });
                        break;
                    case EDataType.Idea:
                        totalCount = uuids?.Count ?? 0;
                        ProcessIdeaUuids(uuids);
                        break;
                    case EDataType.Sublink:
                        totalCount = uuids?.Count ?? 0;
                        ProcessPlanUuids(uuids);
                        break;
                    case EDataType.Phone:
                        totalCount = uuids?.Count ?? 0;
                        ProcessPhoneIds(uuids);
                        break;
                    case EDataType.Lists:
                        totalCount = uuids?.Count ?? 0;
                        ProcessListIds(uuids);
                        break;
                    case EDataType.Links:
                        totalCount = uuids?.Count ?? 0;
                        _RepairParentId(uuids);
                        break;
                    case EDataType.PCShortSublinks:
                        totalCount = uuids?.Count ?? 0;
                        ProcessPCShortSublinkIds(uuids);
                        break;
                    case EDataType.MobileShortSublinks:
                        totalCount = uuids?.Count ?? 0;
                        ProcessIdsInParallel(uuids);
                        break;
                    case EDataType.ShortGuides:
                        totalCount = uuids?.Count ?? 0;
                        ProcessShortGuideIds(uuids);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 计划、其下的单元及各种行：计划行（RunBatchesParallel），其单元与按计划检查的行（ProcessPlanDetails），
        /// 按单元检查的创意（CheckIdeasByGroupInParallel）
        /// </summary>
        private void CheckPlansAndChildren(List<long> planUuids)
        {
            if (planUuids == null || planUuids.Count == 0)
                return;
            RunBatchesParallel(planUuids);
            ProcessPlanDetails(planUuids);
            List<SqlWhere> wheres = new List<SqlWhere> { DalFactory.EditorDB.Group.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, nameof(JW_Group.PlanUUID), planUuids) };
            List<long> groupUuids = GetUuids(BGroup.GetList(new DBHelper(taskCommand.Key).Conn, wheres, null, null), g => g.UUID);
            if (groupUuids.Count > 0)
                CheckIdeasByGroupInParallel(groupUuids);
        }

        private static List<long> GetUuids<T>(IEnumerable<T> aList, Func<T, long> aUuid)
        {
            return aList == null ? new List<long>() : aList.Select(aUuid).Distinct().ToList();
        }

        /// <summary>
        /// 一批UUID的条件：aColumn 在 aUuids 中（UUID：所选的行；GroupUUID、PlanUUID：其单元、计划下的行）
        /// </summary>
        private static List<SqlWhere> UuidWhere(string aColumn, List<long> aUuids)
        {
            return new List<SqlWhere> { DalFactory.EditorDB.Plan.GetWhereIn(Domain.SQL.Enum.ESqlConnectionSign.And, aColumn, aUuids) };
        }

        #region 各批（TaskSplitHelper 切分的一批UUID）的检查：no piece held them; each reads its rows by the batch's UUIDs

        // 计划、单元
        private void CheckPlansByUuid(List<long> aPlanUuids) => LoadPlanRows(UuidWhere(nameof(JW_Plan.UUID), aPlanUuids));
        private void CheckGroupsByUuid(List<long> aGroupUuids) => LoadGroupRows(UuidWhere(nameof(JW_Group.UUID), aGroupUuids));
        private void CheckGroupsByPlan(List<long> aPlanUuids) => LoadGroupRows(UuidWhere(nameof(JW_Group.PlanUUID), aPlanUuids));

        // 关键词（计划下）
        private void CheckKeywordsByPlan(List<long> aPlanUuids) => LoadKeywordData(UuidWhere(nameof(JW_Keyword.PlanUUID), aPlanUuids));

        // 创意：所选的、单元下的
        private void CheckIdeasByUuid(List<long> aUuids) => LoadIdeaData(UuidWhere(nameof(JW_Idea.UUID), aUuids));
        private void CheckIdeasByGroup(List<long> aGroupUuids) => LoadIdeaData(UuidWhere(nameof(JW_Idea.GroupUUID), aGroupUuids));

        // 子链：所选的、单元下的、计划下的
        private void CheckSublinksByUuid(List<long> aUuids) => LoadSublinkData(UuidWhere(nameof(JW_Sublink.UUID), aUuids));
        private void CheckSublinksByGroup(List<long> aGroupUuids) => LoadSublinkData(UuidWhere(nameof(JW_Sublink.GroupUUID), aGroupUuids));
        private void CheckSublinksByPlan(List<long> aPlanUuids) => LoadSublinkData(UuidWhere(nameof(JW_Sublink.PlanUUID), aPlanUuids));

        // 列表：所选的、单元下的、计划下的
        private void CheckListsByUuid(List<long> aUuids) => LoadListRows(UuidWhere(nameof(JW_Lists.UUID), aUuids));
        private void CheckListsByGroup(List<long> aGroupUuids) => LoadListRows(UuidWhere(nameof(JW_Lists.GroupUUID), aGroupUuids));
        private void CheckListsByPlan(List<long> aPlanUuids) => LoadListRows(UuidWhere(nameof(JW_Lists.PlanUUID), aPlanUuids));

        // 链接：所选的、单元下的、计划下的
        private void CheckLinksByUuid(List<long> aUuids) => LoadLinkRows(UuidWhere(nameof(JW_Links.UUID), aUuids));
        private void CheckLinksByGroup(List<long> aGroupUuids) => LoadLinkRows(UuidWhere(nameof(JW_Links.GroupUUID), aGroupUuids));
        private void CheckLinksByPlan(List<long> aPlanUuids) => LoadLinkRows(UuidWhere(nameof(JW_Links.PlanUUID), aPlanUuids));

        // PC短链：所选的、单元下的、计划下的
        private void CheckPCShortSublinksByUuid(List<long> aUuids) => LoadPCShortSublinkRows(UuidWhere(nameof(JW_PCShortSublinks.UUID), aUuids));
        private void CheckPCShortSublinksByGroup(List<long> aGroupUuids) => LoadPCShortSublinkRows(UuidWhere(nameof(JW_PCShortSublinks.GroupUUID), aGroupUuids));
        private void CheckPCShortSublinksByPlan(List<long> aPlanUuids) => LoadPCShortSublinkRows(UuidWhere(nameof(JW_PCShortSublinks.PlanUUID), aPlanUuids));

        // 移动短链：所选的、单元下的、计划下的
        private void CheckMobileShortSublinksByUuid(List<long> aUuids) => LoadMobileShortSublinkStates(UuidWhere(nameof(JW_MobileShortSublinks.UUID), aUuids));
        private void CheckMobileShortSublinksByGroup(List<long> aGroupUuids) => LoadMobileShortSublinkStates(UuidWhere(nameof(JW_MobileShortSublinks.GroupUUID), aGroupUuids));
        private void CheckMobileShortSublinksByPlan(List<long> aPlanUuids) => LoadMobileShortSublinkStates(UuidWhere(nameof(JW_MobileShortSublinks.PlanUUID), aPlanUuids));

        // 短引导：所选的、单元下的、计划下的
        private void CheckShortGuidesByUuid(List<long> aUuids) => LoadShortGuideStates(UuidWhere(nameof(JW_ShortGuides.UUID), aUuids));
        private void CheckShortGuidesByGroup(List<long> aGroupUuids) => LoadShortGuideStates(UuidWhere(nameof(JW_ShortGuides.GroupUUID), aGroupUuids));
        private void CheckShortGuidesByPlan(List<long> aPlanUuids) => LoadShortGuideStates(UuidWhere(nameof(JW_ShortGuides.PlanUUID), aPlanUuids));

        // 电话：所选的、单元下的、计划下的
        private void CheckPhonesByUuid(List<long> aUuids) => LoadPhoneStates(UuidWhere(nameof(JW_Phone.UUID), aUuids));
        private void CheckPhonesByGroup(List<long> aGroupUuids) => LoadPhoneStates(UuidWhere(nameof(JW_Phone.GroupUUID), aGroupUuids));
        private void CheckPhonesByPlan(List<long> aPlanUuids) => LoadPhoneStates(UuidWhere(nameof(JW_Phone.PlanUUID), aPlanUuids));

        #endregion

        #region 各种行的读取与检查：the state classes of .ListAndLinkCheckers/.PhoneAndIdeaCheckers check the rows (ProcessListRows ...); no piece
        // started them. The columns are those the row checks read.

        private static SqlColumn[] CheckColumns(params string[] aMore)
        {
            return new[] { "UUID", "PlanUUID", "GroupUUID", "Tag", "ConflictsStatus", "RepeatStatus", "LocalStatus" }
                .Concat(aMore).Select(c => new SqlColumn { ColumnName = c }).ToArray();
        }

        private void LoadListRows(List<SqlWhere> aWheres)
        {
            ListCheckState state = new ListCheckState { Owner = this, _HasPermission = Permission_AdvancedCreative(), _DataType = EUploadDataType.Lists, _SqlColumn = CheckColumns() };
            BLists.GetDataReader(taskCommand.Key, aWheres, null, null, state.ProcessListRows, state._SqlColumn);
        }

        private void LoadLinkRows(List<SqlWhere> aWheres)
        {
            LinkCheckState state = new LinkCheckState { Owner = this, _HasPermission = Permission_AdvancedCreative(), _DataType = EUploadDataType.Links, _SqlColumn = CheckColumns() };
            BLinks.GetDataReader(taskCommand.Key, aWheres, null, null, state.ProcessLinkRows, state._SqlColumn);
        }

        private void LoadPCShortSublinkRows(List<SqlWhere> aWheres)
        {
            PCShortSublinkCheckState state = new PCShortSublinkCheckState { Owner = this, _HasPermission = Permission_AdvancedCreative(), _DataType = EUploadDataType.PCShortSublinks, _SqlColumn = CheckColumns() };
            BPCShortSublinks.GetDataReader(taskCommand.Key, aWheres, null, null, state.ProcessPcShortSublinkRows, state._SqlColumn);
        }

        private void LoadMobileShortSublinkStates(List<SqlWhere> aWheres)
        {
            MobileShortSublinkLoadContext state = new MobileShortSublinkLoadContext { Owner = this, _HasPermission = Permission_AdvancedCreative(), _DataType = EUploadDataType.MobileShortSublinks, _SqlColumn = CheckColumns() };
            BMobileShortSublinks.GetDataReader(taskCommand.Key, aWheres, null, null, state.ProcessMobileShortSublinkRows, state._SqlColumn);
        }

        private void LoadShortGuideStates(List<SqlWhere> aWheres)
        {
            ShortGuideChecker state = new ShortGuideChecker { Owner = this, _HasPermission = Permission_AdvancedCreative(), _DataType = EUploadDataType.ShortGuides, _SqlColumn = CheckColumns() };
            BShortGuides.GetDataReader(taskCommand.Key, aWheres, null, null, state.CheckShortGuideRows, state._SqlColumn);
        }

        private void LoadPhoneStates(List<SqlWhere> aWheres)
        {
            PhoneChecker state = new PhoneChecker { Owner = this, _DataType = EUploadDataType.Phone, _SqlColumn = CheckColumns(nameof(JW_Phone.Num)) };
            BPhone.GetDataReader(new DBHelper(taskCommand.Key).Conn, aWheres, null, null, state.CheckPhoneRows, state._SqlColumn);
        }

        /// <summary>
        /// 新增行的上层（单元、计划）：the parent collectors of .ListAndLinkCheckers/.PhoneAndIdeaCheckers under the names the pieces call
        /// </summary>
        private void LoadShortGuideParents(List<long> aUuids, SqlColumn[] aColumns, ConcurrentDictionary<long, long> aPlans, ConcurrentDictionary<long, long> aGroups)
        {
            new MobileShortSublinkParentContext { Owner = this, _SqlColumn = aColumns, _DicParentPlan = aPlans, _DicParentGroup = aGroups }.LoadShortGuideParents(aUuids);
        }

        private void LoadPhones(List<long> aUuids, SqlColumn[] aColumns, ConcurrentDictionary<long, long> aPlans, ConcurrentDictionary<long, long> aGroups)
        {
            new PhoneParentCollector { Owner = this, _SqlColumn = aColumns, _DicParentPlan = aPlans, _DicParentGroup = aGroups }.LoadPhones(aUuids);
        }

        private void LoadSublinks(List<long> aUuids, SqlColumn[] aColumns, ConcurrentDictionary<long, long> aPlans, ConcurrentDictionary<long, long> aGroups)
        {
            new PhoneParentContext { Owner = this, _SqlColumn = aColumns, _DicParentPlan = aPlans, _DicParentGroup = aGroups }.LoadSublinks(aUuids);
        }

        #endregion

        #region 权限与计数：no piece held them

        /// <summary>
        /// 账户是否已登录（在登录的账户列表中）：未登录的账户跳过检查
        /// </summary>
        private bool AccoutHaveQihu360ID(MTag aModel)
        {
            return AccountManager.GetAccountByID(MyConvert.ToLong(taskCommand.Key.Key)) != null;
        }

        /// <summary>
        /// 高级创意（组件）的账户权限：the account is bound (signed in); no part holds another permission
        /// </summary>
        private bool Permission_AdvancedCreative()
        {
            return AccountManager.GetAccountByID(MyConvert.ToLong(taskCommand.Key.Key)) != null;
        }

        /// <summary>
        /// 没有权限的行：计为已检查（不上传，不报错）
        /// </summary>
        private void ReportNoPermission(EUploadDataType aType)
        {
            ReportDataTypeProgress(aType);
        }

        /// <summary>
        /// 跳过检查的行（账户未登录或没有权限）：计为已检查
        /// </summary>
        private void AddCheckResultCount(EUploadDataType aType, string aPath = null)
        {
            ReportDataTypeProgress(aType);
        }

        /// <summary>
        /// JW_Tag 中一行的名称（报错时显示）：数据类型与UUID
        /// </summary>
        private string GetGroupKeywordPath(long aUuid, EDataType aType)
        {
            return aType.GetAttachBinderData() + "-" + aUuid;
        }

        #endregion

        private sealed partial class ListCheckState
        {
            public UploadCheckData Owner;
            public bool _HasPermission;
            public EUploadDataType _DataType;
            public SqlColumn[] _SqlColumn;
        }
    }
}

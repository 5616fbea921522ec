using System;
using System.Collections.Generic;
using System.Linq;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Batch;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.ImportExport.Batch
{
    /// <summary>
    /// 批量处理：检查步骤（文档各行 -> 检查结果）与执行入口（按类别调各片段，一个事务）
    /// </summary>
    public partial class BatchWorkData
    {
        /// <summary>
        /// 已处理过连线关系的ID（ProcessDataType）
        /// </summary>
        private HashSet<(long, EDataType)> completedIds = new HashSet<(long, EDataType)>();

        private TreeNodeFactory treeNodeFactory;

        private int processedCount;

        private int totalCount;

        public BatchWorkData(TaskCommand aComm, BatchEditCheckResult aCheckResult)
        {
            taskCommand = aComm;
            checkResult = aCheckResult;
            batchWorkHelper = new BatchWorkHelper();
        }

        /// <summary>
        /// 执行：检查结果中每个类别的记录写入账户数据库（一个事务；某类失败或取消则全部回滚）
        /// </summary>
        public bool Execute()
        {
            DBKey key = taskCommand.Key;
            dbHelper = new DBHelper(key);
            gridIndexFactory = new GridIndexFactory(key);
            treeEditStatusFactory = new TreeEditStatusFactory(key);
            treeNodeFactory = new TreeNodeFactory(key);
            processedCount = 0;
            totalCount = checkResult.DicCheckItem.Where(x => x.Key != EBatchDataType.Ignore).Sum(x => x.Value.Count);
            dbHelper.BeginTransaction();
            try
            {
                foreach (EBatchDataType type in checkResult.DicCheckItem.Keys.ToList())
                {
                    Func<bool> work = GetWork(type);
                    if (work != null && !work())
                    {
                        dbHelper.Rollback();
                        return false;
                    }
                }
                dbHelper.Commit();
                gridIndexFactory.Commit();
                treeEditStatusFactory.Commit();
                treeNodeFactory.Commit();
                return true;
            }
            catch (Exception ex)
            {
                dbHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("BatchWorkData.Execute", ex);
                return false;
            }
            finally
            {
                dbHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 各类别的片段
        /// </summary>
        private Func<bool> GetWork(EBatchDataType aType)
        {
            switch (aType)
            {
                case EBatchDataType.KeywordAdd: return ImportKeywords;
                case EBatchDataType.IdeaAdd: return ImportIdeas;
                case EBatchDataType.IdeaUpdate: return UpdateIdeas;
                case EBatchDataType.GuidesAdd: return AddGuides;
                case EBatchDataType.WindowsUpdate: return ImportBatchItems2;
                case EBatchDataType.LinksAdd: return ImportBatchItems;
                case EBatchDataType.ListsAdd: return ImportBatchItems3;
                case EBatchDataType.ShortGuidesAdd: return ImportShortGuides;
                case EBatchDataType.MobileShortSublinksAdd: return InsertShortSublinkItems;
                case EBatchDataType.MobileShortSublinksUpdate: return UpdateShortSublinkItems;
                case EBatchDataType.PCShortSublinksAdd: return ImportShortSublinks;
                case EBatchDataType.PCShortSublinksUpdate: return UpdateShortSublinks;
                case EBatchDataType.LinksUpdate: return ImportBatchLinks;
                case EBatchDataType.ListsUpdate: return ProcessBatchItems;
                case EBatchDataType.KeywordUpdate: return ApplyKeywordBatch;
                case EBatchDataType.PlanAdd: return ImportPlans;
                case EBatchDataType.WindowsAdd: return ImportWindows;
                case EBatchDataType.GuidesUpdate: return ProcessItems;
                case EBatchDataType.ShortGuidesUpdate: return ApplyBatchEdits;
                default: return null;
            }
        }

        /// <summary>
        /// 检查步骤（新增）：文档的每一非空行归到所选数据类型的新增类别，带上所属计划、单元和新记录的UUID
        /// （计划：行的第一列是计划名称）。
        /// 文本文档的行以计划名称、单元名称开头（按名称找）；表格的行（BatchType 为 Select）写入 aGroupUuid 单元。
        /// 计划或单元找不到的行归为 Ignore。
        /// </summary>
        public static BatchEditCheckResult CheckAdd(DBKey aKey, BatchEditSelectInfo aSelectInfo, long aGroupUuid = 0)
        {
            BatchEditCheckResult result = new BatchEditCheckResult { SelectInfo = aSelectInfo };
            EBatchDataType addType = GetAddType(aSelectInfo.DataType);
            BatchWorkHelper helper = new BatchWorkHelper();
            DBHelper helperDB = new DBHelper(aKey);
            List<MPlan> plans = BPlan.GetList(helperDB.Conn, null, null, null,
                new SqlColumn { TableName = JW_Plan.TableName, ColumnName = CPlan.UUID },
                new SqlColumn { TableName = JW_Plan.TableName, ColumnName = CPlan.ID },
                new SqlColumn { TableName = JW_Plan.TableName, ColumnName = CPlan.Name }) ?? new List<MPlan>();
            List<MGroup> groups = BGroup.GetList(helperDB.Conn, null, null, null,
                new SqlColumn { TableName = JW_Group.TableName, ColumnName = CGroup.UUID },
                new SqlColumn { TableName = JW_Group.TableName, ColumnName = CGroup.ID },
                new SqlColumn { TableName = JW_Group.TableName, ColumnName = CGroup.PlanUUID },
                new SqlColumn { TableName = JW_Group.TableName, ColumnName = CGroup.PlanID },
                new SqlColumn { TableName = JW_Group.TableName, ColumnName = CGroup.Name }) ?? new List<MGroup>();
            for (int line = 0; line < aSelectInfo.Document.Count; line++)
            {
                if (string.IsNullOrWhiteSpace(aSelectInfo.Document[line]))
                {
                    continue;
                }
                if (addType == EBatchDataType.PlanAdd)
                {
                    // 计划：行的第一列是新计划的名称
                    long planUuid = GuidFactory.GetGuid(aKey);
                    result.DicPlanName[planUuid] = helper.GetBatchLine(aSelectInfo.Document[line])[0];
                    AddItem(result, addType, new BatchEditCheckItem { Line = line, ItemIndex = planUuid, PlanUuid = planUuid });
                    continue;
                }
                MGroup group;
                if (aSelectInfo.BatchType == EBatchEditSelectType.Select)
                {
                    group = groups.FirstOrDefault(g => g.UUID == aGroupUuid);
                }
                else
                {
                    string[] cells = helper.GetBatchLine(aSelectInfo.Document[line]);
                    MPlan plan = cells.Length > 1 ? plans.FirstOrDefault(p => p.Name == cells[0]) : null;
                    group = plan == null ? null : groups.FirstOrDefault(g => g.PlanUUID == plan.UUID && g.Name == cells[1]);
                }
                EBatchDataType type = group == null ? EBatchDataType.Ignore : addType;
                BatchEditCheckItem item = new BatchEditCheckItem { Line = line };
                if (group != null)
                {
                    item.GroupUuid = group.UUID;
                    item.PlanUuid = group.PlanUUID;
                    item.ItemIndex = GuidFactory.GetGuid(aKey);
                    result.DicGroupUuid[group.UUID] = group.ID;
                    result.DicPlanUuid[group.PlanUUID] = group.PlanID;
                    MPlan plan = plans.FirstOrDefault(p => p.UUID == group.PlanUUID);
                    result.DicPlanName[group.PlanUUID] = plan == null ? string.Empty : plan.Name;
                }
                AddItem(result, type, item);
            }
            return result;
        }

        private static void AddItem(BatchEditCheckResult aResult, EBatchDataType aType, BatchEditCheckItem aItem)
        {
            List<BatchEditCheckItem> items;
            if (!aResult.DicCheckItem.TryGetValue(aType, out items))
            {
                items = new List<BatchEditCheckItem>();
                aResult.DicCheckItem[aType] = items;
            }
            items.Add(aItem);
        }

        /// <summary>
        /// 日志的标题：当前的调用栈
        /// </summary>
        private static string GetStackTrace()
        {
            return Environment.StackTrace;
        }

        private static EBatchDataType GetAddType(EDataType aType)
        {
            switch (aType)
            {
                case EDataType.Keyword: return EBatchDataType.KeywordAdd;
                case EDataType.Idea: return EBatchDataType.IdeaAdd;
                case EDataType.Guides: return EBatchDataType.GuidesAdd;
                case EDataType.Links: return EBatchDataType.LinksAdd;
                case EDataType.Lists: return EBatchDataType.ListsAdd;
                case EDataType.ShortGuides: return EBatchDataType.ShortGuidesAdd;
                case EDataType.MobileShortSublinks: return EBatchDataType.MobileShortSublinksAdd;
                case EDataType.PCShortSublinks: return EBatchDataType.PCShortSublinksAdd;
                case EDataType.Windows: return EBatchDataType.WindowsAdd;
                case EDataType.Plan: return EBatchDataType.PlanAdd;
                default: return EBatchDataType.Ignore;
            }
        }
    }
}

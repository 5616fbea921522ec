using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The task workers' shared steps that BKeyword.CopyTransferTasks's tasks call: the keywords a task runs on, in
    /// batches of EditorConfig.TaskCount (GetTaskUuid), their count (Sum), the progress messages
    /// (BuildMsg, BuildMsgNoTotal) and the tracking parameter of a copied keyword (UpdateTrackPara).
    /// </summary>
    public partial class BKeyword
    {
        /// <summary>
        /// 计划(及推广组, 0 为全部)内的关键词, 经 aFilter 过滤
        /// </summary>
        protected List<List<long>> GetTaskUuid(Func<long, bool> aFilter, DBHelper aDBHelper, long aPlanUUID, long aGroupUUID)
        {
            return SplitTask(SelectUuids(aDBHelper, PlanWheres(aPlanUUID, aGroupUUID)).Where(aFilter));
        }

        /// <summary>
        /// 条件模板所指的关键词 (SearchSqlFromConditionTemplate)
        /// </summary>
        protected List<List<long>> GetTaskUuid(DBHelper aDBHelper, MConditionTemplate aTemplate)
        {
            List<SqlWhere> tWheres = new List<SqlWhere>();
            SearchSqlFromConditionTemplate(tWheres, aTemplate);
            return SplitTask(SelectUuids(aDBHelper, tWheres));
        }

        /// <summary>
        /// 计划(及推广组, 0 为全部)内的关键词
        /// </summary>
        protected List<List<long>> GetTaskUuid(DBKey aKey, DBHelper aDBHelper, long aPlanUUID, long aGroupUUID)
        {
            return SplitTask(SelectUuids(aDBHelper, PlanWheres(aPlanUUID, aGroupUUID)));
        }

        /// <summary>
        /// 计划内的关键词
        /// </summary>
        protected List<List<long>> GetTaskUuid(DBHelper aDBHelper, long aPlanUUID)
        {
            return SplitTask(SelectUuids(aDBHelper, PlanWheres(aPlanUUID, 0)));
        }

        /// <summary>
        /// 数据库内的全部关键词
        /// </summary>
        protected List<List<long>> GetTaskUuid(DBHelper aDBHelper)
        {
            return SplitTask(SelectUuids(aDBHelper, null));
        }

        /// <summary>
        /// 各批的总数
        /// </summary>
        protected static long Sum(List<List<long>> aTaskUuids)
        {
            return aTaskUuids == null ? 0 : aTaskUuids.Sum(p => (long)p.Count);
        }

        /// <summary>
        /// 进度消息(有数据): the key's message with the total and the count
        /// </summary>
        protected static string BuildMsg(long aTotal, object aCount, string aKey)
        {
            return GlobalConfig.BuildMsg(aKey, aTotal, aCount);
        }

        /// <summary>
        /// 进度消息(无数据)
        /// </summary>
        protected static string BuildMsgNoTotal(long aTotal, object aCount, string aKey)
        {
            return GlobalConfig.BuildMsg(aKey, aCount);
        }

        /// <summary>
        /// 追加跟踪参数: the computer parameter to the visit address, the mobile one to the mobile visit
        /// address, once each (as BIdea.UpdateTrackPara); an edited column joins aColumns.
        /// </summary>
        public static void UpdateTrackPara(DBKey aKey, MKeyword aModel, List<string> aColumns, string aPCPara, string aMPara)
        {
            if (aModel == null)
            {
                return;
            }
            aModel.VisitUrl = AddTrackPara(aModel.VisitUrl, aPCPara, nameof(MKeyword.VisitUrl), aColumns);
            aModel.MobileVisitUrl = AddTrackPara(aModel.MobileVisitUrl, aMPara, nameof(MKeyword.MobileVisitUrl), aColumns);
        }

        private static string AddTrackPara(string aUrl, string aPara, string aColumn, List<string> aColumns)
        {
            if (string.IsNullOrEmpty(aUrl) || string.IsNullOrEmpty(aPara) || aUrl.Contains(aPara))
            {
                return aUrl;
            }
            if (aColumns != null && !aColumns.Contains(aColumn))
            {
                aColumns.Add(aColumn);
            }
            return aUrl + (aUrl.Contains("?") ? "&" : "?") + aPara;
        }

        private static List<SqlWhere> PlanWheres(long aPlanUUID, long aGroupUUID)
        {
            List<SqlWhere> tWheres = new List<SqlWhere>();
            tWheres.Add(keywordDal.GetWhereEqual(ESqlConnectionSign.And, nameof(MKeyword.PlanUUID), aPlanUUID));
            if (aGroupUUID != 0)
            {
                tWheres.Add(keywordDal.GetWhereEqual(ESqlConnectionSign.And, nameof(MKeyword.GroupUUID), aGroupUUID));
            }
            return tWheres;
        }

        private static List<long> SelectUuids(DBHelper aDBHelper, List<SqlWhere> aWheres)
        {
            List<long> tUuids = new List<long>();
            using (DbCommand tSelect = keywordDal.GetSelectCommand(aDBHelper.Conn, aWheres, null, null, new SqlColumn(nameof(MKeyword.UUID))))
            using (DbDataReader tReader = keywordDal.ExecuteReader(tSelect))
            {
                while (tReader != null && tReader.Read())
                {
                    tUuids.Add(MyConvert.ToLong(tReader[nameof(MKeyword.UUID)]));
                }
            }
            return tUuids;
        }

        private static List<List<long>> SplitTask(IEnumerable<long> aUuids)
        {
            return TaskSplitHelper<long>.SplitCollectionsByPer(aUuids, EditorConfig.TaskCount);
        }
    }
}

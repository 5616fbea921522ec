using App.Logging;
using Editor.BLL.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.LookingRank;
using KeywordRankQuery;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Editor.BLL.CheckRank
{
    /// <summary>
    /// 排名查询的结果：the ranks found in one run, keyed by the keyword's UUID, shared by the rank
    /// command, its save and its summary window.
    /// </summary>
    public class QueryActuality
    {
        /// <summary>查到的排名</summary>
        public static ConcurrentDictionary<long, QueryResult> IDResultRankDit = new ConcurrentDictionary<long, QueryResult>();

        /// <summary>未查到的关键词</summary>
        public static ConcurrentDictionary<long, QueryResult> IDResultErrorDit = new ConcurrentDictionary<long, QueryResult>();

        /// <summary>
        /// 查到的首选价. The price reply (keywordInfoItemRsp) has no place in a QueryResult, and no
        /// file of the first commit maps one into the other, so nothing fills it.
        /// </summary>
        public static ConcurrentDictionary<long, QueryResult> IDResultPriceDit = new ConcurrentDictionary<long, QueryResult>();

        public static void ClearDictionary()
        {
            IDResultRankDit.Clear();
            IDResultErrorDit.Clear();
            IDResultPriceDit.Clear();
        }

        /// <summary>
        /// The IDs of the keywords of the given UUIDs (those without a row are dropped).
        /// </summary>
        public static List<long> GetIDByUUID(DBKey aKey, List<long> aUUIDs)
        {
            List<MKeyword> _Keywords = BKeyword.GetList(aKey, aUUIDs, new SqlColumn("ID")) ?? new List<MKeyword>();
            return _Keywords.ConvertAll(k => k.ID);
        }

        /// <summary>
        /// 查首选价: QueryPrice.RequestPrice on the keywords' IDs.
        /// </summary>
        public static bool QuerPrice(TaskCommand aComm, DBKey aKey, List<long> aIds)
        {
            return QueryPrice.RequestPrice(aComm, aKey, aIds, EQueryType.FQuery, aIds.Count);
        }

        /// <summary>
        /// 查排名：the keywords' result pages are fetched, parsed and ranked by RankQueryRunner;
        /// each keyword's result goes into IDResultRankDit. False when the run was cancelled or
        /// failed.
        /// </summary>
        public static bool QueryPriceRank(TaskCommand aComm, DBKey aKey, List<MKeywordRank> aList, EQueryType aQueryType, bool aUpdataName)
        {
            try
            {
                List<QueryResult> _Results = new RankQueryRunner(aComm, aList, aQueryType).WaitForResults();
                if (_Results == null)
                {
                    return false;
                }
                foreach (QueryResult _Result in _Results)
                {
                    IDResultRankDit[_Result.KeyWordid] = _Result;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
    }
}

/*
 * Fetches keyword info for a set of keyword uuids and stores each response in a shared static
 * dictionary. CheckPriceTask loads the matching keyword rows and collects their numeric IDs. It
 * passes them to the public RequestPrice, which uses the private overload to cut the IDs into
 * batches of five. Up to four batches then run at once, and each batch makes one getInfoByIdList
 * call. A cancel flag on the TaskCommand is checked before loading and again before each batch,
 * and any exception is logged and turns into a false result.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Jw.Common;
using Privonex.qh360api.Api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MKeywordInfo;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Editor.BLL.CheckRank
{
    /// <summary>
    ///查info,是通过id进行查询
    /// </summary>
    public class QueryPrice
    {
        /// <summary>
        /// Holds every response from RequestPrice, with the result object as the key and its body
        /// as the value; this class only adds to it, so entries build up across calls.
        /// </summary>
        public static  ConcurrentDictionary<APIResult<keywordInfoItemRsp>, keywordInfoItemRsp> ResultPriceDit = new ConcurrentDictionary<APIResult<keywordInfoItemRsp>, keywordInfoItemRsp>();

        /// <summary>
        /// Returns false if cancelled before loading or if an exception is thrown; otherwise it
        /// returns what RequestPrice returns.
        /// </summary>
        public static bool CheckPriceTask(TaskCommand aComm, DBKey adBkey, List<long> awordUuIdDit, EQueryType aQuery)
        {
            try
            {
                // Only the uuid and id columns of miaoball_keyword are asked for, because only the
                // ID is used below.
                var wc = new[]
                  {
                   new Editor.Domain.SQL.Model.SqlColumn
                   {  ColumnName = "uuid",TableName = "miaoball_keyword"},
                   new Editor.Domain.SQL.Model.SqlColumn
                   {  ColumnName = "id",TableName = "miaoball_keyword"}
               };
                if (aComm.IsCancel)
                {
                    return false;
                }
                //获取数据
                List<MKeyword> LKeywords = BKeyword.GetList(adBkey, awordUuIdDit, wc);
                List<long> mQueryPrice = new List<long>();
                foreach (var item in LKeywords)
                {
                    mQueryPrice.Add(item.ID);
                }
                // The row count is passed on as the progress total for the FQuery reports.
                var total = LKeywords.Count;
                return RequestPrice(aComm, adBkey, mQueryPrice, aQuery, total);
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(CommandNames.CheckPriceTask, E);
                return false;
            }
        }

        /// <summary>
        /// 请求关键词信息
        /// </summary>
        public static bool RequestPrice(TaskCommand aComm, DBKey adBkey, List<long> aIds, EQueryType aQuery, int aQuerySum = 0)
        {
            try
            {
                Dictionary<int, List<long>> keysIDLists = new Dictionary<int, List<long>>();
                // A null result means the batching step threw and already logged it.
                keysIDLists = RequestPrice(aIds);
                if (keysIDLists==null)
                {
                    return false;
                }
                int degree = 4;//当前线程数
                // Batches already started keep running after a cancel; only batches that have not
                // started yet see IsCancel and return without a request.
                Parallel.ForEach(keysIDLists, new ParallelOptions { MaxDegreeOfParallelism = degree }, keyIDList =>
                        {
                            if (aComm.IsCancel)
                            {
                                return;
                            }


                            List<long> LLongID = keyIDList.Value;
                            keywordInfoItemRsp data = null;
                            // Each batch builds its own service, with an auth header looked up by
                            // adBkey.Key.
                            var service = new KeywordService(Factory.AuthHeaderFactory.GetAuthHeaderByID(adBkey.Key));

                            APIResult<keywordInfoItemRsp> ReturnValue = service.getInfoByIdList(LLongID);

                            data = ReturnValue.body;
                            ResultPriceDit.TryAdd(ReturnValue, data);

                            // Progress is only reported for FQuery. Each report passes the size of
                            // the batch just finished against the total, so a batch of 5 out of 12
                            // reports 5 of 12 and the message "5-11".
                            if (aQuery == EQueryType.FQuery)
                            {
                                aComm.ReportValue(keyIDList.Value.Count, aQuerySum, null);
                                aComm.ReportMessage(keyIDList.Value.Count.ToString()+"-"+(aQuerySum-1).ToString());
                            }
                        })
            ;
                return true;
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(CommandNames.RequestPlanKeywordInfo, E);
                return false;
            }
        }
        /// <summary>
        /// 将ID按批分组
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private static Dictionary<int, List<long>> RequestPrice(List<long> c)
        {
            try
            {
                Dictionary<int, List<long>> keysIDLists = new Dictionary<int, List<long>>();
                List<long> LLongIDList = new List<long>();
                var x = 1;
                int num = 0;
                // Example with 12 IDs: keys 1 and 2 each get five IDs and key 3 gets the last two.
                // An empty list gives an empty dictionary, so RequestPrice makes no requests and
                // returns true.
                foreach (var item in c)
                {
                    num = ++num;
                    LLongIDList.Add(item);
                    if (num >= 5)  //每批5个
                    {
                        keysIDLists[x] = new List<long>();
                        keysIDLists[x] = LLongIDList;
                        // A new list is started so the batch just stored is not changed by later
                        // adds.
                        LLongIDList = new List<long>();
                        num = 0;
                        x++;
                    }
                }
                // Stores the last partial batch, which holds fewer than five IDs.
                if (LLongIDList.Count > 0)
                {
                    keysIDLists[x] = new List<long>();
                    keysIDLists[x] = LLongIDList;
                }
                return keysIDLists;
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(CommandNames.ResponsedataInfo, E);
                return null;
            }

        }
    }
}

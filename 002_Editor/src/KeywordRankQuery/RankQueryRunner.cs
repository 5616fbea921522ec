/*
 * Runs a two-stage producer–consumer pipeline that fetches search result pages for a list of
 * keywords and turns them into ad rank results. Query tasks take keywords from keywordQueue, fetch
 * a PC page (device 0) and a mobile page (device 1) through PreviewServices, and push each keyword
 * whose fetches succeeded into parseQueue. Analysis tasks consume parseQueue and parse each
 * keyword's pages into a QueryResult on resultQueue. After each item, an analysis task may add
 * another query task, up to maxTaskCount. The constructor starts one task of each kind, and the
 * caller then blocks in WaitForResults, which polls until both task dictionaries are empty and
 * then drains resultQueue.
 */
using App.Logging;
using Editor.BLL.CheckRank;
using Editor.BLL.CheckRank.MParsing;
using static Editor.BLL.CheckRank.RegionIpdata;
using Editor.Domain.Common;
using MKeywordRank = Editor.Domain.Common.LookingRank.MKeywordRank;
using MAdPostion = Editor.Domain.Common.LookingRank.MAdPostion;
using Editor.Domain.CommEnum;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
namespace KeywordRankQuery
{
    class RankQueryRunner
    {
        public List<Editor.BLL.CheckRank.QueryResult> Results = new List<Editor.BLL.CheckRank.QueryResult>();
        private ConcurrentQueue<MKeywordRank> keywordQueue = new ConcurrentQueue<MKeywordRank>();
        /// <summary>
        /// Hands fetched keywords to analysis; the last query task to exit calls CompleteAdding, so
        /// the analysis loops' consuming enumerations can end.
        /// </summary>
        BlockingCollection<MKeywordRank> parseQueue = new BlockingCollection<MKeywordRank>();
        /// <summary>
        /// Collects analysed results; WaitForResults completes and drains it once no tasks remain.
        /// </summary>
        BlockingCollection<Editor.BLL.CheckRank.QueryResult> resultQueue = new BlockingCollection<Editor.BLL.CheckRank.QueryResult>();
        /// <summary>
        /// Each stage starts with startTaskCount tasks, and AddQuertTask grows the query pool while
        /// it is below maxTaskCount.
        /// </summary>
        int startTaskCount = 1;
        int maxTaskCount = 3;
        /// <summary>
        /// Progress denominator, which counts each keyword twice for PcAndMobile, so 10 keywords
        /// give 20.
        /// </summary>
        int totalCount;
        TaskCommand command;

        /// <summary>
        /// Live tasks keyed by an int; each task removes its own key when it finishes, and an empty
        /// dictionary signals that the stage is done.
        /// </summary>
        ConcurrentDictionary<int, Task> queryTasks = new ConcurrentDictionary<int, Task>();
        ConcurrentDictionary<int, Task> analysisTasks = new ConcurrentDictionary<int, Task>();

        /// <summary>
        /// Queues every keyword and starts the pipeline at once, so work begins before
        /// WaitForResults is called.
        /// </summary>
        public RankQueryRunner(TaskCommand acommand, List<MKeywordRank> lis, Editor.Domain.CommEnum.EQueryType aqueryType)
        {
            totalCount = lis.Count;
            if (aqueryType == EQueryType.PcAndMobile)
            {
                totalCount = totalCount * 2;
            }
            foreach (var p in lis)
            {
                keywordQueue.Enqueue(p);
            }
            command = acommand;
            Start();
        }
        #region 启动查询
        /// <summary>
        /// Set to false when AddQuertTask declines to grow the pool; its early return needs both
        /// this flag being false and the pool already holding maxTaskCount tasks.
        /// </summary>
        bool canAddTask = true;
        object addTaskLock = new object();
        void Start()
        {
            StartQuery();
            LoopCheckStartQueryTask();
        }
        /// <summary>
        /// A keyword whose region has no IP entry is dropped after logging. One whose PC or mobile
        /// request times out or comes back empty is dropped after a 2 second pause. Either way it
        /// never reaches parseQueue and produces no result.
        /// </summary>
        void Query(MKeywordRank mKeywordRank)
        {
            try
            {
                if (mKeywordRank == null) return;
                string _ip = "";
                if (RegionIpdataManager.DicRegionIpdata.ContainsKey(mKeywordRank.Region))
                {
                    _ip = RegionIpdataManager.DicRegionIpdata[mKeywordRank.Region];
                }
                else
                {
                    LogContext.GetLogger().Print.Error("没有IpData ip:" + mKeywordRank.Region);
                    return;
                }
                PreviewServiceReq qReq = new PreviewServiceReq()
                {
                    RegionIP = _ip,
                    Device =(byte)0,
                    IsKeepAliveValid = false,
                    Keyword = mKeywordRank.Word
                };

                // Device 0 gives the PC page, and the mobile request is made only if this one
                // succeeds.
                RequestResult _result = PreviewServices.GetPreview(qReq);
                if (_result.State == EWebStatus.OutTime || _result.State == EWebStatus.EmptyResult)
                {
                    Thread.Sleep(2000);
                    Editor.BLL.CheckRank.QueryResult _rs = new Editor.BLL.CheckRank.QueryResult();
                    _rs.MoErrormsg = "";
                    _rs.MoStatus = false;

                    return;
                }

                qReq.Device = (byte)1;
                RequestResult _result1 = PreviewServices.GetPreview(qReq);
                if (_result1.State == EWebStatus.OutTime || _result1.State == EWebStatus.EmptyResult)
                {
                    Thread.Sleep(2000);
                    Editor.BLL.CheckRank.QueryResult _rs = new Editor.BLL.CheckRank.QueryResult();
                    _rs.MoErrormsg = "";
                    _rs.MoStatus = false;

                    return;
                }

                // The device 1 page is parsed as mobile HTML and the device 0 page as PC HTML,
                // with descriptions parsed for both.
                MPreviewSemAdInput _mpsai = new MPreviewSemAdInput(mKeywordRank.Word, _result1.Html);
                _mpsai.IsMBHtml = true;
                _mpsai.IsParsingDesc = true;//是否解析描述
                mKeywordRank.MOAdInPut = _mpsai;

                MPreviewSemAdInput _mpsai1 = new MPreviewSemAdInput(mKeywordRank.Word, _result.Html);
                _mpsai1.IsMBHtml = false;
                _mpsai1.IsParsingDesc = true;//是否解析描述
                mKeywordRank.PCAdInPut = _mpsai1;

                if ((mKeywordRank.PCAdInPut != null) || (mKeywordRank.MOAdInPut != null))
                {
                    parseQueue.Add(mKeywordRank);
                }
            }
            catch (Exception ex)
            {

                LogContext.GetLogger().Print.Error("  查询关键词方法出错", ex);
            }
        }
        /// <summary>
        /// Worker loop for one query task, which runs until cancellation or until a dequeue fails
        /// with the queue empty.
        /// </summary>
        void GetKeywordRankTask(int key)
        {
            try
            {
                int _key = key;
                Task _task=null;
                while (!command.IsCancel)
                {
                    MKeywordRank _keywordrank = null;
                    // If the dequeue fails while items remain, _keywordrank stays null and Query
                    // returns at once, so the loop just retries.
                    if (keywordQueue.TryDequeue(out _keywordrank) == false)
                    {
                        if (keywordQueue.Count >= 1)
                        {

                        }
                        else
                        {
                            break;
                        }

                    }

                    Query(_keywordrank);
                }
                // Whichever task leaves the dictionary empty ends parseQueue, letting analysis
                // finish.
                queryTasks.TryRemove(_key, out _task);
                if (queryTasks.IsEmpty)
                {
                    parseQueue.CompleteAdding();
                }
            }
            catch (Exception ex)
            {

                LogContext.GetLogger().Print.Error("  从队列取关键词任务进行查询出错", ex);
            }
        }
        void StartQuery()
        {
            try
            {
                for (int i = 0; i < startTaskCount; i++)
                {
                    int _key = i;

                    // The task is stored before it is started, so its own TryRemove always finds
                    // its key.
                    queryTasks[i] = new Task(() =>
                    {
                        GetKeywordRankTask(_key);
                    });
                    queryTasks[i].Start();
                }
            }
            catch (Exception ex)
            {

                LogContext.GetLogger().Print.Error("  从队列取关键词任务进行查询出错", ex);
            }
        }
        /// <summary>
        /// Called by analysis tasks after each parsed keyword. It adds one query task when more
        /// than 50 keywords wait and parseQueue holds fewer than 2, meaning fetching, not parsing,
        /// is the bottleneck.
        /// </summary>
        void AddQuertTask()
        {
            int _taskcont = 0;
            try
            {
                // The unlocked check skips the lock when the pool is full, and it is repeated
                // inside the lock because another analysis task may have added a task meanwhile.
                _taskcont = queryTasks.Count;
                if (canAddTask==false)
                {
                    if (_taskcont >= maxTaskCount)
                    {
                        return;
                    }
                }
                lock (addTaskLock)
                {
                    _taskcont = queryTasks.Count;
                    if (canAddTask==false)
                    {
                        if (_taskcont >= maxTaskCount)
                        {
                            return;
                        }
                    }
                    if (keywordQueue.Count > 50 && parseQueue.Count < 2)
                    {
                        //任务量比较大，且消耗的少，加入任务
                        int _newkey = _taskcont;
                        // The new key is the current count, so with keys 0 and 1 live the next is
                        // 2, and maxTaskCount 3 stops growth there.
                        queryTasks[_newkey] = new Task(() => { GetKeywordRankTask(_newkey); });
                        queryTasks[_newkey].Start();
                    }
                    else
                    {
                        canAddTask = false;
                        return;
                    }

                    if (queryTasks.Count >= maxTaskCount)
                    {
                        canAddTask = false;
                    }
                    // Sleeping while holding the lock spaces additions at least 2 seconds apart
                    // and also pauses the calling analysis task.
                    Thread.Sleep(2000);
                }
            }
            catch (Exception ex)
            {

                LogContext.GetLogger().Print.Error("添加查询任务出错", ex);
            }
        }
        #endregion

        #region 分析
        void LoopCheckStartQueryTask()
        {
            try
            {
                for (int i = 0; i < startTaskCount; i++)
                {
                    int _key = i;

                    // Task.Factory.StartNew stores an already running task.
                    analysisTasks[i] = Task.Factory.StartNew(() =>
                    {
                        LoopAnalysisStartQueryTask(_key);
                    });
                }
            }
            catch (Exception ex)
            {

                LogContext.GetLogger().Print.Error("  循环检查任务队列运行出错", ex);
            }
        }
        /// <summary>
        /// Adds an analysis consumer only when parseQueue holds at least 500 items and the query
        /// pool is below maxTaskCount.
        /// </summary>
        void AddAnalysisStartTask()
        {
            try
            {
                int _cont = queryTasks.Count;
                if (parseQueue.Count < 500 ||_cont>=maxTaskCount)
                {
                    return;
                }
                int _key = analysisTasks.Count;
                analysisTasks[_key] = Task.Factory.StartNew(() =>
                {
                    LoopAnalysisStartQueryTask(_key);
                });

            }
            catch (Exception ex)
            {

                LogContext.GetLogger().Print.Error("添加查询任务出错", ex);
            }
        }
        void LoopAnalysisStartQueryTask(int key)
        {
            int _keynumber = key;
            try
            {
                // The enumeration blocks while parseQueue is empty and ends only after
                // CompleteAdding and a full drain.
                foreach (var item in parseQueue.GetConsumingEnumerable())
                {
                    AnalysisResult(item);
                    AddQuertTask();

                    // On cancellation the task returns without removing its key, so WaitForResults
                    // leaves through its own cancellation check instead of the empty-dictionary
                    // branch.
                    if (command.IsCancel)
                    {
                        return;
                    }
                }
                Task _task = null;
                analysisTasks.TryRemove(_keynumber, out _task);
            }
            catch (Exception ex)
            {

                LogContext.GetLogger().Print.Error("开启分析任务出错", ex);
            }
        }
        /// <summary>
        /// Each device's input is parsed with its own HTML parser, located among the ads by
        /// IdeaUrls and IsSecoundURL, and converted to a rank. A device with null input keeps its
        /// status unset. Exceptions are logged, and the keyword then yields no result.
        /// </summary>
        void AnalysisResult(MKeywordRank mKeywordRank)
        {
            try
            {
                Editor.BLL.CheckRank.QueryResult _qres = new Editor.BLL.CheckRank.QueryResult();
                if (mKeywordRank.PCAdInPut != null)
                {
                    MPreviewSemAd _sav = HtmlParsingPC.GetSemAdBean((MPreviewSemAdInput)mKeywordRank.PCAdInPut);
                    MAdPostion _ma = MyAdPostionOper.GetQH360AdPostion(_sav, mKeywordRank.IdeaUrls, mKeywordRank.IsSecoundURL, null, false, 100000);
                    _qres.ResultPC = ConverTypeString.GetRankByResult(_ma, EDeviceType.PC);
                    _qres.PCStatus = true;
                }
                if (mKeywordRank.MOAdInPut != null)
                {
                    MPreviewSemAd _sav = HtmlParsingMB.GetSemAdBean((MPreviewSemAdInput)mKeywordRank.MOAdInPut);
                    MAdPostion _ma1 = MyAdPostionOper.GetQH360AdPostion(_sav, mKeywordRank.IdeaUrls, mKeywordRank.IsSecoundURL, null, false, 100000);
                    _qres.ResultMobile = ConverTypeString.GetRankByResult(_ma1, EDeviceType.Mobile);
                    _qres.MoStatus = true;
                }
                _qres.RankRegion = mKeywordRank.Region;

                _qres.KeyWordid = mKeywordRank.KeywordUuId;

                resultQueue.Add(_qres);
            }
            catch (Exception ex)
            {

                LogContext.GetLogger().Print.Error("  分析查询结果出错", ex);
            }
        }
        /// <summary>
        /// Blocks the caller, polling once a second. It returns results only after both task
        /// dictionaries are empty, and returns null on cancellation or error.
        /// </summary>
        public List<Editor.BLL.CheckRank.QueryResult> WaitForResults()
        {
            try
            {
                while (true)
                {
                    if (analysisTasks.Count>=1)
                    {

                    }
                    else if (queryTasks.Count >= 1)
                    {

                    }
                    else
                    {
                        // Calling CompleteAdding before draining lets the consuming loop stop at
                        // the last queued result instead of blocking.
                        resultQueue.CompleteAdding();
                        var _lis = new List<Editor.BLL.CheckRank.QueryResult>();
                        foreach (var item in resultQueue.GetConsumingEnumerable())
                        {
                            _lis.Add(item);
                        }
                        return _lis;
                    }
                    if (command.IsCancel)
                    {
                        command.Complate(false, null, "已取消");
                        return null;
                    }
                    System.Threading.Thread.Sleep(1000);
                    // Progress counts keywords taken from keywordQueue, not results; with
                    // totalCount 20 and 16 still queued it reports 4/20.
                    command.ReportMessage((totalCount - keywordQueue.Count).ToString() + @"/" + totalCount.ToString());
                    command.ReportValue((double)(totalCount - keywordQueue.Count), (double)totalCount);
                }
            }
            catch (Exception ex)
            {

                LogContext.GetLogger().Print.Error("最终整理结果出错",ex);
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Records a result in the shared QueryActuality.IDResultErrorDit, keyed by KeyWordid. The
        /// first call for an id stores _qr itself, and later calls only set the PC or mobile error
        /// message on the stored entry.
        /// </summary>
        public void RecordErrorResult(Editor.BLL.CheckRank.QueryResult _qr, EDeviceType eDeviceType)
        {
            try
            {
                if (QueryActuality.IDResultErrorDit.ContainsKey(_qr.KeyWordid) == false)
                {
                    // If another thread adds the same id between the check and this call, TryAdd
                    // returns false and this _qr is not stored.
                    QueryActuality.IDResultErrorDit.TryAdd(_qr.KeyWordid, _qr);
                }
                else
                {
                    if (eDeviceType == EDeviceType.PC)
                    {
                        QueryActuality.IDResultErrorDit[_qr.KeyWordid].PCErrormsg = "未找到";
                    }
                    else
                    {
                        QueryActuality.IDResultErrorDit[_qr.KeyWordid].MoErrormsg = "未找到";
                    }
                }
            }
            catch (Exception ex)
            {

                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
